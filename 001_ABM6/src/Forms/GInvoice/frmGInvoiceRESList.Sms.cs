/*
 * Sends invoice notifications for the invoices ticked in the first column of dataGridView1, either
 * as gateway SMS or as a prefilled WhatsApp Web message, and keeps the print button caption and
 * grid filters in step with the form's controls. The SMS button handler opens frmsmsNew for the
 * first ticked customer and keeps that dialog's account in objAcc. It then either calls sendSMS
 * once per chosen template (customer, then agent, then self) or passes the templates to
 * sendSMS_WhatsApp. sendSMS loads invoices and accounts for the ticked ids and calls Send_Message
 * for each filled mobile field; Send_Message sends through the gateway and writes a CSV record
 * when the send succeeds. sendSMS_WhatsApp reads invoice values straight from the grid and takes
 * the phone numbers from objAcc.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using ClassLibrary1;

using Newtonsoft.Json;
using ABM6_Account;
using System.IO;
using ABM6_Reports;
using ABM6_Utilites;
using ABM6_Reference;
using System.Reflection;
using ABM6_Invoice;


namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceRESList : Form
    {
        /// <summary>
        /// Returns true when the caller should stop sending further templates: no ticked row, an
        /// invoice whose account has no mobile number, or an exception. Returns false once every
        /// loaded invoice has been processed. A strFlag of "C" loads by customer; any other value,
        /// including "S", loads through ReadAll_SelectedAgentName.
        /// </summary>
        public bool sendSMS(string SMSDesc, string strFlag)
        {
            try
            {
                bool bErrFlag = false;

                int iCnt = dataGridView1.Rows.Count;
                string invIds = "";
                int rowsCnt = 0;
                // Collects the IM_Id of every ticked row into a comma list; for example, ticked
                // ids 12 and 15 give "12,15," with rowsCnt 2.
                for (int i = 0; i < iCnt; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long invId = 0;
                        invId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());

                        invIds += invId + ",";
                        rowsCnt += 1;
                    }
                }

                if (rowsCnt > 0)
                {
                    // Drops the trailing comma, so "12,15," becomes "12,15".
                    invIds = invIds.Substring(0, invIds.Length - 1);
                }
                else
                {
                    invIds = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Returning true here makes the click handler stop its template loops instead
                    // of showing the same prompt again for each template.
                    return true;
                }
                // Filled through the ref argument alongside the returned invoices; the loop reads
                // myObj[m] for each invObj[m], so both lists must line up by index and myObj must
                // be at least as long as invObj.
                List<ABM6_Account.Account> myObj = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> invObj = new List<ABM6_Invoice.Defination.Invoice>();

                if (invIds != "")
                {
                    if (strFlag == "C")
                        invObj = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref myObj, invIds);
                    else
                        invObj = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref myObj, invIds);

                    for (int m = 0; m < invObj.Count; m++)
                    {
                        // Here mob_nos only tests, by joining the fields, whether any of the five
                        // mobile fields has a value; the sends below reassign it to one number at
                        // a time.
                        string mob_nos = "";

                        if (myObj[m].AccDetails.CtMob1__AD_CtMob1 != null && myObj[m].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                            mob_nos = myObj[m].AccDetails.CtMob1__AD_CtMob1.ToString();

                        if (myObj[m].AccDetails.CtMob2__AD_CtMob2 != null && myObj[m].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                            mob_nos = mob_nos + myObj[m].AccDetails.CtMob2__AD_CtMob2.ToString();

                        if (myObj[m].AccDetails.CtMob3__AD_CtMob3 != null && myObj[m].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                            mob_nos = mob_nos + myObj[m].AccDetails.CtMob3__AD_CtMob3.ToString();

                        if (myObj[m].AccDetails.CtMob4__AD_CtMob4 != null && myObj[m].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                            mob_nos = mob_nos + myObj[m].AccDetails.CtMob4__AD_CtMob4.ToString();

                        if (myObj[m].AccDetails.CtMob5__AD_CtMob5 != null && myObj[m].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                            mob_nos = mob_nos + myObj[m].AccDetails.CtMob5__AD_CtMob5.ToString();

                        // Stops at the first invoice whose account has no mobile number at all;
                        // invoices earlier in the list have already been sent.
                        if (mob_nos == "")
                        {
                            MessageBox.Show("Enter  Number First");
                            bErrFlag = true;
                            return true;
                        }

                        // One SmsVariable is built per invoice and reused for every number on that
                        // account, so each recipient gets the same filled values.
                        Weldano.SmsVariable clsVariable = new Weldano.SmsVariable();

                        clsVariable.Prefix = invObj[m].Prefix__IM_Prefix; //prefix
                        clsVariable.InvNo = invObj[m].InvNo__IM_InvNo;
                        clsVariable.InvoiceNo = invObj[m].InvoiceNumber__IM_InvoiceNo;
                        clsVariable.InvDate = invObj[m].Date__IM_Date; //date
                        clsVariable.LrNo = invObj[m].LRNo__IM_LRNo;
                        clsVariable.LrDate = invObj[m].LRDate__IM_LRDate;
                        clsVariable.Amount = invObj[m].BillAmt__IM_BillAmt;
                        clsVariable.TransportName = invObj[m].TransportName__IM_Transport;

                        clsVariable.CustName = invObj[m].CustName;
                        clsVariable.AgentName = invObj[m].AgentName;

                        // Each non-empty mobile field gets its own send, so an account with three
                        // numbers makes three gateway calls and can write up to three CSV files.
                        if (myObj[m].AccDetails.CtMob1__AD_CtMob1 != null && myObj[m].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            mob_nos = myObj[m].AccDetails.CtMob1__AD_CtMob1.ToString();
                            Send_Message(SMSDesc, mob_nos, invObj[m].InvNo__IM_InvNo.ToString(), clsVariable);
                        }

                        if (myObj[m].AccDetails.CtMob2__AD_CtMob2 != null && myObj[m].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            mob_nos = myObj[m].AccDetails.CtMob2__AD_CtMob2.ToString();
                            Send_Message(SMSDesc, mob_nos, invObj[m].InvNo__IM_InvNo.ToString(), clsVariable);
                        }

                        if (myObj[m].AccDetails.CtMob3__AD_CtMob3 != null && myObj[m].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            mob_nos = myObj[m].AccDetails.CtMob3__AD_CtMob3.ToString();
                            Send_Message(SMSDesc, mob_nos, invObj[m].InvNo__IM_InvNo.ToString(), clsVariable);
                        }

                        if (myObj[m].AccDetails.CtMob4__AD_CtMob4 != null && myObj[m].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            mob_nos = myObj[m].AccDetails.CtMob4__AD_CtMob4.ToString();
                            Send_Message(SMSDesc, mob_nos, invObj[m].InvNo__IM_InvNo.ToString(), clsVariable);
                        }

                        if (myObj[m].AccDetails.CtMob5__AD_CtMob5 != null && myObj[m].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            mob_nos = myObj[m].AccDetails.CtMob5__AD_CtMob5.ToString();
                            Send_Message(SMSDesc, mob_nos, invObj[m].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                    }
                }
                return bErrFlag;

            }
            catch (Exception ex)
            {
                // Errors are shown, written to the exception log and reported as true so that
                // callers stop.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        /// <summary>
        /// Fills the template with the company name and invoice values and sends it through the
        /// gateway with the global SMS credentials. Only when the gateway answers exactly "OK" does
        /// it record the send under SMS\Outbox in the application folder.
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo, SmsVariable clsVariable)
        {
            string ddd =Weldano.sms.Create_Message_Invoice(Desc, Program.CmpName, clsVariable);
            string str = "";

            str = sms.SendSMS_GateWay_New(Number.ToString(), ddd, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);

            if (str == "OK")
            {
                string CsvPath = AppDomain.CurrentDomain.BaseDirectory;
                // Creates SMS first and then SMS\Outbox, since the outbox lives inside SMS.
                if (!System.IO.Directory.Exists(CsvPath + "\\SMS"))
                {
                    System.IO.Directory.CreateDirectory(CsvPath + "\\SMS");
                }
                if (!System.IO.Directory.Exists(CsvPath + "\\SMS\\Outbox"))
                    System.IO.Directory.CreateDirectory(CsvPath + "\\SMS\\Outbox");

                // Builds a stamp to the second, in yyyyMMdd_HHmmss form, from separate
                // DateTime.Now reads.
                string uniqFileName = String.Concat(new object[] {
                  DateTime.Now.Date.Year,
                  DateTime.Now.Month.ToString("00"),
                  DateTime.Now.Day.ToString("00"),
                  "_", DateTime.Now.Hour.ToString("00"), DateTime.Now.Minute.ToString("00"),
                   DateTime.Now.Second.ToString("00")  });

                // The file name is company code, stamp and invoice number. Two sends for the same
                // invoice within one second, such as to two mobile fields, produce the same name,
                // and FileMode.Create replaces the earlier file.
                string txtFilePath = CsvPath + @"SMS\Outbox\" + Program.CmpCode.ToString() + "_" + uniqFileName + "_" + InvNo + ".csv";

                System.IO.FileStream fileStream = new System.IO.FileStream(txtFilePath, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                System.IO.StreamWriter streamWriter = new System.IO.StreamWriter(fileStream);
                // The single CSV line holds the number followed by the Desc argument passed in,
                // not the filled message held in ddd.
                Desc = Number + "," + Desc;
                streamWriter.WriteLine(Desc);
                streamWriter.Close();
            }
        }
        /// <summary>
        /// Handles the SMS button. It returns at once when the current row has no IM_Id value.
        /// </summary>
        private void btnSMSSeviceNew_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;

                if (dataGridView1["IM_Id", intRow].Value == null)
                    return;

                string[] Item;
                string[] ItemS;
                string[] ItemA;
                string[] strDescription;
                string[] strDescriptionSelf;
                string[] strDescriptionAgent;

                ABM_6.Forms.Invoice.frmsmsNew frm = new ABM_6.Forms.Invoice.frmsmsNew();
                bool bErrFlag = false;
                long lCustId = 0;
                // Takes the IM_CustId of the first ticked row and stops the loop there; the last
                // grid row is not checked. With no ticked row, lCustId stays 0 and the dialog
                // still opens.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (lCustId == 0)
                        {
                            lCustId = long.Parse(dataGridView1["IM_CustId", i].Value.ToString());
                            break;
                        }

                    }
                }

                frm.CustId = lCustId;
                frm.ShowDialog();
                // objAcc is kept on the form because sendSMS_WhatsApp later reads its mobile
                // numbers and check flags.
                objAcc = frm.ObjAcc;

                // A ReturnSMSType of 1 selects gateway SMS; any other value takes the WhatsApp
                // path.
                if (1 == frm.ReturnSMSType)
                {
                    Item = frm.Item;
                    ItemS = frm.ItemS;
                    ItemA = frm.ItemA;
                    strDescription = frm.SMSDescription;
                    strDescriptionSelf = frm.SMSDescriptionSelf;
                    strDescriptionAgent = frm.SMSAgentDescriptionAgent;

                    // Each template is sent to all ticked invoices before the next one starts.
                    // strDescription[i] is read for every Item index, so each description array
                    // must be at least as long as its item array. The first true from sendSMS ends
                    // the handler before the OK message.
                    if (Item != null && Item.Length > 0)
                    {
                        for (int i = 0; i < Item.Length; i++)
                        {
                            bErrFlag = sendSMS(strDescription[i], "C");
                            if (bErrFlag == true)
                                return;
                        }
                    }

                    if (ItemA != null && ItemA.Length > 0)
                    {
                        for (int i = 0; i < ItemA.Length; i++)
                        {
                            bErrFlag = sendSMS(strDescriptionAgent[i], "A");
                            if (bErrFlag == true)
                                return;
                        }
                    }

                    if (ItemS != null && ItemS.Length > 0)
                    {
                        for (int i = 0; i < ItemS.Length; i++)
                        {
                            bErrFlag = sendSMS(strDescriptionSelf[i], "S");
                            if (bErrFlag == true)
                                return;
                        }
                    }
                    MessageBox.Show("OK");
                }
                else
                {
                    //Only One Send Native  for send to Whatsapp
                    Item = frm.Item;
                    // Both WhatsApp templates go in one call. sendSMS_WhatsApp reads itemType[0]
                    // as its header, so Item needs at least one entry whenever rows are ticked.
                    strDescription = frm.SMSDescription;
                    if (strDescription != null && strDescription.Length > 0)
                    {
                        bErrFlag = sendSMS_WhatsApp(strDescription, Item, "C");
                        if (bErrFlag == true)
                            return;
                    }
                }

            }
            catch (Exception exs)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exs.Message + " Source : " + exs.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally
            {
            }  
        }
        private void cmbLocalOutStation_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Refills the grid only when FilterFlag is "T", so changes made while the flag holds
            // another value do not reload it.
            if (FilterFlag == "T")
                Fill_InviceGridView();
        }
        private void cmbRegisterd_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
                Fill_InviceGridView();
        }
        private void chkEmail_CheckedChanged(object sender, EventArgs e)
        {
            if (chkEmail.Checked)
            {
                // Unchecking WhatsApp runs its handler first, which sets the caption to "&Print";
                // setting "E-Mail" afterwards makes this caption win. The result of Validate_Mail
                // is not used, so the caption changes even when the mail settings are missing.
                chkWhatsapp.Checked = false;
                Validate_Mail();
                btnPrintNew.Text = "E-Mail";
            }
            else btnPrintNew.Text = "&Print";

        }
        private void chkWhatsapp_CheckedChanged(object sender, EventArgs e)
        {
            if (chkWhatsapp.Checked)
            {
                // Clearing email here sets "&Print" through its handler before this branch sets
                // "&Whatsapp".
                chkEmail.Checked = false;
                btnPrintNew.Text = "&Whatsapp";
            }
            else btnPrintNew.Text = "&Print";
        }
        /// <summary>
        /// Builds one message for all ticked rows of a single customer and opens it in WhatsApp
        /// Web. Returns false after the warning when rows from different customers are ticked, and
        /// true when none are ticked or on error; otherwise it returns false.
        /// </summary>
        public bool sendSMS_WhatsApp(string[] SMSDescription, string[] itemType, string strFlag)
        {
            try
            {
                string strFBodyMsg = "";

                bool bErrFlag = false;

                int iCnt = dataGridView1.Rows.Count;
                int rowsCnt = 0;


                String SelectedcustCode = "";

                for (int i = 0; i < iCnt; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        // The first ticked row fixes the customer. A later ticked row with another
                        // IM_CustId aborts before anything is opened.
                        if (SelectedcustCode == "")
                        {
                            SelectedcustCode = dataGridView1["IM_CustId", i].Value.ToString();
                        }

                        if (SelectedcustCode != dataGridView1["IM_CustId", i].Value.ToString())
                        {
                            MessageBox.Show("Please Select Same Custmoers Bill For Send To Whatsapp ", "", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            return bErrFlag;
                        }


                        Weldano.SmsVariable clsVariable = new Weldano.SmsVariable();

                        // Optional columns are read only when the grid has them. IM_Date, IM_LRNo,
                        // IM_LRDate, IM_BillAmt and IM_Transport are read in every case and must
                        // hold non-null, convertible values.
                        if (dataGridView1.Columns.Contains("IM_InvoiceNo"))
                        {
                            clsVariable.InvoiceNo = dataGridView1["IM_InvoiceNo", i].Value.ToString(); //invNo;

                        }

                        if (dataGridView1.Columns.Contains("IM_CustRefNo"))
                        {
                            clsVariable.CustRefNo = dataGridView1["IM_CustRefNo", i].Value.ToString();
                        }

                        clsVariable.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString()); //date
                        clsVariable.LrNo = dataGridView1["IM_LRNo", i].Value.ToString();
                        clsVariable.LrDate = Convert.ToDateTime(dataGridView1["IM_LRDate", i].Value.ToString());
                        clsVariable.Amount = Convert.ToDouble(dataGridView1["IM_BillAmt", i].Value.ToString());
                        clsVariable.TransportName = dataGridView1["IM_Transport", i].Value.ToString();

                        if (dataGridView1.Columns.Contains("CustName"))
                        {
                            clsVariable.CustName = dataGridView1["CustName", i].Value.ToString();
                        }
                        if (dataGridView1.Columns.Contains("SuppName"))
                        {
                            clsVariable.SuppName = dataGridView1["SuppName", i].Value.ToString();
                        }
                        if (dataGridView1.Columns.Contains("AgentName"))
                        {
                            clsVariable.AgentName = dataGridView1["AgentName", i].Value.ToString();
                        }

                        // Each row adds the first template, then the second when there is one,
                        // each followed by a blank line; for example, two rows and two templates
                        // give four filled blocks.
                        String strSMSDescription = SMSDescription[0];

                        strFBodyMsg += sms.Create_Message_Invoice_Whatsapp(strSMSDescription, Program.CmpName, clsVariable);

                        strFBodyMsg = strFBodyMsg + System.Environment.NewLine + System.Environment.NewLine;

                        if (SMSDescription.Length > 1)
                        {
                            strSMSDescription = SMSDescription[1];

                            strFBodyMsg += sms.Create_Message_Invoice_Whatsapp(strSMSDescription, Program.CmpName, clsVariable);
                            strFBodyMsg = strFBodyMsg + System.Environment.NewLine + System.Environment.NewLine;
                        }

                        rowsCnt++;
                    }
                }

                if (rowsCnt > 0)
                {
                    string strMsg = "";
                    // The header is itemType[0] between asterisks, which WhatsApp shows as bold,
                    // followed by a blank line.
                    string LineFeed = "*" + itemType[0] + "*";

                    strMsg = LineFeed + System.Environment.NewLine + System.Environment.NewLine + strFBodyMsg;

                    String CompanyFooter = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "amicompanyfooter", "T");

                    // A footer value of "F" turns the footer off; "T" gives the company name. The
                    // footer is appended in bold directly after the last blank line.
                    if (CompanyFooter != "F")
                    {
                        // Any value other than "T" is placed in the footer exactly as read.
                        CompanyFooter = "*" + (CompanyFooter == "T" ? Program.CmpName : CompanyFooter) + "*";
                        strMsg += CompanyFooter;
                    }

                    // Line breaks become %0a so that they arrive as newlines in the URL's text
                    // parameter; other characters are passed through unchanged.
                    strMsg = strMsg.Replace("\r\n", "%0a");

                    string strUrl = "";
                    int iSentCnt = 0;

                    // Opens one browser chat for each of up to three mobile fields whose check
                    // flag is 'T' and whose number is non-empty. Fixed digits are placed before
                    // each number in the phone parameter.
                    if (objAcc.AccDetails.CtChk1__AD_CtChk1 == 'T' && objAcc.AccDetails.CtMob1__AD_CtMob1 != "")
                    {
                        strUrl = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob1__AD_CtMob1 + "&text=" + strMsg;
                        System.Diagnostics.Process.Start(strUrl);
                        iSentCnt++;
                    }

                    if (objAcc.AccDetails.CtChk2__AD_CtChk2 == 'T' && objAcc.AccDetails.CtMob2__AD_CtMob2 != "")
                    {
                        strUrl = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob2__AD_CtMob2 + "&text=" + strMsg;
                        System.Diagnostics.Process.Start(strUrl);
                        iSentCnt++;
                    }

                    if (objAcc.AccDetails.CtChk3__AD_CtChk3 == 'T' && objAcc.AccDetails.CtMob3__AD_CtMob3 != "")
                    {
                        strUrl = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob3__AD_CtMob3 + "&text=" + strMsg;
                        System.Diagnostics.Process.Start(strUrl);
                        iSentCnt++;
                    }

                    // When no flagged number was found, opens the message without a phone number
                    // so the recipient is chosen inside WhatsApp.
                    if (iSentCnt == 0)
                    {
                        strUrl = "https://web.whatsapp.com/send/?app_absent=1&text=" + strMsg;
                        System.Diagnostics.Process.Start(strUrl);
                    }
                }
                else
                {
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }

                return bErrFlag;

            }
            catch (Exception exs)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exs.Message + " Source : " + exs.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }
        /// <summary>
        /// Checks only when email is ticked: returns false after a warning if the sender address or
        /// password is empty. Otherwise it returns true, and it also returns true after logging an
        /// exception.
        /// </summary>
        public bool Validate_Mail()
        {
            try
            {
                if (chkEmail.Checked)
                {
                    string ostrMsg = "";
                    ostrMsg = "Please configure email" + Environment.NewLine;
                    ostrMsg = ostrMsg + " Menu : Setting -> SMS and E-Mail Setting ";

                    if (Program.oGlobal.FromEmailId == "")
                    {
                        MessageBox.Show(ostrMsg, " Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        return false;
                    }

                    if (Program.oGlobal.FromEmailPassword == "")
                    {
                        MessageBox.Show(ostrMsg, " Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
            finally
            {
            }
        }
    }
}
