/*
 * Drives the actions of an invoice list grid whose first column holds a checkbox and whose IM_Id
 * column holds each invoice's key: sending SMS for the checked invoices, marking a challan
 * received, updating or generating agent commission, printing two kinds of report, and filtering
 * through a search box. For SMS, the button handler opens a template dialog and calls sendSMS once
 * per chosen template, first for customers and then for agents. sendSMS loads the accounts and
 * calls Send_Message for each filled mobile field, and refusals come back through the shared
 * strSMSError field. Most actions clear the checkboxes when done, and every handler with a try
 * block shows and logs any exception instead of letting it escape.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using ABM_6;
using Weldano;
using ABM6_Invoice.Defination;
using System.IO;
namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceGARRERELList : Form
    {
        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
            }
            catch (Exception ErrorObject)
            {
                // The text has the form "Err ~ <form name> ~  <method>()  :   <message> Source :
                // <source>", and GetCurrentMethod names the handler that caught the error. The
                // same pattern closes every handler below. MessageBox.Show is modal, so the log
                // line is written only after the user dismisses the box.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo
                    .GetCurrentMethod()
                    .Name + "()  :   " + ErrorObject.Message + " Source : " + ErrorObject.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Re-reads the grid when the selection in cmbCashCredit changes, but only while FilterFlag
        /// is "T". With any other value the selection is kept and the grid is left as it is.
        /// </summary>
        private void cmbCashCredit_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }

            }
            catch (Exception ErrorObject)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo
                    .GetCurrentMethod()
                    .Name + "()  :   " + ErrorObject.Message + " Source : " + ErrorObject.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// strFlag "C" loads the selected invoices' customer accounts, and any other value loads
        /// their agent accounts. SMSDesc is the message template passed on to Send_Message. A
        /// message the gateway refused is shown once, and true is returned so the caller stops.
        /// </summary>
        public bool sendSMS(string SMSDesc, string strFlag)
        {
            try
            {
                // Stays false unless the missing-number branch sets it, and that branch returns at
                // once, so the final return f yields false.
                bool f = false;
                strSMSError = "";
                // Rows.Count covers every grid row. Convert.ToBoolean turns a null checkbox cell,
                // and the 0 written by the clearing loops, into false, so such rows are skipped.
                Int32 Rows = dataGridView1.Rows.Count;
                string strIds = "";
                int t = 0;
                for (int i = 0; i < Rows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        Int64 Id = 0;
                        // A checked row whose IM_Id is null or not a whole number throws here. The
                        // catch then returns true, which stops the caller's template loop.
                        Id = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        strIds = strIds + Id.ToString() + ",";
                        t++;
                    }
                }
                // Example: checked ids 12 and 15 build "12,15," and the trailing comma is cut to
                // give "12,15". With nothing checked the user is told and true is returned, so
                // btnSMSSeviceNew_Click stops before any other template.
                if (t > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    strIds = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }


                // The data layer returns the invoices and fills ObjLEACC through the ref argument.
                // The loop below reads both lists with the same index, so ObjLEACC[i] must be the
                // account for ObjLE[i] and ObjLEACC must be at least as long as ObjLE.
                List<ABM6_Account.Account> ObjLEACC = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> ObjLE = new List<ABM6_Invoice.Defination.Invoice>();
                if (strIds != "")
                {
                    // Any flag other than "C", including the "A" sent by the button handler, takes
                    // the agent branch.
                    if (strFlag == "C")
                    {
                        ObjLE = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref ObjLEACC, strIds);
                    }
                    else
                    {
                        ObjLE = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref ObjLEACC, strIds);
                    }

                    // One iteration per invoice returned by the data layer, not per grid row.
                    for (int i = 0; i < ObjLE.Count; i++)
                    {
                        // This first pass only tests whether the account has any mobile at all.
                        // The filled fields are joined, so "111" and "222" give "111222", and that
                        // joined value is never sent. The second pass below overwrites Number with
                        // each field in turn.
                        string Number = "";
                        if (ObjLEACC[i].AccDetails.CtMob1__AD_CtMob1 != null && ObjLEACC[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            Number = ObjLEACC[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }

                        if (ObjLEACC[i].AccDetails.CtMob2__AD_CtMob2 != null && ObjLEACC[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            Number = Number + ObjLEACC[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                        }

                        if (ObjLEACC[i].AccDetails.CtMob3__AD_CtMob3 != null && ObjLEACC[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            Number = Number + ObjLEACC[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                        }

                        if (ObjLEACC[i].AccDetails.CtMob4__AD_CtMob4 != null && ObjLEACC[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            Number = Number + ObjLEACC[i].AccDetails.CtMob4__AD_CtMob4.ToString();
                        }
                        if (ObjLEACC[i].AccDetails.CtMob5__AD_CtMob5 != null && ObjLEACC[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            Number = Number + ObjLEACC[i].AccDetails.CtMob5__AD_CtMob5.ToString();
                        }
                        // An account with no mobile in any of the five fields ends the whole run.
                        // Invoices earlier in the list have already been sent, while later
                        // invoices and later templates are not sent, because true makes the caller
                        // return.
                        if (Number == "")
                        {
                            MessageBox.Show("Enter  Number First");
                            f = true;
                            return true;
                        }
                        // One set of invoice values is built per invoice and shared by every
                        // mobile of that account, so each of its numbers receives the same
                        // filled-in text.
                        Weldano.SmsVariable clsVariable = new Weldano.SmsVariable();
                        clsVariable.Prefix = ObjLE[i].Prefix__IM_Prefix;
                        clsVariable.InvNo = ObjLE[i].InvNo__IM_InvNo;
                        clsVariable.InvoiceNo = ObjLE[i].InvoiceNumber__IM_InvoiceNo;
                        clsVariable.InvDate = ObjLE[i].Date__IM_Date;
                        clsVariable.LrNo = ObjLE[i].LRNo__IM_LRNo;
                        clsVariable.LrDate = ObjLE[i].LRDate__IM_LRDate;
                        clsVariable.Amount = ObjLE[i].BillAmt__IM_BillAmt;
                        clsVariable.TransportName = ObjLE[i].TransportName__IM_Transport;
                        clsVariable.CustName = ObjLE[i].CustName;
                        clsVariable.AgentName = ObjLE[i].AgentName;
                        // Each non-empty field is sent separately, in field order 1 to 5. An
                        // account with three filled fields produces three Send_Message calls and,
                        // when all succeed, three outbox lines.
                        if (ObjLEACC[i].AccDetails.CtMob1__AD_CtMob1 != null && ObjLEACC[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            Number = ObjLEACC[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                            Send_Message(SMSDesc, Number, ObjLE[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }

                        if (ObjLEACC[i].AccDetails.CtMob2__AD_CtMob2 != null && ObjLEACC[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            Number = ObjLEACC[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                            Send_Message(SMSDesc, Number, ObjLE[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }

                        if (ObjLEACC[i].AccDetails.CtMob3__AD_CtMob3 != null && ObjLEACC[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            Number = ObjLEACC[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                            Send_Message(SMSDesc, Number, ObjLE[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }

                        if (ObjLEACC[i].AccDetails.CtMob4__AD_CtMob4 != null && ObjLEACC[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            Number = ObjLEACC[i].AccDetails.CtMob4__AD_CtMob4.ToString();
                            Send_Message(SMSDesc, Number, ObjLE[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (ObjLEACC[i].AccDetails.CtMob5__AD_CtMob5 != null && ObjLEACC[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            Number = ObjLEACC[i].AccDetails.CtMob5__AD_CtMob5.ToString();
                            Send_Message(SMSDesc, Number, ObjLE[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                    }
                }

                // Send_Message overwrites strSMSError on each refusal, so when several numbers
                // fail only the last refusal is shown. Sends that were accepted are not undone.
                if (strSMSError != "")
                {
                    MessageBox.Show(strSMSError);
                    return true;
                }
                // Reached only when every send was accepted, and false lets the caller go on to
                // the next template.
                return f;
            }
            catch (Exception ErrorObject)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo
                    .GetCurrentMethod()
                    .Name + "()  :   " + ErrorObject.Message + " Source : " + ErrorObject.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning true on any exception makes the caller stop, just as a refusal would.
                return true;
            }
        }
        /// <summary>
        /// Builds the message text, sends it through the gateway, and records it only when the
        /// gateway answers exactly "OK". Any other reply is kept for sendSMS, which shows it
        /// once.
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo, Weldano.SmsVariable clsVariable)
        {
            // The template, the company name and the invoice values go to the library, which
            // returns the text that is actually sent.
            string tmp = Weldano.sms.Create_Message_Invoice(Desc, Program.CmpName, clsVariable);


            string SMSResult = "";

            // The gateway credentials come from the shared global settings, and the reply string
            // decides everything that follows.
            SMSResult = sms.SendSMS_GateWay_New(Number, tmp, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
            // The comparison is exact and case-sensitive, so a reply such as "ok" or "OK " counts
            // as a refusal and is stored in strSMSError.
            if (SMSResult == "OK")
            {
                string strAppDirectory;
                strAppDirectory = AppDomain.CurrentDomain.BaseDirectory;

                // Both folders are created under the application's base directory when missing,
                // SMS first and then SMS\Outbox inside it, so the file opened below has a folder
                // to go into.
                if (!Directory.Exists(strAppDirectory + "\\SMS"))
                {
                    Directory.CreateDirectory(strAppDirectory + "\\SMS");
                }
                if (!Directory.Exists(strAppDirectory + "\\SMS\\Outbox"))
                {
                    Directory.CreateDirectory(strAppDirectory + "\\SMS\\Outbox");
                }

                string strFName, strFile;

                // The stamp is the four-digit year, then the two-digit month and day, an
                // underscore, and then the two-digit hour, minute and second, so files sort by
                // time when listed by name.
                strFName = DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");

                // The file name joins the company code, the time stamp and the invoice number, so
                // sends for different invoices in the same second go to different files.
                strFile = strAppDirectory + "SMS\\Outbox\\" + Program.CmpCode.ToString() + "_" + strFName + "_" + InvNo + ".csv";

                // FileMode.Append adds to an existing file. Two sends for the same invoice within
                // the same second, such as several mobiles of one account, therefore share one
                // file with one line each.
                FileStream objFileStream = new FileStream(strFile, FileMode.Append, FileAccess.Write);

                StreamWriter writefile = new StreamWriter(objFileStream);
                // Each send writes one line: the number, a comma, then the template text as
                // passed in, not the filled-in message.
                Desc = Number + "," + Desc;
                writefile.WriteLine(Desc);
                writefile.Close();
            }
            else
            {
                // The refusal text keeps the number and the gateway's reply, and nothing is
                // written to the outbox for a refused send.
                strSMSError = "SMS Not Sent to " + Number + " : " + SMSResult;
            }
        }
        /// <summary>
        /// Shared between sendSMS and Send_Message. sendSMS clears it at the start of each pass and
        /// checks it at the end, and Send_Message sets it on each refusal.
        /// </summary>
        private string strSMSError = "";

        /// <summary>
        /// Sends SMS for all checked invoices, running one full sendSMS pass per template chosen in
        /// the frmsms dialog. Customer templates run first, then agent templates, and the first
        /// pass that returns true ends the handler without the final "OK".
        /// </summary>
        private void btnSMSSeviceNew_Click(object sender, EventArgs e)
        {

            try
            {
                DataGridViewRow Dtgv = new DataGridViewRow();
                Dtgv = dataGridView1.CurrentRow;
                intRow = Dtgv.Index;
                // A current row with no IM_Id ends the handler before the dialog opens. The
                // current row only gates the action, because the invoices sent are the checked
                // ones.
                if (dataGridView1["IM_Id", intRow].Value == null)
                {
                    return;
                }

                frmsms frmSMS = new frmsms();
                bool f = false;
                // ShowDialog blocks until frmsms closes, so its arrays are read only afterwards. A
                // null array means no template of that kind was chosen.
                frmSMS.ShowDialog();
                string[] Item = frmSMS.Item;
                string[] Itemm = frmSMS.SMSDescription;
                string[] ItemA = frmSMS.ItemA;
                string[] ItemAA = frmSMS.SMSAgentDescriptionAgent;
                if (Item != null)
                {
                    if (Item.Length > 0)
                    {
                        int i;
                        // Item only sets the count, and the template text comes from
                        // SMSDescription at the same index, so that array must be at least as long
                        // as Item. Example: two customer templates mean two passes, each sending
                        // to every mobile of every checked invoice's customer.
                        for (i = 0; i < Item.Length; i++)
                        {
                            f = sendSMS(Itemm[i], "C");
                            if (f)
                                return;
                        }

                    }
                }
                if (ItemA != null)
                {
                    if (ItemA.Length > 0)
                    {
                        int i;
                        // ItemA likewise sets the count for SMSAgentDescriptionAgent, and "A"
                        // makes sendSMS load agent accounts.
                        for (i = 0; i < ItemA.Length; i++)
                        {
                            f = sendSMS(ItemAA[i], "A");
                            if (f)
                                return;
                        }

                    }
                }
                // Shown only when every pass returned false, that is, when every send was
                // accepted.
                MessageBox.Show("OK");
            }
            catch (Exception ErrorObject)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo
                    .GetCurrentMethod()
                    .Name + "()  :   " + ErrorObject.Message + " Source : " + ErrorObject.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Follows the same rule as cmbCashCredit: the grid is refilled only while FilterFlag is
        /// "T".
        /// </summary>
        private void cmbyesno_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }

            }
            catch (Exception ErrorObject)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo
                    .GetCurrentMethod()
                    .Name + "()  :   " + ErrorObject.Message + " Source : " + ErrorObject.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes the IM_RcvdChallan value of one invoice back through Update_challan_RcvdFlag and
        /// then refreshes the grid. CurrentRowFlag decides which invoice is used: with "T" the
        /// single checked row supplies GvId, and otherwise the current row does.
        /// </summary>
        private void btnRCVD_Click(object sender, EventArgs e)
        {
            try
            {
                int TotalCnt = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref TotalCnt, ref GvId);
                    // Zero checked rows, or more than one, is refused. All checkboxes are then
                    // cleared so the user starts the selection again, and focus returns to the
                    // checkbox cell of the current row.
                    if (TotalCnt > 1 || TotalCnt == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    // Without a current row there is nothing to update. The last grid row, index
                    // Rows.Count - 1, is also refused, so a grid of 5 rows accepts current rows 0
                    // to 3 only.
                    if (dataGridView1.CurrentRow == null) { return; }
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = Int64.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else { return; }
                }
                // The flag is read from the grid as it stands and passed on unchanged to the data
                // layer.
                string RcvdFlag = dataGridView1["IM_RcvdChallan", intRow].Value.ToString();
                Program.ObjInvoiceDL.Update_challan_RcvdFlag(GvId, RcvdFlag);
                MessageBox.Show("Record Update Successfully");
                // GvId is reset to 0 after the refresh so the next click starts without this
                // invoice's id.
                Update_FillGV();
                GvId = 0;
            }
            catch (Exception ErrorObject)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo
                    .GetCurrentMethod()
                    .Name + "()  :   " + ErrorObject.Message + " Source : " + ErrorObject.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lets the invoice number box take digits, backspace and at most one hyphen. Example: "12"
        /// accepts "-" to become "12-", and after that any further "-" is dropped because the text
        /// already contains one.
        /// </summary>
        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Once a hyphen is present only digits and backspace pass, and setting Handled to
                // true discards the key.
                if (txtInvoiceNo.Text.Contains("-"))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back && e.KeyChar != '-')
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception ErrorObject)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo
                    .GetCurrentMethod()
                    .Name + "()  :   " + ErrorObject.Message + " Source : " + ErrorObject.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Assigns the tooltip text each time the pointer rests on BtnUpAComm.
        /// </summary>
        private void BtnUpAComm_MouseHover(object sender, EventArgs e)
        {
            try
            {
                DescTip.SetToolTip(BtnUpAComm, "Update agent Comm.");
            }
            catch (Exception ErrorObject)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo
                    .GetCurrentMethod()
                    .Name + "()  :   " + ErrorObject.Message + " Source : " + ErrorObject.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes the percentage in txtAgnetCommPer to every checked invoice through
        /// Update_AgentComm after a Yes/No confirmation. It then copies the same text into the grid
        /// so the grid matches without a reload.
        /// </summary>
        private void BtnUpAComm_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow Dtgv = new DataGridViewRow();
                Dtgv = dataGridView1.CurrentRow;
                intRow = Dtgv.Index;
                // Only an empty box is refused here, so "0" passes and sets the commission to
                // zero.
                if (txtAgnetCommPer.Text == "")
                {
                    MessageBox.Show("Add to Per First.");
                    txtAgnetCommPer.Focus();
                    return;
                }
                string strIds = "";
                int t = 0;
                // This overload returns the checked ids as one string and their count through t. A
                // count of zero or less stops before the confirmation.
                strIds = Get_Selected_Invoices(ref t);
                if (t <= 0)
                {
                    MessageBox.Show("Please select any records You want update Agent Comm", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                DialogResult result = MessageBox.Show("Are You sure want to update Agent Comm for selected Record", "Confirmation Update Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (result)
                {
                    case DialogResult.Yes:
                        double ComPer = 0;
                        // Text that is not a number, such as "1.2.3", which the key filter allows,
                        // throws here before the database call. Nothing is updated in that case,
                        // and the catch reports the error.
                        ComPer = Convert.ToDouble(txtAgnetCommPer.Text.ToString());
                        Program.ObjInvoiceDL.Update_AgentComm(strIds, ComPer);
                        MessageBox.Show("Update Record Saved Successfully .");
                        // The loop stops before the last row and skips hidden rows, so only
                        // visible checked rows get the new value. The grid holds the box's text,
                        // not a value re-read from the database.
                        for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                        {
                            if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                            {
                                if (dataGridView1.Rows[i].Visible == true)
                                {
                                    dataGridView1["IM_AgentCommPer", i].Value = txtAgnetCommPer.Text.ToString();
                                }
                            }
                        }
                        // The box is reset to "0" after the update, so a second click without
                        // typing would set 0 for whatever is checked.
                        txtAgnetCommPer.Text = "0";
                        break;
                    case DialogResult.No:
                        break;
                }
            }
            catch (Exception ErrorObject)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo
                    .GetCurrentMethod()
                    .Name + "()  :   " + ErrorObject.Message + " Source : " + ErrorObject.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Allows digits, backspace and '.'. The dot is not limited to one, so the value is checked
        /// only when BtnUpAComm_Click converts it.
        /// </summary>
        private void txtAgnetCommPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back && e.KeyChar != '.')
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception ErrorObject)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo
                    .GetCurrentMethod()
                    .Name + "()  :   " + ErrorObject.Message + " Source : " + ErrorObject.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label11_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens frmAgentcommNew for the checked invoices of the agent chosen in alstagent. Before
        /// that it checks that an agent is chosen, that something is checked, and that every
        /// checked record is paid.
        /// </summary>
        private void btnGenerateComm_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow Dtgv = new DataGridViewRow();
                Dtgv = dataGridView1.CurrentRow;
                intRow = Dtgv.Index;
                // SelId 0 means no agent is chosen in the filter list, and the commission form is
                // given a single agent id.
                if (alstagent.SelId == 0)
                {
                    MessageBox.Show("Please Filter by any agent First", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstagent.Focus();
                    return;
                }
                string strIds = "";
                int t = 0;
                bool f = false;
                // The helper returns the checked ids, gives their count through t, and sets f for
                // a selection that the "only Paid records" message rejects. The count check runs
                // before that check.
                strIds = Get_Selected_PaidInvoices(ref t, ref f);
                int TotalCount = strIds.Length;
                if (t <= 0)
                {
                    MessageBox.Show("Please select any records You want update Agent Commission", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (f == true)
                {
                    MessageBox.Show("Please select only Paid records", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                DialogResult result = MessageBox.Show("Are You sure want to Generate Agent Commission", "Confirmation Generate Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (result)
                {
                    case DialogResult.Yes:
                        // UpdateAFlag is set to "F" before the form opens, and the form is then
                        // given DirectFlag "T" and the id string.
                        UpdateAFlag = "F";
                        frmAgentcommNew ObjAgentComm = new frmAgentcommNew()
                        {
                            DirectFlag = "T",
                            strChallanId = strIds,

                            AgentId = alstagent.SelId,
                            MdiParent = this.MdiParent,
                        };
                        // Show is not modal, so this handler returns at once and the commission
                        // form runs alongside the list under the same MDI parent.
                        ObjAgentComm.Show();
                        break;
                    case DialogResult.No:
                        break;
                }

            }
            catch (Exception ErrorObject)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo
                    .GetCurrentMethod()
                    .Name + "()  :   " + ErrorObject.Message + " Source : " + ErrorObject.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The three radio handlers share one refill and pass nothing about which button was
        /// clicked, so the refill works from the form's state alone.
        /// </summary>
        private void rdall_Click(object sender, EventArgs e)
        {
            try
            {
                FillGV_ByRadioButton();
            }
            catch (Exception ErrorObject)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo
                    .GetCurrentMethod()
                    .Name + "()  :   " + ErrorObject.Message + " Source : " + ErrorObject.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void rdgeneomm_Click(object sender, EventArgs e)
        {
            try
            {
                FillGV_ByRadioButton();
            }
            catch (Exception ErrorObject)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo
                    .GetCurrentMethod()
                    .Name + "()  :   " + ErrorObject.Message + " Source : " + ErrorObject.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void rdwogeneomm_Click(object sender, EventArgs e)
        {
            try
            {
                FillGV_ByRadioButton();
            }
            catch (Exception ErrorObject)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo
                    .GetCurrentMethod()
                    .Name + "()  :   " + ErrorObject.Message + " Source : " + ErrorObject.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints the detail report for the checked invoices by loading them into report tables
        /// first. A checked, visible row whose sixth column reads "reference" blocks the whole
        /// print.
        /// </summary>
        public void Print_InvoiceListdetail()
        {
            try
            {
                Int32 Rows = dataGridView1.Rows.Count;
                string strIds = "";
                List<Int64> BillId = new List<Int64>();
                DataGridViewRow Dtgv = new DataGridViewRow();
                Dtgv = dataGridView1.CurrentRow;
                intRow = Dtgv.Index;
                string strIds1 = "";
                int f = 0;
                int JJ = 0;
                for (JJ = 0; JJ < Rows; JJ++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, JJ].Value))
                    {
                        if (dataGridView1.Rows[JJ].Visible)
                        {
                            // Column 5 is read by position, so moving that column changes which
                            // value is tested.
                            if (dataGridView1[5, JJ].Value != null && dataGridView1[5, JJ].Value.ToString() == "reference")
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }
                }
                // The count comes back through f, and only a selection that passed the reference
                // check above reaches this point.
                strIds1 = Get_Selected_Invoices(ref f);
                if (f <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The report rows are cleared before the selection is inserted. Reversing the two
                // calls would wipe the rows just inserted.
                Int32 CmdResult = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                CmdResult = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_Details(strIds1);

                ABM_6.Reports.Master.rptViewerCustomer frmReportViewer = new ABM_6.Reports.Master.rptViewerCustomer();
                frmReportViewer.ReportName = "InvoiceListDetail.rpt";
                strIds = "InvoiceListDetail.rpt";
                frmReportViewer.ReportPath = Program.oGlobal.RptPath;
                frmReportViewer.ParameterFieldCount = 3;
                // Only the first of the ten slots is filled, with the machine id, and the report
                // is declared with three parameters.
                String[] item = new String[10];
                item[0] = Program.oGlobal.MacId.ToString();
                // With preview unchecked, the static method sends the report straight to the
                // printer. With preview checked, the viewer opens non-modally.
                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strIds, Program.oGlobal.RptPath, 3, item);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    frmReportViewer.item[0] = Program.oGlobal.MacId.ToString();
                    frmReportViewer.Show();
                }
                // The checkboxes and select-all are cleared right after the print starts, in both
                // modes.
                int i = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int j = 0; j < i; j++)
                {
                    dataGridView1[0, j].Value = 0;
                }
            }
            catch (Exception ErrorObject)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo
                    .GetCurrentMethod()
                    .Name + "()  :   " + ErrorObject.Message + " Source : " + ErrorObject.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints rptInvoiceDetailsList with the checked ids passed as a report parameter rather
        /// than through report tables. The address choice, the payment-days choice and the period
        /// from amPeriod are passed along with them.
        /// </summary>
        public void Print_InvoiceListdetailNew()
        {
            try
            {
                string strIds = "";
                // t is one less than the row count, so the reference check skips the last grid
                // row.
                int t = dataGridView1.Rows.Count - 1;
                for (int JJ = 0; JJ < t; JJ++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, JJ].Value))
                    {
                        if (dataGridView1.Rows[JJ].Visible)
                        {
                            if (dataGridView1[5, JJ].Value != null && dataGridView1[5, JJ].Value.ToString() == "reference")
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }
                }
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                int f = 0;
                long[] GridId = new long[t];
                // Only checked rows that are visible are counted, so rows hidden by a filter are
                // left out even if checked. Example: checked visible ids 4 and 9 give "4,9" after
                // the trailing comma is removed.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        Int64 Id = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            Id = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strIds = strIds + Id.ToString() + ",";
                            GridId[f] = Id;
                            f++;
                        }
                    }
                }

                if (f <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                // ChkWithAddress sets HeaderVisible and chkWithPymtDays sets PymtDaysFlag, each as
                // "Y" or "N".
                string HeaderFlag = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    HeaderFlag = "Y";
                }
                else
                {
                    HeaderFlag = "N";
                }
                string PymtDays = "N";
                if (chkWithPymtDays.Checked == true)
                {
                    PymtDays = "Y";
                }
                else
                {
                    PymtDays = "N";
                }
                Reports.Master.rptViewer ObjListDetailRpt = new ABM_6.Reports.Master.rptViewer();
                ObjListDetailRpt.ReportName = "rptInvoiceDetailsList.rpt";
                // The header reads "From :  <from>   To :  <to>" and uses the short date format of
                // the current culture.
                string Header = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();
                ObjListDetailRpt.ReportPath = Program.oGlobal.RptPath;
                // These name strings label each report parameter, and OrderBy is always "D" here.
                List<AmisysItem> lst = new List<AmisysItem>();
                lst.Add(new AmisysItem("HeaderVisible", 0, HeaderFlag, 0));
                lst.Add(new AmisysItem("strIds1", 0, strIds, 0));
                lst.Add(new AmisysItem("PymtDaysFlag", 0, PymtDays, 0));
                lst.Add(new AmisysItem("OrderBy", 0, "D", 0));
                lst.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                lst.Add(new AmisysItem("Header", 0, Header, 0));
                ObjListDetailRpt.ParameterList = lst;
                ObjListDetailRpt.Show();
                // The viewer is shown non-modally and the checkboxes are cleared right away, since
                // the id string has already been handed to the report.
                chkSelectAll.Checked = false;
                for (int j = 0; j < dataGridView1.Rows.Count; j++)
                {
                    dataGridView1[0, j].Value = 0;
                }

            }
            catch (Exception ErrorObject)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo
                    .GetCurrentMethod()
                    .Name + "()  :   " + ErrorObject.Message + " Source : " + ErrorObject.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// When the search box is left empty, the placeholder text comes back and the grid is
        /// rebound to a fresh DataView over the full table dt. Colours and totals are then
        /// recalculated.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                DataView dv;
                if (txtSerch.Text.Length.Equals(0))
                {
                    // Setting the placeholder raises TextChanged, which ignores this exact text,
                    // so no search runs before the rebinding below.
                    txtSerch.Text = "type what you looking";
                    dv = new DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = dv;
                    Set_Color_CalculateTotal();
                }
            }
            catch (Exception ErrorObject)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo
                    .GetCurrentMethod()
                    .Name + "()  :   " + ErrorObject.Message + " Source : " + ErrorObject.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs the grid search for every edit except the placeholder text. An empty box is also
        /// passed to Serch_New, with an empty term.
        /// </summary>
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            if (txtSerch.Text != "type what you looking")
            {
                AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }
        }

        /// <summary>
        /// Makes the whole grid editable only while the current cell is in the checkbox column and
        /// not on the last row, so users can tick invoices but cannot change other cells. Example:
        /// with 10 rows, entering column 0 of row 2 allows editing, while column 0 of row 9 or
        /// column 3 of row 2 does not.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell dgvC = dataGridView1.CurrentCell;
                int rows = dataGridView1.Rows.Count;
                int cellcolumn = dgvC.ColumnIndex;
                int cellrow = dgvC.RowIndex;
                if (cellcolumn == 0 && cellrow != rows - 1)
                {
                    dataGridView1.ReadOnly = false;
                }
                else
                {
                    dataGridView1.ReadOnly = true;
                }
            }
            catch (Exception ErrorObject)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo
                    .GetCurrentMethod()
                    .Name + "()  :   " + ErrorObject.Message + " Source : " + ErrorObject.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
    }
}
