/*
 * Lists stock vouchers in a grid, filtered by period, voucher-number range, bill number and
 * voucher flag, and lets the user open one in frmStockVoucheNew to view or edit it, or delete it
 * through StockMaster. filInvoiceGrid copies the filter controls into fields, and Fillgv reads
 * those fields to load dt, binds it, and writes InQty/OutQty totals into the grid's last row, so
 * every selection loop skips that row. View, Edit and Delete pick a record the same way: when
 * Program.oGlobal.CurrentRowFlag is "T", exactly one ticked checkbox in column 0 is needed,
 * otherwise the current row is used, and either way the id ends up in GvId. SaveFlag, intRow and
 * GvId carry state into the Activated handler. After an edit it only reloads the rows; otherwise
 * it rebuilds the columns, reloads, and re-registers the shared context menu.
 */
using System;
using System.Data;
using System.Windows.Forms;
using AmisysPeriodL;
using ABM6_Voucher.Defination;
using ABM6_Item;
using ABM6_Reference;
using IxveRix;
using Weldano;
using System.Drawing.Printing;
using System.Collections.Generic;
using LorraTor;


namespace ABM_6.Forms.Voucher
{
    public partial class frmStockInwardMILEVIAList : Form
    {
        /// <summary>
        /// Data access for stock vouchers; Fillgv queries through it and Delete_Function deletes
        /// through it.
        /// </summary>
        StockMaster ObjStockMaster = new StockMaster(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Period bounds that filInvoiceGrid copies from amisysPeriod1 just before Fillgv passes
        /// them to the query.
        /// </summary>
        DateTime Fdate;
        DateTime Tdate;
        /// <summary>
        /// Id of the voucher chosen by View, Edit or Delete. It stays set after Edit so that the
        /// next activation can recognise the return from an edit.
        /// </summary>
        public Int64 GvId = 0;
        public Int64 editId = 0;
        String LogMessage;
        /// <summary>
        /// Result of the last Fillgv query. The search box and its Leave handler filter and rebind
        /// this same table, so it must be loaded before any search.
        /// </summary>
        DataTable dt;
        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        /// <summary>
        /// BillNo and VchFlag hold the filter values, each an empty string when its box is empty;
        /// only filInvoiceGrid sets them.
        /// </summary>
        String BillNo = "";
        String VchFlag = "";
        /// <summary>
        /// Grid row index of the chosen voucher, -1 when none; the selection code sets it and
        /// Activated resets it after an edit reload.
        /// </summary>
        public Int32 intRow = -1;
        /// <summary>
        /// Mode of the last voucher form opened from this list; Activated takes its short reload
        /// path only when this is "Edit".
        /// </summary>
        public String SaveFlag = "New";
        InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();

        public frmStockInwardMILEVIAList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Applies the theme and user rights only; the grid is filled later, when Activated fires.
        /// </summary>
        private void frmStockInwardMILEVIAList_Load(object sender, EventArgs e)
        {

            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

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

        /// <summary>
        /// Activated fires every time the form regains focus, so this runs on first display and
        /// again on each return from another MDI child.
        /// </summary>
        private void frmStockInwardMILEVIAList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                AmiTheme2016.ApplyTheme(this);

                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                // Return from an edit, since btnEdit_Click leaves intRow, GvId and SaveFlag set.
                // Only the rows are reloaded, the state is cleared, and the early return skips
                // rebuilding the context menu. Every other case (first display, after View, after
                // Delete) falls to the else branch.
                if (intRow >= 0 && GvId > 0 && SaveFlag == "Edit")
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
                    // AddColumns must come first: AutoGenerateColumns is off, so the binding
                    // inside filInvoiceGrid can only fill columns that the layout has created.
                    AddColumns();
                    filInvoiceGrid();
                }

                // CMenuStrip is shared through Program.oGlobal. Clearing it before adding this
                // form's View/Edit/Delete handlers keeps items from piling up over repeated
                // activations.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&View", Properties.Resources.View, btnview_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", Properties.Resources.Edit, btnEdit_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", Properties.Resources.Delete, btnDelete_Click);
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;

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
        /// Opens the chosen voucher read-only in a new frmStockVoucheNew that is an MDI child of
        /// this list's parent.
        /// </summary>
        private void btnview_Click(object sender, EventArgs e)
        {
            try
            {
                int intSelRecs = 0;
                // With CurrentRowFlag "T", the selection comes from the ticked checkboxes in
                // column 0; otherwise the grid's current row is used.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);

                    // Exactly one tick is accepted. With zero or several, all ticks are cleared
                    // and focus returns to column 0 of the current row, so the user starts the
                    // choice over.
                    if (intSelRecs > 1 || intSelRecs == 0)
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
                else
                {
                    // A null current row and the last row, which holds totals rather than a
                    // voucher, both return without opening anything.
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    else if (!(dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index))
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = Convert.ToInt64(dataGridView1["S_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }

                // The child form gets GvId and is filled by Fill_ControlsWithData after Show.
                // Setting this list's SaveFlag to "View" makes its next activation rebuild and
                // reload the whole grid.
                frmStockVoucheNew objfrm = new frmStockVoucheNew();
                objfrm.SaveFlag = "View";
                SaveFlag = "View";
                objfrm.Flag = "N";
                objfrm.GvId = GvId;

                objfrm.MdiParent = this.MdiParent;
                objfrm.Show();

                objfrm.Fill_ControlsWithData(GvId);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the chosen voucher for editing, using the same selection rules as btnview_Click.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                int intSelRecs = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);

                    if (intSelRecs > 1 || intSelRecs == 0)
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
                else
                {
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    else if (!(dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index))
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = Convert.ToInt64(dataGridView1["S_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }
                // intRow is valid in both branches here, because Get_Selected_Invoices also
                // records the ticked row in intRow; the entry number is only written to the log.
                String VchNo = dataGridView1["S_EntryNo", intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  VchNo : " + VchNo);
                frmStockVoucheNew objfrm = new frmStockVoucheNew();
                // SaveFlag "Edit", together with the intRow and GvId left set, is what sends the
                // next Activated down the rows-only reload path.
                objfrm.SaveFlag = "Edit";
                SaveFlag = "Edit";
                objfrm.Flag = "N";
                objfrm.GvId = GvId;

                objfrm.MdiParent = this.MdiParent;
                objfrm.Show();
                objfrm.Fill_ControlsWithData(GvId);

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
        /// Deletes the chosen voucher after a Yes/No confirmation, using the same selection rules
        /// as View and Edit.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                int intSelRecs = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);

                    if (intSelRecs > 1 || intSelRecs == 0)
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
                else
                {
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    else if (!(dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index))
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = Convert.ToInt64(dataGridView1["S_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }

                // Only Yes deletes; No just logs the refusal.
                switch (MessageBox.Show("Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        Delete_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog("User selected No to delete the record.");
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
        /// Deletes whatever voucher GvId holds, so callers must set GvId first. It then reloads the
        /// grid with the current filters so the deleted row disappears. Its own catch handles
        /// failures, so the caller still logs its End line.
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
        /// <summary>
        /// Closing raises FormClosed, which replaces the shared instance in Program.
        /// </summary>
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
        /// Applies the filter controls as they stand now.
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
        /// Turns txtstockno into a voucher-number range, queries with the stored filters, binds the
        /// result, and writes the quantity totals into the last grid row.
        /// </summary>
        public void Fillgv()
        {
            try
            {
                dt = new DataTable();

                // "0" is the default for a missing side of a range; the empty strings set further
                // down mean no voucher-number filter at all.
                string fromvchno = "0", tovchno = "0";
                String tFVchNo = "";
                String tTVchNo = "";
                if (txtstockno.Text.ToString() != "")
                {
                    string text = txtstockno.Text.ToString();
                    // Range form "from-to". For "120-45": index 3, from "120", to "45", then
                    // swapped to 45..120. For "-50": the index is 0, so from stays "0" and the
                    // range is 0..50. For "30-": the hyphen is the last character, so to stays "0"
                    // and the swap gives 0..30.
                    if(text.Contains("-"))
                    {
                        int textlength = text.Length;
                        int indexposition = text.IndexOf("-");
                        if (indexposition > 0)
                            fromvchno = text.Substring(0, indexposition);
                        if (!(textlength == indexposition+1))
                            tovchno = text.Substring(indexposition+1);

                        string tempfromvch = "";
                        // Both sides must parse as Int64. Otherwise the exception goes to the
                        // catch below and the grid keeps its previous binding.
                        if (Int64.Parse(fromvchno) > Int64.Parse(tovchno))
                        {
                            tempfromvch = fromvchno;
                            fromvchno = tovchno;
                            tovchno = tempfromvch;
                        }
                        tFVchNo = fromvchno;
                        tTVchNo = tovchno;
                    }
                    else
                    {
                        // Without a hyphen, the text is used unparsed as both ends; for example,
                        // "75" gives 75..75.
                        fromvchno = txtstockno.Text;
                        tovchno = txtstockno.Text;
                        tFVchNo = fromvchno;
                        tTVchNo = tovchno;
                    }
                }
                else
                {
                    tFVchNo = "";
                    tTVchNo = "";
                }

                // Fills dt by reference with the vouchers matching the period, voucher range, bill
                // number and flag.
                ObjStockMaster.ReadAll_ForStockVoucher_DataTable(ref dt, Fdate, Tdate, tFVchNo, tTVchNo, BillNo, VchFlag);

                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                // The columns from AddColumns stay in place; binding only supplies their rows.
                dataGridView1.DataSource = dt;

                // DataTable.Compute returns DBNull when the column has no non-null values, and its
                // ToString is empty, so the checks skip writing a total in that case. The totals
                // go into the grid's last row, the trailing row kept by AllowUserToAddRows, not
                // into a row of dt.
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
                // This indexes the last grid row even when dt is empty, which relies on the
                // trailing row that AllowUserToAddRows keeps present.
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
        public void AddColumns()
        {
            try
            {
                // Columns come from the "StockVoucherListMILEVIA" layout. AutoGenerateColumns is off
                // so that binding dt does not add columns outside that layout.
                dataGridView1.Columns.Clear();
                dataGridView1.Rows.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("StockVoucherListMILEVIA", ref dataGridView1, "T");
                dataGridView1.AllowUserToDeleteRows = false;
                dataGridView1.AutoGenerateColumns = false;
                // Overrides the designer's false. The trailing row it adds is where Fillgv writes
                // totals, and every loop that stops at Rows.Count - 1 depends on it.
                dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lets through digits (48-57) and backspace (8). A hyphen (45) is accepted only while the
        /// text has none, so typing yields at most one hyphen, matching the single split in Fillgv.
        /// Any other key is swallowed by Handled = true.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtstockno.Text.Contains("-"))
                {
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 45)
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
        /// Writes 1 or 0 into column 0 of every row except the last (totals) row;
        /// Get_Selected_Invoices reads these with Convert.ToBoolean, so 1 counts as ticked.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                int irow;
                if (chkSelectAll.Checked == true)
                {
                    irow = dataGridView1.Rows.Count;
                    for (int i = 0; i < irow - 1; i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    irow = dataGridView1.Rows.Count;
                    for (int i = 0; i < irow - 1; i++)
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
        /// Copies the period, bill number and flag into fields before calling Fillgv, which reads
        /// only those fields. The order matters: calling Fillgv first would use the previous filter
        /// values.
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

        /// <summary>
        /// KeyPreview is on, so this sees keys typed in any child control. Esc closes the form and
        /// Enter reloads the grid; the two checks are independent.
        /// </summary>
        private void frmStockInwardMILEVIAList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)27) // Esc
                {
                    this.Close();
                }
                if (e.KeyChar == (char)13)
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
        /// Every key press in the flag box opens a modal picker. A letter key (KeyValue 65-90) is
        /// passed as its KeyCode name, so pressing F starts the list at "F".
        /// </summary>
        private void txtvoucherflag_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem SelItem;
                MDI.frmList objList = new MDI.frmList();
                objList.strKeyCode = "StockVchFlag";
                objList.intKeyNo = 22;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    objList.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> OList1 = new List<Keyword>();
                // The items come from keyword group 22, the same number set in intKeyNo; each
                // AmisysItem pairs a keyword value with its group number.
                OList1 = Program.ObjKeywordDL.FillList(22);
                List<AmisysItem> iList1 = new List<AmisysItem>();
                for (int i = 0; i < OList1.Count; i++)
                {
                    iList1.Add(new AmisysItem(OList1[i].KeyValue__Z_KeyValue, OList1[i].GrpNo__Z_GrpNo));
                }
                objList.Myitems = iList1;
                // Places the picker 600 pixels right of gbWork's left edge, level with its top.
                objList.X_Axis = gbWork.Location.X + 600;
                objList.Y_Axis = gbWork.Location.Y;
                objList.W_Width = 320;
                objList.H_Height = 350;
                objList.ShowDialog();

                // The chosen item's text replaces whatever was in the box.
                SelItem = objList.SelItem;
                txtvoucherflag.Text = SelItem.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// When the search box is left empty, this restores the placeholder and rebinds the grid to
        /// a fresh DataView over dt, which removes any search filter.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text.Length.Equals(0))
                {
                    // Setting the placeholder raises TextChanged, which recognises this exact text
                    // and does not search.
                    txtSerch.Text = "type what you looking";

                    DataView DV1 = new DataView(dt);

                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;

                    dataGridView1.DataSource = DV1;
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
        /// Skips the placeholder text so that it is never used as a search term.
        /// AmiGridView.Serch_New gets the grid, the box and dt by reference.
        /// </summary>
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            if (txtSerch.Text != "type what you looking")
            {
                AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }
        }

        /// <summary>
        /// Clears four global selection ids, then stores a new instance in
        /// Program.frmZStockVoucherList, because a form shown non-modally is disposed when it
        /// closes and cannot be shown again.
        /// </summary>
        private void frmStockInwardMILEVIAList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZStockVoucherList = new frmStockInwardMILEVIAList();
        }

        /// <summary>
        /// The grid is editable only while in column 0 of a row other than the last, so the tick
        /// box is the only cell a user can change and the totals row can't be ticked. ColNo holds
        /// the row index.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)  // Set View/Edit ReadOnly
        {
            int ColNo = e.RowIndex;
            if (e.ColumnIndex == 0 && ColNo != dataGridView1.Rows.Count - 1)
            {
                dataGridView1.ReadOnly = false;
            }
            else
            {
                dataGridView1.ReadOnly = true;
            }
        }

        /// <summary>
        /// Scans column 0 of every row except the last, counting ticks and copying each ticked
        /// row's S_Id and index into intID and intRow; it stops at the second tick. Example: with
        /// rows 2 and 5 ticked, the count reaches 2 at row 5, the loop breaks, and intID comes from
        /// row 5; callers reject any count other than 1. With no ticks, the count is 0 and intID
        /// and intRow keep their earlier values.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref Int64 intID)  // To get Selected Row
        {
            try
            {
                int GV_Rows = dataGridView1.Rows.Count;
                intSelRecs = 0;
                for (int i = 0; i < GV_Rows - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        intID = Convert.ToInt64(dataGridView1["S_Id", i].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = i;
                        if (intSelRecs > 1)
                        {
                            break;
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
    }
}
