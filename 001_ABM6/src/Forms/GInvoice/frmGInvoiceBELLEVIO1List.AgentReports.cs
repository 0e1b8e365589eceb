/*
 * Handles the agent and commission actions of an invoice list form: marking one challan as
 * received, setting an agent commission percentage on ticked invoices, opening a
 * commission-generation form, and printing several invoice and agent reports. The selection is the
 * set of rows ticked in column 0 of dataGridView1, and most actions read only ticked rows that are
 * also visible. Selected IM_Id values are joined into a comma-separated string. That string either
 * goes to Program.ObjInvoiceDL, which fills a report table keyed by Program.oGlobal.MacId, or goes
 * straight to a report viewer as the strIds1 parameter. The table-based print paths must call
 * Delete_rpt_invoice(0) before any insert, and the agent reports route rows whose column 1
 * background is LightYellow apart from the others. The methods share the form fields GvId, intRow,
 * dt and LogMessage, and most handlers catch exceptions, show the message and write it to the
 * exception log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Weldano;
using ABM_6.Reports.Master;
using ABM_6.Forms.Invoice;
namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceBELLEVIO1List : Form
    { 
        /// <summary>
        /// Sets the challan-received flag for exactly one invoice. When
        /// Program.oGlobal.CurrentRowFlag is "T", the invoice comes from the ticked rows through
        /// Get_Selected_Invoices, which returns the count and the id by reference. Otherwise the
        /// grid's current row is used. The row's IM_RcvdChallan value and GvId go to
        /// Update_challan_RcvdFlag, and then the grid is refilled through Update_FillGV.
        /// </summary>
        private void btnRCVD_Click(object sender, EventArgs e)
        {
            try
            {
                // Get_Selected_Invoices fills this with the number of ticked invoices and fills
                // GvId with the chosen id.
                int Slnvoice = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref Slnvoice, ref GvId);
                    // Both zero and several ticks are rejected. All column 0 ticks are cleared so
                    // the user starts the selection again, and focus returns to column 0 of the
                    // current row.
                    if (Slnvoice > 1 || Slnvoice == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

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
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    else
                    {
                        // Choosing the grid's last row returns without any update, in line with
                        // the loops in this form that stop at Rows.Count - 1. Example: with 8
                        // rows, index 7 is refused and index 6 is accepted.
                        if ((dataGridView1.Rows.Count - 1) != dataGridView1.CurrentRow.Index)
                        {
                            intRow = dataGridView1.CurrentRow.Index;
                            GvId = Int64.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                        }
                        else
                        {
                            return;
                        }
                    }
                }
               
                // The IM_RcvdChallan cell is read from row intRow and sent to the data layer with
                // GvId as Paper_Type.
                string Paper_Type = dataGridView1["IM_RcvdChallan", intRow].Value.ToString();
                Program.ObjInvoiceDL.Update_challan_RcvdFlag(GvId, Paper_Type);
                MessageBox.Show("Record Update Successfully");
                Update_FillGV();
                // GvId is set back to 0 after the update so a later action on this form does not
                // pick up this invoice id.
                GvId = 0;
            }
            catch (Exception ex)
            {
                // The log text has the form "Err ~ form name ~ method() : message Source :
                // source". The method name is taken by reflection, so the same line can be copied
                // into every handler unchanged.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Limits the invoice number box to digits, backspace and a single hyphen. A hyphen is
        /// accepted only while the text has none yet. Example: "12" accepts "-" and becomes "12-",
        /// and a second "-" is then discarded. Setting e.Handled to true drops the key before it
        /// reaches the box.
        /// </summary>
        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtInvoiceNo.Text.Contains("-"))
                {
                    // Character code 8 is backspace, so deleting still works once the hyphen is
                    // present.
                    if (
                         ((e.KeyChar < '0' || e.KeyChar > '9')
                         && e.KeyChar != 8))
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
                    // Before any hyphen is typed, '-' is allowed in addition to digits and
                    // backspace.
                    if (
                            ((e.KeyChar < '0' || e.KeyChar > '9')
                            && e.KeyChar != 8
                            && e.KeyChar != '-'))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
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

        /// <summary>
        /// Sets the tooltip text on the commission-update button each time the pointer hovers over
        /// it.
        /// </summary>
        private void BtnUpAComm_MouseHover(object sender, EventArgs e)
        {
            try
            {
                DescTip.SetToolTip(this.BtnUpAComm, "Update agent Comm.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Applies the percentage typed in txtAgnetCommPer to every ticked invoice.
        /// Get_Selected_Invoices returns the id list and sets the count by reference. After a Yes
        /// confirmation, the list and the parsed percentage go to Update_AgentComm. The
        /// IM_AgentCommPer cells of the ticked visible rows are then set to the same text, so the
        /// grid shows the new value without a reload.
        /// </summary>
        private void BtnUpAComm_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;

                // Only an empty box is refused here. The key filter in txtAgnetCommPer_KeyPress
                // already limits the text to digits, dots and backspace.
                if (txtAgnetCommPer.Text == "")
                {
                    MessageBox.Show("Add to Per First.");
                    txtAgnetCommPer.Focus();
                    return;
                }

                string ChallanList = "";
                int selchk = 0;
                ChallanList = Get_Selected_Invoices(ref selchk);

                if (selchk > 0)
                {
                    switch (MessageBox.Show("Are You sure want to update Agent Comm for selected Record", "Confirmation Update Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            double AgentPer = 0;
                            AgentPer = Convert.ToDouble(txtAgnetCommPer.Text.ToString());
                            Program.ObjInvoiceDL.Update_AgentComm(ChallanList, AgentPer);
                            MessageBox.Show("Update Record Saved Successfully .");

                            // This loop stops before the last row and changes only visible ticked
                            // rows, so rows hidden by the search filter keep their displayed
                            // value.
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
                            // The box is reset to "0" rather than cleared. A second click
                            // therefore passes the empty-text check and would apply 0 percent
                            // unless the user types a new value.
                            txtAgnetCommPer.Text = "0";
                            break;

                        case DialogResult.No:
                            break;
                    }
                }
                else
                {
                    MessageBox.Show("Please select any records You want update Agent Comm", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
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

        /// <summary>
        /// Accepts digits, backspace (code 8) and '.', and discards every other key. Unlike the
        /// invoice number box, this filter does not count how many dots are already present.
        /// </summary>
        private void txtAgnetCommPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (
                        ((e.KeyChar < '0' || e.KeyChar > '9')
                        && e.KeyChar != 8
                        && e.KeyChar != '.'))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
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
        /// Opens frmAgentcommNew to generate commission for the ticked invoices of one agent. An
        /// agent must be chosen in alstagent. Get_Selected_PaidInvoices returns the id list and
        /// sets the count and IsnotPaid by reference, and a single unpaid tick blocks the whole
        /// action. The new form receives DirectFlag "T", the id list and the agent id.
        /// </summary>
        private void btnGenerateComm_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;

                // A SelId of 0 means no agent is chosen in alstagent, so no agent id can be handed
                // to the commission form.
                if (alstagent.SelId == 0)
                {
                    MessageBox.Show("Please Filter by any agent First", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstagent.Focus();
                    return;
                }
               
                string ChallanList = "";
                int selchk = 0;
                bool IsnotPaid = false;
                ChallanList = Get_Selected_PaidInvoices(ref selchk, ref IsnotPaid);
                                       
                int fi = ChallanList.Length;

                if (selchk > 0)
                {
                    // IsnotPaid is true when any ticked invoice is unpaid, and that one tick
                    // blocks generation for every selected record.
                    if (IsnotPaid == true)
                    {
                        MessageBox.Show("Please select only Paid records", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }

                    switch (MessageBox.Show("Are You sure want to Generate Agent Commission", "Confirmation Generate Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:

                            UpdateAFlag = "F";
                            frmAgentcommNew frm = new frmAgentcommNew();
                            frm.DirectFlag = "T";
                            frm.strChallanId = ChallanList;
                            frm.AgentId = alstagent.SelId;
                            // Using this form's MdiParent opens the commission form as a sibling
                            // child window in the same MDI container.
                            frm.MdiParent = this.MdiParent;
                            // Show is non-modal, so this handler returns at once and does not
                            // refresh the grid after commission is generated.
                            frm.Show();
                            break;

                        case DialogResult.No:
                            break;
                    }
                }
                else
                {
                    MessageBox.Show("Please select any records You want update Agent Commission", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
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

        /// <summary>
        /// All three radio-button handlers refill the grid the same way through
        /// FillGV_ByRadioButton, which decides the filter for the clicked choice.
        /// </summary>
        private void rdall_Click(object sender, EventArgs e)
        {
            try
            {
                FillGV_ByRadioButton();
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
                FillGV_ByRadioButton();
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
                FillGV_ByRadioButton();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints InvoiceListDetail.rpt from the report table. Any ticked visible row whose column
        /// 5 reads "reference" stops printing. The ids from Get_Selected_Invoices are inserted with
        /// Insert_Data_In_RptInvoice_Details after Delete_rpt_invoice(0) empties the table. With
        /// chkPrintPreview off the report goes straight to the printer, otherwise the viewer window
        /// opens. The ticks are cleared at the end either way.
        /// </summary>
        public void Print_InvoiceListdetail()
        {

            try
            {
                int totrow = dataGridView1.Rows.Count;
                string RawMaterialName = "";
                List<long> arr = new List<long>();
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;

                string ad = "";
                int fi = 0;

                #region validation


                // new condition for showing reference invoice
                for (int i = 0; i < totrow; i++)
                {
                    // Column 0 is the tick box. Convert.ToBoolean turns the 0 written by the reset
                    // loops into false and returns false for a null cell, so unticked rows are
                    // skipped.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible)
                        {
                            // The null test comes before ToString so an empty column 5 cell is
                            // skipped instead of throwing.
                            if (dataGridView1[5, i].Value !=null && dataGridView1[5, i].Value.ToString()=="reference")
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }
                        }
                    }
                }

                #endregion

                ad = Get_Selected_Invoices(ref fi);
                // This guard runs after the reference check, so a selection that includes a
                // reference row is refused before the empty-selection test is reached.
                if (fi <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }


                int Res = 0;
                // Emptying the table first keeps rows left by an earlier print out of this report,
                // and the insert on the next line must follow it.
                Res = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                Res = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_Details(ad);

                rptViewerCustomer rptViewerCustomer = new rptViewerCustomer();
                rptViewerCustomer.ReportName = "InvoiceListDetail.rpt";

                #region setparameters
                RawMaterialName = "InvoiceListDetail.rpt";
                #endregion

                rptViewerCustomer.ReportPath = Program.oGlobal.RptPath;
                rptViewerCustomer.ParameterFieldCount = 3;
                // Only cv[0] is filled, with Program.oGlobal.MacId. It is the value handed to the
                // direct-print call alongside the parameter count of 3.
                string[] cv = new string[10];
                cv[0] = Program.oGlobal.MacId.ToString();
               
                // In preview mode the same MacId value is placed in item[0] on the viewer instead
                // of in cv, and the viewer is shown rather than printed.
                if (chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(RawMaterialName, Program.oGlobal.RptPath, 3, cv);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    rptViewerCustomer.item[0] = Program.oGlobal.MacId.ToString();
                    rptViewerCustomer.Show();
                }

                // Clear selection
                int Totrow = dataGridView1.Rows.Count;
                // Unticking chkSelectAll and writing 0 into every tick cell resets the selection,
                // so the next action starts with nothing chosen.
                chkSelectAll.Checked = false;
                for (int i = 0; i < Totrow; i++)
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
        /// Uses the same reference check as Print_InvoiceListdetail but builds the id list itself.
        /// The list is passed as strIds1 to rptInvoiceDetailsList.rpt, so no report table is filled
        /// or cleared. Other parameters are HeaderVisible from ChkWithAddress, fixed PymtDaysFlag
        /// "N" and OrderBy "D", Program.CurrentYear, and a header text built from the amPeriod date
        /// range.
        /// </summary>
        public void Print_InvoiceListdetailNew()
        {

            try
            {
                string ChallanList = "";
                // Because totrow is Rows.Count - 1, the reference check skips the last row, and
                // arr has one slot per row except the last.
                int totrow = dataGridView1.Rows.Count-1;

                #region validation
             

                // new condition for showing reference invoice
                for (int i = 0; i < totrow; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible)
                        {
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }
                        }
                    }
                }

                #endregion

                DateTime d1 = amPeriod.FromDate;
                DateTime d2 = amPeriod.ToDate;
                int fi = 0;
                long[] arr = new long[totrow];
                long id = 0;

                // Each ticked visible row appends its IM_Id and a comma. Example: ids 15 and 22
                // give "15,22," and fi ends at 2.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        id = 0;
                            if (dataGridView1.Rows[i].Visible)
                            {
                                id = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());                             
                                ChallanList = ChallanList + id + ",";
                                arr[fi] = id;
                                fi++;
                            }
                    }
                }
                if (fi <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (ChallanList.Length > 0)
                {
                    // Substring drops the trailing comma, so "15,22," becomes "15,22".
                    ChallanList = ChallanList.Substring(0, ChallanList.Length - 1);
                }

                // The starting "Y" is always replaced: "Y" when ChkWithAddress is checked and "N"
                // when it is not.
                string opt_HeaderVisible  = "Y";
                if (ChkWithAddress.Checked)
                {
                    opt_HeaderVisible = "Y";
                }
                else
                {
                    opt_HeaderVisible = "N";
                }

                rptViewer frmRpt = new rptViewer();
                frmRpt.ReportName = "rptInvoiceDetailsList.rpt";
                // ToShortDateString follows the current culture's short date pattern, so the
                // header text changes with the machine's regional settings.
                string ReportHeader = "From :  " + d1.ToShortDateString() + "   To :  " + d2.ToShortDateString();

                frmRpt.ReportPath = Program.oGlobal.RptPath;

                // Each AmisysItem carries a report parameter name and its string value. The report
                // picks its invoices from the strIds1 entry.
                List<AmisysItem> ParameterList = new List<AmisysItem>();
                ParameterList.Add(new AmisysItem("HeaderVisible", 0, opt_HeaderVisible, 0));
                ParameterList.Add(new AmisysItem("strIds1", 0, ChallanList, 0));
                ParameterList.Add(new AmisysItem("PymtDaysFlag", 0, "N", 0));
                ParameterList.Add(new AmisysItem("OrderBy", 0, "D", 0));
                ParameterList.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                ParameterList.Add(new AmisysItem("Header", 0, ReportHeader, 0));
                frmRpt.ParameterList = ParameterList;

                frmRpt.Show();

                // Clear selection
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
        /// When the search box is left empty, restores the placeholder text and binds the grid to a
        /// new DataView over dt with no filter, so every row shows again. Colours and totals are
        /// then recomputed through Set_Color_CalculateTotal.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text.Length.Equals(0))
                {
                    // Writing the placeholder raises TextChanged. txtSerch_TextChanged ignores
                    // this exact text, so no search runs on it.
                    txtSerch.Text = "type what you looking";

                    DataView dvwd = new DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    this.dataGridView1.DataSource = dvwd;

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

        /// <summary>
        /// Runs AmiGridView.Serch_New against dt for every text change except the placeholder. The
        /// placeholder string here must match the one set in txtSerch_Leave character for
        /// character, or typing it back would start a search.
        /// </summary>
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            if (txtSerch.Text != "type what you looking")
            {
                AmiGridView.Serch_New(ref this.dataGridView1, ref txtSerch, ref dt);
            }
        }

        /// <summary>
        /// Keeps the whole grid read-only except when the entered cell is in column 0 on a row
        /// other than the last, so only the tick boxes of normal rows can be edited. Example: with
        /// 10 rows, entering column 0 of row 3 makes the grid editable, while column 0 of row 9 or
        /// any column 2 cell makes it read-only.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell dr = dataGridView1.CurrentCell;
                int row;
                row = dataGridView1.Rows.Count;
                int c = dr.ColumnIndex;   // current Column
                int r = dr.RowIndex; // current Row

                if (c != 0 || r == row - 1)
                {
                    this.dataGridView1.ReadOnly = true;
                }
                else
                {
                    this.dataGridView1.ReadOnly = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

      
        /// <summary>
        /// Refills the grid on a user selection change only while FilterFlag is "T". Changes made
        /// while the flag holds any other value do not reload the grid.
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        

       /// <summary>
       /// Builds AgentWiseOutstanding.rpt from the report table in two passes over ticked visible
       /// rows. When chkShowreference is checked, LightYellow rows go first through
       /// Insert_DataFromReference_In_RptInvoice. All other ticked rows then go through
       /// Insert_AgentOutsatnding_In_RptInvoiceNew with an empty second argument, and the viewer
       /// opens with Program.oGlobal.MacId in item[0].
       /// </summary>
       private void Print_AgentWiseOutstanding()
        {
            try
            {
                string ChallanList = "";
                int fi = 0;
                int totrow = dataGridView1.Rows.Count;

                #region ValidationPart

                int Res1 = 0;
                // The table is emptied once, before both passes, so the reference rows and the
                // outstanding rows end up in the same fresh table.
                Res1 = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ChallanList = "";
                if (chkShowreference.Checked)
                {
                    for (int i = 0; i < totrow; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            long id = 0;
                            // Colours are compared by their ToString text. Rows with a LightYellow
                            // column 1 background go to the reference insert, and the second pass
                            // takes the remaining rows.
                            if (dataGridView1[1, i].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[i].Visible)
                                {
                                    id = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    ChallanList = ChallanList + id + ",";
                                    fi++;
                                }
                              
                            }
                        }
                    }
                   
                    if (fi > 0)
                    {
                        ChallanList = ChallanList.Substring(0, ChallanList.Length - 1);
                        Res1 = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(ChallanList);
                    }
                    else
                    {
                        ChallanList = "";
                    }
                }
                #endregion

                // The list is reset here but fi is not. Example: two ticked yellow rows and no
                // others leave fi at 2, so the check below passes, the second insert is skipped,
                // and the report shows only reference data.
                ChallanList = "";
                for (int i = 0; i < totrow; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long id = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                id = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                ChallanList = ChallanList + id + ",";
                                fi++;
                            }
                        }
                    }
                }
                #region validation
                if (fi <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                #endregion
                // The list can be empty here when only yellow rows were counted, so the length
                // test keeps Substring from being called on an empty string.
                if (ChallanList.Length > 0)
                {
                    ChallanList = ChallanList.Substring(0, ChallanList.Length - 1);
                    Res1 = Program.ObjInvoiceDL.Insert_AgentOutsatnding_In_RptInvoiceNew(ChallanList, "");
                }
                else {
                    ChallanList = "";
                }


                rptViewerCustomer frmRpt = new rptViewerCustomer();

                #region setparameters
   
                  frmRpt.ReportName = "AgentWiseOutstanding.rpt";
                

                #endregion

                frmRpt.ReportPath = Program.oGlobal.RptPath;
                frmRpt.ParameterFieldCount = 3;
                frmRpt.item[0] = Program.oGlobal.MacId.ToString();
                // Unlike the other print methods, this one leaves the ticks in place after the
                // report opens.
                frmRpt.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

       /// <summary>
       /// Sends the ids of ticked visible rows without a LightYellow column 1 background straight
       /// to rptAgentWiseDueList.rpt as strIds1, along with HeaderVisible from ChkWithAddress. No
       /// report table is filled, and yellow rows are left out without any reference-row pass.
       /// </summary>
       private void Print_AgentWiseOutstandingNew()
        {
            try
            {
                int totrow = dataGridView1.Rows.Count - 1;

                DateTime d1 = amPeriod.FromDate;
                DateTime d2 = amPeriod.ToDate;
                int fi = 0;
                long[] arr = new long[totrow];

                string ChallanList = "";
               //new funcin for checking multipe selection
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long id = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                id = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                arr[fi] = id;
                                ChallanList = ChallanList + id + ",";
                                fi ++;
                            }
                        }
                    }
                }
                #region validation

                // Only non-yellow rows are counted, so a selection made up only of yellow rows is
                // refused as empty.
                if (fi <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                #endregion

                    // Since fi is at least 1, the list ends with a comma, and Substring always has
                    // a character to remove.
                    ChallanList = ChallanList.Substring(0, ChallanList.Length - 1);

                string opt_HeaderVisible  = "Y";
                if (ChkWithAddress.Checked)
                {
                    opt_HeaderVisible = "Y";
                }
                else
                {
                    opt_HeaderVisible = "N";
                }

                rptViewer frmRpt = new rptViewer();
                frmRpt.ReportName = "rptAgentWiseDueList.rpt";
                string ReportHeader = "From :  " + d1.ToShortDateString() + "   To :  " + d2.ToShortDateString();
                frmRpt.ReportPath = Program.oGlobal.RptPath;

                List<AmisysItem> ParameterList = new List<AmisysItem>();
                ParameterList.Add(new AmisysItem("HeaderVisible", 0, opt_HeaderVisible, 0));
                ParameterList.Add(new AmisysItem("strIds1", 0, ChallanList, 0));
                frmRpt.ParameterList = ParameterList;

                frmRpt.Show();




                // Clear selection
                chkSelectAll.Checked = false;
                // The ticks are cleared after the viewer opens, as in Print_InvoiceListdetailNew.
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

         //new code for agent wise 
         private void Print_AgentWiseCustSumary()
       {
           // Fills the report table for either the agent customer list or the agent summary,
           // depending on cmbPrintList.Text. "AgentWise CustList" sends flag "C" to
           // Insert_AgentCustList_In_RptInvoiceNew and opens AgentCustSummary.rpt. Any other text
           // sends an empty flag and opens AgentSummary.rpt. As in Print_AgentWiseOutstanding,
           // yellow rows go through the reference insert first when chkShowreference is checked,
           // fi carries over into the second pass, and both loops stop before the last row.
           try
           {
               string opt = cmbPrintList.Text.ToString();

               string ChallanList = "";
               int fi = 0;
               int totrow = dataGridView1.Rows.Count - 1;

               #region validation
               int Res = 0;
               Res = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
               ChallanList = "";
               if (chkShowreference.Checked)
               {

                   for (int i = 0; i < totrow; i++)
                   {
                       if (Convert.ToBoolean(dataGridView1[0, i].Value))
                       {
                           long id = 0;
                           if (dataGridView1[1, i].Style.BackColor.ToString() == Color.LightYellow.ToString())
                           {
                               if (dataGridView1.Rows[i].Visible)
                               {
                                   // The "reference" check in column 5 is made only for yellow
                                   // rows, only in this first pass, and only when the option text
                                   // is exactly "Agent Summary".
                                   if (opt == "Agent Summary" && dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                                   {
                                       MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                       return;
                                   }
                                   id = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                   ChallanList = ChallanList + id + ",";
                                   fi++;
                               }
                           }
                       }
                   }
                   if (fi > 0)
                   {
                       ChallanList = ChallanList.Substring(0, ChallanList.Length - 1);
                       Res = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(ChallanList);
                   } 
                   else
                   {
                       ChallanList = "";
                   }
               }
               #endregion
               // Only the list is reset before the non-yellow pass. The reference count stays in
               // fi, so reference rows alone can satisfy the selection check.
               ChallanList = "";
               for (int i = 0; i < totrow; i++)
               {
                   if (Convert.ToBoolean(dataGridView1[0, i].Value))
                   {
                       long id = 0;
                       if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                       {    
                           if (dataGridView1.Rows[i].Visible)
                           {
                               id = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                               ChallanList = ChallanList + id + ",";
                               fi++;
                           }
                       }
                   }
               }
               #region validation
               if (fi <= 0)
               {
                   MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                   return;
               }
               #endregion
               if (ChallanList.Length > 0)
               {
                   ChallanList = ChallanList.Substring(0, ChallanList.Length - 1);
                   // The same option text decides both the insert flag here and the report file
                   // chosen below, so the table contents and the report layout stay paired.
                   if (cmbPrintList.Text == "AgentWise CustList")
                   {
                       Res = Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(ChallanList, "C");
                   }
                   else {
                       Res = Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(ChallanList, "");
                   }
               }
               else {
                   ChallanList = "";
               }

               rptViewerCustomer frmRpt = new rptViewerCustomer();
               #region setparameters
               if (cmbPrintList.Text == "AgentWise CustList")
               {
                   frmRpt.ReportName = "AgentCustSummary.rpt";
               }
               else
               {
                   frmRpt.ReportName = "AgentSummary.rpt";
               }

               #endregion

               frmRpt.ReportPath = Program.oGlobal.RptPath;
               frmRpt.ParameterFieldCount = 3;
               frmRpt.item[0] = Program.oGlobal.MacId.ToString();
               frmRpt.Show();

           }
           catch (Exception ex)
           {
               LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
               MessageBox.Show(LogMessage);
               Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
           }
       }

         /// <summary>
         /// Direct-parameter version of the agent summary. It passes the ids of ticked visible
         /// non-yellow rows as strIds1, plus HeaderVisible, without touching the report table.
         /// AgentSummary1.rpt is chosen when the option text is exactly "Agent Summary", and
         /// AgentCustSummary1.rpt for any other text.
         /// </summary>
         private void Print_AgentWiseCustSumaryNew()
         {
             try
             {
                 string opt = cmbPrintList.Text.ToString();

                #region validation
                 if (chkShowreference.Checked)
                 {

                     for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                     {
                         if (Convert.ToBoolean(dataGridView1[0, i].Value))
                         {
                             if (dataGridView1.Rows[i].Visible)
                             {
                                 // This reference check runs only when the option text equals
                                 // "Agent summaryNew", compared case-sensitively. For any other
                                 // option text, rows marked "reference" are not blocked here.
                                 if (opt == "Agent summaryNew" && dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                                 {
                                     MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                     return;
                                 }
                             }
                         }
                     }
                 }
                #endregion
                 DateTime d1 = amPeriod.FromDate;
                 DateTime d2 = amPeriod.ToDate;
                 int fi = 0;
                 int totrow = dataGridView1.Rows.Count-1;
                 long[] arr = new long[totrow];
                 string ChallanList = "";

               //  new funcin for checking multipe selection
                 for (int i = 0; i < dataGridView1.Rows.Count; i++)
                 {
                     // The id loop covers every row, including the last. Yellow rows are skipped,
                     // so they never reach the report.
                     if (Convert.ToBoolean(dataGridView1[0, i].Value))
                     {
                         long id = 0;
                         if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                         {
                             if (dataGridView1.Rows[i].Visible)
                             {
                                 id = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                 arr[fi] = id;
                                 ChallanList = ChallanList + id + ",";
                                 fi++;
                             }
                         }
                     }
                 }
                 #region validation
                 if (fi <= 0)
                 {
                     MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                     return;
                 }
                 #endregion

                 ChallanList = ChallanList.Substring(0, ChallanList.Length - 1);

                 string opt_HeaderVisible = "Y";
                 if (ChkWithAddress.Checked)
                 {
                     opt_HeaderVisible = "Y";
                 }
                 else
                 {
                     opt_HeaderVisible = "N";
                 }

                 rptViewer frmRpt = new rptViewer();

                 // The report choice here compares against "Agent Summary", while the reference
                 // check above compares against "Agent summaryNew", so the two tests depend on
                 // different option texts.
                 if (opt == "Agent Summary")
                 {
                     frmRpt.ReportName = "AgentSummary1.rpt";
                 }
                 else
                 {
                     frmRpt.ReportName = "AgentCustSummary1.rpt";
                 }

                 string ReportHeader = "From :  " + d1.ToShortDateString() + "   To :  " + d2.ToShortDateString();
                 frmRpt.ReportPath = Program.oGlobal.RptPath;

                 List<AmisysItem> ParameterList = new List<AmisysItem>();
                 ParameterList.Add(new AmisysItem("HeaderVisible", 0, opt_HeaderVisible, 0));
                 ParameterList.Add(new AmisysItem("strIds1", 0, ChallanList, 0));
                 frmRpt.ParameterList = ParameterList;

                 frmRpt.Show();

                 // Clear selection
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


        /// <summary>
        /// Runs on both checking and unchecking. It sets amPeriod to MONTHWISE with the
        /// "-------All-------" month and then refills the grid through Fill_InviceGridView, so the
        /// previously chosen period is replaced each time.
        /// </summary>
        private void chkshowLastyer_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                amPeriod.Period = "MONTHWISE";
                amPeriod.Month = "-------All-------";
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void dataGridView1_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {

        }

        

        private void rdwogeneomm_CheckedChanged(object sender, EventArgs e)
        {

        }
    }
}
