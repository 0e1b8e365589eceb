/*
 * Event handlers and print routines for an invoice list form whose grid (dataGridView1) carries a
 * selection checkbox in column 0 and each invoice's id in the IM_Id column. The buttons mark a
 * challan as received, write an agent commission percentage to the checked invoices, or open
 * frmAgentcommNew to generate commission for a filtered agent. The printing helpers work in one of
 * two ways: either they clear and refill a staging table through Program.ObjInvoiceDL and open
 * rptViewerCustomer with the machine id, or they pass a comma-joined id list and flags as named
 * parameters to rptViewer. The fields intRow, GvId, dt and LogMessage are shared across the
 * handlers. Nearly every handler catches its own exceptions, shows the formatted message and
 * writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ABM_6.Reports.Master;
using Weldano;
using ObbeNix;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceDRARALIOList : Form
    {
        /// <summary>
        /// Sets the received flag for one invoice, which is chosen in one of two ways depending on
        /// Program.oGlobal.CurrentRowFlag: by the checked boxes when the flag is "T", otherwise by
        /// the grid's current row.
        /// </summary>
        private void btnRCVD_Click(object sender, EventArgs e)
        {
            try
            {
                // Get_Selected_Invoices fills this count with the number of checked invoices.
                int Counter = 0;
                // In checkbox mode exactly one invoice must be checked; this overload also writes
                // the chosen id into GvId through its ref argument.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    this.Get_Selected_Invoices(ref Counter, ref this.GvId);
                    // Zero or several checked rows are both rejected, so a click with nothing
                    // ticked shows the same prompt as one with three ticked.
                    if (Counter > 1 || Counter == 0)
                    {
                        int num = (int) MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        // Every checkbox is cleared after a rejected selection, so the user starts
                        // the selection again from an empty grid.
                        for (int intRow = 0; intRow < this.dataGridView1.Rows.Count; ++intRow)
                            this.dataGridView1[0, intRow].Value = (object) 0;
                        this.dataGridView1.Focus();
                        // Moves the current cell to the checkbox column of the row the user was
                        // on, ready for a new tick.
                        this.dataGridView1.CurrentCell = this.dataGridView1[0, this.dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    // With no current row, or when the current row is the grid's last row, nothing
                    // is updated; several loops in this class also stop before that last row.
                    if (this.dataGridView1.CurrentRow == null || this.dataGridView1.Rows.Count - 1 == this.dataGridView1.CurrentRow.Index)
                        return;
                    // intRow is a form field, so the row index chosen here is also the one read
                    // for the received value below.
                    this.intRow = this.dataGridView1.CurrentRow.Index;
                    // Throws when the IM_Id cell is empty or not numeric; the catch below reports
                    // it.
                    this.GvId = long.Parse(this.dataGridView1["IM_Id", this.intRow].Value.ToString());
                }
                // The grid's current IM_RcvdChallan text is passed on unchanged, and the data
                // layer decides what that value means for the update.
                string strReceived = this.dataGridView1["IM_RcvdChallan", this.intRow].Value.ToString();
                Program.ObjInvoiceDL.Update_challan_RcvdFlag(this.GvId, strReceived);
                int num1 = (int) MessageBox.Show("Record Update Successfully");
                // Reloads the grid so that it shows the stored flag. GvId is then reset to 0 so
                // that a later click cannot reuse this invoice's id.
                this.Update_FillGV();
                this.GvId = 0L;
            }
            catch (Exception ex)
            {
                // The log line has the form "Err ~ <form name> ~  <method>()  :   <message> Source
                // : <source>". Every catch block in this class builds the same text, shows it and
                // appends it to the exception log.
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                int num = (int) MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Filters keystrokes in the invoice number box: digits and backspace are always accepted,
        /// and a single hyphen is accepted only while the text does not already contain one.
        /// </summary>
        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // With a hyphen already present, any further hyphen is rejected. For example,
                // typing '-' into "12" is accepted, but typing it into "12-3" is rejected.
                if (this.txtInvoiceNo.Text.Contains("-"))
                {
                    // Setting Handled to true drops the key before it reaches the text box.
                    if (e.KeyChar < '0' || e.KeyChar > '9')
                    {
                        // Backspace arrives here as '\b' and is let through so that the user can
                        // still delete characters.
                        if (e.KeyChar != '\b')
                            e.Handled = true;
                        else
                            e.Handled = false;
                    }
                    else
                        e.Handled = false;
                }
                else if (e.KeyChar < '0' || e.KeyChar > '9')
                {
                    // Without a hyphen yet, the accepted set is digits, backspace and '-'.
                    if (e.KeyChar != '\b')
                    {
                        if (e.KeyChar != '-')
                            e.Handled = true;
                        else
                            e.Handled = false;
                    }
                    else
                        e.Handled = false;
                }
                else
                    e.Handled = false;
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                int num = (int) MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Sets the tooltip for the agent commission button each time the pointer hovers over it.
        /// </summary>
        private void BtnUpAComm_MouseHover(object sender, EventArgs e)
        {
            try
            {
                this.DescTip.SetToolTip((Control) this.BtnUpAComm, "Update agent Comm.");
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                int num = (int) MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Writes the percentage typed in txtAgnetCommPer to every checked invoice, after the user
        /// confirms, and mirrors the new value into the grid.
        /// </summary>
        private void BtnUpAComm_Click(object sender, EventArgs e)
        {
            try
            {
                // Throws when the grid has no current row, and the catch then reports it; the row
                // index itself is only stored in intRow.
                DataGridViewRow currentRow = this.dataGridView1.CurrentRow;
                this.intRow = currentRow.Index;
                // Only an empty box is rejected. After a successful update the box is set to "0",
                // so the next click passes this check with a zero percentage.
                if (this.txtAgnetCommPer.Text == "")
                {
                    int num1 = (int) MessageBox.Show("Add to Per First.");
                    this.txtAgnetCommPer.Focus();
                }
                else
                {
                    int Counter = 0;
                    // This overload returns the checked invoices as one string for the data layer
                    // and sets Counter to how many were checked.
                    string Str1 = this.Get_Selected_Invoices(ref Counter);
                    if (Counter > 0)
                    {
                        // Only Yes performs the update; No and any other result leave both the
                        // database and the grid unchanged.
                        switch (MessageBox.Show("Are You sure want to update Agent Comm for selected Record", "Confirmation Update Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case DialogResult.No:
                                break;
                            case DialogResult.Yes:
                                // Throws for text that is not a valid number, such as "1.2.3",
                                // which the key filter allows because it does not limit the number
                                // of dots; the catch reports it.
                                double result = Convert.ToDouble(this.txtAgnetCommPer.Text.ToString());
                                Program.ObjInvoiceDL.Update_AgentComm(Str1, result);
                                int num2 = (int) MessageBox.Show("Update Record Saved Successfully .");
                                // Copies the new percentage into IM_AgentCommPer for the visible,
                                // checked rows so the grid matches the database without a reload.
                                // The loop stops before the last row.
                                for (int index = 0; index < this.dataGridView1.Rows.Count - 1; ++index)
                                {
                                    if (Convert.ToBoolean(this.dataGridView1[0, index].Value) && this.dataGridView1.Rows[index].Visible)
                                        this.dataGridView1["IM_AgentCommPer", index].Value = (object) this.txtAgnetCommPer.Text.ToString();
                                }
                                // Resetting to "0" rather than to empty means a repeated click
                                // would apply 0 percent once confirmed.
                                this.txtAgnetCommPer.Text = "0";
                                break;
                            default:
                                break;
                        }
                    }
                    else
                    {
                        // Shown when Counter comes back 0, that is, when no invoice is checked.
                        int num2 = (int) MessageBox.Show("Please select any records You want update Agent Comm", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                int num = (int) MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Filters keystrokes in the commission percentage box so that only digits, backspace and
        /// '.' are accepted.
        /// </summary>
        private void txtAgnetCommPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Any other key is marked Handled and never reaches the box. The dot is not
                // limited to one occurrence.
                if (e.KeyChar < '0' || e.KeyChar > '9')
                {
                    if (e.KeyChar != '\b')
                    {
                        if (e.KeyChar != '.')
                            e.Handled = true;
                        else
                            e.Handled = false;
                    }
                    else
                        e.Handled = false;
                }
                else
                    e.Handled = false;
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                int num = (int) MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Empty click handler; clicking the label does nothing.
        /// </summary>
        private void label11_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Opens the agent commission window for the checked invoices. The grid must already be
        /// filtered by one agent, and the check from Get_Selected_PaidInvoices must pass.
        /// </summary>
        private void btnGenerateComm_Click(object sender, EventArgs e)
        {
            try
            {
                // A missing current row throws here, and the catch reports it before any check
                // below runs.
                DataGridViewRow currentRow = this.dataGridView1.CurrentRow;
                this.intRow = currentRow.Index;
                // SelId of 0 means no agent is chosen in the filter, so the user is sent back to
                // the agent list.
                if (this.alstagent.SelId == 0L)
                {
                    int num1 = (int) MessageBox.Show("Please Filter by any agent First", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.alstagent.Focus();
                }
                else
                {
                    int Counter = 0;
                    bool Allpaid = false;
                    // Returns the checked invoices as one string, sets Counter, and sets Allpaid
                    // through its ref argument.
                    string Str1 = this.Get_Selected_PaidInvoices(ref Counter, ref Allpaid);
                    int length = Str1.Length;
                    if (Counter > 0)
                    {
                        // The window opens only when Allpaid comes back false. When it is true the
                        // user is told to select only paid records.
                        if (!Allpaid)
                        {
                            switch (MessageBox.Show("Are You sure want to Generate Agent Commission", "Confirmation Generate Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                            {
                                case DialogResult.No:
                                    break;
                                case DialogResult.Yes:
                                    // UpdateAFlag is set to "F" before the child window opens, so
                                    // the form's flag already holds "F" while that window is in
                                    // use.
                                    this.UpdateAFlag = "F";
                                    // The new window is given the invoice string, the filtered
                                    // agent's id and DirectFlag "T", and is shown as a child of
                                    // the same MDI parent as this form.
                                    new frmAgentcommNew()
                                    {
                                        DirectFlag = "T",
                                        strChallanId = Str1,
                                        AgentId = this.alstagent.SelId,
                                        MdiParent = this.MdiParent
                                    }.Show();
                                    break;
                                default:
                                    break;
                            }
                        }
                        else
                        {
                            // Reached when Get_Selected_PaidInvoices reports Allpaid as true.
                            int num2 = (int) MessageBox.Show("Please select only Paid records", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                    }
                    else
                    {
                        int num2 = (int) MessageBox.Show("Please select any records You want update Agent Commission", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                int num = (int) MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Each of the three radio buttons reloads the grid through FillGV_ByRadioButton, so any
        /// change of choice refreshes the list the same way.
        /// </summary>
        private void rdall_Click(object sender, EventArgs e)
        {
            try
            {
                this.FillGV_ByRadioButton();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                int num = (int) MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Same reload as the other two radio buttons.
        /// </summary>
        private void rdgeneomm_Click(object sender, EventArgs e)
        {
            try
            {
                this.FillGV_ByRadioButton();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                int num = (int) MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Same reload as the other two radio buttons; its CheckedChanged handler below is empty.
        /// </summary>
        private void rdwogeneomm_Click(object sender, EventArgs e)
        {
            try
            {
                this.FillGV_ByRadioButton();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                int num = (int) MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Prints or previews InvoiceListDetail.rpt by staging the checked invoices through the
        /// data layer and then opening rptViewerCustomer. The choice between direct print and
        /// preview follows chkPrintPreview.
        /// </summary>
        public void Print_InvoiceListdetail()
        {
            try
            {
                // This loop covers every row, including the last one, unlike the loops that stop
                // at Count - 1.
                int rowCount = this.dataGridView1.Rows.Count;
                
                // Throws when there is no current row, so printing needs a current cell.
                DataGridViewRow currentRow = this.dataGridView1.CurrentRow;
                this.intRow = currentRow.Index;
                for (int index = 0; index < rowCount; ++index)
                {
                    // A checked, visible row whose column 5 reads exactly "reference" blocks the
                    // whole print, and the method returns before anything is staged.
                    if (Convert.ToBoolean(this.dataGridView1[0, index].Value) && this.dataGridView1.Rows[index].Visible && this.dataGridView1[5, index].Value != null && this.dataGridView1[5, index].Value.ToString() == "reference")
                    {
                        int num = (int) MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                }
                int Counter = 0;
                // Collects the checked invoices into one string and sets Counter to how many there
                // are.
                string Str1 = this.Get_Selected_Invoices(ref Counter);
                if (Counter > 0)
                {
                    // Clears the staging table before inserting, so the report shows only this
                    // selection and not rows left from an earlier print.
                    int num = Program.ObjInvoiceDL.Delete_rpt_invoice(0L);
                    // Copies the chosen invoices' details into the staging table that the report
                    // reads.
                    int records = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_Details(Str1);
                    rptViewerCustomer rptViewerCustomer = new rptViewerCustomer();
                    rptViewerCustomer.ReportName = "InvoiceListDetail.rpt";
                    string FileName = "InvoiceListDetail.rpt";
                    rptViewerCustomer.ReportPath = Program.oGlobal.RptPath;
                    rptViewerCustomer.ParameterFieldCount = 3;
                    // Only the first of the ten slots is filled, with the machine id; the direct
                    // print call receives 3 as its parameter count.
                    string[] items = new string[10];
                    items[0] = Program.oGlobal.MacId.ToString();
                    // Unchecked preview prints straight to the printer; checked preview sets the
                    // same machine id on the viewer and opens it.
                    if (!this.chkPrintPreview.Checked)
                        rptViewerCustomer.MyDirect_PrintToPrinter(FileName, Program.oGlobal.RptPath, 3, items);
                    else if (this.chkPrintPreview.Checked)
                    {
                        rptViewerCustomer.item[0] = Program.oGlobal.MacId.ToString();
                        rptViewerCustomer.Show();
                    }
                    // After printing, Select All is turned off and every checkbox is cleared. This
                    // is done directly here because chkSelectAll_CheckedChanged is empty.
                    int num1 = this.dataGridView1.Rows.Count;
                    this.chkSelectAll.Checked = false;
                    for (int index = 0; index < num1; ++index)
                        this.dataGridView1[0, index].Value = (object) 0;
                }
                else
                {
                    int num = (int) MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                int num = (int) MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Opens rptInvoiceDetailsList.rpt in rptViewer, passing the checked invoices' ids and
        /// option flags as named parameters instead of staging rows.
        /// </summary>
        public void Print_InvoiceListdetailNew()
        {
            try
            {
                // Receives each chosen id followed by a comma, for example "12,40,", and is
                // trimmed to "12,40" before use.
                string DataPagalgoogle = "";
                // Count - 1 excludes the last grid row from the "reference" check below.
                int intRow = this.dataGridView1.Rows.Count - 1;
                for (int index = 0; index < intRow; ++index)
                {
                    // The same "reference" rule as Print_InvoiceListdetail: one such checked,
                    // visible row stops the print.
                    if (Convert.ToBoolean(this.dataGridView1[0, index].Value) && this.dataGridView1.Rows[index].Visible && this.dataGridView1[5, index].Value != null && this.dataGridView1[5, index].Value.ToString() == "reference")
                    {
                        int num = (int) MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                }
                // The period control's date range feeds the report header text.
                DateTime dateTime1 = this.amPeriod.FromDate;
                DateTime dateTime2 = this.amPeriod.ToDate;
                int Counter = 0;
                long[] numArray = new long[intRow];
                // Only rows that are both checked and visible are collected, so rows hidden by a
                // search filter are skipped even if they are ticked.
                for (int index = 0; index < this.dataGridView1.Rows.Count; ++index)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, index].Value))
                    {
                        if (this.dataGridView1.Rows[index].Visible)
                        {
                            // Throws on an empty or non-numeric IM_Id, and the catch reports it.
                            long int64 = Convert.ToInt64(this.dataGridView1["IM_Id", index].Value.ToString());
                            DataPagalgoogle += long.Parse(int64.ToString()).ToString() + ",";
                            numArray[Counter] = int64;
                            ++Counter;
                        }
                    }
                }
                if (Counter > 0)
                {
                    // Drops the trailing comma left by the loop.
                    if (DataPagalgoogle.Length > 0)
                        DataPagalgoogle = DataPagalgoogle.Substring(0, DataPagalgoogle.Length - 1);
                    // The address checkbox becomes "Y" or "N" for the HeaderVisible parameter, and
                    // the payment-days checkbox becomes PymtDaysFlag in the same way.
                    string Str1 = (this.ChkWithAddress.Checked ? "Y" : "N");
                    string Str2 = (this.chkWithPymtDays.Checked ? "Y" : "N");
                    rptViewer rptViewer = new rptViewer()
                    {
                        ReportName = "rptInvoiceDetailsList.rpt"
                    };
                    // Builds the header as "From :  <from date>   To :  <to date>", using the
                    // current culture's short date format.
                    string DateText = "From :  " + dateTime1.ToShortDateString() + "   To :  " + dateTime2.ToShortDateString();
                    rptViewer.ReportPath = Program.oGlobal.RptPath;
                    // Each AmisysItem passes a named parameter. Only the string argument carries a
                    // value here; the numeric arguments are all zero.
                    List<AmisysItem> p = new List<AmisysItem>();
                    p.Add(new AmisysItem("HeaderVisible", 0L, Str1, 0.0));
                    p.Add(new AmisysItem("strIds1", 0L, DataPagalgoogle, 0.0));
                    p.Add(new AmisysItem("PymtDaysFlag", 0L, Str2, 0.0));
                    // OrderBy is always "D" for this report.
                    p.Add(new AmisysItem("OrderBy", 0L, "D", 0.0));
                    // Program.CurrentYear is passed through unchanged as the CurrentYear
                    // parameter.
                    p.Add(new AmisysItem("CurrentYear", 0L, Program.CurrentYear, 0.0));
                    p.Add(new AmisysItem("Header", 0L, DateText, 0.0));
                    rptViewer.ParameterList = p;
                    rptViewer.Show();
                    // After the viewer opens, all selections are cleared so that the next report
                    // starts from an empty selection.
                    this.chkSelectAll.Checked = false;
                    for (int index = 0; index < this.dataGridView1.Rows.Count; ++index)
                        this.dataGridView1[0, index].Value = (object) 0;
                }
                else
                {
                    int num = (int) MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                int num = (int) MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Empty handler: setting chkSelectAll.Checked from code does not check or clear any rows,
        /// so the print routines clear the checkboxes themselves.
        /// </summary>
        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// When the search box is left empty, the placeholder text is put back and the grid is
        /// rebound to the full, unfiltered table.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                // Only an empty box is reset; leaving the box with search text in it keeps the
                // current filter.
                if (this.txtSerch.Text.Length.Equals(0))
                {
                    // Placing the placeholder raises TextChanged, which txtSerch_TextChanged
                    // ignores for this exact text.
                    this.txtSerch.Text = "type what you looking";
                    // A fresh DataView over dt contains every row, which undoes any filter applied
                    // by the search.
                    DataView dataView = new DataView(this.dt);
                    this.dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    this.dataGridView1.DataSource = (object) dataView;
                    // Rebinding creates new grid rows, so colours and totals are set again.
                    this.Set_Color_CalculateTotal();
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                int num = (int) MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Runs the grid search on every edit except when the text equals the placeholder, so
        /// restoring the placeholder on Leave does not filter the grid by it.
        /// </summary>
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            if (!(this.txtSerch.Text != "type what you looking"))
                return;
            // dataGridView1, txtSerch and dt are passed by reference to the shared search routine.
            AmiGridView.Serch_New(ref this.dataGridView1, ref this.txtSerch, ref this.dt);
        }

        /// <summary>
        /// Makes the grid editable only when the cell entered is in the checkbox column and not in
        /// the last row, so ticking a box is the only edit users can make.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // CurrentCell is read instead of e, so the position checked is the grid's current
                // cell.
                DataGridViewCell currentCell = this.dataGridView1.CurrentCell;
                int rowCount = this.dataGridView1.Rows.Count;
                int columnIndex = currentCell.ColumnIndex;
                int rowIndex = currentCell.RowIndex;
                // For example, in a grid of 11 rows, row 4 of column 0 becomes editable, while row
                // 10 of column 0 and every cell in other columns stay read-only.
                if (columnIndex == 0 && rowIndex != rowCount - 1)
                    this.dataGridView1.ReadOnly = false;
                else
                    this.dataGridView1.ReadOnly = true;
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                int num = (int) MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Empty handler; the _1 variant below does the work.
        /// </summary>
        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Reloads the invoice grid when the user selection changes, but only while FilterFlag is
        /// "T".
        /// </summary>
        private void CmbUser_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            try
            {
                // With FilterFlag set to anything other than "T", the selection change is ignored
                // and the grid keeps its rows.
                if (!(this.FilterFlag == "T"))
                    return;
                this.Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                int num = (int) MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Stages the agent-wise outstanding data in two passes, yellow reference rows and then
        /// ordinary rows, and opens AgentWiseOutstanding.rpt in rptViewerCustomer.
        /// </summary>
        private void Print_AgentWiseOutstanding()
        {
            try
            {
                string DataPagalgoogle = "";
                int count1 = 0;
                int rowCount = this.dataGridView1.Rows.Count;
                // Clears the staging table first, so both passes below add to an empty table.
                int num1 = Program.ObjInvoiceDL.Delete_rpt_invoice(0L);
                string DataPagalgoogle1 = "";
                // The reference pass runs only when chkShowreference is ticked.
                if (this.chkShowreference.Checked)
                {
                    for (int index = 0; index < rowCount; ++index)
                    {
                        if (Convert.ToBoolean(this.dataGridView1[0, index].Value))
                        {
                            // A row counts as a reference row when the back colour of its column 1
                            // cell has the same string form as Color.LightYellow; the comparison
                            // uses ToString, not the colour value.
                            if (this.dataGridView1[1, index].Style.BackColor.ToString() == Color.LightYellow.ToString() && this.dataGridView1.Rows[index].Visible)
                            {
                                long int64 = Convert.ToInt64(this.dataGridView1["IM_Id", index].Value.ToString());
                                DataPagalgoogle1 = DataPagalgoogle1 + long.Parse(int64.ToString()).ToString() + ",";
                                ++count1;
                            }
                        }
                    }
                    // When no reference row was chosen, nothing is inserted for references.
                    if (count1 > 0)
                    {
                        // Drops the trailing comma before sending the reference ids to the data
                        // layer.
                        string strsalesmanProd = DataPagalgoogle1.Substring(0, DataPagalgoogle1.Length - 1);
                        int records = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strsalesmanProd);
                    }
                    else
                        DataPagalgoogle1 = "";
                }
                // The second pass takes the checked, visible rows that are not yellow.
                for (int index = 0; index < rowCount; ++index)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, index].Value))
                    {
                        // count1 keeps the total from the reference pass, so it now counts rows
                        // from both passes.
                        if (this.dataGridView1[1, index].Style.BackColor.ToString() != Color.LightYellow.ToString() && this.dataGridView1.Rows[index].Visible)
                        {
                            long int64 = Convert.ToInt64(this.dataGridView1["IM_Id", index].Value.ToString());
                            DataPagalgoogle += long.Parse(int64.ToString()).ToString() + ",";
                            ++count1;
                        }
                    }
                }
                // The length test prevents Substring on an empty string when only reference rows
                // were selected; in that case count1 is already above zero but this list is empty.
                if (count1 > 0 && DataPagalgoogle.Length > 0)
                {
                    string strsalesmanProd = DataPagalgoogle.Substring(0, DataPagalgoogle.Length - 1);
                    int records1 = Program.ObjInvoiceDL.Insert_AgentOutsatnding_In_RptInvoiceNew(strsalesmanProd, "");
                }
                // The report opens if either pass chose at least one row.
                if (count1 > 0)
                {
                    rptViewerCustomer rptViewerCustomer = new rptViewerCustomer();
                    rptViewerCustomer.ReportName = "AgentWiseOutstanding.rpt";
                    rptViewerCustomer.ReportPath = Program.oGlobal.RptPath;
                    rptViewerCustomer.ParameterFieldCount = 3;
                    // The machine id is the viewer's first item.
                    rptViewerCustomer.item[0] = Program.oGlobal.MacId.ToString();
                    rptViewerCustomer.Show();
                }
                else
                {
                    int num3 = (int) MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                int num = (int) MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Opens rptAgentWiseDueList.rpt in rptViewer for the checked, visible rows that are not
        /// yellow, passing their ids as a comma-joined parameter.
        /// </summary>
        private void Print_AgentWiseOutstandingNew()
        {
            try
            {
                int intRow = this.dataGridView1.Rows.Count - 1;
                DateTime dateTime1 = this.amPeriod.FromDate;
                DateTime dateTime2 = this.amPeriod.ToDate;
                int Counter = 0;
                long[] numArray = new long[intRow];
                string Str1 = "";
                for (int index = 0; index < this.dataGridView1.Rows.Count; ++index)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, index].Value))
                    {
                        // Yellow reference rows are skipped here, and this version has no
                        // chkShowreference pass.
                        if (this.dataGridView1[1, index].Style.BackColor.ToString() != Color.LightYellow.ToString() && this.dataGridView1.Rows[index].Visible)
                        {
                            long int64 = Convert.ToInt64(this.dataGridView1["IM_Id", index].Value.ToString());
                            numArray[Counter] = int64;
                            Str1 = Str1 + long.Parse(int64.ToString()).ToString() + ",";
                            ++Counter;
                        }
                    }
                }
                if (Counter > 0)
                {
                    // Trims the trailing comma, so for example "7,9," becomes "7,9".
                    string strIds = Str1.Substring(0, Str1.Length - 1);
                    string str1 = this.ChkWithAddress.Checked ? "Y" : "N";
                    rptViewer rptViewer = new rptViewer();
                    rptViewer.ReportName = "rptAgentWiseDueList.rpt";
                    string DateText = "From :  " + dateTime1.ToShortDateString() + "   To :  " + dateTime2.ToShortDateString();
                    rptViewer.ReportPath = Program.oGlobal.RptPath;
                    List<AmisysItem> p = new List<AmisysItem>();
                    // Only HeaderVisible and strIds1 are passed; the date range text built above
                    // is not placed in the parameter list.
                    p.Add(new AmisysItem("HeaderVisible", 0L, str1, 0.0));
                    p.Add(new AmisysItem("strIds1", 0L, strIds, 0.0));
                    rptViewer.ParameterList = p;
                    rptViewer.Show();
                    this.chkSelectAll.Checked = false;
                    for (int index = 0; index < this.dataGridView1.Rows.Count; ++index)
                        this.dataGridView1[0, index].Value = (object) 0;
                }
                else
                {
                    int num = (int) MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                int num = (int) MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Stages agent summary data and opens either AgentSummary.rpt or AgentCustSummary.rpt in
        /// rptViewerCustomer, depending on the text of cmbPrintList.
        /// </summary>
        private void Print_AgentWiseCustSumary()
        {
            try
            {
                string str = this.cmbPrintList.Text.ToString();
                string DataPagalgoogle = "";
                int count1 = 0;
                // The staging table is cleared before the "reference" check below, so a refused
                // print still leaves it empty.
                int num1 = Program.ObjInvoiceDL.Delete_rpt_invoice(0L);
                string DataPagalgoogle1 = "";
                int num2 = this.dataGridView1.Rows.Count - 1;
                if (this.chkShowreference.Checked)
                {
                    // This loop stops before the last grid row, and so does the loop for ordinary
                    // rows.
                    for (int index = 0; index < num2; ++index)
                    {
                        if (Convert.ToBoolean(this.dataGridView1[0, index].Value))
                        {
                            // Only yellow rows are considered in the reference pass.
                            if (this.dataGridView1[1, index].Style.BackColor.ToString() == Color.LightYellow.ToString() && this.dataGridView1.Rows[index].Visible)
                            {
                                // With "Agent Summary" selected, a yellow row whose column 5 reads
                                // "reference" stops the whole print, and the method returns at
                                // once.
                                if (str == "Agent Summary" && this.dataGridView1[5, index].Value != null && this.dataGridView1[5, index].Value.ToString() == "reference")
                                {
                                    int num4 = (int) MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    return;
                                }
                                long int64 = Convert.ToInt64(this.dataGridView1["IM_Id", index].Value.ToString());
                                DataPagalgoogle1 = DataPagalgoogle1 + long.Parse(int64.ToString()).ToString() + ",";
                                ++count1;
                            }
                        }
                    }
                    if (count1 > 0)
                    {
                        string strsalesmanProd = DataPagalgoogle1.Substring(0, DataPagalgoogle1.Length - 1);
                        int num3 = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strsalesmanProd);
                    }
                    else
                        DataPagalgoogle1 = "";
                }
                // The second pass collects the checked, visible, non-yellow rows, and count1 keeps
                // adding to the total from the reference pass.
                for (int index = 0; index < num2; ++index)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, index].Value))
                    {
                        if (this.dataGridView1[1, index].Style.BackColor.ToString() != Color.LightYellow.ToString() && this.dataGridView1.Rows[index].Visible)
                        {
                            long int64 = Convert.ToInt64(this.dataGridView1["IM_Id", index].Value.ToString());
                            DataPagalgoogle += long.Parse(int64.ToString()).ToString() + ",";
                            ++count1;
                        }
                    }
                }
                // The length test prevents Substring on an empty list when only reference rows
                // were chosen.
                if (count1 > 0 && DataPagalgoogle.Length > 0)
                {
                    string strsalesmanProd = DataPagalgoogle.Substring(0, DataPagalgoogle.Length - 1);
                    // "AgentWise CustList" sends "C" to the data layer; any other choice sends an
                    // empty string.
                    if (this.cmbPrintList.Text == "AgentWise CustList")
                    {
                        int num3 = Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(strsalesmanProd, "C");
                    }
                    else
                    {
                        int num3 = Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(strsalesmanProd, "");
                    }
                }
                if (count1 > 0)
                {
                    rptViewerCustomer rptViewerCustomer = new rptViewerCustomer();
                    // The report file follows the same choice: AgentCustSummary.rpt for "AgentWise
                    // CustList", AgentSummary.rpt otherwise.
                    rptViewerCustomer.ReportName = !(this.cmbPrintList.Text == "AgentWise CustList") ? "AgentSummary.rpt" : "AgentCustSummary.rpt";
                    rptViewerCustomer.ReportPath = Program.oGlobal.RptPath;
                    rptViewerCustomer.ParameterFieldCount = 3;
                    rptViewerCustomer.item[0] = Program.oGlobal.MacId.ToString();
                    rptViewerCustomer.Show();
                }
                else
                {
                    int num3 = (int) MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                int num = (int) MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Opens AgentSummary1.rpt or AgentCustSummary1.rpt in rptViewer for the checked, visible,
        /// non-yellow rows, passing their ids and the address flag as parameters.
        /// </summary>
        private void Print_AgentWiseCustSumaryNew()
        {
            try
            {
                string str = this.cmbPrintList.Text.ToString();
                int intRow = this.dataGridView1.Rows.Count - 1;
                // The "reference" check runs only when chkShowreference is ticked.
                if (this.chkShowreference.Checked)
                {
                    for (int index = 0; index < intRow; ++index)
                    {
                        // A row blocks the print only when the combo text equals "Agent
                        // summaryNew" and the row's column 5 reads "reference".
                        if (Convert.ToBoolean(this.dataGridView1[0, index].Value) && this.dataGridView1.Rows[index].Visible && (str == "Agent summaryNew" && this.dataGridView1[5, index].Value != null) && this.dataGridView1[5, index].Value.ToString() == "reference")
                        {
                            int num = (int) MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                    }
                }
                DateTime dateTime1 = this.amPeriod.FromDate;
                DateTime dateTime2 = this.amPeriod.ToDate;
                int Counter = 0;
                long[] numArray = new long[intRow];
                string DataPagalgoogle = "";
                for (int index = 0; index < this.dataGridView1.Rows.Count; ++index)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, index].Value))
                    {
                        // Yellow reference rows are left out of the id list in every case.
                        if (this.dataGridView1[1, index].Style.BackColor.ToString() != Color.LightYellow.ToString() && this.dataGridView1.Rows[index].Visible)
                        {
                            long int64 = Convert.ToInt64(this.dataGridView1["IM_Id", index].Value.ToString());
                            numArray[Counter] = int64;
                            DataPagalgoogle += long.Parse(int64.ToString()).ToString() + ",";
                            ++Counter;
                        }
                    }
                }
                if (Counter > 0)
                {
                    string strIds = DataPagalgoogle.Substring(0, DataPagalgoogle.Length - 1);
                    string str1 = this.ChkWithAddress.Checked ? "Y" : "N";
                    rptViewer rptViewer = new rptViewer();
                    // Exactly "Agent Summary" selects AgentSummary1.rpt; any other combo text
                    // selects AgentCustSummary1.rpt.
                    rptViewer.ReportName = !(str == "Agent Summary") ? "AgentCustSummary1.rpt" : "AgentSummary1.rpt";
                    string DateText = "From :  " + dateTime1.ToShortDateString() + "   To :  " + dateTime2.ToShortDateString();
                    rptViewer.ReportPath = Program.oGlobal.RptPath;
                    List<AmisysItem> p = new List<AmisysItem>();
                    p.Add(new AmisysItem("HeaderVisible", 0L, str1, 0.0));
                    p.Add(new AmisysItem("strIds1", 0L, strIds, 0.0));
                    rptViewer.ParameterList = p;
                    rptViewer.Show();
                    this.chkSelectAll.Checked = false;
                    for (int index = 0; index < this.dataGridView1.Rows.Count; ++index)
                        this.dataGridView1[0, index].Value = (object) 0;
                }
                else
                {
                    int num = (int) MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                int num = (int) MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Runs on both ticking and unticking: it resets the period control to month-wise with the
        /// all-months entry and reloads the grid.
        /// </summary>
        private void chkshowLastyer_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Period is set before Month, so that Month is applied after the control is
                // already in month-wise mode.
                this.amPeriod.Period = "MONTHWISE";
                this.amPeriod.Month = "-------All-------";
                // The reload runs after both values are set, so it uses the reset period.
                this.Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                int num = (int) MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Empty handler; leaving a cell with the mouse does nothing.
        /// </summary>
        private void dataGridView1_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Empty handler; the Click handler for this radio button does the reload.
        /// </summary>
        private void rdwogeneomm_CheckedChanged(object sender, EventArgs e)
        {
        }
    }
}
