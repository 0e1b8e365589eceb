/*
 * Lists stock vouchers in a grid and lets the user open one in frmStockVoucheNew for viewing or
 * editing, or delete it through StockMaster. Every reload goes through filInvoiceGrid, which
 * copies the period, bill number and voucher flag controls into fields and then calls Fillgv.
 * Fillgv parses the voucher number or range, reads rows into dt, binds the grid and writes InQty
 * and OutQty totals into the grid's last row. The View, Edit and Delete actions pick one voucher
 * either by the checkbox in column 0, when Program.oGlobal.CurrentRowFlag is "T", or by the
 * current row. Either path sets GvId and intRow, which the Activated handler reads together with
 * SaveFlag to decide whether to reload when the user returns to this form.
 */
using Weldano;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Drawing.Drawing2D;
using ABM6_Voucher.Defination;


namespace ABM_6.Forms.Voucher
{
    public partial class frmStockVoucherList : Form
    {
        /// <summary>
        /// Holds the text of the most recent caught exception; each catch block builds it, shows it
        /// to the user and writes it to the exception log.
        /// </summary>
        string LogMessage;
        /// <summary>
        /// Rows from the last read; Fillgv replaces it on every reload, and the search box and
        /// txtSerch_Leave filter or rebind views over it.
        /// </summary>
        DataTable dt = new DataTable();

        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        /// <summary>
        /// Data access used to read the voucher list and to delete a voucher; it is built at field
        /// initialisation from Program.MyCmp2 and Program.oGlobal.
        /// </summary>
        ABM6_Voucher.Defination.StockMaster ObjStockMaster = new ABM6_Voucher.Defination.StockMaster(Program.MyCmp2, Program.oGlobal);

        /// <summary>
        /// Fdate, Tdate, BillNo and VchFlag are filled by filInvoiceGrid and only read by Fillgv,
        /// so Fillgv alone uses the values from the last filInvoiceGrid call.
        /// </summary>
        DateTime Fdate;
        DateTime Tdate;
        String BillNo = "";
        String VchFlag = "";
        /// <summary>
        /// Id of the chosen voucher, taken from the S_Id column; View, Edit and Delete use it, and
        /// Activated resets it to 0 after refreshing following an edit.
        /// </summary>
        public long GvId;
        public long editId;
        /// <summary>
        /// Grid row of the chosen voucher; -1 means no row is chosen, and Activated uses that to
        /// decide between a full rebuild and an edit refresh.
        /// </summary>
        public int intRow = -1;
        /// <summary>
        /// Last action opened from this list ("View" or "Edit"); Activated reloads the grid on
        /// return only when it is "Edit".
        /// </summary>
        public string SaveFlag = "New";
        Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();

        public frmStockVoucherList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Applies the theme and the user's rights only; the columns and data are loaded by the
        /// Activated handler, which also runs when the form first appears.
        /// </summary>
        private void frmStockVoucherList_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                Weldano.AmiTheme2016.ApplyTheme(this);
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
        /// Runs each time the form gains focus, including when the user comes back from the voucher
        /// form opened by View or Edit.
        /// </summary>
        private void frmStockVoucherList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                // After an edit, only the data is reloaded so the column layout stays; the
                // selection is cleared and the early return skips rebuilding the context menu. If
                // a row is still chosen but the last action was View, neither branch runs: nothing
                // is reloaded and only the menu is rebuilt.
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
                    // With no chosen row, the columns are rebuilt from the saved layout before
                    // loading, because Fillgv relies on named columns such as S_Id, InQty and
                    // OutQty existing.
                    AddColumns();
                    filInvoiceGrid();
                }

                // The context menu strip is shared through Program.oGlobal, so it is cleared and
                // bound again to this form's handlers on every activation.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&View", Properties.Resources.View, new EventHandler(btnview_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", Properties.Resources.Edit, new EventHandler(btnEdit_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", Properties.Resources.Delete, new EventHandler(btnDelete_Click));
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
        /// Picks one voucher and opens it read-only as a sibling MDI child.
        /// </summary>
        private void btnview_Click(object sender, EventArgs e)
        {
            try
            {
                int intSelRecs = 0;

                // Checkbox mode: exactly one checked row is required; Get_Selected_Invoices sets
                // GvId and intRow.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    
                    // A count of zero or of two or more is rejected; all checks are cleared and
                    // focus goes back to column 0 of the current row so the user can choose again.
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }

                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = this.dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    // Current-row mode: the highlighted row gives the voucher.
                    if (dataGridView1.CurrentRow != null)
                    {
                        // The last grid row is the totals row, so choosing it does nothing.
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
                    else
                    {
                        return;
                    }
                }
                // The child form is shown before Fill_ControlsWithData loads voucher GvId into it;
                // SaveFlag "View" on this form keeps Activated from reloading the grid on return.
                frmStockVoucheNew frm = new frmStockVoucheNew();
                frm.SaveFlag = "View";
                SaveFlag = "View";
                frm.Flag = "N";
                frm.FlagForOutQty = "N";
                frm.GvId = GvId;
                frm.MdiParent = this.MdiParent;
                frm.Show();
                frm.Fill_ControlsWithData(GvId);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Same selection rules as View, then opens the voucher in edit mode and logs its id and
        /// entry number.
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
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }

                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = this.dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow != null)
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
                    else
                    {
                        return;
                    }
                }
                // The entry number is read from intRow only for the log line; in checkbox mode
                // intRow was set to the checked row by Get_Selected_Invoices.
                string CarSaleVch = dataGridView1["S_EntryNo", intRow].Value.ToString();

                Program.oGlobal.objLog.WriteLog("Edit Id : "+GvId+" and  VchNo : "+ CarSaleVch);
                frmStockVoucheNew frm = new frmStockVoucheNew();
                // Setting SaveFlag to "Edit" here makes Activated reload the list when the user
                // returns, so saved changes appear.
                frm.SaveFlag = "Edit";
                SaveFlag = "Edit";
                frm.Flag = "N";
                frm.FlagForOutQty = "N";
                frm.GvId = GvId;
                frm.MdiParent = this.MdiParent;
                frm.Show();
                frm.Fill_ControlsWithData(GvId);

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
        /// Same selection rules as View, then asks for confirmation before deleting voucher GvId.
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
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }

                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = this.dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow != null)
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
                    else
                    {
                        return;
                    }
                }
                // Closing the question box without choosing is not possible with Yes/No buttons,
                // so only these two cases can occur.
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
        /// Deletes voucher GvId with the "S" argument and reloads the list. Its own catch means a
        /// failed delete is reported here, and btnDelete_Click still writes its end log.
        /// </summary>
        public void Delete_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : "+GvId);

                ObjStockMaster.DeleteStockVoucher(GvId,"S");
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
        /// Closes the form; FormClosed then resets shared ids and replaces the global instance.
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
        /// Reloads the list using the current filter controls.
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
        /// Reads vouchers for the stored period, number range, bill number and flag into a new dt
        /// and binds it, then fills the totals row. Empty stock number text passes empty strings
        /// for both range ends.
        /// </summary>
        public void Fillgv()
        {
            try
            {
                dt = new DataTable();
                String str1 = "0";
                String str2 = "0";
                String InvoiceNo1 = "";
                String InvoiceNo2 = "";
                if (txtstockno.Text.ToString() != "")
                {
                    string strInput = txtstockno.Text.ToString();
                    // A hyphen gives a range. Example: "25-10" gives Da 2, str1 "25" and str2
                    // "10"; since 25 > 10 they are swapped, giving 10 to 25.
                    if (strInput.Contains("-"))
                    {
                        int Len = strInput.Length;
                        int Da = strInput.IndexOf("-");

                        // A missing side keeps its default "0": "-7" gives 0 to 7, and "7-" gives
                        // 7 and 0, which the swap turns into 0 to 7.
                        if (Da > 0)
                            str1 = strInput.Substring(0, Da);

                        if (Len != Da + 1)
                            str2 = strInput.Substring(Da + 1);
                        String Temp = "";
                        // The right-hand side is parsed as int, so a number beyond int range
                        // throws; the catch below reports it and the read is skipped.
                        if (long.Parse(str1) > int.Parse(str2))
                        {
                            Temp = str1;
                            str1 = str2;
                            str2 = Temp;
                        }
                        InvoiceNo1 = str1;
                        InvoiceNo2 = str2;
                    }
                    else
                    {
                        // A single number is used as both ends of the range, for example "12"
                        // gives 12 to 12.
                        str1 = txtstockno.Text;
                        str2 = txtstockno.Text;
                        InvoiceNo1 = str1;
                        InvoiceNo2 = str2;
                    }
                }
                else
                {
                    InvoiceNo1 = "";
                    InvoiceNo2 = "";
                }

                ObjStockMaster.ReadAll_ForStockVoucher_DataTable(ref dt, Fdate, Tdate, InvoiceNo1, InvoiceNo2, BillNo, VchFlag);

                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                // Compute returns DBNull when every value in the column is null, and its text is
                // then empty, so the total is written only when there is a real sum.
                if (dt.Rows.Count > 0)
                {
                    if (dt.Compute("Sum(InQty)", "") != null)
                    {
                        if (dt.Compute("Sum(InQty)", "").ToString() != "")
                        {
                            // Totals go into the grid's last row, which is the new-row placeholder
                            // enabled by AddColumns, not into a data row.
                            dataGridView1["InQty", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(InQty)", "");
                        }

                    }
                    if (dt.Compute("Sum(OutQty)", "") != null)
                    {
                        if (dt.Compute("Sum(OutQty)", "").ToString() != "")
                        {
                            dataGridView1["OutQty", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(OutQty)", "");
                        }

                    }
                }
                // The last row is coloured as the totals row even when no vouchers were found,
                // because the placeholder row is always present.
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
        /// Rebuilds the grid columns from the saved layout named "StockVoucherList1". Column 0 is
        /// treated as the selection checkbox by the rest of the form, and the layout must supply
        /// the S_Id, S_EntryNo, InQty and OutQty columns.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Columns.Clear();
                dataGridView1.Rows.Clear();

                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                Weldano.AmiGridView.SetGridViewList("StockVoucherList1", ref dataGridView1, "T");

                dataGridView1.AllowUserToDeleteRows = false;
                // Auto-generation is off so binding dt shows only the layout's columns.
                dataGridView1.AutoGenerateColumns = false;
                // The add-row placeholder is kept on so the grid always has a last row for totals;
                // selection code and CellEnter skip that row.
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
        /// Limits the stock number box to digits, backspace and a single hyphen, which matches the
        /// "n" or "n-m" forms Fillgv parses.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Once a hyphen is present, a second one is refused.
                if (txtstockno.Text.Contains("-"))
                {
                    if ((e.KeyChar >= '0' && e.KeyChar <= '9') || (e.KeyChar == 8))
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
                    if ((e.KeyChar >= '0' && e.KeyChar <= '9') || (e.KeyChar == 8) || (e.KeyChar == '-'))
                    {
                        e.Handled = false;
                    }
                    else
                    {
                        e.Handled = true;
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
        /// Checks or clears column 0 on every row except the last totals row; the 1 and 0 values
        /// are read back through Convert.ToBoolean by Get_Selected_Invoices.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                int gRowCount;
                if (chkSelectAll.Checked)
                {
                    gRowCount = dataGridView1.Rows.Count;
                    for (int i = 0; i < gRowCount - 1; i++)
                    {
                        dataGridView1[0, i].Value = 1; ;
                    }
                }
                else if (!chkSelectAll.Checked)
                {
                    gRowCount = dataGridView1.Rows.Count;
                    for (int i = 0; i < gRowCount - 1; i++)
                    {
                        dataGridView1[0, i].Value = 0; ;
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
        /// Copies the period control's dates, the bill number and the voucher flag into fields,
        /// storing "" when a box is empty, and then reloads through Fillgv. Every reload path goes
        /// through here.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

       

        /// <summary>
        /// KeyPreview is on, so these keys work from any control: Escape (27) closes the form and
        /// Enter (13) reloads the list.
        /// </summary>
        private void frmStockVoucherList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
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
        /// Any key in the voucher flag box opens a pick list of keyword group 22 and puts the
        /// chosen item's text in the box. A letter key (key values 65 to 90, A to Z) is passed as
        /// the list's starting search text.
        /// </summary>
        private void txtvoucherflag_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem si;
                ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();

                frm.strKeyCode = "StockVchFlag";
                frm.intKeyNo = 22;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> tlist = new List<ABM6_Item.Keyword>();
                tlist = Program.ObjKeywordDL.FillList(22);
                List<AmisysItem> items1 = new List<AmisysItem>();
                // Each keyword becomes a list item made from its value and its group number.
                for (int i = 0; i < tlist.Count; i++)
                {
                    items1.Add(new AmisysItem(tlist[i].KeyValue__Z_KeyValue, (long)tlist[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = items1;
                // The pick list is placed 600 pixels right of the work group box's left edge, with
                // a fixed 320 by 350 size.
                frm.X_Axis = gbWork.Location.X + 600;
                frm.Y_Axis = gbWork.Location.Y;
                frm.W_Width = 320;
                frm.H_Height = 350;
                frm.ShowDialog();
                si = frm.SelItem;
                txtvoucherflag.Text = si.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// When the search box is left empty, its hint text is put back and the grid is rebound to
        /// a fresh unfiltered view of dt, clearing any search.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                DataView view;
                if (txtSerch.Text.Length.Equals(0))
                {
                    // Setting the hint raises TextChanged, which ignores this exact text, so no
                    // search runs on it.
                    txtSerch.Text = "type what you looking";
                    view = new DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = view;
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
        /// Filters the grid against dt as the user types, except while the box holds the hint text.
        /// </summary>
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            if (txtSerch.Text != "type what you looking")
            {
                AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }
        }

        /// <summary>
        /// Clears the customer, item, supplier and agent ids held in the shared global object, and
        /// stores a new instance in Program.frmZStockVoucherList, since a closed form is disposed
        /// and cannot be shown again.
        /// </summary>
        private void frmStockVoucherList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZStockVoucherList = new frmStockVoucherList();
        }

        /// <summary>
        /// Only column 0 on data rows can be edited: the whole grid is switched to read-only on
        /// entering any other cell or the last totals row, and back to editable on entering a
        /// checkbox cell.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            int R = e.RowIndex;
            if ((e.ColumnIndex != 0) || (R == dataGridView1.Rows.Count - 1))
            {
                dataGridView1.ReadOnly = true;
            }
            else
            {
                dataGridView1.ReadOnly = false;
            }
        }

        /// <summary>
        /// Counts checked rows, skipping the last totals row, and stops at the second, so
        /// intSelRecs ends as 0, 1 or 2. intID and intRow take the last checked row seen: with rows
        /// 3 and 5 checked the result is 2, and intID and intRow come from row 5. With no checked
        /// row, intID keeps its previous value, which is why callers reject a count of 0.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                int gRowCount = dataGridView1.Rows.Count;
                intSelRecs = 0;
                for (int ctRow = 0; ctRow < gRowCount - 1; ctRow++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, ctRow].Value))
                    {
                        intID = long.Parse(dataGridView1["S_Id", ctRow].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = ctRow;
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
