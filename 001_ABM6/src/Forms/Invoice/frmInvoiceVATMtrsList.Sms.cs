/*
 * Event handlers and helpers for a Windows Forms invoice list whose grid, dataGridView1, uses
 * column 0 as a row checkbox and column 2 as the invoice id. Key filters restrict what can be
 * typed in the invoice-number and commission boxes. Button handlers collect the checked rows and
 * use them to update agent commission in the grid and through Program.ObjInvoiceDL, to open the
 * commission form, or to stage rows for a report. Each report method calls Delete_rpt_invoice(0)
 * before an insert call and then passes the machine id to the report viewer. The SMS methods fill
 * an '@'-placeholder template once for each selected invoice and hand each message to
 * Send_Message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ABM6_Invoice;
using Weldano;
using ABM6_Account;
using ABM6_Invoice.Defination;
using ObbeNix;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceVATMtrsList : Form
    {
        /// <summary>
        /// Filters keystrokes for the invoice-number box so that it takes only digits, backspace
        /// (character code 8) and at most one hyphen.
        /// </summary>
        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // After the text holds a hyphen, '-' is rejected like any other non-digit, so a
                // second hyphen cannot be typed. The check looks at the whole text, not at the
                // caret position.
                if (txtInvoiceNo.Text.Contains("-"))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '-')
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }

            }
            catch (Exception Ex)
            {
                // Builds one log line from the form name, the method name found by reflection, and
                // the exception's message and source, then shows it and writes it to the exception
                // log. Every method in this file that has a body uses this same catch block.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void BtnUpAComm_MouseHover(object sender, EventArgs e)
        {
            try
            {
                // The tooltip text is set again on every hover, not once when the form loads.
                DescTip.SetToolTip(BtnUpAComm, "Update agent Comm.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Writes the percentage from txtAgnetCommPer as agent commission for the selected
        /// invoices, first through Update_AgentComm and then into column 12 of the matching grid
        /// rows. It asks the user to confirm before doing either.
        /// </summary>
        private void BtnUpAComm_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow vrow = new DataGridViewRow();
                // If the grid has no current row, vrow is null and reading Index throws, which
                // goes to the catch block below.
                vrow = dataGridView1.CurrentRow;
                intRow = vrow.Index;

                // Rejects empty text and the literal "0". "0" is also the value this method puts
                // back into the box after a successful update.
                if (txtAgnetCommPer.Text.Length == 0 || txtAgnetCommPer.Text == "0")
                {
                    MessageBox.Show("Add to Per First.");
                    txtAgnetCommPer.Focus();
                    return;
                }

                string strInvoices = "";
                int SelCount = 0;
                // Get_Selected_Invoices returns the id list and sets SelCount by reference. A null
                // result ends the handler with no message from this method.
                strInvoices = Get_Selected_Invoices(ref SelCount);

                if (strInvoices == null) return;
                if (SelCount <= 0)
                {
                    MessageBox.Show("Please select any records You want update Agent Comm", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                switch (MessageBox.Show("Are You sure want to update Agent Comm for selected Record", "Confirmation Update Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:

                        double Per = 0;
                        Per = Convert.ToDouble(txtAgnetCommPer.Text.ToString());

                        Program.ObjInvoiceDL.Update_AgentComm(strInvoices, Per);

                        MessageBox.Show("Update Record Saved Successfully .");

                        // The loop stops before the last grid row, which dataGridView1_CellEnter
                        // also never makes editable. Rows hidden by the search filter are skipped
                        // even when they are checked.
                        for (int J = 0; J < dataGridView1.Rows.Count - 1; J++)
                        {
                            if (Convert.ToBoolean(dataGridView1[0, J].Value))
                            {
                                if (dataGridView1.Rows[J].Visible)
                                {
                                    // The grid cell gets the raw text from the box, not the parsed
                                    // double. For example, typing "2.50" shows "2.50" in column
                                    // 12.
                                    dataGridView1[12, J].Value = txtAgnetCommPer.Text.ToString();
                                }
                            }
                        }
                        txtAgnetCommPer.Text = "0";
                        break;
                    case DialogResult.No:
                        break;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Lets through digits, backspace and '.', so the commission box can hold a decimal
        /// percentage such as 2.5.
        /// </summary>
        private void txtAgnetCommPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void label11_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Opens the agent-commission form for the checked paid invoices of one agent. It first
        /// requires an agent filter and refuses the whole selection if any checked invoice is
        /// unpaid.
        /// </summary>
        private void btnGenerateComm_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow vrow = new DataGridViewRow();
                vrow = dataGridView1.CurrentRow;
                intRow = vrow.Index;

                // A SelId of 0 means no agent has been chosen in the filter, so the commission
                // form cannot be given an AgentId.
                if (alstagent.SelId == 0)
                {
                    MessageBox.Show("Please Filter by any agent First", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstagent.Focus();
                    return;
                }

                string strInvoices = "";
                int SelCount = 0;
                bool UnPaidExist = false;
                // Get_Selected_PaidInvoices returns the ids and, by reference, the selected count
                // and whether any selected invoice is unpaid.
                strInvoices = Get_Selected_PaidInvoices(ref SelCount, ref UnPaidExist);

                if (strInvoices == null) return;
                if (SelCount <= 0)
                {
                    MessageBox.Show("Please select any records You want update Agent Commission", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // One unpaid invoice among the checked rows is enough to block the whole
                // operation. Nothing is opened until the selection holds paid invoices only.
                if (UnPaidExist)
                {
                    MessageBox.Show("Please select only Paid records", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                switch (MessageBox.Show("Are You sure want to Generate Agent Commission", "Confirmation Generate Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        // UpdateAFlag is set to "F" before the commission form opens.
                        UpdateAFlag = "F";
                        // The new form gets the selected id list as strChallanId, the filtered
                        // agent id, DirectFlag "T" and this form's MDI parent. Show is not modal,
                        // so the handler returns while that form stays open.
                        frmAgentcommNew frm = new frmAgentcommNew() { DirectFlag = "T", strChallanId = strInvoices, AgentId = alstagent.SelId, MdiParent = this.MdiParent };
                        frm.Show();
                        break;
                    case DialogResult.No:
                        break;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// All three radio-button handlers call the same FillGV_ByRadioButton refill and differ
        /// only in which button raised the event.
        /// </summary>
        private void rdall_Click(object sender, EventArgs e)
        {
            try
            {
                FillGV_ByRadioButton();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void rdgeneomm_Click(object sender, EventArgs e)
        {
            try
            {
                FillGV_ByRadioButton();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void rdwogeneomm_Click(object sender, EventArgs e)
        {
            try
            {
                FillGV_ByRadioButton();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints the detailed invoice list for the checked invoices. It stages their rows with
        /// Delete_rpt_invoice(0) followed by Insert_Data_In_RptInvoice_Details, then sends
        /// InvoiceListDetail.rpt to the printer or opens it in a preview window.
        /// </summary>
        public void Print_InvoiceListdetail()
        {
            try
            {

                int RowCount = dataGridView1.Rows.Count;

                string Printname = "";
                List<Int64> LstInv = new List<Int64>();

                DataGridViewRow vrow = new DataGridViewRow();
                vrow = dataGridView1.CurrentRow;
                intRow = vrow.Index;

                String strInvoices = "";
                int SelCount = 0;
                strInvoices = Get_Selected_Invoices(ref SelCount);

                if (strInvoices == null) return;
                if (SelCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The delete call comes before the insert so that the staging step starts again
                // for this selection. The return values held in K are not checked.
                int K = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                K = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_Details(strInvoices);

                ABM_6.Reports.Master.rptViewerCustomer cr = new Reports.Master.rptViewerCustomer();
                cr.ReportName = "InvoiceListDetail.rpt";
                Printname = "InvoiceListDetail.rpt";
                cr.ReportPath = Program.oGlobal.RptPath;
                cr.ParameterFieldCount = 3;

                // The array has ten slots but only slot 0 is filled, with the machine id, and 3 is
                // passed as the parameter count for direct printing.
                string[] sparam = new string[10];

                sparam[0] = Program.oGlobal.MacId.ToString();

                // When chkPrintPreview is unchecked the report goes straight to the printer. When
                // it is checked, the same machine id goes into the viewer's item[0] and the viewer
                // window opens.
                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(Printname, Program.oGlobal.RptPath, 3, sparam);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    cr.item[0] = Program.oGlobal.MacId.ToString();
                    cr.Show();
                }

                // After printing, every row's checkbox is cleared, including the last row, and
                // chkSelectAll is unchecked, so the next action starts with nothing selected.
                int TotRow = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int J = 0; J < TotRow; J++)
                {
                    dataGridView1[0, J].Value = 0;
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// This handler has no body, so changing chkSelectAll does not check or uncheck any rows.
        /// </summary>
        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {

        }
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
        }
        private void txtSerch_KeyPress(object sender, KeyPressEventArgs e)
        {
        }
        /// <summary>
        /// Runs the grid search when focus leaves the search box, and then recomputes the bill
        /// totals for the rows the search leaves visible.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                // "type what you looking" is the hint text shown in an empty box, so the search is
                // skipped while that text is showing. Text that was cleared is still searched
                // once, with an empty string, before the hint is put back.
                if (txtSerch.Text != "type what you looking")
                {
                    AmiGridView.Serch(ref dataGridView1, ref txtSerch);
                    Calculate_BillTotal();
                }
                // An empty box gets the hint text back after the search has run.
                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Makes the grid editable only while the current cell is a checkbox in column 0. The
        /// switch happens on each cell entry because ReadOnly is set for the whole grid.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell vCell = dataGridView1.CurrentCell;
                int TotRow = dataGridView1.Rows.Count;
                int CurrentCol = vCell.ColumnIndex;
                int CurrentRow = vCell.RowIndex;
                // The last row is excluded. For example, with 10 rows, entering column 0 of row 9
                // leaves the grid read-only, while row 8 is editable.
                if (CurrentCol == 0 && CurrentRow != (TotRow - 1))
                {
                    dataGridView1.ReadOnly = false;
                }
                else
                {
                    dataGridView1.ReadOnly = true;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Refills the invoice grid when the user selection changes, but only while FilterFlag is
        /// "T". With any other value the change is ignored.
        /// </summary>
        private void CmbUser_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds a comma-separated list from column 2 of the checked, visible rows, excluding the
        /// last row. It stages those ids with Insert_AgentOutsatnding_In_RptInvoiceNew and always
        /// opens AgentWiseOutstanding.rpt in a preview window; no direct-print path exists here.
        /// </summary>
        private void Print_AgentWiseOutstanding()
        {
            try
            {
                string strownum = "";
                string strinvoices = "";
                string finalbillids = "";

                int i = 0;
                for (i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible)
                        {
                            // A null value in column 2 of a checked row throws here, and the catch
                            // block reports it before any report data is staged.
                            strownum = dataGridView1[2, i].Value.ToString();
                            string t = strownum + ",";
                            strinvoices += t;
                        }
                    }
                }

                // Removes the trailing comma. For example, checked ids 101 and 105 build
                // "101,105," and this becomes "101,105". With nothing checked the method stops
                // with a message.
                if (strinvoices.Length > 0)
                {
                    finalbillids = strinvoices.Remove(strinvoices.Length - 1, 1);
                }
                else
                {
                    MessageBox.Show("Please Select Any Invoice");
                    return;
                }

                int K = 0;
                // The staging area is cleared before the outstanding rows are inserted, which is
                // the same order the other report methods use.
                K = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                Program.ObjInvoiceDL.Insert_AgentOutsatnding_In_RptInvoiceNew(finalbillids, "");

                ABM_6.Reports.Master.rptViewerCustomer cr = new Reports.Master.rptViewerCustomer();
                cr.ReportName = "AgentWiseOutstanding.rpt";
                cr.ReportPath = Program.oGlobal.RptPath;
                cr.ParameterFieldCount = 3;
                cr.item[0] = Program.oGlobal.MacId.ToString();
                cr.Show();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds the id list the same way as Print_AgentWiseOutstanding. It then picks the staging
        /// flag and the report from the exact text of cmbPrintList.
        /// </summary>
        private void Print_AgentWiseCustSumary()
        {
            try
            {
                string strownum = "";
                string strinvoices = "";
                string finalbillids = "";

                int i = 0;
                for (i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible)
                        {
                            strownum = dataGridView1[2, i].Value.ToString();
                            string t = strownum + ",";
                            strinvoices += t;
                        }
                    }
                }

                if (strinvoices.Length > 0)
                {
                    finalbillids = strinvoices.Remove(strinvoices.Length - 1, 1);
                }
                else
                {
                    MessageBox.Show("Please Select Any Invoice");
                    return;
                }

                int K = 0;
                K = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                // Only the exact text "AgentWise CustList" selects flag "C" and
                // AgentCustSummary.rpt. Any other text, including an empty one, gets flag "" and
                // AgentSummary.rpt.
                if (cmbPrintList.Text == "AgentWise CustList")
                {
                    Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(finalbillids, "C");
                }
                else
                {
                    Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(finalbillids, "");
                }

                ABM_6.Reports.Master.rptViewerCustomer cr = new Reports.Master.rptViewerCustomer();
                if (cmbPrintList.Text == "AgentWise CustList")
                {
                    cr.ReportName = "AgentCustSummary.rpt";
                }
                else
                {
                    cr.ReportName = "AgentSummary.rpt";
                }
                cr.ReportPath = Program.oGlobal.RptPath;
                cr.ParameterFieldCount = 3;
                cr.item[0] = Program.oGlobal.MacId.ToString();
                cr.Show();


            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Refills the grid every time the box is toggled. Checking it first sets the period
        /// control to "MONTHWISE"; unchecking it does not change the period back.
        /// </summary>
        private void chkshowLastyer_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (chkshowLastyer.Checked == true)
                {
                    amPeriod.Period = "MONTHWISE";
                }
                Fill_InviceGridView();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region SMS Section

        public bool sendSMS_LRNo(string SMSDesc)
        {
            try
            {
                bool status = false;

                int RecCount = dataGridView1.Rows.Count;
                string strInvId = "";
                int SelCount = 0;
                Int64 InvId;
                // Unlike the report methods, this loop covers every row, including the last, and
                // ignores Visible, so checked rows hidden by the search are still sent. A null
                // checkbox value converts to false.
                for (int j = 0; j < RecCount; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value))
                    {
                        InvId = 0;
                        // A column 2 value that is not a whole number makes long.Parse throw, and
                        // the catch block then returns true before any message is sent.
                        InvId = long.Parse((dataGridView1[2, j].Value).ToString());
                        strInvId = strInvId + InvId.ToString() + ",";
                        SelCount++;
                    }
                }
                if (SelCount > 0)
                {
                    strInvId = strInvId.Substring(0, strInvId.Length - 1);
                }
                else
                {
                    strInvId = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }

                List<ABM6_Account.Account> Acc1 = new List<ABM6_Account.Account>();

                List<ABM6_Invoice.Defination.Invoice> SelectedList = new List<ABM6_Invoice.Defination.Invoice>();

                if (strInvId != "")
                {

                    // Acc1 is filled by reference alongside the returned invoices. The loop reads
                    // Acc1[j] with SelectedList[j], so both lists have to be the same length and
                    // in the same order.
                    SelectedList = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref Acc1, strInvId);

                    for (int j = 0; j < SelectedList.Count; j++)
                    {
                        string SMSDesc1 = SMSDesc;
                        string SMSMsgInv = "";
                        string ctmob1 = "";

                        if (Acc1[j].AccDetails.CtMob1__AD_CtMob1 != null && Acc1[j].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            ctmob1 = Acc1[j].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }

                        // A missing number stops the whole batch at this invoice. Invoices earlier
                        // in the loop have already been passed to Send_Message.
                        if (ctmob1 == "")
                        {
                            MessageBox.Show("Enter Customer Number First");
                            status = true;
                            return true;
                        }

                        // SMSDesc1 starts as a fresh copy of the template for each invoice, so the
                        // expansions for one customer do not carry over to the next.
                        bool MsgCompleted = SMSDesc1.Contains("@");

                        int ik = 0;
                        // Each pass copies the text before the next '@' and then expands one
                        // placeholder. IndexOf("@") must not return -1 here, so the loop runs only
                        // while SMSDesc1 still contains '@'.
                        while (MsgCompleted)
                        {
                            String OWords = "";
                            int i1 = SMSDesc1.IndexOf("@");
                            OWords = SMSDesc1.Substring(0, i1);
                            SMSMsgInv = SMSMsgInv + OWords;
                            SMSDesc1 = SMSDesc1.Substring(i1);

                            // A placeholder ends at the next space. With no space after the '@',
                            // this is the template's last token, and only an exact "@Cmpname." is
                            // replaced in that case.
                            int i2 = SMSDesc1.IndexOf(" ");
                            if (i2 > 0)
                            {
                                OWords = SMSDesc1.Substring(0, i2);
                                // A recognized token is replaced by the invoice's value and is
                                // followed by a space, or by ". " for the LR tokens. A token
                                // counts only when a space comes right after it, so "@trana," is
                                // not recognized.
                                if (OWords == "@trana")
                                {
                                    SMSMsgInv = SMSMsgInv + SelectedList[j].TransportName__IM_Transport.ToString() + " ";
                                    SMSDesc1 = SMSDesc1.Substring(i2);
                                }
                                else if (OWords == "@L.R.No.")
                                {
                                    SMSMsgInv = SMSMsgInv + SelectedList[j].LRNo__IM_LRNo.ToString() + ". ";
                                    SMSDesc1 = SMSDesc1.Substring(i2);
                                }
                                else if (OWords == "@LRDate.")
                                {
                                    // The LR date is written as two-digit day, month and year
                                    // separated by hyphens.
                                    SMSMsgInv = SMSMsgInv + SelectedList[j].LRDate__IM_LRDate.ToString("dd-MM-yy") + ". ";
                                    SMSDesc1 = SMSDesc1.Substring(i2);
                                }
                                // After a placeholder is consumed the remainder keeps its leading
                                // space, so a trailing company-name token is matched here with
                                // that space included. If it is left unmatched, it is copied as it
                                // stands below.
                                if (SMSDesc1 == " @Cmpname.")
                                {
                                    SMSDesc1 = "";
                                    SMSMsgInv = SMSMsgInv + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (SMSDesc1 == "@Cmpname.")
                                {
                                    SMSDesc1 = "";
                                    SMSMsgInv = SMSMsgInv + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            if (SMSDesc1.StartsWith("@"))
                            {
                                // When no token matched, SMSDesc1 has not been cut since i2 was
                                // found, so i2 still marks the end of the token. An i2 of -1 means
                                // no space follows, and the rest of the text is taken.
                                int TagEnd = i2 > 0 ? i2 : SMSDesc1.Length;
                                SMSMsgInv = SMSMsgInv + SMSDesc1.Substring(0, TagEnd);
                                SMSDesc1 = SMSDesc1.Substring(TagEnd);
                            }
                            // This is the loop's only exit. A token that matches none of the
                            // placeholders is copied as it stands, and the text after the last
                            // placeholder is added once the loop ends.
                            MsgCompleted = SMSDesc1.Contains("@");
                        }
                        // Adds the text after the last '@'. For example, the template "LR @L.R.No.
                        // @Cmpname." with LR number 552 gives "LR " then "552. " then " ~ " and
                        // Program.CmpName.
                        SMSMsgInv = SMSMsgInv + SMSDesc1;
                        // The invoice number goes to Send_Message as the third argument along with
                        // the message and the customer's mobile number.
                        Send_Message(SMSMsgInv, ctmob1, SelectedList[j].InvNo__IM_InvNo.ToString());

                    }
                }
                return status;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        public bool sendSMS_Due(string SMSDesc)
        {
            try
            {

                bool status = false;

                int RecCount = dataGridView1.Rows.Count;
                string strInvId = "";
                int SelCount = 0;
                Int64 InvId;
                for (int j = 0; j < RecCount; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value))
                    {
                        InvId = 0;
                        InvId = long.Parse((dataGridView1[2, j].Value).ToString());
                        strInvId = strInvId + InvId.ToString() + ",";
                        SelCount++;
                    }
                }
                if (SelCount > 0)
                {
                    strInvId = strInvId.Substring(0, strInvId.Length - 1);
                }
                else
                {
                    strInvId = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }

                List<ABM6_Account.Account> Acc1 = new List<ABM6_Account.Account>();

                List<ABM6_Invoice.Defination.Invoice> SelectedList = new List<ABM6_Invoice.Defination.Invoice>();

                if (strInvId != "")
                {

                    SelectedList = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref Acc1, strInvId);

                    for (int j = 0; j < SelectedList.Count; j++)
                    {
                        string SMSDesc11 = SMSDesc;
                        string SMSDesc1 = SMSDesc;
                        string SMSMsgInv = "";
                        string ctmob1 = "";

                        if (Acc1[j].AccDetails.CtMob1__AD_CtMob1 != null && Acc1[j].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            ctmob1 = Acc1[j].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }

                        if (ctmob1 == "")
                        {
                            MessageBox.Show("Enter Customer Number First");
                            status = true;
                            return true;
                        }

                        bool MsgCompleted = SMSDesc1.Contains("@");

                        int ik = 0;
                        while (MsgCompleted)
                        {
                            String OWords = "";
                            int i1 = SMSDesc1.IndexOf("@");
                            OWords = SMSDesc1.Substring(0, i1);
                            SMSMsgInv = SMSMsgInv + OWords;
                            SMSDesc1 = SMSDesc1.Substring(i1);

                            int i2 = SMSDesc1.IndexOf(" ");
                            if (i2 > 0)
                            {
                                OWords = SMSDesc1.Substring(0, i2);
                                if (OWords == "@Invno")
                                {
                                    // @Invno becomes the prefix, a hyphen and the number, then a
                                    // space. For example, prefix "INV" and number 42 give "INV-42
                                    // ".
                                    SMSMsgInv = SMSMsgInv + SelectedList[j].Prefix__IM_Prefix + "-" + SelectedList[j].InvNo__IM_InvNo.ToString() + " ";
                                    SMSDesc1 = SMSDesc1.Substring(i2);
                                }
                                else if (OWords == "@Invdate")
                                {
                                    // Unlike the other tokens, the invoice date is added with no
                                    // space after it. The remaining template text still starts
                                    // with the space that followed the token.
                                    SMSMsgInv = SMSMsgInv + SelectedList[j].Date__IM_Date.ToString("dd-MM-yy");
                                    SMSDesc1 = SMSDesc1.Substring(i2);
                                }
                                else if (OWords == "@invamt")
                                {
                                    SMSMsgInv = SMSMsgInv + SelectedList[j].BillAmt__IM_BillAmt.ToString() + " ";
                                    SMSDesc1 = SMSDesc1.Substring(i2);
                                }
                                // A trailing " @Cmpname." that follows a token is filled on the
                                // next pass instead. The leading space is copied as plain text, no
                                // space follows the '@', and the else branch below replaces the
                                // token.
                                if (SMSDesc1 == "@Cmpname.")
                                {
                                    SMSDesc1 = "";
                                    SMSMsgInv = SMSMsgInv + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (SMSDesc1 == "@Cmpname.")
                                {
                                    SMSDesc1 = "";
                                    SMSMsgInv = SMSMsgInv + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            // A token that is not recognized is copied as it stands, up to its
                            // space or to the end of the text, so the loop always moves past it.
                            if (SMSDesc1.StartsWith("@"))
                            {
                                int TagEnd = i2 > 0 ? i2 : SMSDesc1.Length;
                                SMSMsgInv = SMSMsgInv + SMSDesc1.Substring(0, TagEnd);
                                SMSDesc1 = SMSDesc1.Substring(TagEnd);
                            }
                            MsgCompleted = SMSDesc1.Contains("@");
                        }
                        SMSMsgInv = SMSMsgInv + SMSDesc1;
                        Send_Message(SMSMsgInv, ctmob1, SelectedList[j].InvNo__IM_InvNo.ToString());

                    }
                }
                return status;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }
        public bool sendSMS_LRNo_Agent(string SMSDesc)
        {
            try
            {
                bool status = false;

                int RecCount = dataGridView1.Rows.Count;
                string strInvId = "";
                int SelCount = 0;
                Int64 InvId;
                for (int j = 0; j < RecCount; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value))
                    {
                        InvId = 0;
                        InvId = long.Parse((dataGridView1[2, j].Value).ToString());
                        strInvId = strInvId + InvId.ToString() + ",";
                        SelCount++;
                    }
                }
                if (SelCount > 0)
                {
                    strInvId = strInvId.Substring(0, strInvId.Length - 1);
                }
                else
                {
                    strInvId = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }

                List<ABM6_Account.Account> Acc1 = new List<ABM6_Account.Account>();

                List<ABM6_Invoice.Defination.Invoice> SelectedList = new List<ABM6_Invoice.Defination.Invoice>();

                if (strInvId != "")
                {

                    // ReadAll_SelectedAgentName fills Acc1 with the agent accounts, and Acc1[j] is
                    // read alongside SelectedList[j] in the same way as in the customer version.
                    SelectedList = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref Acc1, strInvId);

                    for (int j = 0; j < SelectedList.Count; j++)
                    {
                        string SMSDesc1 = SMSDesc;
                        string SMSMsgInv = "";
                        string ctmob1 = "";

                        if (Acc1[j].AccDetails.CtMob1__AD_CtMob1 != null && Acc1[j].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            ctmob1 = Acc1[j].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }

                        if (ctmob1 == "")
                        {
                            MessageBox.Show("Enter Agent Number First");
                            status = true;
                            return true;
                        }

                        bool MsgCompleted = SMSDesc1.Contains("@");

                        int ik = 0;
                        while (MsgCompleted)
                        {
                            String OWords = "";
                            int i1 = SMSDesc1.IndexOf("@");
                            OWords = SMSDesc1.Substring(0, i1);
                            SMSMsgInv = SMSMsgInv + OWords;
                            SMSDesc1 = SMSDesc1.Substring(i1);

                            int i2 = SMSDesc1.IndexOf(" ");
                            if (i2 > 0)
                            {
                                OWords = SMSDesc1.Substring(0, i2);

                                // This check stands apart from the else-if chain below, but OWords
                                // is not changed after a match, so at most one token is filled on
                                // each pass.
                                if (OWords == "@CustName")
                                {
                                    SMSMsgInv = SMSMsgInv + SelectedList[j].CustName.ToString() + " ";
                                    SMSDesc1 = SMSDesc1.Substring(i2);
                                }
                                if (OWords == "@trana")
                                {
                                    SMSMsgInv = SMSMsgInv + SelectedList[j].TransportName__IM_Transport.ToString() + " ";
                                    SMSDesc1 = SMSDesc1.Substring(i2);
                                }
                                else if (OWords == "@L.R.No.")
                                {
                                    SMSMsgInv = SMSMsgInv + SelectedList[j].LRNo__IM_LRNo.ToString() + ". ";
                                    SMSDesc1 = SMSDesc1.Substring(i2);
                                }
                                else if (OWords == "@LRDate.")
                                {
                                    SMSMsgInv = SMSMsgInv + SelectedList[j].LRDate__IM_LRDate.ToString("dd-MM-yy") + ". ";
                                    SMSDesc1 = SMSDesc1.Substring(i2);
                                }
                                if (SMSDesc1 == " @Cmpname.")
                                {
                                    SMSDesc1 = "";
                                    SMSMsgInv = SMSMsgInv + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (SMSDesc1 == "@Cmpname.")
                                {
                                    SMSDesc1 = "";
                                    SMSMsgInv = SMSMsgInv + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            if (SMSDesc1.StartsWith("@"))
                            {
                                int TagEnd = i2 > 0 ? i2 : SMSDesc1.Length;
                                SMSMsgInv = SMSMsgInv + SMSDesc1.Substring(0, TagEnd);
                                SMSDesc1 = SMSDesc1.Substring(TagEnd);
                            }
                            MsgCompleted = SMSDesc1.Contains("@");
                        }
                        SMSMsgInv = SMSMsgInv + SMSDesc1;
                        // The message goes to the agent's mobile number, but the third argument is
                        // still that invoice's number.
                        Send_Message(SMSMsgInv, ctmob1, SelectedList[j].InvNo__IM_InvNo.ToString());

                    }
                }
                return status;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        #endregion
    }
}
