/*
 * Sends invoice messages for the rows ticked in dataGridView1, by SMS gateway or WhatsApp, and
 * handles the filter combo boxes and the e-mail check box that steer printing. The SMS button
 * opens frmsmsNew for the first ticked row's customer and stores its account in objAcc. It then
 * either sends each chosen template through sendSMS or builds one combined WhatsApp text through
 * sendSMS_WhatsApp, which reads objAcc for phone numbers. sendWhatsup takes another path: it
 * reloads the ticked invoices by id and pushes a fixed template to each account's WhatsApp number.
 * Send_Message sends one SMS and, only when the gateway reports success, writes a one-line CSV log
 * into an SMS\Outbox folder under the application directory.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using Microsoft.VisualBasic;
using ABM6_Account;
using ABM6_Invoice.Defination;
using ClassLibrary1;
using Weldano;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressRDList : Form
    {
        #region Send_Message
        /// <summary>
        /// Fills the template in Desc from clsVariable, sends it to Number, and logs it; InvNo is
        /// used only in the log file name.
        /// </summary>
        public void Send_Message(string Desc,string Number,string InvNo, SmsVariable clsVariable)
        {
            string lSMSDescription=sms.Create_Message_Invoice(Desc,Program.CmpName, clsVariable);


            // The gateway result is compared with the exact string "OK", so any other reply,
            // including a different letter case, skips the log.
            string sendStatus = "";
            sendStatus=sms.SendSMS_GateWay_New(Number, lSMSDescription, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
            if (sendStatus == "OK")
            {
                // Log folders sit under the application's base directory, so the log follows the
                // install location rather than the working directory.
                String FolderName = AppDomain.CurrentDomain.BaseDirectory;
                // Check SMS Send Log Folder
                if (!Directory.Exists(FolderName + "\\SMS"))
                {
                    // Creating SMS first means the Outbox check below always has a parent to go
                    // into.
                    System.IO.Directory.CreateDirectory(FolderName + "\\SMS");
                }
                if (!Directory.Exists(FolderName + "\\SMS\\Outbox"))
                {
                    System.IO.Directory.CreateDirectory(FolderName + "\\SMS\\Outbox");
                }

                // Gives a timestamp of year, two-digit month, two-digit day, an underscore, then
                // two-digit hour, minute and second, so a send at 9:05:07 ends in "_090507".
                String dd = DateTime.Now.Year + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");
               
                // Create file for send SMS and move to outbox Folder
                String DestfolderSpec = FolderName + "SMS\\Outbox\\" + Program.CmpCode.ToString() + "_" + dd + "_" + InvNo + ".csv";
                // FileMode.Create replaces an existing file, so two sends for the same company and
                // invoice within one second leave only the later line.
                FileStream create1 = new FileStream(DestfolderSpec, FileMode.Create, FileAccess.Write);
                StreamWriter Writer = new StreamWriter(create1);
                // Each log line is "number,message". It uses the filled-in text that was
                // sent, and commas in the text are not quoted.
                Desc = Number + "," + lSMSDescription;
                Writer.WriteLine(Desc);
                // Closing the writer also closes the FileStream under it, so no separate close of
                // create1 is needed.
                Writer.Close();
            }
        }
        #endregion

        /// <summary>
        /// Opens the message dialog and sends either the chosen SMS templates or one WhatsApp
        /// message, depending on the type the dialog returns.
        /// </summary>
        private void btnSMSSeviceNew_Click(object sender, EventArgs e)
        {
            try
            {
                var dataGridViewRow = new DataGridViewRow();
                // CurrentRow is null when the grid has no current row; the Index read then throws
                // and the catch below reports it.
                dataGridViewRow = dataGridView1.CurrentRow;
                // intRow is a form field, so the current row index stays set after this handler
                // ends.
                intRow = dataGridViewRow.Index;
                // Nothing is sent unless the current row has an invoice id, even when other rows
                // are ticked.
                if (dataGridView1["IM_Id", intRow].Value == null) return;



                ABM_6.Forms.Invoice.frmsmsNew frm = new ABM_6.Forms.Invoice.frmsmsNew();

                Boolean SMSPrint = false;

                long idAcc = 0;
                        // Stops one short of Rows.Count and takes the customer of the first ticked
                        // row; if none is ticked, the dialog gets customer id 0.
                        for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                        {
                            if (Convert.ToBoolean(dataGridView1[0, i].Value))
                            {
                                if (idAcc==0)
                                { 
                                    idAcc = long.Parse(dataGridView1["IM_CustId", i].Value.ToString());
                                    break;
                                }
                            }
                        }


                // The dialog needs CustId before ShowDialog so it can load that customer's
                // account.
                frm.CustId = idAcc;
                

                frm.ShowDialog();
                // objAcc is kept in a field because sendSMS_WhatsApp reads the phone numbers from
                // it later.
                objAcc = frm.ObjAcc;
                // Type 1 means per-template SMS; any other value goes to the WhatsApp branch.
                if (frm.ReturnSMSType == 1)
                {
                    // Each description array is read with the index of its matching item array, so
                    // the dialog must return them with at least the same length.
                    string[] lItem = frm.Item;
                    string[] lItemS = frm.ItemS;
                    string[] lItemA = frm.ItemA;
                    string[] lSMSDescription = frm.SMSDescription;
                    string[] lSMSDescriptionSelf = frm.SMSDescriptionSelf;
                    string[] lSMSDescriptionAgent = frm.SMSAgentDescriptionAgent;


                    if (lItem != null && lItem.Length > 0)
                    {
                                // Customer templates go first, then agent, then self; a true
                                // result from sendSMS ends the whole handler at once.
                                for (int i = 0; i < lItem.Length; i++)
                                {
                                    SMSPrint = sendSMS(lSMSDescription[i], "C");
                                    if (SMSPrint) return;
                                }

                    }

                    if (lItemA != null && lItemA.Length > 0)
                    {
                                for (int i = 0; i < lItemA.Length; i++)
                                {
                                    SMSPrint = sendSMS(lSMSDescriptionAgent[i], "A");
                                    if (SMSPrint) return;
                                }
                    }

                    if (lItemS != null && lItemS.Length > 0)
                    {
                                for (int i = 0; i < lItemS.Length; i++)
                                {
                                    SMSPrint = sendSMS(lSMSDescriptionSelf[i], "S");
                                    if (SMSPrint) return;
                                }
                    }
                    // Shown only when no sendSMS call returned true.
                    MessageBox.Show("OK");

                }
                else
                {
                    string[] Item= frm.Item;
                    string[] SMSDescription = frm.SMSDescription;
                    if (SMSDescription != null && SMSDescription.Length > 0)
                    {
                        // Only the customer-flag path is used here; the WhatsApp sender gets every
                        // template and item label the dialog returned.
                        SMSPrint =sendSMS_WhatsApp(SMSDescription, Item, "C");
                        if (SMSPrint) return;
                    }


                }
            }
            catch (Exception ex)
            {
                // Errors are shown, and also written to the exception log with the form and method
                // names.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #region cmbLocalOutStation_SelectedIndexChanged
        private void cmbLocalOutStation_SelectedIndexChanged(object sender, EventArgs e)
        {
            // FilterFlag gates every filter combo, so changing a selection reloads the grid only
            // while it is "T".
            if (FilterFlag == "T")
                 Fill_InviceGridView();
        }
        #endregion
        #region cmbRegisterd_SelectedIndexChanged
        private void cmbRegisterd_SelectedIndexChanged(object sender, EventArgs e)
        {

            if (FilterFlag == "T")
                Fill_InviceGridView();
        }
        #endregion
        #region cmbtcs_SelectedIndexChanged
        private void cmbtcs_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
                Fill_InviceGridView();

        }
        #endregion

         /// <summary>
         /// Returns false only when e-mail is ticked and the sender address or password is empty;
         /// both cases show the same setup message.
         /// </summary>
         public bool Validate_Mail()
        {
            try
            {
                if (chkEmail.Checked == true)
                {
                    string message="";
                    message = "Please configure email" + System.Environment.NewLine;
                    message += " Menu : Setting -> SMS and E-Mail Setting ";
                    if (Program.oGlobal.FromEmailId == "")
                    {
                        MessageBox.Show(message, " Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                        return false;
                    }
                    if (Program.oGlobal.FromEmailPassword == "")
                    {
                        MessageBox.Show(message, " Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                        return false;
                    }
                    
                }
                return true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // An exception here returns true, so a failed check does not block the caller.
                return true;
            }

        }

        private void chkEmail_CheckedChanged(object sender, EventArgs e)
        {
            // E-mail and WhatsApp are kept mutually exclusive by clearing the WhatsApp box when
            // e-mail is ticked.
            if (chkEmail.Checked==true)
            {
                chkWhatsapp.Checked = false;
                // The result is ignored here; the call only warns the user early about missing
                // mail settings.
                Validate_Mail();
                btnPrintNew.Text = "E-Mail";
            }
            else
            {
                // The ampersand makes P the access key of the restored caption.
                btnPrintNew.Text = "&Print";
            }
        }

        /// <summary>
        /// Builds one WhatsApp text from every ticked row, which must all belong to one customer,
        /// and opens a WhatsApp Web link for each flagged contact number in objAcc. It returns
        /// false after links are opened or when customers differ, and true when nothing is ticked
        /// or an error occurs.
        /// </summary>
        public bool sendSMS_WhatsApp(string[] SMSDescription,string[] itemType,string strFlag)
        {
            try
            {
                string SMSDescriptions = "";
                string SMSDescriptionsTmp = "";

                bool sendSms = false;
                int cnt = dataGridView1.Rows.Count;
                int recordCount = 0;
                string custCode = "";
                // Unlike the SMS handler, this loop covers every grid row, including the last one.
                for (int i = 0; i < cnt; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        // The first ticked row fixes the customer; any ticked row with a different
                        // customer id stops the send before any link opens.
                        if (custCode == "")
                        {
                            custCode = dataGridView1["IM_CustId", i].Value.ToString();
                        }
                        if (custCode != dataGridView1["IM_CustId", i].Value.ToString())
                        {
                            MessageBox.Show("Please Select Same Custmoers Bill For Send To Whatsapp ", "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return sendSms;
                        }


                        Weldano.SmsVariable clsVariable = new SmsVariable();
                        // Invoice number, customer reference and the three name columns are read
                        // only if the grid has them; the other fields are read unguarded, so a
                        // missing column or null cell throws into the catch.
                        if (dataGridView1.Columns.Contains("IM_InvoiceNo"))
                        {
                            clsVariable.InvoiceNo = dataGridView1["IM_InvoiceNo", i].Value.ToString();
                        }

                        if (dataGridView1.Columns.Contains("IM_CustRefNo"))
                        {
                            clsVariable.CustRefNo = dataGridView1["IM_CustRefNo", i].Value.ToString();
                        }

                        clsVariable.InvDate =Convert.ToDateTime( dataGridView1["IM_Date", i].Value.ToString());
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

                        // The first template is always used, and the second is added when present;
                        // each filled copy is followed by a blank line, so two ticked rows with
                        // two templates give four blocks.
                        string msgDesc = SMSDescription[0];
                        SMSDescriptionsTmp = sms.Create_Message_Invoice_Whatsapp(msgDesc, Program.CmpName, clsVariable);
                        SMSDescriptions += SMSDescriptionsTmp + System.Environment.NewLine + System.Environment.NewLine;

                        if (SMSDescription.Length > 1)
                        {
                            msgDesc = SMSDescription[1];
                            SMSDescriptionsTmp = sms.Create_Message_Invoice_Whatsapp(msgDesc, Program.CmpName, clsVariable);
                            SMSDescriptions += SMSDescriptionsTmp + System.Environment.NewLine + System.Environment.NewLine;
                        }

                        recordCount++;
                    }
                }
                if (recordCount > 0)
                {
                    string WhatsAppHeader = "";
                    // Asterisks around text are WhatsApp's bold markup, so the first item label
                    // becomes a bold heading.
                    string sms2 = "*" + itemType[0] + "*";
                    WhatsAppHeader = sms2 + System.Environment.NewLine + System.Environment.NewLine + SMSDescriptions;

                    // The footer setting defaults to "T": "F" leaves no footer, "T" uses the
                    // company name, and any other text is used as written, so a value of "Thanks"
                    // adds "*Thanks*".
                    string outSourceFooter = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "amicompanyfooter", "T");
                    if (outSourceFooter != "F")
                    {
                        outSourceFooter = "*" + (outSourceFooter == "T" ? Program.CmpName : outSourceFooter) + "*";
                        WhatsAppHeader = WhatsAppHeader + outSourceFooter;
                    }

                    // Line breaks become single LF before percent-encoding, so each newline is
                    // sent as %0A in the URL.
                    WhatsAppHeader = Uri.EscapeDataString(WhatsAppHeader.Replace("\r\n", "\n"));
                    
                    string sURL ="";

                    int mobileCount = 0;
                    // Each of the three contact slots is used only when its check flag is 'T' and
                    // its mobile is not empty; 91 is put before the stored number.
                    if (objAcc.AccDetails.CtChk1__AD_CtChk1 == 'T' && objAcc.AccDetails.CtMob1__AD_CtMob1 != "")
                    {
                        sURL = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob1__AD_CtMob1 + "&text=" + WhatsAppHeader;
                        // Starting a process with a URL hands it to the system's default handler,
                        // so one browser tab opens per matched number.
                        System.Diagnostics.Process.Start(sURL);
                        mobileCount++;
                    }
                    if (objAcc.AccDetails.CtChk2__AD_CtChk2 == 'T' && objAcc.AccDetails.CtMob2__AD_CtMob2 != "")
                    {
                        sURL = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob2__AD_CtMob2 + "&text=" + WhatsAppHeader;
                        System.Diagnostics.Process.Start(sURL);
                        mobileCount++;
                    }
                    if (objAcc.AccDetails.CtChk3__AD_CtChk3 == 'T' && objAcc.AccDetails.CtMob3__AD_CtMob3 != "")
                    {
                        sURL = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob3__AD_CtMob3 + "&text=" + WhatsAppHeader;
                        System.Diagnostics.Process.Start(sURL);
                        mobileCount++;
                    }
                    // With no usable number, the link carries only the text and WhatsApp Web asks
                    // the user to pick a chat.
                    if (mobileCount==0)
                    {
                        sURL = "https://web.whatsapp.com/send/?app_absent=1&text=" + WhatsAppHeader;
                        System.Diagnostics.Process.Start(sURL);
                    }
                }
                else
                {
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                return sendSms;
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
        /// The result of sendWhatsup is not used here.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            sendWhatsup();
        }

        /// <summary>
        /// Sends the fixed dispatch template through the account layer's WhatsApp call for each
        /// ticked invoice whose account has a WhatsApp number. Returns false when the loop finishes
        /// and true when nothing is ticked or an error occurs.
        /// </summary>
        public bool sendWhatsup()
        {
            try
            {

                bool sendSms = false;
                int cnt = dataGridView1.Rows.Count;
                string invoiceList = "";
                int recordCount = 0;

                for (int i = 0; i < cnt; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long invId = 0;
                        invId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        // Builds a comma list of invoice ids; ids 12 and 15 give "12,15," and the
                        // trailing comma is cut below to "12,15".
                        invoiceList = invoiceList + invId.ToString() + ",";
                        recordCount++;
                    }
                }

                if (recordCount > 0)
                {
                    invoiceList = invoiceList.Substring(0, invoiceList.Length - 1);
                }
                else
                {
                    invoiceList = ""; 
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }

                List<ABM6_Account.Account> lAccItem = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> lInvItemList = new List<ABM6_Invoice.Defination.Invoice>();

                if (invoiceList != "")
                {
                    // The call returns the invoices and fills lAccItem by reference; lAccItem[i]
                    // is read as the account of invoice i, so it needs at least as many entries as
                    // the invoice list.
                    lInvItemList = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref lAccItem, invoiceList);
                    for (int i = 0; i < lInvItemList.Count; i++)
                    {
                        SmsVariable clsVariable = new SmsVariable();

                        clsVariable.Prefix = lInvItemList[i].Prefix__IM_Prefix;
                        clsVariable.InvNo = lInvItemList[i].InvNo__IM_InvNo;
                        clsVariable.InvoiceNo = lInvItemList[i].InvoiceNumber__IM_InvoiceNo;
                        clsVariable.InvDate = lInvItemList[i].Date__IM_Date;
                        clsVariable.LrNo = lInvItemList[i].LRNo__IM_LRNo;
                        clsVariable.LrDate = lInvItemList[i].LRDate__IM_LRDate;
                        clsVariable.Amount = lInvItemList[i].BillAmt__IM_BillAmt;
                        clsVariable.TransportName = lInvItemList[i].TransportName__IM_Transport;
                        clsVariable.CustName = lInvItemList[i].CustName;

                        clsVariable.AgentName = lInvItemList[i].AgentName;

                        // Invoices whose account has no WhatsApp number are skipped silently, with
                        // no message.
                        if (lAccItem[i].WhatsappNo__AM_WhatsappNo != null && lAccItem[i].WhatsappNo__AM_WhatsappNo.ToString() != "")
                        {
                            // The @ tokens are placeholders that Create_Message_Invoice fills from
                            // clsVariable.
                            string msgDesc = "Dear @CustName ,Your material is dispatched by @trana transport on @LRDate. The L.R.No is @L.R.No. Your bill no @Invno.";
                            string customerMobileno = lAccItem[i].WhatsappNo__AM_WhatsappNo.ToString();
                            string currentInvoiceNumber = sms.Create_Message_Invoice(msgDesc, Program.CmpName, clsVariable);


                            // Each invoice gets its own call, so a customer with several ticked
                            // invoices receives several messages.
                            Program.ObjAccountDL.callWhatsAPP_api(customerMobileno, currentInvoiceNumber, "", "");
                        }
                    }

                }
                return sendSms;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }


        private void cmbMSME_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same FilterFlag gate as the other filter combos.
            if (FilterFlag == "T")
                Fill_InviceGridView();
        }

        #region GUI Code
       

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only during an explicit dispose, not from a finalizer, and
            // only when it was created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion


        #endregion
    }
}
