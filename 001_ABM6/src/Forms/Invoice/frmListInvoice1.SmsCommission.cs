/*
 * Lets the user act on the invoice rows checked in column 0 of dataGridView1: sending template SMS
 * messages to agents, marking a challan as received, setting and generating agent commission,
 * printing invoice lists and searching the grid. For SMS, btnSMSSeviceNew_Click opens frmsms and
 * calls one sender per chosen item. Each agent sender joins the checked IM_Id values into a comma
 * list, loads the invoices and their agent accounts, replaces the '@' tokens in the template and
 * hands each message to Send_Message. Send_Message picks a channel from Program.oGlobal.smsFlag
 * and writes an outbox CSV when the reply is "OK". The handlers share intRow, GvId, dt and
 * LogMessage, and a true return from any sender stops the remaining sends.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.IO;


namespace ABM_6.Forms.Invoice
{
    using ABM6_Invoice;
    using ABM6_Invoice.Defination;
    using static Program;
    using ABM6_Account;
    public partial class frmListInvoice1 : Form
    {
        /// <summary>
        /// Builds and sends one agent message per selected invoice. It returns true when no row is
        /// checked, when an agent has no mobile number, or when an exception is caught, and the
        /// caller then stops. lstAccount[k] is read alongside lstInv[k], so the code treats the two
        /// lists as parallel and in the same order.
        /// </summary>
        public bool sendSMS_LRNo_Agent(string SMSDesc)
        {
            try
            {
                List<Account> lstAccount = new List<Account>();
                List<Invoice> lstInv = new List<Invoice>();
                bool blCancel = false;
                int RCount = dataGridView1.Rows.Count;
                string SelIDs = "";
                int SelCnt = 0;
                for (int loop = 0; loop < RCount; loop++)
                {
                    // Column 0 is the selection checkbox, and Convert.ToBoolean turns a null cell
                    // into false, so rows never ticked are skipped.
                    if (Convert.ToBoolean(dataGridView1[0, loop].Value) == true)
                    {
                        long llvalue = 0;
                        // With rows 12 and 40 checked, SelIDs becomes "12,40,", and the trailing
                        // comma is cut below to give "12,40".
                        llvalue = (long.Parse(this.dataGridView1.Rows[loop].Cells["IM_Id"].Value.ToString()));
                        SelIDs = SelIDs + llvalue + ",";
                        SelCnt = SelCnt + 1;
                    }
                }
                if (SelCnt > 0)
                {
                    SelIDs = SelIDs.Substring(0, SelIDs.Length - 1);
                }
                else
                {
                    SelIDs = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // True is returned so the caller does not go on to its other SMS items.
                    return true;
                }

                // This branch is always taken here, because the empty case has already returned.
                if (SelIDs != "")
                {
                    // The invoices are returned, and their agent accounts are filled into
                    // lstAccount through the ref argument.
                    lstInv = ObjInvoiceDL.ReadAll_SelectedAgentName(ref lstAccount, SelIDs);
                    for (int k = 0; k < lstInv.Count; k++)
                    {
                        string str = SMSDesc;
                        string newString = "";
                        string SMSNUmber = "";
                        // Only CtMob1 is used, and a null or empty value leaves SMSNUmber blank.
                        if (lstAccount[k].AccDetails.CtMob1__AD_CtMob1 != null && lstAccount[k].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            SMSNUmber = lstAccount[k].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        if (SMSNUmber == "")
                        {
                            MessageBox.Show("Enter Agent Number First");
                            // Messages already sent for earlier invoices in this loop are not
                            // undone; only the remaining ones are skipped.
                            blCancel = true; return true;
                        }

                        // The loop is entered only when the template holds an '@' token; text after
                        // the last token is added once the loop ends.
                        bool Bln = str.Contains("@");
                        while (Bln == true)
                        {
                            string strSt = "";
                            // Text before the next '@' goes to the output unchanged, and str is
                            // cut so that it starts at the token.
                            int Index = str.IndexOf("@");
                            strSt = str.Substring(0, Index);
                            newString = newString + strSt;
                            str = str.Substring(Index);

                            // A token ends at the first space. The index can't be 0 because str
                            // starts with '@', and it is -1 when the token is the last text in the
                            // template.
                            int index = str.IndexOf(" ");
                            // Trace of "LR @L.R.No. on @LRDate. @Cmpname.": pass one copies "LR "
                            // and replaces "@L.R.No." with the LR number plus ". ", leaving " on
                            // @LRDate. @Cmpname.". Pass two copies " on " and replaces the date,
                            // which leaves " @Cmpname.", and the check below turns that into " ~ "
                            // plus the company name.
                            if (index > 0)
                            {
                                strSt = str.Substring(0, index);
                                // @CustName is replaced with the invoice's customer name followed
                                // by a space.
                                if (strSt == "@CustName")
                                {
                                    newString = newString + lstInv[k].CustName.ToString() + " ";
                                    str = str.Substring(index);
                                }
                                if (strSt == "@trana")
                                {
                                    newString = newString + lstInv[k].TransportName__IM_Transport.ToString() + " ";
                                    str = str.Substring(index);
                                }
                                else if (strSt == "@L.R.No.")
                                {
                                    // The token's own trailing dot is replaced by ". ", and the
                                    // space that ended the token stays at the front of str.
                                    newString = newString + lstInv[k].LRNo__IM_LRNo.ToString() + ". ";
                                    str = str.Substring(index);
                                }
                                else if (strSt == "@LRDate.")
                                {
                                    // The LR date is written as dd-MM-yy.
                                    newString = newString + lstInv[k].LRDate__IM_LRDate.ToString("dd-MM-yy") + ". ";
                                    str = str.Substring(index);
                                }
                                // After a replacement, str starts with the separating space, so a
                                // company-name token at the very end shows up as " @Cmpname.". It
                                // is cleared and the text " ~ " plus CmpName is added.
                                if (str == " @Cmpname.")
                                {
                                    str = "";
                                    newString = newString + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                // With no space left, str is the final token, and only the exact
                                // "@Cmpname." is replaced here.
                                if (str == "@Cmpname.")
                                {
                                    str = "";
                                    newString = newString + " ~ " + Program.CmpName.ToString();
                                }
                            }
                           
                            // A token that no branch above replaced is copied as it stands. The loop
                            // ends once no '@' remains.
                            if (str.StartsWith("@"))
                            {
                                newString = newString + (index > 0 ? str.Substring(0, index) : str);
                                // When no space follows, the whole remainder is copied and str is
                                // emptied. That ends the loop; otherwise an unknown last token
                                // would keep the loop running.
                                str = index > 0 ? str.Substring(index) : "";
                            }
                            Bln = str.Contains("@");
                        }                        
                        newString = newString + str;
                        // The invoice number is passed only so the outbox file name can carry it.
                        Send_Message(newString, SMSNUmber, lstInv[k].InvNo__IM_InvNo.ToString());
                    }
                }
                // This line is reached only after every selected invoice has been sent a message,
                // so blCancel is still false here.
                return blCancel;

            }
            catch (Exception ex)
            {
                // Every failure is shown to the user and written through objLog, and true is
                // returned so the caller stops its remaining SMS items.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        /// <summary>
        /// Follows the same selection, account lookup and token loop as sendSMS_LRNo_Agent, with
        /// invoice tokens in place of the LR tokens. Here newString holds the part of the template
        /// not yet read, and newString1 collects the output.
        /// </summary>
        public bool sendSMS_Due_Agent(string SMSDesc)
        {
            try
            {
                List<Account> lstAccount = new List<Account>();
                List<Invoice> lstInv = new List<Invoice>();
                bool blCancel = false;
                int RCount = dataGridView1.Rows.Count;
                string SelIDs = "";
                int SelCnt = 0;
                for (int loop = 0; loop < RCount; loop++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, loop].Value) == true)
                    {
                        long llvalue = 0;
                        llvalue = (long.Parse(this.dataGridView1.Rows[loop].Cells["IM_Id"].Value.ToString()));
                        SelIDs = SelIDs + llvalue + ",";
                        SelCnt = SelCnt + 1;
                    }
                }
                if (SelCnt > 0)
                {
                    SelIDs = SelIDs.Substring(0, SelIDs.Length - 1);
                }
                else
                {
                    SelIDs = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }

                if (SelIDs != "")
                {
                    lstInv = ObjInvoiceDL.ReadAll_SelectedAgentName(ref lstAccount, SelIDs);
                    for (int k = 0; k < lstInv.Count; k++)
                    {
                        // newString starts as the full template and shrinks as it is read, while
                        // newString1 grows into the message.
                        string newString = SMSDesc;
                        string newString1 = "";
                        string SMSNUmber = "";
                        if (lstAccount[k].AccDetails.CtMob1__AD_CtMob1 != null && lstAccount[k].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            SMSNUmber = lstAccount[k].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        if (SMSNUmber == "")
                        {
                            MessageBox.Show("Enter Agent  Number First");
                            blCancel = true; return true;
                        }

                        bool Bln = newString.Contains("@");
                        while (Bln == true)
                        {
                            string strSt = "";
                            int Index = newString.IndexOf("@");
                            strSt = newString.Substring(0, Index);
                            newString1 = newString1 + strSt;
                            newString = newString.Substring(Index);

                            // This is -1 for a last token that has no space after it, and that
                            // case is handled by the else branch.
                            int index = newString.IndexOf(" ");
                            if (index > 0)
                            {
                                strSt = newString.Substring(0, index);
                                // @Invno becomes the prefix, a hyphen and the number; prefix "A"
                                // and number 15 give "A-15 ".
                                if (strSt == "@Invno")
                                {
                                    newString1 = newString1 + lstInv[k].Prefix__IM_Prefix + "-" +
                                    lstInv[k].InvNo__IM_InvNo.ToString() + " ";
                                    newString = newString.Substring(index);
                                }
                                else if (strSt == "@Invdate")
                                {
                                    // The invoice date is written as dd-MM-yy.
                                    newString1 = newString1 + lstInv[k].Date__IM_Date.ToString("dd-MM-yy") + " ";
                                    newString = newString.Substring(index);
                                }
                                else if (strSt == "@CustName")
                                {
                                    newString1 = newString1 + lstInv[k].CustName.ToString() + " ";
                                    newString = newString.Substring(index);
                                }
                                else if (strSt == "@invamt")
                                {
                                    // The bill amount uses its default ToString formatting, with
                                    // no format string.
                                    newString1 = newString1 + lstInv[k].BillAmt__IM_BillAmt.ToString() + " ";
                                    newString = newString.Substring(index);
                                }
                                if (newString == "@Cmpname.")
                                {
                                    newString = "";
                                    newString1 = newString1 + " ~ " + Program.CmpName.ToString();
                                }

                            }
                            else
                            {
                                // A template ending "@invamt @Cmpname." reaches this branch on the
                                // pass after the amount. That pass copies the leading space,
                                // leaving exactly "@Cmpname.", which is replaced by " ~ " plus
                                // CmpName.
                                if (newString == "@Cmpname.")
                                {
                                    newString = "";
                                    newString1 = newString1 + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            // A token that matched nothing, such as "@abc", is copied as it stands
                            // so the loop can move past it. When no space follows it, the
                            // remainder is emptied.
                            if (newString.StartsWith("@"))
                            {
                                newString1 = newString1 + (index > 0 ? newString.Substring(0, index) : newString);
                                newString = index > 0 ? newString.Substring(index) : "";
                            }
                            Bln = newString.Contains("@");
                        }
                        // Whatever text follows the last token is appended. For a template with no
                        // '@', this is the whole text.
                        newString1 = newString1 + newString;
                        Send_Message(newString1, SMSNUmber, lstInv[k].InvNo__IM_InvNo.ToString());
                    }
                }
                return blCancel;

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
        /// Sends a message on the channel chosen by smsFlag. "D" sends through a port, baud rate
        /// and time setting, "G" uses a gateway with a user id and password, and "W" uses a web
        /// login with a user name and password. Any other flag leaves HttpWebRes empty, so nothing
        /// is sent and no file is written.
        /// </summary>
        public void Send_Message(string Desc, string Number,string InvNo)
        {
            string Str = "";
            string HttpWebRes = "";
            if (Program.oGlobal.smsFlag == "D")
            {
                HttpWebRes = Weldano.sms.SendSMS(Program.oGlobal.Port,Program.oGlobal.Baud,
                    Program.oGlobal.Time, Desc, Number);

            }
            else if (Program.oGlobal.smsFlag == "G")
            {
                 HttpWebRes = Weldano.sms.SendSMS_GateWay(Number, Desc, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
                // Only the gateway reply is shown to the user. Str keeps its first two characters,
                // so a reply such as "OK:123" shows just "OK", and any other reply is shown in
                // full.
                if (HttpWebRes.Length > 1)
                {
                    Str = HttpWebRes.Substring(0, 2);
                }
                if (Str == "OK")
                {                    
                    MessageBox.Show(Str);                   
                }
                else
                {                    
                    MessageBox.Show(HttpWebRes);
                }
            }
            else if (Program.oGlobal.smsFlag == "W")
            {
                HttpWebRes = Weldano.sms.SendSMS_WayToSMS(Program.oGlobal.userName,
                    Program.oGlobal.passWord, Desc, Number);
            }
           
            // Only a reply that equals "OK" exactly gets an outbox record. A gateway reply that
            // merely starts with "OK" shows a message box but writes no file.
            if (HttpWebRes == "OK")
            {
                string curFile = System.AppDomain.CurrentDomain.BaseDirectory;

                // The SMS folder is created before SMS\Outbox because the outbox sits inside it.
                if (!System.IO.Directory.Exists(curFile + @"\SMS"))
                {
                    System.IO.Directory.CreateDirectory(curFile + @"\SMS");
                }
                if (!System.IO.Directory.Exists(curFile + @"\SMS\Outbox"))
                {
                    System.IO.Directory.CreateDirectory(curFile + @"\SMS\Outbox");
                }
                string strFileNmaeOt;
                string strpath;
                FileStream fileoutbox;
                StreamWriter strmOb;
                // The timestamp is year, month and day followed by "_" and the time. Month, day,
                // hour, minute and second are padded to two digits, so 9:05:07 gives "090507".
                strFileNmaeOt = System.DateTime.Now.Date.Year + System.DateTime.Now.Date.Month.ToString("00") + System.DateTime.Now.Date.Day.ToString("00") + "_" + System.DateTime.Now.Hour.ToString("00") + System.DateTime.Now.Minute.ToString("00") + System.DateTime.Now.Second.ToString("00");
                // The name is CmpCode_timestamp_InvNo.csv. FileMode.Create replaces an existing
                // file, so two sends for the same invoice within the same second keep only the
                // later one.
                strpath = curFile + @"SMS\Outbox\" + Program.CmpCode.ToString() + "_" + strFileNmaeOt + "_" + InvNo + ".csv";
                fileoutbox = new System.IO.FileStream(strpath, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                strmOb = new StreamWriter(fileoutbox);
                // Each file holds one line with the number, a comma and the message text.
                Desc = Number + "," + Desc;
                strmOb.WriteLine(Desc);
                // Closing the writer flushes it and also closes the FileStream under it.
                strmOb.Close();
            }

        }
        /// <summary>
        /// Needs a current row that has an IM_Id, and then opens frmsms modally. The dialog's Item
        /// and SMSDescription arrays are read as parallel, as are ItemA and
        /// SMSAgentDescriptionAgent. Customer items are handled first and agent items after them.
        /// </summary>
        private void btnSMSSeviceNew_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow currentRow = new DataGridViewRow();
                currentRow = this.dataGridView1.CurrentRow;
                this.intRow = currentRow.Index;
                // A row with no IM_Id value ends the handler before the dialog opens.
                if (this.dataGridView1.Rows[intRow].Cells["IM_Id"].Value == null)
                {
                    return;
                }
                string[] Item;
                string[] ItemV;
                string[] strSMSDesc;
                string[] StrSMSAgentDesc;
                frmsms obj = new frmsms();
                bool Bln = false;
                // The dialog is modal, so its arrays are read only after it closes. A null or
                // empty array skips that group.
                obj.ShowDialog();
                Item = obj.Item;
                strSMSDesc = obj.SMSDescription;
                ItemV = obj.ItemA;
                StrSMSAgentDesc = obj.SMSAgentDescriptionAgent;
                if (Item != null && Item.Length > 0)
                {
                    for (int k = 0; k < Item.Length; k++)
                    {
                        if (Item[k] == "L.R.")
                        {
                            // Any true result ends the whole handler, so later items in either
                            // array are not sent.
                            Bln = sendSMS_LRNo(strSMSDesc[k]);
                            if (Bln == true)
                                return;
                        }
                        else if (Item[k] == "Due")
                        {
                            Bln = sendSMS_Due(strSMSDesc[k]);
                            if (Bln == true)
                                return;
                        }
                    }
                }
                // Agent messages are sent through the senders above, with the template taken from
                // the agent array at the same position.
                if (ItemV != null && ItemV.Length > 0)
                {
                    for (int k = 0; k < ItemV.Length; k++)
                    {
                        if (ItemV[k] == "L.R.")
                        {
                            Bln = sendSMS_LRNo_Agent(StrSMSAgentDesc[k]);
                            if (Bln == true)
                                return;
                        }
                        else if (ItemV[k] == "Due")
                        {
                            Bln = sendSMS_Due_Agent(StrSMSAgentDesc[k]);
                            if (Bln == true)
                                return;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
     
        private void cmbsendSMS_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// The grid is reloaded only while FilterFlag is "T".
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Finds one invoice in one of two ways. When CurrentRowFlag is "T", exactly one row must
        /// be checked; otherwise the current row is used. Its IM_RcvdChallan value is then saved
        /// with GvId, and the grid is reloaded.
        /// </summary>
        private void btnRCVD_Click(object sender, EventArgs e)
        {
            try
            {
                int Count = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref Count, ref GvId);
                    // Zero or several checked rows clear every checkbox and put focus back on the
                    // grid's current row.
                    if (Count > 1 || Count == 0)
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
                    if ((Object)dataGridView1.CurrentRow == null)
                        return;

                    // The grid's last row is treated as having no invoice, so choosing it does
                    // nothing.
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(this.dataGridView1.Rows[intRow].Cells["IM_Id"].Value.ToString());
                    }
                    else
                    { return; }
                }

                // The flag is read from row intRow. In the checked-row mode, this handler does not
                // set intRow.
                string Flag = dataGridView1.Rows[intRow].Cells["IM_RcvdChallan"].Value.ToString();
                ObjInvoiceDL.Update_challan_RcvdFlag(GvId, Flag);

                MessageBox.Show("Record Update Successfully");
                this.Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Digits and backspace are always let through. A hyphen (45) is allowed only while the
        /// text has none, so typing adds at most one hyphen.
        /// </summary>
        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtInvoiceNo.Text.Contains("-"))
                {
                    if ((e.KeyChar >= 48 && e.KeyChar <= 57) || e.KeyChar == 8 )
                    {
                        e.Handled = false;
                    }
                    else
                    {
                        e.Handled = true;
                    }
                }
                else
                {
                    if ((e.KeyChar >= 48 && e.KeyChar <= 57) || e.KeyChar == 8 || e.KeyChar == 45)
                    {
                        e.Handled = false;
                    }
                    else
                    {
                        e.Handled = true;
                    }
                }
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void BtnUpAComm_MouseHover(object sender, EventArgs e)
        {
            try
            {
                // The tooltip text is set while the pointer is over the button, so it is in place
                // when the tooltip appears.
                this.DescTip.SetToolTip((Control)this.BtnUpAComm, "Update agent Comm.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Needs a percentage other than blank or "0" and at least one checked invoice, then asks
        /// for confirmation. The percentage is saved for the selected ids and copied into the
        /// visible grid rows, so the grid does not need a reload.
        /// </summary>
        private void BtnUpAComm_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow currentRow = new DataGridViewRow();
                currentRow = this.dataGridView1.CurrentRow;
                this.intRow = currentRow.Index;
                if (this.txtAgnetCommPer.Text.Length == 0 || this.txtAgnetCommPer.Text == "0")
                {
                    MessageBox.Show("Add to Per First.");
                    this.txtAgnetCommPer.Focus();
                    return;
                }
                string strChallanId = "";
                int selCount = 0;
                // The comma list of selected ids is returned, and selCount is set through ref.
                strChallanId = this.Get_Selected_Invoices(ref selCount);
                if (selCount <= 0)
                {
                    MessageBox.Show("Please select any records You want update Agent Comm", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    switch (MessageBox.Show("Are You sure want to update Agent Comm for selected Record", "Confirmation Update Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            double commper = 0;
                            commper = Convert.ToDouble(this.txtAgnetCommPer.Text.ToString());
                            ObjInvoiceDL.Update_AgentComm(strChallanId, commper);
                            MessageBox.Show("Update Record Saved Successfully .");
                            // The loop stops before the last row and updates only rows that are
                            // both checked and visible.
                            for (int loop = 0; loop < this.dataGridView1.Rows.Count - 1; loop++)
                            {
                                if (Convert.ToBoolean(dataGridView1[0, loop].Value) == true)
                                {
                                    if (this.dataGridView1.Rows[loop].Visible == true)
                                    {
                                        dataGridView1.Rows[loop].Cells["IM_AgentCommPer"].Value = this.txtAgnetCommPer.Text.ToString();
                                    }
                                }
                            }
                            // Resetting to "0" means the next click needs a new percentage to be
                            // typed first.
                            this.txtAgnetCommPer.Text = "0";
                            break;
                        case DialogResult.No:
                            return;
                        default:
                            return;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtAgnetCommPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Digits, backspace and the period (46) are the only keys accepted.
                if ((e.KeyChar >= 48 && e.KeyChar <= 57) || e.KeyChar == 8 || e.KeyChar == 46)
                {
                    e.Handled = false;
                }
                else
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        private void label11_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// An agent must be picked in alstagent, and every checked row must be a paid invoice.
        /// After confirmation, frmAgentcommNew opens as a modeless MDI child with the selected ids
        /// and the agent id, so this handler returns at once.
        /// </summary>
        private void btnGenerateComm_Click(object sender, EventArgs e)
        {
            try
            {
               DataGridViewRow currentRow = new DataGridViewRow();
                currentRow = this.dataGridView1.CurrentRow;
                this.intRow = currentRow.Index;
                if (alstagent.SelId == 0)
                {
                    MessageBox.Show("Please Filter by any agent First", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstagent.Focus();
                    return;
                }
                string strChallanId = "";
                Int32 intSelCount = 0;
                bool blErr = false; 
                // intSelCount and blErr are set through ref; blErr true means a checked row was
                // not a paid invoice.
                strChallanId = this.Get_Selected_PaidInvoices(ref intSelCount,ref blErr);
                int Len;
                Len = strChallanId.Length;
                if (intSelCount <= 0)
                {
                    MessageBox.Show("Please select any records You want update Agent Commission", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if(blErr == true)
                {
                    MessageBox.Show("Please select only Paid records", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                switch (MessageBox.Show("Are You sure want to Generate Agent Commission", "Confirmation Generate Comm",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                       
                         // UpdateAFlag is set to "F" before the commission form opens.
                         this.UpdateAFlag = "F";
                        Forms.Invoice.frmAgentcommNew frmac = new Forms.Invoice.frmAgentcommNew();
                        // DirectFlag "T" is passed together with the id list and the agent id to
                        // the new form.
                        frmac.DirectFlag = "T";
                        frmac.strChallanId = strChallanId;
                        frmac.AgentId = alstagent.SelId;
                        frmac.MdiParent = this.MdiParent;
                        frmac.Show();

                        break;
                    case DialogResult.No:
                        return;
                    default:
                        return;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

           
            
        }

        private void rdall_Click(object sender, EventArgs e)
        {
            try
            {
                // This handler and the two after it are the same: each radio click just reloads
                // the grid.
                this.Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void rdgeneomm_Click(object sender, EventArgs e)
        {
            try
            {
                this.Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void rdwogeneomm_Click(object sender, EventArgs e)
        {
            try
            {
                this.Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Refuses to print when any checked, visible row has "IO" in column 5. It then fills
        /// report rows from the selected ids, and either prints straight to the printer or shows a
        /// preview. It ends by clearing every checkbox.
        /// </summary>
        public void Print_InvoiceListdetail()
        {
            try
            {
                int Cnt = dataGridView1.Rows.Count;

                DataGridViewRow currentRow = new DataGridViewRow();
                currentRow = this.dataGridView1.CurrentRow;
                this.intRow = currentRow.Index;

                string StrIds;
                int Ctr = 0;

                for (int i = 0; i < Cnt; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (this.dataGridView1.Rows[i].Visible == true)
                        {
                            // All checked rows are checked before anything is written, so a single
                            // "IO" row cancels the whole print.
                            if (dataGridView1[5, i].Value.ToString() == "IO")
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }
                        }
                    }
                }

                StrIds = Get_Selected_Invoices(ref Ctr);
                int m;

                if (Ctr <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // The delete call runs before the insert, so the report data is rebuilt from this
                // selection alone.
                m = ObjInvoiceDL.Delete_rpt_invoice(0);
                m = ObjInvoiceDL.Insert_Data_In_RptInvoice_Details(StrIds);

                Reports.Master.rptViewerCustomer rptshow = new Reports.Master.rptViewerCustomer();
                rptshow.ReportName = "InvoiceListDetail.rpt";

                string reportFile;

                reportFile = "InvoiceListDetail.rpt";
                rptshow.ReportPath = Program.oGlobal.RptPath;

                // Only the first parameter slot is filled, and it is the MacId that is also passed
                // to the preview.
                rptshow.ParameterFieldCount = 3;
                string[] ParaFieldName = new string[3 + 7];
                ParaFieldName[0] = Program.oGlobal.MacId.ToString();

                if (chkPrintPreview.Checked == false)
                {                   
                    Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(reportFile,
                        Program.oGlobal.RptPath,3, ParaFieldName);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    rptshow.item[0] = Program.oGlobal.MacId.ToString();
                    rptshow.Show();
                }
                int SCnt = dataGridView1.Rows.Count;

                // The select-all box and each row checkbox are cleared so the next action starts
                // with nothing selected.
                chkSelectAll.Checked = false;
                for (int i = 0; i < SCnt; i++)
                {
                    dataGridView1[0, i].Value = 0;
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
        /// Builds the invoice detail report from the checked, visible rows and passes the period
        /// and options as named report parameters. As in the older print, an "IO" value in column 5
        /// of any checked row cancels the print. Checkboxes are cleared afterwards.
        /// </summary>
        public void Print_InvoiceListdetailNew()
        {
            try
            {
                string strIds1 = "";
                // This count leaves out the grid's last row, both for the "IO" check and for the
                // size of VouIds.
                int Cnt = dataGridView1.Rows.Count - 1;
                for (int i = 0; i < Cnt; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (this.dataGridView1.Rows[i].Visible == true)
                        {
                            if (dataGridView1[5, i].Value.ToString() == "IO")
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }
                        }
                    }
                }

                DateTime fromDate = amPeriod.FromDate;
                DateTime toDate = amPeriod.ToDate;
                int Ctr = 0;
                Int64[] VouIds = new Int64[Cnt];
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        Int64 Ivalue = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            Ivalue = (Int64.Parse(this.dataGridView1.Rows[i].Cells["IM_Id"].Value.ToString()));

                            strIds1 = strIds1 + Ivalue + ",";
                            VouIds[Ctr] = Ivalue;
                            Ctr = Ctr + 1;
                        }
                    }
                }
                if (Ctr <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (strIds1.Length > 0)
                {
                    // The trailing comma is removed, so ids 7 and 9 go to the report as "7,9".
                    strIds1 = strIds1.Substring(0, strIds1.Length - 1);
                }

                string HeaderFlg="Y";
                // HeaderVisible is "Y" only when chkWithAddress is checked.
                if (chkWithAddress.Checked == true)
                {
                    HeaderFlg = "Y";
                }
                else
                {
                    HeaderFlg = "N";
                }

                string PDaysFlag = "N";
                if (chkWithPymtDays.Checked == true)
                {
                    PDaysFlag = "Y";
                }
                else
                {
                    PDaysFlag = "N";
                }
                
                Reports.Master.rptViewer rptshow = new Reports.Master.rptViewer();
                rptshow.ReportName = "rptInvoiceDetailsList.rpt";
                string Hdr;
                // The header reads "From :  " then the start date, three spaces, "To :  " then the
                // end date, each in the short date format.
                Hdr = "From :  "+ fromDate.ToShortDateString() + "   To :  "+ toDate.ToShortDateString() ;
                rptshow.ReportPath = Program.oGlobal.RptPath;
                // The report gets its values by name. OrderBy is always "D", and CurrentYear comes
                // from Program.
                List<Weldano.AmisysItem> lstparams = new List<Weldano.AmisysItem>
                            {
                                new Weldano.AmisysItem("HeaderVisible",0, HeaderFlg,0),
                            new Weldano.AmisysItem("strIds1",0,strIds1,0),
                            new Weldano.AmisysItem("PymtDaysFlag",0, PDaysFlag,0),
                             new Weldano.AmisysItem("OrderBy",0, "D",0),
                             new Weldano.AmisysItem("CurrentYear",0, Program.CurrentYear,0),
                             new Weldano.AmisysItem("Header",0, Hdr,0)
                            };
                rptshow.ParameterList = lstparams;
                rptshow.Show();

                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
          }

        /// <summary>
        /// When the box is left empty, the placeholder text goes back in and the grid is bound
        /// again to a full view of dt. The placeholder is set first, so the TextChanged handler
        /// sees it and skips the search.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";
                    System.Data.DataView pr = new DataView(dt);
                    // Row header resizing is turned back on before rebinding, and totals and
                    // colours are recomputed for the full view.
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = pr;
                    Set_Color_CalculateTotal();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            // The placeholder text is not treated as a search, so setting it never filters the
            // grid.
            if (txtSerch.Text != "type what you looking")
            {
                // The grid, the search box and dt are passed by ref to the shared grid search.
                Weldano.AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }
        }
    }
}
