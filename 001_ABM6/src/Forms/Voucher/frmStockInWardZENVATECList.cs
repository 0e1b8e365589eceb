/*
 * Lists stock vouchers in a grid for a chosen period and lets the user view, edit or delete one,
 * through frmStockVoucheNew or ObjStockMaster. A refresh starts in filInvoiceGrid, which copies
 * the period dates and the bill number and voucher flag boxes into fields. It then calls Fillgv,
 * which parses the voucher number box, asks ObjStockMaster for a DataTable, binds it and writes
 * InQty and OutQty totals into the grid's last row. The view, edit and delete handlers pick one
 * record, either from the ticked checkbox column or from the current row depending on
 * Program.oGlobal.CurrentRowFlag, and store it in GvId and intRow. Activated uses those fields
 * with SaveFlag to choose between a full setup and a plain reload after an edit.
 */
using Weldano;
using ClassLibrary1;
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using ABM6_Voucher.Defination;
using System.Reflection;
using System.Data;
using System.Globalization;
using ABM_6.MDI;
using ABM6_Item;

namespace ABM_6.Forms.Voucher
{
    public partial class frmStockInwardZENVATECList : Form
    {

        /// <summary>
        /// Period bounds copied from weldanoPeriod1 by filInvoiceGrid and passed to the query in
        /// Fillgv; they hold the dates of the last refresh, not the control's live values.
        /// </summary>
        DateTime Fdate;
        DateTime Tdate;
        /// <summary>
        /// Id of the voucher picked by view, edit or delete; a positive value together with intRow
        /// &gt;= 0 is what Activated reads as a return from a child form.
        /// </summary>
        public long GvId;
        public long editId;
        string LogMessage;
        /// <summary>
        /// Table last bound by Fillgv; the search box filters the grid from it and restores the
        /// full list from it, so it must be filled before searching.
        /// </summary>
        DataTable dt;
        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        /// <summary>
        /// Data access object that reads the voucher list and deletes vouchers; it is built with
        /// the form from Program's shared company and global objects.
        /// </summary>
        StockMaster ObjStockMaster = new StockMaster(Program.MyCmp2, Program.oGlobal);


        /// <summary>
        /// Bill number and voucher flag filters, copied from their text boxes by filInvoiceGrid; an
        /// empty string is passed when a box is blank.
        /// </summary>
        string BillNo = "";
        string VchFlag = "";


        /// <summary>
        /// Grid row of the picked voucher, -1 when none; Activated sets it back to -1 after
        /// reloading on return from an edit.
        /// </summary>
        public int intRow = -1;
        /// <summary>
        /// Last action opened from this list ("View" or "Edit"); only "Edit" makes Activated reload
        /// the grid on its return path.
        /// </summary>
        public string SaveFlag = "New";
        InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
        public frmStockInwardZENVATECList()
        {
            InitializeComponent();
        }

        private void frmStockInwardZENVATECList_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~  " + " Start.");
                // Theme and user rights are applied here and again on every activation.
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~  " + " End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() " + " : " + "  " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmStockInwardZENVATECList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~  " + " Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                // A picked voucher plus SaveFlag "Edit" means focus is coming back from the edit
                // form, so only the grid is reloaded and the rest of setup, including the context
                // menu, is skipped. A picked voucher with any other SaveFlag falls through to the
                // menu setup without a reload.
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
                else
                {
                    // Full setup: columns, then the default period from the company INI file
                    // (section StockInwardList, defaults Period M and PeriodDays 7), then the
                    // first load. A PeriodDays value that is not an integer makes int.Parse throw
                    // into the catch block.
                    AddColumns();
                    string strPeriod = INIAccess.INIRead(Program.oGlobal.CompanyIni, "StockInwardList", "Period", "M");
                    int intPeriodDays = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "StockInwardList", "PeriodDays", "7"));
                    // Period M shows the whole span from Program.FromDate to Program.ToDate with
                    // the month picker on its all-months entry; any other value shows a date range
                    // ending now.
                    if (strPeriod == "M")
                    {
                        weldanoPeriod1.FromDate = Program.FromDate;

                        weldanoPeriod1.ToDate = Program.ToDate;

                        weldanoPeriod1.Period = "DATEWISE";
                        weldanoPeriod1.Period = "MONTHWISE";
                        weldanoPeriod1.Month = "-------All-------";

                    }
                    else
                    {
                        weldanoPeriod1.Period = "DATEWISE";

                        string strMonth = DateTime.Now.Month.ToString();
                        string YRD = DateTime.Now.Year.ToString();
                        int TDay = DateTime.Now.Day;
                        string strPeriodFrom;
                        // The range starts PeriodDays before today but never before the first of
                        // the month: with PeriodDays 7 it starts on the 13th when today is the
                        // 20th, and on the 1st when today is the 5th or the 7th.
                        if (TDay > intPeriodDays)
                        {
                            strPeriodFrom = (TDay - intPeriodDays) + "/" + strMonth + "/" + YRD;
                        }
                        else
                        {
                            strPeriodFrom = "01/" + strMonth + "/" + YRD;
                        }
                        // The string is built day first, then month, then year, and it is parsed
                        // with that exact layout, so the current culture does not change how it
                        // is read.
                        weldanoPeriod1.FromDate = DateTime.ParseExact(strPeriodFrom, "d/M/yyyy", CultureInfo.InvariantCulture);
                        weldanoPeriod1.ToDate = DateTime.Now;
                    }
                    filInvoiceGrid();
                }
                // The context menu strip is shared through Program.oGlobal, so it is cleared and
                // refilled with this form's handlers on each activation before it is attached to
                // the grid.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&View", ABM_6.Properties.Resources.View, new EventHandler(btnview_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", ABM_6.Properties.Resources.Edit, new EventHandler(btnEdit_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", ABM_6.Properties.Resources.Delete, new EventHandler(btnDelete_Click));

                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~  " + " End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() " + " : " + "  " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnview_Click(object sender, EventArgs e)
        {
            try
            {
                int intSelRecs = 0;
                // With CurrentRowFlag "T" the record comes from the ticked checkbox column, and
                // exactly one tick is required; otherwise the highlighted row is used.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    // On zero or several ticks every tick is cleared, the last row included, and
                    // focus returns to the checkbox cell of the current row.
                    if (intSelRecs > 1 || intSelRecs == 0)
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
                    if (dataGridView1.CurrentRow == null) return;
                    // The last grid row is the add-row placeholder that Fillgv fills with totals,
                    // not a voucher, so picking it does nothing.
                    if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index) return;
                    intRow = dataGridView1.CurrentRow.Index;
                    // S_Id holds the voucher id; a blank or non-numeric value makes long.Parse
                    // throw into the catch block.
                    GvId = long.Parse(dataGridView1["S_Id", intRow].Value.ToString());
                }
                // The voucher form opens as an MDI child of the same parent, in view mode, and is
                // filled with the voucher's data only after it is shown.
                frmStockVoucheNew ObjfrmCashPayment = new frmStockVoucheNew();
                ObjfrmCashPayment.SaveFlag = "View";
                // Setting this form's own SaveFlag to View keeps Activated from reloading the grid
                // when focus comes back.
                SaveFlag = "View";
                ObjfrmCashPayment.Flag = "N";
                ObjfrmCashPayment.GvId = GvId;
                ObjfrmCashPayment.MdiParent = this.MdiParent;
                ObjfrmCashPayment.Show();
                ObjfrmCashPayment.Fill_ControlsWithData(GvId);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() " + " : " + "  " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~  " + " Start.");
                int intSelRecs = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    if (intSelRecs > 1 || intSelRecs == 0)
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
                    if (dataGridView1.CurrentRow == null) return;
                    if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index) return;
                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = long.Parse(dataGridView1["S_Id", intRow].Value.ToString());
                }
                // Both selection paths above set intRow, so the voucher number is read from the
                // same row as GvId and logged with it.
                string VchNo = dataGridView1["S_EntryNo", intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  VchNo : " + VchNo);
                frmStockVoucheNew ObjfrmCashPayment = new frmStockVoucheNew();

                ObjfrmCashPayment.SaveFlag = "Edit";
                // SaveFlag Edit, together with GvId and intRow, makes Activated reload the list
                // once when this form is activated again and then clear GvId and intRow.
                SaveFlag = "Edit";
                ObjfrmCashPayment.Flag = "N";
                ObjfrmCashPayment.GvId = GvId;
                ObjfrmCashPayment.MdiParent = this.MdiParent;
                ObjfrmCashPayment.Show();
                ObjfrmCashPayment.Fill_ControlsWithData(GvId);

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~  " + " End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() " + " : " + "  " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~  " + " Start.");
                int intSelRecs = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    if (intSelRecs > 1 || intSelRecs == 0)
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
                    if (dataGridView1.CurrentRow == null) return;
                    if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index) return;
                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = long.Parse(dataGridView1["S_Id", intRow].Value.ToString());
                }
                // Only Yes deletes; No is logged and the list is left as it is.
                DialogResult dr = MessageBox.Show("Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (dr)
                {
                    case DialogResult.Yes:
                        Delete_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog("User selected No to delete the record.");
                        break;
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~  " + " End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() " + " : " + "  " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Deletes the voucher in GvId, which a caller must set first, then reports success and
        /// reloads the grid. If the delete throws, the message and the reload are skipped and the
        /// error is shown and logged instead.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() " + " : " + "  " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() " + " : " + "  " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnfilter_Click(object sender, EventArgs e)
        {
            try
            {

                filInvoiceGrid();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() " + " : " + "  " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Builds a voucher number range from txtstockno, queries vouchers between Fdate and Tdate
        /// with the bill number and voucher flag filters, binds the result and writes totals into
        /// the last row. It reads the fields set by filInvoiceGrid, so it is called through that
        /// method.
        /// </summary>
        public void Fillgv()
        {
            try
            {
                // Both bounds start at "0", so a side left empty around the hyphen still parses.
                string FrmStockNo = "0";
                string ToStockNo = "0";

                string FromStockNo = "";
                string Tostockno = "";
                dt = new DataTable();
                if (txtstockno.Text.ToString() != "")
                {
                    string Stockvalue = txtstockno.Text.ToString();
                    // Text "5-12" gives 5 to 12, "12-5" is swapped to 5 to 12, "-7" gives 0 to 7,
                    // and "7-" gives 7 to 0, which the swap turns into 0 to 7.
                    if (Stockvalue.Contains("-"))
                    {
                        int LenInvNo = Stockvalue.Length;
                        int PoseInvno = Stockvalue.IndexOf("-");
                        if (PoseInvno > 0) FrmStockNo = Stockvalue.Substring(0, PoseInvno);
                        if (LenInvNo != (PoseInvno + 1)) ToStockNo = Stockvalue.Substring(PoseInvno + 1);
                        string temp = "";
                        if (long.Parse(FrmStockNo) > int.Parse(ToStockNo))
                        {
                            temp = FrmStockNo;
                            FrmStockNo = ToStockNo;
                            ToStockNo = temp;
                        }
                        FromStockNo = FrmStockNo;
                        Tostockno = ToStockNo;
                    }
                    else
                    {
                        // A single number is used as both ends, so the range is that one number.
                        FrmStockNo = txtstockno.Text;
                        ToStockNo = txtstockno.Text;
                        FromStockNo = FrmStockNo;
                        Tostockno = ToStockNo;
                    }
                }
                else
                {
                    // A blank box passes empty bounds rather than "0".
                    FromStockNo = "";
                    Tostockno = "";
                }

                // dt is passed by reference, so the call may replace the table created above; the
                // grid is bound to whatever dt holds afterwards.
                ObjStockMaster.ReadAll_ForStockVoucher_DataTable(ref dt, Fdate, Tdate, FromStockNo, Tostockno, BillNo, VchFlag);

                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;

                dataGridView1.DataSource = dt;
                if (dt.Rows.Count > 0)
                {
                    // Compute returns DBNull when the column has no values, and its ToString is
                    // empty, so the total is skipped in that case.
                    if (dt.Compute("Sum(InQty)", "") != null && dt.Compute("Sum(InQty)", "").ToString() != "")
                    {
                        // The totals go into the last grid row, the add-row placeholder enabled by
                        // AddColumns, after the sums have been taken over dt.
                        dataGridView1["InQty", dataGridView1.Rows.Count-1].Value = dt.Compute("Sum(InQty)", "");
                    }
                    if (dt.Compute("Sum(OutQty)", "") != null && dt.Compute("Sum(OutQty)", "").ToString() != "")
                    {
                        dataGridView1["OutQty", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(OutQty)", "");
                    }
                }
                // The last row gets Program's last-row colors even when dt is empty, which marks
                // it as the totals row.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() " + " : " + "  " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Rebuilds the columns from the StockInwardList layout through AmiGridView.SetGridViewList
        /// and turns off automatic columns, so only the configured columns show when dt is bound.
        /// Allowing added rows keeps a placeholder last row, which Fillgv uses for totals and which
        /// chkSelectAll_Click and Get_Selected_Invoices skip.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() " + " : " + "  " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {

                // Only digits (codes 48 to 57) and backspace (8) are accepted, plus one hyphen
                // while the text has none, so typed input stays a number or a single range such as
                // 5-12.
                if (txtstockno.Text.Contains("-"))
                {
                    if ((e.KeyChar >= 48 && e.KeyChar <= 57) || e.KeyChar == 8)
                        e.Handled = false;
                    else
                        e.Handled = true;
                }
                else
                {
                    if ((e.KeyChar >= 48 && e.KeyChar <= 57) || e.KeyChar == 8 || e.KeyChar == '-')
                        e.Handled = false;
                    else
                        e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() " + " : " + "  " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {

                // Ticks or clears column 0 on every row except the last, which is the totals row.
                if (chkSelectAll.Checked == true)
                {
                    int RwCt = dataGridView1.Rows.Count;
                    for (int i = 0; i < RwCt - 1; i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    int RwCt = dataGridView1.Rows.Count;
                    for (int i = 0; i < RwCt - 1; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() " + " : " + "  " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() " + " : " + "  " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
        }

        /// <summary>
        /// Copies the period dates and the bill number and voucher flag boxes into fields, then
        /// calls Fillgv, which reads those fields. Every refresh in this form goes through here:
        /// the Filter button, the Enter key, Activated and a delete.
        /// </summary>
        public void filInvoiceGrid()
        {
            try
            {
                Fdate = weldanoPeriod1.FromDate;
                Tdate = weldanoPeriod1.ToDate;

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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() " + " : " + "  " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmStockInwardZENVATECList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // KeyPreview is on, so the form sees keys typed in its controls: Escape (27)
                // closes it and Enter (13) reloads the list.
                if (e.KeyChar == (char)27) Close();
                if (e.KeyChar == (char)13) filInvoiceGrid();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() " + " : " + "  " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtvoucherflag_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Any key pressed in the voucher flag box opens frmList as a modal picker over
                // keyword group 22, and the chosen item's text replaces the box's contents. A
                // letter key (key codes 65 to 90) is passed on as the picker's starting input.
                AmisysItem Item;
                frmList Form = new frmList();
                Form.strKeyCode = "StockVchFlag";
                Form.intKeyNo = 22;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    Form.InputText = e.KeyCode.ToString();
                }
                List<Keyword> Keywordlist = new List<Keyword>();
                Keywordlist = Program.ObjKeywordDL.FillList(22);

                List<AmisysItem> Myitems = new List<AmisysItem>();
                for (int i = 0; i < Keywordlist.Count; i++)
                {
                    // Each keyword becomes a picker item built from its key value and group
                    // number.
                    Myitems.Add(new AmisysItem(Keywordlist[i].KeyValue__Z_KeyValue, Keywordlist[i].GrpNo__Z_GrpNo));
                }
                Form.Myitems = Myitems;
                // The picker is placed 600 pixels right of gbWork's left edge, level with its top,
                // at a fixed 320 by 350 size.
                Form.X_Axis = gbWork.Location.X + 600;
                Form.Y_Axis = gbWork.Location.Y;
                Form.W_Width = 320;
                Form.H_Height = 350;
                Form.ShowDialog();
                Item = Form.SelItem;

                // If SelItem is null, reading its Text throws into the catch block and the box
                // keeps its earlier text.
                txtvoucherflag.Text = Item.Text;


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() " + " : " + "  " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                // Leaving the search box empty puts the prompt text back and rebinds the grid to a
                // new view over all of dt, which undoes any search filter.
                if (txtSerch.Text.Length.Equals(0))
                {
                    // Setting the prompt fires TextChanged, which ignores this exact text, so no
                    // search runs on it.
                    this.txtSerch.Text = "type what you looking";
                    DataView dv = new DataView(this.dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    this.dataGridView1.DataSource = dv;

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() " + " : " + "  " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            // Any text other than the prompt is passed to AmiGridView.Serch_New together with the
            // grid and dt, so the search works on the last loaded table.
            if (txtSerch.Text != "type what you looking")
            {
                AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }
        }
        private void frmStockInwardZENVATECList_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clears the customer, item, supplier and agent selections held in Program.oGlobal,
            // then stores a new, unshown instance of this form in Program.frmZStockVoucherList in
            // place of the closed one.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZStockVoucherList = new frmStockInwardZENVATECList();
        }

        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            int RwIndex = e.RowIndex;
            // Only the checkbox column of a voucher row can be edited; entering any other cell, or
            // the last row, makes the whole grid read-only again.
            if (e.ColumnIndex == 0 && RwIndex != dataGridView1.Rows.Count - 1)
                dataGridView1.ReadOnly = false;
            else dataGridView1.ReadOnly = true;
        }
        //Get Selected Invoice Id
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            // Counts ticked rows in column 0, skipping the last row, and leaves intID and intRow
            // at the last ticked row it saw. It stops at the second tick, so callers see 0, 1 or
            // 2, and with no tick intID keeps its earlier value.
            try
            {
                int intRecCnt = dataGridView1.Rows.Count;
                intSelRecs = 0;
                for (int i = 0; i < intRecCnt - 1; i++)
                {
                    // Convert.ToBoolean reads the 1 and 0 written by chkSelectAll_Click as true
                    // and false.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        intID = long.Parse(dataGridView1["S_Id", i].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = i;
                        if (intSelRecs > 1) return;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() " + " : " + "  " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
