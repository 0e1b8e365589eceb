/*
 * Sends invoice notices for the rows ticked in dataGridView1, either as gateway SMS or as WhatsApp
 * web links, and also lets the user manually clear or unclear a bill. btnSMSSeviceNew_Click takes
 * the customer id of the first ticked row and opens the frmsmsNew dialog. It then stores the
 * dialog's account in the shared field objAcc. Depending on ReturnSMSType, it either calls sendSMS
 * once per chosen template for the customer, agent and self groups, or hands all templates to
 * sendSMS_WhatsApp. sendSMS reads invoices and accounts for the ticked IM_Id values and calls
 * Send_Message for every filled mobile field; each successful send is logged to a CSV file in
 * SMS\Outbox. Both send methods return true to tell the caller to stop sending, and
 * sendSMS_WhatsApp reads objAcc, so the dialog must run before it.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Diagnostics;
using System.Collections.Generic;

using System.IO;
using System.Drawing;

using LorraTor;
using ABM6_Invoice;
using ABM6_Account;
using ABM6_Item;
using ABM6_Quote.Defination;
using IxveRix.Defination;


using ABM6_Invoice.Defination;
using Weldano;
using System.Data.SqlClient;
using ABM6_Challan.Defination;


namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceGroceryList : Form
    {
        /// <summary>
        /// Returns true when the caller should stop: nothing is ticked, an account has no mobile
        /// number, or an exception was caught. It returns false after all messages for the ticked
        /// invoices have been handed to Send_Message. Any strFlag other than "C", including "S",
        /// reads by agent.
        /// </summary>
        public bool sendSMS(string SMSDesc, string strFlag)
        {
            try
            {
                bool ReturnRet = false;

                int cnt = dataGridView1.Rows.Count;
                string sIds = "";
                int Cnt = 0;

                for (int i = 0; i < cnt; i++)
                {
                    // Column 0 holds the tick value; Convert.ToBoolean gives false for a null
                    // cell, so an unset box counts as not ticked.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long Id = 0;
                        Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        // Builds a comma list of invoice ids, e.g. ticked ids 12 and 15 give
                        // "12,15," before the trailing comma is cut.
                        sIds = sIds + Id.ToString() + ",";
                        Cnt = Cnt + 1;

                    }
                }

                if (Cnt > 0)
                {
                    // Cnt is above zero here, so sIds ends with a comma; "12,15," becomes "12,15".
                    sIds = sIds.Substring(0, sIds.Length - 1);
                }
                else
                {
                    sIds = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // Returning true makes the button handler stop before trying the next
                    // template.
                    return true;
                }

                List<ABM6_Account.Account> objColAcc = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> objColInvce = new List<ABM6_Invoice.Defination.Invoice>();

                if (sIds != "")
                {
                    if (strFlag == "C")
                        objColInvce = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref objColAcc, sIds);
                    else
                        objColInvce = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref objColAcc, sIds);

                    // objColInvce[i] is paired with objColAcc[i], so the read call must fill both
                    // lists in the same order and to the same length.
                    for (int i = 0; i < objColInvce.Count; i++)
                    {
                        // Number joins all five mobile fields only to test whether any is filled;
                        // the joined text is never sent, because the sends below set Number again
                        // field by field.
                        String Number = "";
                        if (objColAcc[i].AccDetails.CtMob1__AD_CtMob1 != null && objColAcc[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            Number = objColAcc[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }

                        if (objColAcc[i].AccDetails.CtMob2__AD_CtMob2 != null && objColAcc[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            Number += objColAcc[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                        }

                        if (objColAcc[i].AccDetails.CtMob3__AD_CtMob3 != null && objColAcc[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            Number += objColAcc[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                        }

                        if (objColAcc[i].AccDetails.CtMob4__AD_CtMob4 != null && objColAcc[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            Number += objColAcc[i].AccDetails.CtMob4__AD_CtMob4.ToString();
                        }

                        if (objColAcc[i].AccDetails.CtMob5__AD_CtMob5 != null && objColAcc[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            Number += objColAcc[i].AccDetails.CtMob5__AD_CtMob5.ToString();
                        }

                        // An account with no mobile at all stops the whole run, so later invoices
                        // are skipped and the caller also stops its remaining templates.
                        if (Number == "")
                        {
                            MessageBox.Show("Enter  Number First");
                            ReturnRet = true;
                            return true;
                        }


                        // One SmsVariable per invoice holds the values the message template fills
                        // in, and it is reused for every mobile of that account.
                        SmsVariable smsval = new SmsVariable();

                        smsval.Prefix = objColInvce[i].Prefix__IM_Prefix;
                        smsval.InvNo = objColInvce[i].InvNo__IM_InvNo;
                        smsval.InvoiceNo = objColInvce[i].InvoiceNumber__IM_InvoiceNo;
                        smsval.InvDate = objColInvce[i].Date__IM_Date;
                        smsval.LrNo = objColInvce[i].LRNo__IM_LRNo;
                        smsval.LrDate = objColInvce[i].LRDate__IM_LRDate;
                        smsval.Amount = objColInvce[i].BillAmt__IM_BillAmt;
                        smsval.TransportName = objColInvce[i].TransportName__IM_Transport;
                        smsval.CustName = objColInvce[i].CustName;
                        smsval.AgentName = objColInvce[i].AgentName;

                        // Each filled mobile gets its own send, so an account with Mob1 and Mob3
                        // filled receives two messages and may get two outbox lines.
                        if (objColAcc[i].AccDetails.CtMob1__AD_CtMob1 != null && objColAcc[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            Number = objColAcc[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                            Send_Message(SMSDesc, Number, objColInvce[i].InvNo__IM_InvNo.ToString(), smsval);
                        }

                        if (objColAcc[i].AccDetails.CtMob2__AD_CtMob2 != null && objColAcc[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            Number = objColAcc[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                            Send_Message(SMSDesc, Number, objColInvce[i].InvNo__IM_InvNo.ToString(), smsval);
                        }

                        if (objColAcc[i].AccDetails.CtMob3__AD_CtMob3 != null && objColAcc[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            Number = objColAcc[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                            Send_Message(SMSDesc, Number, objColInvce[i].InvNo__IM_InvNo.ToString(), smsval);
                        }

                        if (objColAcc[i].AccDetails.CtMob4__AD_CtMob4 != null && objColAcc[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            Number = objColAcc[i].AccDetails.CtMob4__AD_CtMob4.ToString();
                            Send_Message(SMSDesc, Number, objColInvce[i].InvNo__IM_InvNo.ToString(), smsval);
                        }

                        if (objColAcc[i].AccDetails.CtMob5__AD_CtMob5 != null && objColAcc[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            Number = objColAcc[i].AccDetails.CtMob5__AD_CtMob5.ToString();
                            Send_Message(SMSDesc, Number, objColInvce[i].InvNo__IM_InvNo.ToString(), smsval);
                        }

                    }

                }

                return ReturnRet;
            }
            catch (Exception Ex)
            {
                // The log text has the form "Err ~ <form name> ~  sendSMS()  :   <message> Source
                // : <source>", and the same text is both shown and written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " +
                                    MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message
                                    + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

                return true;
            }
        }

        /// <summary>
        /// Builds the text from the template Desc, the company name and the invoice values, and
        /// sends it through the gateway with the stored SMS user id and password. Only an "OK"
        /// reply is recorded in the outbox; any other reply leaves no trace and nothing is reported
        /// to the caller.
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo, SmsVariable clsVariable)
        {
            String Message = Weldano.sms.Create_Message_Invoice(Desc, Program.CmpName, clsVariable);

            string strReturn = "";
            strReturn = Weldano.sms.SendSMS_GateWay_New(Number, Message, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);

            if (strReturn == "OK")
            {
                string SMSDir = AppDomain.CurrentDomain.BaseDirectory;

                // SMS is created before SMS\Outbox, so both folders exist before the file is
                // opened.
                if (!Directory.Exists(SMSDir + "\\SMS"))
                {
                    Directory.CreateDirectory(SMSDir + "\\SMS");
                }
                if (!Directory.Exists(SMSDir + "\\SMS\\Outbox"))
                {
                    Directory.CreateDirectory(SMSDir + "\\SMS\\Outbox");
                }

                // The name follows yyyyMMdd_HHmmss. With company code 3 and invoice 105 the file
                // is "3_yyyyMMdd_HHmmss_105.csv". Two sends for the same invoice in the same
                // second share a name, and FileMode.Append adds each send's line to that file.
                String filename = String.Concat(DateTime.Now.Date.Year, DateTime.Now.Date.Month.ToString("00"), DateTime.Now.Date.Day.ToString("00"), "_", DateTime.Now.Hour.ToString("00"), DateTime.Now.Minute.ToString("00"), DateTime.Now.Second.ToString("00"));
                string opFile = SMSDir + "SMS\\Outbox\\" + Program.CmpCode.ToString() + "_" + filename + "_" + InvNo + ".csv";

                // FileMode.Append creates the file if it is missing and otherwise writes after its
                // current end.
                FileStream fsMsg = new FileStream(opFile, FileMode.Append, FileAccess.Write);
                StreamWriter oSWMsg = new StreamWriter(fsMsg);

                // The outbox line stores the number and the message text that was sent.
                string oMsg = Number + "," + Message;
                oSWMsg.WriteLine(oMsg);

                // Closing the StreamWriter flushes the line and also closes the FileStream
                // underneath it.
                oSWMsg.Close();
            }
        }

        /// <summary>
        /// Opens the message dialog for the first ticked row's customer, then either sends SMS for
        /// each chosen template or passes the templates to sendSMS_WhatsApp. The dialog is disposed
        /// in finally on every path, including early returns.
        /// </summary>
        private void btnSMSSeviceNew_Click(object sender, EventArgs e)
        {
            Forms.Invoice.frmsmsNew objSMS = null;
            try
            {
                DataGridViewRow dgr = new DataGridViewRow();
                dgr = dataGridView1.CurrentRow;
                intRow = dgr.Index;

                // A current row without an IM_Id ends the click before the dialog opens.
                if (dataGridView1["IM_Id", intRow].Value == null) { return; }

                objSMS = new Forms.Invoice.frmsmsNew();

                bool ReturnRet = false;

                long intcomm = 0;

                long vCustId = 0;

                // intcomm stays 0, so the loop stops at the first ticked row; if no row is ticked,
                // CustId stays 0. The loop leaves out the last grid row.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (intcomm == 0)
                        {
                            vCustId = long.Parse(dataGridView1["IM_CustId", i].Value.ToString());
                            break;
                        }
                    }
                }
                objSMS.CustId = vCustId;
                objSMS.ShowDialog();


                // objAcc is the shared field that sendSMS_WhatsApp reads for the mobile numbers
                // and their check flags.
                objAcc = objSMS.ObjAcc;

                // A ReturnSMSType of 1 means gateway SMS; any other value takes the WhatsApp path.
                if (1 == objSMS.ReturnSMSType)
                {
                    String[] strItems = objSMS.Item;
                    String[] strItemS = objSMS.ItemS;
                    String[] strItemA = objSMS.ItemA;

                    string[] strSMSDescription = objSMS.SMSDescription;
                    string[] strSMSDescriptionSelf = objSMS.SMSDescriptionSelf;
                    string[] Str_Agntsms = objSMS.SMSAgentDescriptionAgent;


                    if (strItems != null)
                    {
                        if (strItems.Length > 0)
                        {
                            for (int i = 0; i < strItems.Length; i++)
                            {
                                // Index i pairs Item with SMSDescription, so SMSDescription needs
                                // at least as many entries as Item.
                                ReturnRet = sendSMS(strSMSDescription[i], "C");
                                if (ReturnRet == true) { return; }
                            }
                        }
                    }
                    // Groups are sent in this order: customer templates, then agent templates,
                    // then self templates; a true result at any point ends the click without the
                    // final "OK".
                    if (strItemA != null)
                    {
                        if (strItemA.Length > 0)
                        {
                            for (int j = 0; j < strItemA.Length; j++)
                            {
                                ReturnRet = sendSMS(Str_Agntsms[j], "A");
                                if (ReturnRet == true) { return; }
                            }
                        }
                    }

                    if (strItemS != null)
                    {
                        if (strItemS.Length > 0)
                        {
                            for (int j = 0; j < strItemS.Length; j++)
                            {
                                // Self templates use flag "S", which sendSMS reads by agent, the
                                // same as "A".
                                ReturnRet = sendSMS(strSMSDescriptionSelf[j], "S");
                                if (ReturnRet == true) { return; }
                            }
                        }
                    }


                    // This message appears only when every sendSMS call returned false.
                    MessageBox.Show("OK");
                }
                else
                {
                    String[] strItems = objSMS.Item;
                    string[] strSMSDescription = objSMS.SMSDescription;

                    // Only the template array is checked here; the Item array becomes itemType,
                    // whose first entry is used as the message heading.
                    if (strSMSDescription != null)
                    {
                        if (strSMSDescription.Length > 0)
                        {
                            ReturnRet = sendSMS_WhatsApp(strSMSDescription, strItems,"C");
                            if (ReturnRet == true) { return; }
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " +
                                    MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message
                                    + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally
            {
                if (objSMS != null) { objSMS.Dispose(); }
            }
        }

        /// <summary>
        /// While FilterFlag is not "T", changing this combo does not reload the grid.
        /// </summary>
        private void cmbLocalOutStation_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

        private void cmbRegisterd_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

        private void chkEmail_CheckedChanged(object sender, EventArgs e)
        {
            if (chkEmail.Checked)
            {
                // The button text doubles as the mode label; in "&Print", the ampersand makes P
                // the Alt-key mnemonic.
                btnPrintNew.Text = "E-Mail";
            }
            else
            {
                btnPrintNew.Text = "&Print";
            }
        }

        private void label5_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Toggles the manual clear state of the current bill through ManualClear_GenerateComm: 1
        /// clears it and 0 unclears it. The grid is then refreshed and GvId is reset.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.CurrentRow == null) { return; }

                // The current row is used only when it is not the grid's last row; selecting the
                // last row does nothing.
                if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                {
                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                else
                {
                    return;
                }

                // Colours are compared by their ToString text, so only a cell whose colour was set
                // as the named LightYellow matches. An ARGB colour of the same shade gives
                // different text and is not blocked.
                if (dataGridView1[3, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {

                    MessageBox.Show("You can not Clear this Record.");
                    return;
                }

                int iStatus = 0;

                // AgentCommId holds the status; an empty cell leaves it at 0, which leads to the
                // clear path.
                if (dataGridView1["AgentCommId", intRow].Value != null && dataGridView1["AgentCommId", intRow].Value.ToString() != "")
                {
                    iStatus = Convert.ToInt32(dataGridView1["AgentCommId", intRow].Value.ToString());
                }

                // Status 2 or higher blocks any change, status 1 offers unclear, and status 0
                // offers clear.
                if (iStatus > 1)
                {
                    MessageBox.Show("This bill is already Clear");
                    return;
                }

                if (iStatus == 1)
                {
                    switch (MessageBox.Show("Record is Already  Cleared..Are You sure want to Unclear this Record?", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {

                        case DialogResult.Yes:

                            if (GvId > 0)
                            {
                                // Passing 0 turns a cleared bill back to uncleared.
                                Program.ObjInvoiceDL.ManualClear_GenerateComm(GvId, 0);
                                LogMessage = "Bill UnClear Successfully.";
                                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                Program.oGlobal.objLog.WriteLog(LogMessage);
                            }

                            break;

                        case DialogResult.No:
                            // A No answer is only logged, but Update_FillGV still runs after the
                            // switch.
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~ " + "  User selected No to delete the record.");
                            break;

                    }


                }
                else
                {
                    switch (MessageBox.Show("Are You sure want to Clear this Record", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:

                            if (GvId > 0)
                            {
                                // Passing 1 marks the bill cleared.
                                Program.ObjInvoiceDL.ManualClear_GenerateComm(GvId, 1);
                                LogMessage = "Bill  Clear Successfully.";
                                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                Program.oGlobal.objLog.WriteLog(LogMessage);
                            }

                            break;

                        case DialogResult.No:
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~ " + "  User selected No to delete the record.");
                            break;

                    }
                }

                // The grid is reloaded after any answer, so the status and colour shown come from
                // the data again.
                Update_FillGV();
                GvId = 0;

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " +
                                    MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message
                                    + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds one WhatsApp text from all ticked rows of a single customer and opens a send link
        /// for each checked mobile of objAcc. It returns true when nothing is ticked or an
        /// exception was caught. For rows of mixed customers it returns false after the message.
        /// </summary>
        public bool sendSMS_WhatsApp(string[] SMSDescription, string[] itemType,string strFlag)
        {
            try
            {

                string sdesc = "";

                string sIds = "";

                bool ReturnRet = false;

                int cnt = dataGridView1.Rows.Count;
                int Cnt = 0;
                string Cust = "";
                for (int i = 0; i < cnt; i++)
                {
                    // Values come straight from the grid cells; unlike sendSMS, nothing is read
                    // from the database.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (Cust == "")
                        {
                            Cust = dataGridView1["IM_CustId", i].Value.ToString();
                        }
                        // The first ticked row sets the customer; a later ticked row with another
                        // IM_CustId ends the method before any link is opened.
                        if (Cust != dataGridView1["IM_CustId", i].Value.ToString())
                        {
                            MessageBox.Show("Please Select Same Custmoers Bill For Send To Whatsapp ", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return ReturnRet;

                        }

                        SmsVariable smsval = new SmsVariable();

                        // Optional columns are read only if the grid has them; otherwise those
                        // SmsVariable fields keep their defaults.
                        if (dataGridView1.Columns.Contains("IM_InvoiceNo"))
                        {
                            smsval.InvoiceNo = dataGridView1["IM_InvoiceNo", i].Value.ToString();
                        }
                        if (dataGridView1.Columns.Contains("IM_CustRefNo"))
                        {
                            smsval.CustRefNo = dataGridView1["IM_CustRefNo", i].Value.ToString();
                        }

                        // Date, LR, amount and transport cells are required; a null or unparsable
                        // value throws and ends in the catch block, which returns true.
                        smsval.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());
                        smsval.LrNo = dataGridView1["IM_LRNo", i].Value.ToString();
                        smsval.LrDate = Convert.ToDateTime(dataGridView1["IM_LRDate", i].Value.ToString());
                        smsval.Amount = Convert.ToDouble(dataGridView1["IM_BillAmt", i].Value.ToString());
                        smsval.TransportName = dataGridView1["IM_Transport", i].Value.ToString();

                        if (dataGridView1.Columns.Contains("CustName"))
                        {
                            smsval.CustName = dataGridView1["CustName", i].Value.ToString();
                        }

                        if (dataGridView1.Columns.Contains("SuppName"))
                        {
                            smsval.SuppName = dataGridView1["SuppName", i].Value.ToString();
                        }

                        if (dataGridView1.Columns.Contains("AgentName"))
                        {
                            smsval.AgentName = dataGridView1["AgentName", i].Value.ToString();
                        }

                        // Each row uses the first template and, if present, the second; entries
                        // after the second are ignored. Two ticked rows with two templates give
                        // four blocks, each followed by a blank line.
                        sdesc = SMSDescription[0];

                        sIds += Weldano.sms.Create_Message_Invoice_Whatsapp(sdesc, Program.CmpName, smsval);
                        sIds = sIds + System.Environment.NewLine + System.Environment.NewLine;
                      
                        if (SMSDescription.Length > 1)
                        {
                            sdesc = SMSDescription[1];

                            sIds += Weldano.sms.Create_Message_Invoice_Whatsapp(sdesc, Program.CmpName, smsval);
                            sIds = sIds + System.Environment.NewLine + System.Environment.NewLine;

                        }

                        Cnt = Cnt + 1;
                    }
                }

                if (Cnt > 0)
                {
                    string FnName = "";

                    // The heading is wrapped in asterisks, which WhatsApp shows in bold.
                    FnName = "*" + itemType[0] + "*";

                    FnName = FnName + System.Environment.NewLine + System.Environment.NewLine + sIds;

                    // The footer setting is read with "T" passed as the fallback argument. "T"
                    // adds the bold company name, "F" adds no footer, and any other text, such as
                    // "Main Branch", is added as "*Main Branch*".
                    string CompName = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "amicompanyfooter", "T"); 
                    CompName = "*" + CompName + "*";
                    if(CompName != "*F*")
                    FnName += (CompName == "*T*" ? "*" + Program.CmpName + "*" : CompName); 

                    // Only the line breaks are turned into %0a for the link; all other characters
                    // go into the text unchanged.
                    FnName = FnName.Replace("\r\n", "%0a");

                    string url = "";

                    int i = 0;

                    // Only mobiles 1 to 3 are used, each one only when its check flag is 'T' and
                    // its number is not empty. The number is prefixed with 91, and each one opens
                    // its own link through the default handler.
                    if (objAcc.AccDetails.CtChk1__AD_CtChk1 == 'T' && objAcc.AccDetails.CtMob1__AD_CtMob1 != "")
                    {
                        url = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob1__AD_CtMob1 + "&text=" + FnName;
                        System.Diagnostics.Process.Start(url);
                        i++;
                    }
                    if (objAcc.AccDetails.CtChk2__AD_CtChk2 == 'T' && objAcc.AccDetails.CtMob2__AD_CtMob2 != "")
                    {
                        url = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob2__AD_CtMob2 + "&text=" + FnName;
                        System.Diagnostics.Process.Start(url);
                        i++;
                    }


                    if (objAcc.AccDetails.CtChk3__AD_CtChk3 == 'T' && objAcc.AccDetails.CtMob3__AD_CtMob3 != "")
                    {
                        url = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob3__AD_CtMob3 + "&text=" + FnName;
                        System.Diagnostics.Process.Start(url);
                        i++;
                    }

                    // With no checked number, a link with text only is opened, so the recipient is
                    // picked in the browser.
                    if (i == 0)
                    {
                        url = "https://web.whatsapp.com/send/?app_absent=1&text=" + FnName;
                        System.Diagnostics.Process.Start(url);
                    }


                }
                else
                {
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return true;
                }
                return ReturnRet;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " +
                                    MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message
                                    + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

                return true;
            }
        }

        /// <summary>
        /// Disposes the designer's component container when called from Dispose rather than a
        /// finalizer, then lets Form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
