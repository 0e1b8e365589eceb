/*
 * Lists stock vouchers for a chosen period and optional filters in a grid whose last row carries
 * the InQty and OutQty totals, and lets the user view, edit, delete or print them. Activated
 * builds the columns and loads data through filInvoiceGrid, which copies the filter controls into
 * fields and calls Fillgv to query ObjStockMaster and bind the result. View, Edit and Delete each
 * resolve one voucher id into GvId, either from exactly one ticked box in column 0 or from the
 * current row, depending on Program.oGlobal.CurrentRowFlag. View and Edit open frmStockVoucheNew
 * as an MDI child, and coming back to this form re-enters Activated, where intRow, GvId and
 * SaveFlag decide whether the grid is reloaded.
 */
using AmisysPeriodL;
using Weldano;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace ABM_6.Forms.Voucher
{
    public partial class frmStockVoucherZALDANOList : Form
    {
        #region //Veriable declaration
        /// <summary>
        /// Period bounds copied from amisysPeriod1 by filInvoiceGrid; Fillgv reads only these
        /// copies, so a call to Fillgv alone uses the period from the last filInvoiceGrid call.
        /// </summary>
        DateTime Fdate, Tdate;
        /// <summary>
        /// Data-access object used both for the list query in Fillgv and for deletion in
        /// Delete_Function.
        /// </summary>
        ABM6_Voucher.Defination.StockMaster ObjStockMaster = new ABM6_Voucher.Defination.StockMaster(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Id of the voucher last chosen by View, Edit or Delete; together with intRow &gt;= 0, a
        /// value above zero sends Activated down its returning-from-child branch.
        /// </summary>
        public long GvId = 0;
        public long editId = 0;
        /// <summary>
        /// Snapshots of txtbillno and txtvoucherflag taken in filInvoiceGrid; an empty box gives an
        /// empty string.
        /// </summary>
        string BillNo = "";
        string VchFlag = "";
        string LogMessage;
        /// <summary>
        /// Table from the last query; the search box filters it and txtSerch_Leave rebinds the grid
        /// to a view over it.
        /// </summary>
        DataTable dt;
        /// <summary>
        /// Grid index of the chosen row, or -1; Edit reads S_EntryNo from this row, and Activated
        /// resets it after an edit reload.
        /// </summary>
        public int intRow = -1;
        /// <summary>
        /// Set to "View" or "Edit" when a child form is opened; only "Edit" makes Activated reload
        /// the grid and return early.
        /// </summary>
        public string SaveFlag = "New";
        InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        #endregion

        public frmStockVoucherZALDANOList()
        {
            InitializeComponent();
        }
       

        #region //Events

        /// <summary>
        /// Only applies the theme and user rights here; the grid is first built and filled in
        /// Activated, which also runs when the form first appears.
        /// </summary>
        private void frmStockVoucherZALDANOList_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name +" ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name  + "() ~   Start.") ;
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void frmStockVoucherZALDANOList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                // Three cases: returning from Edit reloads the grid, clears intRow and GvId, and
                // skips the rest; returning from View (SaveFlag "View") leaves the grid as it is
                // and only rebuilds the print list and menu; any other case rebuilds columns and
                // data. After View, intRow and GvId keep their values, so later activations also
                // take the no-reload path.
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
                    AddColumns();
                    filInvoiceGrid();
                }

                // The combo text chosen here is matched by exact string in Print_StockVoucehrList,
                // so the entries and those comparisons must stay in step.
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("StockVoucherList");
                cmbPrintList.Items.Add("StockVoucherListDetail");
                cmbPrintList.Items.Add("WorkerWise StockVoucherList");
                cmbPrintList.Items.Add("ItemWise StockVoucherList");

                cmbPrintList.Text = cmbPrintList.Items[0].ToString();

                // The context menu strip is shared through Program.oGlobal, so it is cleared and
                // refilled on each activation to point its items at this form's handlers.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&View", global::ABM_6.Properties.Resources.View, btnview_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", global::ABM_6.Properties.Resources.Edit, btnEdit_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", global::ABM_6.Properties.Resources.Delete, btnDelete_Click);

                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip; //

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void btnview_Click(object sender, EventArgs e)
        {
            try
            {


                int intSelRecords = 0;
                int i;

                // In tick mode the user must tick exactly one row; with none or several ticked,
                // every tick is cleared and focus returns to column 0 of the current row.
                if (Program.oGlobal.CurrentRowFlag == "T") // Tick Mark Versin (T) beside Current Row Version (C)
                {
                    Get_Selected_Invoices(ref intSelRecords, ref GvId);
                    if (intSelRecords > 1 || intSelRecords == 0)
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
                else // Current Row Version (C) beside Tick Mark Versin (T) 
                {
                    if (dataGridView1.CurrentRow == null)
                        return;

                    // The last grid row holds the totals written by Fillgv, not a voucher, so
                    // picking it does nothing.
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


                // The child form is shown before Fill_ControlsWithData loads the voucher into it;
                // it gets the same GvId and a "View" flag.
                frmStockVoucheNew stockVoucheNew = new frmStockVoucheNew();
                stockVoucheNew.SaveFlag = "View";
                SaveFlag = "View";
                stockVoucheNew.Flag  ="N";
                stockVoucheNew.FlagForOutQty = "N";
                stockVoucheNew.GvId =GvId ;
                stockVoucheNew.MdiParent = this.MdiParent;
                stockVoucheNew.Show();
                stockVoucheNew.Fill_ControlsWithData(GvId);
                
              
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int intSelRecords = 0;
                int i;
                // Same selection rules as View; in tick mode intRow is set by
                // Get_Selected_Invoices to the ticked row, so the entry number below comes from
                // that row.
                if (Program.oGlobal.CurrentRowFlag == "T") // Tick Mark Versin (T) beside Current Row Version (C)
                {
                    Get_Selected_Invoices(ref intSelRecords, ref GvId);
                    if (intSelRecords > 1 || intSelRecords == 0)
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
                else // Current Row Version (C) beside Tick Mark Versin (T) 
                {
                    if (dataGridView1.CurrentRow == null)
                        return;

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

                // Used only for the log line; reading it needs the S_EntryNo column defined by
                // AmiGridView.SetGridViewList in AddColumns.
                string VchEntryNo = dataGridView1["S_EntryNo", intRow].Value.ToString();

                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  VchNo : " + VchEntryNo);
     
                // Opens the voucher for editing; SaveFlag "Edit" here is what makes Activated
                // reload the list when this form regains focus.
                frmStockVoucheNew stockVoucheNew = new frmStockVoucheNew();
                stockVoucheNew.SaveFlag = "Edit";
                SaveFlag = "Edit";
                stockVoucheNew.Flag = "N";
                stockVoucheNew.FlagForOutQty = "N";
                stockVoucheNew.GvId = GvId;
                stockVoucheNew.MdiParent = this.MdiParent;
                stockVoucheNew.Show();
                stockVoucheNew.Fill_ControlsWithData(GvId);

                


                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {

            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int intSelRecords = 0;
                // Same one-record selection as View and Edit, so GvId names the single voucher to
                // delete before the confirmation prompt.
                if (Program.oGlobal.CurrentRowFlag == "T") // Tick Mark Versin (T) beside Current Row Version (C)
                {
                    Get_Selected_Invoices(ref intSelRecords, ref GvId);
                    if (intSelRecords > 1 || intSelRecords == 0)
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
                else // Current Row Version (C) beside Tick Mark Versin (T) 
                {
                    if (dataGridView1.CurrentRow == null)
                        return;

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

                

                // Only a Yes answer deletes; No is logged and the grid stays as it is.
                switch (MessageBox.Show("Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        Delete_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog("User selected No to delete the record.");
                        break;
                    default:
                        break;
                }
                
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }

        /// <summary>
        /// Deletes the voucher in GvId with the "S" argument and then reloads through
        /// filInvoiceGrid, so the list reflects the current filter controls afterward; a failure in
        /// the delete skips the success message and the reload.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Re-reads all filter controls before querying, unlike alstCustomer_SelIndexChanged, which
        /// calls Fillgv directly.
        /// </summary>
        private void btnfilter_Click(object sender, EventArgs e)
        {
            try
            {
                filInvoiceGrid();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Turns the voucher-number box into a from/to pair, queries with the stored period, bill
        /// number, flag and selected account, binds the table, then writes column totals into the
        /// grid's last row and colours it. A non-numeric part of a range makes long.Parse throw,
        /// which ends in the catch with a message and no rebinding.
        /// </summary>
        public void Fillgv()
        {

            try
            {
                dt = new DataTable();

                // "0" is the default for a missing side of a range; Fs and Ts stay empty when the
                // box is empty, so the query gets no number filter.
                string F_VchNo = "0", T_VchNo = "0";
                string Fs = "", Ts = "";

                if (txtstockno.Text.ToString() != "")
                {
                    string s = txtstockno.Text.ToString();

                    // Examples: "25-10" parses as 25 and 10 and is swapped to Fs "10", Ts "25";
                    // "-7" keeps F at "0", giving 0 to 7; "5-" keeps T at "0", then the swap gives
                    // 0 to 5.
                    if (s.Contains("-"))
                    {
                        int slength = s.Length;
                        int sindex = s.IndexOf("-");
                        // An index of 0 means the text starts with '-', so the from side keeps its
                        // "0" default.
                        if (sindex > 0)
                            F_VchNo = s.Substring(0, sindex);
                        // When '-' is the last character there is no to side, so T keeps "0".
                        if (slength != sindex + 1)
                            T_VchNo = s.Substring(sindex + 1);

                        string temp = "";

                        if ((long.Parse(F_VchNo) > long.Parse(T_VchNo)))
                        {
                            temp = F_VchNo;
                            F_VchNo = T_VchNo;
                            T_VchNo = temp;

                        }
                        Fs = F_VchNo;
                        Ts = T_VchNo;
                    }
                    else
                    {
                        // A single number is used as both bounds, selecting that one voucher
                        // number.
                        F_VchNo = txtstockno.Text;
                        T_VchNo = txtstockno.Text;
                        Fs = F_VchNo;
                        Ts = T_VchNo;
                    }

                }
                else
                {
                    Fs = "";
                    Ts = "";
                }

                ObjStockMaster.ReadAll_ForStockVoucher_DataTable(ref dt, Fdate, Tdate, Fs, Ts, BillNo, VchFlag, alstCustomer.SelId);
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;



                // Sum over an empty or all-null column returns DBNull, whose string is empty, so
                // those checks leave the total cell untouched.
                if (dt.Rows.Count > 0)
                {
                    if (dt.Compute("Sum(InQty)", "") != null && dt.Compute("Sum(InQty)", "").ToString() != "")
                    {
                        // AddColumns sets AllowUserToAddRows, so the grid's extra last row sits
                        // below the data rows and receives the totals.
                        dataGridView1["InQty", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(InQty)", "");
                    }

                    if (dt.Compute("Sum(OutQty)", "") != null && dt.Compute("Sum(OutQty)", "").ToString() != "")
                    {
                        dataGridView1["OutQty", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(OutQty)", "");
                    }

                }

                // Runs even with no data rows; the extra row always exists once AddColumns has
                // run, and without it this index would be -1 and throw.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the grid's columns from the "StockVoucherList1" layout; AutoGenerateColumns is
        /// off, so only those columns show from dt, and the code elsewhere expects a tick column at
        /// index 0 plus S_Id, S_EntryNo, InQty and OutQty.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Columns.Clear();
                dataGridView1.Rows.Clear();

                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("StockVoucherList1", ref dataGridView1, "T");
                dataGridView1.AllowUserToDeleteRows = false;
                dataGridView1.AutoGenerateColumns = false;
                // Keeps the extra row at the bottom that Fillgv uses for totals and that the
                // selection loops skip.
                dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Once a '-' is present only digits and backspace (8) pass, so the text can hold
                // at most one range separator typed by key.
                if (txtstockno.Text.Contains("-") == true)
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)   //f 8-Allowes Back Space
                    {   // 45 For -
                        e.Handled = true;
                    }
                    else
                        e.Handled = false;
                }
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '-')   //f 8-Allowes Back Space
                    {   // 45 For -
                        e.Handled = true;
                    }
                    else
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
        
        /// <summary>
        /// Ticks or clears column 0 on every row but the last, leaving the totals row unchanged.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkSelectAll.Checked == true)
                {
                    int count = dataGridView1.Rows.Count;
                    for (int i = 0; i < count - 1; i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    int count = dataGridView1.Rows.Count;
                    for (int i = 0; i < count - 1; i++)
                    {
                        dataGridView1[0, i].Value = 0;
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

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
            }
           
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
        }

        /// <summary>
        /// Copies the period, bill number and voucher flag into fields before Fillgv, which reads
        /// those fields, so this order is needed for fresh filter values.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmStockVoucherZALDANOList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // KeyPreview is set, so the form sees these keys before the focused control: Esc
                // (27) closes and Enter (13) reloads with current filters.
                if (e.KeyChar == 27)
                {
                    this.Close();
                }
                if (e.KeyChar == 13)
                {
                    filInvoiceGrid();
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
        /// Any key press in the flag box opens a picker over keyword list 22 and replaces the box
        /// text with the chosen item's text.
        /// </summary>
        private void txtvoucherflag_KeyDown(object sender, KeyEventArgs e)
        {

            try
            {
                AmisysItem objitem;
                ABM_6.MDI.frmList frmlst = new ABM_6.MDI.frmList();
                frmlst.strKeyCode = "StockVchFlag";
                frmlst.intKeyNo = 22;

                // Key values 65 to 90 are the letters A to Z; such a key is passed in as the
                // picker's initial text, other keys open it empty.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmlst.InputText = e.KeyCode.ToString(); //To Display First Key
                }

                List<ABM6_Item.Keyword> _Lst = new List<ABM6_Item.Keyword>();
                _Lst = Program.ObjKeywordDL.FillList(22);

                List<AmisysItem> _LAItem = new List<AmisysItem>();
                for (int i = 0; i < _Lst.Count; i++)
                {
                    _LAItem.Add(new AmisysItem(_Lst[i].KeyValue__Z_KeyValue, _Lst[i].GrpNo__Z_GrpNo));
                }

                frmlst.Myitems = _LAItem;

                // The picker is placed relative to gbWork's position with a fixed 320 by 350 size.
                frmlst.X_Axis = gbWork.Location.X + 600;
                frmlst.Y_Axis = gbWork.Location.Y + 0;
                frmlst.W_Width = 320;
                frmlst.H_Height = 350;
                frmlst.ShowDialog();
                objitem = frmlst.SelItem;
                txtvoucherflag.Text = objitem.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                // When the box is left empty, placeholder text goes back in and the grid is
                // rebound to a view over dt, showing all loaded rows; setting the placeholder
                // fires TextChanged, which skips searching for that text.
                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";

                    DataView dv1 = new DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = dv1;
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
            // The placeholder string must match the one set in txtSerch_Leave, otherwise the
            // placeholder itself would be searched.
            if (txtSerch.Text != "type what you looking")
            {
                AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }
        }

        private void frmStockVoucherZALDANOList_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clears the globally shared selected ids when the list closes.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;

            // A closed form is disposed by WinForms, so the shared reference is replaced with a
            // new instance for the next time the list is opened.
            Program.frmZStockVoucherList = new frmStockVoucherZALDANOList();
        }

        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            int row = e.RowIndex;  //Currwnt Row Index
            // Makes the grid editable only while the current cell is a tick box on a data row, so
            // the totals row and other columns stay read-only.
            if (e.ColumnIndex == 0 && row != dataGridView1.Rows.Count-1)
            {
                dataGridView1.ReadOnly = false;
            }
            else
            {
                dataGridView1.ReadOnly = true;
            }
        }


        /// <summary>
        /// Counts ticked rows, skipping the last row, and records the id and index of each ticked
        /// row. It stops at the second tick, so with several ticks intID and intRow point to the
        /// second ticked row; with none, intSelRecs is 0 and intID keeps its old value.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref  long intID)
        {
            try
            {
            int rows = dataGridView1.Rows.Count;
            intSelRecs = 0;

            for (int i = 0; i < rows - 1; i++)
            {
               if(Convert.ToBoolean(dataGridView1[0, i].Value) == true)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        private void alstCustomer_ShowList()
        {
            // Sets where the account list pops up, which company it reads, and limits it to the
            // supplier and worker groups joined with a comma.
            alstCustomer.X_Axis = gbWork.Location.X + 120;
            alstCustomer.Y_Axis = gbWork.Location.Y + 90;
            alstCustomer.objCmp = Program.MyCmp2;
            alstCustomer.GrpNo = Program.oGlobal.GrpSupplier + "," + Program.oGlobal.GrpWorker;
        }

        private void alstCustomer_SelIndexChanged()
        {
            // Reloads with the period, bill number and flag copied at the last filInvoiceGrid
            // call, not with what the boxes hold now.
            Fillgv();
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            Print_StockVoucehrList();
        }
        
        /// <summary>
        /// Gathers the ids of ticked, visible rows into a comma list, picks a report file from the
        /// combo text, and opens the report viewer with the ids, a header-visibility flag and a
        /// period header, then clears all ticks.
        /// </summary>
        public void Print_StockVoucehrList()
        {
            try
            {
                string sId = "";
                DateTime FromDate = new DateTime();
                DateTime ToDate = new DateTime();
                FromDate = amisysPeriod1.FromDate;
                ToDate = amisysPeriod1.ToDate;


                int Rows = dataGridView1.Rows.Count - 1;
                int intCheck = 0, i = 0;
                long intId = 0;

                for (i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        intId = 0;
                        // Rows hidden by the search are left out, so only ticked rows the user can
                        // see are printed.
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            intId = long.Parse(dataGridView1["S_Id", i].Value.ToString());
                            sId = sId + intId + ",";
                            intCheck = intCheck + 1;
                        }
                    }
                }
                if (intCheck == 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else
                {
                    // Drops the trailing comma: ticks on ids 12 and 15 build "12,15," and leave
                    // "12,15".
                    if (sId.Length > 0)
                    {
                        sId = sId.Substring(0, sId.Length - 1);
                    }
                }

                string HeaderVisible = "N";

                // With Address checked sends "Y", otherwise "N", as the HeaderVisible report
                // parameter.
                if (chkWithAddress.Checked == true)
                {
                    HeaderVisible = "Y";
                }

                ABM_6.Reports.Master.rptViewer frm = new ABM_6.Reports.Master.rptViewer();
                // Any combo text that matches none of these strings falls back to the plain
                // StockVoucherList.rpt report.
                if (cmbPrintList.Text == "StockVoucherListDetail")
                {
                    frm.ReportName = "StockVoucherListDetail.rpt";
                }
                else if (cmbPrintList.Text == "WorkerWise StockVoucherList")
                {
                    frm.ReportName = "WorkerWiseStockVoucherList.rpt";
                }
                else if (cmbPrintList.Text == "ItemWise StockVoucherList")
                {
                    frm.ReportName = "ItemWiseStockVoucherList.rpt";
                }
                else
                {
                    frm.ReportName = "StockVoucherList.rpt";
                }

                frm.ReportPath = Program.oGlobal.RptPath;

                // The period shown on the report comes from amisysPeriod1 at print time, which can
                // differ from the period the grid was loaded with.
                string Header = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();
                List<AmisysItem> _ParList1 = new List<AmisysItem>();
                _ParList1.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                _ParList1.Add(new AmisysItem("strIds1", 0, sId, 0));
                _ParList1.Add(new AmisysItem("Header", 0,Header, 0));
                frm.ParameterList = _ParList1;
                frm.Show();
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


    }
}
