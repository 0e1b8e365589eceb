/*
 * Handles two actions of the invoice agency list form: printing, and sending SMS for the invoices
 * ticked in dataGridView1. The print button chooses a report routine from the text of
 * cmbPrintList. print_Invoice lets the user choose invoice types and report names, then opens one
 * or two report viewers. The SMS button opens frmsms and calls one of four senders for each chosen
 * message kind; each sender collects the ticked IM_Id values, loads the invoices with their
 * accounts, fills the template placeholders for each invoice and passes the text to Send_Message.
 * Send_Message chooses a transport from Program.oGlobal.smsFlag and, on an OK reply, writes a
 * one-line CSV copy under an SMS\Outbox folder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Data.SqlClient;


using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using System.IO;
using ABM_6.Reports.Master;
using ABM6_Invoice.Defination;
using ClassLibrary1;
using Weldano;
using ABM6_Reference;
using ABM6_Account;
using LorraTor;

using ABM6_Reports;
using ABM6_Voucher.Defination;

using IxveRix.Defination;
using System.Windows.Forms.DataVisualization.Charting;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceAgencyList2 : Form
    {
       /// <summary>
       /// Dispatches on the exact, case-sensitive text of cmbPrintList, and a text that matches no
       /// branch does nothing. "Coverting Letter", "Agentwise List" and "Transport" all end in
       /// Invoice_ListNew and differ only in which selection must be made first, while
       /// "InvoiceList" calls it with no check. Any exception from a called routine is caught
       /// below, shown and written to the log. That includes print_Invoice, which has no handler of
       /// its own.
       /// </summary>
       private void btnPrintNew_Click(object sender, EventArgs e)
       {
           try
           {
               string aa = cmbPrintList.Text.ToString();
              
               // The option names are compared exactly as they are spelled here, so the items in
               // cmbPrintList must use the same spelling and case.
               if (cmbPrintList.Text == "Invoice")
               {
                   Print_Report();

               }
               else if (cmbPrintList.Text == "InvoiceNew")
               {
                   print_Invoice();
               }
               else if (cmbPrintList.Text == "InvoiceList")
               {
                   Invoice_ListNew();
               }
               else if (cmbPrintList.Text == "InvoiceListDetail")
               {
                   Print_InvoiceListdetailNew();
               }
               else if (cmbPrintList.Text == "Coverting Letter")
               {
                  
                   // Either a customer or a customer party selection is enough. The prompt appears
                   // only when both SelText values are empty, and it moves focus to the party
                   // list.
                   if (alstCustomer.SelText == "" && alstCustParty.SelText == "")
                   {
                       MessageBox.Show("select customer name first", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                       alstCustParty.Focus();
                       return;

                   }
                   Invoice_ListNew();

               }
               else if (cmbPrintList.Text == "Agentwise List")
               {
                   // The agent-wise list needs an agent selection. Without one, the user is
                   // prompted and nothing is printed.
                   if (alstAgent.SelText == "")
                   {
                       MessageBox.Show("select agent name first", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                       alstAgent.Focus();
                       return;
                   }
                   Invoice_ListNew();
               }
               else if (cmbPrintList.Text == "Transport")
               {
                   // Only an empty string counts as no transport, so a text of spaces passes this
                   // check.
                   if (txtTransport.Text == "")
                   {
                       MessageBox.Show("select Transport name first", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                       txtTransport.Focus();
                       return;
                   }

                   Invoice_ListNew();
               }
               else if (cmbPrintList.Text == "Supp-DueList")
               {
                   // The due lists and the bills-and-payments choice need no selection in this
                   // method.
                   Print_SuppDueList();

               }
               else if (cmbPrintList.Text == "Cust-dueList")
               {
                   Print_CustDueList();
               }
               else if (cmbPrintList.Text == "Agent-dueList")
               {
                  Print_AgentDueList();
               }
                   
               else if (cmbPrintList.Text == "Bills & Payments")
               {
                   Print_BillWisepayment();
               }
           }
           catch (Exception eLog)
           {
               // The log line joins the form name, the current method name taken from reflection,
               // the exception message and its source. The same text is shown to the user and
               // written through the global log.
               LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + eLog.Message + " Source : " + eLog.Source;


               MessageBox.Show(LogMessage);
               Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
           }

       }

       /// <summary>
       /// Sends a transport-detail message to the customer of each ticked invoice, built from
       /// SMSDesc by replacing its placeholders. Returns true when the caller should stop: no
       /// ticked row, a customer without a first mobile number, or an exception. Returns false
       /// after every loaded invoice has been sent. Messages sent before a stop are not undone.
       /// </summary>
       public bool sendSMS_LRNo(String SMSDesc)
       {
           bool cancel = false;
           try
           {

               // Every grid row is scanned, and column 0 is read as the tick box.
               // Convert.ToBoolean turns a null cell into false, so rows never ticked are skipped.
               int noOfRows = dataGridView1.Rows.Count;
               String strQuery = "";
               int x = 0;
               int j = 0;
               for (j = 0; j < noOfRows; j++)
               {
                   if (Convert.ToBoolean(dataGridView1[0, j].Value))
                   {
                       long strBillNo = 0;
                       // A ticked row must hold a numeric IM_Id. Otherwise long.Parse throws, and
                       // the catch returns true.
                       strBillNo = long.Parse(dataGridView1["IM_Id", j].Value.ToString());
                       strQuery = strQuery + strBillNo.ToString() + ",";
                       x = x + 1;
                   }
               }
               if (x > 0)
               {
                   // Drops the trailing comma, so ids 12 and 15 give "12,15", the list passed to
                   // the data layer.
                   strQuery = strQuery.Substring(0, strQuery.Length - 1);
               }
               else
               {
                   strQuery = "";
                   MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                   // Returning true makes the SMS button handler skip every later send in the same
                   // click.
                   return true;
               }
               List<ABM6_Account.Account> oList = new List<ABM6_Account.Account>();
               List<ABM6_Invoice.Defination.Invoice> oListInv = new List<ABM6_Invoice.Defination.Invoice>();

               if (strQuery != "")
               {
                   // The data layer fills oList by reference along with the returned invoices. The
                   // loop reads oList[i] together with oListInv[i], so both lists must have the
                   // same length and order.
                   oListInv = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref oList, strQuery);

                   for (int i = 0; i < oListInv.Count(); i++)
                   {
                       string Desc = SMSDesc;
                       string description = "";
                       string Number = "";
                       // Only the first mobile field is used, and a null or empty value counts as
                       // no number.
                       if (oList[i].AccDetails.CtMob1__AD_CtMob1 != null && oList[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                       {
                           Number = oList[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                       }
                       if (Number == "")
                       {
                           MessageBox.Show("Enter Customer Number First");
                           cancel = true;
                           // Returning here skips the remaining invoices and tells the caller to
                           // stop, although messages for earlier invoices in this loop have
                           // already been sent.
                           return true;
                       }

                       // Placeholders end at the next space and are matched case-sensitively.
                       // @SuppName, @trana, @L.R.No. and @LRDate. take values from the invoice,
                       // and @Cmpname. is replaced only when it is the last text of the template.
                       bool isAnd = Desc.Contains("@");
                       int lpoint = 0;
                       // Example: for "By @trana @LRDate. @Cmpname." the first pass copies "By "
                       // and replaces @trana with the transport name and a space. The next pass
                       // copies the space kept before @LRDate. and adds the date as dd-MM-yy. What
                       // is left is then " @Cmpname.", so " ~ " and the company name end the text.
                       while (isAnd)
                       {
                           // Each pass copies the text before the next '@' unchanged, then reads
                           // the placeholder up to the next space. The loop runs only while the
                           // template holds an '@'.
                           string sStr = "";
                           int nn = Desc.IndexOf("@");
                           sStr = Desc.Substring(0, nn);
                           description = description + sStr;
                           // Desc now starts at the '@', so the tag and its value can be read from
                           // index 0.
                           Desc = Desc.Substring(nn);

                           // sp is never 0 here because Desc starts with '@'. It is either the tag
                           // length or -1 when no space follows.
                           int sp = Desc.IndexOf(" ");
                           if (sp > 0)
                           {
                               sStr = Desc.Substring(0, sp);

                               // This is a separate if, not part of the chain below. After a match
                               // sStr still holds "@SuppName", so none of the later tests match.
                               if (sStr == "@SuppName")
                               {
                                   description = description + oListInv[i].SuppName.ToString() + " ";
                                   Desc = Desc.Substring(sp);
                               }
                               if (sStr == "@trana")
                               {
                                   description = description + oListInv[i].TransportName__IM_Transport.ToString() + " ";
                                   Desc = Desc.Substring(sp);
                               }
                               else if (sStr == "@L.R.No.")
                               {
                                   // The L.R. number is followed by ". " and the date by nothing.
                                   // The template text after a tag starts with the space that
                                   // Substring(sp) keeps.
                                   description = description + oListInv[i].LRNo__IM_LRNo.ToString() + ". ";
                                   Desc = Desc.Substring(sp);

                               }
                               else if (sStr == "@LRDate.")
                               {
                                   description = description + oListInv[i].LRDate__IM_LRDate.ToString("dd-MM-yy");
                                   Desc = Desc.Substring(sp);
                               }
                               // After a tag is consumed, Desc starts with that tag's following
                               // space, so a final company tag is seen here as " @Cmpname.".
                               // Emptying Desc ends the loop.
                               if (Desc == " @Cmpname.")
                               {
                                   Desc = "";
                                   description = description + " ~ " + Program.CmpName.ToString();
                               }
                           }
                           else
                           {
                               // With no space after it the tag runs to the end, so only an exact
                               // final "@Cmpname." is replaced here.
                               if (Desc == "@Cmpname.")
                               {
                                   Desc = "";
                                   description = description + " ~ " + Program.CmpName.ToString();
                               }
                           }
                           // A placeholder that no branch above consumed is copied as it
                           // stands, up to the next space or the end, so the next pass moves on.
                           if (Desc.StartsWith("@"))
                           {
                               int TagEnd = sp > 0 ? sp : Desc.Length;
                               description = description + Desc.Substring(0, TagEnd);
                               Desc = Desc.Substring(TagEnd);
                           }
                           // Stops once no '@' remains. Text after the last placeholder is added
                           // once the loop ends.
                           isAnd = Desc.Contains("@");
                       }
                       description = description + Desc;



                       // The invoice number is passed to Send_Message only to name the saved
                       // outbox file.
                       Send_Message(description, Number, oListInv[i].InvNo__IM_InvNo.ToString());
                   }
               }
               // Reaching here means every loaded invoice was sent, so the caller goes on to its
               // next message kind.
               return cancel;

           }
           catch (Exception eLog)
           {
               LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + eLog.Message + " Source : " + eLog.Source;


               MessageBox.Show(LogMessage);
               Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
               // An exception counts as a stop, so the caller skips any later sends.
               return true;
           }
       }

       /// <summary>
       /// Sends a due-bill message to the customer of each ticked invoice. Grid selection, data
       /// loading, stop conditions and the placeholder loop work as in sendSMS_LRNo, with a
       /// different set of tags. Returns true to stop the caller, or false when all loaded invoices
       /// were sent.
       /// </summary>
       public bool sendSMS_Due(String SMSDesc)
       {
           bool cancel = false;
           try
           {
               int noOfRows = dataGridView1.Rows.Count;
               String strQuery = "";
               int x = 0;
               int j = 0;
               for (j = 0; j < noOfRows; j++)
               {
                   if (Convert.ToBoolean(dataGridView1[0, j].Value))
                   {
                       long strBillNo = 0;
                       strBillNo = long.Parse(dataGridView1["IM_Id", j].Value.ToString());
                       strQuery = strQuery + strBillNo.ToString() + ",";
                       x = x + 1;
                   }
               }
               if (x > 0)
               {
                   strQuery = strQuery.Substring(0, strQuery.Length - 1);
               }
               else
               {
                   strQuery = "";
                   MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                   return true;
               }
               List<ABM6_Account.Account> oList = new List<ABM6_Account.Account>();
               List<ABM6_Invoice.Defination.Invoice> oListInv = new List<ABM6_Invoice.Defination.Invoice>();

               if (strQuery != "")
               {
                   oListInv = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref oList, strQuery);
                   for (int i = 0; i < oListInv.Count(); i++)
                   {
                       string Desc = SMSDesc;
                       string SMSDesc1 = SMSDesc;
                       string descriptionSMS = "";
                       string Number = "";
                       if (oList[i].AccDetails.CtMob1__AD_CtMob1 != null && oList[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                       {
                           Number = oList[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                       }
                       if (Number == "")
                       {
                           MessageBox.Show("Enter Customer Number First");
                           cancel = true;
                           return true;
                       }

                       // The tags recognized here are @Invno, @Invdate and @invamt, each ended by
                       // a space, plus a final @Cmpname.; any other @ text is copied unchanged.
                       bool isAnd = Desc.Contains("@");
                       int lpoint = 0;
                       while (isAnd)
                       {
                           string sStr = "";
                           int nn = Desc.IndexOf("@");
                           sStr = Desc.Substring(0, nn);
                           descriptionSMS = descriptionSMS + sStr;
                           Desc = Desc.Substring(nn);

                           int sp = Desc.IndexOf(" ");
                           if (sp > 0)
                           {
                               sStr = Desc.Substring(0, sp);
                               // @Invno is filled from the customer reference number field, not
                               // from InvNo__IM_InvNo, which is used only for the outbox file
                               // name.
                               if (sStr == "@Invno")
                               {
                                   descriptionSMS = descriptionSMS + oListInv[i].CustRefNo__IM_CustRefNo.ToString() + " ";
                                   Desc = Desc.Substring(sp);
                               }
                               else if (sStr == "@Invdate")
                               {
                                   // The date is added with no trailing space, so the space after
                                   // the tag in the template supplies the gap.
                                   descriptionSMS = descriptionSMS + oListInv[i].Date__IM_Date.ToString("dd-MM-yy");
                                   Desc = Desc.Substring(sp);

                               }



                               else if (sStr == "@invamt")
                               {
                                   // The bill amount is written with its default ToString,
                                   // followed by a space.
                                   descriptionSMS = descriptionSMS + oListInv[i].BillAmt__IM_BillAmt.ToString() + " ";
                                   Desc = Desc.Substring(sp);

                               }
                               // Right after a consumed tag, Desc begins with a space, so this
                               // exact test does not match at that point. A final @Cmpname. is
                               // caught instead by the else branch on the next pass, after its
                               // leading space has been copied.
                               if (Desc == "@Cmpname.")
                               {
                                   Desc = "";
                                   descriptionSMS = descriptionSMS + " ~ " + Program.CmpName.ToString();
                               }
                           }
                           else
                           {
                               if (Desc == "@Cmpname.")
                               {
                                   Desc = "";
                                   descriptionSMS = descriptionSMS + " ~ " + Program.CmpName.ToString();
                               }
                           }
                           // A tag typed in another case, such as @InvAmt, does not match above
                           // and is copied here unchanged.
                           if (Desc.StartsWith("@"))
                           {
                               int TagEnd = sp > 0 ? sp : Desc.Length;
                               descriptionSMS = descriptionSMS + Desc.Substring(0, TagEnd);
                               Desc = Desc.Substring(TagEnd);
                           }
                           isAnd = Desc.Contains("@");
                       }
                       descriptionSMS = descriptionSMS + Desc;



                       // Each invoice gets its own send and its own outbox file.
                       Send_Message(descriptionSMS, Number, oListInv[i].InvNo__IM_InvNo.ToString());
                   }
               }
               return cancel;
           }
           catch (Exception eLog)
           {
               LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + eLog.Message + " Source : " + eLog.Source;


               MessageBox.Show(LogMessage);
               Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
               return true;
           }
       }

       /// <summary>
       /// Sends the transport-detail message of sendSMS_LRNo, with the same tags. The numbers come
       /// from the accounts filled by ReadAll_SelectedAgentName rather than by the customer query.
       /// A missing number shows an agent prompt and stops all remaining sends. The return value
       /// means the same as in the other senders.
       /// </summary>
       public bool sendSMS_LRNo_Agent(String SMSDesc)
       {
           bool cancel = false;
           try
           {
               int noOfRows = dataGridView1.Rows.Count;
               String strQuery = "";
               int x = 0;
               int j = 0;
               for (j = 0; j < noOfRows; j++)
               {
                   if (Convert.ToBoolean(dataGridView1[0, j].Value))
                   {
                       long strBillNo = 0;
                       strBillNo = long.Parse(dataGridView1["IM_Id", j].Value.ToString());
                       strQuery = strQuery + strBillNo.ToString() + ",";
                       x = x + 1;
                   }
               }
               if (x > 0)
               {
                   strQuery = strQuery.Substring(0, strQuery.Length - 1);
               }
               else
               {
                   strQuery = "";
                   MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                   return true;
               }
               List<ABM6_Account.Account> oList = new List<ABM6_Account.Account>();
               List<ABM6_Invoice.Defination.Invoice> oListInv = new List<ABM6_Invoice.Defination.Invoice>();

               if (strQuery != "")
               {
                   // oList here comes from the agent query and is still read with the same index i
                   // as the invoices.
                   oListInv = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref oList, strQuery);
                   for (int i = 0; i < oListInv.Count(); i++)
                   {
                       string Desc = SMSDesc;
                       string descriptionA = "";
                       string Number = "";
                       if (oList[i].AccDetails.CtMob1__AD_CtMob1 != null && oList[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                       {
                           Number = oList[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                       }
                       if (Number == "")
                       {
                           // The prompt names the agent, but the stop works as in the customer
                           // senders: earlier messages stay sent and the caller stops.
                           MessageBox.Show("Enter Agent Number First");
                           cancel = true;
                           return true;
                       }

                       bool isAnd = Desc.Contains("@");
                       int lpoint = 0;
                       while (isAnd)
                       {
                           string sStr = "";
                           int nn = Desc.IndexOf("@");
                           sStr = Desc.Substring(0, nn);
                           descriptionA = descriptionA + sStr;
                           Desc = Desc.Substring(nn);

                           int sp = Desc.IndexOf(" ");
                           if (sp > 0)
                           {
                               sStr = Desc.Substring(0, sp);

                               if (sStr == "@SuppName")
                               {
                                   descriptionA = descriptionA + oListInv[i].SuppName.ToString() + " ";
                                   Desc = Desc.Substring(sp);
                               }
                               if (sStr == "@trana")
                               {
                                   descriptionA = descriptionA + oListInv[i].TransportName__IM_Transport.ToString() + " ";
                                   Desc = Desc.Substring(sp);
                               }
                               else if (sStr == "@L.R.No.")
                               {
                                   descriptionA = descriptionA + oListInv[i].LRNo__IM_LRNo.ToString() + ". ";
                                   Desc = Desc.Substring(sp);

                               }
                               else if (sStr == "@LRDate.")
                               {
                                   descriptionA = descriptionA + oListInv[i].LRDate__IM_LRDate.ToString("dd-MM-yy");
                                   Desc = Desc.Substring(sp);
                               }
                               if (Desc == " @Cmpname.")
                               {
                                   Desc = "";
                                   descriptionA = descriptionA + " ~ " + Program.CmpName.ToString();
                               }
                           }
                           else
                           {
                               if (Desc == "@Cmpname.")
                               {
                                   Desc = "";
                                   descriptionA = descriptionA + " ~ " + Program.CmpName.ToString();
                               }
                           }
                           if (Desc.StartsWith("@"))
                           {
                               int TagEnd = sp > 0 ? sp : Desc.Length;
                               descriptionA = descriptionA + Desc.Substring(0, TagEnd);
                               Desc = Desc.Substring(TagEnd);
                           }
                           isAnd = Desc.Contains("@");
                       }
                       descriptionA = descriptionA + Desc;



                       Send_Message(descriptionA, Number, oListInv[i].InvNo__IM_InvNo.ToString());
                   }
               }
               return cancel;

           }
           catch (Exception eLog)
           {
               LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + eLog.Message + " Source : " + eLog.Source;


               MessageBox.Show(LogMessage);
               Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
               return true;
           }
       }

       public bool sendSMS_Due_Agent(String SMSDesc)
       {
           bool cancel = false;
           try
           {
               int noOfRows = dataGridView1.Rows.Count;
               String strQuery = "";
               int x = 0;
               int j = 0;
               for (j = 0; j < noOfRows; j++)
               {
                   if (Convert.ToBoolean(dataGridView1[0, j].Value))
                   {
                       long strBillNo = 0;
                       strBillNo = long.Parse(dataGridView1["IM_Id", j].Value.ToString());
                       strQuery = strQuery + strBillNo.ToString() + ",";
                       x = x + 1;
                   }
               }
               if (x > 0)
               {
                   strQuery = strQuery.Substring(0, strQuery.Length - 1);
               }
               else
               {
                   strQuery = "";
                   MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                   return true;
               }
               List<ABM6_Account.Account> oList = new List<ABM6_Account.Account>();
               List<ABM6_Invoice.Defination.Invoice> oListInv = new List<ABM6_Invoice.Defination.Invoice>();

               if (strQuery != "")
               {
                   oListInv = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref oList, strQuery);
                   for (int i = 0; i < oListInv.Count(); i++)
                   {
                       string Desc = SMSDesc;
                       string SMSDesc1 = SMSDesc;
                       string descriptionSMS = "";
                       string Number = "";
                       if (oList[i].AccDetails.CtMob1__AD_CtMob1 != null && oList[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                       {
                           Number = oList[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                       }
                       if (Number == "")
                       {
                           MessageBox.Show("Enter Agent  Number First");
                           cancel = true;
                           return true;
                       }

                       // Tags recognized here are @Invno, @Invdate, @CustName and @invamt, each
                       // ended by a space, plus a final @Cmpname.
                       bool isAnd = Desc.Contains("@");
                       int lpoint = 0;
                       while (isAnd)
                       {
                           string sStr = "";
                           int nn = Desc.IndexOf("@");
                           sStr = Desc.Substring(0, nn);
                           descriptionSMS = descriptionSMS + sStr;
                           Desc = Desc.Substring(nn);

                           int sp = Desc.IndexOf(" ");
                           if (sp > 0)
                           {
                               sStr = Desc.Substring(0, sp);
                               if (sStr == "@Invno")
                               {
                                   descriptionSMS = descriptionSMS + oListInv[i].CustRefNo__IM_CustRefNo.ToString() + " ";
                                   Desc = Desc.Substring(sp);
                               }
                               else if (sStr == "@Invdate")
                               {
                                   descriptionSMS = descriptionSMS + oListInv[i].Date__IM_Date.ToString("dd-MM-yy") + " ";
                                   Desc = Desc.Substring(sp);

                               }
                               else if (sStr == "@CustName")
                               {
                                   // @CustName lets one agent message name the customer of each
                                   // invoice.
                                   descriptionSMS = descriptionSMS + oListInv[i].CustName.ToString() + " ";
                                   Desc = Desc.Substring(sp);

                               }


                               else if (sStr == "@invamt")
                               {
                                   descriptionSMS = descriptionSMS + oListInv[i].BillAmt__IM_BillAmt.ToString() + " ";
                                   Desc = Desc.Substring(sp);

                               }
                               if (Desc == "@Cmpname.")
                               {
                                   Desc = "";
                                   descriptionSMS = descriptionSMS + " ~ " + Program.CmpName.ToString();
                               }
                           }
                           else
                           {
                               if (Desc == "@Cmpname.")
                               {
                                   Desc = "";
                                   descriptionSMS = descriptionSMS + " ~ " + Program.CmpName.ToString();
                               }
                           }
                           if (Desc.StartsWith("@"))
                           {
                               int TagEnd = sp > 0 ? sp : Desc.Length;
                               descriptionSMS = descriptionSMS + Desc.Substring(0, TagEnd);
                               Desc = Desc.Substring(TagEnd);
                           }
                           isAnd = Desc.Contains("@");
                       }
                       descriptionSMS = descriptionSMS + Desc;



                       // As in the other senders, the invoice number only names the outbox copy.
                       Send_Message(descriptionSMS, Number, oListInv[i].InvNo__IM_InvNo.ToString());
                   }
               }
               return cancel;
           }
           catch (Exception eLog)
           {
               LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + eLog.Message + " Source : " + eLog.Source;


               MessageBox.Show(LogMessage);
               Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
               return true;
           }
       }


       /// <summary>
       /// Sends Desc to Number through the transport named by Program.oGlobal.smsFlag. "D" uses the
       /// port, baud and time settings, "G" the gateway with user id and password, and "W"
       /// SendSMS_WayToSMS with user name and password. Any other flag leaves Flag empty, so
       /// nothing is sent or saved. A copy goes to the outbox only when the reply counts as OK.
       /// </summary>
       public void Send_Message(string Desc, string Number, string InvNo)
       {
           string tst = "";
           string Flag = "";
           // The flag comparisons are exact and case-sensitive, so a lower-case "d" matches no
           // transport.
           if (Program.oGlobal.smsFlag == "D")
           {
               // On this path Flag must equal "OK" exactly for a copy to be saved, and no result
               // is shown to the user.
               Flag = Weldano.sms.SendSMS(Program.oGlobal.Port, Program.oGlobal.Baud, Program.oGlobal.Time, Desc, Number);
           }
           else if (Program.oGlobal.smsFlag == "G")
           {
               Flag = Weldano.sms.SendSMS_GateWay(Number, Desc, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
               // Only the first two characters are checked, because the gateway reply can carry
               // more text after "OK".
               if (Flag.Length > 1)
               {
                   // For a reply "OK 1234", tst becomes "OK". A reply of one character leaves tst
                   // empty and is shown as it stands.
                   tst = Flag.Substring(0, 2);
               }

               // Only the gateway path shows its result to the user.
               if (tst == "OK")
               {
                   MessageBox.Show(tst);
               }
               else
               {
                   MessageBox.Show(Flag);
               }


           }
           else if (Program.oGlobal.smsFlag == "W")
           {
               // As with "D", only an exact "OK" reply saves a copy, and no message is shown.
               Flag = Weldano.sms.SendSMS_WayToSMS(Program.oGlobal.userName, Program.oGlobal.passWord, Desc, Number);
           }








           // An exact "OK", or a gateway reply that starts with "OK", saves a copy.
           if (Flag == "OK" || tst == "OK")
           {


               // Both folders are created when missing, so the first saved copy creates them.
               string BasePath = AppDomain.CurrentDomain.BaseDirectory;

               if (!Directory.Exists(BasePath + "\\SMS"))
               {
                   Directory.CreateDirectory(BasePath + "\\SMS");
               }
               if (!Directory.Exists(BasePath + "\\SMS\\Outbox"))
               {
                   Directory.CreateDirectory(BasePath + "\\SMS\\Outbox");
               }

               // Builds a yyyyMMdd_HHmmss stamp. The year is written as it is, and the month, day,
               // hour, minute and second are padded to two digits, so month 3 gives 03.
               var toDate = "" + DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + "" + DateTime.Now.Date.Day.ToString("00") + "" + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");


               // The file name joins the company code, the stamp and the invoice number, as in
               // CODE_stamp_INV.csv. FileMode.Create below replaces a file of the same name, so
               // two copies for one invoice in the same second leave only the later one.
               string FilePath = BasePath + "SMS\\Outbox\\" + Program.CmpCode.ToString() + "_" + toDate + "_" + InvNo + ".csv";

               FileStream objFilestream = new FileStream(FilePath, FileMode.Create, FileAccess.Write);
               StreamWriter objStreamWriter = new StreamWriter((Stream)objFilestream);

               // The single CSV line is the number, a comma, then the message text as sent.
               Desc = Number + "," + Desc;

               objStreamWriter.WriteLine(Desc);
               // Closing the writer flushes the line and closes the underlying FileStream.
               objStreamWriter.Close();
           }
       }

       /// <summary>
       /// Starts the SMS flow. It needs a current row with an IM_Id, then shows frmsms and reads
       /// four arrays from it. The first pair lists customer message kinds with their templates,
       /// and the second pair lists agent kinds with theirs, matched by index. Customer sends run
       /// first. A true return from any sender ends the whole click, so agent messages after a
       /// stopped customer send are skipped.
       /// </summary>
       private void btnSMSSeviceNew_Click(object sender, EventArgs e)
       {
           #region ~~ SMS calling ~~
           try
           {
               DataGridViewRow row = new DataGridViewRow();
               // The current row only gates the flow, because the senders act on the ticked rows,
               // which may differ. A null CurrentRow throws here and is caught below. intRow is a
               // form field set here.
               row = dataGridView1.CurrentRow;
               intRow = row.Index;
               // A current row with no IM_Id value ends the click before the dialog opens.
               if (dataGridView1["IM_Id", intRow].Value == null)
               {
                   return;
               }

               string[] item;
               string[] itemA;
               string[] SMSDescription;
               string[] SMSAgentDescriptionAgent;
               frmsms oForm = new frmsms();

               bool cancel = false;

               // The dialog is modal, so the arrays are read only after it closes. An array left
               // null means no messages for that group.
               oForm.ShowDialog();
               item = oForm.Item;
               SMSDescription = oForm.SMSDescription;
               itemA = oForm.ItemA;
               SMSAgentDescriptionAgent = oForm.SMSAgentDescriptionAgent;


               if (item != null && item.Length > 0)
               {
                   for (int pp = 0; pp < item.Length; pp++)
                   {
                     
                       // Kinds are matched exactly as "L.R." and "Due". SMSDescription must have
                       // an entry for each index of item.
                       if (item[pp] == "L.R.")
                       {
                           
                           cancel = sendSMS_LRNo(SMSDescription[pp]);
                           if (cancel)
                           {
                               return;
                           }

                       }
                       if (item[pp] == "Due")
                       {
                           cancel = sendSMS_Due(SMSDescription[pp]);
                           if (cancel)
                           {
                               return;
                           }

                       }
                   }
               }

               //SMS Agent

               if (itemA != null && itemA.Length > 0)
               {
                   for (int pp = 0; pp < itemA.Length; pp++)
                   {
                       // The agent kinds use the same names, with their templates taken from
                       // SMSAgentDescriptionAgent at the same index.
                       if (itemA[pp] == "L.R.")
                       {
                           cancel = sendSMS_LRNo_Agent(SMSAgentDescriptionAgent[pp]);
                           if (cancel)
                           {
                               return;
                           }

                       }
                       if (itemA[pp] == "Due")
                       {
                           cancel = sendSMS_Due_Agent(SMSAgentDescriptionAgent[pp]);
                           if (cancel)
                           {
                               return;
                           }

                       }
                   }
               }
           }
           catch (Exception eLog)
           {
               LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + eLog.Message + " Source : " + eLog.Source;


               MessageBox.Show(LogMessage);
               Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
           }
           #endregion

       }

       /// <summary>
       /// Prints the ticked invoices through report viewers after frmInvoiceMultiTypeNew supplies
       /// invoice types and report names. With one report name, or two equal names, a single viewer
       /// gets all chosen type ids. With two different names, the first report gets the first type
       /// id and the second report gets the rest.
       /// </summary>
       public void print_Invoice()
       {
           // The last grid row is left out of the scan. Ticked ids are packed from index 0, and
           // slots past the ticked count stay 0 and are still passed to the viewers.
           int noOfRows = dataGridView1.Rows.Count - 1;
           int x = 0;
           long[] strBillNo = new long[noOfRows];

           List<long> lstInvoiceid = new List<long>();
           for (int i = 0; i < noOfRows; i++)
           {
               long intId = 0;

               if (Convert.ToBoolean(dataGridView1[0, i].Value))
               {
                   intId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                   strBillNo[x] = intId;
                   x = x + 1;
               }
           }

           // With nothing ticked, only a warning is shown and no dialog opens.
           if (x == 0)
           {
               #region ~~ message ~~
               MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
               #endregion
           }
           else
           {
               #region ~~ Code Change New ~~
               string InvTypeOpt = INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyList", "InvTypeOption", "");
                   frmInvoiceMultiTypeNew oForm = new frmInvoiceMultiTypeNew();
               oForm.SectionName = "InvoiceAgencyList";


               #endregion

               oForm.ShowDialog();
               // itemType and ReportNameInvoice are form fields, so they keep the last dialog
               // result after this method ends.
               itemType = oForm.item;
               ReportNameInvoice = oForm.ReportNameInvoice;

               #region ~~ Code Change New ~~
               // An empty type list ends the method without opening a viewer.
               if (itemType.Length == 0)
               {
                   return;
               }
               #endregion


               #region ~~ Code Change New ~~
               int invTypeCnt = itemType.Length;
               long[] iteminvType = new long[invTypeCnt];
               #endregion

               // The dialog's ids replace the array made just above. It must hold one id per entry
               // of itemType, because invTypeCnt is used to slice it below.
               iteminvType = oForm.itemid;
               #region ~~ Code Change New ~~
               // HeaderVisible gets "Y" only when rbtnWithAdd is checked, and "N" otherwise.
               string isWithAdd = "N";

               if (rbtnWithAdd.Checked)
               {
                   isWithAdd = "Y";
               }
               else if (rbtnWithoutAdd.Checked)
               {
                   isWithAdd = "N";
               }
               #endregion

               rptViewer oForm1 = new rptViewer();
               // ReportNameInvoice must have at least one entry, or indexing [0] throws.
               oForm1.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
               string RptName = ReportNameInvoice[0].ToString() + ".rpt";

               if (ReportNameInvoice.Length > 1)
               {
                   RptName = ReportNameInvoice[1].ToString() + ".rpt";
               }
               // Example: names A and B give A.rpt and B.rpt, which differ, so the split path
               // runs. A name A alone, or A and A, keeps one viewer with every type id.
               if (RptName == oForm1.ReportName)
               {
                   oForm1.ReportPath = Program.oGlobal.RptPath;
                   oForm1.DirectPrint = "F";
                   // MaxCounter1 from the company INI file, with a default of "20", is passed as
                   // the DMFactor parameter.
                   string RowCounter1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyList", "MaxCounter1", "20");
                   List<AmisysItem> parList = new List<AmisysItem>();
                   parList.Add(new AmisysItem("HeaderVisible", 0, isWithAdd, 0));
                   parList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                   parList.Add(new AmisysItem("DMFactor", 0, RowCounter1, 0));
                   oForm1.ParameterList = parList;

                   oForm1.intid = strBillNo;
                   oForm1.Rptid = iteminvType;

                   // Show is modeless, so the method returns while the viewer stays open.
                   oForm1.Show();
               }
               else
               {
                   #region ~~ Code Change New ~~
                   oForm1.ReportPath = Program.oGlobal.RptPath;
                   oForm1.DirectPrint = "F";
                   string RowCounter1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyList", "MaxCounter1", "20");
                   List<AmisysItem> parList = new List<AmisysItem>();
                   parList.Add(new AmisysItem("HeaderVisible", 0, isWithAdd, 0));
                   parList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                   parList.Add(new AmisysItem("DMFactor", 0, RowCounter1, 0));
                   oForm1.ParameterList = parList;

                   oForm1.intid = strBillNo;
                   // On the split path the first viewer gets only the first type id.
                   long[] iteminvType2 = new long[1];
                   iteminvType2[0] = iteminvType[0];
                   oForm1.Rptid = iteminvType2;

                   oForm1.Show();

                   // A new viewer is made, so both reports stay open at once with the same
                   // parameters and invoice ids.
                   oForm1 = new rptViewer();
                   oForm1.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                   oForm1.ReportPath = Program.oGlobal.RptPath;
                   oForm1.DirectPrint = "F";
                   RowCounter1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyList", "MaxCounter1", "20");
                   parList = new List<AmisysItem>();
                   parList.Add(new AmisysItem("HeaderVisible", 0, isWithAdd, 0));
                   parList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                   parList.Add(new AmisysItem("DMFactor", 0, RowCounter1, 0));
                   oForm1.ParameterList = parList;

                   oForm1.intid = strBillNo;
                   // Example: type ids 4, 7 and 9 put 4 in the first viewer and 7 and 9 in the
                   // second. With a single type id this array is empty.
                   long[] iteminvType3 = new long[invTypeCnt - 1];
                   for (int i = 0; i < (invTypeCnt - 1); i++)
                   {
                       iteminvType3[i] = iteminvType[i + 1];
                   }

                   oForm1.Rptid = iteminvType3;
                   oForm1.Show();

                   #endregion
               }
           }

       }


    }
}
