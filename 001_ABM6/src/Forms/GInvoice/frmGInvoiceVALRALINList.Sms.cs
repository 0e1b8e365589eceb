/*
 * Sends invoice notices for the rows ticked in the first column of dataGridView1, either as one
 * combined WhatsApp message opened through web WhatsApp links or as SMS sent through a gateway.
 * sendSMS_WhatsApp builds its text straight from grid cells and uses the contact slots of the
 * shared objAcc field, read as baseAccount, to choose the phone numbers. sendSMS turns the ticked
 * IM_Id values into a comma list, loads matching invoices and accounts through
 * Program.ObjInvoiceDL, and calls Send_Message once for each non-empty mobile slot. Send_Message
 * renders the template, sends it, and only on an "OK" status appends a CSV line to an outbox file
 * under the application folder. Both send methods return true when nothing is ticked or an
 * exception is caught.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Weldano;
using ABM6_Invoice.Defination;
using ABM6_Account;
using ClassLibrary1;
namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceVALRALINList : Form
    {
        /// <summary>
        /// The first template is always rendered, and a second one is added when present, so each
        /// ticked row adds one or two blocks. For example, three rows with two templates give six
        /// blocks, each followed by a blank line. It returns false after opening links or when the
        /// customers differ, and true when nothing is ticked or on error.
        /// </summary>
        public bool sendSMS_WhatsApp(string[] SMSDescription, string[] itemType, string strFlag)
        {
            try
            {
                string sms = "";
                string Whatsapp_Msg = "";
                bool flag = false;
                int iRowCnt = dataGridView1.Rows.Count;
                int iCnt = 0;string AcNo = "";
                for (int i = 0; i < iRowCnt; i++)
                {
                    // Convert.ToBoolean returns false for a null cell value, so a checkbox cell
                    // that was never touched counts as not ticked.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        // The first ticked row fixes the customer id. Any later ticked row with a
                        // different IM_CustId stops the method with false before any link is
                        // opened.
                        if (AcNo == "") AcNo = dataGridView1["IM_CustId", i].Value.ToString();
                        if (AcNo != dataGridView1["IM_CustId", i].Value.ToString())
                        {
                            MessageBox.Show("Please Select Same Custmoers Bill For Send To Whatsapp ", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return flag;
                        }
                        SmsVariable clsVariable = new SmsVariable();
                        // Optional columns are read only when the grid has them, so the matching
                        // fields keep their defaults otherwise. The unguarded columns below throw
                        // if they are missing or hold null, and the catch block handles that.
                        if (dataGridView1.Columns.Contains("IM_InvoiceNo")) clsVariable.InvoiceNo = dataGridView1["IM_InvoiceNo", i].Value.ToString();
                        if (dataGridView1.Columns.Contains("IM_CustRefNo")) clsVariable.CustRefNo = dataGridView1["IM_CustRefNo", i].Value.ToString();
                        // The cell is turned into text and parsed again, so its text must be a
                        // date that Convert.ToDateTime can read under the current culture.
                        clsVariable.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());
                        clsVariable.LrNo = dataGridView1["IM_LRNo", i].Value.ToString();
                        clsVariable.LrDate = Convert.ToDateTime(dataGridView1["IM_LRDate", i].Value.ToString());
                        clsVariable.Amount = Convert.ToDouble(dataGridView1["IM_BillAmt", i].Value.ToString());
                        clsVariable.TransportName = dataGridView1["IM_Transport", i].Value.ToString();

                        if (dataGridView1.Columns.Contains("CustName")) clsVariable.CustName = dataGridView1["CustName", i].Value.ToString();
                        if (dataGridView1.Columns.Contains("SuppName")) clsVariable.SuppName = dataGridView1["SuppName", i].Value.ToString();
                        if (dataGridView1.Columns.Contains("AgentName")) clsVariable.AgentName = dataGridView1["AgentName", i].Value.ToString();


                        sms = SMSDescription[0];
                        Whatsapp_Msg = Whatsapp_Msg + Weldano.sms.Create_Message_Invoice_Whatsapp(sms, Program.CmpName, clsVariable) + Environment.NewLine + Environment.NewLine;
                        if (SMSDescription.Length > 1)
                        {
                            sms = SMSDescription[1];
                            Whatsapp_Msg = Whatsapp_Msg + Weldano.sms.Create_Message_Invoice_Whatsapp(sms, Program.CmpName, clsVariable) + Environment.NewLine + Environment.NewLine;
                        }   
                        iCnt = iCnt + 1;
                    }
                }
                // iCnt counts the ticked rows, so zero means nothing was selected and no link is
                // built.
                if (iCnt > 0)
                {
                    string sendWHatsappMsg = "";
                    // The item type heading and the footer are wrapped in asterisks, which
                    // WhatsApp shows as bold text.
                    string sItemWise = "*" + itemType[0] + "*";
                    sendWHatsappMsg = sItemWise + Environment.NewLine + Environment.NewLine + Whatsapp_Msg;


                   
                    // The footer defaults to "T" when the key is missing, which appends the company
                    // name; only "F" turns the footer off, and any other value is appended as is.
                    string IncFooterData = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "amicompanyfooter", "T");
                    if (IncFooterData != "F")
                        sendWHatsappMsg = sendWHatsappMsg + "*" + (IncFooterData == "T" ? Program.CmpName : IncFooterData) + "*";

                   // CRLF is folded to LF before percent-encoding, so each line break becomes %0A
                   // in the text parameter. For example, "A\r\nB" is sent as "A%0AB".
                   sendWHatsappMsg = Uri.EscapeDataString(sendWHatsappMsg.Replace("\r\n", "\n"));
                    string url = "";
                    int iWhatsAppCnt = 0;

                    // Each of the three contact slots opens its own link when its check flag is
                    // 'T' and its mobile is non-empty. The number is prefixed with the fixed 91,
                    // so three qualifying slots open three chats with the same text.
                    if (((baseAccount)objAcc).AccDetails.CtChk1__AD_CtChk1 == 'T' && ((baseAccount)objAcc).AccDetails.CtMob1__AD_CtMob1 != "")
                    {
                        url = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + ((baseAccount)objAcc).AccDetails.CtMob1__AD_CtMob1 + "&text=" + sendWHatsappMsg;
                        // Process.Start receives the URL itself. The send is left for the user to
                        // finish in the browser, so nothing here confirms delivery.
                        System.Diagnostics.Process.Start(url);
                        iWhatsAppCnt = iWhatsAppCnt + 1;
                    }

                    if (((baseAccount)objAcc).AccDetails.CtChk2__AD_CtChk2 == 'T' && ((baseAccount)objAcc).AccDetails.CtMob2__AD_CtMob2 != "")
                    {
                        url = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + ((baseAccount)objAcc).AccDetails.CtMob2__AD_CtMob2 + "&text=" + sendWHatsappMsg;
                        System.Diagnostics.Process.Start(url);
                        iWhatsAppCnt = iWhatsAppCnt + 1;
                    }

                   

                    if (((baseAccount)objAcc).AccDetails.CtChk3__AD_CtChk3 == 'T' && ((baseAccount)objAcc).AccDetails.CtMob3__AD_CtMob3 != "")
                    {
                        url = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + ((baseAccount)objAcc).AccDetails.CtMob3__AD_CtMob3 + "&text=" + sendWHatsappMsg;
                        System.Diagnostics.Process.Start(url);
                        iWhatsAppCnt = iWhatsAppCnt + 1;
                    }
                    // When no slot qualified, the link carries only the text and no phone, so the
                    // user picks the chat.
                    if (iWhatsAppCnt == 0)
                    {
                        url = "https://web.whatsapp.com/send/?app_absent=1&text=" + sendWHatsappMsg;
                        System.Diagnostics.Process.Start(url);
                    }
                }
                else
                {
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // This returns true, unlike the customer-mismatch path, which returns false.
                    return true;
                }
                return flag;
            }
            catch (Exception ex)
            {
                // The error text names the form, the method, the exception message and its source.
                // It is shown to the user and written to the exception log, and the caller
                // receives true.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }
        /// <summary>
        /// When strFlag is "C", invoices and accounts are loaded through the customer query, and
        /// any other value uses the agent query. It returns true when nothing is ticked, when an
        /// account has no mobile number, or on error, and false otherwise.
        /// </summary>
        public bool sendSMS(string SMSDesc, string strFlag)
        {
            try
            {
                bool flag = false;
                int iRowCnt = dataGridView1.Rows.Count;
                string strInvNo = "";
                int iSelCnt = 0;
                long lInvNo;
                for (int i = 0; i < iRowCnt; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        lInvNo = 0;
                        // long.Parse makes sure only numeric ids enter the list passed to the data
                        // layer. A non-numeric or null cell throws and ends in the catch block.
                        lInvNo = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        strInvNo = strInvNo + lInvNo.ToString() + ",";
                        iSelCnt = iSelCnt + 1;
                    }
                }
                if (iSelCnt > 0)
                {
                    // The trailing comma is dropped, so the ids 12 and 15 become "12,15".
                    strInvNo = strInvNo.Substring(0, strInvNo.Length - 1);
                }
                else
                {
                    strInvNo = "";
                   
                        MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return true;
                    
                    
                }
                var AccList = new List<ABM6_Account.Account>();
                var InvList = new List<ABM6_Invoice.Defination.Invoice>();
                if (strInvNo != "")
                {
                    if (strFlag == "C")
                    {
                        // AccList is filled by reference. The loop below reads AccList[i] beside
                        // InvList[i], so the data layer must return both lists with the same
                        // length and in the same order.
                        InvList = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref AccList, strInvNo);
                    }
                    else
                    {
                        InvList = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref AccList, strInvNo);
                    }
                    for (int i = 0; i < InvList.Count; i++)
                    {
                        // Number is built across all five mobile slots only to find out whether
                        // any exists. When none does, the method returns true at once, and
                        // invoices earlier in the loop have already been sent.
                        string Number = "";
                        if (AccList[i].AccDetails.CtMob1__AD_CtMob1 != null && AccList[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            Number = AccList[i].AccDetails.CtMob1__AD_CtMob1.ToString() + ",";
                        }
                        if (AccList[i].AccDetails.CtMob2__AD_CtMob2 != null && AccList[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            Number = Number + AccList[i].AccDetails.CtMob2__AD_CtMob2.ToString() + ",";
                        }
                        if (AccList[i].AccDetails.CtMob3__AD_CtMob3 != null && AccList[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            Number = Number + AccList[i].AccDetails.CtMob3__AD_CtMob3.ToString() + ",";
                        }
                        if (AccList[i].AccDetails.CtMob4__AD_CtMob4 != null && AccList[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            Number = Number + AccList[i].AccDetails.CtMob4__AD_CtMob4.ToString() + ",";
                        }
                        if (AccList[i].AccDetails.CtMob5__AD_CtMob5 != null && AccList[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            Number = Number + AccList[i].AccDetails.CtMob5__AD_CtMob5.ToString() + ",";
                        }
                        if (Number == "")
                        {
                            MessageBox.Show("Enter  Number First");
                            flag = true;
                            return true;
                        }
                        Number = Number.Substring(0, Number.Length - 1);
                        SmsVariable clsVariable = new SmsVariable();
                        // All message fields come from the loaded invoice rather than the grid, so
                        // the template sees the values that are stored for that invoice.
                        clsVariable.Prefix = InvList[i].Prefix__IM_Prefix;
                        clsVariable.InvNo = InvList[i].InvNo__IM_InvNo;
                        clsVariable.InvoiceNo = InvList[i].InvoiceNumber__IM_InvoiceNo;
                        clsVariable.InvDate = InvList[i].Date__IM_Date;
                        clsVariable.LrNo = InvList[i].LRNo__IM_LRNo;
                        clsVariable.LrDate = InvList[i].LRDate__IM_LRDate;
                        clsVariable.Amount = InvList[i].BillAmt__IM_BillAmt;
                        clsVariable.TransportName = InvList[i].TransportName__IM_Transport;
                        clsVariable.CustName = InvList[i].CustName;
                        clsVariable.AgentName = InvList[i].AgentName;
                        // Each non-empty slot gets its own Send_Message call with the same
                        // clsVariable. A customer with three numbers therefore gets three SMS and
                        // up to three outbox lines.
                        if (AccList[i].AccDetails.CtMob1__AD_CtMob1 != null && AccList[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            Number = AccList[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                            Send_Message(SMSDesc, Number, InvList[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (AccList[i].AccDetails.CtMob2__AD_CtMob2 != null && AccList[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            Number = AccList[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                            Send_Message(SMSDesc, Number, InvList[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (AccList[i].AccDetails.CtMob3__AD_CtMob3 != null && AccList[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            Number = AccList[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                            Send_Message(SMSDesc, Number, InvList[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (AccList[i].AccDetails.CtMob4__AD_CtMob4 != null && AccList[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            Number = AccList[i].AccDetails.CtMob4__AD_CtMob4.ToString();
                            Send_Message(SMSDesc, Number, InvList[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (AccList[i].AccDetails.CtMob5__AD_CtMob5 != null && AccList[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            Number = AccList[i].AccDetails.CtMob5__AD_CtMob5.ToString();
                            Send_Message(SMSDesc, Number, InvList[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                    }
                }
                return flag;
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
        /// The rendered text goes to the gateway with the global SMS credentials. Only the exact
        /// status "OK" leads to a log line, and any other status is dropped without a message or a
        /// return value.
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo, SmsVariable clsVariable)
        {
            string REPLACE_PARAM = sms.Create_Message_Invoice(Desc, Program.CmpName, clsVariable);
            string SMSStatus = "";
            SMSStatus = sms.SendSMS_GateWay_New(Number, REPLACE_PARAM, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
            if (SMSStatus == "OK")
            {
                // The SMS and SMS\Outbox folders under the application base folder are created on
                // the first successful send, if they do not exist yet.
                string OutBoxPath = AppDomain.CurrentDomain.BaseDirectory;
              
                if (Directory.Exists(OutBoxPath + @"\SMS") == false)
                {
                    Directory.CreateDirectory(OutBoxPath + @"\SMS");
                }
                if (Directory.Exists(OutBoxPath + @"\SMS" + @"\Outbox") == false)
                {
                    Directory.CreateDirectory(OutBoxPath + @"\SMS" + @"\Outbox");
                }
                // The stamp has the form yyyyMMdd_HHmmss, with month, day, hour, minute and second
                // padded to two digits, so month 3 is written as "03".
                string CrDate = DateTime.Now.Date.Year.ToString() + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");
                // The name is company code, stamp and invoice number. Two sends for the same
                // invoice within one second, such as its several mobile numbers, share a name, and
                // FileMode.Append keeps each of them as its own line.
                string filePath = OutBoxPath + @"SMS\" + @"Outbox\" + Program.CmpCode.ToString() + "_" + CrDate + "_" + InvNo + ".csv";
                // FileMode.Append creates the file when it is missing and otherwise adds to its
                // end.
                FileStream fs = new FileStream(filePath, FileMode.Append, FileAccess.Write);
                StreamWriter sw = new StreamWriter(fs);
                // Each CSV line is the number followed by the template text.
                Desc = Number + "," + Desc;
                sw.WriteLine(Desc);
                // Closing the writer flushes the line and also closes the FileStream underneath
                // it.
                sw.Close();
            }
        }

        /// <summary>
        /// When disposing is true, the designer components container is released first, and
        /// base.Dispose then frees the form's own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
