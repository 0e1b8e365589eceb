/*
 * Drives the grids and lookup controls of a sales return entry form. dataGridView1 normally stays
 * read-only and opens only certain cells, chosen by the marker in column 10. CellEndEdit records
 * the edited cell, and the next SelectionChanged moves focus forward, skipping hidden columns and
 * rows, while the Enter key does the same directly. Value changes rerun the grid calculation under
 * the blnGridChanged re-entry guard. Choosing a tax type starts a chain of combo handlers: invoice
 * type, then sales account, then tax-1 account, then tax-2 account, and the last two write their
 * account into fixed rows counted from the grid's end. DataGridView2 ticks rows in column 1 and
 * sets each row's amount in column 11 from the balances held in its top rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using ABM6_Account;
using IxveRix.Defination;
using System.Drawing.Printing;
namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnZENVATECNew : Form
    {
        /// <summary>
        /// Records the edited cell and sets Resetrow, so the next SelectionChanged moves focus on
        /// from this position; that handler clears the flag, so each edit causes one move.
        /// </summary>
        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            Resetrow = true;
            currentcell = e.ColumnIndex;
            currentrow = e.RowIndex;
        }

        /// <summary>
        /// Locks the whole grid, then unlocks it only for the allowed cells. On any row but the
        /// last whose column 10 holds "I", the last column, columns 11 to 17 and column 34 are
        /// editable. On other rows but the last, only column 34 is. The last row is never editable.
        /// Example: row 2 marked "I" at column 15 is editable; the same column on a row with
        /// another marker stays read-only.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                int iCurrentCol = dataGridView1.CurrentCell.ColumnIndex;
                int iCurrentRow = dataGridView1.CurrentCell.RowIndex;

                // Setting ReadOnly first means every early return below leaves the grid locked
                // unless a branch has just unlocked it.
                dataGridView1.ReadOnly = true;

                // A row with no marker stays read-only, and this check keeps the ToString calls
                // below from running on null.
                if (dataGridView1[10, iCurrentRow].Value == null)
                    return;

                if ((dataGridView1.Rows.Count - 1) != iCurrentRow && dataGridView1[10, iCurrentRow].Value.ToString() == "I")
                {
                    if (iCurrentCol == dataGridView1.Columns.Count - 1)
                    {
                        dataGridView1.ReadOnly = false;
                        return;
                    }
                    else
                    {
                        if (iCurrentCol >= 11 && iCurrentCol <= 17)
                        {
                            dataGridView1.ReadOnly = false;
                            return;
                        }
                        if (iCurrentCol == 34)
                        {
                            dataGridView1.ReadOnly = false;
                            return;
                        }
                    }
                }
                else
                {
                    // Reached for the last row or for a row not marked "I"; only column 34 of a
                    // non-last row is opened here.
                    if (iCurrentCol == 34)
                    {
                        if (iCurrentRow != (dataGridView1.Rows.Count - 1))
                        {
                            if (dataGridView1[10, iCurrentRow].Value.ToString() != "I")
                            {
                                dataGridView1.ReadOnly = false;
                                return;
                            }
                        }
                    }

                    dataGridView1.ReadOnly = true;

                }
            }
            catch (Exception Ex)
            {
                // Error pattern used across this form: the form name, the method name, the
                // exception message and its source are joined into one text, which is shown in a
                // box and written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reruns the grid totals after a cell changes, but only while blnGridChanged is set; the
        /// flag works as a re-entry guard for writes that the calculations make.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Nothing to recalculate when the grid has no current row, for example while it is
                // being filled or cleared.
                if (dataGridView1.CurrentRow == null)
                    return;

                if (blnGridChanged)
                {
                    if (dataGridView1[10, dataGridView1.CurrentRow.Index].Value != null)
                        if (dataGridView1[10, dataGridView1.CurrentRow.Index].Value.ToString() == "I")
                        {
                            // The guard is cleared around Grid_Calculation so that, if it writes
                            // cells, this handler is not entered again for each write; it is set
                            // again right after.
                            blnGridChanged = false;
                            Grid_Calculation();
                            blnGridChanged = true;
                        }

                    // Runs for every change while the guard is set, not only on rows marked "I".
                    Weldano.AmiGridView.InvoiceGridCalculate_EveryCharge(ref dataGridView1, "F");
                    // The total is taken from column 35 of the last row once the charge
                    // calculation has run; if that cell is null, ToString throws and the catch
                    // reports it.
                    txtTotal.Text = dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString();
                }
            }
            catch (Exception Ex)
            {
                // Restores the guard so that a failure inside Grid_Calculation does not leave
                // every later edit ignored.
                blnGridChanged = true;
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            // Flag "E" is the state that the delete messages call an edit in progress; a second
            // double-click then does nothing.
            if (Flag == "E")
            { return; }
            btnAdd.Text = "Edit";
            Fill_Controls_From_GridView();
        }

        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                int clmIndex = dataGridView1.CurrentCell.ColumnIndex;
                string ColName = dataGridView1.Columns[clmIndex].Name;
                if (ColName == "Rate")
                {
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Handles two keys: Delete removes a row marked "I" after confirmation, and Enter moves
        /// focus forward the same way SelectionChanged does after an edit.
        /// </summary>
        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Delete)   //For Delete Task
                    if (dataGridView1[10, dataGridView1.CurrentCell.RowIndex].Value != null)
                    {
                        if (dataGridView1[10, dataGridView1.CurrentCell.RowIndex].Value.ToString() == "I")
                        {
                            // Deleting is refused while Flag is "E", so the row being edited is
                            // not removed under the entry controls.
                            if (Flag == "E")
                            {
                                MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            DialogResult result = MessageBox.Show("Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (result == DialogResult.Yes)
                            {
                                // After the row is removed, Fill_SequenceNo renumbers the
                                // remaining rows and the charge calculation runs again, so the
                                // totals drop the deleted row.
                                dataGridView1.Rows.RemoveAt(dataGridView1.CurrentCell.RowIndex);
                                Fill_SequenceNo();
                                Weldano.AmiGridView.InvoiceGridCalculate_EveryCharge(ref dataGridView1, "F");
                            }

                        }
                    }

                // Enter moves to the next visible column in the same row. When no visible column
                // remains before the last one, it jumps to column 13 of the next visible row.
                // Example: with 40 columns, current column 20 and columns 21 and 22 hidden, i ends
                // at 3 and focus goes to column 23. The last column is never a target of this
                // move.
                if (e.KeyCode == Keys.Return)   //Make Forward When Press Enter
                {
                    int clmIndex = dataGridView1.CurrentCell.ColumnIndex;
                    int rowindex = dataGridView1.CurrentCell.RowIndex;

                    // In the last row, Enter is left to the grid's default handling.
                    if (rowindex == dataGridView1.Rows.Count - 1)
                        return;

                    // Suppressing the key stops the grid's own Enter behaviour, which would move
                    // down a row on top of the move made here.
                    e.SuppressKeyPress = true;

                    int i = 1;
                    while (clmIndex + i < dataGridView1.Columns.Count - 1 && dataGridView1.Columns[clmIndex + i].Visible == false)
                    {
                        i++;
                    }
                    if (clmIndex + i >= dataGridView1.Columns.Count - 1)
                    {

                        // temprow ends on the row just before the next visible row. Example: from
                        // row 3 with rows 4 and 5 hidden, the loop leaves temprow at 5 and focus
                        // goes to column 13 of row 6; if row 4 is visible, focus goes to row 4.
                        int temprow = rowindex;
                        while (dataGridView1.Rows[rowindex + 1].Visible == false)
                        {
                            temprow = rowindex + 1;
                            rowindex++;
                        }
                        dataGridView1.CurrentCell = dataGridView1[13, temprow + 1];

                    }
                    else
                        dataGridView1.CurrentCell = dataGridView1[clmIndex + i, rowindex];
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message);
            }
        }

        /// <summary>
        /// Runs the forward move once after each CellEndEdit, starting from the position that
        /// handler recorded. The moves here come from SelectionChanged itself, so Resetrow is
        /// cleared first; that keeps the selection change they cause from moving focus again.
        /// </summary>
        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            if (this.Resetrow == true)
            {
                this.Resetrow = false;
                // Edits in the last row leave focus where the grid put it.
                if (currentrow != dataGridView1.Rows.Count - 1)
                    if (currentcell == dataGridView1.Columns.Count - 1)
                    {
                        // Editing the last column goes straight to column 13 of the next row,
                        // without the hidden-row skip used below.
                        dataGridView1.CurrentCell = dataGridView1[13, currentrow + 1];
                    }
                    else
                    {
                        int i = 1;
                        // Compares with != rather than <, so the scan stops exactly at the last
                        // column. Example: currentcell 37 of 40 with column 38 hidden stops at i =
                        // 2 and takes the next-row branch.
                        while (currentcell + i != dataGridView1.Columns.Count - 1 && dataGridView1.Columns[currentcell + i].Visible == false)
                        {
                            i++;
                        }
                        if (currentcell + i == dataGridView1.Columns.Count - 1)
                        {

                            int temprow = currentrow;
                            while (dataGridView1.Rows[currentrow + 1].Visible == false)
                            {
                                temprow = currentrow + 1;
                                // currentrow is advanced along with temprow, so after the jump the
                                // recorded row is the last hidden row passed over.
                                currentrow++;
                            }

                            dataGridView1.CurrentCell = dataGridView1[13, temprow + 1];
                        }
                        else
                            dataGridView1.CurrentCell = dataGridView1[currentcell + i, currentrow];

                    }

            }
        }

        /// <summary>
        /// Renumbers the rows after the user deletes one through the grid itself, keeping the
        /// sequence unbroken.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                Fill_SequenceNo();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs before the user deletes a row through the grid. During an edit (Flag "E") the
        /// deletion is cancelled and the row is kept visible; otherwise Delete_RowFrom_ItemGridView
        /// gets the same sender and cancel arguments, so it can act on the deletion, and start and
        /// end entries are logged around it.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                int RowIndex = dataGridView1.CurrentCell.RowIndex;
                string ChildGrpName = "T";
                if (ChildGrpName == "T")
                {
                    Delete_RowFrom_ItemGridView(sender, e);
                    // Logs the formatted value of the current cell, which is the cell the user was
                    // on when deleting.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Key filter for numeric text boxes: digits, backspace (code 8) and '.' (code 46) pass
        /// through. Any other typed character is marked Handled, so the box never receives it.
        /// Example: typing "12.5" is accepted; "-" or "a" is dropped. Only typed keys are filtered,
        /// not pasted text.
        /// </summary>
        private void CheckKeyDigit(object sender, KeyPressEventArgs e)
        {
            try
            {
                // OemPeriod

                if (Char.IsDigit(e.KeyChar) == true || Convert.ToInt32(e.KeyChar) == 8 || Convert.ToInt32(e.KeyChar) == 46)
                {
                    e.Handled = false;
                }
                else
                    e.Handled = true;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Loads every tax type through TaxType for the company in Program.MyCmp2 and binds it to
        /// cmbtaxtype, showing z_taxtype with Z_Id as the value. Binding changes the selection,
        /// which runs cmbtaxtype_SelectedIndexChanged and so starts the combo chain. An empty
        /// result leaves the combo as it was.
        /// </summary>
        public void Fill_CmbTaxType1()
        {
            try
            {
                ABM6_Account.Defination.TaxType objTaxType = new ABM6_Account.Defination.TaxType(Program.MyCmp2);
                DataTable dtTaxType = new DataTable();
                objTaxType.ReadAllTaxType_DataTable(ref dtTaxType, 0);
                if (dtTaxType.Rows.Count > 0)
                {
                    cmbtaxtype.DisplayMember = "z_taxtype";
                    cmbtaxtype.ValueMember = "Z_Id";
                    cmbtaxtype.DataSource = dtTaxType;
                    cmbtaxtype.Text = cmbtaxtype.Items[0].ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Needs cmbtaxtype to hold a numeric SelectedValue, which it passes to
        /// Read_InvoiceType_DataTable as the tax type id. If no value is selected, the null value
        /// throws and the catch reports it. Binding the result continues the chain through
        /// cmbInvType_SelectedIndexChanged.
        /// </summary>
        public void Fill_CmbInvType1()
        {
            try
            {
                DataTable dtInvType = new DataTable();
                int TaxTypeId = int.Parse(cmbtaxtype.SelectedValue.ToString());
                ABM6_Account.Defination.InvoiceType objInvoiceType = new ABM6_Account.Defination.InvoiceType(Program.MyCmp2);
                objInvoiceType.Read_InvoiceType_DataTable(TaxTypeId, ref dtInvType);
                if (dtInvType.Rows.Count > 0)
                {
                    cmbInvType.DisplayMember = "Z_InvType";
                    cmbInvType.ValueMember = "Z_ID";
                    cmbInvType.DataSource = dtInvType;
                    cmbInvType.Text = cmbInvType.Items[0].ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Its two arguments are the tax type id and the invoice type id passed in from
        /// cmbInvType_SelectedIndexChanged. For "TaxFree", accounts are read with
        /// ReadAccountSalesReturn_DataTable using "SR", and Program.oGlobal.GoodsReturnAcc is
        /// preselected. For any other tax type, ReadAccountSales_DataTable is used with an empty
        /// code and no preselection. An empty result keeps the previous binding.
        /// </summary>
        public void fill_comboSales1(long SalesId1, int SalesId2)
        {
            try
            {
                DataTable dt = new DataTable();
                if (cmbtaxtype.Text == "TaxFree")
                {
                    Program.ObjAccountDL.ReadAccountSalesReturn_DataTable(Program.oGlobal.GrpSales.ToString(), SalesId1, SalesId2, 0, "SR", ref dt);
                }
                else
                {

                    Program.ObjAccountDL.ReadAccountSales_DataTable(Program.oGlobal.GrpSales.ToString(), SalesId1, SalesId2, 0, "", ref dt);
                }
                if (dt.Rows.Count > 0)
                {
                    cmbSales.DisplayMember = "AM_AccName";
                    cmbSales.ValueMember = "AM_AccId";
                    cmbSales.DataSource = dt;
                }
                if (cmbtaxtype.Text == "TaxFree")
                {
                    cmbSales.SelectedValue = Program.oGlobal.GoodsReturnAcc;
                }
                else
                {
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads tax-1 accounts for the chosen sales account's tax type id, rate and VAT type.
        /// Under "TaxFree" the rows that were read are replaced by a single "---" row with id 0, so
        /// cmbTax1 always has one entry to select. This reuses the columns of the returned table,
        /// so AM_AccName and AM_AccId must be present in it. Other tax types bind only when rows
        /// are returned.
        /// </summary>
        public void Fill_CmbTax1_1(long TaxTypeId, double Per, string VatType)
        {
            try
            {
                DataTable dt = new DataTable();

                Program.ObjAccountDL.ReadTax1Acc_DataTable(TaxTypeId, Per, VatType, ref dt);
                if (cmbtaxtype.Text == "TaxFree")
                {
                    dt.Rows.Clear();
                    dt.Rows.Add();
                    dt.Rows[0]["AM_AccName"] = "---";
                    dt.Rows[0]["AM_AccId"] = "0";
                    cmbTax1.DisplayMember = "AM_AccName";
                    cmbTax1.ValueMember = "AM_AccId";
                    cmbTax1.DataSource = dt;
                }
                else
                {

                    if (dt.Rows.Count > 0)
                    {
                        cmbTax1.DisplayMember = "AM_AccName";
                        cmbTax1.ValueMember = "AM_AccId";
                        cmbTax1.DataSource = dt;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        

        /// <summary>
        /// The test runs the other way from Fill_CmbTax1_1: only "VAT" binds real tax-2 accounts.
        /// Every other tax type, "TaxFree" included, gets the single "---" row with id 0.
        /// </summary>
        public void Fill_CmbTax2_2(long TaxTypeId, string VatType)
        {
            try
            {
                DataTable dt = new DataTable();
                Program.ObjAccountDL.ReadTax2Acc_DataTable(TaxTypeId, VatType, ref dt);
                if (cmbtaxtype.Text == "VAT")
                {
                    if (dt.Rows.Count > 0)
                    {
                        cmbTax2.DisplayMember = "AM_AccName";
                        cmbTax2.ValueMember = "AM_AccId";
                        cmbTax2.DataSource = dt;
                    }
                }
                else
                {
                    dt.Rows.Clear();
                    dt.Rows.Add();
                    dt.Rows[0]["AM_AccName"] = "---";
                    dt.Rows[0]["AM_AccId"] = "0";
                    cmbTax2.DisplayMember = "AM_AccName";
                    cmbTax2.ValueMember = "AM_AccId";
                    cmbTax2.DataSource = dt;
                }
                // The first item is selected whenever rows exist. In the placeholder case there is
                // always exactly one.
                if (dt.Rows.Count > 0)
                {
                    cmbTax2.Text = cmbTax2.Items[0].ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbtaxtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            Fill_CmbInvType1();
        }

        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both combos must hold numeric selected values at this point, because they are parsed
            // as integers.
            int TAXId = int.Parse(cmbtaxtype.SelectedValue.ToString());
            int InvId = int.Parse(cmbInvType.SelectedValue.ToString());
            fill_comboSales1(TAXId, InvId);
        }

        /// <summary>
        /// Refreshes the invoice number with Get_InvNo, then takes the selected sales account's
        /// AD_TaxTypeId and AD_TaxPer to choose its tax-1 accounts. The VAT type code is "O" for
        /// "VAT" and "-" otherwise. Example: a VAT sales account with AD_TaxPer 5 leads to
        /// Fill_CmbTax1_1(id, 5, "O").
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Get_InvNo();
                DataRowView drowview = (DataRowView)cmbSales.SelectedItem;
                DataRow dr = drowview.Row;
                int PR_ID = int.Parse(dr["AD_TaxTypeId"].ToString());
                double PR = double.Parse(dr["AD_TaxPer"].ToString());
                string VT;
                if (cmbtaxtype.Text == "VAT")
                    VT = "O";
                else
                    VT = "-";
                Fill_CmbTax1_1(PR_ID, PR, VT);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes the chosen tax-1 account's id to column 4, its name to column 3 and its AD_TaxPer
        /// to column 34 of the row 14 from the grid's end; with 30 rows that is row index 16. It
        /// then loads tax-2 accounts, passing this account id as the tax type id and always using
        /// the VAT type "O".
        /// </summary>
        private void cmbTax1_SelectedIndexChanged(object sender, EventArgs e)
        {
            int Id = 0;
            DataRowView drowview = (DataRowView)cmbTax1.SelectedItem;
            DataRow dr = drowview.Row;
            Id = int.Parse(cmbTax1.SelectedValue.ToString());
            string VT;
            VT = "O";
            if (cmbTax1.Text != null && cmbTax1.Text != null)
            {
                dataGridView1[4, dataGridView1.Rows.Count - 14].Value = Id;
                dataGridView1[3, dataGridView1.Rows.Count - 14].Value = cmbTax1.Text;
                dataGridView1[34, dataGridView1.Rows.Count - 14].Value = dr["AD_TaxPer"].ToString();
            }
            Fill_CmbTax2_2(Id, VT);
        }

        /// <summary>
        /// Writes the tax-2 account the same way into the row 13 from the end, the row just below
        /// the tax-1 row.
        /// </summary>
        private void cmbTax2_SelectedIndexChanged(object sender, EventArgs e)
        {
            int Id = 0;
            DataRowView drowview = (DataRowView)cmbTax2.SelectedItem;
            DataRow dr = drowview.Row;
            Id = int.Parse(cmbTax2.SelectedValue.ToString());
            if (cmbTax2.Text != null && cmbTax2.Text != null)
            {
                dataGridView1[4, dataGridView1.Rows.Count - 13].Value = Id;
                dataGridView1[3, dataGridView1.Rows.Count - 13].Value = cmbTax2.Text;
                dataGridView1[34, dataGridView1.Rows.Count - 13].Value = dr["AD_TaxPer"].ToString();
            }
        }
        #region Sman
        /// <summary>
        /// Sets up the salesman lookup popup: it is placed relative to gbWork at 420 by 350, and it
        /// is given the company, the salesman account group and the section name it lists from.
        /// </summary>
        private void alstSalesMan_ShowList()
        {
            alstSalesMan.X_Axis = gbWork.Location.X + 580;
            alstSalesMan.Y_Axis = gbWork.Location.Y + 130;
            alstSalesMan.W_Width = 420;
            alstSalesMan.H_Height = 350;
            alstSalesMan.objCmp = Program.MyCmp2;
            alstSalesMan.GrpNo = Program.oGlobal.GrpSalesMan.ToString();
            alstSalesMan.strSectionName = "UserAccountList12";
        }

        private void alstSalesMan_SelIndexChanged()
        {
            // SelId greater than zero means a salesman was picked. The account row read for it
            // supplies the commission type and rate, and the code expects at least one row back.
            if (alstSalesMan.SelId > 0)
            {
                DataTable dt = new DataTable();
                Program.ObjAccountDL.ReadAccountNew_DataTable(alstSalesMan.SelId, ref dt);
                cmbSCommtype.Text = dt.Rows[0]["AD_CommType"].ToString();
                txtSalesManPer.Text = dt.Rows[0]["AD_CommRate"].ToString();
            }

        }
        #endregion
        /// <summary>
        /// Opens the colour and size dialog for the selected item. An item is required, and a
        /// colour is required unless the item belongs to Program.oGlobal.ItemCatalogueGroup.
        /// lstInvoiceTran is seeded with one entry that carries the txtPcs quantity in each of the
        /// five size fields. Example: txtPcs "3" gives S = M = L = XL = 2XL = 3.
        /// </summary>
        private void btnTransaction_Click(object sender, EventArgs e)
        {
            try
            {
                if (alstItem.SelId == 0)
                {
                    MessageBox.Show("Select Item");
                    alstItem.Focus();
                    return;
                }
                if (alstItem.SelGroupId != Program.oGlobal.ItemCatalogueGroup)
                {
                    if (txtColorId.Text.Trim().Length == 0)
                    {
                        MessageBox.Show("Select Color");
                        txtColor.Focus();
                        return;
                    }
                }

                ABM_6.MDI.frmColorSizewiseItemZENVATEC a = new ABM_6.MDI.frmColorSizewiseItemZENVATEC();
                // Qty is set only when txtPcs has text; text that is not a number makes
                // double.Parse throw, and the catch reports it.
                if (txtPcs.Text.ToString() != "") { a.Qty = double.Parse(txtPcs.Text.ToString()); }
                a.strColorId = txtColorId.Text.ToString();
                a.strColorS = txtColor.Text.ToString();
                a.Itemname = alstItem.SelText.ToString();
                a.ItemId = alstItem.SelId;
                a.X_Axis = groupBox2.Left + alstItem.Location.X;
                a.Y_Axis = groupBox2.Top + alstItem.Location.Y;
                a.InvType = "Invoice";
                if (lstInvoiceTran.Count == 0)
                {
                    OrderTransaction tran = new OrderTransaction();
                    tran.S__IT_S = a.Qty;
                    tran.M__IT_M = a.Qty;
                    tran.L__IT_L = a.Qty;
                    tran.XL__IT_XL = a.Qty;
                    tran.TwoXL__IT_2XL = a.Qty;
                    tran.Color__IT_Color = txtColor.Text.ToString();
                    tran.ColorIds__IT_ColorIds = a.strColorId;
                    lstInvoiceTran.Add(tran);
                }
                else
                {
                    // When entries already exist, Yes replaces them with a fresh single seeded
                    // entry; No hands the existing list to the dialog unchanged.
                    DialogResult result = MessageBox.Show("You want to update " + txtPcs.Text + " qty in All Size", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        lstInvoiceTran = new List<OrderTransaction>();
                        OrderTransaction tran = new OrderTransaction();
                        tran.S__IT_S = a.Qty;
                        tran.M__IT_M = a.Qty;
                        tran.L__IT_L = a.Qty;
                        tran.XL__IT_XL = a.Qty;
                        tran.TwoXL__IT_2XL = a.Qty;
                        tran.Color__IT_Color = txtColor.Text.ToString();
                        tran.ColorIds__IT_ColorIds = a.strColorId;
                        lstInvoiceTran.Add(tran);
                    }
                }

                // The dialog receives this list object. Unless it reports CancelFlag "T", the
                // field takes whatever list the dialog exposes afterwards, frmflag is set and
                // txtPcs shows the dialog's TotalQty.
                a.lstInvoiceTran = lstInvoiceTran;
                a.ShowDialog();
                if (a.CancelFlag != "T")
                {                    
                    lstInvoiceTran = new List<OrderTransaction>();
                    lstInvoiceTran = a.lstInvoiceTran;
                    frmflag = true;
                    if (lstInvoiceTran.Count > 0)
                    {
                        double val = a.TotalQty;
                        txtPcs.Text = val.ToString();
                    }                    
                }
                // Once size-wise entries exist, quantity comes from them, so metres are forced to
                // 0 and locked; with no entries, the metres box is opened again.
                if (lstInvoiceTran.Count > 0)
                {
                    txtmtrs.Text = "0";
                    txtmtrs.Enabled = false;
                }
                else
                {
                    txtmtrs.Enabled = true;
                    txtmtrs.Text = "0";
                    if (a.lstInvoiceTran.Count > 0)
                        txtPcs.Text = a.lstInvoiceTran[0].Pcs__IT_Pcs.ToString();
                }
                // A form shown with ShowDialog is not disposed when it closes, so it is disposed
                // here after its values have been read.
                a.Dispose();

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtmtrs_TextChanged(object sender, EventArgs e)
        {
            // Keeps the metres box from being empty. Writing "0" raises this handler again, but
            // the text is then no longer empty, so it stops there.
            if (txtmtrs.Text == "")
            {
                txtmtrs.Text = "0";
            }
        }

        private void cmbPCSMtrs_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With size-wise entries present, MTRS is refused and switched back to PCS. That
            // change runs this handler again, but it passes the check the second time.
            if (lstInvoiceTran.Count > 0)
            {
                if (cmbPCSMtrs.Text == "MTRS")
                {
                    MessageBox.Show("You Can not Select MTRS");
                    cmbPCSMtrs.Text = "PCS";
                }
            }
            else
            {
            }
        }
        #region Transport

        /// <summary>
        /// Sets up the transport lookup popup the same way as the salesman list, but placed 127
        /// rather than 580 from gbWork's left edge and given the transport account group.
        /// </summary>
        private void alstTransport_ShowList()
        {
            alstTransport.X_Axis = gbWork.Location.X + 127;
            alstTransport.Y_Axis = gbWork.Location.Y + 130;
            alstTransport.W_Width = 420;
            alstTransport.H_Height = 350;
            alstTransport.objCmp = Program.MyCmp2;
            alstTransport.GrpNo = Program.oGlobal.GrpTransport.ToString();
            alstTransport.strSectionName = "UserAccountList12";
        }

        #endregion
        /// <summary>
        /// Same key filter as CheckKeyDigit: only digits, backspace and '.' reach the text box.
        /// </summary>
        private void txtDiscDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // OemPeriod

                if (Char.IsDigit(e.KeyChar) == true || Convert.ToInt32(e.KeyChar) == 8 || Convert.ToInt32(e.KeyChar) == 46)
                {
                    e.Handled = false;
                }
                else
                    e.Handled = true;

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstcustomerNew_Leave(object sender, EventArgs e)
        {

        }

        private void alstAgent_Leave(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Toggles the tick in column 1 of a DataGridView2 row and sets that row's amount in column
        /// 11. Rows 0 to 2 and the last row are skipped. BillAmt comes from column 11 of row 1,
        /// BillBal from column 11 of row 2, the row's amount from column 20, and the running total
        /// from column 11 of the last row.
        /// </summary>
        private void DataGridView2_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                string strStatus = "F";
                if (e.RowIndex > 2)
                {
                    if (DataGridView2.Rows.Count - 1 != e.RowIndex)
                    {
                        if (e.ColumnIndex == 1)
                        {
                            // The guard is set so that the column 11 writes below run
                            // DataGridView2_CellValueChanged, which recalculates the grid and
                            // txtRecAmt.
                            blnGridChanged = true;
                            double BillAmt = 0;
                            double BillBal = 0;
                            double RecAmt = 0;
                            double RecAmt1 = 0;
                            if (DataGridView2[11, 1].Value != null && DataGridView2[11, 1].Value.ToString() != "")
                                BillAmt = double.Parse(DataGridView2[11, 1].Value.ToString());
                            if (DataGridView2[11, 2].Value != null && DataGridView2[11, 2].Value.ToString() != "")
                                BillBal = double.Parse(DataGridView2[11, 2].Value.ToString());
                            if (DataGridView2[20, e.RowIndex].Value != null && DataGridView2[20, e.RowIndex].Value.ToString() != "")
                                RecAmt = double.Parse(DataGridView2[20, e.RowIndex].Value.ToString());
                            if (DataGridView2[11, DataGridView2.Rows.Count - 1].Value != null && DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString() != "")
                                RecAmt1 = double.Parse(DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString());

                            // If the running total already exceeds the bill amount, the clicked
                            // row is unticked and zeroed. Its guard is cleared for the two writes,
                            // and the recalculation is then run once by calling the handler
                            // directly.
                            if (RecAmt1 > BillAmt)
                            {
                                blnGridChanged = false;
                                DataGridView2[11, e.RowIndex].Value = "0";
                                DataGridView2[1, e.RowIndex].Value = false;
                                blnGridChanged = true;
                                DataGridView2_CellValueChanged(sender, e);
                                return;
                            }

                            // The tick can be held as "0" or "1" or as a boolean, so both forms
                            // are tested. A tick is never added while BillBal is 0; any other
                            // string makes Convert.ToBoolean throw into the catch.
                            if (DataGridView2[1, e.RowIndex].Value.ToString() == "0")
                            {
                                if (BillBal == 0)
                                {
                                    return;
                                }

                                DataGridView2[1, e.RowIndex].Value = true;
                                strStatus = "T";
                            }
                            else
                                if (DataGridView2[1, e.RowIndex].Value.ToString() != "1" && Convert.ToBoolean(DataGridView2[1, e.RowIndex].Value.ToString()) == false)
                                {
                                    if (BillBal == 0)
                                    {
                                        return;
                                    }

                                    DataGridView2[1, e.RowIndex].Value = true;
                                    strStatus = "T";
                                }
                                else
                                {
                                    if (DataGridView2[1, e.RowIndex].Value.ToString() == "1")
                                    {
                                        DataGridView2[1, e.RowIndex].Value = false;
                                        strStatus = "F";
                                    }
                                    else
                                        if (Convert.ToBoolean(DataGridView2[1, e.RowIndex].Value.ToString()) == true)
                                        {
                                            DataGridView2[1, e.RowIndex].Value = false;
                                            strStatus = "F";
                                        }
                                }
                            // A ticked row takes the smaller of the balance and its own amount.
                            // Example: balance 500 and amount 800 give 500; balance 1000 and
                            // amount 800 give 800. An unticked row gets 0.
                            if (strStatus == "T")
                            {
                                if (BillBal >= RecAmt)
                                {
                                    DataGridView2[11, e.RowIndex].Value = RecAmt.ToString();
                                }
                                else
                                {
                                    DataGridView2[11, e.RowIndex].Value = BillBal.ToString();
                                }
                            }
                            else
                            {
                                DataGridView2[11, e.RowIndex].Value = 0;
                            }


                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The first three rows and the last row of DataGridView2 are always read-only. Elsewhere,
        /// only columns after 10 other than the last one can be edited. Column 1 is therefore
        /// read-only, and ticks change only through CellClick.
        /// </summary>
        private void DataGridView2_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell cell = DataGridView2.CurrentCell;
                int Rows = DataGridView2.Rows.Count;
                int intColumnIndex = cell.ColumnIndex;
                int intRowindex = cell.RowIndex;
                if (intRowindex == 0 || intRowindex == 1 || intRowindex == 2 || intRowindex == (Rows - 1))
                {
                    DataGridView2.ReadOnly = true;
                    return;
                }
                if (intColumnIndex > 10 && intColumnIndex != DataGridView2.Columns.Count - 1)
                    DataGridView2.ReadOnly = false;
                else
                    DataGridView2.ReadOnly = true;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void DataGridView2_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // While the guard is set, the grid is recalculated and the last row's column 11 is
                // copied into txtRecAmt, if it has a value.
                if (blnGridChanged)
                {
                    Weldano.AmiGridView.RcptPymtGridCalculate(ref DataGridView2);
                    if (DataGridView2[11, DataGridView2.Rows.Count - 1].Value != null)
                        txtRecAmt.Text = DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Each lookup's Enter handler writes a one-letter code to the program-wide
        /// Program.FormTypeFlag. The value is overwritten on every Enter, so it always reflects the
        /// control entered last.
        /// </summary>
        private void alstcustomerNew_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "C";
        }

        private void alstTransport_Enter(object sender, EventArgs e)
        {
            // Account lookups also set Program.GrpFocusId to the account group they list:
            // transport here, sales at cmbSales and the major group at alstMajor.
            Program.GrpFocusId = Program.oGlobal.GrpTransport;
            Program.FormTypeFlag = "A";
        }

        private void alstAgent_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "B";
        }

        private void alstSalesMan_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "M";
        }

        private void alstHaste_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "H";
        }

        private void alstItem_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "I";
        }

        private void cmbSales_Enter(object sender, EventArgs e)
        {
            Program.GrpFocusId = Program.oGlobal.GrpSales;
            Program.FormTypeFlag = "A";
        }

        private void alstMajor_Enter(object sender, EventArgs e)
        {
            Program.GrpFocusId = Program.oGlobal.GrpMajor;
            Program.FormTypeFlag = "A";
        }
    }
}
