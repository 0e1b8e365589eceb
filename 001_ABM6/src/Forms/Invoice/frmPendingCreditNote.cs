/*
 * Shows a grid of pending references, lets the user type an adjustment amount against each one,
 * and on Save turns the grid back into reference records in ObjreferenceMLst. The public fields
 * must be set before the form is shown, because Load reads them to fill the grid, either from
 * ObjreferenceLst or from a list saved earlier. Every fill adds a trailing total row, and each
 * later loop stops before it. Grid_Calculate checks each row's adjustment against its amount and
 * received value, and it runs again whenever the current cell moves. Save refuses a total over
 * BillAmt, rebuilds ObjreferenceMLst and closes, while Cancel only sets CancelFlag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;

namespace ABM_6.Forms.Invoice
{
    public partial class frmPendingCreditNote : Form
    {
        /// <summary>
        /// Holds the last log or error text, and every catch block and the success message in
        /// btnSave_Click reuse it.
        /// </summary>
        private string LogMessage;
        /// <summary>
        /// Source rows for a first fill: FillGV reads id, number, date, type, account, amount,
        /// received, pending and item details from each entry. It is used only when
        /// ObjreferenceMLst is empty on load.
        /// </summary>
        public List<ABM6_reference.referenceM> ObjreferenceLst = new List<ABM6_reference.referenceM>();
        /// <summary>
        /// Both input and output: if it has entries on load, Fill_grid shows them instead of
        /// ObjreferenceLst, and a successful save clears and rebuilds this same list with one entry
        /// per data row.
        /// </summary>
        public List<ABM6_reference.referenceM> ObjreferenceMLst = new List<ABM6_reference.referenceM>();
        /// <summary>
        /// Upper limit for the summed adjustments. It is shown read-only in txtBilLAmt and checked
        /// in btnSave_Click.
        /// </summary>
        public double BillAmt = 0;
        /// <summary>
        /// Sum of the accepted column-21 values over the data rows, refreshed by every
        /// Grid_Calculate run.
        /// </summary>
        public double TotalCurrentAmt = 0;
        /// <summary>
        /// Set when the form object is created, and stamped on every record Set_TransactionData
        /// builds.
        /// </summary>
        public DateTime CurrentDate = DateTime.Now;
        /// <summary>
        /// Account id written to every record Set_TransactionData builds.
        /// </summary>
        public long CustId = 0;
        /// <summary>
        /// Stays "F" unless the Cancel button is pressed, which sets "T"; Save leaves it unchanged.
        /// </summary>
        public string CancelFlag = "F";

        public frmPendingCreditNote()
        {
            InitializeComponent();
        }

        /// <summary>
        /// AddColumns must run before either fill method, because both write cells by fixed column
        /// index, from 0 to 22, and the grid layout defines those columns.
        /// </summary>
        private void frmPendingCreditNote_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                AddColumns();
                txtBilLAmt.Text = BillAmt.ToString();
                // A non-empty ObjreferenceMLst holds results of an earlier save: Fill_grid reads
                // back the OrderId and Temp* values that Set_TransactionData stored, so earlier
                // adjustments show again in column 21.
                if (ObjreferenceMLst.Count > 0)
                {
                    Fill_grid();
                }
                else
                {
                    FillGV();
                }

                // Makes Esc run btnCancel_Click, so it sets CancelFlag just as the button does.
                this.CancelButton = btnCancel;
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears both rows and columns before SetGridViewList builds the "PendingCreditNote"
        /// column set, so a repeat call starts from an empty grid. With AllowUserToAddRows off, the
        /// grid's only extra row is the total row the fill methods add.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.AllowUserToAddRows = false;
                Weldano.AmiGridView.SetGridViewList("PendingCreditNote", ref dataGridView1);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Adds one grid row per ObjreferenceLst entry, then one trailing row that
        /// Calculate_BillTotal turns into the total row. Column 22 starts at "0" and Grid_Calculate
        /// overwrites it.
        /// </summary>
        public void FillGV()
        {
            try
            {
                dataGridView1.Rows.Clear();

                for (int i = 0; i < ObjreferenceLst.Count; i++)
                {
                    dataGridView1.Rows.Add();
                    dataGridView1[0, i].Value = (i + 1);
                    dataGridView1[1, i].Value = ObjreferenceLst[i].Id__R_Id.ToString();
                    dataGridView1[2, i].Value = ObjreferenceLst[i].No__R_No.ToString();
                    dataGridView1[3, i].Value = ObjreferenceLst[i].Date__R_Date.ToShortDateString();
                    dataGridView1[4, i].Value = ObjreferenceLst[i].RefType__R_RefType.ToString();
                    dataGridView1[6, i].Value = ObjreferenceLst[i].AccId__R_AccId.ToString();
                    dataGridView1[17, i].Value = ObjreferenceLst[i].Amount__R_Amt.ToString();
                    dataGridView1[18, i].Value = ObjreferenceLst[i].TotalAmountRcvd.ToString();
                    dataGridView1[20, i].Value = ObjreferenceLst[i].AmountPending.ToString();
                    dataGridView1[22, i].Value = "0";

                    // Each pass overwrites the same cell, so column 21 ends with the amount of the
                    // last item detail; with no details it stays null and counts as zero in the
                    // totals.
                    for (int j = 0; j < ObjreferenceLst[i].ItemDetail.Count; j++)
                    {
                        dataGridView1[21, i].Value = ObjreferenceLst[i].ItemDetail[j].Amt__R_Amt;
                    }
                }
                dataGridView1.Rows.Add();
                Calculate_BillTotal();
                Grid_Calculate();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Works like FillGV, but takes the id from OrderId and the date and amounts from the Temp*
        /// fields, and fixes column 4 to "Z". Column 22 is left for Grid_Calculate to fill.
        /// </summary>
        public void Fill_grid()
        {
            try
            {
                dataGridView1.Rows.Clear();

                for (int i = 0; i < ObjreferenceMLst.Count; i++)
                {
                    dataGridView1.Rows.Add();
                    dataGridView1[0, i].Value = (i + 1);
                    dataGridView1[1, i].Value = ObjreferenceMLst[i].OrderId__R_OrderId.ToString();
                    dataGridView1[2, i].Value = ObjreferenceMLst[i].No__R_No.ToString();
                    dataGridView1[3, i].Value = ObjreferenceMLst[i].TempDate.ToShortDateString();
                    dataGridView1[4, i].Value = "Z";
                    dataGridView1[6, i].Value = ObjreferenceMLst[i].AccId__R_AccId.ToString();
                    dataGridView1[17, i].Value = ObjreferenceMLst[i].TempAmount.ToString();
                    dataGridView1[18, i].Value = ObjreferenceMLst[i].TempRcvdAmount.ToString();
                    dataGridView1[20, i].Value = ObjreferenceMLst[i].TempPendingAmount.ToString();
                    for (int j = 0; j < ObjreferenceMLst[i].ItemDetail.Count; j++)
                    {
                        dataGridView1[21, i].Value = ObjreferenceMLst[i].ItemDetail[j].Amt__R_Amt;
                    }
                }
                // This extra row becomes the total row, which is why every later loop stops one
                // row short of the end.
                dataGridView1.Rows.Add();
                Calculate_BillTotal();
                Grid_Calculate();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sums columns 17, 18, 20 and 21 over the visible rows above the last and writes the sums,
        /// with "Total" in column 2, into the last row. For example, amounts of 500 and 300 give
        /// 800 in the total row's column 17. Hidden rows are left out of the sums, but column 0
        /// numbers each row by its index, so hidden rows still take a number.
        /// </summary>
        public void Calculate_BillTotal()
        {
            try
            {
                // This count includes the total row, hence the loop to RowCnt - 1. With an empty
                // source list the total row is row 0 and every sum stays zero.
                int RowCnt = dataGridView1.Rows.Count;
                //========Local variables======
                double TotalAmount = 0;
                double RcvAmount = 0;
                double PendAmt = 0;
                double CurrAmt = 0;
                int RowsCount = 0;

                //==== For Total Calculation ======
                for (int i = 0; i < RowCnt - 1; i++)
                {
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        dataGridView1[0, i].Value = (i + 1);

                        if (dataGridView1[17, i].Value != null)
                        {
                            // double.Parse uses the current culture. A value it can't read throws
                            // into the empty catch below, which skips every later step with
                            // nothing shown or logged.
                            TotalAmount += double.Parse(dataGridView1[17, i].Value.ToString());
                        }

                        if (dataGridView1[18, i].Value != null)
                        {
                            RcvAmount += double.Parse(dataGridView1[18, i].Value.ToString());
                        }

                        if (dataGridView1[20, i].Value != null)
                        {
                            PendAmt += double.Parse(dataGridView1[20, i].Value.ToString());
                        }

                        if (dataGridView1[21, i].Value != null)
                        {
                            CurrAmt += double.Parse(dataGridView1[21, i].Value.ToString());
                        }
                        RowsCount++;
                    }
                }
                dataGridView1[17, RowCnt - 1].Value = TotalAmount.ToString();
                dataGridView1[18, RowCnt - 1].Value = RcvAmount.ToString();
                dataGridView1[20, RowCnt - 1].Value = PendAmt.ToString();
                dataGridView1[21, RowCnt - 1].Value = CurrAmt.ToString();
                dataGridView1[2, RowCnt - 1].Value = "Total";
                txtcurrentAmt.Text = CurrAmt.ToString();
                dataGridView1.AllowUserToAddRows = false;
                dataGridView1.Focus();
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
                // Moving the current cell raises CurrentCellChanged and CellEnter, so
                // Grid_Calculate runs again and the grid ends read-only, because column 1 is not
                // column 21.
                dataGridView1.CurrentCell = dataGridView1[1, 0];
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Only column 21 on a data row can be edited. ReadOnly is set on the whole grid, so the
        /// grid flips between read-only and editable as the current cell moves, and the total row
        /// stays read-only even in column 21.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int RowCount = dataGridView1.Rows.Count;
                int ColumnIndex = cell.ColumnIndex;
                int RowIndex = cell.RowIndex;

                if (ColumnIndex != 21 || RowIndex == RowCount - 1)
                {
                    dataGridView1.ReadOnly = true;
                }
                else
                {
                    dataGridView1.ReadOnly = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Because this runs on every cell move, a value typed into column 21 is checked and the
        /// totals refreshed as soon as the user leaves the cell.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                Grid_Calculate();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Walks the data rows, checks each column-21 adjustment against the row's amount and
        /// received value, and writes the remaining balance to column 22. It then puts the sum of
        /// the accepted adjustments into the total row, txtcurrentAmt and TotalCurrentAmt. Null or
        /// empty cells count as zero.
        /// </summary>
        public void Grid_Calculate()
        {
            try
            {
                // Index of the total row; the loop covers only the rows above it.
                int RowCount = dataGridView1.Rows.Count - 1;
                double Total_Amt = 0;
                
                for (int i = 0; i < RowCount; i++)
                {
                    //declare local varialble
                    double PendAmt = 0;
                    double RcvAmt = 0;
                    double TotalAmt = 0;
                    double CurrAmt = 0;
                    //cell paste to field
                    if (dataGridView1[17, i].Value != null && dataGridView1[17, i].Value.ToString() != "")
                    {
                        TotalAmt = Convert.ToDouble(dataGridView1[17, i].Value.ToString()); //Total
                    }
                    if (dataGridView1[18, i].Value != null && dataGridView1[18, i].Value.ToString() != "")
                    {
                        RcvAmt = Convert.ToDouble(dataGridView1[18, i].Value.ToString());   //Rcv
                    }
                    if (dataGridView1[20, i].Value != null && dataGridView1[20, i].Value.ToString() != "")
                    {
                        PendAmt = Convert.ToDouble(dataGridView1[20, i].Value.ToString()); //Pending
                    }
                    if (dataGridView1[21, i].Value != null && dataGridView1[21, i].Value.ToString() != "")
                    {
                        CurrAmt = Convert.ToDouble(dataGridView1[21, i].Value.ToString());
                        Total_Amt += CurrAmt;
                    }
                    //Condition
                    if (TotalAmt < (RcvAmt + CurrAmt))
                    {
                        dataGridView1[21, i].Value = "0";
                        Total_Amt -= CurrAmt;
                        CurrAmt = 0;
                    }
                    // Balance left after this adjustment: with 400 pending and 300 adjusted,
                    // column 22 shows 100. A row whose adjustment was reset shows its full pending
                    // amount.
                    dataGridView1[22, i].Value = (PendAmt - CurrAmt).ToString();
                }

                dataGridView1[21, RowCount].Value = Total_Amt.ToString();
                txtcurrentAmt.Text = Total_Amt.ToString();
                TotalCurrentAmt = Total_Amt;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // Save is refused only when the adjustments total more than the credit note
                // amount; equal is allowed. TotalCurrentAmt is worked out again from the grid
                // first.
                dataGridView1.EndEdit();
                Grid_Calculate();
                if (TotalCurrentAmt > BillAmt)
                {
                    MessageBox.Show("You Can Note Save This Record... Your Bill Amount must be greater than or equal compare to Adjust Amount", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dataGridView1.Focus();
                    return;
                }

                // The field itself is passed, so the public list the form exposes is the one that
                // gets rebuilt.
                Set_TransactionData(ObjreferenceMLst);
                // Set_TransactionData empties the list when any row fails and has already shown
                // that error. A count that differs from the number of data rows therefore keeps
                // the form open with no further message.
                if (ObjreferenceMLst.Count != dataGridView1.Rows.Count - 1)
                {
                    dataGridView1.Focus();
                    return;
                }
                LogMessage = "Record Saved Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                // Closing leaves ObjreferenceMLst filled and CancelFlag at the value it had, for
                // whatever reads them after the form.
                this.Close();
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the caller-visible list from the grid: clears it first, then adds one entry per
        /// data row, skipping the trailing total row. If a row fails to parse, the catch empties the
        /// list.
        /// </summary>
        public void Set_TransactionData(List<ABM6_reference.referenceM> ObjreferenceMLst)
        {
            // The parameter has the same name as the field; btnSave_Click passes the field, so
            // both refer to one list.
            try
            {
                ObjreferenceMLst.Clear();
                int RowCounter = dataGridView1.Rows.Count;
                for (int i = 0; i < RowCounter - 1; i++)
                {
                    ABM6_reference.referenceM ObjreferenceM = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);
                    ABM6_reference.referenceT ObjreferenceT = new ABM6_reference.referenceT(Program.MyCmp2, Program.oGlobal);

                    ObjreferenceM.Type__R_Type = "RCPT";
                    // Columns 1, 2 and 3 are read with no null check, so each data row must have
                    // them filled, as both fill methods do; otherwise the exception empties the
                    // list.
                    ObjreferenceM.No__R_No = dataGridView1[2, i].Value.ToString();
                    // Column 1 feeds OrderId and RecId here and SrNo in the detail line, and
                    // Fill_grid reads OrderId back into column 1 when the form is reopened.
                    ObjreferenceM.OrderId__R_OrderId = Convert.ToInt32(dataGridView1[1, i].Value.ToString());
                    ObjreferenceM.RefType__R_RefType = "I";
                    ObjreferenceM.MacId__R_MacId = Program.oGlobal.MacId;
                    ObjreferenceM.RecId__R_RecId = Convert.ToInt32(dataGridView1[1, i].Value.ToString());
                    ObjreferenceM.UserId__R_UserId = Program.UserId;
                    ObjreferenceM.Year__R_Year = Program.CurrentYear;
                    ObjreferenceM.InvoiceNo = dataGridView1[2, i].Value.ToString();
                    // Keeps only the date part, dropping the time.
                    ObjreferenceM.Date__R_Date = CurrentDate.Date;
                    ObjreferenceM.AccId__R_AccId = CustId;
                    if (dataGridView1[21, i].Value != null && dataGridView1[21, i].Value.ToString() != "")
                    {
                        ObjreferenceM.Amount__R_Amt = Convert.ToDouble(dataGridView1[21, i].Value.ToString());
                    }
                    // Uses Amount__R_Amt as set just above; when column 21 is empty, the new
                    // object keeps whatever amount it started with.
                    ObjreferenceM.AmtInWords__R_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjreferenceM.Amount__R_Amt,"");         
                    ObjreferenceM.Sign__R_Sign = 'D';

                    // Received plus this adjustment, compared below with the row amount to choose
                    // Clear__R_Clear. Without a received value it stays the adjustment alone.
                    double CurrAmt = ObjreferenceM.Amount__R_Amt;

                    if (dataGridView1[18, i].Value != null && dataGridView1[18, i].Value.ToString() != "")
                    {
                        if (dataGridView1[21, i].Value != null && dataGridView1[21, i].Value.ToString() != "")
                        {
                            CurrAmt = Convert.ToDouble(dataGridView1[21, i].Value.ToString()) + Convert.ToDouble(dataGridView1[18, i].Value.ToString());
                        }
                    }

                    // Compared as decimals, so float rounding in the sum is ignored. An invoice is
                    // marked cleared only when the grid total equals the amount already received plus
                    // this adjustment; for example, 1000 with 600 received and 400 adjusted gives "T",
                    // while 399.5 gives "F".
                    if (Convert.ToDecimal(Convert.ToDouble(dataGridView1[17, i].Value.ToString())) == Convert.ToDecimal(CurrAmt) )
                    {
                        ObjreferenceM.Clear__R_Clear = "T";
                    }
                    else
                    {
                        ObjreferenceM.Clear__R_Clear = "F";
                    }

                    // Parses the short date string the fill methods wrote, using the current
                    // culture, so the value round-trips only while the culture stays the same.
                    ObjreferenceM.TempDate = Convert.ToDateTime(dataGridView1[3, i].Value.ToString());
                    // These Temp* values are the ones Fill_grid reads if the form is reopened with
                    // this list.
                    if (dataGridView1[17, i].Value != null && dataGridView1[17, i].Value.ToString() != "")
                    {
                        ObjreferenceM.TempAmount = Convert.ToDouble(dataGridView1[17, i].Value.ToString());
                    }
                    if (dataGridView1[18, i].Value != null && dataGridView1[18, i].Value.ToString() != "")
                    {
                        ObjreferenceM.TempRcvdAmount = Convert.ToDouble(dataGridView1[18, i].Value.ToString());
                    }
                    if (dataGridView1[20, i].Value != null && dataGridView1[20, i].Value.ToString() != "")
                    {
                        ObjreferenceM.TempPendingAmount = Convert.ToDouble(dataGridView1[20, i].Value.ToString());
                    }
                    if (dataGridView1[21, i].Value != null && dataGridView1[21, i].Value.ToString() != "")
                    {
                        ObjreferenceM.TempCurrentAmount = Convert.ToDouble(dataGridView1[21, i].Value.ToString());
                    }
           
                    // Adds at most one detail line. An exception inside it is reported there, and
                    // the row is still added below without a detail line.
                    Set_reference_transactionData(ref ObjreferenceM, i);
                    ObjreferenceMLst.Add(ObjreferenceM);
                }
            }
            catch (Exception ex)
            {
                ObjreferenceMLst.Clear();
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Adds one detail line to ObjreferenceM.ItemDetail only when column 21 holds a non-empty
        /// value other than "0", so a row with no adjustment gets none. The line carries the
        /// column-1 id as SrNo, the adjustment amount, and the account from
        /// Program.oGlobal.GoodsReturnAcc.
        /// </summary>
        public void Set_reference_transactionData(ref ABM6_reference.referenceM ObjreferenceM, int i)
        {
            try
            {
                if (dataGridView1[21, i].Value != null && dataGridView1[21, i].Value.ToString() != "0" && dataGridView1[21, i].Value.ToString() != "")
                {
                    ABM6_reference.referenceT ObjreferenceT = new ABM6_reference.referenceT(Program.MyCmp2, Program.oGlobal);

                    ObjreferenceT.Type__R_Type = "RCPT";
                    ObjreferenceT.RefType__R_RefType = "I";
                    ObjreferenceT.SrNo__R_SrNo = Convert.ToInt32(dataGridView1[1, i].Value.ToString());
                    ObjreferenceT.AccId__R_AccId = int.Parse(Program.oGlobal.GoodsReturnAcc.ToString());
                    if (dataGridView1[21, i].Value != null)
                    {
                        ObjreferenceT.Amt__R_Amt = Convert.ToDouble(dataGridView1[21, i].Value.ToString());
                    }
                    else
                    {
                        ObjreferenceT.Amt__R_Amt = 0;
                    }
                    ObjreferenceT.Sign__R_Sign = "D";
                    ObjreferenceM.ItemDetail.Add(ObjreferenceT);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Closes without touching ObjreferenceMLst, so the list keeps what it held on load;
        /// CancelFlag "T" is what tells this exit apart from Save.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                CancelFlag = "T";
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
