/*
 * Sends SMS messages, updates received flags and agent commission, and prints report lists for the
 * invoices ticked in dataGridView1. Most actions read rows whose column 0 checkbox is ticked and
 * take the invoice id from column 2. They join those ids into a comma-separated string and hand it
 * to Program.ObjInvoiceDL, then show a report, open another form or reload the grid through
 * Fill_InviceGridView. The SMS path starts in btnSMSSeviceNew_Click, which collects the user's
 * choices from frmsms and passes each template to one of four senders, stopping as soon as one
 * returns true. Each method with a body wraps its work in a try/catch that shows the error with
 * the form name, method name, message and source, and writes the same text to the exception log
 * through the shared LogMessage field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ABM_6.Forms.Invoice
{
    public partial class frmListInvoiceVAT : System.Windows.Forms.Form
    {
        private void btnSMSSeviceNew_Click(object sender, System.EventArgs e)
        {
            // Start
            try
            {
                // If the grid has no current row, reading Index throws, and the catch block below
                // reports it. A current row whose column 2 is empty ends the click before the SMS
                // dialog opens.
                System.Windows.Forms.DataGridViewRow curRow= new System.Windows.Forms.DataGridViewRow();curRow = this.dataGridView1.CurrentRow;intRow = curRow.Index;
                if (this.dataGridView1[2, this.intRow].Value == null) { return; }
                string[] custItems = new string[100];
                string[] agentItems = new string[100];string[] IName = new string[100];
                string[] custDesc = new string[100];
                bool custStop = false;bool agentStop = false;
                // ShowDialog blocks until frmsms closes, so the arrays read on the next two lines
                // hold what the user chose. Item and SMSDescription are read as parallel arrays,
                // and so are ItemA and SMSAgentDescriptionAgent. The description at each index is
                // the template for the message kind at the same index.
                frmsms smsForm = new frmsms(); smsForm.ShowDialog();
                custItems = smsForm.Item; custDesc = smsForm.SMSDescription;
                agentItems = smsForm.ItemA; IName = smsForm.SMSAgentDescriptionAgent;
                // Customer messages are handled before agent messages, and a true result from any
                // sender ends the whole click. For example, with custItems {"L.R.", "Due"}, if
                // sendSMS_LRNo returns true because nothing is ticked, the Due message and every
                // agent message are skipped. Entries other than "L.R." and "Due" are passed over.
                if (custItems != null && custItems.Length > 0)
                {
                    for (int idx = 0; idx < custItems.Length; idx++)
                    {
                        // custDesc must have at least as many entries as custItems, because it is
                        // indexed with the same idx.
                        if (custItems[idx] == "L.R.") { custStop = this.sendSMS_LRNo(custDesc[idx]); if (custStop) { return; } }
                        else if (custItems[idx] == "Due") { custStop = this.sendSMS_Due(custDesc[idx]); if (custStop) { return; } }
                    }
                }
                if (agentItems != null && agentItems.Length > 0)
                {
                    for (int idxA = 0; idxA < agentItems.Length; idxA++)
                    {
                        // The agent senders get the template from IName at the same index as the
                        // kind in agentItems.
                        if (agentItems[idxA] == "L.R.") { agentStop = this.sendSMS_LRNo_Agent(IName[idxA]); if (agentStop) { return; } }
                        else if (agentItems[idxA] == "Due") { agentStop = this.sendSMS_Due_Agent(IName[idxA]); if (agentStop) { return; } }
                    }
                }
            }
            catch (System.Exception eSendingMessage) {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + eSendingMessage.Message + " Source : " + eSendingMessage.Source; 
                System.Windows.Forms.MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        //End Of btnSMSSeviceNew_Click Function
        private void dataGridView1_ColumnHeaderMouseClick(object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e) { }
        private void cmbsendSMS_SelectedIndexChanged(object sender, System.EventArgs e) { }
        /// <summary>
        /// Returns true to tell btnSMSSeviceNew_Click to stop: when no row is ticked, when an
        /// invoice's account has no mobile number, or when an exception is caught. It returns false
        /// after a message has gone out for every loaded invoice. Each message is built by
        /// expanding the transport, LR number, LR date and company-name tokens in the template.
        /// </summary>
        public bool sendSMS_LRNo(string SMSDesc)
        {
            try
            {
                bool Status = false;
                // Every grid row is visited. Convert.ToBoolean turns a null checkbox value into
                // false, so empty rows are skipped.
                int k = this.dataGridView1.Rows.Count; string InvNumStr = "";
                int J = 0;
                for (int i = 0; i < k; i++)
                {
                    if (System.Convert.ToBoolean(this.dataGridView1[0, i].Value) == true)
                    {
                        long L = 0;
                        // The id goes through long.Parse and back, so a cell holding "0042" is
                        // sent as "42". A non-numeric cell throws FormatException, which the catch
                        // reports; the method then returns true.
                        L = long.Parse(this.dataGridView1[2, i].Value.ToString());
                        InvNumStr = InvNumStr + L.ToString() + ",";
                        J = J + 1;
                    }
                }
                // J counts the ticked rows. Only the trailing comma is cut, so ids 12 and 57
                // become "12,57," and then "12,57".
                if (J > 0) InvNumStr = InvNumStr.Substring(0, InvNumStr.Length - 1);
                else { InvNumStr = ""; System.Windows.Forms.MessageBox.Show("Select any Record.... ", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk); return true; }
                System.Collections.Generic.List<ABM6_Account.Account> BillCompleteAcc = new System.Collections.Generic.List<ABM6_Account.Account>();
                System.Collections.Generic.List<ABM6_Invoice.Defination.Invoice> Inv = new System.Collections.Generic.List<ABM6_Invoice.Defination.Invoice>();
                if (InvNumStr != "")
                {
                    // BillCompleteAcc is filled through the ref parameter alongside the returned
                    // invoices. The loop indexes both lists with the same i, so the account at
                    // position i is taken as the one for invoice i.
                    Inv = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref BillCompleteAcc, InvNumStr);
                    for (int i = 0; i < Inv.Count; i++)
                    {
                        // A fresh copy is taken for each invoice, because the expansion loop
                        // consumes the string as it goes.
                        string SMSDesc1 = SMSDesc;
                        string Text1 = ""; string Mobile = "";
                        if (BillCompleteAcc[i].AccDetails.CtMob1__AD_CtMob1 != null && BillCompleteAcc[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "") { Mobile = BillCompleteAcc[i].AccDetails.CtMob1__AD_CtMob1.ToString(); }
                        // The first invoice without a mobile number stops the run. Messages
                        // already sent for earlier invoices in the list stay sent.
                        if (Mobile == "") { System.Windows.Forms.MessageBox.Show("Enter Customer Number First"); Status = true; return true; }
                        // Each pass copies the text before the next '@'. It then replaces the
                        // token that runs from the '@' up to the next space, and keeps the
                        // remainder, starting at that space, for the next pass.
                        bool more = SMSDesc1.Contains("@");
                        while (more)
                        {
                            string S = ""; int A1 = SMSDesc1.IndexOf("@"); S = SMSDesc1.Substring(0, A1);
                            Text1 = Text1 + S;
                            SMSDesc1 = SMSDesc1.Substring(A1);
                            // The remainder starts with '@', so A2 is never 0: it is either -1 or
                            // the position of the space after the token.
                            int A2 = SMSDesc1.IndexOf(" ");
                            // When no space follows the token (A2 is -1), the token is the last
                            // word of the template. Only "@Cmpname." is handled in that position.
                            // Any other trailing token is copied as it stands and ends the loop.
                            if (A2 > 0)
                            {
                                S = SMSDesc1.Substring(0, A2);
                                // Example template "By @trana LR @L.R.No. dated @LRDate.
                                // @Cmpname.". First "By " is copied and @trana becomes the
                                // transport name plus a space, leaving " LR @L.R.No. dated
                                // @LRDate. @Cmpname.". Then " LR " is copied and @L.R.No. becomes
                                // the LR number plus ". ". Then " dated " is copied and @LRDate.
                                // becomes the date in dd-MM-yy form plus ". ".
                                if (S == "@trana") { Text1 = Text1 + Inv[i].TransportName__IM_Transport.ToString() + " "; SMSDesc1 = SMSDesc1.Substring(A2); }
                                else if (S == "@L.R.No.") { Text1 = Text1 + Inv[i].LRNo__IM_LRNo.ToString() + ". "; SMSDesc1 = SMSDesc1.Substring(A2); }
                                else if (S == "@LRDate.") { Text1 = Text1 + Inv[i].LRDate__IM_LRDate.ToString("dd-MM-yy") + ". "; SMSDesc1 = SMSDesc1.Substring(A2); }
                                else { Text1 = Text1 + S; SMSDesc1 = SMSDesc1.Substring(A2); }
                                // After the last recognised token in the example, the remainder is
                                // exactly " @Cmpname.". It is cleared and replaced by " ~ " plus
                                // Program.CmpName, which also ends the loop.
                                if (SMSDesc1 == " @Cmpname.") { SMSDesc1 = ""; Text1 = Text1 + " ~ " + Program.CmpName.ToString(); }
                            }
                            else { if (SMSDesc1 == "@Cmpname.") { SMSDesc1 = ""; Text1 = Text1 + " ~ " + Program.CmpName.ToString(); } else { Text1 = Text1 + SMSDesc1; SMSDesc1 = ""; } }
                            // The loop stops once no '@' is left. Any remaining plain text is
                            // added on the next line after the loop.
                            more = SMSDesc1.Contains("@");
                        }
                        Text1 = Text1 + SMSDesc1;
                        // The expanded text, the account's mobile number and the invoice number
                        // are passed to Send_Message, one call per loaded invoice.
                        Send_Message(Text1, Mobile, Inv[i].InvNo__IM_InvNo.ToString());
                    }
                }
                // Status is only set to true just before an early return, so this line returns
                // false.
                return Status;
            }
            catch (System.Exception eSend_SMS_Erro)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + eSend_SMS_Erro.Message + " Source : " + eSend_SMS_Erro.Source; System.Windows.Forms.MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning true after an error makes the caller skip every remaining message
                // kind.
                return true;
            }
        }
        public bool sendSMS_Due(string SMSDesc)
        {
            try
            {
                bool Status = false;
                int k = this.dataGridView1.Rows.Count; string InvNumStr = "";
                int J = 0;
                for (int i = 0; i < k; i++)
                {
                    if (System.Convert.ToBoolean(this.dataGridView1[0, i].Value) == true)
                    {
                        long L = 0;
                        L = long.Parse(this.dataGridView1[2, i].Value.ToString());
                        InvNumStr = InvNumStr + L.ToString() + ",";
                        J = J + 1;
                    }
                }
                if (J > 0) InvNumStr = InvNumStr.Substring(0, InvNumStr.Length - 1);
                else { InvNumStr = ""; System.Windows.Forms.MessageBox.Show("Select any Record.... ", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk); return true; }
                System.Collections.Generic.List<ABM6_Account.Account> BillCompleteAcc = new System.Collections.Generic.List<ABM6_Account.Account>();
                System.Collections.Generic.List<ABM6_Invoice.Defination.Invoice> Inv = new System.Collections.Generic.List<ABM6_Invoice.Defination.Invoice>();
                if (InvNumStr != "")
                {
                    Inv = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref BillCompleteAcc, InvNumStr);
                    for (int i = 0; i < Inv.Count; i++)
                    {
                        string SMSDesc2 = SMSDesc;
                        string Text1 = "";
                        string Mobile = "";
                        if (BillCompleteAcc[i].AccDetails.CtMob1__AD_CtMob1 != null && BillCompleteAcc[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "") { Mobile = BillCompleteAcc[i].AccDetails.CtMob1__AD_CtMob1.ToString(); }
                        if (Mobile == "") { System.Windows.Forms.MessageBox.Show("Enter Customer Number First"); Status = true; return true; }
                        bool more = SMSDesc2.Contains("@");
                        while (more)
                        {
                            string S = ""; int A1 = SMSDesc2.IndexOf("@"); S = SMSDesc2.Substring(0, A1);
                            Text1 = Text1 + S;
                            SMSDesc2 = SMSDesc2.Substring(A1);
                            int A2 = SMSDesc2.IndexOf(" ");
                            // A trailing " @Cmpname." is handled over two passes. First the
                            // leading space is copied as plain text. Then the remaining
                            // "@Cmpname." has no space after it, so the else branch below turns it
                            // into " ~ " plus the company name.
                            if (A2 > 0)
                            {
                                S = SMSDesc2.Substring(0, A2);
                                // Example: prefix "INV" and invoice number 105 give "INV-105 ".
                                if (S == "@Invno") { Text1 = Text1 + Inv[i].Prefix__IM_Prefix + "-" + Inv[i].InvNo__IM_InvNo.ToString() + " "; SMSDesc2 = SMSDesc2.Substring(A2); }
                                else if (S == "@Invdate") { Text1 = Text1 + Inv[i].Date__IM_Date.ToString("dd-MM-yy"); SMSDesc2 = SMSDesc2.Substring(A2); }
                                else if (S == "@invamt") { Text1 = Text1 + Inv[i].BillAmt__IM_BillAmt.ToString() + " "; SMSDesc2 = SMSDesc2.Substring(A2); }
                                else { Text1 = Text1 + S; SMSDesc2 = SMSDesc2.Substring(A2); }
                                if (SMSDesc2 == "@Cmpname.") { SMSDesc2 = ""; Text1 = Text1 + " ~ " + Program.CmpName.ToString(); }
                            }
                            else { if (SMSDesc2 == "@Cmpname.") { SMSDesc2 = ""; Text1 = Text1 + " ~ " + Program.CmpName.ToString(); } else { Text1 = Text1 + SMSDesc2; SMSDesc2 = ""; } }
                            more = SMSDesc2.Contains("@");
                        }
                        Text1 = Text1 + SMSDesc2;
                        Send_Message(Text1, Mobile, Inv[i].InvNo__IM_InvNo.ToString());
                    }
                }
                return Status;
            }
            catch (System.Exception eSend_SMS_Erro)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + eSend_SMS_Erro.Message + " Source : " + eSend_SMS_Erro.Source; System.Windows.Forms.MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }
        private void cmbyesno_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            //Start
            try
            {
                // The grid is reloaded only while FilterFlag is "T"; any other value leaves the
                // grid as it is.
                if (this.FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }//End Of If
            }
            catch (System.Exception eDeliverFilter)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + eDeliverFilter.Message + " Source : " + eDeliverFilter.Source; 
                System.Windows.Forms.MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        //End Of cmbyesno_SelectedIndexChanged Function
        private void btnRCVD_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The last grid row is not visited, because the loop stops at Rows.Count - 1.
                int TotalCnt = dataGridView1.Rows.Count - 1; int i = 0;
                for (int RowIndex = 0; RowIndex < TotalCnt; RowIndex++)
                {
                    if (System.Convert.ToBoolean(dataGridView1[0, RowIndex].Value) == true)
                    {
                        // Rows whose column 5 is empty or holds "reference" are skipped and do not
                        // count as updated.
                        if (this.dataGridView1[5, RowIndex].Value != null && this.dataGridView1[5, RowIndex].Value.ToString() != "reference")
                        {
                            this.GvId = System.Convert.ToInt64(dataGridView1[2, RowIndex].Value.ToString());
                            // The stored flag is whatever text the row shows in column 35. A null
                            // cell throws here, the catch reports it, and any rows already updated
                            // stay updated.
                            string ReceivedFlag = dataGridView1[35, RowIndex].Value.ToString();
                            Program.ObjInvoiceDL.Update_challan_RcvdFlag(this.GvId, ReceivedFlag);
                            i = i + 1;
                        }
                    }
                }
                // i counts only the rows actually written. If none were written, a message is
                // shown and the grid is not reloaded.
                if (i == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Select Record To Print", "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation); return;
                }
                // The grid is reloaded after all updates, so it shows the stored flags.
                System.Windows.Forms.MessageBox.Show("Record Update Successfully"); Fill_InviceGridView();
            }
            catch (Exception eRCVD)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + eRCVD.Message + " Source : " + eRCVD.Source; 
                System.Windows.Forms.MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtInvoiceNo_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                // Digits and backspace (code 8) are always accepted. A '-' is accepted only while
                // the text has no dash yet. For example, after "12" a '-' is taken, giving "12-",
                // and a second '-' is then rejected.
                if (this.txtInvoiceNo.Text.Contains("-")) { if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8) { e.Handled = true; } else { e.Handled = false; } }
                else { if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '-') { e.Handled = true; } else { e.Handled = false; } }

            }
            catch (System.Exception ePic_PKeyPress)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ePic_PKeyPress.Message + " Source : " + ePic_PKeyPress.Source; 
                System.Windows.Forms.MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void BtnUpAComm_MouseHover(object sender, System.EventArgs e)
        {
            try
            {
                this.DescTip.SetToolTip(BtnUpAComm, "Update agent Comm.");
            }
            catch (Exception eBtnSAV0Comm_Hover)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + eBtnSAV0Comm_Hover.Message + " Source : " + eBtnSAV0Comm_Hover.Source; 
                System.Windows.Forms.MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void BtnUpAComm_Click(object sender, System.EventArgs e)
        {
            try
            {
                System.Windows.Forms.DataGridViewRow curRow= new System.Windows.Forms.DataGridViewRow();
                curRow = this.dataGridView1.CurrentRow;
                intRow = curRow.Index;
                // Only an empty box or the exact text "0" is rejected, so "0.0" gets through.
                if (this.txtAgnetCommPer.Text.Length == 0 || this.txtAgnetCommPer.Text == "0")
                {
                    System.Windows.Forms.MessageBox.Show("Add to Per First."); this.txtAgnetCommPer.Focus(); return;
                }
                string Sl_Ids = "";
                int SelCnt=0;
                // Get_Selected_Invoices returns the id string and reports the number of selected
                // invoices through SelCnt.
                Sl_Ids = Get_Selected_Invoices(ref SelCnt);
                if (SelCnt > 0)
                {

                    switch (System.Windows.Forms.MessageBox.Show("Are You sure want to update Agent Comm for selected Record", "Confirmation Update Comm", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question))
                    {
                        case System.Windows.Forms.DialogResult.Yes:
                            double CommPer = 0;
                            CommPer = System.Convert.ToDouble(this.txtAgnetCommPer.Text.ToString());
                            Program.ObjInvoiceDL.Update_AgentComm(Sl_Ids, CommPer);
                            System.Windows.Forms.MessageBox.Show("Update Record Saved Successfully .");
                            // After the save, column 12 of each ticked, visible row is set from
                            // the text box, so the grid shows the new value without a reload. The
                            // last row is not visited.
                            for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                            {
                                if (System.Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                                {
                                    if (dataGridView1.Rows[i].Visible == true)
                                    {
                                        dataGridView1[12, i].Value = this.txtAgnetCommPer.Text.ToString();
                                    }
                                }
                            }// End of For
                            // Resetting the box to "0" means the next click is refused by the
                            // check above until a new value is typed.
                            this.txtAgnetCommPer.Text = "0";
                            break;
                        case System.Windows.Forms.DialogResult.No:
                            break;
                    }//End Of Mesage Switch
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Please select any records You want update Agent Comm", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                }// end of if form grid;
            }
            catch (System.Exception eAgCom_Ok)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + eAgCom_Ok.Message + " Source : " + eAgCom_Ok.Source; 
                System.Windows.Forms.MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        //End Of Button Update Ok
        /* Only Diget Neumeric  Key Press */
        private void txtAgnetCommPer_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                // Accepts digits, backspace and '.'. More than one dot can still be typed; the
                // conversion in BtnUpAComm_Click then fails and the error is reported.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.') { e.Handled = true; }
                else { e.Handled = false; }
            }
            catch (System.Exception eKeyPress)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + eKeyPress.Message + " Source : " + eKeyPress.Source; 
                System.Windows.Forms.MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void label11_Click(object sender, System.EventArgs e) {
        }
        private void btnGenerateComm_Click(object sender, System.EventArgs e)
        {
            try
            {
                System.Windows.Forms.DataGridViewRow curRow= new System.Windows.Forms.DataGridViewRow();
                curRow = this.dataGridView1.CurrentRow;
                intRow = curRow.Index;
                // A SelId of 0 on alstagent stops the action and moves focus to alstagent, so a
                // commission is only generated for one chosen agent.
                if (alstagent.SelId == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Please Filter by any agent First", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    alstagent.Focus();
                    return;
                }
                string Sl_Ids = "";
                int SelCnt = 0;
                bool Unpaid = false;
                // Get_Selected_PaidInvoices returns the ids and the count, and sets Unpaid through
                // its ref parameter. If Unpaid comes back true, the branch below refuses the whole
                // selection.
                Sl_Ids = Get_Selected_PaidInvoices(ref SelCnt, ref Unpaid);
                if (SelCnt > 0)
                {
                    if (Unpaid == true)
                    {
                        System.Windows.Forms.MessageBox.Show("Please select only Paid records", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    }
                    else
                    {
                        switch (System.Windows.Forms.MessageBox.Show("Are You sure want to Generate Agent Commission", "Confirmation Generate Comm", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question))
                        {
                            case System.Windows.Forms.DialogResult.Yes:
                                UpdateAFlag = "F";
                                // The commission form opens as a modeless child of this form's MDI
                                // parent. It receives the selected ids, the agent id and
                                // DirectFlag "T", and this method returns at once without waiting
                                // for that form.
                                frmAgentcommNew frm = new frmAgentcommNew() { DirectFlag = "T", strChallanId = Sl_Ids, AgentId = alstagent.SelId, MdiParent = this.MdiParent };
                                frm.Show();
                                break;
                            case System.Windows.Forms.DialogResult.No:
                                break;
                        }//End Of Mesage Switch
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Please select any records You want update Agent Commission", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                }// end of if form grid;
            }
            catch (System.Exception eAgCom_Ok)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + eAgCom_Ok.Message + " Source : " + eAgCom_Ok.Source; 
                System.Windows.Forms.MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        //End Btn General Comm OK Click
        private void rdall_Click(object sender, System.EventArgs e)
        {
            // All three radio buttons reload the grid the same way, through FillGV_ByRadioButton.
            try
            {
                FillGV_ByRadioButton();
            }
            catch (System.Exception eRadius)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + eRadius.Message + " Source : " + eRadius.Source; 
                System.Windows.Forms.MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void rdgeneomm_Click(object sender, System.EventArgs e)
        {
            try
            {
                FillGV_ByRadioButton();
            }
            catch (System.Exception eRadius)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + eRadius.Message + " Source : " + eRadius.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void rdwogeneomm_Click(object sender, System.EventArgs e)
        {
            try
            {
                FillGV_ByRadioButton();
            }
            catch (System.Exception eRadius)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + eRadius.Message + " Source : " + eRadius.Source; 
                System.Windows.Forms.MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Print_InvoiceListdetail()
        {
            try
            {
                string invNo = "";
                System.Windows.Forms.DataGridViewRow curRow = new System.Windows.Forms.DataGridViewRow();
                curRow = this.dataGridView1.CurrentRow;
                intRow = curRow.Index;
                string Invs_Ids = "";
                int SelCnt = 0;
                // The invoice ids come from Get_Selected_Invoices, and SelCnt reports how many
                // there are. With none selected, the method returns before any report data is
                // touched.
                Invs_Ids = Get_Selected_Invoices(ref SelCnt);
                if(SelCnt <= 0)
                {
                    System.Windows.Forms.MessageBox.Show("Please Select Any Record.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation); return;
                }
                    // Both data calls run before the report is printed or shown. The report itself
                    // receives only the MacId value in the first slot, not the invoice ids.
                    int D = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                    D = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_Details(Invs_Ids);
                    ABM_6.Reports.Master.rptViewerCustomer x = new ABM_6.Reports.Master.rptViewerCustomer();
                    x.ReportName = "InvoiceListDetail.rpt"; invNo = "InvoiceListDetail.rpt";
                    x.ReportPath = Program.oGlobal.RptPath;
                    x.ParameterFieldCount = 3;
                    // Only index 0 of the ten-slot array is filled. Direct printing passes this
                    // array together with a parameter count of 3.
                    string[] strArray = new string[10];
                    strArray[0] = Program.oGlobal.MacId.ToString();
                    // With preview off, the report goes straight to the printer through the static
                    // method. With preview on, MacId is placed in the viewer's first item and the
                    // viewer is shown instead.
                    if (!chkPrintPreview.Checked)
                    {
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(invNo, Program.oGlobal.RptPath, 3, strArray);
                    }
                    else if (chkPrintPreview.Checked)
                    {
                        x.item[0] = Program.oGlobal.MacId.ToString();
                        x.Show();
                    }
                    int B = this.dataGridView1.Rows.Count;
                    chkSelectAll.Checked = false;
                    // After printing, every row is unticked, including the last one, and
                    // chkSelectAll is cleared. The value 0 reads as false for Convert.ToBoolean in
                    // the selection loops.
                    for (int i = 0; i < B; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
            }
            catch (System.Exception ePrintInvoice)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ePrintInvoice.Message + " Source : " + ePrintInvoice.Source; 
                System.Windows.Forms.MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void chkSelectAll_CheckedChanged(object sender, System.EventArgs e)
        {
        }
        /* chkSelectAll ends here */
        private void txtSerch_TextChanged(object sender, System.EventArgs e)
        {
        }
        private void txtSerch_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
        }
        private void txtSerch_Leave(object sender, System.EventArgs e)
        {
            try
            {
                // "type what you looking" is used as a placeholder. Any other text, including an
                // empty box, runs the grid search and then recalculates the bill total. An empty
                // box gets the placeholder back afterwards.
                if (this.txtSerch.Text != "type what you looking")
                {
                    Weldano.AmiGridView.Serch(ref dataGridView1, ref txtSerch);
                    Calculate_BillTotal();
                }
                if (txtSerch.Text.Length.Equals(0)) { txtSerch.Text = "type what you looking"; }
            }
            catch (Exception eSearch_Leave)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + eSearch_Leave.Message + " Source : " + eSearch_Leave.Source; 
                System.Windows.Forms.MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /* Ends Txts_Leave */
        private void dataGridView1_CellEnter(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            try
            {
                System.Windows.Forms.DataGridViewCell Cell = this.dataGridView1.CurrentCell;
                int TotalCnt = this.dataGridView1.Rows.Count;
                int col = Cell.ColumnIndex;
                int row = Cell.RowIndex;
                // The grid is editable only while the current cell is in column 0 of a row other
                // than the last. For example, entering column 3 makes the whole grid read-only
                // until a checkbox cell is entered again.
                if (col == 0 && row != (TotalCnt - 1)) { dataGridView1.ReadOnly = false; } else { dataGridView1.ReadOnly = true; }
            }
            catch (Exception eGridView_Enter)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + eGridView_Enter.Message + " Source : " + eGridView_Enter.Source; System.Windows.Forms.MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /* Ends GV Enter Function */
        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        private void CmbUser_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            //Start
            try
            {
                // Works the same as cmbyesno_SelectedIndexChanged: the grid is reloaded only while
                // FilterFlag is "T".
                if (this.FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }//End Of If
            }
            catch (System.Exception eUser_Filter)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + eUser_Filter.Message + " Source : " + eUser_Filter.Source; System.Windows.Forms.MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /* Invoice AgentWise Outstanding to view Agentwise Invoice list */
        private void Print_AgentWiseOutstanding()
        {
            try
            {
                string x = ""; string GRSet = ""; string GRset2 = "";
                int i = 0;
                // Only ticked, visible rows count, and the last row is not visited. The column 2
                // text is used as it stands, without the numeric parsing done in the SMS senders.
                for (i = 0; i < this.dataGridView1.Rows.Count - 1; i++)
                {
                    if (System.Convert.ToBoolean(this.dataGridView1[0, i].Value) == true)
                    {
                        if (this.dataGridView1.Rows[i].Visible == true)
                        {
                            x = dataGridView1[2, i].Value.ToString(); GRSet = x + ",";
                            GRset2 = GRset2 + GRSet;
                        }
                    }
                }
                // Ids "7" and "9" build "7,9,", and the trailing comma is removed to give "7,9".
                // If nothing was added, the user is told and no report data is touched.
                if (GRset2.Length > 0)
                    GRset2 = GRset2.Remove(GRset2.Length - 1, 1);
                else { System.Windows.Forms.MessageBox.Show("Please Select Any Invoice"); return; }
                int D = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                // The outstanding rows are inserted with an empty second argument. The viewer is
                // then given MacId as its first item, as in Print_InvoiceListdetail's preview.
                D = Program.ObjInvoiceDL.Insert_AgentOutsatnding_In_RptInvoiceNew(GRset2, "");
                ABM_6.Reports.Master.rptViewerCustomer vr = new ABM_6.Reports.Master.rptViewerCustomer();
                vr.ReportName = "AgentWiseOutstanding.rpt";
                vr.ReportPath = Program.oGlobal.RptPath;
                vr.ParameterFieldCount = 3;
                vr.item[0] = Program.oGlobal.MacId.ToString();
                vr.Show();
            }
            catch (System.Exception Print_Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Print_Err.Message + " Source : " + Print_Err.Source; System.Windows.Forms.MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        //End Of Print_AgentWiseOutstanding()
        /* Cust Summary */
        private void Print_AgentWiseCustSumary()
        {
            try
            {
                string x = ""; string GRSet = ""; string GRset2 = "";
                int i = 0;
                // Builds the id list the same way as Print_AgentWiseOutstanding.
                for (i = 0; i < this.dataGridView1.Rows.Count - 1; i++)
                {
                    if (System.Convert.ToBoolean(this.dataGridView1[0, i].Value) == true)
                    {
                        if (this.dataGridView1.Rows[i].Visible == true)
                        {
                            x = dataGridView1[2, i].Value.ToString(); GRSet = x + ",";
                            GRset2 = GRset2 + GRSet;
                        }
                    }
                }
                if (GRset2.Length > 0)
                    GRset2 = GRset2.Remove(GRset2.Length - 1, 1);
                else { System.Windows.Forms.MessageBox.Show("Please Select Any Invoice"); return; }
                int D = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                // The exact text "AgentWise CustList" chooses the "C" argument here and
                // AgentCustSummary.rpt below. Any other text uses "" and AgentSummary.rpt. The two
                // checks must stay in step so that each report gets the data it was built for.
                if (cmbPrintList.Text == "AgentWise CustList")
                {
                    D = Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(GRset2, "C");
                }
                else
                {
                    D = Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(GRset2, "");
                }
                ABM_6.Reports.Master.rptViewerCustomer vr = new ABM_6.Reports.Master.rptViewerCustomer();
                if (cmbPrintList.Text == "AgentWise CustList")
                { vr.ReportName = "AgentCustSummary.rpt"; }
                else { vr.ReportName = "AgentSummary.rpt"; }
                vr.ReportPath = Program.oGlobal.RptPath;
                vr.ParameterFieldCount = 3;
                vr.item[0] = Program.oGlobal.MacId.ToString();
                vr.Show();
            }
            catch (System.Exception Print_Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Print_Err.Message + " Source : " + Print_Err.Source; System.Windows.Forms.MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        //End Of Print_AgentWiseCustSumary()
        private void chkshowLastyer_CheckedChanged(object sender, System.EventArgs e)
        {
            //Start
            try
            {
                // Ticking the box sets the period to "MONTHWISE" before the reload. Unticking it
                // reloads without changing the period.
                if (chkshowLastyer.Checked == true) { amPeriod.Period = "MONTHWISE"; }//End Of if
                Fill_InviceGridView();
            }
            catch (System.Exception eUser_Filter)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + eUser_Filter.Message + " Source : " + eUser_Filter.Source; 
                System.Windows.Forms.MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }// end of Class
}//End Of NameSpace
