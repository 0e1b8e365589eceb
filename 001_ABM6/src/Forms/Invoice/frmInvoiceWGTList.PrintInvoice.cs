/*
 * Sends SMS messages to the agents of the invoices ticked in dataGridView1, and turns the selected
 * print option into Crystal-style report viewers. Both paths read the same grid layout: column 0
 * is the tick box, column 2 the invoice id and column 5 the row type, where "reference" marks rows
 * that some prints refuse. The two SMS methods fill a template's @tokens from the invoice data
 * read for the ticked ids, then pass each finished text to Send_Message. Send_Message picks a
 * channel from Program.oGlobal.smsFlag and, when a send returns OK, writes a one-line CSV to an
 * outbox folder. The print builders read the option buttons, the preview box and INI counters, and
 * hand id arrays and named parameters to rptViewer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using Weldano;
using ClassLibrary1;
using ABM_6.Reports.Master;
using ObbeNix;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceWGTList : Form
    {
      #region Message     
         /// <summary>
         /// Returns false when every invoice's message was handed to Send_Message. Returns true
         /// when nothing is ticked, when an agent has no mobile number, or when an exception is
         /// caught, so a caller cannot tell these cases apart from the result alone. The template
         /// is filled with customer, transport, LR number, LR date and company name.
         /// </summary>
         public bool sendSMS_LRNo_Agent(string SMSDesc)
         {
             try
             {
                 bool returnval = false;
                 // Every grid row is scanned, including the last one, and ticked rows are taken
                 // whether or not they are visible.
                 int NoofRows = dataGridView1.Rows.Count;
                 string id = "";
                 int count = 0;
                 for (int i = 0; i < NoofRows; i++)
                 {
                     // Ticked ids are joined with commas. For example, ticked rows with ids 4 and
                     // 9 build "4,9," and the trailing comma is cut off below.
                     if (Convert.ToBoolean(dataGridView1[0, i].Value))
                     {
                         Int64 ids = 0;
                         ids = Int64.Parse(dataGridView1[2, i].Value.ToString());
                         id = id + ids.ToString() + ",";
                         count = count + 1;
                     }
                 }
                 if (count > 0)
                 {
                     id = id.Substring(0, id.Length - 1);
                 }
                 else
                 {
                     id = "";
                     // With no ticked row, the method shows this prompt and returns true before
                     // any data is read.
                     System.Windows.Forms.MessageBox.Show("Select any Record.... ", "Message",System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                     return true;
                 }
                
                 List<ABM6_Account.Account> Account = new List<ABM6_Account.Account>();
                 List<ABM6_Invoice.Defination.Invoice> Invoice = new List<ABM6_Invoice.Defination.Invoice>();

                 if (id != "")
                 {
                     // The data layer fills Account through the ref argument and returns the
                     // invoices. The loop reads Account[i] beside Invoice[i], so the i-th account
                     // supplies the number for the i-th invoice.
                     Invoice = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref Account, id);
                     for (int i = 0; i < Invoice.Count; i++)
                     {                         
                         string des = SMSDesc;
                         string msg = "";
                         string num = "";

                         // Only the first mobile field is used, and a null or blank value leaves
                         // num empty.
                         if (Account[i].AccDetails.CtMob1__AD_CtMob1 != null && Account[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                             num = Account[i].AccDetails.CtMob1__AD_CtMob1.ToString();

                         // A missing number ends the whole batch. Messages already sent for
                         // earlier invoices stay sent, and later invoices are not tried.
                         if (num == "")
                         {
                             System.Windows.Forms.MessageBox.Show("Enter Agent Number First");
                             returnval = true;
                             return true;
                         }   
                         // The template is consumed from left to right. Plain text before each @
                         // is copied into msg, and the token that starts at the @ is either
                         // replaced or copied as it is.
                         bool nfirst = des.Contains("@");
                        
                         // Worked case: "@CustName @Cmpname." gives "<customer> " after the first
                         // token, which leaves " @Cmpname." in des. That remainder then matches
                         // the company test, so msg ends as "<customer>  ~ <company>" and des
                         // becomes empty.
                         while (nfirst)
                         {
                             string sm = "";
                             int in1 = des.IndexOf("@");
                             sm = des.Substring(0, in1);
                             msg = msg + sm;
                             // des now begins at the @. That makes sin either -1 (no space, so the
                             // token runs to the end of the text) or a positive index; it cannot
                             // be 0.
                             des = des.Substring(in1);
                             int sin = des.IndexOf(" ");
                             if (sin > 0)
                             {
                                 sm = des.Substring(0, sin);
                                 // A token is recognised only when a space follows it. Its value
                                 // is added with a trailing space, or with ". " for the LR fields.
                                 // des keeps its leading space, so a double space can appear in
                                 // the output.
                                 if (sm == "@CustName")
                                 {
                                     msg = msg + Invoice[i].CustName.ToString() + " ";
                                     des = des.Substring(sin);
                                 }
                                 // This test is a separate if rather than an else if, but sm holds
                                 // one token, so at most one of these branches matches.
                                 if (sm == "@trana")
                                 {
                                     msg = msg + Invoice[i].TransportName__IM_Transport.ToString() + " ";
                                     des = des.Substring(sin);
                                 }
                                 else if (sm == "@L.R.No.")
                                 {
                                     msg = msg + Invoice[i].LRNo__IM_LRNo.ToString() + ". ";
                                     des = des.Substring(sin);
                                 }                                
                                 else if (sm == "@LRDate.")
                                 {
                                     msg = msg + Invoice[i].LRDate__IM_LRDate.ToString("dd-MM-yy") + ". ";
                                     des = des.Substring(sin);
                                 }
                                 // The company token is replaced here only when " @Cmpname." is
                                 // all that is left of the template.
                                 if (des == " @Cmpname.")
                                 {
                                     des = "";
                                     msg = msg + " ~ " + Program.CmpName.ToString();
                                 }
                             }
                             else
                             {
                                 // With no space left, only an exact "@Cmpname." remainder is
                                 // replaced. Any other token that ends the text falls through to
                                 // the literal copy below.
                                 if (des == "@Cmpname.")
                                 {
                                   des = "";
                                    msg = msg + " ~ " + Program.CmpName.ToString();
                                }
                             }
                             // This step copies unknown tokens word for word, which also keeps the
                             // loop moving. For example, "@xyz rest" adds "@xyz" to msg and leaves
                             // " rest". A known token at the very end with no space after it, such
                             // as "@CustName", is also copied literally and not replaced.
                             if (des.StartsWith("@"))
                             {
                                 int TagEnd = sin > 0 ? sin : des.Length;
                                 msg = msg + des.Substring(0, TagEnd);
                                 des = des.Substring(TagEnd);
                             }
                             // The loop ends once no @ is left. The text after the last token is
                             // added once the loop ends.
                             nfirst = des.Contains("@");
                         }
                         // Whatever text follows the last token is added as it is.
                         msg = msg + des;
                        
                         // One message goes out per invoice, and the invoice number is passed on
                         // only to name the outbox file.
                         Send_Message(msg, num, Invoice[i].InvNo__IM_InvNo.ToString());
                     }
                 }
                 return returnval;
             }
             catch (Exception ex)
             {
                 // A failure is shown and logged with the form name, method name, message and
                 // source, and then reported as true, like the other stop cases.
                 LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                 System.Windows.Forms.MessageBox.Show(LogMessage);
                 Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                 return true;
             }
         }
        /// <summary>
        /// Uses the same selection, agent lookup and return rules as sendSMS_LRNo_Agent, but with
        /// another token set: invoice prefix and number, invoice date, customer name and bill
        /// amount.
        /// </summary>
        public bool sendSMS_Due_Agent(string SMSDesc)
         {
             try
             {
                 bool returnval = false;
                 int NoofRows = dataGridView1.Rows.Count;
                 string id = "";
                 int count = 0;
                 for (int i = 0; i < NoofRows; i++)
                 {
                     if (Convert.ToBoolean(dataGridView1[0, i].Value))
                     {
                         Int64 ids = 0;
                         // Column 2 must parse as Int64, otherwise the catch below ends the whole
                         // method.
                         ids = Int64.Parse(dataGridView1[2, i].Value.ToString());
                         id = id + ids.ToString() + ",";
                         count = count + 1;
                     }
                 }
                 if (count > 0)
                 {
                     id = id.Substring(0, id.Length - 1);
                 }
                 else
                 {
                     id = "";
                     System.Windows.Forms.MessageBox.Show("Select any Record.... ", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                     return true;
                 }

                 List<ABM6_Account.Account> Account = new List<ABM6_Account.Account>();
                 List<ABM6_Invoice.Defination.Invoice> Invoice = new List<ABM6_Invoice.Defination.Invoice>();


                 if (id != "")
                 {
                     // As in the LR method, Account[i] is paired by position with Invoice[i].
                     Invoice = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref Account, id);
                     for (int i = 0; i < Invoice.Count; i++)
                     {                         
                         string des = SMSDesc;
                         // Here msg holds the template text not yet consumed, and msg1 builds the
                         // output. These roles are the reverse of the names used in the LR method.
                         string msg = SMSDesc;
                         string msg1 = "";
                         string num = "";

                         if (Account[i].AccDetails.CtMob1__AD_CtMob1 != null && Account[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                             num = Account[i].AccDetails.CtMob1__AD_CtMob1.ToString();                          

                         if (num == "")
                         {
                             System.Windows.Forms.MessageBox.Show("Enter Agent  Number First");
                             returnval = true;
                             // A missing number stops the batch. Messages already sent for earlier
                             // invoices are not undone.
                             return true;
                         }                       
                         bool nfirst = msg.Contains("@");
                         while (nfirst)
                         {
                             string sm = "";
                             int in1 = msg.IndexOf("@");
                             sm = msg.Substring(0, in1);
                             msg1 += sm;
                             msg = msg.Substring(in1);
                             int sin = msg.IndexOf(" ");
                             if (sin > 0)
                             {
                                 sm = msg.Substring(0, sin);
                                 if (sm == "@Invno")
                                 {
                                     // The invoice token is written as prefix, dash, number. For
                                     // example, prefix "S" and number 15 give "S-15 ".
                                     msg1 = msg1 + Invoice[i].Prefix__IM_Prefix + "-" + Invoice[i].InvNo__IM_InvNo.ToString() + " ";
                                     msg = msg.Substring(sin);
                                 }
                                 else if (sm == "@Invdate")
                                 {
                                     // Dates use a two-digit day-month-year form with dashes.
                                     msg1 = msg1 + Invoice[i].Date__IM_Date.ToString("dd-MM-yy") + " ";
                                     msg = msg.Substring(sin);
                                 }
                                 else if (sm == "@CustName")
                                 {
                                     msg1 = msg1 + Invoice[i].CustName.ToString() + " ";
                                     msg = msg.Substring(sin);
                                 }
                                 else if (sm == "@invamt")
                                 {
                                     // The bill amount uses the default ToString of its type, so
                                     // the current culture sets its format.
                                     msg1 = msg1 + Invoice[i].BillAmt__IM_BillAmt.ToString() + " ";
                                     msg = msg.Substring(sin);
                                 }
                                 if (msg == "@Cmpname.")
                                 {
                                     msg = "";
                                     msg1 = msg1 + " ~ " + Program.CmpName.ToString();
                                 }
                             }
                             else
                             {
                                 // A trailing " @Cmpname." reaches this branch on the next pass.
                                 // By then its leading space has been copied as plain text, and
                                 // the token becomes " ~ " plus the company name.
                                 if (msg == "@Cmpname.")
                                 {
                                     msg = "";
                                     msg1 = msg1 + " ~ " + Program.CmpName.ToString();
                                 }
                             }
                             // Unrecognised tokens, and known tokens with no space after them, are
                             // copied literally so the loop can progress.
                             if (msg.StartsWith("@"))
                             {
                                 int TagEnd = sin > 0 ? sin : msg.Length;
                                 msg1 = msg1 + msg.Substring(0, TagEnd);
                                 msg = msg.Substring(TagEnd);
                             }
                             nfirst = msg.Contains("@");
                         }                        
                         msg1 = msg1 + msg;
                         // The finished text for this invoice is sent with the invoice number,
                         // which only names the outbox file.
                         Send_Message(msg1, num, Invoice[i].InvNo__IM_InvNo.ToString());
                     }
                 }                
                 return returnval;
             }
             catch (Exception ex)
             {
                 // Any exception is shown, logged and reported as true, which stops the remaining
                 // invoices.
                 LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                 System.Windows.Forms.MessageBox.Show(LogMessage);
                 Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                 return true;
             }
         }

         /// <summary>
         /// Chooses the channel from smsFlag. "D" calls SendSMS with port, baud and time settings,
         /// "G" calls the gateway with the SMS user id and password, and "W" calls SendSMS_WayToSMS
         /// with the user name and password. Any other flag leaves flag empty, so nothing is sent
         /// and no file is written.
         /// </summary>
         public void Send_Message(string Desc,string Number,string InvNo)
          {
              string res = "";
              string flag = "";
              if (Program.oGlobal.smsFlag == "D")
              {
                  flag = sms.SendSMS(Program.oGlobal.Port, Program.oGlobal.Baud, Program.oGlobal.Time, Desc, Number);
              }
              else if (Program.oGlobal.smsFlag == "G")
              {
                  flag = sms.SendSMS_GateWay(Number, Desc, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
                  // Only the gateway channel reports back to the user, and it judges success by
                  // the first two characters of the reply.
                  if (flag.Length > 1)
                  {
                      res = flag.Substring(0, 2);
                  }
                  if (res == "OK")
                  {
                      // A reply that starts with OK shows just "OK"; any other reply is shown in
                      // full.
                      System.Windows.Forms.MessageBox.Show(res);
                  }
                  else
                  {
                      System.Windows.Forms.MessageBox.Show(flag);
                  }
              }
              else if (Program.oGlobal.smsFlag == "W")
              {
                  flag = sms.SendSMS_WayToSMS(Program.oGlobal.userName, Program.oGlobal.passWord, Desc, Number);
              }

              
              // create folder
              if(flag =="OK")
              {
                   // This block runs only when flag equals "OK" exactly. A gateway reply that
                   // merely starts with OK shows the OK box but writes no file.
                   string CmpPath = AppDomain.CurrentDomain.BaseDirectory;                   
                   // SMS and SMS\Outbox are created under the application's base directory when
                   // missing, so the first successful send sets up the folders.
                   if (!Directory.Exists(CmpPath + "\\SMS"))
                   {
                     Directory.CreateDirectory(CmpPath + "\\SMS");
                   }
                   if (!Directory.Exists(CmpPath + "\\SMS" + "\\Outbox"))
                   {
                       Directory.CreateDirectory(CmpPath + "\\SMS" + "\\Outbox");
                   }

              // FILE NAME
                    string  FileName = DateTime.Now.Date.Year
                                      + DateTime.Now.Date.Month.ToString("00")
                                      + DateTime.Now.Date.Day.ToString("00") + "_"
                                      + DateTime.Now.Hour.ToString("00")
                                      + DateTime.Now.Minute.ToString("00")
                                      + DateTime.Now.Second.ToString("00");
                   // The name is the company code, then the date as year with two-digit month and
                   // day, an underscore, the time as two-digit hour, minute and second, and
                   // finally the invoice number. FileMode.Create overwrites an existing file, so
                   // two sends for one invoice within the same second leave only the later file.
                   string FullFileName = CmpPath + "SMS\\Outbox\\"
                                       + Program.CmpCode.ToString()
                                       + "_"
                                       + FileName + "_"
                                       + InvNo + ".csv";

              // Create a new file
                   System.IO.FileStream fs = new System.IO.FileStream(FullFileName, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                   System.IO.StreamWriter m_streamWriter = new System.IO.StreamWriter(fs);
                   // The file holds one line in the form "number,message". The message is not
                   // quoted, so any comma in it becomes an extra CSV field.
                   Desc=Number + "," + Desc;
                   m_streamWriter.WriteLine(Desc);
                   // Closing the writer flushes the text and closes the underlying FileStream.
                   m_streamWriter.Close();

              }



          }
         #endregion

        /// <summary>
        /// Opens the transaction dialog for the current row. It reads id from column 2, invoice
        /// number from column 3, date from column 4, account name from column 8 and amount from
        /// column 17.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                frmTranaction objformmaster = new frmTranaction();
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                int index = dr.Index; 
                Int64 id = Convert.ToInt64(dataGridView1[2, index].Value.ToString());
                objformmaster.Id = id;
                objformmaster.InvoiceNum = dataGridView1[3, index].Value.ToString();
                // The date cell is turned into text and parsed again, so it must be in a form the
                // current culture accepts.
                objformmaster.InvDate = Convert.ToDateTime(  dataGridView1[4, index].Value.ToString());
                objformmaster.AccName = dataGridView1[8, index].Value.ToString();
                objformmaster.Amt = dataGridView1[17, index].Value.ToString();
                // The dialog is given fixed table and section names, so it always works on sales
                // invoice transactions.
                objformmaster.TableName = "invoice_transaction";
                objformmaster.SectionName = "SalesInvoiceTransactionList";
                objformmaster.StartPosition = FormStartPosition.CenterParent;
                // ShowDialog blocks this form until the transaction dialog closes.
                objformmaster.ShowDialog();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        } 

        #region Print       

       /// <summary>
       /// Toggling the reference box reloads the grid through Fill_InviceGridView, which drops any
       /// ticks made before the toggle.
       /// </summary>
       private void chkShowreference_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                    Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Routes the print list's text to a builder. Several entries share one builder, which
        /// reads cmbPrintList.Text again to choose its report. Text that matches no entry does
        /// nothing.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                string id = cmbPrintList.Text.ToString();
                if (id == "Invoice")
                {
                    Print_Invoice();
                }
                else if (id == "InvoiceList")
                {
                    Print_InvoiceListNew();
                }
                else if (id == "Transport Slip")
                {
                    Print_InvoiceListNew();

                }
                else if (id == "InvoiceDetail")
                {
                    Print_InvoiceListdetailNew();
                }
                else if (id == "Cust Due List")
                {
                    Print_CustDueList();
                }
                else if (id == "CustWise Outstanding")
                {
                    Print_CustDueList();
                }
                else if (id == "Challan" || id == "Mtrs Challan" || id == "Packing Slip")
                {
                    Print_DelivaryChallan();
                }
                else if (id == "AgentWise OutStanding")
                {
                    Print_AgentWiseOutstandingNew();
                }
                else if (id == "AgentWise CustList")
                {
                    Print_AgentWiseCustSumaryNew();
                }
                else if (id == "Agent Summary")
                {
                    Print_AgentWiseCustSumaryNew();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// This method has no catch of its own, so its exceptions reach the catch in
        /// btnPrintNew_Click.
        /// </summary>
        public void Print_Invoice()
        {
            // The last grid row is not scanned. invNo has one slot per scanned row, ticked ids are
            // packed at the front, the unused slots stay 0, and the whole array goes to the
            // viewer.
            int rows = dataGridView1.Rows.Count - 1;
            int count = 0;
            long[] invNo = new long[rows];
          
            for (int r = 0; r < rows; r++ )
            {
                long dizitNo = 0;

                if (Convert.ToBoolean(dataGridView1[0, r].Value))
                {
                    dizitNo = long.Parse(dataGridView1[2, r].Value.ToString());
                    invNo[count] = dizitNo;
                    count = count + 1;
                }
            }
            if (count == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The dialog fills item, ReportNameInvoice and itemid. itemType and ReportNameInvoice
            // are form fields that keep the last choice made.
            frmInvoiceMultiTypeNew objfrm = new frmInvoiceMultiTypeNew();
            objfrm.SectionName = "SalesInvoiceList";
            objfrm.ShowDialog();
            itemType = objfrm.item;
            ReportNameInvoice = objfrm.ReportNameInvoice;
            // An empty item list from the dialog ends the print with nothing shown.
            if (itemType.Length == 0)
            {
                return;
            }
            int rows1 = itemType.Length;
            long[] invNo1 = new long[rows1];
            // The array allocated on the line before is replaced by the dialog's itemid array.
            invNo1=objfrm.itemid;
          
            string flag = "N";
            // HeaderVisible is "Y" only when the with-address option is checked. Otherwise it
            // stays "N".
            if (OptWithAddress.Checked)
            {
                flag = "Y";
            }
            else if (optWithoutAdd.Checked)
            {
                flag = "N";
            }

            ABM_6.Reports.Master.rptViewer objreport = new Reports.Master.rptViewer();
            objreport.ReportName = ReportNameInvoice[0].ToString() + ".rpt";

            string id2 = ReportNameInvoice[0].ToString() + ".rpt";

            // When the dialog returns a second report name, that name is compared with the first
            // to decide between one viewer and two.
            if (ReportNameInvoice.Length > 1)
                id2 = ReportNameInvoice[1].ToString() + ".rpt";

           
            // With one report name, or two equal names, a single viewer gets every ticked invoice
            // id and every chosen item id.
            if (id2 == objreport.ReportName)
            {
            objreport.ReportPath = Program.oGlobal.RptPath;
            if (!chkPrintPreview.Checked)
            {
                // "T" sends the report straight to the printer instead of showing a preview.
                objreport.DirectPrint = "T";
            }

            // The DMFactor counter comes from the company INI and defaults to "20". A Mtrs or
            // Talmera list text reads a separate section instead.
            string DMFactor1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "MaxCounter1", "20");
            if (cmbPrintList.Text == "Mtrs Invoice")
                DMFactor1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceListMtrs", "MaxCounter1", "20");
            else if (cmbPrintList.Text == "Talmera Invoice")
                DMFactor1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceListTalmera", "MaxCounter1", "20");

          List<Weldano.AmisysItem> objParams = new List<AmisysItem>();
          objParams.Add(new Weldano.AmisysItem("HeaderVisible", 0, flag, 0));
          objParams.Add(new Weldano.AmisysItem("DMFactor", 0, DMFactor1, 0));
          objreport.ParameterList = objParams;


          // intid carries the invoice ids and Rptid the item ids, which the viewer uses to select
          // records.
          objreport.intid = invNo;
          objreport.Rptid = invNo1;
          
          objreport.Show();
          }
           else
           { 
               // Print And View Invoice
            objreport.ReportPath = Program.oGlobal.RptPath;
            if (!chkPrintPreview.Checked)
            {
                objreport.DirectPrint = "T";
            }

            string DMFactor1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "MaxCounter1", "20");
            if (cmbPrintList.Text == "Mtrs Invoice")
                DMFactor1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceListMtrs", "MaxCounter1", "20");
            else if (cmbPrintList.Text == "Talmera Invoice")
                DMFactor1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceListTalmera", "MaxCounter1", "20");

            List<Weldano.AmisysItem> objParams = new List<AmisysItem>();
            objParams.Add(new Weldano.AmisysItem("HeaderVisible", 0, flag, 0));
            objParams.Add(new Weldano.AmisysItem("DMFactor", 0, DMFactor1, 0));
            objreport.ParameterList = objParams;


          objreport.intid = invNo;
          // The first viewer receives only the first item id.
          long[] itemsid1 = new long[1];
          itemsid1[0] = invNo1[0];
          objreport.Rptid = itemsid1;
          
          objreport.Show();


          // The second viewer is a new instance with the second report name and the same preview,
          // header and DMFactor settings.
          objreport = new Reports.Master.rptViewer();
          objreport.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
          objreport.ReportPath = Program.oGlobal.RptPath;
          if (!chkPrintPreview.Checked)
          {
              objreport.DirectPrint = "T";
           
          }

          DMFactor1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "MaxCounter1", "20");
          if (cmbPrintList.Text == "Mtrs Invoice")
              DMFactor1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceListMtrs", "MaxCounter1", "20");
          else if (cmbPrintList.Text == "Talmera Invoice")
              DMFactor1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceListTalmera", "MaxCounter1", "20");


          objParams = new List<AmisysItem>();
          objParams.Add(new Weldano.AmisysItem("HeaderVisible", 0, flag, 0));
          objParams.Add(new Weldano.AmisysItem("DMFactor", 0, DMFactor1, 0));
          objreport.ParameterList = objParams;

          objreport.intid = invNo;

          // The remaining items are copied from index 1 onward. The size comes from the dialog's
          // item count, so itemid must hold at least that many entries.
          long[] itemsid2 = new long[rows1 - 1];
          for (int c = 0; c < rows1-1; c++)
          {
              itemsid2[c] = invNo1[c+1];              
          }          
          objreport.Rptid = itemsid2;
          objreport.Show(); 
         }
        }
        
         /// <summary>
         /// Prints the invoice list, or the transport slip or one of the summaries, for the ticked
         /// and visible rows over the period control's date range. It then clears every tick.
         /// </summary>
         public void Print_InvoiceListNew()
         {
             try
             {
                 string NotId = "";
                 string RefereanceId = "";
                 System.DateTime FromDate = amPeriod.FromDate;
                 System.DateTime ToDate = amPeriod.ToDate;

                 // The arrays are sized from all rows but one, while the loop below walks every
                 // row.
                 int IntRows = dataGridView1.Rows.Count - 1;


                 int NoOfChecked = 0;
                 int CountReferanceNoChecked = 0;
                 Int64[] DizTys = new Int64[IntRows];
                 Int64[] intRefIDs = new Int64[IntRows];

                 int i;
                 Int64 ids;
                 for (i = 0; i < dataGridView1.Rows.Count; i++)
                 {
                     if (Convert.ToBoolean(dataGridView1[0, i].Value))
                     {
                         ids = 0;
                         // Hidden rows are skipped even when they are ticked.
                         if (dataGridView1.Rows[i].Visible)
                         {
                             // Column 5 splits rows into reference rows and the others, which are
                             // counted separately.
                             if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                             {
                                 ids = Int64.Parse(dataGridView1[2, i].Value.ToString());
                                 RefereanceId = RefereanceId + ids.ToString() + ",";
                                 intRefIDs[CountReferanceNoChecked] = ids;
                                 CountReferanceNoChecked = CountReferanceNoChecked + 1;
                             }
                             else
                             {
                                 ids = Int64.Parse(dataGridView1[2, i].Value.ToString());
                                 NotId = NotId + ids.ToString() + ",";
                                 DizTys[NoOfChecked] = ids;
                                 NoOfChecked = NoOfChecked + 1;
                             }
                         }
                     }
                 }
                 // Either kind of row is enough to proceed; the message appears only when no
                 // visible row is ticked.
                 if (NoOfChecked > 0 || CountReferanceNoChecked > 0)
                 {
                 }
                 else
                 {
                     MessageBox.Show("Please Select Any Record.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                     return;
                 }
                 if (NotId.Length > 0)
                 {
                     NotId = NotId.Substring(0, NotId.Length - 1);
                 }

                 string CurYear = Program.CurrentYear.ToString();

                 // The address flag starts at "Y" here, unlike the invoice print, and becomes "N"
                 // only when the without-address option is checked.
                 string flag = "Y";
                 if (OptWithAddress.Checked)
                 {
                     flag = "Y";
                 }
                 if (optWithoutAdd.Checked)
                 {
                     flag = "N";
                 }
                 string PymtDaysFlag = "N";
                 if (chkWithPymtDays.Checked)
                 {
                     PymtDaysFlag = "Y";
                 }
                 else
                 {
                     PymtDaysFlag = "N";
                 }

                 ABM_6.Reports.Master.rptViewer objreport = new Reports.Master.rptViewer();
                 objreport.ReportName = "rptInvoiceList.rpt";
                 // The report file follows the list text, and rptInvoiceList.rpt is used when no
                 // other name matches.
                 if (cmbPrintList.Text == "CustomerWiseSummary")
                 {
                     objreport.ReportName = "rptCustomerWiseSummary.rpt";
                 }
                 else if (cmbPrintList.Text == "AgentWiseSummary")
                 {
                     objreport.ReportName = "rptAgentWiseSummary.rpt";
                 }
                 else if (cmbPrintList.Text == "Transport Slip")
                 {
                     objreport.ReportName = "TransportSlip.rpt";
                 }
                 // The header shows the period in the short date format of the current culture.
                 string Header = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();

                 objreport.ReportPath = Program.oGlobal.RptPath;

                 List<AmisysItem> ParameterList = new List<AmisysItem>();
                 ParameterList.Add(new AmisysItem("HeaderVisible", 0, flag, 0));
                 // Only the comma-joined ids of non-reference rows go to the report as strIds1.
                 ParameterList.Add(new AmisysItem("strIds1", 0, NotId, 0));
                 ParameterList.Add(new AmisysItem("PymtDaysFlag", 0, PymtDaysFlag, 0));
                 ParameterList.Add(new AmisysItem("OrderBy", 0, "D", 0));
                 ParameterList.Add(new AmisysItem("CurrentYear", 0, CurYear, 0));
                 ParameterList.Add(new AmisysItem("Header", 0, Header, 0));

                 objreport.ParameterList = ParameterList;
                 
                 objreport.Show();


                 // After the viewer is shown, the select-all box is unchecked and every row's tick
                 // is reset, so the next action starts with nothing selected.
                 chkSelectAll.Checked = false;
                 for (i = 0; i < dataGridView1.Rows.Count; i++)
                 {
                     dataGridView1[0, i].Value = 0;
                 }
             }
             catch (Exception ex)
             {
                 LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                 System.Windows.Forms.MessageBox.Show(LogMessage);
                 Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
             }
         }
         /// <summary>
         /// Prints invoice details for the ticked visible rows. It refuses the whole request if any
         /// of those rows is a reference row.
         /// </summary>
         public void Print_InvoiceListdetailNew()
         {
             try
             {
                 string id = "";               
                 int rows = dataGridView1.Rows.Count - 1;

                 int i = 0;
                 // The first pass checks every row but the last and stops before anything is
                 // printed. The second pass then collects ids from every row.
                 for (i = 0; i < rows; i++)
                 {
                     if (Convert.ToBoolean(dataGridView1[0, i].Value))
                     {
                         if (dataGridView1.Rows[i].Visible)
                         {
                             if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                             {
                                 MessageBox.Show("You Can not Print This Record", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                                 return;
                             }
                         }
                     }
                 }

                 System.DateTime FromDate = amPeriod.FromDate;
                 System.DateTime ToDate = amPeriod.ToDate;
                 int count = 0;
                 // The id array has one slot per row but the last, and ticked ids are packed at
                 // the front.
                 Int64[] intEntryIDList = new Int64[rows];

                 for (i = 0; i < dataGridView1.Rows.Count; i++)
                 {
                     if (Convert.ToBoolean(dataGridView1[0, i].Value))
                     {
                         Int64 ids = 0;
                         if (dataGridView1.Rows[i].Visible)
                         {
                             ids = Int64.Parse(dataGridView1[2, i].Value.ToString());
                             id = id + ids.ToString() + ",";
                             intEntryIDList[count] = ids;
                             count = count + 1;
                         }
                     }
                 }
                 if (count > 0)
                 {

                 }
                 else
                 {
                     MessageBox.Show("Please Select Any Record.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                     return;
                 }
                 if (id.Length > 0)
                 {
                     // The trailing comma is dropped so the report receives a list such as "4,9".
                     id = id.Substring(0, id.Length - 1);
                 }


                 string CurYear = Program.CurrentYear.ToString();

                 string flag = "Y";
                 if (OptWithAddress.Checked)
                 {
                     flag = "Y";
                 }
                 if (optWithoutAdd.Checked)
                 {
                     flag = "N";
                 }
                 string PymtDaysFlag = "N";
                 if (chkWithPymtDays.Checked)
                 {
                     PymtDaysFlag = "Y";
                 }
                 else
                 {
                     PymtDaysFlag = "N";
                 }

                 ABM_6.Reports.Master.rptViewer objreport = new Reports.Master.rptViewer();                 
                 // The same parameters as the list print are sent, with the detail report in place
                 // of the list report.
                 objreport.ReportName = "rptInvoiceDetailsList.rpt";
                 string Header = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();

                 objreport.ReportPath = Program.oGlobal.RptPath;


                 List<AmisysItem> ParameterList = new List<AmisysItem>();
                 ParameterList.Add(new AmisysItem("HeaderVisible", 0, flag, 0));
                 ParameterList.Add(new AmisysItem("strIds1", 0, id, 0));
                 ParameterList.Add(new AmisysItem("PymtDaysFlag", 0, PymtDaysFlag, 0));
                 ParameterList.Add(new AmisysItem("OrderBy", 0, "D", 0));
                 ParameterList.Add(new AmisysItem("CurrentYear", 0, CurYear, 0));
                 ParameterList.Add(new AmisysItem("Header", 0, Header, 0));

                 objreport.ParameterList = ParameterList;
                 objreport.Show();
                 


                 // The ticks are cleared after printing, as in the list print.
                 chkSelectAll.Checked = false;
                 for (i = 0; i < dataGridView1.Rows.Count; i++)
                 {
                     dataGridView1[0, i].Value = 0;
                 }
             }
             catch (Exception ex)
             {
                 LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                 System.Windows.Forms.MessageBox.Show(LogMessage);
                 Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
             }
         }

         /// <summary>
         /// Prints a delivery challan, meter challan or packing slip for the ticked visible rows. A
         /// ticked row that is a reference row, or that has an empty type cell, stops the print
         /// with a warning.
         /// </summary>
         public void Print_DelivaryChallan()
        {
            int rows = dataGridView1.Rows.Count - 1;
            int count = 0;
            long[] invNo = new long[rows];

            // This local itemType hides the form field of the same name. Only its first slot is
            // set to 1, and the rest stay 0.
            long[] itemType = new long[rows];

            for(int r = 0 ; r<rows ; r++)
            {
                long dizitNo = 0;
                if (Convert.ToBoolean(dataGridView1[0, r].Value))
                {
                    if (dataGridView1.Rows[r].Visible)
                    {
                        // The test needs a non-null type that is not "reference", so a null column
                        // 5 also takes the refusal branch.
                        if (dataGridView1[5, r].Value != null && dataGridView1[5, r].Value.ToString() != "reference")
                        {
                            dizitNo = long.Parse(dataGridView1[2, r].Value.ToString());
                            invNo[count] = dizitNo;
                            count = count + 1;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }
            if (count == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            string  flag = "N";
            if (OptWithAddress.Checked)
            {
                flag = "Y";
            }
            else if (optWithoutAdd.Checked)
            {
                flag = "N";
            }
            itemType[0] = 1;
            

            ABM_6.Reports.Master.rptViewer rv = new ABM_6.Reports.Master.rptViewer();
            string title = "";
            // The meter challan uses its own report with an empty title. The packing slip and the
            // plain challan share one report and differ only in the spaced title text.
            if (cmbPrintList.Text == "Mtrs Challan")
            {
                rv.ReportName = "DeliveryChallanMReport.Rpt";
            }
            else if (cmbPrintList.Text == "Packing Slip")
            {
                rv.ReportName = "DeliveryChallanReport.Rpt";
                title = "P A C K I N G   S L I P";
            }
            else
            {
                rv.ReportName = "DeliveryChallanReport.Rpt";
                title = "D E L I V E R Y   C H A L L A N";
            }
            rv.ReportPath = Program.oGlobal.RptPath;

            
            if (!chkPrintPreview.Checked)
            {
                rv.DirectPrint = "T";
            }

            // The challan counter comes from the ChallanList section of the company INI and
            // defaults to "20".
            string DMFactor1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");


            List<Weldano.AmisysItem> objParams = new List<AmisysItem>();
            objParams.Add(new Weldano.AmisysItem("HeaderVisible", 0, flag, 0));
            objParams.Add(new Weldano.AmisysItem("DMFactor", 0, DMFactor1, 0));
            objParams.Add(new Weldano.AmisysItem("Header", 0, title, 0));

            rv.ParameterList = objParams;
            
            // The ticked ids, packed at the front of invNo, become intid, and the one-slot item
            // marker becomes Rptid.
            rv.intid = invNo;
            rv.Rptid = itemType;
            rv.Show();
        }
        #endregion
    }
}
