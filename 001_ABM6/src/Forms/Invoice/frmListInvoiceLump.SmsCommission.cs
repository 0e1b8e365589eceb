/*
 * Implements the invoice list form's SMS sending to agents, the received-flag toggle, agent
 * commission update and generation, two list printouts and the grid search box. Nearly every
 * action reads the grid's selection the same way: column 0 holds a checkbox, and the "IM_Id" cell
 * of each ticked row supplies an invoice id. Those ids are joined into a comma-separated string
 * that is passed to the invoice data layer or to a report. The form fields intRow and GvId carry
 * the current row and chosen id between steps. Most handlers catch every exception, show it in a
 * message box and write it to the exception log.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

using Weldano;
using LorraTor;
using ABM6_Account;
using ABM6_Voucher;
using ABM6_Item;
using ABM6_Invoice;
using ABM6_Invoice.Defination;

namespace ABM_6.Forms.Invoice
{
    public partial class frmListInvoiceLump : System.Windows.Forms.Form
    {
        #region Creation Code

        #region sendsms
        /// <summary>
        /// Sends the agent of each ticked invoice a message built from the template SMSDesc, with @
        /// tokens filled from the invoice. A true return tells btnSMSSeviceNew_Click to stop
        /// sending. True comes back when nothing is ticked, when an agent has no mobile number, or
        /// when an exception is caught; false means every message was handed to Send_Message.
        /// </summary>
        public bool sendSMS_LRNo_Agent(string SMSDesc)
        {
            try
            {

                bool blnReturn = false;

                // Rows.Count counts every row, and visibility is not checked here, so a ticked row
                // hidden by a filter is still sent.
                int Rows1 = dataGridView1.Rows.Count;


                string strIM_Id = "";

                int Cnt = 0;


                for (int i = 0; i < Rows1; i++)
                {

                    // Convert.ToBoolean of a null cell is false, so rows whose checkbox was never
                    // touched are skipped.
                    if ((Convert.ToBoolean(dataGridView1[0, i].Value)) == true)
                    {
                        long bln = 0;

                        // long.Parse throws on an empty or non-numeric id; the catch below then
                        // reports it and returns true.
                        bln = long.Parse(dataGridView1["IM_Id", i].Value.ToString());

                        // For ticked ids 12, 15 and 20 this builds "12,15,20," and Cnt becomes 3.
                        strIM_Id = strIM_Id + bln.ToString() + ",";
                        Cnt = Cnt + 1;

                    }

                }

                if (Cnt > 0)
                {
                    // Drops the trailing comma, so the example becomes "12,15,20", the form the
                    // data layer receives.
                    strIM_Id = strIM_Id.Substring(0, strIM_Id.Length - 1);
                }
                else
                {
                    strIM_Id = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Nothing ticked counts as a reason to stop, so the caller sends neither this
                    // template nor any later one.
                    return true;
                }





                List<ABM6_Account.Account> Acc = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> titleList = new List<ABM6_Invoice.Defination.Invoice>();


                if (strIM_Id != "")
                {
                    // Returns the invoices and fills Acc through the ref parameter. Acc is indexed
                    // with k alongside titleList below, so it must hold one account per returned
                    // invoice, in the same order, or the index throws into the catch.
                    titleList = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref Acc, strIM_Id);


                    for (int k = 0; k < titleList.Count; k++)
                    {
                        string a = SMSDesc;
                        string b = "";
                        string mob = "";


                        // A number is taken only when the agent's first mobile field is non-null
                        // and not empty.
                        if (Acc[k].AccDetails.CtMob1__AD_CtMob1 != null && Acc[k].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            mob = Acc[k].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }

                        // The first agent without a number stops the whole run. Messages already
                        // sent for earlier invoices stay sent.
                        if (mob == "")
                        {
                            MessageBox.Show("Enter Agent Number First");
                            blnReturn = true;
                            return true;
                        }


                        // Replaces tokens from left to right, moving text out of a into b. For "Hi
                        // @CustName thanks @Cmpname." the first pass gives b = "Hi <name> " and a
                        // = " thanks @Cmpname.". The second pass copies " thanks " and then finds
                        // the bare "@Cmpname.", so b ends as "Hi <name>  thanks  ~ <company>".
                        bool contains = a.Contains("@");
                        int loopcount = 0;
                        while (contains == true)
                        {
                            string temp = "";
                            int posA = a.IndexOf("@");
                            // Copies the literal text before the @ unchanged and leaves a starting
                            // at the token.
                            temp = a.Substring(0, posA);
                            b = b + temp;
                            a = a.Substring(posA);
                            // The length is remembered so the guard below can tell whether any
                            // token was consumed on this pass.
                            int lenBefore = a.Length;
                            // Because a starts with "@", IndexOf(" ") is never 0; -1 means this
                            // token is the last text with no space after it.
                            int CurrentPosition = a.IndexOf(" ");
                            if (CurrentPosition > 0)
                            {
                                temp = a.Substring(0, CurrentPosition);

                                // Tokens must match exactly, including case and any trailing dot.
                                // Each value is followed by a space, and a keeps its own leading
                                // space, so the output shows two spaces after a replaced value.
                                if (temp == "@CustName")
                                {
                                    b = b + (titleList[k].CustName).ToString() + " ";
                                    a = a.Substring(CurrentPosition);
                                }
                                // This if does not chain to the @CustName test above, but temp can
                                // match only one token, so at most one replacement runs.
                                if (temp == "@trana")
                                {
                                    b = b + titleList[k].TransportName__IM_Transport.ToString() + " ";
                                    a = a.Substring(CurrentPosition);
                                }
                                else if (temp == "@L.R.No.")
                                {
                                    // The lorry receipt number is followed by ". ", so the
                                    // template's "@L.R.No." is written without the dot that ends
                                    // the token.
                                    b = b + titleList[k].LRNo__IM_LRNo.ToString() + ". ";
                                    a = a.Substring(CurrentPosition);
                                }
                                else if (temp == "@LRDate.")
                                {
                                    // The date is written as day-month-two-digit-year, for example
                                    // "05-03-24".
                                    b = b + titleList[k].LRDate__IM_LRDate.ToString("dd-MM-yy") + ". ";
                                    a = a.Substring(CurrentPosition);
                                }

                                // After a replacement, a begins with the space that followed the
                                // token. For "@L.R.No. @Cmpname." it is left as " @Cmpname.",
                                // which matches here; the company name is then appended after " ~
                                // " and the loop ends.
                                if (a == " @Cmpname.")
                                {
                                    a = "";
                                    b = b + " ~ " + Program.CmpName.ToString();
                                }


                            }
                            else
                            {


                                // Reached when the token has no space after it. Only the exact
                                // text "@Cmpname." is replaced; any other last token falls through
                                // to the guard.
                                if (a == "@Cmpname.")
                                {
                                    a = "";
                                    b = b + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            // The guard keeps the loop moving. An unknown token such as "@foo bar"
                            // copies "@foo" and leaves " bar". Without it, a would never shrink
                            // and the while loop would never end.
                            if (a.Length == lenBefore)
                            {
                                // An unrecognised token is copied as written.
                                int tokenEnd = CurrentPosition > 0 ? CurrentPosition : a.Length;
                                b = b + a.Substring(0, tokenEnd);
                                a = a.Substring(tokenEnd);
                            }
                            contains = a.Contains("@");
                            loopcount++;

                        }
                        // Appends whatever text followed the last token.
                        b = b + a;



                        // The invoice number goes only into the archive file name that
                        // Send_Message builds; it is not added to the message.
                        Send_Message(b, mob, titleList[k].InvNo__IM_InvNo.ToString());
                    }
                }



                return blnReturn;


            }
            catch (Exception ex)
            {
                // Also catches exceptions thrown inside Send_Message, which has no handler of its
                // own, and returns true so the caller stops.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }
        /// <summary>
        /// Same selection, agent lookup, stop rules and token loop as sendSMS_LRNo_Agent, but with
        /// invoice tokens: number, date, customer name and bill amount.
        /// </summary>
        public bool sendSMS_Due_Agent(string SMSDesc)
        {
            try
            {

                bool blnReturn = false;

                int Rows1 = dataGridView1.Rows.Count;


                string strIM_Id = "";

                int Cnt = 0;


                for (int i = 0; i < Rows1; i++)
                {

                    if ((Convert.ToBoolean(dataGridView1[0, i].Value)) == true)
                    {
                        long bln = 0;

                        bln = long.Parse(dataGridView1["IM_Id", i].Value.ToString());

                        strIM_Id = strIM_Id + bln.ToString() + ",";
                        Cnt = Cnt + 1;

                    }

                }

                if (Cnt > 0)
                {
                    strIM_Id = strIM_Id.Substring(0, strIM_Id.Length - 1);
                }
                else
                {
                    strIM_Id = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }





                List<ABM6_Account.Account> Acc = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> titleList = new List<ABM6_Invoice.Defination.Invoice>();


                if (strIM_Id != "")
                {
                    titleList = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref Acc, strIM_Id);


                    for (int k = 0; k < titleList.Count; k++)
                    {
                        string a = SMSDesc;
                        string b = "";
                        string mob = "";
                        mob = "";
                        // The first mobile field of the agent at index k is used; an empty or null
                        // value stops the run below.
                        if (Acc[k].AccDetails.CtMob1__AD_CtMob1 != null && Acc[k].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            mob = Acc[k].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }

                        if (mob == "")
                        {
                            MessageBox.Show("Enter Agent  Number First");
                            blnReturn = true;
                            return true;
                        }


                        bool contains = a.Contains("@");
                        int loopcount = 0;
                        while (contains == true)
                        {
                            string temp = "";
                            int posA = a.IndexOf("@");
                            temp = a.Substring(0, posA);
                            b = b + temp;
                            a = a.Substring(posA);
                            int lenBefore = a.Length;
                            int CurrentPosition = a.IndexOf(" ");
                            if (CurrentPosition > 0)
                            {
                                temp = a.Substring(0, CurrentPosition);
                                // Writes prefix and number joined by a dash; prefix "A" with
                                // number 45 gives "A-45 ".
                                if (temp == "@Invno")
                                {

                                    b = b + titleList[k].Prefix__IM_Prefix + "-" + titleList[k].InvNo__IM_InvNo.ToString() + " ";
                                    a = a.Substring(CurrentPosition);
                                }
                                else if (temp == "@Invdate")
                                {
                                    // The invoice date uses the same dd-MM-yy format as the lorry
                                    // receipt date in the other sender.
                                    b = b + titleList[k].Date__IM_Date.ToString("dd-MM-yy") + " ";
                                    a = a.Substring(CurrentPosition);
                                }
                                else if (temp == "@CustName")
                                {
                                    b = b + titleList[k].CustName.ToString() + " ";
                                    a = a.Substring(CurrentPosition);
                                }
                                else if (temp == "@invamt")
                                {
                                    // The bill amount is written with its default ToString format,
                                    // with no currency symbol or fixed decimals.
                                    b = b + titleList[k].BillAmt__IM_BillAmt.ToString() + " ";
                                    a = a.Substring(CurrentPosition);
                                }
                              
                              

                                if (a == "@Cmpname.")
                                {
                                    a = "";
                                    b = b + " ~ " + Program.CmpName.ToString();
                                }


                            }
                            else
                            {
                                // Replaces "@Cmpname." only when it is the whole remaining text,
                                // appending " ~ " and the company name.
                                if (a == "@Cmpname.")
                                {
                                    a = "";
                                    b = b + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            // Copies an unrecognised token as written so that a always shrinks and
                            // the loop ends.
                            if (a.Length == lenBefore)
                            {
                                // An unrecognised token is copied as written.
                                int tokenEnd = CurrentPosition > 0 ? CurrentPosition : a.Length;
                                b = b + a.Substring(0, tokenEnd);
                                a = a.Substring(tokenEnd);
                            }
                            contains = a.Contains("@");
                            loopcount++;

                        }
                        b = b + a;
                        // One message per invoice, sent to that invoice's agent.
                        Send_Message(b, mob, titleList[k].InvNo__IM_InvNo.ToString());
                    }
                }



                return blnReturn;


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
        /// Sends one message through the transport chosen by Program.oGlobal.smsFlag. A successful
        /// send is archived as a one-line CSV file. Exceptions are not caught here, so they reach
        /// the calling sender's catch.
        /// </summary>
        public void Send_Message(string Desc, string Number,string InvNo)
        {
            string OK = "";

            string result = "";
            // "D" sends through the SMS helper with the configured port, baud rate and time
            // setting. "G" and "W" each use a different helper routine. Any other flag leaves
            // result empty, so nothing is sent or archived.
            if (Program.oGlobal.smsFlag == "D")
            {
                result = Weldano.sms.SendSMS(Program.oGlobal.Port, Program.oGlobal.Baud, Program.oGlobal.Time, Desc, Number); 
            }
            else if (Program.oGlobal.smsFlag == "G")
            {
                result = Weldano.sms.SendSMS_GateWay(Number, Desc,
                 Program.oGlobal.smsUserId,
                 Program.oGlobal.smsPassword);
                // The length check keeps Substring(0, 2) from throwing on an empty or
                // one-character reply.
                if (result.Length > 1)
                {
                    OK = result.Substring(0, 2);
                }
                // The gateway reply is always shown to the user. Only its first two characters
                // decide whether the short "OK" or the full reply text appears.
                if (OK == "OK")
                {
                    MessageBox.Show(OK);
                }
                else
                {
                    MessageBox.Show(result);
                }
            }
            else if (Program.oGlobal.smsFlag == "W")
            {
                result = Weldano.sms.SendSMS_WayToSMS(Program.oGlobal.userName, Program.oGlobal.passWord, Desc, Number);

            }
            // Only a result equal to exactly "OK" is archived, so a longer reply that merely
            // starts with "OK" shows the OK box but writes no file.
            if (result == "OK")
            {
                string WebsitePath = AppDomain.CurrentDomain.BaseDirectory;

                // Creates SMS and then SMS\Outbox under the application's base directory, parent
                // first, before the file is opened.
                if (!System.IO.Directory.Exists(WebsitePath + "\\SMS"))
                {
                    System.IO.Directory.CreateDirectory(WebsitePath + "\\SMS");
                }
                if (!System.IO.Directory.Exists(WebsitePath + "\\SMS\\Outbox"))
                {
                    System.IO.Directory.CreateDirectory(WebsitePath + "\\SMS\\Outbox");
                }

                string Date = "";
                string File_Name;
                // Builds a stamp in the form yyyyMMdd_HHmmss from the local clock, with every part
                // zero-padded to a fixed width.
                Date = DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");
                // The name is <CmpCode>_<stamp>_<InvNo>.csv. FileMode.Create overwrites a file
                // with the same name, which happens when the same invoice is sent twice within one
                // second.
                File_Name = WebsitePath + "SMS\\Outbox\\" + Program.CmpCode.ToString() + "_" + Date + "_" + InvNo + ".csv";
                FileStream fs = new FileStream(File_Name, FileMode.Create, FileAccess.Write);
                StreamWriter sw = new StreamWriter(fs);
                 // The file line is "number,message", with the message written exactly as sent.
                 Desc = Number + "," + Desc;
               
                sw.WriteLine(Desc);
                // Closing the writer flushes it and also closes the underlying FileStream.
                sw.Close();
                
            }



        }
        #endregion

        /// <summary>
        /// Opens the SMS choice dialog and then runs the customer sends and the agent sends it
        /// returns, in that order. A true result from any sender ends the whole click.
        /// </summary>
        private void btnSMSSeviceNew_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;

                // Needs a current row with an id. With no current row, row.Index throws and the
                // catch reports it.
                if (dataGridView1["IM_Id", intRow].Value == null) { return; }

                string[] ArrItemValue;
                string[] ArrItemValueA;
                string[] ArrDescItemValue;
                string[] ArrDescItemValueAgent;
                frmsms frm = new frmsms();
                bool messagerecord = false;
                // The dialog is modal, so the arrays below are read only after it closes. A null
                // array means that part was not requested.
                frm.ShowDialog();
                // Item and SMSDescription are read as parallel arrays: entry i of Item names the
                // message type for template i.
                ArrItemValue = frm.Item;
                ArrDescItemValue = frm.SMSDescription;

                ArrItemValueA = frm.ItemA;
                ArrDescItemValueAgent = frm.SMSAgentDescriptionAgent;
                if (ArrItemValue != null)
                {
                    if (ArrItemValue.Length > 0)
                    {
                        for (int i = 0; i < ArrItemValue.Length; i++)
                        {
                            // "L.R." and "Due" choose the lorry receipt and due-payment senders;
                            // any other entry is skipped.
                            if (ArrItemValue[i] == "L.R.")
                            {
                                messagerecord = sendSMS_LRNo(ArrDescItemValue[i]);
                                if (messagerecord == true)
                                {
                                    return;
                                }
                            }
                            else if (ArrItemValue[i] == "Due")
                            {
                                messagerecord = sendSMS_Due(ArrDescItemValue[i]);
                                if (messagerecord == true)
                                {
                                    return;
                                }
                            }
                        }
                    }
                }
                // Agent sends run only if no customer send returned true.
                if (ArrItemValueA != null)
                {
                    if (ArrItemValueA.Length > 0)
                    {
                        for (int i = 0; i < ArrItemValueA.Length; i++)
                        {
                            if (ArrItemValueA[i] == "L.R.")
                            {
                                messagerecord = sendSMS_LRNo_Agent(ArrDescItemValueAgent[i]);
                                if (messagerecord == true)
                                {
                                    return;
                                }
                            }
                            else if (ArrItemValueA[i] == "Due")
                            {
                                messagerecord = sendSMS_Due_Agent(ArrDescItemValueAgent[i]);
                                if (messagerecord == true)
                                {
                                    return;
                                }
                            }

                        }
                    }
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
        private void cmbsendSMS_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Reloads the grid when this combo changes, but only while FilterFlag is "T".
        /// </summary>
        private void cmbyesno_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                    return;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Works on exactly one invoice. It shows that invoice's received-challan flag, asks for
        /// confirmation, passes the flag to the data layer and reloads the grid.
        /// </summary>
        private void btnRCVD_Click(object sender, EventArgs e)
        {
            try
            {
                int Cnt = 0;
                int i;

                // In "T" mode the ticked checkboxes define the record, and Get_Selected_Invoices
                // reports the count and the chosen id through Cnt and GvId.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref Cnt, ref GvId);
                    // Zero or several ticks clears every checkbox and refocuses column 0 of the
                    // current row, so the user can tick again.
                    if (Cnt > 1 || Cnt == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (i = 0; i < dataGridView1.Rows.Count; i++)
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
                    if (dataGridView1.CurrentRow == null) { return; }
                    // The last grid row is treated as holding no invoice, so a click while it is
                    // current does nothing.
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else return;
                }

                string strRcvdChallan;

                // Reads the flag at intRow. A null cell makes ToString throw into the catch.
                strRcvdChallan = dataGridView1["IM_RcvdChallan", intRow].Value.ToString();
                // An empty flag is shown and passed on as "N".
                if (strRcvdChallan == "") strRcvdChallan = "N";

                DialogResult dlg = MessageBox.Show("Rcvd Flag IS '" + strRcvdChallan + "'. You want to change ???", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dlg != DialogResult.Yes) { return; }

                // Passes the id and the flag as currently shown, not a new value.
                Program.ObjInvoiceDL.Update_challan_RcvdFlag(GvId, strRcvdChallan);

                MessageBox.Show("Record Update Successfully");

                // Reloading shows the value the database now holds.
                Fill_InviceGridView();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Allows only digits, backspace (character 8) and a single '-'. For example, "12" accepts
        /// '-' to become "12-", and any further '-' is rejected.
        /// </summary>
        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtInvoiceNo.Text.Contains("-"))
                {
                    // A dash is already present, so only digits and backspace are allowed.
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8) { e.Handled = true; }
                    else { e.Handled = false; }
                }
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '-') { e.Handled = true; }
                    else { e.Handled = false; }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void BtnUpAComm_MouseHover(object sender, EventArgs e)
        {
            try
            {
                DescTip.SetToolTip(BtnUpAComm, "Update agent Comm.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    
        /// <summary>
        /// Sets the agent commission percentage of every ticked invoice in one data-layer call. It
        /// then writes the same percentage into the grid so the screen matches without a reload.
        /// </summary>
        private void BtnUpAComm_Click(object sender, EventArgs e)
        {
            int Rows1;

            try
            {
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;
                // Only an empty box or the exact text "0" is rejected; "0.0" passes.
                if (txtAgnetCommPer.Text.Length == 0 || txtAgnetCommPer.Text == "0")
                {
                    MessageBox.Show("Add to Per First.");
                    txtAgnetCommPer.Focus();
                    return;
                }

                string strIM_Id = "";

                int Cnt = 0;

                Rows1 = dataGridView1.Rows.Count;
                // Get_Selected_Invoices returns the comma-joined id list and the number of ticked
                // rows in Cnt.
                strIM_Id = Get_Selected_Invoices(ref Cnt);

                if (Cnt <= 0)
                {
                    MessageBox.Show("Please select any records " +
                        "You want update Agent Comm", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                switch (MessageBox.Show("Are You sure want to update Agent Comm for selected Record",
                    "Confirmation Update Comm", MessageBoxButtons.YesNo,
                MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:

                        double dblAgentCommper = 0;

                        dblAgentCommper = Convert.ToDouble(txtAgnetCommPer.Text.ToString());

                        Program.ObjInvoiceDL.Update_AgentComm(strIM_Id, dblAgentCommper);

                        MessageBox.Show("Update Record Saved Successfully .");

                        // Stops one row short of Rows.Count, treating the last row as holding no
                        // invoice. Hidden rows keep their old value on screen.
                        for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                        {
                            if (Convert.ToBoolean(dataGridView1[0, i].Value))
                            {
                                if (dataGridView1.Rows[i].Visible)
                                {


                                    dataGridView1["IM_AgentCommPer", i].Value = txtAgnetCommPer.Text.ToString();
                                }
                            }
                        }
                        // Resetting to "0" means the next click needs a new percentage before it
                        // can update anything.
                        txtAgnetCommPer.Text = "0";

                        break;

                    case DialogResult.No:
                        break;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Allows digits, backspace and the decimal point in the percentage box.
        /// </summary>
        private void txtAgnetCommPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.') { e.Handled = true; }
                else { e.Handled = false; }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void label11_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Hands the ticked, paid invoices of the filtered agent to the commission form. The form
        /// receives the id list and the agent id and works on them after this method returns.
        /// </summary>
        private void btnGenerateComm_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;

                // SelId 0 means no agent is chosen in the filter, and commission is generated for
                // one agent at a time.
                if (alstagent.SelId == 0)
                {
                    MessageBox.Show("Please Filter by any agent First", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstagent.Focus();
                    return;
                }



                string strIM_Id = "";

                int Cnt = 0;
                bool blnnotPaid = false;

                // Returns the id list and sets blnnotPaid when any ticked invoice is unpaid.
                strIM_Id = Get_Selected_PaidInvoices(ref Cnt, ref blnnotPaid);
                int x = strIM_Id.Length;

                if (Cnt <= 0)
                {
                    MessageBox.Show("Please select any records " +
                        "You want update Agent Commission", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // One unpaid invoice blocks the whole batch; nothing is partly generated.
                if (blnnotPaid == true)
                {
                    MessageBox.Show("Please select only Paid records", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                switch (MessageBox.Show("Are You sure want to Generate Agent Commission",
                    "Confirmation Generate Comm", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        // The flag is set before the commission form opens.
                        UpdateAFlag = "F";

                        frmAgentcommNew frm = new frmAgentcommNew();
                        frm.DirectFlag = "T";
                        frm.strChallanId = strIM_Id;
                        frm.AgentId = alstagent.SelId;
                        frm.MdiParent = MdiParent;
                        // Shown as a non-modal child of the same MDI parent, so this method
                        // returns at once while the form stays open.
                        frm.Show();
                        

                        break;

                    case DialogResult.No:
                        break;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Each radio filter simply reloads the grid; the choice is read during the reload.
        /// </summary>
        private void rdall_Click(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void rdgeneomm_Click(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void rdwogeneomm_Click(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints or previews the invoice detail report. It first checks the ticked rows, then
        /// refills the report staging data and finally clears the selection.
        /// </summary>
        public void Print_InvoiceListdetail()
        {
            try
            {
                int Rows1 = dataGridView1.Rows.Count;
                List<long> lst1 = new List<long>();

                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;

                string strIdList = "";
                int Cnt = 0;

                for (int i1 = 0; i1 < Rows1; i1++)
                {

                    // Any ticked, visible row whose column 5 holds "IO" cancels the whole print
                    // before any data is written. A null column 5 cell makes ToString throw into
                    // the catch.
                    if ((Convert.ToBoolean(dataGridView1[0, i1].Value)) == true)
                    {
                        if (dataGridView1.Rows[i1].Visible)
                        {
                            if (dataGridView1[5, i1].Value.ToString() == "IO")
                            {
                                MessageBox.Show("You Can not Print This Record", "Message"
                                    , MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }

                    }
                }

                // The check above was done first, so the staging data is never touched for a
                // rejected selection.
                strIdList = Get_Selected_Invoices(ref Cnt);
                
                if (Cnt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    return;
                }

                // The staging rows are deleted before the selected invoices are inserted, so the
                // report shows only this selection.
                int retVal = Program.ObjInvoiceDL.Delete_rpt_invoice(0);


                retVal = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_Details(strIdList);

                int i;
                ABM_6.Reports.Master.rptViewerCustomer rpt = new ABM_6.Reports.Master.rptViewerCustomer();
                rpt.ReportName = "InvoiceListDetail.rpt";
                string strPrintQuestion;
                strPrintQuestion = "InvoiceListDetail.rpt";
                rpt.ReportPath = Program.oGlobal.RptPath;
                rpt.ParameterFieldCount = 3;  //No. of Fields used in Report (Distinct one at a time)
                // Only the first slot is filled, with the machine id, which the report takes as
                // its parameter.
                string[] str = new string[10];  //Your Report Question Marks (?)

                str[0] = Program.oGlobal.MacId.ToString();

                // Without preview, the report goes straight to the printer with the same
                // three-parameter layout; with preview, the viewer is opened instead.
                if ((!chkPrintPreview.Checked))
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strPrintQuestion, Program.oGlobal.RptPath, 3, str);
                }
                else
                    if (chkPrintPreview.Checked == true)
                    {

                        rpt.item[0] = Program.oGlobal.MacId.ToString();
                        rpt.Show();
                    }

                int Rows2 = dataGridView1.Rows.Count;
                // Clearing the selection after printing stops a second click from printing the
                // same invoices again.
                chkSelectAll.Checked = false;
                for (i = 0; i < Rows2; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }



            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Opens a preview of the invoice detail list for the ticked, visible rows. Options and the
        /// period heading are passed as named report parameters instead of staged rows.
        /// </summary>
        public void Print_InvoiceListdetailNew()
        {
            try
            {
                string strIM_Id = "";


                // Rows1 leaves out the last grid row for the "IO" check and sizes the Id array.
                int Rows1 = dataGridView1.Rows.Count - 1;
                for (int i1 = 0; i1 < Rows1; i1++)
                {

                    if ((Convert.ToBoolean(dataGridView1[0, i1].Value)) == true)
                    {
                        if (dataGridView1.Rows[i1].Visible)
                        {
                            if (dataGridView1[5, i1].Value.ToString() == "IO")
                            {
                                MessageBox.Show("You Can not Print This Record", "Message"
                                    , MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }

                    }
                }
                // The period range is used only for the heading text, not to filter the rows.
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                int Cnt = 0;
                long bln = 0;
                long[] Id;
                Id = new long[Rows1];


                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {

                    if ((Convert.ToBoolean(dataGridView1[0, i].Value)) == true)
                    {
                        bln = 0;

                        if (dataGridView1.Rows[i].Visible)
                        {
                            // Only visible ticked rows are collected, so invoices hidden by a
                            // search or filter are left out.
                            bln = long.Parse(dataGridView1["IM_Id", i].Value.ToString());

                            strIM_Id = strIM_Id + bln.ToString() + ",";
                            Id[Cnt] = bln;
                            Cnt = Cnt + 1;
                        }

                    }

                }

                if (Cnt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Removes the trailing comma, turning "7,9," into "7,9".
                if (strIM_Id.Length > 0)
                {
                    strIM_Id = strIM_Id.Substring(0, strIM_Id.Length - 1);
                }

                string HeaderVisbile;

                // The address and payment-days checkboxes become the "Y"/"N" flags the report
                // reads.
                if (chkWithAddress.Checked)
                {
                    HeaderVisbile = "Y";
                }
                else
                {
                    HeaderVisbile = "N"; ;
                }

                string strPymtDaysFlag;

                if (chkWithPymtDays.Checked)
                {
                    strPymtDaysFlag = "Y";
                }
                else
                {
                    strPymtDaysFlag = "N"; ;
                }
                ABM_6.Reports.Master.rptViewer rpt = new ABM_6.Reports.Master.rptViewer();
                rpt.ReportName = "rptInvoiceDetailsList.rpt";
                string strHeader = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();
                rpt.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> lstItems = new List<AmisysItem>();
                // The report reads these values by name: the id list goes in as strIds1, and
                // OrderBy is fixed to "D".
                lstItems.Add(new AmisysItem("HeaderVisible", 0, HeaderVisbile, 0));
                lstItems.Add(new AmisysItem("strIds1", 0, strIM_Id, 0));
                lstItems.Add(new AmisysItem("PymtDaysFlag", 0, strPymtDaysFlag, 0));
                lstItems.Add(new AmisysItem("OrderBy", 0, "D", 0));
                lstItems.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                lstItems.Add(new AmisysItem("Header", 0, strHeader, 0));

                rpt.ParameterList = lstItems;

                // This report is always previewed; there is no direct-print path.
                rpt.Show();
                int Rows2 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < Rows2; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// When the search box is left empty, this puts the placeholder text back and rebinds the
        /// grid to a fresh view of dt. That drops any search filter, and the colours and totals are
        /// recomputed.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {

            try
            {
                if (txtSerch.Text.Length.Equals(0))
                {
                    // Setting Text raises TextChanged, which skips the search because the new text
                    // equals the placeholder.
                    txtSerch.Text = "type what you looking";

                    DataView dv = new DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = dv;
                    Set_Color_CalculateTotal();

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Searches on each change except when the text is the placeholder. Both the grid and the
        /// data table are passed by reference.
        /// </summary>
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            if (txtSerch.Text != "type what you looking")
            {
                AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }
        }

    }
}
