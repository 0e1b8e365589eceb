/*
 * Lists entries for the account in CustId in the upper grid and lets the user share a chosen
 * entry's amount across that account's pending bills in the lower grid, then saves the result.
 * Load lays out and fills the list. Double-clicking a row stores its id, number, date and bill
 * amount in fields, writes the amount into txtTotal and rebuilds the bill grid through
 * Fill_PendingBill_Edit and Set_DataGridView. Ticking a bill fills its amount cell, and the
 * blnGridChanged flag decides whether each cell edit re-runs the grid totals and refreshes
 * txtRecAmt. Save turns each bill row with a positive amount into a referenceM with referenceT
 * lines, passes the list to PurchaseDL and reloads the grid.
 */
using Weldano;
using ABM6_reference;
using ABM6_Invoice.DataLayer;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace ABM_6.Forms.Voucher
{
    public partial class frmPendingPR : Form
    {
        #region Veriable
        /// <summary>
        /// Data layer shared by the list query in FillGV and the save in btnSave_Click.
        /// </summary>
        PurchaseDL ObjPurchaseDL = new PurchaseDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Table bound to dataGridView1. FillGV replaces it with a new instance on every refresh
        /// instead of clearing it.
        /// </summary>
        DataTable dt = new DataTable();
        private string LogMessage;
        #endregion
        /// <summary>
        /// Account whose entries and pending bills are loaded. It is public and starts at 0, and
        /// Fill_PendingBill_Edit does nothing while it is not positive.
        /// </summary>
        public long CustId = 0;
        /// <summary>
        /// Gate for DataGridView2_CellValueChanged. While false, cell writes skip the grid
        /// recalculation, so batches of edits can be made and the totals run once afterwards.
        /// </summary>
        private bool blnGridChanged = false;
        /// <summary>
        /// EditId, RecId, SrNo and dtpdate hold the row last double-clicked in dataGridView1. They
        /// feed the pending-bill query, the save call and every referenceM built in
        /// Set_TransactionData.
        /// </summary>
        long EditId = 0;
        int RecId = 0;
        string SrNo = "";
        DateTime dtpdate = DateTime.Now;
        /// <summary>
        /// Filled by Set_TransactionData and cleared at its start, so each save sends only the rows
        /// gathered for that save.
        /// </summary>
        List<referenceM> ObjreferenceMLst = new List<referenceM>();

        public frmPendingPR()
        {
            InitializeComponent();
        }

        #region Form Event And Function
        /// <summary>
        /// Must run before FillGV. It lays out dataGridView1's columns from the "PendingPRList"
        /// definition, and because AutoGenerateColumns is false, binding the DataTable shows only
        /// those columns.
        /// </summary>
        public void AddColumn()
        {
            try
            {
                this.dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("PendingPRList", ref dataGridView1, "T");
                dataGridView1.AllowUserToDeleteRows = false;
                dataGridView1.AutoGenerateColumns = false;
                // With adding allowed, the grid always ends in an empty new-record row. FillGV
                // styles that last row, and a double-click on it finds a null IM_Id.
                dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception ex)
            {
                // Every handler reports errors the same way: the form name, the method name, the
                // exception message and its source are shown to the user and written to the
                // exception log, and the form stays open.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Order matters: columns must exist before FillGV binds data. The bill group box stays
        /// disabled until a list row is double-clicked.
        /// </summary>
        private void frmPendingPR_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                AddColumn();
                FillGV();
                groupBox1.Enabled = false;
                this.CancelButton = btnCancel;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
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

        /// <summary>
        /// Reloads the list for CustId. The third argument passes the "Show All GR" check box, so
        /// toggling it widens or narrows the query. The last grid row is then painted with
        /// Program's last-row colours.
        /// </summary>
        public void FillGV()
        {
            try
            {
                dt = new DataTable();
                ObjPurchaseDL.ReadAll_PurchaseReturnList_Datatable_Payment(ref dt, CustId,chkSelectAll.Checked);
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                dataGridView1.Focus();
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
        /// Enter closes the form only when the current row has a value in column 1, so pressing
        /// Enter on the empty new-record row does nothing. With no current row, dr is null and the
        /// exception goes to the catch.
        /// </summary>
        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    DataGridViewRow dr = new DataGridViewRow();
                    dr = dataGridView1.CurrentRow;
                    int RIndex = dr.Index;

                    if (dataGridView1[1, RIndex].Value != null)
                    {
                        this.Close();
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
        /// KeyPreview is on, so the form sees Escape before child controls. The handler only
        /// re-assigns btnCancel as the CancelButton, which Load already did.
        /// </summary>
        private void frmPendingPR_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Escape)
                {
                    this.CancelButton = btnCancel;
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
        /// Loads the selected entry for allocation. txtTotal is set before Fill_PendingBill_Edit
        /// because that method copies txtTotal into row 1 of the bill grid. Setting txtTotal also
        /// fires txtTotal_TextChanged against whatever DataGridView2 held before the rebuild.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                int RIndex = dr.Index;

                // A null IM_Id, as on the new-record row, leaves the bill group disabled and the
                // fields from any earlier selection unchanged.
                if (dataGridView1["IM_Id", RIndex].Value != null)
                {
                    EditId = Convert.ToInt64(dataGridView1["IM_Id", RIndex].Value.ToString());
                    RecId = Convert.ToInt32(dataGridView1["IM_RecId", RIndex].Value.ToString());
                    SrNo = dataGridView1["IM_InvoiceNo", RIndex].Value.ToString();
                    dtpdate = Convert.ToDateTime(dataGridView1["IM_Date", RIndex].Value.ToString());
                    txtTotal.Text = dataGridView1["IM_BillAmt", RIndex].Value.ToString();
                    // The group is enabled even when CustId is 0 and the bill grid was not
                    // rebuilt.
                    Fill_PendingBill_Edit(EditId);
                    groupBox1.Enabled = true;
                }
                else
                {
                    groupBox1.Enabled = false;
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

        /// <summary>
        /// Handles clicks on the check box column (column 1) of bill rows only. Rows 0–2 are the
        /// hidden row and the "Total On A/c." and "On A/c." rows, and the final row holds totals.
        /// The click toggles the tick and sets the row's amount in column 11.
        /// </summary>
        private void DataGridView2_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                String blnCheck = "F";
                // Row 3 also passes this test, although Set_DataGridView labels it "Total". When
                // the layout has exactly four rows, inserted bills push that label row to the end.
                if (e.RowIndex > 2 && DataGridView2.Rows.Count - 1 != e.RowIndex)
                {
                    if (e.ColumnIndex == 1)
                    {
                        blnGridChanged = true;
                        double BillAmount = 0;
                        double RecAmount = 0;
                        double BalAmount = 0;
                        double GalcAmt = 0;
                        // Column 11 gives the amounts used below. Row 1 is the balance
                        // (BalAmount), row 2 is the amount still free (RecAmount) and the last row
                        // is the allocated total (GalcAmt). The bill's own amount comes from
                        // column 20. Empty cells count as 0.
                        if (DataGridView2[11, 1].Value != null && DataGridView2[11, 1].Value.ToString() != "")
                        {
                            BalAmount = double.Parse(DataGridView2[11, 1].Value.ToString());
                        }
                        if (DataGridView2[11, 2].Value != null && DataGridView2[11, 2].Value.ToString() != "")
                        {
                            RecAmount = double.Parse(DataGridView2[11, 2].Value.ToString());
                        }
                        if (DataGridView2[20, e.RowIndex].Value != null && DataGridView2[20, e.RowIndex].Value.ToString() != "")
                        {
                            BillAmount = double.Parse(DataGridView2[20, e.RowIndex].Value.ToString());
                        }
                        if (DataGridView2[11, DataGridView2.Rows.Count - 1].Value != null && DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString() != "")
                        {
                            GalcAmt = double.Parse(DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString());
                        }

                        // When the total already exceeds the balance, the clicked row is zeroed
                        // and unticked with recalculation paused, then the totals are re-run once
                        // by calling the change handler directly.
                        if (GalcAmt > BalAmount)
                        {
                            blnGridChanged = false;
                            DataGridView2[11, e.RowIndex].Value = "0";
                            DataGridView2[1, e.RowIndex].Value = false;
                            blnGridChanged = true;
                            DataGridView2_CellValueChanged(sender, e);
                            return;
                        }

                        // Column 1 may hold "0"/"1" or false/true. Both unticked forms tick the
                        // row only when some amount is still free, and otherwise return with no
                        // change. Both ticked forms untick it.
                        if (DataGridView2[1, e.RowIndex].Value.ToString() == "0")
                        {
                            if (RecAmount != 0)
                            {
                                DataGridView2[1, e.RowIndex].Value = true;
                                blnCheck = "T";
                            }
                            else
                            {
                                return;
                            }
                        }
                        else if (!Convert.ToBoolean(DataGridView2[1, e.RowIndex].Value.ToString()))
                        {
                            if (RecAmount != 0)
                            {
                                DataGridView2[1, e.RowIndex].Value = true;
                                blnCheck = "T";
                            }
                            else
                            {
                                return;
                            }
                        }
                        else
                        {
                            if (DataGridView2[1, e.RowIndex].Value.ToString() == "1")
                            {
                                DataGridView2[1, e.RowIndex].Value = false;
                                blnCheck = "F";
                            }
                            else if (Convert.ToBoolean(DataGridView2[1, e.RowIndex].Value.ToString()))
                            {
                                DataGridView2[1, e.RowIndex].Value = false;
                                blnCheck = "F";
                            }
                        }
                        // A ticked row takes the smaller of the bill amount and the free amount.
                        // With 500 free and a bill of 800 it gets 500; with 1000 free it gets the
                        // full 800. Unticking writes 0. Each write fires CellValueChanged, which
                        // re-runs the totals.
                        if (blnCheck == "T")
                        {
                            if (RecAmount >= BillAmount)
                            {
                                DataGridView2[11, e.RowIndex].Value = BillAmount.ToString();
                            }
                            else
                            {
                                DataGridView2[11, e.RowIndex].Value = RecAmount.ToString();
                            }
                        }
                        else
                        {
                            DataGridView2[11, e.RowIndex].Value = 0;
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

        /// <summary>
        /// Sets edit rights as the cursor moves. The first three rows and the final row are
        /// read-only. Other rows are editable only between column 11 and the second-to-last column,
        /// so the last column can never be edited.
        /// </summary>
        private void DataGridView2_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell currentCell = DataGridView2.CurrentCell;
                int GVRowCount = DataGridView2.Rows.Count;
                int ColumnIndex = currentCell.ColumnIndex;
                int RowIndex = currentCell.RowIndex;
                if (RowIndex == 0 || RowIndex == 1 || RowIndex == 2 || RowIndex == GVRowCount - 1)
                {
                    DataGridView2.ReadOnly = true;
                }
                else
                {
                    if (ColumnIndex > 10 && ColumnIndex < DataGridView2.Columns.Count - 1)
                    {
                        DataGridView2.ReadOnly = false;
                        return;
                    }
                    else
                    {
                        DataGridView2.ReadOnly = true;
                        return;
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
        /// Runs after every cell change while blnGridChanged is true. It has AmiGridView
        /// recalculate the whole grid and shows the last row's column 11 total in txtRecAmt.
        /// </summary>
        private void DataGridView2_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    AmiGridView.RcptPymtGridCalculate(ref DataGridView2);
                    if (DataGridView2[11, DataGridView2.Rows.Count - 1].Value != null)
                    {
                        txtRecAmt.Text = DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString();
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
        /// Pushes a new total into the balance and free-amount cells (column 11 of rows 1 and 2).
        /// Empty text counts as 0, and non-numeric text throws into the catch.
        /// </summary>
        private void txtTotal_TextChanged(object sender, EventArgs e)
        {
            try
            {
                double amt = 0;
                if (txtTotal.Text != null && txtTotal.Text.ToString() != "")
                {
                    amt = Convert.ToDouble(txtTotal.Text.ToString());
                }
                double recamt = 0;
                if (txtRecAmt.Text != null && txtRecAmt.Text.ToString() != "")
                {
                    recamt = Convert.ToDouble(txtRecAmt.Text.ToString());
                }
                // When more is already allocated than the new total, rows marked "I" in column 0
                // are zeroed and unticked with recalculation off. Turning it back on before the
                // row 1 and 2 writes makes those two writes recalculate the grid.
                if (recamt > amt)
                {
                    if (recamt > 0)
                    {
                        if (DataGridView2.Rows.Count > 1)
                        {
                            blnGridChanged = false;
                            // The loop skips row 0 and the final totals row.
                            for (int ii = 1; ii < DataGridView2.Rows.Count - 1; ii++)
                            {
                                if (DataGridView2[0, ii].Value.ToString() == "I")
                                {
                                    if (DataGridView2[11, ii].Value != null && DataGridView2[11, ii].Value.ToString() != "")
                                    {
                                        DataGridView2[11, ii].Value = "0";
                                        DataGridView2[1, ii].Value = false;
                                    }
                                }
                            }
                            blnGridChanged = true;
                            DataGridView2[11, 1].Value = amt.ToString();
                            DataGridView2[11, 2].Value = amt.ToString();
                        }
                    }
                }
                else
                {
                    if (DataGridView2.Rows.Count > 1)
                    {
                        DataGridView2[11, 1].Value = amt.ToString();
                        DataGridView2[11, 2].Value = amt.ToString();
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

        #region Mathod For Transaction Data

        /// <summary>
        /// Builds ObjreferenceMLst from the bill grid. Starting at row 3 skips the hidden, balance
        /// and free-amount rows, and the final row is excluded. Only rows marked "P" whose column
        /// 11 amount is above 0 become records.
        /// </summary>
        public void Set_TransactionData()
        {
            try
            {
                ObjreferenceMLst.Clear();
                int TotalRow = DataGridView2.Rows.Count, ROWIndex = 0;
                int rindex = 3;//include OA 



                for (ROWIndex = rindex; ROWIndex < TotalRow - 1; ROWIndex++)
                {
                    if (DataGridView2[0, ROWIndex].Value.ToString() == "P")
                    {
                        double PaidAmt = 0;
                        if (DataGridView2[11, ROWIndex].Value != null && DataGridView2[11, ROWIndex].Value.ToString() != "")
                        {
                            PaidAmt = Convert.ToDouble(DataGridView2[11, ROWIndex].Value.ToString());
                        }
                        if (PaidAmt > 0)
                        {
                            referenceM ObjreferenceM = new referenceM(Program.MyCmp2, Program.oGlobal);
                            referenceT Objreferenceitem = new referenceT(Program.MyCmp2, Program.oGlobal);

                            ObjreferenceM.Type__R_Type = "PR";
                            ObjreferenceM.RefId__R_RefId = Convert.ToInt64(DataGridView2[2, ROWIndex].Value.ToString());
                            ObjreferenceM.RefType__R_RefType = DataGridView2[3, ROWIndex].Value.ToString();
                            ObjreferenceM.MacId__R_MacId = Program.oGlobal.MacId;
                            // RecId numbers bill rows from 1, because grid row 3 maps to 1.
                            ObjreferenceM.RecId__R_RecId = ROWIndex - 2;
                            ObjreferenceM.UserId__R_UserId = Program.UserId;
                            ObjreferenceM.Year__R_Year = Program.CurrentYear;
                            ObjreferenceM.InvoiceNo = DataGridView2[4, ROWIndex].Value.ToString();
                            ObjreferenceM.No__R_No = SrNo;
                            // Formatting to a day-month-year string and parsing it back drops the
                            // time of day from the stored date.
                            ObjreferenceM.Date__R_Date = DateTime.Parse(dtpdate.ToString("dd/MM/yyyy"));
                            ObjreferenceM.AccId__R_AccId = CustId;
                            // The record amount is taken from column 19, not from the column 11
                            // amount that decides whether the row is included.
                            ObjreferenceM.Amount__R_Amt = Convert.ToDouble(DataGridView2[19, ROWIndex].Value.ToString());
                            ObjreferenceM.AmtInWords__R_AmtInWords = AmiGridView.CurrencyToWord(ObjreferenceM.Amount__R_Amt, "");
                            ObjreferenceM.Sign__R_Sign = 'D';
                            ObjreferenceM.Flag__R_Flag = "PR";
                            // The bill is marked cleared ("T") when its amount in column 8 equals
                            // the earlier received amount in column 9 plus column 19. A bill of
                            // 1000 with 600 received and 400 now gives 1000, so it is cleared. If
                            // either cell is empty, RecAmount stays 0, which matches only a zero
                            // bill.
                            double RecAmount = 0;
                            if (DataGridView2[9, ROWIndex].Value != null && DataGridView2[9, ROWIndex].Value.ToString() != "")
                            {
                                if (DataGridView2[19, ROWIndex].Value != null && DataGridView2[19, ROWIndex].Value.ToString() != "")
                                {
                                    RecAmount = Convert.ToDouble(DataGridView2[9, ROWIndex].Value.ToString()) + Convert.ToDouble(DataGridView2[19, ROWIndex].Value.ToString());
                                }
                            }
                            if (DataGridView2[8, ROWIndex].Value != null && DataGridView2[19, ROWIndex].Value != null)
                            {
                                if (Convert.ToDouble(DataGridView2[8, ROWIndex].Value.ToString()) == RecAmount)
                                {
                                    ObjreferenceM.Clear__R_Clear = "T";
                                }
                                else
                                {
                                    ObjreferenceM.Clear__R_Clear = "F";
                                }
                            }
                            else
                            {
                                ObjreferenceM.Clear__R_Clear = "F";
                            }
                            // Adds one line item per non-empty amount column before the record is
                            // added to the list.
                            Set_reference_transactionData(ref ObjreferenceM, ROWIndex);
                            ObjreferenceMLst.Add(ObjreferenceM);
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

        /// <summary>
        /// Creates one referenceT for each of columns 11 to 18 in row i whose text is neither empty
        /// nor exactly "0". The item's SrNo is the column index minus 10, so column 11 gives 1 and
        /// column 18 gives 8. Every item is booked to Program.oGlobal.cashAcc with sign "D".
        /// </summary>
        public void Set_reference_transactionData(ref referenceM ObjreferenceM, int i)
        {
            try
            {
                for (int iGrid = 11; iGrid <= 18; iGrid++)
                {
                    if (DataGridView2[iGrid, i].Value != null && DataGridView2[iGrid, i].Value.ToString() != "0" && DataGridView2[iGrid, i].Value.ToString() != "")
                    {
                        referenceT Objreferenceitem = new referenceT(Program.MyCmp2, Program.oGlobal);

                        Objreferenceitem.Type__R_Type = "PR";
                        Objreferenceitem.RefId__R_RefId = Convert.ToInt64(DataGridView2[2, i].Value.ToString());
                        Objreferenceitem.RefType__R_RefType = DataGridView2[3, i].Value.ToString();
                        Objreferenceitem.SrNo__R_SrNo = iGrid - 10;

                        Objreferenceitem.AccId__R_AccId = int.Parse(Program.oGlobal.cashAcc.ToString());
                        Objreferenceitem.Flag__R_Flag = "PR";
                        if (DataGridView2[iGrid, i].Value != null) Objreferenceitem.Amt__R_Amt = Convert.ToDouble(DataGridView2[iGrid, i].Value.ToString());
                        else Objreferenceitem.Amt__R_Amt = 0;
                        Objreferenceitem.Sign__R_Sign = "D";
                        ObjreferenceM.ItemDetail.Add(Objreferenceitem);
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

        /// <summary>
        /// Saves the allocation for EditId and RecId with the "New" mode string. The success
        /// message appears only when the returned id is 1. The reload afterwards runs whatever the
        /// result and uses whichever list row is current at that moment.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            Set_TransactionData();
            long lngPRID = ObjPurchaseDL.Save_PurchaseReturn_Payment(EditId, RecId, "New", ObjreferenceMLst);
            if (lngPRID == 1)
            {
                MessageBox.Show("Save Successfully");
            }
            dataGridView1_DoubleClick(sender, e);
        }
        /// <summary>
        /// Rebuilds the bill grid with the pending records for CustId and entry Id. Does nothing
        /// when CustId is not positive. Set_DataGridView turns recalculation on, so each cell
        /// written below also re-runs the grid totals.
        /// </summary>
        public void Fill_PendingBill_Edit(long Id)
        {
            try
            {
                if (CustId > 0)
                {
                    List<referenceM> ArrListrefD = new List<referenceM>();
                    referenceM Objref = new referenceM(Program.MyCmp2, Program.oGlobal);
                    ArrListrefD = Objref.Read_Pending_references_RCPTPYMT_Edit_July_18(CustId, "P", Id, "", "PR");
                    int Reccnt = ArrListrefD.Count;
                    Set_DataGridView();
                    // Row 1 starts as the entry's total, from txtTotal set by the double-click, or
                    // 0 when txtTotal is empty.
                    if (txtTotal.Text.Length > 0) DataGridView2[11, 1].Value = double.Parse(txtTotal.Text);
                    else DataGridView2[11, 1].Value = 0;
                    for (int i = 0; i < Reccnt; i++)
                    {
                        // Each record is inserted just above the current last row, so the totals
                        // row stays at the bottom and bills keep their query order.
                        int ind = DataGridView2.Rows.Count - 1;
                        DataGridView2.Rows.Insert(ind, 1);

                        DataGridView2[0, ind].Value = "P";
                        DataGridViewCheckBoxCell dgclnChk = new DataGridViewCheckBoxCell();
                        // Column 1 becomes a check box cell in each bill row, which
                        // DataGridView2_CellClick toggles.
                        DataGridView2.Rows[ind].Cells[1] = dgclnChk;
                        DataGridView2[1, ind].Value = false;
                        DataGridView2[2, ind].Value = ArrListrefD[i].Id__R_Id;
                        DataGridView2[3, ind].Value = ArrListrefD[i].Type__R_Type;
                        DataGridView2[4, ind].Value = ArrListrefD[i].No__R_No;
                        DataGridView2[5, ind].Value = "";
                        DataGridView2[6, ind].Value = ArrListrefD[i].Date__R_Date.ToShortDateString();
                        DataGridView2[7, ind].Value = "";
                        DataGridView2[8, ind].Value = ArrListrefD[i].Amount__R_Amt;
                        DataGridView2[9, ind].Value = ArrListrefD[i].TotalAmountRcvd;
                        DataGridView2[10, ind].Value = ArrListrefD[i].AmountPending; //Pending AMt
                        DataGridView2.Rows[ind].DefaultCellStyle.BackColor = Color.Pink;
                        // Any stored item marks the row as ticked. With several items, column 11
                        // ends up holding the amount of the last item only.
                        for (int j = 0; j < ArrListrefD[i].ItemDetail.Count; j++)
                        {
                            DataGridView2[11, ind].Value = ArrListrefD[i].ItemDetail[j].Amt__R_Amt;
                            DataGridView2[1, ind].Value = true;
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

        /// <summary>
        /// Rebuilds DataGridView2 from the "selesReturnBillNew" layout. Adding rows by hand is
        /// turned off, rows 1–3 are labelled, the top row is hidden, and recalculation is enabled
        /// for later edits.
        /// </summary>
        public void Set_DataGridView()
        {
            try
            {

                DataGridView2.Rows.Clear();
                DataGridView2.Columns.Clear();
                DataGridView2.AllowUserToAddRows = false;
                AmiGridView.SetGridViewRcptPymt("selesReturnBillNew", ref DataGridView2);
                DataGridView2.Rows[0].Visible = true;
                DataGridView2[0, 0].Value = 0;
                DataGridView2[1, 0].Value = "";
                DataGridView2[0, 1].Value = 0;
                DataGridView2[4, 1].Value = "Total On A/c.";
                DataGridView2[0, 2].Value = 0;
                DataGridView2[4, 2].Value = "On A/c.";
                DataGridView2[0, 3].Value = 0;
                DataGridView2[4, 3].Value = "Total";
                DataGridView2.Rows[0].Visible = false;
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Re-queries the list with the new check box state; the bill grid is left as it is.
        /// </summary>
        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            FillGV();
        }
    }
}
