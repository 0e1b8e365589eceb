/*
 * Handles the commands on a retail invoice list grid: marking a challan as received, setting an
 * agent commission percentage, starting agent commission generation, filtering keystrokes,
 * searching, and printing several invoice and agent reports. Most actions read the checkbox in
 * column 0 of dataGridView1, collect the IM_Id values of ticked, visible rows, and pass them as a
 * comma-separated string to Program.ObjInvoiceDL or to a report viewer. The older print methods
 * first clear and refill a report table through ObjInvoiceDL and then open a report that receives
 * only the machine id. The "New" print methods pass the id list straight to the report as a
 * parameter. The form fields intRow and GvId carry the chosen row and invoice id between steps,
 * and most handlers catch every exception, show it, and write it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ABM_6.Reports.Master;
using Weldano;
using ObbeNix;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceRetailList : Form
    {
        /// <summary>
        /// Marks the received challan of exactly one invoice. When Program.oGlobal.CurrentRowFlag
        /// is "T", the invoice comes from the ticked checkboxes; otherwise it is the grid's current
        /// row.
        /// </summary>
        private void btnRCVD_Click(object sender, EventArgs e)
        {
            try
            {
                Int32 i, k = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // k receives the number of ticked rows and GvId the selected invoice id. Zero
                    // ticks or more than one both abort with the same warning.
                    Get_Selected_Invoices(ref k, ref GvId);
                    if (k > 1 || k == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // Clears the tick in every row, including the last one, so the user starts
                        // the selection again from nothing.
                        for (i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        // Puts the current cell back on column 0 of the same row, so focus lands
                        // on that row's checkbox.
                        dataGridView1.CurrentCell = dataGridView1[0, (dataGridView1.CurrentRow.Index)];
                        return;
                    }
                }
                else
                {
                    // With no current row there is nothing to mark, so the click does nothing.
                    if (dataGridView1.CurrentRow == null) { return; }
                    // The last grid row is never used as an invoice here, matching the print loops
                    // below that stop at Rows.Count - 1.
                    if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index) { return; }
                    intRow = dataGridView1.CurrentRow.Index;
                    // A null or non-numeric IM_Id makes long.Parse throw, and the catch block
                    // below reports it.
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                // In the checkbox branch Get_Selected_Invoices sets intRow to the one ticked row,
                // the row whose IM_Id it returns as GvId.
                string chId = dataGridView1["IM_RcvdChallan", intRow].Value.ToString();
                // The challan text is read from the same row as GvId. In both branches intRow
                // points at the chosen row before this line runs.
                Program.ObjInvoiceDL.Update_challan_RcvdFlag(GvId, chId);
                MessageBox.Show("Record Update Successfully");
                // The grid is reloaded so the new flag shows. GvId is then reset to 0 so a later
                // action does not reuse this invoice.
                Update_FillGV();
                GvId = 0;
            }
            catch (Exception ex)
            {
                // The log text has the form "Err ~ <form Name> ~  <method>()  :   <message> Source
                // : <source>". The same pattern is repeated in every catch block of this form.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Limits the invoice number box to digits (codes 48 to 57), backspace (8), and one hyphen
        /// (45). A hyphen is accepted only while the text does not already contain one. For
        /// example, with "12-" typed, another "-" is blocked but "3" is accepted.
        /// </summary>
        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtInvoiceNo.Text.Contains("-"))
                {
                    // Once a hyphen is present, only digits and backspace get through.
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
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
                    // With no hyphen yet, a hyphen is allowed in addition to digits and backspace.
                    // It may be typed at any caret position.
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != (char)45)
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

        private void BtnUpAComm_MouseHover(object sender, EventArgs e)
        {
            try
            {

                // The tooltip text is assigned on every hover rather than once at load.
                this.DescTip.SetToolTip(this.BtnUpAComm, "Update agent Comm.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes the percentage typed in txtAgnetCommPer as the agent commission of every selected
        /// invoice, after the user confirms. It then copies the value into the grid instead of
        /// reloading it.
        /// </summary>
        private void BtnUpAComm_Click(object sender, EventArgs e)
        {
            try
            {
                // intRow is taken from the current row. If there is no current row, drow.Index
                // throws, and the catch block reports it.
                DataGridViewRow drow = new DataGridViewRow();
                drow = dataGridView1.CurrentRow;
                intRow = drow.Index;
                // Only an empty box is rejected. The "0" left after a previous update passes this
                // check.
                if (txtAgnetCommPer.Text == "")
                {
                    MessageBox.Show("Add to Per First.");
                    txtAgnetCommPer.Focus();
                    return;
                }

                String strComDtl = "";
                Int32 TotalCount = 0;
                // Get_Selected_Invoices returns the selection string handed unchanged to
                // Update_AgentComm, and reports the number of selected rows through TotalCount.
                strComDtl = Get_Selected_Invoices(ref TotalCount);
                if (TotalCount <= 0)
                {
                    MessageBox.Show("Please select any records You want update Agent Comm", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                DialogResult result = MessageBox.Show("Are You sure want to update Agent Comm for selected Record", "Confirmation Update Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                // Only a Yes answer acts. No closes the dialog and leaves both the data and the
                // grid untouched.
                switch (result)
                {
                    case DialogResult.Yes:
                        {
                            double dbAComm = 0;
                            dbAComm = Convert.ToDouble(txtAgnetCommPer.Text.ToString());
                            Program.ObjInvoiceDL.Update_AgentComm(strComDtl, dbAComm);
                            MessageBox.Show("Update Record Saved Successfully .");
                            //Update change value in gridview 
                            for (Int32 i = 0; i < dataGridView1.Rows.Count - 1; i++)
                            {
                                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                                {
                                    if (dataGridView1.Rows[i].Visible == true)
                                    {
                                        dataGridView1["IM_AgentCommPer", i].Value = txtAgnetCommPer.Text.ToString();
                                    }
                                }
                            }
                            // Resets the box to "0" so the next update starts from a visible
                            // default.
                            txtAgnetCommPer.Text = "0";
                        }
                        break;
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
        /// Limits the commission box to digits (48 to 57), backspace (8), and the period (46). More
        /// than one period is not blocked here.
        /// </summary>
        private void txtAgnetCommPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != (char)46)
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
        /// Starts commission generation for the ticked paid invoices of one agent. It validates the
        /// selection and opens frmAgentcommNew with the ids and the agent. The agent filter must be
        /// set, at least one row ticked, and no unpaid row among the ticked ones.
        /// </summary>
        private void btnGenerateComm_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow drow = new DataGridViewRow();
                drow = dataGridView1.CurrentRow;
                intRow = drow.Index;
                // SelId 0 means no agent has been chosen in the alstagent filter, and the
                // commission form needs an AgentId.
                if (this.alstagent.SelId == 0)
                {
                    MessageBox.Show("Please Filter by any agent First", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.alstagent.Focus();
                    return;
                }

                //Check any selected record
                String strComDtl = "";
                Int32 TotalCount = 0;
                Boolean boolCheck = false;
                // Get_Selected_PaidInvoices returns the selected ids as one string and reports the
                // count through TotalCount. boolCheck comes back true when the selection must be
                // rejected with the "only Paid records" warning.
                strComDtl = Get_Selected_PaidInvoices(ref TotalCount, ref boolCheck);
                int k = strComDtl.Length;
                // The count is checked before the paid flag, so an empty selection shows the
                // "select any records" warning first.
                if (TotalCount <= 0)
                {
                    MessageBox.Show("Please select any records You want update Agent Commission", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (boolCheck)
                {
                    MessageBox.Show("Please select only Paid records", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                DialogResult result = MessageBox.Show("Are You sure want to Generate Agent Commission", "Confirmation Generate Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (result)
                {
                    case DialogResult.Yes:
                        {
                            // The form field UpdateAFlag is set to "F" before the commission form
                            // opens.
                            UpdateAFlag = "F";
                            // The new form receives the selection string as strChallanId, the
                            // filtered agent as AgentId, and DirectFlag "T". It shares this form's
                            // MDI parent.
                            var GoodReceiptNoteTreeView = new ABM_6.Forms.Invoice.frmAgentcommNew { DirectFlag = "T", strChallanId = strComDtl, AgentId = this.alstagent.SelId, MdiParent = this.MdiParent };
                            // Show is non-modal, so this handler returns immediately and the grid
                            // keeps its ticks while the commission form is open.
                            GoodReceiptNoteTreeView.Show();
                        }
                        break;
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
        /// All three radio buttons on this form route to FillGV_ByRadioButton on Click. The grid
        /// reloads by the chosen option even when the already checked button is clicked again.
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
        /// To print Selected Invoice list with  Detail of items in Stock Wizard
        /// </summary>
        public void Print_InvoiceListdetail()
        {
            try
            {
                // totalRows here counts every grid row, including the last one, unlike the "New"
                // variant below.
                Int32 totalRows = dataGridView1.Rows.Count; string strReceiptNos = "";
                List<long> lstMerge = new List<long>();
                DataGridViewRow drow = new DataGridViewRow();
                drow = dataGridView1.CurrentRow;
                intRow = drow.Index;
                //Reference check
                String stInvoices = "";
                int TotalCount = 0;
                // A single ticked, visible row whose column 5 reads "reference" stops the whole
                // print before the report table is touched.
                for (Int32 i = 0; i < totalRows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }
                }

                // TotalCount is filled by Get_Selected_Invoices, so an empty selection is caught
                // before any database call.
                stInvoices = Get_Selected_Invoices(ref TotalCount);
                if (TotalCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                //Delete from rpt_Invoice
                Int32 inVal = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                inVal = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_Details(stInvoices);

                //Dispaly Report

                rptViewerCustomer FrmViewer = new rptViewerCustomer();
                FrmViewer.ReportName = "InvoiceListDetail.rpt";
                String ReportName = "InvoiceListDetail.rpt";
                FrmViewer.ReportPath = Program.oGlobal.RptPath;
                // Only the first parameter slot is filled, with Program.oGlobal.MacId, in both the
                // preview and the direct-print paths.
                FrmViewer.ParameterFieldCount = 3;
                String[] arrItem = new String[10];

                arrItem[0] = Program.oGlobal.MacId.ToString();
                // With preview checked, the report opens in a viewer window. Otherwise it is sent
                // straight to the printer through the static MyDirect_PrintToPrinter with the same
                // report name, path, parameter count, and values.
                if (chkPrintPreview.Checked == true)
                {
                    FrmViewer.item[0] = Program.oGlobal.MacId.ToString();
                    FrmViewer.Show();
                }
                else if (chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, arrItem);
                }
                // After printing, every tick is cleared and Select All is unchecked.
                // chkSelectAll_CheckedChanged is empty, so unchecking it does not change the rows
                // itself.
                Int32 i1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int j = 0; j < i1; j++)
                {
                    dataGridView1[0, j].Value = 0;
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
        /// To print Selected Invoice list with  Detail of items in Stock Wizard
        /// </summary>
        public void Print_InvoiceListdetailNew()
        {
            try
            {
                string strInvIds = "";

                // Rows.Count - 1 leaves out the last grid row from the reference check and sizes
                // iArray. The id loop below still runs over all rows.
                Int32 totalRows = dataGridView1.Rows.Count - 1;
                for (Int32 i = 0; i < totalRows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // A ticked, visible row showing "reference" in column 5 blocks this
                            // report, just as in Print_InvoiceListdetail.
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }
                }

                //From Date To Date
                DateTime dtFromDate = amPeriod.FromDate;
                DateTime dtToDate = amPeriod.ToDate;
                Int32 TotalCount = 0;
                long[] iArray = new long[totalRows];

                //GEt Selected Ids
                for (Int32 i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // Each ticked, visible row adds its IM_Id followed by a comma. For
                            // example, rows with ids 12 and 15 build "12,15,".
                            long i1 = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strInvIds = strInvIds + i1.ToString() + ",";
                            iArray[TotalCount] = i1;
                            TotalCount = TotalCount + 1;
                        }
                    }
                }

                if (TotalCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Drops the trailing comma, turning "12,15," into "12,15". The check above
                // guarantees at least one id has been added.
                if (strInvIds.Length > 0)
                {
                    strInvIds = strInvIds.Substring(0, strInvIds.Length - 1);
                }

                String strHeaderVisible = "Y";
                // ChkWithAddress becomes the HeaderVisible parameter: "Y" when checked, "N"
                // otherwise.
                if (ChkWithAddress.Checked)
                { strHeaderVisible = "Y"; }
                else
                { strHeaderVisible = "N"; }
                //Dispaly Report
                ABM_6.Reports.Master.rptViewer FrmViewer = new ABM_6.Reports.Master.rptViewer();
                FrmViewer.ReportName = "rptInvoiceDetailsList.rpt";
                // The header reads "From :  <from>   To :  <to>", with both dates in the current
                // culture's short date format. It is built from the amPeriod range.
                String strHeader = "From :  " + dtFromDate.ToShortDateString() + @"   To :  " + dtToDate.ToShortDateString();
                FrmViewer.ReportPath = Program.oGlobal.RptPath;

                // The report gets the id list as strIds1, fixed values "N" for PymtDaysFlag and
                // "D" for OrderBy, and the year from Program.CurrentYear. No report table is
                // filled for this path.
                List<AmisysItem> lstParameter = new List<AmisysItem>();
                lstParameter.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                lstParameter.Add(new AmisysItem("strIds1", 0, strInvIds, 0));
                lstParameter.Add(new AmisysItem("PymtDaysFlag", 0, "N", 0));
                lstParameter.Add(new AmisysItem("OrderBy", 0, "D", 0));
                lstParameter.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                lstParameter.Add(new AmisysItem("Header", 0, strHeader, 0));
                FrmViewer.ParameterList = lstParameter;
                FrmViewer.Show();
                // The viewer is non-modal, so the ticks are cleared as soon as it opens. The
                // parameters already hold the ids.
                chkSelectAll.Checked = false;
                Int32 i2 = dataGridView1.Rows.Count;
                for (Int32 i = 0; i < i2; i++)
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

        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                // When the search box is left empty, the placeholder text comes back and the grid
                // is rebound to an unfiltered DataView over dt.
                if ((((this.txtSerch.Text).Length).Equals(0)))
                {
                    // Setting the placeholder raises TextChanged. txtSerch_TextChanged ignores
                    // this exact text, so no search runs on it.
                    txtSerch.Text = "type what you looking";
                    DataView Dv1 = new DataView(dt);
                    this.dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = Dv1;
                    // Colours and totals are applied again because rebinding the DataSource
                    // regenerates the grid rows.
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
        /// This handler has no try/catch, unlike the others here. Any exception from Serch_New
        /// propagates out of the event.
        /// </summary>
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            if (this.txtSerch.Text != "type what you looking")
            {
                // Every keystroke other than the placeholder text runs Serch_New, which receives
                // the grid, the text box, and dt by reference.
                AmiGridView.Serch_New(ref this.dataGridView1, ref txtSerch, ref dt);
            }
        }

        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Makes the grid editable only while the current cell is the column 0 checkbox of
                // a row other than the last. This way only the ticks can be changed by the user.
                DataGridViewCell cell = dataGridView1.CurrentCell;

                // Despite its name, Col holds the row count, so Col - 1 is the index of the last
                // row.
                Int32 Col = dataGridView1.Rows.Count;
                Int32 Column = cell.ColumnIndex;
                Int32 Row = cell.RowIndex;
                if (Column == 0 && Row != Col - 1)
                {

                    dataGridView1.ReadOnly = false;
                }
                else
                {
                    dataGridView1.ReadOnly = true;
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

        private void CmbUser_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            try
            {
                // The selection change reloads the grid only when FilterFlag is "T". Otherwise the
                // new user choice is ignored until another reload.
                if (this.FilterFlag == "T")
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
        /// Builds the agent-wise outstanding report in the report table and shows it. The report
        /// receives only the machine id. Rows whose column 1 back colour is LightYellow are treated
        /// as a separate group: they go through Insert_DataFromReference_In_RptInvoice when
        /// chkShowreference is checked. All other ticked rows go through
        /// Insert_AgentOutsatnding_In_RptInvoiceNew.
        /// </summary>
        private void Print_AgentWiseOutstanding()
        {
            try
            {
                string strInvoicbId = "";
                Int32 Count = 0;

                Int32 totalRows = dataGridView1.Rows.Count;

                //Delete from rpt_Invoice
                Int32 inVal = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                //GEt Selected Ids For Reference
                strInvoicbId = "";
                if (chkShowreference.Checked)
                {
                    for (Int32 i = 0; i < totalRows; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            long i1 = 0;
                            // The colour test compares the text of the two Color values, so it
                            // matches the named LightYellow colour used for these rows.
                            if (dataGridView1[1, i].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[i].Visible == true)
                                {
                                    i1 = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    strInvoicbId = strInvoicbId + i1.ToString() + ",";
                                    Count = Count + 1;
                                }
                            }
                        }
                    }
                    // Only the yellow rows are sent in this pass. With none ticked, the reference
                    // insert is skipped.
                    if (Count > 0)
                    {
                        strInvoicbId = strInvoicbId.Substring(0, strInvoicbId.Length - 1);
                        inVal = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strInvoicbId);
                    }
                    else
                    { strInvoicbId = ""; }
                }
                //GEt Selected Ids
                strInvoicbId = "";
                // The loop runs over every row, including the last, and picks only ticked, visible
                // rows that are not yellow.
                for (Int32 i = 0; i < totalRows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long i1 = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                i1 = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strInvoicbId = strInvoicbId + i1.ToString() + ",";
                                // Count is not reset between the two passes. For example, two
                                // ticked yellow rows and no others give Count 2 and an empty id
                                // string: the check below passes, the second insert is skipped,
                                // and the report opens with only the reference data.
                                Count = Count + 1;
                            }
                        }

                    }
                }

                if (Count <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (strInvoicbId.Length > 0)
                {
                    strInvoicbId = strInvoicbId.Substring(0, strInvoicbId.Length - 1);
                    // The second argument is an empty string here. Print_AgentWiseCustSumary
                    // passes "C" for its customer-list variant.
                    inVal = Program.ObjInvoiceDL.Insert_AgentOutsatnding_In_RptInvoiceNew(strInvoicbId, "");
                }
                else
                { strInvoicbId = ""; }
                //Dispaly Report
                rptViewerCustomer FrmViewer = new rptViewerCustomer();
                FrmViewer.ReportName = "AgentWiseOutstanding.rpt";
                FrmViewer.ReportPath = Program.oGlobal.RptPath;
                FrmViewer.ParameterFieldCount = 3;
                FrmViewer.item[0] = Program.oGlobal.MacId.ToString();
                FrmViewer.Show();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Shows the agent-wise due list from the ticked, visible, non-yellow rows, passing their
        /// ids as a report parameter. There is no reference pass and no report table.
        /// </summary>
        private void Print_AgentWiseOutstandingNew()
        {
            try
            {
                // totalRows (Rows.Count - 1) only sizes iArray. The id loop below covers every
                // row.
                Int32 totalRows = dataGridView1.Rows.Count - 1;
                DateTime dtFromDate = amPeriod.FromDate;
                DateTime dtToDate = amPeriod.ToDate;
                Int32 Count = 0;
                long[] iArray = new long[totalRows];
                String strIds = "";

                //GEt Selected Ids 
                for (Int32 i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long i1 = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                i1 = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                iArray[Count] = i1;
                                strIds = strIds + i1.ToString() + ",";
                                Count = Count + 1;
                            }
                        }
                    }
                }

                if (Count <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Count is at least 1 here, so there is always a trailing comma to remove.
                strIds = strIds.Substring(0, strIds.Length - 1);
                String strHeaderVisible = "Y";
                if (ChkWithAddress.Checked)
                { strHeaderVisible = "Y"; }
                else
                { strHeaderVisible = "N"; }
                //Dispaly Report
                rptViewer FrmViewer = new rptViewer();
                FrmViewer.ReportName = "rptAgentWiseDueList.rpt";
                String strHeader = "From :  " + dtFromDate.ToShortDateString() + @"   To :  " + dtToDate.ToShortDateString();
                FrmViewer.ReportPath = Program.oGlobal.RptPath;

                List<AmisysItem> lstParameter = new List<AmisysItem>();
                // Only HeaderVisible and strIds1 are passed, so this report has no date header.
                lstParameter.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                lstParameter.Add(new AmisysItem("strIds1", 0, strIds, 0));

                FrmViewer.ParameterList = lstParameter;
                FrmViewer.Show();
                // Ticks are cleared once the viewer opens, leaving the grid ready for a new
                // selection.
                chkSelectAll.Checked = false;
                for (Int32 i = 0; i < dataGridView1.Rows.Count; i++)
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
        /// Builds the agent summary or agent-wise customer list in the report table, depending on
        /// cmbPrintList's text, and shows it with the machine id. The two-pass split into yellow
        /// and other rows works as in Print_AgentWiseOutstanding. Here both loops stop before the
        /// last grid row.
        /// </summary>
        private void Print_AgentWiseCustSumary()
        {
            try
            {
                String strCol = cmbPrintList.Text.ToString();
                string strInvoicbId = ""; Int32 Count = 0;

                //Delete from rpt_Invoice
                Int32 inVal = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                //GEt Selected Ids For Reference
                strInvoicbId = "";
                Int32 i = 0;
                Int32 totalRows = dataGridView1.Rows.Count - 1;
                if (chkShowreference.Checked)
                {
                    for (i = 0; i < totalRows; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            long i1 = 0;
                            if (dataGridView1[1, i].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[i].Visible == true)
                                {
                                    // Only when the print list reads "Agent Summary" does a
                                    // ticked, visible yellow row showing "reference" in column 5
                                    // abort the print. This check applies only in the reference
                                    // pass.
                                    if (strCol == "Agent Summary")
                                    {
                                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                                        {
                                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                            return;
                                        }
                                    }
                                    i1 = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    strInvoicbId = strInvoicbId + i1.ToString() + ",";
                                    Count = Count + 1;
                                }
                            }
                        }
                    }
                    if (Count > 0)
                    {
                        strInvoicbId = strInvoicbId.Substring(0, strInvoicbId.Length - 1);
                        // Yellow rows are sent to the same reference insert used by the
                        // outstanding report.
                        inVal = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strInvoicbId);
                    }
                    else
                    { strInvoicbId = ""; }
                }
                //GEt Selected Ids
                strInvoicbId = "";
                for (i = 0; i < totalRows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long i1 = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                i1 = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strInvoicbId = strInvoicbId + i1.ToString() + ",";
                                Count = Count + 1;
                            }
                        }
                    }
                }

                // As in the outstanding report, Count also includes the yellow rows from the first
                // pass.
                if (Count <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (strInvoicbId.Length > 0)
                {
                    strInvoicbId = strInvoicbId.Substring(0, strInvoicbId.Length - 1);
                    // "AgentWise CustList" passes "C" as the second argument. Every other
                    // print-list text, including "Agent Summary", passes "".
                    if (cmbPrintList.Text == "AgentWise CustList")
                    {
                        inVal = Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(strInvoicbId, "C");
                    }
                    else
                    {
                        inVal = Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(strInvoicbId, "");
                    }
                }
                else
                { strInvoicbId = ""; }
                //Dispaly Report
                rptViewerCustomer FrmViewer = new rptViewerCustomer();
                // The report name follows the same test as the insert above, so the customer-list
                // data is always shown with AgentCustSummary.rpt.
                if (cmbPrintList.Text == "AgentWise CustList")
                {
                    FrmViewer.ReportName = "AgentCustSummary.rpt";
                }
                else
                {
                    FrmViewer.ReportName = "AgentSummary.rpt";
                }
                FrmViewer.ReportPath = Program.oGlobal.RptPath;
                FrmViewer.ParameterFieldCount = 3;
                FrmViewer.item[0] = Program.oGlobal.MacId.ToString();
                FrmViewer.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Shows the agent summary or agent customer summary from the ticked, visible, non-yellow
        /// rows, passing their ids as the strIds1 parameter. There is no report table.
        /// </summary>
        private void Print_AgentWiseCustSumaryNew()
        {
            try
            {
                string strCustType = cmbPrintList.Text.ToString();
                Int32 i = 0;
                Int32 totalRows = dataGridView1.Rows.Count - 1;

                //GEt Selected Ids For Reference
                if (chkShowreference.Checked)
                {
                    // This loop only validates. It reads yellow and plain rows alike and collects
                    // no ids.
                    for (i = 0; i < totalRows; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                // The "reference" abort applies only when the print-list text is
                                // exactly "Agent summaryNew".
                                if (strCustType == "Agent summaryNew")
                                {
                                    if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                                    {
                                        MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return;
                                    }
                                }
                            }
                        }
                    }
                }
                //From Date To Date
                DateTime dtFromDate = amPeriod.FromDate;
                DateTime dtToDate = amPeriod.ToDate;
                Int32 Count = 0;
                long[] iArray = new long[totalRows];
                String strIds = "";
                //GEt Selected Ids 
                for (i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long i1 = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                i1 = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                iArray[Count] = i1;
                                strIds = strIds + i1.ToString() + ",";
                                Count = Count + 1;
                            }
                        }
                    }
                }
                if (Count <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                strIds = strIds.Substring(0, strIds.Length - 1);
                String strHeaderVisible = "Y";
                if (ChkWithAddress.Checked)
                { strHeaderVisible = "Y"; }
                else
                { strHeaderVisible = "N"; }
                //Dispaly Report
                rptViewer FrmViewer = new rptViewer();
                // Exactly "Agent Summary" selects AgentSummary1.rpt. Any other text, including an
                // empty one, selects AgentCustSummary1.rpt.
                if (strCustType == "Agent Summary")
                {
                    FrmViewer.ReportName = "AgentSummary1.rpt";
                }
                else
                    FrmViewer.ReportName = "AgentCustSummary1.rpt";
                String strHeader = "From :  " + dtFromDate.ToShortDateString() + @"   To :  " + dtToDate.ToShortDateString();
                FrmViewer.ReportPath = Program.oGlobal.RptPath;

                List<AmisysItem> lstParameter = new List<AmisysItem>();
                lstParameter.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                lstParameter.Add(new AmisysItem("strIds1", 0, strIds, 0));

                FrmViewer.ParameterList = lstParameter;
                FrmViewer.Show();
                // Select All is unchecked and every tick cleared once the viewer has been opened.
                chkSelectAll.Checked = false;
                for (i = 0; i < dataGridView1.Rows.Count; i++)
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
        /// Each check or uncheck resets amPeriod to month-wise with all months and then reloads the
        /// grid. The checkbox's own state is not read in this handler.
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
