/*
 * Builds e-way bill, e-invoice print, WhatsApp and SMS actions from the rows ticked in column 0 of
 * the invoice grid, with cmbPrintList choosing the e-way bill action. Generate_EwayBill reads each
 * ticked, visible row and screens it by whether it already has an e-way bill number. It joins the
 * kept IM_Id values into a comma list and hands that list to the invoice data layer, or to
 * Print_EwayBill_Einvoice for a report. sendSMS_WhatsApp merges the ticked rows of one customer
 * into a single message and opens WhatsApp Web for it. sendSMS loads the ticked invoices with
 * their accounts and calls Send_Message once per stored mobile number, which logs each accepted
 * send to a CSV file.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;

using ABM6_Account;
using ABM6_Invoice;
using ABM6_Invoice.Defination;


using System.IO;

using System.Diagnostics;
using System.Data.OleDb;

using System.Web.Security;
using System.Security.Cryptography;
using Microsoft.VisualBasic.FileIO;
using System.Linq;
using System.Reflection;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceLornelioList : Form
    {

        #region E Way Bill ....
        
        /// <summary>
        /// Screens the ticked rows for the action named in cmbPrintList, then runs that action once
        /// for all rows kept. Ids are gathered as "7,9," and the trailing comma is cut before the
        /// call, giving "7,9". Nothing is sent if the company GSTId is unset.
        /// </summary>
        public void Generate_EwayBill()
        {
            // Result of the generate or cancel call; only a value above zero shows "Done".
            Int32 k = 0;

            if (Program.oGlobal.GSTId == null || Program.oGlobal.GSTId == "")
            {
                MessageBox.Show("please set setting for e-waybill ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // Str is reset from EwayPath for every row, so each row gets its own PDF path rather
            // than a growing one.
            string Str = Program.oGlobal.EwayPath;

            // l counts the rows kept for the action; only the cancel branch checks it.
            Int32 l = 0;
            string InvId = "";
            // EWanNo keeps the value from the last visible ticked row after the loop, which is the
            // e-way bill number the cancel call uses.
            string EWanNo = "";
            for (int j = 0; j < dataGridView1.Rows.Count; j++)
            {
                Str = Program.oGlobal.EwayPath;
                if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                {
                    Int64 Id = 0;
                    // A ticked row that is hidden by filtering is skipped and left ticked.
                    if (dataGridView1.Rows[j].Visible == true)
                    {
                        string strBillNo = dataGridView1["IM_StrInvno", j].Value.ToString();
                        EWanNo = dataGridView1["IM_EwayBillNo", j].Value.ToString();
                        // The PDF name is the bill number, an underscore and the e-way bill
                        // number. With bill "A12" and number "3110" the path is EwayPath followed
                        // by "A12_3110.pdf", so EwayPath must end with a path separator.
                        string fileName = strBillNo + "_" + EWanNo;
                        Str = Str + fileName + ".pdf";


                        if (cmbPrintList.Text == "E-WayBill-Gen")
                        {
                            // A row that already has an e-way bill number is unticked and skipped,
                            // and the other rows still go ahead.
                            if (EWanNo != "")
                            {
                                MessageBox.Show("E-WayBill already Generate for bill no : " + strBillNo + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                dataGridView1[0, j].Value = false;
                                continue;
                            }
                            Id = Int64.Parse(dataGridView1["IM_Id", j].Value.ToString());
                            InvId = InvId + Id.ToString() + ",";
                            l++;
                        }

                        else if (cmbPrintList.Text == "E-WayBill-Cancel")
                        {
                            // One row without an e-way bill number ends the whole method, so
                            // nothing is cancelled for any row.
                            if (EWanNo == "")
                            {
                                MessageBox.Show("E-WayBill not Generated for bill no : " + strBillNo + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                dataGridView1[0, j].Value = false;
                                return;
                            }
                            Id = Int64.Parse(dataGridView1["IM_Id", j].Value.ToString());
                            InvId = InvId + Id.ToString() + ",";
                            l++;
                        }

                        else if (cmbPrintList.Text == "E-WayBill-GeneratePDF")
                        {

                            // An existing PDF is opened with the shell's default program. Only
                            // rows without the file but with a number are queued so their PDF can
                            // be fetched.
                            if (File.Exists(Str))
                            {
                                System.Diagnostics.Process.Start(Str);
                            }
                            else
                            {
                                if (EWanNo == "")
                                {
                                    MessageBox.Show("E-WayBill not Generate for bill no : " + strBillNo + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    dataGridView1[0, j].Value = false;
                                }
                                else
                                {
                                    Id = Int64.Parse(dataGridView1["IM_Id", j].Value.ToString());
                                    InvId = InvId + Id.ToString() + ",";
                                    l++;
                                }
                            }
                        }
                            
                        else if (cmbPrintList.Text == "E-WayBill-Print" || cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                        {
                            // Rows with no e-way bill number are unticked without a message and
                            // left out of the report.
                            if (EWanNo == "")
                            {
                                dataGridView1[0, j].Value = false;
                            }
                            else
                            {
                                Id = Int64.Parse(dataGridView1["IM_Id", j].Value.ToString());
                                InvId = InvId + Id.ToString() + ",";
                                l++;
                            }
                        }
                    }
                   
                }
            }

            
            // Generation accepts any number of rows in one call, then refreshes the grid so the
            // new numbers show.
            if (cmbPrintList.Text == "E-WayBill-Gen")
            {
                if (InvId.Length > 0)
                {
                    InvId = InvId.Substring(0, InvId.Length - 1);
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // The data layer receives the comma-separated IM_Id list and returns a count,
                // which is tested against zero.
                k = Program.ObjInvoiceDL.Generate_EwayBill_Http(InvId);
                // The grid is refilled whether or not generation succeeded, so it reflects what
                // the data layer stored.
                FillGV(ObjInvoiceFilter);
                if (k > 0)
                {
                    MessageBox.Show("Done");
                }

            }

            else if (cmbPrintList.Text == "E-WayBill-Cancel")
            {
                // Cancel takes one invoice at a time, because the call passes a single e-way bill
                // number, EWanNo, with the id.
                if(l > 1)
                {
                    MessageBox.Show("Please Select only one Record for cancel ewayBill.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    if (InvId.Length > 0)
                    {
                        InvId = InvId.Substring(0, InvId.Length - 1);
                    }
                    else
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }

                    // With exactly one row counted, InvId holds one id and EWanNo holds that row's
                    // number.
                    k = Program.ObjInvoiceDL.Cancel_EwayBill_Http(InvId, EWanNo);
                    FillGV(ObjInvoiceFilter);
                    if (k > 0)
                    {
                        MessageBox.Show("Done");
                    }

                }
            }
            
            else if (cmbPrintList.Text == "E-WayBill-GeneratePDF")
            {
                // With no row queued, whether because every PDF already existed or because none
                // had a number, the method ends quietly.
                if (InvId.Length > 0)
                {
                    InvId = InvId.Substring(0, InvId.Length - 1);
                }
                else
                {
                    return;
                }

                // The return value is not checked here. The grid refresh afterwards picks up
                // whatever the call stored.
                Program.ObjInvoiceDL.Generate_EwayBill_Http_Print(InvId);
                FillGV(ObjInvoiceFilter);

            }

            else if (cmbPrintList.Text == "E-WayBill-Print" || cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
            {
                if (InvId.Length > 0)
                {
                    InvId = InvId.Substring(0, InvId.Length - 1);
                }
                else
                {
                    return;
                }

                // Both print choices go through the same method, which tells the two layouts apart
                // by reading cmbPrintList again.
                Print_EwayBill_Einvoice(InvId, "0");

            }
           

        }
        
        /// <summary>
        /// Opens, or emails, a report for the given comma list of invoice ids. The report file is
        /// picked from cmbPrintList and gets the ids plus the company GST number, name and place as
        /// parameters.
        /// </summary>
        public void Print_EwayBill_Einvoice(string StrRefIds, string strtype)
        {
            string strRptName;
            Reports.Master.rptViewer ObjRptViewer;
            List<AmisysItem> lstParameter;

            try
            {
                // rptEwaybill.rpt is the default for any cmbPrintList text not matched below,
                // including "E-WayBill-Print".
                strRptName = "rptEwaybill.rpt";

                if (cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                {
                    strRptName = "rptEwaybill_shipto.rpt";
                }
                else if (cmbPrintList.Text == "E-Invoice-Print")
                {
                    strRptName = "rptEInvoicebill.rpt";
                }


                ObjRptViewer = new Reports.Master.rptViewer();
                lstParameter = new List<AmisysItem>();

                ObjRptViewer.ReportName = strRptName;
                ObjRptViewer.ReportPath = Program.oGlobal.RptPath;

                // Place is built as "City,State-Pincode" from the company settings.
                string placeStr = Program.oGlobal.FormCity + "," + Program.oGlobal.FormState + "-" + Program.oGlobal.FormPincode;

                // Each parameter name must match a parameter defined in the chosen report file,
                // and the ids arrive as the one comma-separated string.
                lstParameter.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
                lstParameter.Add(new AmisysItem("GSTNo", 0, Program.oGlobal.GSTNo, 0));
                lstParameter.Add(new AmisysItem("GSTName", 0, Program.oGlobal.FormName, 0));
                lstParameter.Add(new AmisysItem("Place", 0, placeStr, 0));


                ObjRptViewer.ParameterList = lstParameter;

                // When email is ticked the report goes to MailId through Load_Function instead of
                // being shown on screen.
                if (chkEmail.Checked)
                {
                    ObjRptViewer.blnmail = true;
                    ObjRptViewer.ToEmail = MailId;
                    ObjRptViewer.Load_Function();

                }
                else
                {
                    ObjRptViewer.Show();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region SMS/WhatsApp
        /// <summary>
        /// Builds one WhatsApp text from every ticked row and opens WhatsApp Web with it. The text
        /// has a bold heading from itemType[0], a block per row from the templates, and an optional
        /// footer. Returns false when it runs to the end, and true when nothing is ticked or an
        /// error is caught.
        /// </summary>
        public Boolean sendSMS_WhatsApp(String[] SMSDescription, String[] itemType, String strFlag)
        {
            try
            {
                String msgToSms = "",
                   whatsappMsg = "";
                Boolean result = false;

                Int32 vGridRow = 0;
                // totalRow includes hidden rows, so a ticked row hidden by a filter still goes
                // into the message.
                Int32 totalRow = dataGridView1.Rows.Count;

                Int32 vSelCust = 0;
                String strCustId = "";

                
                for (int row = 0; row < totalRow; row++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, row].Value) == true)
                    {

                        // The first ticked row fixes the customer. Any later ticked row with
                        // another IM_CustId stops the method before anything opens.
                        if (strCustId == "")
                        {
                            strCustId = dataGridView1["IM_CustId", row].Value.ToString();
                        }

                        if (strCustId != dataGridView1["IM_CustId", row].Value.ToString())
                        {
                            MessageBox.Show("Please Select Same Custmoers Bill For Send To Whatsapp ", "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return result;
                        }

                        // Optional fields are filled only when the grid has that column, so the
                        // same method serves grids with different column sets.
                        SmsVariable ClsVariable = new SmsVariable();

                        if (dataGridView1.Columns.Contains("IM_InvoiceNo"))
                        {
                            ClsVariable.InvoiceNo = dataGridView1["IM_InvoiceNo", row].Value.ToString();
                        }

                        if (dataGridView1.Columns.Contains("IM_CustRefNo"))
                        {
                            ClsVariable.CustRefNo = dataGridView1["IM_CustRefNo", row].Value.ToString();
                        }


                        // Date, LR date and amount are parsed from the cell text. An empty LR date
                        // is left unset; any other empty or non-date cell throws, and the catch
                        // below handles it.
                        ClsVariable.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", row].Value.ToString());
                        ClsVariable.LrNo = dataGridView1["IM_LRNo", row].Value.ToString();
                        string strLrDate = dataGridView1["IM_LRDate", row].Value.ToString();
                        if (strLrDate.Trim() != "")
                        {
                            ClsVariable.LrDate = Convert.ToDateTime(strLrDate);
                        }
                        ClsVariable.Amount = Convert.ToDouble(dataGridView1["IM_BillAmt", row].Value.ToString());
                        ClsVariable.TransportName = dataGridView1["IM_Transport", row].Value.ToString();

                        if (dataGridView1.Columns.Contains("CustName"))
                        {
                            ClsVariable.CustName = dataGridView1["CustName", row].Value.ToString();

                        }

                        if (dataGridView1.Columns.Contains("SuppName"))
                        {
                            ClsVariable.SuppName = dataGridView1["SuppName", row].Value.ToString();
                        }

                        if (dataGridView1.Columns.Contains("AgentName"))
                        {
                            ClsVariable.AgentName = dataGridView1["AgentName", row].Value.ToString();
                        }


                        // SMSDescription[0] is always used and [1] only when present; further
                        // entries are ignored. An empty array throws and lands in the catch.
                        msgToSms = SMSDescription[0];
                        // Each row's block is followed by a blank line, so several bills appear as
                        // separate paragraphs in one message.
                        whatsappMsg += Weldano.sms.Create_Message_Invoice_Whatsapp(msgToSms, Program.CmpName, ClsVariable);
                        whatsappMsg += (System.Environment.NewLine + System.Environment.NewLine);

                        if (SMSDescription.Length > 1)
                        {
                             msgToSms = SMSDescription[1];
                             whatsappMsg += Weldano.sms.Create_Message_Invoice_Whatsapp(msgToSms, Program.CmpName, ClsVariable);
                            whatsappMsg += (System.Environment.NewLine + System.Environment.NewLine);
                        }

                        vGridRow++;
                    }
                }

                if (vGridRow > 0)
                {
                    string msg_Value = "";

                    // Asterisks around text make it bold in WhatsApp, so the heading is
                    // itemType[0] in bold.
                    string msg_type = "*" + itemType[0] + "*";
                    msg_Value = msg_type + (System.Environment.NewLine + System.Environment.NewLine) + whatsappMsg;

                    // The company INI key decides the footer and defaults to "T" when it is
                    // missing.
                    string s_footer = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "amicompanyfooter", "T");

                    s_footer = "*" + s_footer + "*";
                    // After wrapping, "*F*" means no footer and "*T*" means the company name in
                    // bold. Any other value is used as the footer text itself, for example
                    // "Thanks" becomes "*Thanks*".
                    if (s_footer != "*F*")
                    {
                        msg_Value = msg_Value + (s_footer == "*T*" ? "*" + Program.CmpName + "*" : s_footer);
                    }

                    // The message travels in the URL query, so the whole text is percent-encoded
                    // and line breaks become %0A.
                    msg_Value = Uri.EscapeDataString(msg_Value.Replace("\r\n", "\n"));

                    //WhatsApp Code
                    String w_url = "";
                    // st counts the chats opened; each contact slot that qualifies opens its own
                    // browser tab with the same text.
                    int st = 0;
                    // A slot qualifies only when its check flag is 'T' and its mobile is not
                    // empty. Its number is prefixed with 91 in the phone parameter.
                    if (objAcc.AccDetails.CtChk1__AD_CtChk1 == 'T' && objAcc.AccDetails.CtMob1__AD_CtMob1 != "")
                    {
                        w_url = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob1__AD_CtMob1 + "&text=" + msg_Value;
                        System.Diagnostics.Process.Start(w_url);
                        st++;
                    }
                    if (objAcc.AccDetails.CtChk2__AD_CtChk2 == 'T' && objAcc.AccDetails.CtMob2__AD_CtMob2 != "")
                    {
                        w_url = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob2__AD_CtMob2 + "&text=" + msg_Value;
                        System.Diagnostics.Process.Start(w_url);
                        st++;
                    }
                    if (objAcc.AccDetails.CtChk3__AD_CtChk3 == 'T' && objAcc.AccDetails.CtMob3__AD_CtMob3 != "")
                    {
                        w_url = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob3__AD_CtMob3 + "&text=" + msg_Value;
                        System.Diagnostics.Process.Start(w_url);
                        st++;
                    }

                    // When no slot qualifies, the link carries only the text, so WhatsApp Web asks
                    // the user to pick the chat.
                    if (st == 0)
                    {  
                        w_url = "https://web.whatsapp.com/send/?app_absent=1&text=" + msg_Value;
                        System.Diagnostics.Process.Start(w_url);
                    }
                }
                else
                {
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // No ticked row returns true here, the same value the catch returns.
                    return true;
                }

            return result;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }
        /// <summary>
        /// Sends one SMS per stored mobile for each ticked invoice, loading invoices with their
        /// customer accounts when strFlag is "C" and with their agent accounts otherwise. Returns
        /// false when it finishes, and true on no selection, on an account without a number, or on
        /// a caught error.
        /// </summary>
        public Boolean sendSMS(String SMSDesc,String strFlag)
        {

            try
            {
                Boolean result = false;
                Int32 row = dataGridView1.Rows.Count;


                string ids = "";
                Int32 j = 0;

                //checked data and get string ids for select

                for (int i = 0; i < row; i++)
                {
                    // Unlike the e-way bill and WhatsApp paths, hidden ticked rows are included
                    // here as well.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        Int64 Id = 0;
                        Id = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        ids = ids + Id.ToString() + ",";
                        j++;
                    }
                }
                if (j > 0)
                {
                    ids = ids.Substring(0, ids.Length - 1);
                }
                else
                {
                    ids = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return true;
                }

                List<ABM6_Account.Account> lstAccount = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> lstInvoice = new List<ABM6_Invoice.Defination.Invoice>();

                if (ids != "")
                {
                    if (strFlag=="C")
                    {
                        // lstAccount is filled through ref beside the invoices and read at the
                        // same position i, so the two lists must line up one to one.
                        lstInvoice = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref lstAccount, ids);
                    }
                    else
                    {
                        lstInvoice = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref lstAccount, ids);
                    }

                    // The loop runs over lstInvoice.Count, so lstAccount needs at least as many
                    // entries or the index throws into the catch.
                    for (int i = 0; i < lstInvoice.Count; i++)
                    {
                        // getphone only checks that the account has at least one of the five
                        // mobiles; the numbers are sent one by one below.
                        string getphone = "";

                        if (lstAccount[i].AccDetails.CtMob1__AD_CtMob1 != null && lstAccount[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            getphone = lstAccount[i].AccDetails.CtMob1__AD_CtMob1.ToString() + ",";
                        }

                        if (lstAccount[i].AccDetails.CtMob2__AD_CtMob2 != null && lstAccount[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            getphone = getphone + lstAccount[i].AccDetails.CtMob2__AD_CtMob2.ToString() + ",";
                        }

                        if (lstAccount[i].AccDetails.CtMob3__AD_CtMob3 != null && lstAccount[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            getphone = getphone + lstAccount[i].AccDetails.CtMob3__AD_CtMob3.ToString() + ",";
                        }

                        if (lstAccount[i].AccDetails.CtMob4__AD_CtMob4 != null && lstAccount[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            getphone = getphone + lstAccount[i].AccDetails.CtMob4__AD_CtMob4.ToString() + ",";
                        }

                        if (lstAccount[i].AccDetails.CtMob5__AD_CtMob5 != null && lstAccount[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            getphone = getphone + lstAccount[i].AccDetails.CtMob5__AD_CtMob5.ToString() + ",";
                        }

                        // An account with no mobile stops the method, so invoices after it get no
                        // SMS, though earlier ones were already sent.
                        if (getphone == "")
                        {
                            MessageBox.Show("Enter  Number First");
                            return true;
                        }

                        // The template fields come from the loaded invoice, not from the grid
                        // cells.
                        SmsVariable ClsVariable = new SmsVariable();

                        ClsVariable.Prefix = lstInvoice[i].Prefix__IM_Prefix;
                        ClsVariable.InvNo = lstInvoice[i].InvNo__IM_InvNo;
                        ClsVariable.InvoiceNo = lstInvoice[i].InvoiceNumber__IM_InvoiceNo;
                        ClsVariable.InvDate = lstInvoice[i].Date__IM_Date;
                        ClsVariable.LrNo = lstInvoice[i].LRNo__IM_LRNo;
                        ClsVariable.LrDate = lstInvoice[i].LRDate__IM_LRDate;
                        ClsVariable.Amount = lstInvoice[i].BillAmt__IM_BillAmt;
                        ClsVariable.TransportName = lstInvoice[i].TransportName__IM_Transport;
                        ClsVariable.CustName = lstInvoice[i].CustName;
                        ClsVariable.AgentName = lstInvoice[i].AgentName;


                        // Each non-empty mobile slot, from 1 to 5, gets its own gateway call with
                        // the same message data.
                        if (lstAccount[i].AccDetails.CtMob1__AD_CtMob1 != null && lstAccount[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            Send_Message(SMSDesc, lstAccount[i].AccDetails.CtMob1__AD_CtMob1.ToString(), lstInvoice[i].InvNo__IM_InvNo.ToString(), ClsVariable);
                        }

                        if (lstAccount[i].AccDetails.CtMob2__AD_CtMob2 != null && lstAccount[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            Send_Message(SMSDesc, lstAccount[i].AccDetails.CtMob2__AD_CtMob2.ToString(), lstInvoice[i].InvNo__IM_InvNo.ToString(), ClsVariable);
                        }

                        if (lstAccount[i].AccDetails.CtMob3__AD_CtMob3 != null && lstAccount[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            Send_Message(SMSDesc, lstAccount[i].AccDetails.CtMob3__AD_CtMob3.ToString(), lstInvoice[i].InvNo__IM_InvNo.ToString(), ClsVariable);
                        }

                        if (lstAccount[i].AccDetails.CtMob4__AD_CtMob4 != null && lstAccount[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            Send_Message(SMSDesc, lstAccount[i].AccDetails.CtMob4__AD_CtMob4.ToString(), lstInvoice[i].InvNo__IM_InvNo.ToString(), ClsVariable);
                        }

                        if (lstAccount[i].AccDetails.CtMob5__AD_CtMob5 != null && lstAccount[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            Send_Message(SMSDesc, lstAccount[i].AccDetails.CtMob5__AD_CtMob5.ToString(), lstInvoice[i].InvNo__IM_InvNo.ToString(), ClsVariable);
                        }
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }
            
        /// <summary>
        /// Fills the template from clsVariable, sends it to one number through the SMS gateway with
        /// the configured user id and password, and logs the send. Only a gateway reply of exactly
        /// "OK" is logged, and any other reply is dropped without notice.
        /// </summary>
        public void Send_Message(String Desc, String Number, String InvNo, SmsVariable clsVariable)
        {
            string strMessage = Weldano.sms.Create_Message_Invoice(Desc, Program.CmpName, clsVariable);
            string resultarr = "";

            resultarr = Weldano.sms.SendSMS_GateWay_New(Number, strMessage, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
            if (resultarr == "OK")
            {
                // The log sits under SMS\Outbox beside the executable, and the folders are created
                // on first use.
                string exeFolderPath = AppDomain.CurrentDomain.BaseDirectory;
                if (!Directory.Exists(exeFolderPath + "\\SMS"))
                {
                    Directory.CreateDirectory(exeFolderPath + "\\SMS");
                }
                if (!Directory.Exists(exeFolderPath + "\\SMS\\Outbox"))
                {
                    Directory.CreateDirectory(exeFolderPath + "\\SMS\\Outbox");
                }

                // The stamp is four year digits, then two digits each for month and day, an
                // underscore, and two digits each for hour, minute and second from the local
                // clock.
                string Temp_FileName =  DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");
                // The file is named "<company code>_<stamp>_<invoice no>.csv". FileMode.Append
                // adds a line to an earlier file with the same name, such as a second mobile on the
                // same invoice within the same second.
                string filePath = exeFolderPath + "SMS\\Outbox\\" + Program.CmpCode.ToString() + "_" + Temp_FileName + "_" + InvNo + ".csv";

                FileStream x = new FileStream(filePath, FileMode.Append, FileAccess.Write);
                StreamWriter dmap = new StreamWriter(x);

                // Write To File
                Desc = Number + "," + strMessage;
                dmap.WriteLine(Desc);
                // Closing the writer also closes the FileStream beneath it, which flushes the line
                // and frees the file for the next append.
                dmap.Close();
            }
        }
        #endregion
       
    }
}
