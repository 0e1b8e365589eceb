/*
 * Handlers and helpers for a lump invoice list form, all driven by the rows ticked in column 0 of
 * dataGridView1. One path joins the ticked invoices of one customer into a single WhatsApp text
 * and opens a WhatsApp Web chat in the browser for each flagged mobile on objAcc. Another path
 * reads the account for each ticked invoice and sends one SMS per stored mobile through the sms
 * gateway, then writes a CSV line for each accepted send. A payment-days action saves a new value
 * for the selected invoices and copies it into the grid. The remaining handlers keep a text box to
 * digits, open a keyword picker, reload the grid through Fill_InviceGridView when a filter
 * changes, and switch the print button caption.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using System.Security.AccessControl;
using System.Security.Principal;
using ABM_6;
using System.IO;
using ABM6_Account;
using Weldano;
using System.Diagnostics;
using ABM6_Utilites;
using System.Linq;
using System.Data.OleDb;
using Excel = Microsoft.Office.Interop.Excel;
using CrystalDecisions.CrystalReports.Engine;
using ABM6_Invoice;
using ClassLibrary1;
namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceLumpList : Form
    {
        /// <summary>
        /// Returns false after the chats are opened and also when the ticked rows belong to
        /// different customers. Returns true when nothing is ticked or an exception is caught.
        /// strFlag is not read here. SMSDescription must hold at least one template, and
        /// itemType[0] becomes the bold heading.
        /// </summary>
        public bool sendSMS_WhatsApp(string[] SMSDescription,string[] itemType ,string strFlag)
        {
            try
            {
                string SMS_Desc1 = "";
                string SMS_Desc2 = "";
                bool blnFlag = false;
                int TotalRecord = dataGridView1.Rows.Count;
                int cnt = 0;
                string CustomerNum = "";
                // Walks every grid row but works only on rows whose column 0 checkbox is ticked.
                // Each ticked row adds one or two rendered blocks to SMS_Desc2.
                for (int i = 0; i < TotalRecord; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        // The first ticked row fixes the customer id. Any later ticked row with a
                        // different IM_CustId stops the method before anything is sent. For
                        // example, ticked rows for customers 7, 7 and 9 show the error when the
                        // third row is reached.
                        if(CustomerNum == "")
                        {
                            CustomerNum = dataGridView1["IM_CustId", i].Value.ToString();
                        }
                        if(CustomerNum != dataGridView1["IM_CustId", i].Value.ToString())
                        {
                            MessageBox.Show("Please Select Same Custmoers Bill For Send To Whatsapp ",
                            "",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                            return blnFlag;
                        }
                        // A new SmsVariable is built for each ticked row, so the fields of one
                        // invoice never carry over into the next.
                        SmsVariable objSmsVar = new SmsVariable();
                        // Invoice number, customer reference and the three name columns are copied
                        // only when the grid has those columns. IM_Date, IM_LRNo, IM_LRDate,
                        // IM_BillAmt and IM_Transport are read without a check, so they must exist
                        // and hold convertible values.
                        if (dataGridView1.Columns.Contains("IM_InvoiceNo"))
                        {
                            objSmsVar.InvoiceNo = dataGridView1["IM_InvoiceNo", i].Value.ToString();
                        }
                        if (dataGridView1.Columns.Contains("IM_CustRefNo"))
                        {
                            objSmsVar.CustRefNo = dataGridView1["IM_CustRefNo", i].Value.ToString();
                        }
                        objSmsVar.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());
                        objSmsVar.LrNo = dataGridView1["IM_LRNo", i].Value.ToString();
                        objSmsVar.LrDate = Convert.ToDateTime(dataGridView1["IM_LRDate", i].Value.ToString());
                        objSmsVar.Amount = Convert.ToDouble(dataGridView1["IM_BillAmt", i].Value.ToString());
                        objSmsVar.TransportName = dataGridView1["IM_Transport", i].Value.ToString();
                        if (dataGridView1.Columns.Contains("CustName"))
                        {
                            objSmsVar.CustName = dataGridView1["CustName", i].Value.ToString();
                        }
                        if (dataGridView1.Columns.Contains("SuppName"))
                        {
                            objSmsVar.SuppName = dataGridView1["SuppName", i].Value.ToString();
                        }
                        if (dataGridView1.Columns.Contains("AgentName"))
                        {
                            objSmsVar.AgentName = dataGridView1["AgentName", i].Value.ToString();
                        }
                        // The first template is always rendered. A second template, when supplied,
                        // renders the same invoice again right after it. Each block is followed by
                        // a blank line, so two ticked rows with two templates give four blocks.
                        SMS_Desc1 = SMSDescription[0];
                        SMS_Desc2 = SMS_Desc2 + sms.Create_Message_Invoice_Whatsapp(SMS_Desc1, Program.CmpName, objSmsVar);
                        SMS_Desc2 = SMS_Desc2 + System.Environment.NewLine + System.Environment.NewLine;
                        if (SMSDescription.Length > 1)
                        {
                            SMS_Desc1 = SMSDescription[1];
                            SMS_Desc2 = SMS_Desc2 + sms.Create_Message_Invoice_Whatsapp(SMS_Desc1, Program.CmpName, objSmsVar);
                            SMS_Desc2 = SMS_Desc2 + System.Environment.NewLine + System.Environment.NewLine;
                        }
                        cnt = cnt + 1;
                    }
                }
                // cnt counts ticked rows. With none ticked, the else branch shows a prompt instead
                // of opening a chat.
                if (cnt > 0)
                {
                    string Msg = "";
                    // Asterisks around text mark it as bold in WhatsApp, so the heading and the
                    // footer stand out.
                    string itemgroup = "*"+itemType[0]+"*";
                    Msg = itemgroup + System.Environment.NewLine + System.Environment.NewLine + SMS_Desc2;
                    // The INI value defaults to "T" when missing. "T" appends the company name,
                    // "F" appends nothing, and any other text is appended as it stands. For
                    // example, "Thank you" becomes "*Thank you*".
                    string CompanyFooter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "amicompanyfooter", "T");
                    if (CompanyFooter != "F")
                    {
                        CompanyFooter = "*" + (CompanyFooter == "T" ? Program.CmpName : CompanyFooter) + "*";
                        Msg += CompanyFooter;
                    }
                    // The message goes into a URL query, so it is percent-encoded and line breaks
                    // become %0a, which show as new lines in the chat.
                    Msg = Uri.EscapeDataString(Msg).Replace("%0D%0A", "%0a");
                    string sAppURL = "";
                    int cntr = 0;
                    // Each of the three contacts on objAcc whose check flag is 'T' and whose
                    // mobile is not empty opens its own browser chat with the same message. Two
                    // flagged contacts open two chats.
                    if (objAcc.AccDetails.CtChk1__AD_CtChk1 == 'T' && objAcc.AccDetails.CtMob1__AD_CtMob1 != "")
                    {
                        sAppURL = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob1__AD_CtMob1 + "&text=" + Msg + "";//91 for number code of india country.
                        System.Diagnostics.Process.Start(sAppURL);
                        cntr = cntr + 1;
                    }
                    if (objAcc.AccDetails.CtChk2__AD_CtChk2 == 'T' && objAcc.AccDetails.CtMob2__AD_CtMob2 != "")
                    {
                        sAppURL = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob2__AD_CtMob2 + "&text=" + Msg + "";//91 for number code of india country.
                        System.Diagnostics.Process.Start(sAppURL);
                        cntr = cntr + 1;
                    }
                    if (objAcc.AccDetails.CtChk3__AD_CtChk3 == 'T' && objAcc.AccDetails.CtMob3__AD_CtMob3 != "")
                    {
                        sAppURL = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob3__AD_CtMob3 + "&text=" + Msg + "";//91 for number code of india country.
                        System.Diagnostics.Process.Start(sAppURL);
                        cntr = cntr + 1;
                    }
                    // When no contact qualifies, the send page opens with only the text and no
                    // phone, so the user picks the recipient in WhatsApp.
                    if(cntr == 0)
                    {
                        sAppURL = "https://web.whatsapp.com/send/?app_absent=1&text=" + Msg + "";
                        System.Diagnostics.Process.Start(sAppURL);
                    }
                }
                else
                {
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                return blnFlag;
            }
            catch (Exception ex)
            {
                // The log line has the form "Err ~ form name ~ method() : message Source :
                // source". It is shown to the user and written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }
        private void txtUpymtDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Accepts only the characters '0' to '9' (codes 48 to 57) and backspace (code 8).
                // Every other key is marked handled so it never reaches the box.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnupdatepaymentdays_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow crow = new DataGridViewRow();
                crow = dataGridView1.CurrentRow;
                // intRow records the index of the grid's current row.
                intRow = crow.Index;
                // An empty box or a plain "0" counts as no value. Because the key filter allows
                // only digits, the text is a whole number when it reaches the Convert call below.
                if (txtUpymtDays.Text.Length == 0 || txtUpymtDays.Text == "0" )
                {
                    MessageBox.Show("Add to Payment Days.");
                    txtUpymtDays.Focus();
                    return;
                }
                string InvId = "";
                int RsCnt = 0;
                // Get_Selected_Invoices returns the ids of the selected invoices as one string for
                // the update call and sets RsCnt to their count through the ref parameter.
                InvId = Get_Selected_Invoices(ref RsCnt);
                if (RsCnt <= 0)
                {
                    MessageBox.Show("Please select any records You want update payment days", "Message",
                                   MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }                
                switch (MessageBox.Show("Are You sure want to update Payment days for selected Record",
                    "Confirmation Update Payment Days", MessageBoxButtons.YesNo,
                   MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:

                        int NewPayDays = 0;
                        NewPayDays = Convert.ToInt32(txtUpymtDays.Text.ToString());
                        // The new value is saved for all ids in InvId in a single call, and only
                        // then is the grid changed.
                        Program.ObjInvoiceDL.Update_PaymentDays(InvId, NewPayDays);
                        MessageBox.Show("Update Record Saved Successfully .");
                        // Writes the saved days into ticked, visible rows so the list shows the
                        // new value without a reload.
                        for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                        {
                            if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                            {
                                if (dataGridView1.Rows[i].Visible == true)
                                {
                                    dataGridView1["IM_PymtDays", i].Value = NewPayDays;
                                }
                            }
                        }
                        // Resetting the box to "0" means a second click asks for a value again
                        // instead of repeating the update.
                        txtUpymtDays.Text = "0";
                        break;
                    case DialogResult.No:
                        break;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }        

        /// <summary>
        /// Returns true when nothing is ticked, when an account has no mobile number, or when an
        /// exception is caught. Otherwise it returns false. strFlag "C" loads invoices with their
        /// customer accounts, and any other value loads them with their agent accounts.
        /// </summary>
        public bool sendSMS(string SMSDesc, string strFlag)
        {
            try
            {
                Boolean FUNC_RETURN_TYPE = false;
                int TotalRecord = dataGridView1.Rows.Count;
                string RecordIds = "";
                int RefRsCnt = 0;
                long RefId;
                // Collects the IM_Id of every ticked row. For example, ticked ids 12 and 15 give
                // "12,15," and the trailing comma is cut off below, leaving "12,15".
                for (int i = 0; i < TotalRecord; i++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        RefId = 0;
                        RefId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        RecordIds = RecordIds + RefId.ToString() + ",";
                        RefRsCnt = RefRsCnt + 1;
                    }
                }
                if (RefRsCnt > 0)
                {
                    RecordIds = RecordIds.Substring(0, RecordIds.Length - 1);
                }
                else
                {
                    RecordIds = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    FUNC_RETURN_TYPE = true;
                    return FUNC_RETURN_TYPE;
                }
                List<ABM6_Account.Account> objAccount = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> objInvoiceCollection = new List<ABM6_Invoice.Defination.Invoice>();
                if (RecordIds != "")
                {
                    if (strFlag == "C")
                    {
                        objInvoiceCollection = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref objAccount, RecordIds);
                    }
                    else
                    {
                        objInvoiceCollection = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref objAccount, RecordIds);
                    }
                    // objAccount is indexed with the same i as the invoice list. The read call
                    // must therefore fill it with one account per invoice, in the same order.
                    for (int i = 0; i < objInvoiceCollection.Count; i++)
                    {
                        string strMobNo = "";

                        // Up to five mobile slots are joined here only to check that at least one
                        // number exists. If an account has none, the method returns at once, so
                        // invoices later in the list get no SMS while earlier ones have already
                        // been sent.
                        if (objAccount[i].AccDetails.CtMob1__AD_CtMob1 != null && objAccount[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            strMobNo = objAccount[i].AccDetails.CtMob1__AD_CtMob1.ToString() + ",";
                        }
                        if (objAccount[i].AccDetails.CtMob2__AD_CtMob2 != null && objAccount[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            strMobNo = strMobNo + objAccount[i].AccDetails.CtMob2__AD_CtMob2.ToString() + ",";
                        }
                        if (objAccount[i].AccDetails.CtMob3__AD_CtMob3 != null && objAccount[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            strMobNo = strMobNo + objAccount[i].AccDetails.CtMob3__AD_CtMob3.ToString() + ",";
                        }
                        if (objAccount[i].AccDetails.CtMob4__AD_CtMob4 != null && objAccount[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            strMobNo = strMobNo + objAccount[i].AccDetails.CtMob4__AD_CtMob4.ToString() + ",";
                        }
                        if (objAccount[i].AccDetails.CtMob5__AD_CtMob5 != null && objAccount[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            strMobNo = strMobNo + objAccount[i].AccDetails.CtMob5__AD_CtMob5.ToString() + ",";
                        }
                        if (strMobNo == "")
                        {
                            MessageBox.Show("Enter  Number First");
                            FUNC_RETURN_TYPE = true;
                            return FUNC_RETURN_TYPE;
                        }

                        strMobNo = strMobNo.Substring(0, strMobNo.Length - 1);
                        // The SmsVariable is filled from the invoice as read back, not from the
                        // grid cells.
                        SmsVariable objSmsVar = new SmsVariable();
                        objSmsVar.Prefix = objInvoiceCollection[i].Prefix__IM_Prefix;
                        objSmsVar.InvNo = objInvoiceCollection[i].InvNo__IM_InvNo;
                        objSmsVar.InvoiceNo = objInvoiceCollection[i].InvoiceNumber__IM_InvoiceNo;
                        objSmsVar.InvDate = objInvoiceCollection[i].Date__IM_Date;
                        objSmsVar.LrNo = objInvoiceCollection[i].LRNo__IM_LRNo;
                        objSmsVar.LrDate = objInvoiceCollection[i].LRDate__IM_LRDate;
                        objSmsVar.Amount = objInvoiceCollection[i].BillAmt__IM_BillAmt;
                        objSmsVar.TransportName = objInvoiceCollection[i].TransportName__IM_Transport;
                        objSmsVar.CustName = objInvoiceCollection[i].CustName;
                        objSmsVar.AgentName = objInvoiceCollection[i].AgentName;
                        // Each non-empty mobile slot gets its own send with the same invoice data.
                        // An account with three numbers therefore produces three gateway calls
                        // and, on success, up to three CSV lines.
                        if (objAccount[i].AccDetails.CtMob1__AD_CtMob1 != null && objAccount[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            strMobNo = objAccount[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                            Send_Message(SMSDesc, strMobNo, objInvoiceCollection[i].InvNo__IM_InvNo.ToString(), objSmsVar);
                        }
                        if (objAccount[i].AccDetails.CtMob2__AD_CtMob2 != null && objAccount[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            strMobNo = objAccount[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                            Send_Message(SMSDesc, strMobNo, objInvoiceCollection[i].InvNo__IM_InvNo.ToString(), objSmsVar);
                        }
                        if (objAccount[i].AccDetails.CtMob3__AD_CtMob3 != null && objAccount[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {

                            strMobNo = objAccount[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                            Send_Message(SMSDesc, strMobNo, objInvoiceCollection[i].InvNo__IM_InvNo.ToString(), objSmsVar);
                        }
                        if (objAccount[i].AccDetails.CtMob4__AD_CtMob4 != null && objAccount[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            strMobNo = objAccount[i].AccDetails.CtMob4__AD_CtMob4.ToString();
                            Send_Message(SMSDesc, strMobNo, objInvoiceCollection[i].InvNo__IM_InvNo.ToString(), objSmsVar);
                        }
                        if (objAccount[i].AccDetails.CtMob5__AD_CtMob5 != null && objAccount[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            strMobNo = objAccount[i].AccDetails.CtMob5__AD_CtMob5.ToString();
                            Send_Message(SMSDesc, strMobNo, objInvoiceCollection[i].InvNo__IM_InvNo.ToString(), objSmsVar);
                        }
                    }
                }
                return FUNC_RETURN_TYPE;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }
        /// <summary>
        /// Renders the template with the company name and the invoice fields, then sends it through
        /// the gateway with the stored SMS user id and password. Only an "OK" reply writes a CSV
        /// line. Any other reply is dropped with no message.
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo, SmsVariable clsVariable)
        {

            string strMsgDesc = sms.Create_Message_Invoice(Desc, Program.CmpName, clsVariable);
            string SmsResult = "";


            #region Sending of SMS...
            SmsResult = sms.SendSMS_GateWay_New(Number, strMsgDesc, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
            if (SmsResult == "OK")
            {
                // The SMS and Outbox folders are created under the application base directory on
                // first use.
                string strPath = AppDomain.CurrentDomain.BaseDirectory;
                if (!Directory.Exists(strPath + "\\SMS"))
                {
                    Directory.CreateDirectory(strPath + "\\SMS");
                }
                if (!Directory.Exists(strPath + "\\SMS\\Outbox"))
                {
                    Directory.CreateDirectory(strPath + "\\SMS\\Outbox");
                }
                string strDate, strFullPath;
                FileStream fp;
                StreamWriter stwrite;
                // The timestamp has the form yyyyMMdd_HHmmss, for example 20240105_093007. Two
                // sends for the same invoice within one second produce the same file name, and
                // FileMode.Append adds the later line to that file.
                strDate = DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");
                // The name has the form CmpCode_yyyyMMdd_HHmmss_InvNo.csv. For company 3 and
                // invoice 105 it starts with "3_" and ends with "_105.csv".
                strFullPath = strPath + @"SMS\Outbox\" + Program.CmpCode.ToString() + "_" + strDate + "_" + InvNo + ".csv";

                fp = new FileStream(strFullPath, FileMode.Append, FileAccess.Write);
                stwrite = new StreamWriter(fp);
                // The logged line is the number followed by the template text passed in as Desc,
                // not the rendered strMsgDesc.
                Desc = Number + "," + Desc;
                stwrite.WriteLine(Desc);
                stwrite.Close();
            }
            #endregion
        }

        private void cmbFilterByInvoices_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            // The selection reloads the grid only while FilterFlag is "T". With any other value
            // the change is ignored.
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }

        }

        private void txtstrType_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Any key in the box opens the keyword picker for the "PackedBy" list. Letter keys
                // A to Z (key values 65 to 90) also seed the picker's search text with that
                // letter, so pressing P starts it at "P".
                ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();
                frm.strKeyCode = "PackedBy";
                frm.intKeyNo = 102;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> ColKeywords = new List<ABM6_Item.Keyword>();
                // The keyword entries for key number 102 are turned into picker items of key value
                // and group number.
                ColKeywords = Program.ObjKeywordDL.FillList(frm.intKeyNo);

                List<Weldano.AmisysItem> Myitem = new List<Weldano.AmisysItem>();
                for (int i = 0; i < ColKeywords.Count; i++)
                {
                    Myitem.Add(new Weldano.AmisysItem(ColKeywords[i].KeyValue__Z_KeyValue, ColKeywords[i].GrpNo__Z_GrpNo));
                }

                frm.Myitems = Myitem;
                // The picker is placed at a fixed offset from the gbWork group box and given a
                // fixed size.
                frm.X_Axis = gbWork.Location.X + 450;
                frm.Y_Axis = gbWork.Location.Y + 96;
                frm.W_Width = 300;
                frm.H_Height = 350;
                // Tells the picker whether it was opened with Enter rather than with a typed key.
                if (e.KeyCode == Keys.Return) frm.EnterKeyPressed = true; else frm.EnterKeyPressed = false;

                frm.ShowDialog();
                AmisysItem objItem = frm.SelItem;
                // Setting the text fires txtstrType_TextChanged, which reloads the grid. The TAB
                // keystroke then moves focus to the next control.
                txtstrType.Text = objItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtstrType_TextChanged(object sender, EventArgs e)
        {
            // Unlike the combo box handlers, this reload does not check FilterFlag, so every text
            // change refreshes the grid.
            Fill_InviceGridView();
        }

        private void cmbMSME_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same rule as the invoice filter: the grid reloads only while FilterFlag is "T".
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

        private void chkwhatsappnew_CheckedChanged(object sender, EventArgs e)
        {
            // The caption is reset to "&Print" first and then replaced with "WhatsApp" when the
            // box is ticked, so the button always reflects the current check state.
            btnPrintNew.Text = "&Print";
            if (chkwhatsappnew.Checked)
            {
                btnPrintNew.Text = "WhatsApp";
            }
        }
    }
}
