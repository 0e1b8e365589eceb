/*
 * Lists stock vouchers in a grid filtered by a date period, a voucher number or number range, a
 * voucher flag and a bill number, and opens the selected voucher in frmStockInwardZENVATECNew1 for
 * viewing or editing, deletes it, or sends the ticked vouchers to a barcode report. Filter input
 * flows through filInvoiceGrid, which copies the period and text boxes into fields, then into
 * Fillgv, which fetches a DataTable from ObjStockMaster and binds it. The grid keeps an extra last
 * row that holds the InQty and OutQty totals, so every selection loop stops one row short of the
 * end. Rows are picked either by the ticks in column 0 or by the current row, depending on
 * Program.oGlobal.CurrentRowFlag. The Activated handler does the first load once and refreshes the
 * list when the user returns from an edit.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Globalization;
using Weldano;
using ClassLibrary1;
using ABM_6.MDI;
using ABM_6.Reports.Master;
using System.Reflection;

namespace ABM_6.Forms.Voucher
{
    public partial class frmStockInwardZENVATECList1 : Form
    {
        /// <summary>
        /// Period bounds copied from amisysPeriod1 by filInvoiceGrid; Fillgv reads these fields,
        /// not the control, so they hold whatever was copied last.
        /// </summary>
        DateTime Fdate, Tdate;
        /// <summary>
        /// GvId is the S_Id of the voucher being viewed, edited or deleted; it is set by the
        /// selection code in each button handler and reset to 0 after an edit refresh.
        /// </summary>
        public long GvId, editId;
        /// <summary>
        /// Bill number filter; an empty string is passed to the query when the text box is blank.
        /// </summary>
        string BillNo = "";
        /// <summary>
        /// Voucher flag filter, filled from txtvoucherflag in the same way as BillNo.
        /// </summary>
        string VchFlag = "";
        string LogMessage;
        /// <summary>
        /// Guards the one-time column setup and first query in the Activated handler, since
        /// Activated fires each time the form regains focus.
        /// </summary>
        bool blnListLoaded = false;
        /// <summary>
        /// Query result bound to the grid; the search box filters and rebinds this same table.
        /// </summary>
        DataTable dt;
        /// <summary>
        /// Grid row of the voucher last picked; -1 means none, and the Activated handler tests it
        /// to decide whether an edit has just finished.
        /// </summary>
        public int intRow = -1;
        /// <summary>
        /// Set to "View" or "Edit" when a voucher form is opened; only "Edit" makes the next
        /// activation reload the list.
        /// </summary>
        public string SaveFlag = "New";
        Weldano.InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
        /// <summary>
        /// Data access object for stock vouchers, used both to read the list and to delete a
        /// voucher.
        /// </summary>
        ABM6_Voucher.Defination.StockMaster ObjStockMaster = new ABM6_Voucher.Defination.StockMaster(Program.MyCmp2, Program.oGlobal);

        private DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();

        public frmStockInwardZENVATECList1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Applies the theme and the current user's rights to the controls; data loading is left to
        /// the Activated handler.
        /// </summary>
        private void frmStockInwardZENVATECList1_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name.ToString() + " ~  " + MethodBase.GetCurrentMethod().Name.ToString() + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name.ToString() + " ~  " + MethodBase.GetCurrentMethod().Name.ToString() + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name.ToString() + " ~  " + MethodBase.GetCurrentMethod().Name.ToString() + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs on every activation: reapplies theme and rights, loads the list once, reloads it
        /// after an edit, and points the shared context menu at this form's handlers.
        /// </summary>
        private void frmStockInwardZENVATECList1_Activated(object sender, EventArgs e)
        {
            try
            {

                Program.oGlobal.objLog.WriteFormLog(this.Name.ToString() + " ~  " + MethodBase.GetCurrentMethod().Name.ToString() + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // Returning from an edit: intRow and GvId were set by btnEdit_Click, so the list
                // is reloaded and both are reset. The early return skips the context menu rebuild.
                // After a View, SaveFlag is "View", nothing is reloaded, and the menu is rebuilt
                // below.
                if (intRow >= 0 && GvId > 0)
                {
                    if (SaveFlag == "Edit")
                    {
                        filInvoiceGrid();
                        intRow = -1;
                        GvId = 0;
                        return;
                    }
                }
                else if (!blnListLoaded)
                {
                    blnListLoaded = true;
                    AddColumns();
                    // The INI Period setting picks the default range: "M" uses the company's
                    // financial year by month, anything else uses a rolling window of PeriodDays
                    // days (default 7).
                    string str = INIAccess.INIRead(Program.oGlobal.CompanyIni, "StockInwardList", "Period", "M");
                    int iDays = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "StockInwardList", "PeriodDays", "7"));
                    // Month mode spans the program's From/To dates and then selects all months.
                    if (str == "M")
                    {
                        amisysPeriod1.FromDate = Program.FromDate;
                        amisysPeriod1.ToDate = Program.ToDate;
                        amisysPeriod1.Period = "DATEWISE";
                        amisysPeriod1.Period = "MONTHWISE";
                        amisysPeriod1.Month = "-------All-------";
                    }
                    else
                    {
                        // Day mode: the start date is iDays before today but never earlier than
                        // the first of the current month. Example: on day 20 with iDays 7 the
                        // start is 13/M/yyyy; on day 5 it is 01/M/yyyy.
                        amisysPeriod1.Period = "DATEWISE";
                        string str1, str2;
                        str1 = DateTime.Now.Month.ToString();
                        str2 = DateTime.Now.Year.ToString();
                        int d = DateTime.Now.Day;
                        string sFromDate;
                        if (d > iDays)
                        {
                            sFromDate = (d - iDays).ToString() + "/" + str1 + "/" + str2;
                        }
                        else
                        {
                            sFromDate = "01" + "/" + str1 + "/" + str2;
                        }
                        // The string is built without zero padding (for example 13/6/2024), which
                        // the d/M/yyyy pattern accepts; the invariant culture keeps the parse
                        // independent of regional settings.
                        amisysPeriod1.FromDate = DateTime.ParseExact(sFromDate, "d/M/yyyy", CultureInfo.InvariantCulture);
                        amisysPeriod1.ToDate = DateTime.Now;
                    }
                    filInvoiceGrid();
                }

                // The context menu strip is shared through Program.oGlobal, so it is cleared and
                // refilled on each activation to make its items call this form's handlers rather
                // than those of another form.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add(@"&View", Properties.Resources.View, new System.EventHandler(this.btnview_Click));
                Program.oGlobal.CMenuStrip.Items.Add(@"&Edit", Properties.Resources.Edit, new System.EventHandler(this.btnEdit_Click));
                Program.oGlobal.CMenuStrip.Items.Add(@"&Delete", Properties.Resources.Delete, new System.EventHandler(this.btnDelete_Click));
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;

                Program.oGlobal.objLog.WriteLog(this.Name.ToString() + " ~  " + MethodBase.GetCurrentMethod().Name.ToString() + "() ~   End.");
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name.ToString() + " ~  " + MethodBase.GetCurrentMethod().Name.ToString() + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Finds one voucher and opens it read-only. In tick mode (CurrentRowFlag "T") exactly one
        /// ticked row is required; otherwise the current row is used, and the last row is refused
        /// because it is the totals row.
        /// </summary>
        private void btnview_Click(object sender, EventArgs e)
        {
            try
            {
                int intSelRecs = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    // Zero or several ticks: every tick is cleared and focus goes back to the tick
                    // column of the current row, so the user starts the selection again.
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int k = 0; k < dataGridView1.Rows.Count; k++)
                        {
                            dataGridView1[0, k].Value = 0;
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
                        if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                        {
                            intRow = dataGridView1.CurrentRow.Index;
                            // S_Id is the grid column holding the voucher's key; it is parsed as a
                            // long and passed to the voucher form.
                            GvId = long.Parse(dataGridView1["S_Id", intRow].Value.ToString());
                        }
                        else
                        {
                            return;
                        }
                    }
                }

                // The voucher form is shown first and then filled by Fill_ControlsWithData with
                // the same id; Flag "N" and SaveFlag "View" are set before Show.
                frmStockInwardZENVATECNew1 newchallan = new frmStockInwardZENVATECNew1();
                newchallan.SaveFlag = "View";
                SaveFlag = "View";
                newchallan.Flag = "N";
                newchallan.GvId = GvId;
                newchallan.MdiParent = this.MdiParent;
                newchallan.Show();
                newchallan.Fill_ControlsWithData(GvId);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name.ToString() + " ~  " + MethodBase.GetCurrentMethod().Name.ToString() + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Same selection rules as btnview_Click, then opens the voucher in edit mode; setting
        /// SaveFlag to "Edit" here is what makes the Activated handler reload the list when this
        /// form is focused again.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name.ToString() + " ~  " + MethodBase.GetCurrentMethod().Name.ToString() + "() ~   Start.");
                int intSelRecs = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int k = 0; k < dataGridView1.Rows.Count; k++)
                        {
                            dataGridView1[0, k].Value = 0;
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
                        if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                        {
                            intRow = dataGridView1.CurrentRow.Index;
                            GvId = long.Parse(dataGridView1["S_Id", intRow].Value.ToString());
                        }
                        else
                        {
                            return;
                        }
                    }
                }

                // The entry number is read from the same row index to log which voucher is being
                // edited alongside its id.
                string strVchNo = dataGridView1["S_EntryNo", intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  VchNo : " + strVchNo + "");

                frmStockInwardZENVATECNew1 newchallan = new frmStockInwardZENVATECNew1();
                newchallan.SaveFlag = "Edit";
                SaveFlag = "Edit";
                newchallan.Flag = "N";
                newchallan.GvId = GvId;
                newchallan.MdiParent = this.MdiParent;
                newchallan.Show();
                newchallan.Fill_ControlsWithData(GvId);
                Program.oGlobal.objLog.WriteLog(this.Name.ToString() + " ~  " + MethodBase.GetCurrentMethod().Name.ToString() + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name.ToString() + " ~  " + MethodBase.GetCurrentMethod().Name.ToString() + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same selection rules as btnview_Click, then asks for confirmation; only a Yes answer
        /// reaches Delete_Function, which uses the GvId chosen here.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name.ToString() + " ~  " + MethodBase.GetCurrentMethod().Name.ToString() + "() ~   Start.");
                int intSelRecs = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int k = 0; k < dataGridView1.Rows.Count; k++)
                        {
                            dataGridView1[0, k].Value = 0;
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
                        if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                        {
                            intRow = dataGridView1.CurrentRow.Index;
                            GvId = long.Parse(dataGridView1["S_Id", intRow].Value.ToString());
                        }
                        else
                        {
                            return;
                        }
                    }
                }
                switch (MessageBox.Show("Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        Delete_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog("User selected No to delete the record.");
                        break;
                }
                Program.oGlobal.objLog.WriteLog(this.Name.ToString() + " ~  " + MethodBase.GetCurrentMethod().Name.ToString() + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name.ToString() + " ~  " + MethodBase.GetCurrentMethod().Name.ToString() + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Deletes the voucher GvId with type code "S" and reloads the list so the removed row and
        /// the totals row are updated. An exception from the delete skips the reload and the
        /// success message.
        /// </summary>
        public void Delete_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);

                ObjStockMaster.DeleteStockVoucher(GvId, "S");

                MessageBox.Show("Record Deleted Successfully.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog("Record Deleted Successfully.");
                filInvoiceGrid();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name.ToString() + " ~  " + MethodBase.GetCurrentMethod().Name.ToString() + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name.ToString() + " ~  " + MethodBase.GetCurrentMethod().Name.ToString() + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Re-runs the query with the current period and filter boxes.
        /// </summary>
        private void btnfilter_Click(object sender, EventArgs e)
        {
            try
            {
                filInvoiceGrid();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name.ToString() + " ~  " + MethodBase.GetCurrentMethod().Name.ToString() + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Builds the voucher number range from txtstockno and fetches the list. "12-30" gives 12
        /// to 30; "30-12" is swapped to 12 to 30; "15" gives 15 to 15; an empty box gives two empty
        /// strings. A missing side of the hyphen stays "0": "-30" gives 0 to 30, and "12-" gives 0
        /// to 12 after the swap.
        /// </summary>
        public void Fillgv()
        {
            try
            {
                dt = new DataTable();

                string voucherNoLow = "0";
                string voucherNoHigh = "0";
                string VoucherNoLow = "";
                string VoucherNoHigh = "";
                if (txtstockno.Text.ToString() != "")
                {
                    string iVoucherNumber = txtstockno.Text.ToString();

                    if (iVoucherNumber.Contains("-"))
                    {
                        int len = iVoucherNumber.Length;
                        int f = iVoucherNumber.IndexOf("-");

                        // IndexOf is 0 when the text starts with the hyphen, so the low side keeps
                        // its "0" default.
                        if (f > 0)
                            voucherNoLow = iVoucherNumber.Substring(0, f);

                        // A trailing hyphen leaves nothing after it, so the high side keeps its
                        // "0" default.
                        if (len != f + 1)
                            voucherNoHigh = iVoucherNumber.Substring(f + 1);

                        string t = "";
                        if (long.Parse(voucherNoLow) > int.Parse(voucherNoHigh))
                        {
                            t = voucherNoLow;
                            voucherNoLow = voucherNoHigh;
                            voucherNoHigh = t;
                        }

                        VoucherNoLow = voucherNoLow;
                        VoucherNoHigh = voucherNoHigh;

                    }
                    else
                    {
                        voucherNoLow = txtstockno.Text;
                        voucherNoHigh = txtstockno.Text;
                        VoucherNoLow = voucherNoLow;
                        VoucherNoHigh = voucherNoHigh;
                    }
                }
                else
                {
                    VoucherNoLow = "";
                    VoucherNoHigh = "";
                }

                // The table is filled through the ref parameter and then bound; because AddColumns
                // turned off column generation, only the columns it set up appear.
                ObjStockMaster.ReadAll_ForStockVoucher_DataTable_ZENVATEC(ref dt, Fdate, Tdate, VoucherNoLow, VoucherNoHigh, BillNo, VchFlag);
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                // Sum of InQty and OutQty over all fetched rows is written into the grid's last
                // row, the extra row left by AllowUserToAddRows, which serves as the totals row. A
                // null or empty sum, as when every value is DBNull, leaves the cell unchanged.
                if (dt.Rows.Count > 0)
                {
                    if (dt.Compute("Sum(InQty)", "") != null && dt.Compute("Sum(InQty)", "").ToString() != "")
                    {
                        dataGridView1["InQty", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(InQty)", "");
                    }
                    if (dt.Compute("Sum(OutQty)", "") != null && dt.Compute("Sum(OutQty)", "").ToString() != "")
                    {
                        dataGridView1["OutQty", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(OutQty)", "");
                    }
                }

                // The last row is coloured even when the table is empty, since the extra row is
                // always present.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;

                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name.ToString() + " ~  " + MethodBase.GetCurrentMethod().Name.ToString() + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the grid columns from the "StockInwardList" layout. AllowUserToAddRows is
        /// turned on so the grid always keeps one trailing row, which Fillgv uses for totals and
        /// which every selection loop skips.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("StockInwardList", ref dataGridView1, "T");
                dataGridView1.AllowUserToDeleteRows = false;
                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name.ToString() + " ~  " + MethodBase.GetCurrentMethod().Name.ToString() + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lets the number box take only digits, backspace (8) and a single hyphen: once the text
        /// holds a hyphen, further hyphens are rejected, so input stays a number or a low-high
        /// range.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtstockno.Text.Contains("-"))
                {
                    if (!((e.KeyChar >= '0' && e.KeyChar <= '9') || (e.KeyChar == 8)))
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
                    if (!((e.KeyChar >= '0' && e.KeyChar <= '9') || (e.KeyChar == 8) || (e.KeyChar == '-')))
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
                LogMessage = "Err ~ " + this.Name.ToString() + " ~  " + MethodBase.GetCurrentMethod().Name.ToString() + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets the tick in column 0 to 1 or 0 on every row except the trailing totals row.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkSelectAll.Checked)
                {
                    int cnt = dataGridView1.Rows.Count;
                    for (int i = 0; i < cnt - 1; i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    int cnt = dataGridView1.Rows.Count;
                    for (int i = 0; i < cnt - 1; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name.ToString() + " ~  " + MethodBase.GetCurrentMethod().Name.ToString() + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name.ToString() + " ~  " + MethodBase.GetCurrentMethod().Name.ToString() + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Column header clicks take no action here.
        /// </summary>
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
        }

        /// <summary>
        /// Copies the period and the bill and flag boxes into the fields Fillgv reads, then runs
        /// Fillgv; callers that want the screen filters applied go through here rather than calling
        /// Fillgv directly.
        /// </summary>
        public void filInvoiceGrid()
        {
            try
            {
                Fdate = amisysPeriod1.FromDate;
                Tdate = amisysPeriod1.ToDate;

                if (txtbillno.Text.ToString() != "")
                {
                    BillNo = txtbillno.Text;
                }
                else
                {
                    BillNo = "";
                }

                if (txtvoucherflag.Text.ToString() != "")
                {
                    VchFlag = txtvoucherflag.Text;
                }
                else
                {
                    VchFlag = "";
                }

                Fillgv();
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name.ToString() + " ~  " + MethodBase.GetCurrentMethod().Name.ToString() + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// With KeyPreview on, the form sees keys before its controls: Escape closes the form and
        /// Enter re-runs the query from any field.
        /// </summary>
        private void frmStockInwardZENVATECList1_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Escape)
                {
                    this.Close();
                }
                if (e.KeyChar == (char)Keys.Return)
                {
                    filInvoiceGrid();
                }
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name.ToString() + " ~  " + MethodBase.GetCurrentMethod().Name.ToString() + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key pressed in the flag box opens a pick list of keyword group 22; a letter key is
        /// passed as the starting text. The item the user picks replaces the box's text, so the box
        /// is filled only through this list.
        /// </summary>
        private void txtvoucherflag_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem objItem;
                frmList objDialog = new frmList();
                objDialog.strKeyCode = "StockVchFlag";
                objDialog.intKeyNo = 22;
                if (e.KeyValue >= (int)'A' && e.KeyValue <= (int)'Z')
                {
                    objDialog.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> OKeyword = new List<ABM6_Item.Keyword>();
                OKeyword = Program.ObjKeywordDL.FillList(22);
                List<AmisysItem> OList = new List<AmisysItem>();
                for (int i = 0; i < OKeyword.Count; i++)
                {
                    // Each keyword becomes a list item pairing its value with its group number.
                    OList.Add(new AmisysItem(OKeyword[i].KeyValue__Z_KeyValue, OKeyword[i].GrpNo__Z_GrpNo));
                }

                objDialog.Myitems = OList;
                // The dialog is placed 600 pixels to the right of the work group box's left edge,
                // level with its top.
                objDialog.X_Axis = gbWork.Location.X + 600;
                objDialog.Y_Axis = gbWork.Location.Y;
                objDialog.W_Width = 320;
                objDialog.H_Height = 350;
                objDialog.ShowDialog();
                objItem = objDialog.SelItem;
                objDialog.Dispose();
                txtvoucherflag.Text = objItem.Text;
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name.ToString() + " ~  " + MethodBase.GetCurrentMethod().Name.ToString() + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// When the search box is left empty, the placeholder text is put back and the grid is
        /// rebound to an unfiltered view of dt, showing every fetched row again.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";
                    DataView dv = new DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = dv;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name.ToString() + " ~  " + MethodBase.GetCurrentMethod().Name.ToString() + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The placeholder text is skipped so that putting it back in txtSerch_Leave does not run a
        /// search for it.
        /// </summary>
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            if (txtSerch.Text != "type what you looking")
            {
                AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }
        }

        /// <summary>
        /// Clears the globally shared selected customer, item, supplier and agent ids and stores a
        /// new instance in Program.frmZStockVoucherList, since the closed form cannot be shown
        /// again.
        /// </summary>
        private void frmStockInwardZENVATECList1_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZStockVoucherList = new frmStockInwardZENVATECList1();
        }

        /// <summary>
        /// Makes the grid editable only on the tick column and never on the totals row, so users
        /// can tick rows but not change voucher data.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            int rowIndex = e.RowIndex;
            if (e.ColumnIndex != 0 || rowIndex == dataGridView1.Rows.Count - 1)
            {
                dataGridView1.ReadOnly = true;
            }
            else
            {
                dataGridView1.ReadOnly = false;
            }
        }

        /// <summary>
        /// Counts ticked rows, skipping the totals row, and stops once a second one is found. intID
        /// and intRow keep the last ticked row seen; with no ticks the count is 0 and intID keeps
        /// its old value. Callers accept the result only when the count is exactly 1.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                int intRecs = dataGridView1.Rows.Count;
                intSelRecs = 0;
                for (int i = 0; i < intRecs - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        intID = long.Parse(dataGridView1["S_Id", i].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = i;
                        if (intSelRecs > 1)
                        {
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name.ToString() + " ~  " + MethodBase.GetCurrentMethod().Name.ToString() + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sends the ticked vouchers to the barcode report.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {

            Print_PurchaseInvoiceList();
        }


        /// <summary>
        /// Collects the S_Id of each ticked, visible row, so rows hidden in the grid are never
        /// printed, into a comma list. Example: ids 5 and 9 give "5,9," and then "5,9" after the
        /// trailing comma is cut. With no such rows a warning is shown and nothing is printed.
        /// </summary>
        public void Print_PurchaseInvoiceList()
        {
            try
            {
                string ids = "";
                int ctr = 0;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long intID = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            intID = long.Parse(dataGridView1["S_Id", i].Value.ToString());
                            ids = ids + intID.ToString() + ",";
                            ctr++;
                        }
                    }
                }

                if (ctr > 0)
                {
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (ids.Length > 0)
                {
                    ids = ids.Substring(0, ids.Length - 1);
                }

                {
                    string rptName = "rptBarcode.rpt";
                    rptViewer ObjReportViewer = new rptViewer();

                    ObjReportViewer.ReportName = rptName;
                    ObjReportViewer.ReportPath = Program.oGlobal.RptPath;

                    List<AmisysItem> ParameterList = new List<AmisysItem>();
                    // Report parameters: the voucher id list, "-1" for item ids and serial
                    // numbers, and type "S" for stock vouchers.
                    ParameterList.Add(new AmisysItem("strIds", 0, ids, 0));
                    ParameterList.Add(new AmisysItem("strItemIds", 0, "-1", 0));
                    ParameterList.Add(new AmisysItem("strSrNo", 0, "-1", 0));
                    ParameterList.Add(new AmisysItem("strType", 0, "S", 0));
                    ObjReportViewer.ParameterList = ParameterList;

                    ObjReportViewer.Show();


                }
                // After the report opens, the Select All box and every tick are cleared so the
                // next print starts from an empty selection.
                chkSelectAll.Checked = false;
                for (int k = 0; k < dataGridView1.Rows.Count; k++)
                {
                    dataGridView1[0, k].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name.ToString() + " ~  " + MethodBase.GetCurrentMethod().Name.ToString() + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}
