/*
 * Lists stock vouchers in a grid and lets the user view, edit, delete or barcode-print them. Each
 * refresh goes through filInvoiceGrid and then Fillgv: the period, a stock voucher number or
 * range, a lot number and the chosen supplier or worker are passed to StockMaster, which fills the
 * shared DataTable dt that the grid and the search box both use. Column 0 is a check column, and
 * the last grid row holds the InQty and OutQty totals, so selection loops and guards skip that
 * row. View and Edit open frmStockVoucheInOutBarcodeNew, and the Activated handler reloads the
 * list when an edit has been opened from this form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using System.Data;
namespace ABM_6.Forms.Voucher
{
    public partial class frmStockVoucheInOutBarcodeList : Form
    {
        public frmStockVoucheInOutBarcodeList()
        {
            InitializeComponent();
        }
        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        /// <summary>
        /// Data-access object used for the listing, the delete pre-check and the delete itself,
        /// built once per form instance.
        /// </summary>
        ABM6_Voucher.Defination.StockMaster ObjStockMaster = new ABM6_Voucher.Defination.StockMaster(Program.MyCmp2, Program.oGlobal);
        string BillNo = ""; string VchFlag = "";
        DateTime Fdate, Tdate;
        /// <summary>
        /// Grid row index of the record last acted on; -1 means nothing has been opened yet, and
        /// the Activated handler relies on this.
        /// </summary>
        public int intRow = -1;
        /// <summary>
        /// Id of the record last acted on, taken from the S_Id column; View, Edit, Delete and
        /// Delete_Function all read it.
        /// </summary>
        public long GvId;
        /// <summary>
        /// Set to "View" or "Edit" when a record is opened, so that the next activation knows
        /// whether the list needs to be reloaded.
        /// </summary>
        public string SaveFlag = "New";
        public long editId;
        string LogMessage;
        InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
        /// <summary>
        /// Table from the last load; the search box filters it and rebinds the grid to it.
        /// </summary>
        DataTable dt;

       
        private void frmStockVoucheInOutBarcodeList_Load(object sender, EventArgs e)
        {
            try
            {
                // Load only applies the theme and the user-rights state; the grid is first built
                // in the Activated handler.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");

                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
               
            }
        }

        /// <summary>
        /// Runs each time the form gains focus. It separates a return from an opened record from
        /// every other activation, then rebuilds the shared context menu for this grid.
        /// </summary>
        private void frmStockVoucheInOutBarcodeList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");

                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
               
               // A return after Edit (intRow >= 0, GvId > 0, SaveFlag "Edit") reloads the grid
               // with the current filters and clears the markers so the next activation does not
               // reload again. It returns before the context menu is rebuilt. When intRow and GvId
               // are set but SaveFlag is "View", neither branch runs and only the menu is rebuilt.
               if(intRow >= 0 && GvId > 0)
                {
                    if(SaveFlag == "Edit")
                    {
                         filInvoiceGrid();
                         intRow = -1;
                         GvId = 0;
                         return;
                    }
                }
                else
                {
                // Resets the period to today in date-wise mode and rebuilds the columns before
                // loading, so each such activation starts from today's vouchers.
                weldanoPeriod1.FromDate = Convert.ToDateTime(DateTime.Now);
                weldanoPeriod1.ToDate = Convert.ToDateTime(DateTime.Now);
                weldanoPeriod1.Period = "DATEWISE";
                AddColumns();
                filInvoiceGrid();
                }
                // The context menu strip is global and shared, so it is cleared and refilled with
                // this form's handlers before being attached to the grid.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&View", ABM_6.Properties.Resources.View, new EventHandler(btnview_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", ABM_6.Properties.Resources.Edit, new EventHandler(btnEdit_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", ABM_6.Properties.Resources.Delete, new EventHandler(btnDelete_Click));
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
               
            }
        }

        /// <summary>
        /// Picks one record and opens it read-only. With CurrentRowFlag "T" the record comes from
        /// the check column; otherwise it is the current row.
        /// </summary>
        private void btnview_Click(object sender, EventArgs e)
        {
            try
            {

                int intSelRecs = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    // Exactly one checked row is required. Get_Selected_Invoices stops counting at
                    // 2, so the count here is 0, 1 or 2. On failure every check is cleared and
                    // focus goes back to column 0 of the current row.
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int Row = 0; Row < dataGridView1.Rows.Count; Row++)
                        {
                            dataGridView1[0, Row].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null) { return; }
                    // The last row holds the totals, not a voucher, so choosing it does nothing.
                    if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index) { return; }
                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = long.Parse(dataGridView1["S_Id", intRow].Value.ToString());
                }
                // The detail form is shown first and only then filled with the record, using the
                // same GvId that was passed to it.
                frmStockVoucheInOutBarcodeNew ObjStockInNew = new frmStockVoucheInOutBarcodeNew();
                ObjStockInNew.SaveFlag = "View";
                // Setting SaveFlag to "View" here means that returning to this form does not force
                // a reload.
                SaveFlag = "View";
                ObjStockInNew.Flag = "N";
                ObjStockInNew.GvId = GvId;
                ObjStockInNew.MdiParent = this.MdiParent;
                ObjStockInNew.Show();
                ObjStockInNew.Fill_ControlsWithData(GvId);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
               
            }
        }

        /// <summary>
        /// Same selection rules as View, but opens the record for editing. SaveFlag "Edit" makes
        /// the next activation reload the list.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                int intSelRecs = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int Row = 0; Row < dataGridView1.Rows.Count; Row++)
                        {
                            dataGridView1[0, Row].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null) { return; }
                    if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index) { return; }
                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = long.Parse(dataGridView1["S_Id", intRow].Value.ToString());
                }
                // intRow is set by either selection path, so the voucher number logged here comes
                // from the chosen row.
                string VchNo = dataGridView1["S_EntryNo", intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  VchNo : " + VchNo);
                frmStockVoucheInOutBarcodeNew ObjStockInNew = new frmStockVoucheInOutBarcodeNew();
                ObjStockInNew.SaveFlag = "Edit";
                SaveFlag = "Edit";
                ObjStockInNew.Flag = "N";
                ObjStockInNew.GvId = GvId;
                ObjStockInNew.MdiParent = this.MdiParent;
                ObjStockInNew.Show();
                ObjStockInNew.Fill_ControlsWithData(GvId);

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
               
            }
        }

        /// <summary>
        /// Deletes one selected voucher after a stock check on its lines and a Yes/No confirmation.
        /// Selection follows the same rules as View.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");

                int intSelRecs = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int Row = 0; Row < dataGridView1.Rows.Count; Row++)
                        {
                            dataGridView1[0, Row].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null) { return; }
                    if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index) { return; }
                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = long.Parse(dataGridView1["S_Id", intRow].Value.ToString());
                }
                // Reads the lines of the voucher so that each incoming line can be checked before
                // anything is deleted.
                List<ABM6_Voucher.Defination.StockMaster> ObjStockVoucherOutturn = new List<ABM6_Voucher.Defination.StockMaster>();
                ObjStockVoucherOutturn = ObjStockMaster.ReadStockvoucher_DNX(GvId);
                bool CanDelete=false;
                // Only lines with quantity sign "+" are checked. A line whose Closing is 0, or
                // whose Closing differs from its Qty, sets the flag and stops the loop. For
                // example, Qty 10 with Closing 10 passes, while Closing 4 or Closing 0 blocks the
                // delete. Lines with other signs are never checked.
                for (int item = 0; item < ObjStockVoucherOutturn.Count; item++)
                {
                    if(ObjStockVoucherOutturn[item].QtySign__S_QtySign.ToString()=="+")
                    {
                        if (ObjStockVoucherOutturn[item].Closing==0)
                        {
                            CanDelete = true;
                            break;
                        }
                        else
                        {
                            if(ObjStockVoucherOutturn[item].Closing!=ObjStockVoucherOutturn[item].Qty__S_Qty)
                            {
                                CanDelete = true;
                                break;
                            }
                        }
                    }
                   
                }
                // A true flag refuses the deletion, despite its name. Deletion goes ahead only
                // when every "+" line still has a nonzero Closing equal to its Qty.
                if (CanDelete)
                {
                    MessageBox.Show("You can not delete this record");
                    return;
                }

                // Only Yes deletes. No only writes a log entry, and closing the dialog any other
                // way does nothing.
                DialogResult HawkValidate = MessageBox.Show("Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (HawkValidate)
                {
                    case DialogResult.Yes: Delete_Function(); break;
                    case DialogResult.No:
                        {
                            Program.oGlobal.objLog.WriteLog("User selected No to delete the record."); break;
                        }
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
               
            }
        }

        /// <summary>
        /// Deletes the voucher in GvId with voucher type "S" and then reloads the grid with the
        /// current filters. Any error is reported and the grid is left as it was.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                
            }
        }

        /// <summary>
        /// Applies the filter boxes by reloading the grid; Enter on the form does the same.
        /// </summary>
        private void btnfilter_Click(object sender, EventArgs e)
        {
            try
            {
                filInvoiceGrid();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
               
            }
        }

       
        /// <summary>
        /// Works out the stock number bounds from txtstockno, loads dt for the current period, bill
        /// number and supplier or worker, binds it, and writes the totals into the last row.
        /// </summary>
        public void Fillgv()
        {
            try
            {
                dt = new DataTable();
                string txtDiaFrom  = "0";
                string txtDiaTo = "0";
                string txtsv1no = "";
                String txtsv2no = "";
                // Three cases. An empty box sends empty bounds. A single number sends it as both
                // bounds, so "15" gives 15 to 15. A text with a dash is split into a range.
                if (txtstockno.Text.ToString() != "")// if StockNo Exits
                {
                    string stockrange = txtstockno.Text.ToString();
                    if (stockrange.Contains("-"))
                    {
                        // A missing side keeps its "0" default: "-30" gives 0 to 30. "12-" first
                        // gives 12 to 0, which the swap below turns into 0 to 12.
                        int len = stockrange.Length;
                        int sep = stockrange.IndexOf("-");
                         if(sep > 0)  txtDiaFrom = stockrange.Substring(0, sep);

                        if (len != sep + 1)  txtDiaTo = stockrange.Substring(sep + 1);
                        string temp = "";
                        // Reversed bounds are swapped, so "30-12" becomes 12 to 30. Text that is
                        // not a number makes Parse throw, and the catch below reports it.
                        if (long.Parse(txtDiaFrom) > int.Parse(txtDiaTo))
                        {
                            temp = txtDiaFrom;
                            txtDiaFrom = txtDiaTo;
                            txtDiaTo = temp;
                        }
                        txtsv1no = txtDiaFrom;
                        txtsv2no = txtDiaTo;
                    }
                    else
                    {
                        txtDiaFrom = txtstockno.Text;
                        txtDiaTo = txtstockno.Text;
                        txtsv1no = txtDiaFrom;
                        txtsv2no = txtDiaTo;
                    }
                }
                else
                {
                    txtsv1no = "";
                    txtsv2no = "";
                }

                // BillNo, Fdate and Tdate are those stored by filInvoiceGrid, so Fillgv should be
                // reached through it to pick up the current filter values.
                ObjStockMaster.ReadAll_ForStockVoucher_DataTable(ref dt, Fdate, Tdate, txtsv1no, txtsv2no, BillNo, VchFlag, alstAccount.SelId);
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                // Sums are computed over the whole table and written into the last grid row. A sum
                // of a column with no values comes back as DBNull, whose text is empty, so that
                // total is left unset.
                if (dt.Rows.Count > 0)
                {
                    if ( dt.Compute("Sum(InQty)", "") != null && dt.Compute("Sum(InQty)", "").ToString() != "")
                    {
                            dataGridView1["InQty", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(InQty)", "");
                    }
                    if (dt.Compute("Sum(OutQty)", "") != null && dt.Compute("Sum(OutQty)", "").ToString() != "")
                    {
                            dataGridView1["OutQty", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(OutQty)", "");
                    }
                }
                (dataGridView1.Rows[dataGridView1.Rows.Count - 1]).DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                (dataGridView1.Rows[dataGridView1.Rows.Count - 1]).DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
                }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                
            }
        }

        

        /// <summary>
        /// Rebuilds the columns from the "StockInwardList" layout. With AutoGenerateColumns off,
        /// only that layout's columns show the bound data. Column 0 is expected to be the check
        /// column used for selection and printing.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                Weldano.AmiGridView.SetGridViewList("StockInwardList", ref dataGridView1, "T");
                dataGridView1.AllowUserToDeleteRows = false;
                dataGridView1.AutoGenerateColumns = false;
                // Adding rows is turned on after the layout is applied; the last row, which
                // receives the totals and is skipped by the selection code, relies on this.
                dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
               
            }
        }
        /// <summary>
        /// Restricts the stock number box to digits and Backspace, and allows a dash only while the
        /// text has none. This keeps the input to a single number or one "from-to" range for
        /// Fillgv.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtstockno.Text.Contains("-"))
                {
                    if (((e.KeyChar < '0') || (e.KeyChar > '9')) && (e.KeyChar != (char)Keys.Back))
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
                    if (((e.KeyChar < '0') || (e.KeyChar > '9')) && (e.KeyChar != (char)Keys.Back) && (e.KeyChar != '-'))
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
               
            }
        }

        /// <summary>
        /// Sets or clears the check column on every row except the last, the totals row.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkSelectAll.Checked == true)
                {
                    int gridlen = dataGridView1.Rows.Count;
                    for (int i = 0; i < gridlen - 1; i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    int gridlen = dataGridView1.Rows.Count;
                    for (int i = 0; i < gridlen - 1; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
               
            }
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {}
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
               
            }
        }

        /// <summary>
        /// Clicking a column header does nothing here.
        /// </summary>
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
        }

        /// <summary>
        /// Stores the period dates and the lot/bill number in fields before loading. An empty box
        /// becomes an empty BillNo, which leaves that filter unused.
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
                 
                Fillgv();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
               
            }
        }

        /// <summary>
        /// KeyPreview is on, so the form sees these keys before the focused control: Escape closes
        /// the form and Enter reloads the list.
        /// </summary>
        private void frmStockVoucheInOutBarcodeList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Escape)
                {
                    this.Close();
                }
                if (e.KeyChar == (char)Keys.Enter)
                {
                    filInvoiceGrid();
                }
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
               
            }
        }
        
        /// <summary>
        /// When the search box is left empty, it shows the prompt text again and the grid is
        /// rebound to an unfiltered view of dt. Setting the prompt raises TextChanged, which skips
        /// the search because of the check there.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";

                    DataView d1 = new DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = d1;


                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
               
            }
        }

        /// <summary>
        /// Filters the grid from dt as the user types. The prompt text itself never starts a
        /// search.
        /// </summary>
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            if (txtSerch.Text != "type what you looking")
            {
                AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }

        }

        /// <summary>
        /// Clears the globally selected customer, item, supplier and agent ids. It also stores a
        /// fresh instance in Program.frmZStockVoucherList, so the next open starts with intRow -1
        /// and a full rebuild.
        /// </summary>
        private void frmStockVoucheInOutBarcodeList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
           Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZStockVoucherList = new frmStockVoucheInOutBarcodeList();
        }

        /// <summary>
        /// Makes the grid editable only on column 0 of data rows, so checks can be toggled while
        /// every other cell and the totals row stay read-only.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            int row = e.RowIndex;
            if (e.ColumnIndex != 0 || row == dataGridView1.Rows.Count - 1)
            {
                dataGridView1.ReadOnly = true;
            }
            else
            {
                dataGridView1.ReadOnly = false;
            }
        }

        /// <summary>
        /// Select Record for Normal Grid
        /// </summary>
        /// <param name="intSelRecs"></param>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            // Counts the checked data rows, skipping the last row, and records the id and row
            // index of the last one found in intID and intRow. It stops at the second match, so a
            // count above 1 is always 2. When nothing is checked, intID keeps its old value.
            try
            {
                int gridlen = dataGridView1.Rows.Count;
                intSelRecs = 0;
                for (int i = 0; i < gridlen - 1; i++)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
              
            }
        }

        /// <summary>
        /// Prints barcodes for every checked record.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            Print_PurchaseInvoiceList();
        }

        public void Print_PurchaseInvoiceList()
        {
            try
            {
                string selectedInvId = "";
                int selectedCount = 0;
                // Collects the S_Id of each checked row that is still visible, so rows hidden by
                // the search are left out. Unlike the other loops, this one also covers the last
                // row.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            long selectedId = long.Parse(dataGridView1["S_Id", i].Value.ToString());
                            selectedInvId = selectedInvId + selectedId.ToString() + ",";
                            selectedCount++;
                        }

                    }
                }
                if (selectedCount > 0)
                {
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Drops the trailing comma, so ids 5 and 9 give "5,9" and the filter "and
                // S.S_VoucherType = 'S' and S.S_Id in (5,9)".
                if (selectedInvId.Length > 0)
                {
                    selectedInvId = selectedInvId.Substring(0, selectedInvId.Length - 1);
                }
                string strQuery = "and S.S_VoucherType = 'S'   and S.S_Id in (" + selectedInvId + ")";

                // The filter text is passed to rptBarcode.rpt as its "strQuery" parameter through
                // the report viewer, which uses the program-wide report path.
                string GetFilePath = "rptBarcode.rpt";
                ABM_6.Reports.Master.rptViewer childreportform = new Reports.Master.rptViewer();
                childreportform.ReportName = (GetFilePath);
                childreportform.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> listItem = new List<AmisysItem>();
                listItem.Add(new AmisysItem("strQuery", 0, strQuery, 0));
                childreportform.ParameterList = listItem;
                childreportform.Show();

                // Clears Select All and every check after the report opens, so the next action
                // starts with nothing selected.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
              
            }
        }

        /// <summary>
        /// Places the supplier/worker pick list relative to the work area and limits it to the
        /// supplier and worker groups, joined by a comma. Fillgv uses the chosen entry's SelId as a
        /// filter.
        /// </summary>
        private void alstAccount_ShowList()
        {
            alstAccount.X_Axis = this.gbWork.Location.X + 120;
            alstAccount.Y_Axis =  this.gbWork.Location.Y+90;
            alstAccount.objCmp = Program.MyCmp2;
            alstAccount.GrpNo = Program.oGlobal.GrpSupplier + "," + Program.oGlobal.GrpWorker;
        }
        
    }
}
