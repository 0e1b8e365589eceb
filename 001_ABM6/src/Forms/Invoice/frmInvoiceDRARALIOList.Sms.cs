/*
 * Sends invoice SMS messages for the rows ticked in the form's grid and reports the outcome to the
 * user. The button handler opens a dialog that supplies customer and agent message templates, then
 * calls sendSMS once per template. sendSMS joins the ticked invoice ids, loads the matching
 * invoices with their accounts and calls Send_Message for every filled mobile field of each
 * account. Send_Message builds the text, sends it through the gateway and writes an outbox record
 * file on success; on refusal it stores the reply in strSMSError, which the handler reads after
 * all sends finish.
 */
using Weldano;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceDRARALIOList : Form
    {
        /// <summary>
        /// Returns true when the caller should stop: no ticked row, an account with no mobile
        /// number, or an exception. It returns false after a normal pass, including passes where
        /// the gateway refused messages. strFlag "C" loads invoices by customer; any other value
        /// loads them by agent.
        /// </summary>
        public bool sendSMS(string SMSDesc, string strFlag)
        {
            bool flag;
            try
            {
                flag = false;
                int count = this.dataGridView1.Rows.Count;
                string str = "";
                int num2 = 0;
                for (int i = 0; i < count; i++)
                {
                    // Column 0 is read as the tick box. Convert.ToBoolean gives false for a null
                    // cell, so untouched rows are skipped.
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value))
                    {
                        long num3 = 0L;
                        // A null or non-numeric IM_Id throws here and ends up in the catch block,
                        // which returns true.
                        num3 = long.Parse(this.dataGridView1["IM_Id", i].Value.ToString());
                        str = str + num3.ToString() + ",";
                        num2++;
                    }
                }
                if (num2 > 0)
                {
                    // Drops the trailing comma, so ticked ids 5 and 9 build "5,9," and become
                    // "5,9".
                    str = str.Substring(0, str.Length - 1);
                }
                else
                {
                    str = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // True is returned so the handler stops its template loop after showing the
                    // prompt once.
                    return true;
                }
                List<ABM6_Account.Account> lstOfReferenceInvoice = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> list2 = new List<ABM6_Invoice.Defination.Invoice>();
                if (str != "")
                {
                    if (strFlag == "C")
                    {
                        // The reader fills lstOfReferenceInvoice by ref alongside the returned
                        // invoices. The loop below pairs list2[i] with lstOfReferenceInvoice[i],
                        // so both lists must come back in the same order and have at least the
                        // same length.
                        list2 = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref lstOfReferenceInvoice, str);
                    }
                    else
                    {
                        list2 = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref lstOfReferenceInvoice, str);
                    }
                    for (int i = 0; i < list2.Count; i++)
                    {
                        string ct = "";
                        // These five checks only test whether any mobile field is filled. For
                        // example, if only the third field holds a number, ct ends up as that
                        // number and the record goes ahead. The joined value itself is never sent.
                        if (((lstOfReferenceInvoice[i].AccDetails.CtMob1__AD_CtMob1 != null) && (lstOfReferenceInvoice[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")))
                        {
                            ct = lstOfReferenceInvoice[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        if (((lstOfReferenceInvoice[i].AccDetails.CtMob2__AD_CtMob2 != null) && (lstOfReferenceInvoice[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")))
                        {
                            ct += lstOfReferenceInvoice[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                        }
                        if (((lstOfReferenceInvoice[i].AccDetails.CtMob3__AD_CtMob3 != null) && (lstOfReferenceInvoice[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")))
                        {
                            ct += lstOfReferenceInvoice[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                        }
                        if (((lstOfReferenceInvoice[i].AccDetails.CtMob4__AD_CtMob4 != null) && (lstOfReferenceInvoice[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")))
                        {
                            ct += lstOfReferenceInvoice[i].AccDetails.CtMob4__AD_CtMob4.ToString();
                        }
                        if (((lstOfReferenceInvoice[i].AccDetails.CtMob5__AD_CtMob5 != null) && (lstOfReferenceInvoice[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")))
                        {
                            ct += lstOfReferenceInvoice[i].AccDetails.CtMob5__AD_CtMob5.ToString();
                        }
                        if (ct == "")
                        {
                            // Accounts earlier in the list have already been sent their messages
                            // when this return happens, and later accounts are not processed.
                            MessageBox.Show("Enter  Number First");
                            flag = true;
                            return flag;
                        }
                        // One SmsVariable is filled per invoice and shared by every send for that
                        // invoice, so each number gets the same text.
                        SmsVariable clsVariable = new SmsVariable();
                        clsVariable.Prefix = list2[i].Prefix__IM_Prefix;
                        clsVariable.InvNo = list2[i].InvNo__IM_InvNo;
                        clsVariable.InvoiceNo = list2[i].InvoiceNumber__IM_InvoiceNo;
                        clsVariable.InvDate = list2[i].Date__IM_Date;
                        clsVariable.LrNo = list2[i].LRNo__IM_LRNo;
                        clsVariable.LrDate = list2[i].LRDate__IM_LRDate;
                        clsVariable.Amount = list2[i].BillAmt__IM_BillAmt;
                        clsVariable.TransportName = list2[i].TransportName__IM_Transport;
                        clsVariable.CustName = list2[i].CustName;
                        clsVariable.AgentName = list2[i].AgentName;
                        // Each filled mobile field gets its own Send_Message call. ct is
                        // reassigned to just that field's number before each send.
                        if (((lstOfReferenceInvoice[i].AccDetails.CtMob1__AD_CtMob1 != null) && (lstOfReferenceInvoice[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")))
                        {
                            ct = lstOfReferenceInvoice[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                            this.Send_Message(SMSDesc, ct, list2[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (((lstOfReferenceInvoice[i].AccDetails.CtMob2__AD_CtMob2 != null) && (lstOfReferenceInvoice[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")))
                        {
                            ct = lstOfReferenceInvoice[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                            this.Send_Message(SMSDesc, ct, list2[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (((lstOfReferenceInvoice[i].AccDetails.CtMob3__AD_CtMob3 != null) && (lstOfReferenceInvoice[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")))
                        {
                            ct = lstOfReferenceInvoice[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                            this.Send_Message(SMSDesc, ct, list2[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (((lstOfReferenceInvoice[i].AccDetails.CtMob4__AD_CtMob4 != null) && (lstOfReferenceInvoice[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")))
                        {
                            ct = lstOfReferenceInvoice[i].AccDetails.CtMob4__AD_CtMob4.ToString();
                            this.Send_Message(SMSDesc, ct, list2[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (((lstOfReferenceInvoice[i].AccDetails.CtMob5__AD_CtMob5 != null) && (lstOfReferenceInvoice[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")))
                        {
                            ct = lstOfReferenceInvoice[i].AccDetails.CtMob5__AD_CtMob5.ToString();
                            this.Send_Message(SMSDesc, ct, list2[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                    }
                }
                return flag;
            }
            catch (Exception exception)
            {
                // The error is shown, written to the exception log and turned into a true result
                // so the caller aborts.
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// Holds the text of the most recent gateway refusal and is empty when none happened. Each
        /// refusal overwrites the previous one, so only the last one survives to be shown.
        /// </summary>
        private string strSMSError = "";
        /// <summary>
        /// Sends one message and writes a record file only when the gateway reply is exactly "OK".
        /// Any other reply is logged and kept for btnSMSSeviceNew_Click, which shows it once.
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo, SmsVariable clsVariable)
        {
            // The text is built from the template, the company name and the invoice fields in
            // clsVariable.
            string msg = sms.Create_Message_Invoice(Desc, Program.CmpName, clsVariable);
            string cReply = "";
            // The gateway is called with the stored account credentials. Only the exact reply "OK"
            // counts as sent; any other string, including "ok" or "OK " with a space, takes the
            // failure branch.
            cReply = sms.SendSMS_GateWay_New(Number, msg, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
            if (cReply == "OK")
            {
                string str2 = AppDomain.CurrentDomain.BaseDirectory;
                if (!Directory.Exists(str2 + @"\SMS"))
                {
                    Directory.CreateDirectory(str2 + @"\SMS");
                }
                if (!Directory.Exists(str2 + @"\SMS\Outbox"))
                {
                    Directory.CreateDirectory(str2 + @"\SMS\Outbox");
                }
                // Builds a stamp of the four-digit year, two-digit month and day, an underscore,
                // then two-digit hours, minutes and seconds. The file name is the company code,
                // that stamp and the invoice number joined by underscores.
                string[] textArray1 = new string[] { Convert.ToString((DateTime.Now.Date.Year)), DateTime.Now.Date.Month.ToString("00"), DateTime.Now.Date.Day.ToString("00"), "_", DateTime.Now.Hour.ToString("00"), DateTime.Now.Minute.ToString("00"), DateTime.Now.Second.ToString("00") };
                string final = string.Concat(textArray1);
                // A second message for the same invoice within the same second, such as to another
                // mobile field, adds its line to the earlier file because of FileMode.Append.
                string path = str2 + @"SMS\Outbox\" + Program.CmpCode.ToString() + "_" + final + "_" + InvNo + ".csv";
                // FileMode.Append creates the file when it does not exist and otherwise adds to
                // its end.
                FileStream stream = new FileStream(path, FileMode.Append, FileAccess.Write);
                StreamWriter writer = new StreamWriter(stream);
                // The record line is the number, a comma and the template text passed in as Desc,
                // not the expanded message in msg.
                Desc = Number + "," + Desc;
                writer.WriteLine(Desc);
                writer.Close();
            }
            else
            {
                // The failure is also written to the general log, so every refusal is recorded
                // there even though only the last one is displayed.
                strSMSError = "SMS Not Sent to " + Number + " for " + InvNo + " : " + cReply;
                Program.oGlobal.objLog.WriteLog(strSMSError);
            }
        }

        private void btnSMSSeviceNew_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow currentRow = new DataGridViewRow();
                // If the grid has no current row, reading Index throws and the catch block reports
                // it.
                currentRow = this.dataGridView1.CurrentRow;
                this.intRow = currentRow.Index;
                // Only the current row's IM_Id is checked here. The rows actually messaged are the
                // ticked ones that sendSMS collects.
                if (this.dataGridView1["IM_Id", this.intRow].Value != null)
                {
                    string[] item;
                    string[] strArrays;
                    string[] sMSDescription;
                    string[] sMSAgentDescriptionAgent;
                    frmsms sms = new frmsms();
                    bool flag = false;
                    // Clearing the field stops a refusal from an earlier click from being shown
                    // for this one.
                    strSMSError = "";
                    // The dialog is modal. Its arrays are read only after it closes, and they are
                    // null or empty when nothing was chosen.
                    sms.ShowDialog();
                    item = sms.Item;
                    sMSDescription = sms.SMSDescription;
                    strArrays = sms.ItemA;
                    sMSAgentDescriptionAgent = sms.SMSAgentDescriptionAgent;
                    if (item != null && item.Length > 0)
                    {
                        // item only sets the count, while the template is taken from
                        // sMSDescription at the same index. Each template runs over all ticked
                        // rows, so two customer templates and three ticked invoices send to each
                        // invoice's numbers twice.
                        for (int i = 0; i < item.Length; i++)
                        {
                            flag = this.sendSMS(sMSDescription[i], "C");
                            if (flag)
                                return;
                        }
                    }
                    if (strArrays != null && strArrays.Length > 0)
                    {
                        // Agent templates are sent after every customer template, again once per
                        // template over all ticked rows.
                        for (int j = 0; j < strArrays.Length; j++)
                        {
                            flag = this.sendSMS(sMSAgentDescriptionAgent[j], "A");
                            if (flag)
                                return;
                        }
                    }
                    // This is reached only when no sendSMS call returned true. A message the
                    // gateway refused is shown once here instead of "OK".
                    if (strSMSError != "")
                        MessageBox.Show(strSMSError, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    else
                        MessageBox.Show("OK");
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components holds the designer-created components and can be null when the designer
            // added none, hence the check before disposing it.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
