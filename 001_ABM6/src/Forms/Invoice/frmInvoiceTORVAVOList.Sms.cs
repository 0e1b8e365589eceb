/*
 * Handles the invoice list form's SMS, received-challan, agent-commission, search and filter
 * events. Checked rows in column 0 of dataGridView1 are gathered into a comma-separated list of
 * IM_Id values. That list is passed to Program.ObjInvoiceDL, which returns the invoices together
 * with a parallel list of customer accounts. Message templates are filled by one shared pattern:
 * text is copied up to each '@', a known tag word is replaced by an invoice or company value, and
 * an unknown tag is copied as it stands. btnSendSMS_Click writes each message to a CSV file, while
 * btnSMSSeviceNew_Click lets frmsms choose message kinds and hands each template to a sender,
 * stopping at the first one that returns true.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.IO;
using Weldano;
using ABM6_Account;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using IxveRix;
using ABM6_Challan;
using ABM6_Utilites;
using Newtonsoft.Json;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceTORVAVOList : Form
    {
        #region Event..

        /// <summary>
        /// Writes one CSV file per selected invoice under the application's SMS folder. Each file
        /// holds a single line: the customer's Mobile1 number, a comma and the filled message. The
        /// template is read from the company INI's SMS section, key SMS1, with SMSFormat as the
        /// default. When no row is checked, nothing is written and no message is shown.
        /// </summary>
        private void btnSendSMS_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                int intCount = dataGridView1.Rows.Count;
                string strId = "";
                int x = 0;
                // Scans every row including the last; CellEnter keeps the last row read-only, so
                // its checkbox cannot be ticked from the grid. Each checked row adds its IM_Id and
                // a comma, e.g. ids 12 and 40 give "12,40," before trimming.
                for (int i = 0; i < intCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long lonInvoiceId = 0;
                        lonInvoiceId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        strId = strId + lonInvoiceId.ToString() + ",";
                        x = x + 1;
                    }
                }
                if (x > 0)
                {
                    // Drops the trailing comma, so "12,40," becomes "12,40".
                    strId = strId.Substring(0, strId.Length - 1);
                }
                else
                {
                    strId = "";
                }
                List<ABM6_Account.Account> ObjCustomerList = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> ObjInvoiceList = new List<ABM6_Invoice.Defination.Invoice>();
                if (strId != "")
                {
                    // The customer list is filled through ref and is read below by the same index
                    // i as the invoices, so it must hold one account per invoice, in the same
                    // order.
                    ObjInvoiceList = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref ObjCustomerList, strId);

                    for (int i = 0; i < ObjInvoiceList.Count; i++)
                    {
                        string SMSFormat = "Your bill no @Invno dated @Invdate bill ammount @invamt is Due @Cmpname";
                        string MsgTxt = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SMS1", SMSFormat);
                        // The number and a comma open the line, so each file is a two-field CSV
                        // record.
                        string SmsText = ObjCustomerList[i].AccDetails.Mobile1__AD_Mobile1.ToString() + ",";
                        bool Flag = MsgTxt.Contains("@");
                        // Each pass consumes the text up to and including one tag, and the loop
                        // ends once no '@' remains in MsgTxt.
                        for (int ix = 0; Flag == true; ix++)
                        {

                            string SMSWord = "";
                            // iSMSWord cannot be -1 here, because the loop runs only while MsgTxt
                            // contains '@'. The literal text before the '@' is copied, and MsgTxt
                            // then starts at the '@'.
                            int iSMSWord = MsgTxt.IndexOf("@");
                            SMSWord = MsgTxt.Substring(0, iSMSWord);
                            SmsText += SMSWord;
                            MsgTxt = MsgTxt.Substring(iSMSWord);
                            // iMsg cannot be 0 because MsgTxt begins with '@'; a positive value is
                            // the length of the tag word.
                            int iMsg = MsgTxt.IndexOf(" ");
                            // When the remaining text has no space, it is the last word. Only an
                            // exact "@Cmpname." or "@Cmpname" is replaced there. Any other word is
                            // copied as it stands below.
                            if (iMsg > 0)
                            {
                                SMSWord = MsgTxt.Substring(0, iMsg);
                                if (SMSWord == "@Invno")
                                {
                                    // Appends the value plus a space, and leaves MsgTxt starting
                                    // at the space after the tag. Trace with the default template
                                    // and invoice number 15: "Your bill no " is copied, "@Invno"
                                    // becomes "15 ", and MsgTxt continues with " dated @Invdate
                                    // ...".
                                    SmsText = SmsText + ObjInvoiceList[i].InvoiceNumber__IM_InvoiceNo.ToString() + " ";
                                    MsgTxt = MsgTxt.Substring(iMsg);
                                }
                                else if (SMSWord == "@Invdate")
                                {
                                    // ToShortDateString follows the current culture's short date
                                    // pattern.
                                    SmsText = SmsText + ObjInvoiceList[i].Date__IM_Date.ToShortDateString().ToString() + " ";
                                    MsgTxt = MsgTxt.Substring(iMsg);
                                }
                                else if (SMSWord == "@invamt")
                                {
                                    SmsText = SmsText + ObjInvoiceList[i].BillAmt__IM_BillAmt.ToString() + " ";
                                    MsgTxt = MsgTxt.Substring(iMsg);
                                }
                                // "@Cmpname." is recognised only when it is the whole remaining
                                // text, so it must be the final word of the template.
                                if (MsgTxt == "@Cmpname.")
                                {
                                    MsgTxt = "";
                                    SmsText = SmsText + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (MsgTxt == "@Cmpname." || MsgTxt == "@Cmpname")
                                {
                                    MsgTxt = "";
                                    SmsText = SmsText + Program.CmpName.ToString();
                                }
                            }
                            // A tag that was not replaced still sits at the start of MsgTxt, and
                            // copying it up to the space (or to the end when there is none) moves
                            // past it. Without this step an unknown tag such as "@xyz" would be
                            // found again on the next pass and the loop would never end. A
                            // replaced tag leaves MsgTxt starting with a space, so this step is
                            // skipped for it. iMsg is still valid here, because MsgTxt was not
                            // changed in the unreplaced case.
                            if (MsgTxt.StartsWith("@"))
                            {
                                int TagEnd = iMsg > 0 ? iMsg : MsgTxt.Length;
                                SmsText = SmsText + MsgTxt.Substring(0, TagEnd);
                                MsgTxt = MsgTxt.Substring(TagEnd);
                            }
                            Flag = MsgTxt.Contains("@");

                        }
                        // Whatever follows the last tag, such as a closing full stop, is copied
                        // unchanged.
                        SmsText = SmsText + MsgTxt;

                        // BaseDirectory is the application folder; the SMS folder is created under
                        // it on first use.
                        string path = System.AppDomain.CurrentDomain.BaseDirectory;
                        // The Outbox folder is created only in the same call that creates SMS;
                        // when SMS already exists, Outbox is not checked. The file itself is
                        // written into SMS, not Outbox.
                        if (!System.IO.Directory.Exists(path + @"\SMS"))
                        {
                            System.IO.Directory.CreateDirectory(path + @"\SMS");
                            if (!System.IO.Directory.Exists(path + @"\SMS\Outbox"))
                            {
                                System.IO.Directory.CreateDirectory(path + @"\SMS\Outbox");
                            }
                        }

                        // Builds a stamp from the local clock: the year, two-digit month and day,
                        // an underscore, then two-digit hour, minute and second.
                        string time1 = DateTime.Now.Date.Year +
                            DateTime.Now.Date.Month.ToString("00") +
                            DateTime.Now.Date.Day.ToString("00") +
                            "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");

                        // The company code, the stamp and the invoice number keep file names apart
                        // for different invoices written in the same second. FileMode.Create
                        // overwrites any file that already has the same name.
                        string FileLoc = path + "SMS\\" + Program.CmpCode.ToString() + "_" + time1 + "_" + ObjInvoiceList[i].InvNo__IM_InvNo.ToString() + ".csv";

                        FileStream fs1 = new FileStream(FileLoc, FileMode.Create, FileAccess.Write);
                        StreamWriter writer = new StreamWriter(fs1);
                        writer.WriteLine(SmsText);
                        // Closing the writer flushes the line and also closes fs1.
                        writer.Close();


                    }
                    // Shown once, after all files are written. An exception on any invoice skips
                    // this message, and the files written before it remain.
                    MessageBox.Show("Success......");
                }
            }
            catch (System.Exception ex)
            {
                // LogMessage joins the form name, method name, exception message and source; it is
                // shown to the user and written to the exception log. The same block closes the
                // other handlers.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbPrintList_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Accepts only digits and backspace (char 8); every other typed character is discarded by
        /// setting Handled.
        /// </summary>
        private void txtPaymentDays_KeyPress(System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                if (((e.KeyChar >= '0') && (e.KeyChar <= '9')) || (e.KeyChar == 8))
                {
                    e.Handled = false;
                }
                else
                {
                    e.Handled = true;
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The grid is refilled only while FilterFlag is "T"; with any other value, a selection
        /// change does nothing.
        /// </summary>
        private void cmbCashCredit_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Shows frmsms modally, then reads the chosen message kinds and their templates from it.
        /// Customer[i] pairs with desc[i], and Agent[i] pairs with AgentDesc[i]. Each "L.R." or
        /// "Due" entry goes to its sender; any other entry is skipped.
        /// </summary>
        private void btnSMSSeviceNew_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                DataGridViewRow dr = new DataGridViewRow();
                // dr.Index throws when no row is current, and the catch below reports it.
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;
                // Returns without opening the dialog when the current row has no IM_Id value.
                if (dataGridView1["IM_Id", intRow].Value == null) { return; }

                string[] Customer;
                string[] desc;

                string[] Agent;
                string[] AgentDesc;

                frmsms frmSms1 = new frmsms();
                bool lrFlag = false;
                // ShowDialog blocks until frmsms closes, so its arrays are read only after the
                // user has finished.
                frmSms1.ShowDialog();

                Customer = frmSms1.Item;
                desc = frmSms1.SMSDescription;

                Agent = frmSms1.ItemA;
                AgentDesc = frmSms1.SMSAgentDescriptionAgent;

                if (Customer != null && Customer.Length > 0)
                {
                    for (int i = 0; i < Customer.Length; i++)
                    {
                        if (Customer[i] == "L.R.")
                        {
                            // A true result means the sender stopped (no selection, a missing
                            // number or an error), so every later customer and agent message is
                            // skipped as well.
                            lrFlag = sendSMS_LRNo(desc[i]);
                            if (lrFlag) { return; }
                        }
                        else if (Customer[i] == "Due")
                        {
                            lrFlag = sendSMS_Due(desc[i]);
                            if (lrFlag) { return; }
                        }
                    }
                }
                // Agent messages run only after every customer entry has returned false.
                if (Agent != null && Agent.Length > 0)
                {
                    for (int i = 0; i < Agent.Length; i++)
                    {
                        if (Agent[i] == "L.R.")
                        {
                            lrFlag = sendSMS_LRNo_Agent(AgentDesc[i]);
                            if (lrFlag) { return; }
                        }
                        else if (Agent[i] == "Due")
                        {
                            lrFlag = sendSMS_Due_Agent(AgentDesc[i]);
                            if (lrFlag) { return; }
                        }
                    }
                }

            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Re-runs Set_Color_CalculateTotal after a column header is clicked.
        /// </summary>
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            Set_Color_CalculateTotal();
        }

        private void cmbsendSMS_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {

        }

        private void cmbyesno_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            try
            {
                // Refills only while FilterFlag is "T", as in cmbCashCredit_SelectedIndexChanged.
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// For each checked row, sends IM_Id and the row's IM_RcvdChallan text to
        /// Update_challan_RcvdFlag, then reloads the grid through Update_FillGV.
        /// </summary>
        private void btnRCVD_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                // Stops one short of the last row, which CellEnter keeps read-only.
                int intCount = dataGridView1.Rows.Count - 1;
                int x = 0;
                for (int i = 0; i < intCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        // GvId is a form field; it is reset to 0 after a successful run.
                        GvId = Convert.ToInt64(dataGridView1["IM_Id", i].Value.ToString());
                        string strRecvdChallan = dataGridView1["IM_RcvdChallan", i].Value.ToString();
                        // Each row is written at once, so if a later row throws (e.g. on a null
                        // IM_RcvdChallan value), the rows before it stay updated.
                        Program.ObjInvoiceDL.Update_challan_RcvdFlag( GvId, strRecvdChallan);
                       
                        x = x + 1;
                    }
                }
                // The count is checked after the loop; with zero checked rows no update has been
                // made and only the warning is shown.
                if (x == 0)
                {
                    MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else
                {

                    MessageBox.Show("Record Update Successfully");
                    Update_FillGV();
                    GvId = 0;
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Allows digits and backspace, plus one '-' while the box holds none yet; once a '-' is
        /// present, another '-' is refused. Example: "12" accepts '-', giving "12-", after which
        /// only digits and backspace are accepted.
        /// </summary>
        private void txtInvoiceNo_KeyPress(System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                if (txtInvoiceNo.Text.Contains("-"))
                {
                    if (((e.KeyChar >= '0') && (e.KeyChar <= '9')) || (e.KeyChar == 8))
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
                    if (((e.KeyChar >= '0') && (e.KeyChar <= '9')) || (e.KeyChar == 8) || (e.KeyChar == '-'))
                    {
                        e.Handled = false;
                    }
                    else
                    {
                        e.Handled = true;
                    }
                }

            }
            catch (System.Exception ex)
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
                // Sets the tooltip text again on each hover over BtnUpAComm.
                DescTip.SetToolTip(this.BtnUpAComm, "Update agent Comm.");
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// After confirmation, applies the percentage in txtAgnetCommPer to the selected invoices
        /// through Update_AgentComm. It then writes the same text into IM_AgentCommPer of the
        /// checked, visible grid rows instead of reloading the grid.
        /// </summary>
        private void BtnUpAComm_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;

                // Empty text or exactly "0" is refused; "0.0" passes this check.
                if (txtAgnetCommPer.Text.Length == 0 || txtAgnetCommPer.Text == "0")
                {
                    MessageBox.Show("Add to Per First.");
                    txtAgnetCommPer.Focus();
                    return;
                }
                string strInv = "";
                int x = 0;
                // x is passed by ref and then used as the number of selected invoices; strInv is
                // the value handed to Update_AgentComm.
                strInv = Get_Selected_Invoices(ref x);
                if (x > 0)
                {
                    DialogResult Result = MessageBox.Show("Are You sure want to update Agent Comm for selected Record", "Confirmation Update Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    switch (Result)
                    {
                        case DialogResult.Yes:
                            double AgentCommPer = 0;
                            AgentCommPer = Convert.ToDouble(txtAgnetCommPer.Text.ToString());

                            Program.ObjInvoiceDL.Update_AgentComm(strInv, AgentCommPer);
                            MessageBox.Show("Update Record Saved Successfully .");
                            // Count - 1 skips the last row, matching the rows that can be ticked.
                            // Rows whose Visible is false keep their old cell value even when
                            // checked.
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

                            // Resets the box to "0", so the next click is refused until a new
                            // value is typed.
                            txtAgnetCommPer.Text = "0";
                            break;
                        case DialogResult.No:
                            break;
                    }

                }
                else
                {
                    MessageBox.Show("Please select any records You want update Agent Comm", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        /// <summary>
        /// Allows digits, backspace and '.', with no limit on how many dots are typed.
        /// </summary>
        private void txtAgnetCommPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (((e.KeyChar >= '0') && (e.KeyChar <= '9')) || (e.KeyChar == 8) || e.KeyChar == '.')
                {
                    e.Handled = false;
                }
                else
                {
                    e.Handled = true;
                }
            }
            catch (System.Exception ex)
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
        /// Opens frmAgentcommNew as a non-modal MDI child for the filtered agent and the selected
        /// invoices. It does so only when an agent is chosen and IsOutstanding comes back false.
        /// </summary>
        private void btnGenerateComm_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;
                // A SelId of 0 means no agent is selected in alstagent.
                if (alstagent.SelId == 0)
                {
                    MessageBox.Show("Please Filter by any agent First", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstagent.Focus();
                    return;
                }
                string strInv = "";
                int x = 0;
                bool IsOutstanding = false;
                // Get_Selected_PaidInvoices fills the count in x and sets IsOutstanding by ref;
                // when IsOutstanding comes back true, the run is refused.
                strInv = Get_Selected_PaidInvoices(ref x, ref IsOutstanding);
                if (x > 0)
                {
                    if (IsOutstanding)
                    {
                        MessageBox.Show("Please select only Paid records", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    DialogResult Result = MessageBox.Show("Are You sure want to Generate Agent Commission", "Confirmation Generate Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    switch (Result)
                    {
                        case DialogResult.Yes:
                            // UpdateAFlag is set to "F" before the commission form opens.
                            UpdateAFlag = "F";
                            frmAgentcommNew frm1 = new frmAgentcommNew();
                            // DirectFlag "T", strChallanId and AgentId are all set before Show, so
                            // they are in place when the new form loads.
                            frm1.DirectFlag = "T";
                            frm1.strChallanId = strInv;
                            frm1.AgentId = alstagent.SelId;
                            frm1.MdiParent = this.MdiParent;
                            // Show does not wait, so this handler returns while frmAgentcommNew
                            // stays open.
                            frm1.Show();
                            break;
                        case DialogResult.No:
                            break;
                    }
                }
                else
                {
                    MessageBox.Show("Please select any records You want update Agent Commission", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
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
        /// When the search box is left empty, restores the placeholder text and rebinds the grid to
        /// a new, unfiltered DataView over dt. It then recalculates colours and totals.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text.Length.Equals(0))
                {
                    // Setting the placeholder raises TextChanged, and txtSerch_TextChanged skips
                    // the search only when the text equals this exact string. Both strings must
                    // therefore stay identical.
                    txtSerch.Text = "type what you looking";
                    DataView MyDataView = new DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = MyDataView;
                    Set_Color_CalculateTotal();
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Runs Weldano.AmiGridView.Serch_New on every text change except when the text is the
        /// placeholder. Unlike the other handlers, it has no catch.
        /// </summary>
        private void txtSerch_TextChanged(object sender, System.EventArgs e)
        {

            if (txtSerch.Text != "type what you looking")
            {
                Weldano.AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }
        }

        /// <summary>
        /// Makes the grid editable only while the current cell is in column 0 and not in the last
        /// row. Example: with 6 rows, row index 5 is read-only in every column, while rows 0 to 4
        /// can be ticked in column 0.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int total, iCol, iRow;
                total = dataGridView1.Rows.Count;
                iCol = cell.ColumnIndex;
                iRow = cell.RowIndex;

                if (iCol != 0 || iRow == total - 1)
                {
                    dataGridView1.ReadOnly = true;
                }
                else
                {
                    dataGridView1.ReadOnly = false;
                }

            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void CmbUser_SelectedIndexChanged_1(object sender, EventArgs e)
        {

            try
            {
                // The refill is gated on FilterFlag being "T", like the other filter combos.
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Checking the box sets amPeriod.Period to "MONTHWISE" before refilling; unchecking
        /// refills with the period left unchanged. Unlike the combo handlers, this refill does not
        /// depend on FilterFlag.
        /// </summary>
        private void chkshowLastyer_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (chkshowLastyer.Checked)
                {
                    amPeriod.Period = "MONTHWISE";

                }
                Fill_InviceGridView();
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #endregion

        #region User Define Function..


        /// <summary>
        /// Fills the L.R. template SMSDesc for each checked invoice. It passes the text, the
        /// customer's CtMob1 number and the invoice number to Send_Message. It returns true to tell
        /// btnSMSSeviceNew_Click to stop: on no selection, on the first customer without a number,
        /// or on an exception; otherwise it returns false.
        /// </summary>
        public bool sendSMS_LRNo(string SMSDesc)
        {
            try
            {
                bool failFlag = false;
                int intCount = dataGridView1.Rows.Count;

                string strId = "";
                int x = 0;
                for (int i = 0; i < intCount; i++)
                {
                    if(Convert.ToBoolean(dataGridView1[0,i].Value) == true)
                    {
                        long lonInvoiceId = 0;
                        lonInvoiceId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        strId = strId + lonInvoiceId.ToString() + ",";
                        x = x + 1;
                    }
                }
                // With nothing checked, it returns true before any data is read.
                if (x > 0)
                {
                    strId = strId.Substring(0, strId.Length - 1);
                }
                else
                {
                    strId = "";
                    MessageBox.Show("Select any Record.... ","Message",MessageBoxButtons.OK,MessageBoxIcon.Information);
                    return true;
                }
                List<ABM6_Account.Account> ObjCustomerList = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> ObjInvoiceList = new List<ABM6_Invoice.Defination.Invoice>();
                if (strId != "")
                {
                    ObjInvoiceList = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref ObjCustomerList, strId);

                    for (int i = 0; i < ObjInvoiceList.Count; i++)
                    {
                        string MsgTxt = SMSDesc;
                        string SmsText = "";
                        string Mobileno = "";
                        // Uses CtMob1, not the Mobile1 number that btnSendSMS_Click uses.
                        if (ObjCustomerList[i].AccDetails.CtMob1__AD_CtMob1 != null && ObjCustomerList[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            Mobileno = ObjCustomerList[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        // Aborts at the first invoice whose customer has no number. Messages
                        // already passed to Send_Message for earlier invoices are not undone.
                        if (Mobileno == "")
                        {
                            MessageBox.Show("Enter Customer Number First");
                            failFlag = true;
                            return true;
                        }
                        bool Flag = MsgTxt.Contains("@");
                        for (int ix = 0; Flag == true; ix++)
                        {

                            string SMSWord = "";
                            int iSMSWord = MsgTxt.IndexOf("@");
                            SMSWord = MsgTxt.Substring(0, iSMSWord);
                            SmsText += SMSWord;
                            MsgTxt = MsgTxt.Substring(iSMSWord);
                            int iMsg = MsgTxt.IndexOf(" ");
                            if (iMsg > 0)
                            {
                                SMSWord = MsgTxt.Substring(0, iMsg);
                                // The recognised tags are "@trana", "@L.R.No." and "@LRDate.". The
                                // dots belong to the tag word, so "@L.R.No" without its final dot
                                // is copied as written.
                                if (SMSWord == "@trana")
                                {
                                    SmsText = SmsText + ObjInvoiceList[i].TransportName__IM_Transport.ToString() + " ";
                                    MsgTxt = MsgTxt.Substring(iMsg);
                                }
                                else if (SMSWord == "@L.R.No.")
                                {
                                    // The L.R. number and date are each followed by ". ", and the
                                    // date uses dd-MM-yy.
                                    SmsText = SmsText + ObjInvoiceList[i].LRNo__IM_LRNo.ToString() + ". ";
                                    MsgTxt = MsgTxt.Substring(iMsg);
                                }
                                else if (SMSWord == "@LRDate.")
                                {
                                    SmsText = SmsText + ObjInvoiceList[i].LRDate__IM_LRDate.ToString("dd-MM-yy") + ". ";
                                    MsgTxt = MsgTxt.Substring(iMsg);
                                }

                                // After a replacement, MsgTxt begins with the space before the
                                // next word, so a closing " @Cmpname." right after a tag is caught
                                // in the same pass. Trace: "LR @L.R.No. @Cmpname." copies "LR ",
                                // replaces "@L.R.No." with the number and ". ", leaves "
                                // @Cmpname.", and appends " ~ " and the company name.
                                if (MsgTxt == " @Cmpname.")
                                {
                                    MsgTxt = "";
                                    SmsText = SmsText + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                // Only "@Cmpname." with its dot is matched as the final word here;
                                // "@Cmpname" without the dot is copied by the step below.
                                if (MsgTxt == "@Cmpname.")
                                {
                                    MsgTxt = "";
                                    SmsText = SmsText + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            // Same progress step as in btnSendSMS_Click: an unreplaced tag is
                            // copied up to the space or the end, so the loop cannot find it again.
                            if (MsgTxt.StartsWith("@"))
                            {
                                int TagEnd = iMsg > 0 ? iMsg : MsgTxt.Length;
                                SmsText = SmsText + MsgTxt.Substring(0, TagEnd);
                                MsgTxt = MsgTxt.Substring(TagEnd);
                            }
                            Flag = MsgTxt.Contains("@");
                        }
                        SmsText = SmsText + MsgTxt;

                        Send_Message(SmsText, Mobileno, ObjInvoiceList[i].InvNo__IM_InvNo.ToString());
                    }
                }
                // failFlag is set only just before returning true, so this line returns false.
                return failFlag;
            }
            catch (System.Exception ex)
            {
                // Any exception is logged and reported as true, so the caller stops sending.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        public bool sendSMS_Due(string SMSDesc)
        {
            try
            {
                bool failFlag = false;
                int intCount = dataGridView1.Rows.Count;

                string strId = "";
                int x = 0;
                for (int i = 0; i < intCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long lonInvoiceId = 0;
                        lonInvoiceId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        strId = strId + lonInvoiceId.ToString() + ",";
                        x = x + 1;
                    }
                }
                if (x > 0)
                {
                    strId = strId.Substring(0, strId.Length - 1);
                }
                else
                {
                    strId = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                List<ABM6_Account.Account> ObjCustomerList = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> ObjInvoiceList = new List<ABM6_Invoice.Defination.Invoice>();
                if (strId != "")
                {
                    ObjInvoiceList = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref ObjCustomerList, strId);

                    for (int i = 0; i < ObjInvoiceList.Count; i++)
                    {
                        string SMSFormat = SMSDesc;
                        string MsgTxt = SMSDesc;
                        string SmsText ="";
                        string Mobileno = "";

                        if (ObjCustomerList[i].AccDetails.CtMob1__AD_CtMob1 != null && ObjCustomerList[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            Mobileno = ObjCustomerList[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        if (Mobileno == "")
                        {
                            MessageBox.Show("Enter Customer Number First");
                            failFlag = true;
                            return true;
                        }
                        
                        bool Flag = MsgTxt.Contains("@");
                        for (int ix = 0; Flag == true; ix++)
                        {

                            string SMSWord = "";
                            int iSMSWord = MsgTxt.IndexOf("@");
                            SMSWord = MsgTxt.Substring(0, iSMSWord);
                            SmsText += SMSWord;
                            MsgTxt = MsgTxt.Substring(iSMSWord);
                            int iMsg = MsgTxt.IndexOf(" ");
                            if (iMsg > 0)
                            {
                                SMSWord = MsgTxt.Substring(0, iMsg);
                                if (SMSWord == "@Invno")
                                {
                                    // "@Invno" expands to the prefix, a hyphen and the invoice
                                    // number, e.g. prefix "A" and number 15 give "A-15 ".
                                    SmsText = SmsText + ObjInvoiceList[i].Prefix__IM_Prefix +"-"+ ObjInvoiceList[i].InvNo__IM_InvNo.ToString() + " ";
                                    MsgTxt = MsgTxt.Substring(iMsg);
                                }
                                else if (SMSWord == "@Invdate")
                                {
                                    // No space is added after the date; the space left at the
                                    // start of MsgTxt is copied on the next pass, or at the end.
                                    SmsText = SmsText + ObjInvoiceList[i].Date__IM_Date.ToString("dd-MM-yy");
                                    MsgTxt = MsgTxt.Substring(iMsg);
                                }
                                else if (SMSWord == "@invamt")
                                {
                                    SmsText = SmsText + ObjInvoiceList[i].BillAmt__IM_BillAmt.ToString() + " ";
                                    MsgTxt = MsgTxt.Substring(iMsg);
                                }
                                if (MsgTxt == "@Cmpname.")
                                {
                                    MsgTxt = "";
                                    SmsText = SmsText + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                // As in sendSMS_LRNo, only a final "@Cmpname." with its dot is
                                // replaced, preceded by " ~ ".
                                if (MsgTxt == "@Cmpname.")
                                {
                                    MsgTxt = "";
                                    SmsText = SmsText +" ~ " + Program.CmpName.ToString();
                                }
                            }
                            // The same progress step copies an unreplaced tag so the loop moves
                            // on.
                            if (MsgTxt.StartsWith("@"))
                            {
                                int TagEnd = iMsg > 0 ? iMsg : MsgTxt.Length;
                                SmsText = SmsText + MsgTxt.Substring(0, TagEnd);
                                MsgTxt = MsgTxt.Substring(TagEnd);
                            }
                            Flag = MsgTxt.Contains("@");

                        }
                        SmsText = SmsText + MsgTxt;

                        // The plain invoice number, not the prefixed form, is passed as the third
                        // argument.
                        Send_Message(SmsText, Mobileno, ObjInvoiceList[i].InvNo__IM_InvNo.ToString());
                    }
                }
                // As in sendSMS_LRNo, failFlag is false whenever this line is reached.
                return failFlag;
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }



        #endregion
    }
}
