/*
 * Sends invoice SMS messages for the rows ticked in dataGridView1 and keeps a CSV outbox record of
 * each message the gateway accepts. The SMS button handler shows frmsms, then calls sendSMS once
 * for each chosen customer entry and then once for each chosen agent entry, passing the matching
 * description text. sendSMS joins the ticked invoice ids, loads those invoices with their
 * accounts, and calls Send_Message once for each filled mobile field of each account. Send_Message
 * builds the text, posts it to the gateway and, on an "OK" reply, appends a line to the outbox;
 * any other reply sets blnSmsSendFailed, which the handler clears before a run and checks after
 * it. A true result from sendSMS means stop, and the handler then returns without its closing
 * message.
 */
#region USING_DIRECTIVES

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using ABM6_Account;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using System.IO;
using System.Runtime.InteropServices;
using System.Reflection;

using Weldano;

#endregion USING_DIRECTIVES
namespace ABM_6.Forms.Invoice
{
    /// <summary>
    /// Class to show list of invoice formatted in dress material format
    /// </summary>
    public partial class frmInvoiceDressList : System.Windows.Forms.Form
    {
        // Set when the gateway does not reply "OK" for a message during one send run.
        private bool blnSmsSendFailed;

        #region METHODS

        /// <summary>
        /// For Invoice SMS
        /// </summary>
        /// <param name="SMSDesc"> SMS Description</param>
        /// <param name="strFlag"> For Agent or Customer</param>
        public bool sendSMS(string SMSDesc, string strFlag)
        {
            // Any exception below is shown, logged and turned into a true result, so the caller
            // stops all further passes.
            try
            {
                // Stays false on the normal path, and a false return lets the caller go on to its
                // next pass.
                bool blnResult = false;

                int iRow = dataGridView1.Rows.Count;
                string strId = "";
                int iCount = 0;
                int i = 0;
                Int64 iTypeId;

                // Column 0 holds the tick box. Each ticked row adds its IM_Id and a comma, so
                // ticked ids 12 and 40 give "12,40," before trimming.
                while (i < iRow)
                {

                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        iTypeId = 0;
                        // A ticked row with an empty or non-numeric IM_Id makes this throw, and
                        // the catch below then ends the whole run.
                        iTypeId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        strId = strId + iTypeId.ToString() + ",";
                        iCount = iCount + 1;
                    }
                    i = i + 1;

                }
                if (iCount > 0)
                {
                    // Drops the trailing comma, so "12,40," becomes "12,40" for the read call.
                    strId = strId.Substring(0, strId.Length - 1);
                }
                else
                {
                    // With nothing ticked, true is returned, so the caller ends the run without
                    // sending anything and without its final message.
                    strId = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;

                }

                // The read call fills lstbaseAccount through ref. Its entries are used by the same
                // index as listBaseInvoice, so the two lists must line up with one account per
                // invoice.
                List<ABM6_Account.Account> lstbaseAccount = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> listBaseInvoice = new List<ABM6_Invoice.Defination.Invoice>();

                if (strId != "")
                {
                    // "C" reads by customer. Any other flag, including the "A" sent by the
                    // handler, reads by agent.
                    if (strFlag == "C")
                    {
                        listBaseInvoice = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref lstbaseAccount, strId);
                    }
                    else
                    {
                        listBaseInvoice = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref lstbaseAccount, strId);
                    }
                    for (int cnt = 0; cnt < listBaseInvoice.Count; cnt++)
                    {
                        // The five mobile fields are joined only to test whether any of them is
                        // filled, and the joined text is not sent anywhere.
                        string mobileno = "";
                        if (lstbaseAccount[cnt].AccDetails.CtMob1__AD_CtMob1 != null && lstbaseAccount[cnt].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            mobileno = lstbaseAccount[cnt].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }


                        if (lstbaseAccount[cnt].AccDetails.CtMob2__AD_CtMob2 != null && lstbaseAccount[cnt].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            mobileno = mobileno + lstbaseAccount[cnt].AccDetails.CtMob2__AD_CtMob2.ToString();
                        }


                        if (lstbaseAccount[cnt].AccDetails.CtMob3__AD_CtMob3 != null && lstbaseAccount[cnt].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            mobileno = mobileno + lstbaseAccount[cnt].AccDetails.CtMob3__AD_CtMob3.ToString();
                        }

                        if (lstbaseAccount[cnt].AccDetails.CtMob4__AD_CtMob4 != null && lstbaseAccount[cnt].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            mobileno = mobileno + lstbaseAccount[cnt].AccDetails.CtMob4__AD_CtMob4.ToString();
                        }

                        if (lstbaseAccount[cnt].AccDetails.CtMob5__AD_CtMob5 != null && lstbaseAccount[cnt].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            mobileno = mobileno + lstbaseAccount[cnt].AccDetails.CtMob5__AD_CtMob5.ToString();
                        }

                        // One account with no mobile ends the loop here. Invoices after it and all
                        // later passes are skipped, but messages already sent for earlier invoices
                        // stay sent.
                        if (mobileno == "")
                        {
                            MessageBox.Show("Enter  Number First");                           
                            blnResult = true;
                            return true;
                        }


                        // The message values come from the invoice at the same index, and
                        // Send_Message expands the template with them.
                        SmsVariable clsVariable = new SmsVariable();
                        clsVariable.Prefix = listBaseInvoice[cnt].Prefix__IM_Prefix;
                        clsVariable.InvNo = listBaseInvoice[cnt].InvNo__IM_InvNo;
                        clsVariable.InvoiceNo = listBaseInvoice[cnt].InvoiceNumber__IM_InvoiceNo;
                        clsVariable.InvDate = listBaseInvoice[cnt].Date__IM_Date;
                        clsVariable.LrNo = listBaseInvoice[cnt].LRNo__IM_LRNo;
                        clsVariable.LrDate = listBaseInvoice[cnt].LRDate__IM_LRDate;
                        clsVariable.Amount = listBaseInvoice[cnt].BillAmt__IM_BillAmt;
                        clsVariable.TransportName = listBaseInvoice[cnt].TransportName__IM_Transport;
                        clsVariable.CustName = listBaseInvoice[cnt].CustName;
                        clsVariable.AgentName = listBaseInvoice[cnt].AgentName;

                        string txtdesc;
                        // Each filled mobile field gets its own send. An account with numbers in
                        // fields 1 and 3 gets two messages with the same text and the same invoice
                        // number.
                        if (lstbaseAccount[cnt].AccDetails.CtMob1__AD_CtMob1 != null && lstbaseAccount[cnt].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            txtdesc = lstbaseAccount[cnt].AccDetails.CtMob1__AD_CtMob1.ToString();
                            Send_Message(SMSDesc, txtdesc, listBaseInvoice[cnt].InvNo__IM_InvNo.ToString(), clsVariable);
                        }


                        if (lstbaseAccount[cnt].AccDetails.CtMob2__AD_CtMob2 != null && lstbaseAccount[cnt].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            txtdesc = lstbaseAccount[cnt].AccDetails.CtMob2__AD_CtMob2.ToString();
                            Send_Message(SMSDesc, txtdesc, listBaseInvoice[cnt].InvNo__IM_InvNo.ToString(), clsVariable);
                        }


                        if (lstbaseAccount[cnt].AccDetails.CtMob3__AD_CtMob3 != null && lstbaseAccount[cnt].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            txtdesc = lstbaseAccount[cnt].AccDetails.CtMob3__AD_CtMob3.ToString();
                            Send_Message(SMSDesc, txtdesc, listBaseInvoice[cnt].InvNo__IM_InvNo.ToString(), clsVariable);
                        }


                        if (lstbaseAccount[cnt].AccDetails.CtMob4__AD_CtMob4 != null && lstbaseAccount[cnt].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            txtdesc = lstbaseAccount[cnt].AccDetails.CtMob4__AD_CtMob4.ToString();
                            Send_Message(SMSDesc, txtdesc, listBaseInvoice[cnt].InvNo__IM_InvNo.ToString(), clsVariable);
                        }


                        if (lstbaseAccount[cnt].AccDetails.CtMob5__AD_CtMob5 != null && lstbaseAccount[cnt].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            txtdesc = lstbaseAccount[cnt].AccDetails.CtMob5__AD_CtMob5.ToString();
                            Send_Message(SMSDesc, txtdesc, listBaseInvoice[cnt].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                    }
                }
                // Reached only when every invoice had at least one number. Gateway failures are
                // carried by blnSmsSendFailed, not by this value.
                return blnResult;
            }
            catch (Exception ex)
            {
                // Builds the log line from the form name, method name, exception message and
                // source, then shows it and writes it to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;

            }

        }

        #region SEND METHOD

        /// <summary>
        /// Sends the invoice SMS to one number and stores it in the outbox.
        /// </summary>
        /// <param name="Desc"> SMS Description</param>
        /// <param name="Number">Mobile Number</param>
        /// <param name="InvNo">Invoice Number</param>
        /// <param name="clsVariable">Invoice values for the message</param>
        public void Send_Message(string Desc, string Number, string InvNo, SmsVariable clsVariable)
        {
            // Expands the template Desc with the company name and the invoice values before
            // sending.
            string mResult = sms.Create_Message_Invoice(Desc, Program.CmpName, clsVariable);
            string ref1 = "";

            //function for sending msg 
            ref1 = sms.SendSMS_GateWay_New(Number, mResult, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);

            // Only a reply of exactly "OK" from the gateway counts as sent. Anything else writes
            // no outbox file and is reported when the run ends.
            if (ref1 == "OK")
            {
                // BaseDirectory is the application folder, and the SMS and Outbox folders under it
                // are created on first use.
                string sPath = System.AppDomain.CurrentDomain.BaseDirectory;
                if (!System.IO.Directory.Exists(sPath + "\\SMS"))
                {
                    System.IO.Directory.CreateDirectory(sPath + "\\SMS");
                }
                if (!System.IO.Directory.Exists(sPath + "\\SMS\\Outbox"))
                {
                    System.IO.Directory.CreateDirectory(sPath + "\\SMS\\Outbox");
                }

                string strDate;
                // Builds a stamp of four-digit year, two-digit month and two-digit day, an
                // underscore, then two-digit hour, minute and second, so 9:05:07 gives a time part
                // of 090507.
                strDate = System.DateTime.Now.Date.Year
                          + System.DateTime.Now.Date.Month.ToString("00")
                          + System.DateTime.Now.Date.Day.ToString("00")
                          + "_"
                          + System.DateTime.Now.Hour.ToString("00")
                          + System.DateTime.Now.Minute.ToString("00")
                          + System.DateTime.Now.Second.ToString("00");

                // The name is company code, stamp and invoice number. Several numbers for the same
                // invoice sent within one second map to one file, and FileMode.Append adds each
                // record to it as a new line.
                string strFileName = sPath + "SMS\\Outbox\\" + Program.CmpCode.ToString() + "_" + strDate + "_" + InvNo + ".csv";
                FileStream fs = new FileStream(strFileName, FileMode.Append, FileAccess.Write);
                StreamWriter m_streamWriter = new StreamWriter(fs);
                // The line written is the number, a comma, and then Desc as it was passed in,
                // which is the template and not the expanded text in mResult.
                Desc = Number + "," + Desc;
                m_streamWriter.WriteLine(Desc);
                // Closing the writer flushes the line and closes fs along with it.
                m_streamWriter.Close();
            }
            else
            {
                // Only this line sets the flag, and nothing in this method clears it. The button
                // handler clears it before each run.
                blnSmsSendFailed = true;
            }
        }
        #endregion SEND METHOD

        #region BUTTON_SMS_SEVICE_EVENTS

        /// <summary>
        /// To Send SMS to Specfied Customer.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSMSSeviceNew_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                //Find the current row where the selected text ison
                DataGridViewRow dvCurrentRow = new DataGridViewRow();
                dvCurrentRow = dataGridView1.CurrentRow;
                // intRow is a field, so the current row index stays on the form after this handler
                // ends.
                intRow = dvCurrentRow.Index; //Assign to invoicerow
                
                // The current row only decides whether the run starts. The ticked rows, read in
                // sendSMS, decide what gets sent.
                if (dataGridView1["IM_Id", intRow].Value == null)
                    return;
                
                bool blnResult = false;
                // Cleared here so that gateway failures from an earlier run are not reported
                // again.
                blnSmsSendFailed = false;
                string[] strDesc = null;
                string[] strDescAgent = null;                
                    
                string[] strItem = null;
                string[] strItemAgent = null;
              
                string SendSMSTo = "";
                string SendSMSType = "";

                frmsms Frmsms = new frmsms();
                // ShowDialog blocks until frmsms closes. Its arrays are read only after that, and
                // a null array means nothing was chosen for that group.
                Frmsms.ShowDialog();

                // The customer pass uses Item with SMSDescription, and the agent pass uses ItemA
                // with SMSAgentDescriptionAgent. Each description is taken by its item's position,
                // so each description array must be at least as long as its item array.
                strItem = Frmsms.Item;
                strDescAgent = Frmsms.SMSDescription;

                strItemAgent = Frmsms.ItemA;
                strDesc = Frmsms.SMSAgentDescriptionAgent;

                if (strItem != null)
                {
                    if (strItem.Length > 0)
                    {
                        // Each chosen entry sends again to every ticked invoice, so two customer
                        // entries with three ticked invoices give six invoice sends.
                        for (int cnt = 0; cnt < strItem.Length; cnt++)
                        {
                            blnResult = sendSMS(strDescAgent[cnt], "C");
                            // A true result ends the handler at once, which skips the agent pass
                            // and the final message.
                            if (blnResult == true)
                                return;
                        }
                    }
                }

                if (strItemAgent != null)
                {
                    if (strItemAgent.Length > 0)
                    {
                        for (int cnt = 0; cnt < strItemAgent.Length; cnt++)
                        {
                            
                            // The agent pass works the same way, using strDesc at the entry's
                            // position with the "A" flag.
                            blnResult = sendSMS(strDesc[cnt], "A");
                            if (blnResult == true)
                                return;
                        }
                    }
                }
                
                // This is reached only when no pass returned true. Gateway replies other than "OK"
                // are reported here instead of OK.
                if (blnSmsSendFailed)
                    MessageBox.Show("Some messages were not accepted by the gateway.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                else
                    MessageBox.Show("OK");
            }
            catch (Exception ex)
            {
                // The exception is shown and logged, and no final message is shown.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion BUTTON_SMS_SEVICE_EVENTS

        #endregion METHODS
    }//CLASS
}//END NAMESPACE
