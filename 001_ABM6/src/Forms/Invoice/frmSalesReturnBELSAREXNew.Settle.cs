/*
 * Builds and drives the settlement grid of a sales-return form, in which rows marked "I" in column
 * 0 carry an amount to adjust in column 11 and up to seven more amounts in columns 12 to 18.
 * Set_DataGridView lays out the grid and seeds the label rows at indexes 1 to 3. Ticking column 1,
 * editing cells and changing txtTotal then reshape the amounts; each change is recalculated
 * through RcptPymtGridCalculate while blnGridChanged is true, and the last row's column 11 is
 * copied to txtRecAmt. Set_TransactionData finally turns each row with a positive column 11 into a
 * referenceM, with referenceT lines, in ObjreferenceMLst. The grid methods catch their own
 * exceptions, show the message and write it to the exception log.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnBELSAREXNew : Form
    {
        public void Set_TransactionData()
        {
            try
            {
                // The list is rebuilt on every call; if an exception stops the loop, it keeps only
                // the rows added before the failure.
                ObjreferenceMLst.Clear();

                // Starts at index 3, past the label rows, and stops before the last row, which is
                // the row CellValueChanged copies into txtRecAmt.
                for (int i = 3; i < DataGridView2.Rows.Count - 1; i++)
                {
                    // Only rows marked "I" become references; the seeded rows hold 0 here and are
                    // skipped. A null column 0 throws and ends the whole loop through the catch.
                    if (DataGridView2[0, i].Value.ToString() == "I")
                    {
                        double Amt = 0;
                        if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                        {
                            Amt = Convert.ToDouble(DataGridView2[11, i].Value.ToString());
                        }
                        // Rows with a blank, zero or negative column 11 produce nothing.
                        if (Amt > 0)
                        {
                            ABM6_reference.referenceM ObjreferenceM = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);
                            ABM6_reference.referenceT ObjreferenceT = new ABM6_reference.referenceT(Program.MyCmp2, Program.oGlobal);

                            ObjreferenceM.Type__R_Type = "SR";
                            ObjreferenceM.RefId__R_RefId = Convert.ToInt64(DataGridView2[2, i].Value.ToString());
                            ObjreferenceM.RefType__R_RefType = DataGridView2[3, i].Value.ToString();
                            ObjreferenceM.MacId__R_MacId = Program.oGlobal.MacId;
                            // RecId counts from the loop start, so grid row 3 gives 1 and row 7
                            // gives 5.
                            ObjreferenceM.RecId__R_RecId = i - 2;
                            ObjreferenceM.UserId__R_UserId = Program.UserId;
                            ObjreferenceM.Year__R_Year = Program.CurrentYear;
                            ObjreferenceM.InvoiceNo = DataGridView2[4, i].Value.ToString();
                            // Only the date part of the picker value is kept.
                            ObjreferenceM.Date__R_Date = dtpDate.Value.Date;
                            ObjreferenceM.AccId__R_AccId = (long)alstCustomer.SelId;
                            if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                            {
                                ObjreferenceM.Amount__R_Amt = Convert.ToDouble(DataGridView2[11, i].Value.ToString());
                            }

                            // The words are built from the amount just assigned, so this must stay
                            // after that assignment.
                            ObjreferenceM.AmtInWords__R_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjreferenceM.Amount__R_Amt, "");
                            ObjreferenceM.Sign__R_Sign = 'D';
                            ObjreferenceM.Flag__R_Flag = "SR";


                            //Clear for pend_grid
                            double AdjAmt = 0;
                            // AdjAmt stays 0 unless column 11 holds text, and a blank column 9
                            // counts as 0; for example 400 in column 9 plus 600 in column 11
                            // gives 1000.
                            if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                            {
                                AdjAmt = Convert.ToDouble(DataGridView2[11, i].Value.ToString());
                                if (DataGridView2[9, i].Value != null && DataGridView2[9, i].Value.ToString() != "")
                                {
                                    AdjAmt += Convert.ToDouble(DataGridView2[9, i].Value.ToString());
                                }
                            }
                            // Clear becomes "T" only when column 8 exactly equals AdjAmt; for
                            // example 1000 against 400 plus 600 gives "T", while 1000 against 400
                            // plus 500 gives "F". A null column 8 gives "F", and the comparison is
                            // an exact test on doubles.
                            if (DataGridView2[8, i].Value != null && DataGridView2[11, i].Value != null)
                            {
                                if (Convert.ToDouble(DataGridView2[8, i].Value.ToString()) == AdjAmt)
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

                            // The detail lines are added to the same master object before it is
                            // stored in the list.
                            Set_reference_transactionData(ref ObjreferenceM, i);


                            ObjreferenceMLst.Add(ObjreferenceM);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Adds one referenceT to the master's ItemDetail for each of columns 11 to 18 in row i
        /// whose value is neither null, the text "0", nor empty. SrNo is the column index minus 10,
        /// so column 11 becomes 1 and column 18 becomes 8. Every line is booked against the cash
        /// account with sign "D". Only the exact text "0" is skipped, so a value such as "0.00"
        /// still yields a line with amount 0.
        /// </summary>
        public void Set_reference_transactionData(ref ABM6_reference.referenceM ObjreferenceM, int i)
        {
            try
            {
                for (int dgColIndex = 11; dgColIndex <= 18; dgColIndex++)
                {
                    if (DataGridView2[dgColIndex, i].Value != null && DataGridView2[dgColIndex, i].Value.ToString() != "0" &&
                        DataGridView2[dgColIndex, i].Value.ToString() != "0" && DataGridView2[dgColIndex, i].Value.ToString() != "")
                    {
                        ABM6_reference.referenceT TminusT = new ABM6_reference.referenceT(Program.MyCmp2, Program.oGlobal);
                        TminusT.Type__R_Type = "SR";
                        TminusT.RefId__R_RefId = Convert.ToInt64(DataGridView2[2, i].Value.ToString());
                        TminusT.RefType__R_RefType = DataGridView2[3, i].Value.ToString();
                        TminusT.SrNo__R_SrNo = dgColIndex - 10;
                        // cashAcc is parsed as an int, so a value that does not fit throws and
                        // ends the loop through the catch.
                        TminusT.AccId__R_AccId = int.Parse(Program.oGlobal.cashAcc.ToString());
                        TminusT.Flag__R_Flag = "SR";
                        if (DataGridView2[dgColIndex, i].Value != null)
                        {
                            TminusT.Amt__R_Amt = Convert.ToDouble(DataGridView2[dgColIndex, i].Value.ToString());
                        }
                        else
                        {
                            TminusT.Amt__R_Amt = 0;
                        }
                        TminusT.Sign__R_Sign = "D";
                        ObjreferenceM.ItemDetail.Add(TminusT);
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Set_DataGridView()
        {
            try
            {
                // Rows and columns are both cleared so the helper builds the layout from nothing.
                DataGridView2.Rows.Clear();
                DataGridView2.Columns.Clear();
                DataGridView2.AllowUserToAddRows = false;

                // The writes below index rows 0 to 3, so the layout must provide at least four
                // rows; with fewer, the first out-of-range write throws into the catch.
                Weldano.AmiGridView.SetGridViewRcptPymt("selesReturnBillNew", ref DataGridView2);

                // Row 0 is shown only while it is seeded and is hidden again afterwards.
                DataGridView2.Rows[0].Visible = true;
                DataGridView2[0, 0].Value = 0;
                DataGridView2[1, 0].Value = "";
                // Rows 1 to 3 get 0 in column 0, so the "I" tests in the other methods skip them;
                // their labels go in column 4.
                DataGridView2[0, 1].Value = 0;
                DataGridView2[4, 1].Value = "Total On A/c.";
                DataGridView2[0, 2].Value = 0;
                DataGridView2[4, 2].Value = "On A/c.";
                DataGridView2[0, 3].Value = 0;
                DataGridView2[4, 3].Value = "Total";
                DataGridView2.Rows[0].Visible = false;
                // From here on, value changes trigger recalculation in CellValueChanged.
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// When txtTotal changes, the receivable total is written to column 11 of rows 1 and 2. If
        /// the receipt in txtRecAmt already exceeds it, every "I" row's non-empty allocation in
        /// column 11 is first reset to "0" and its tick in column 1 is cleared. For example, a
        /// total of 500 against a receipt of 800 clears all allocations and then puts "500" in both
        /// rows.
        /// </summary>
        private void txtTotal_TextChanged(object sender, EventArgs e)
        {

            try
            {
                double TotalReceivable = 0;

                if (txtTotal.Text != null && txtTotal.Text.ToString() != "")
                {
                    TotalReceivable = Convert.ToDouble(txtTotal.Text.ToString());
                }

                double TotalReceipt = 0;
                if (txtRecAmt.Text != null && txtRecAmt.Text.ToString() != "")
                {
                    TotalReceipt = Convert.ToDouble(txtRecAmt.Text.ToString());
                }

                if (TotalReceipt > TotalReceivable)
                {
                    if (TotalReceipt > 0)
                    {
                        if (DataGridView2.Rows.Count > 1)
                        {
                            // Recalculation is held off while the rows are reset, then turned back
                            // on, so that each of the two writes to rows 1 and 2 recalculates the
                            // grid and refreshes txtRecAmt.
                            blnGridChanged = false;
                            // This loop starts at row 1 rather than 3, but the seeded rows hold 0
                            // in column 0 and are skipped.
                            for (int i = 1; i < DataGridView2.Rows.Count - 1; i++)
                            {
                                if (DataGridView2[0, i].Value.ToString() == "I")
                                {
                                    // Only rows with a non-empty allocation are reset; rows with a
                                    // blank column 11 keep their tick.
                                    if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                                    {
                                        DataGridView2[11, i].Value = "0";
                                        DataGridView2[1, i].Value = (object)false;
                                    }
                                }
                            }
                            blnGridChanged = true;
                            DataGridView2[11, 1].Value = TotalReceivable.ToString();
                            DataGridView2[11, 2].Value = TotalReceivable.ToString();
                        }
                    }

                }
                else
                {
                    if (DataGridView2.Rows.Count > 1)
                    {
                        DataGridView2[11, 1].Value = TotalReceivable.ToString();
                        DataGridView2[11, 2].Value = TotalReceivable.ToString();
                    }

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Handles ticks in column 1 of allocation rows, toggling the tick and setting the row's
        /// column 11 from the amounts read below.
        /// </summary>
        private void DataGridView2_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                string blnSel = "F";

                // Only clicks on rows after the label rows and before the last row are handled.
                if (e.RowIndex > 2 && DataGridView2.Rows.Count - 1 != e.RowIndex)
                {
                    if (e.ColumnIndex == 1)
                    {
                        blnGridChanged = true;
                        double Recd = 0;
                        double AdvAmt = 0;
                        double RefAmt = 0;
                        double Recd1 = 0;


                        // Recd comes from row 1, AdvAmt from row 2, RefAmt from column 20 of the
                        // clicked row, and Recd1 from the last row, all in column 11 except
                        // RefAmt; blank cells count as 0.
                        if (DataGridView2[11,1].Value != null && DataGridView2[11, 1].Value.ToString() != "")
                        {
                            Recd = double.Parse(DataGridView2[11, 1].Value.ToString());
                        }
                        if (DataGridView2[11, 2].Value != null && DataGridView2[11, 2].Value.ToString() != "")
                        {
                            AdvAmt = double.Parse(DataGridView2[11, 2].Value.ToString());
                        }
                        if (DataGridView2[20, e.RowIndex].Value != null && DataGridView2[20, e.RowIndex].Value.ToString() != "")
                        {
                            RefAmt = double.Parse(DataGridView2[20, e.RowIndex].Value.ToString());
                        }
                        if (DataGridView2[11, DataGridView2.Rows.Count - 1].Value != null && DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString() != "")
                        {
                            Recd1 = double.Parse(DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString());
                        }
                        // If Recd1 already exceeds Recd, the click undoes this row. Its column 11
                        // is set to "0" and its tick cleared with recalculation off, then the
                        // handler is called once directly to recalculate.
                        if (Recd1 > Recd)
                        {
                            blnGridChanged = false;
                            DataGridView2[11, e.RowIndex].Value = "0";
                            DataGridView2[1, e.RowIndex].Value = false;
                            blnGridChanged = true;
                            DataGridView2_CellValueChanged(sender, e);
                            return;
                        }
                        // Column 1 may hold "0"/"1" text or a boolean. "0" and false are treated
                        // as unticked, and "1" and true as ticked. A row can be ticked only while
                        // AdvAmt is not 0.
                        if (DataGridView2[1, e.RowIndex].Value.ToString() == "0")
                        {//true
                            if (AdvAmt == 0)
                            {
                                return;
                            }
                            DataGridView2[1, e.RowIndex].Value = (object)true;
                            blnSel = "T";
                        }
                        else
                        {
                            // The "1" test comes first because Convert.ToBoolean accepts only
                            // "True" or "False" text and would throw on "1".
                            if (DataGridView2[1, e.RowIndex].Value.ToString() != "1" && Convert.ToBoolean(DataGridView2[1, e.RowIndex].Value.ToString()) == false)
                            {
                                if (AdvAmt == 0)
                                {
                                    return;
                                }
                                DataGridView2[1, e.RowIndex].Value = (object)true;

                                blnSel = "T";
                            }
                            else
                            {
                                if (DataGridView2[1, e.RowIndex].Value.ToString() == "1")
                                {
                                    DataGridView2[1, e.RowIndex].Value = (object)false;
                                    blnSel = "F";
                                }
                                else
                                {
                                    if (Convert.ToBoolean(DataGridView2[1, e.RowIndex].Value.ToString()) == true)
                                    {
                                        DataGridView2[1, e.RowIndex].Value = false;
                                        blnSel = "F";
                                    }
                                }
                            }
                        }

                        // A ticked row takes the smaller of AdvAmt and RefAmt: with 300 in AdvAmt
                        // and a RefAmt of 500 it gets 300, and with 800 it gets 500. An unticked
                        // row gets 0, stored as a number rather than text. Each write fires
                        // CellValueChanged, which recalculates while blnGridChanged is true.
                        if (blnSel == "T")
                        {

                            if (AdvAmt >= RefAmt)
                            {
                                DataGridView2[11, e.RowIndex].Value = RefAmt.ToString();
                            }
                            else
                            {
                                DataGridView2[11, e.RowIndex].Value = AdvAmt.ToString();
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sets ReadOnly for the whole grid each time a cell is entered. Rows 0 to 2 and the last
        /// row are fully locked. In other rows, columns 0 to 10 and the last column are locked, and
        /// columns 11 up to the second-to-last can be edited. Because the setting covers the whole
        /// grid, it has to be reset whenever the current cell moves.
        /// </summary>
        private void DataGridView2_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell Cell = DataGridView2.CurrentCell;
                int TotalCount = DataGridView2.Rows.Count;
                int col = Cell.ColumnIndex;
                int Row = Cell.RowIndex;

                if (Row == 0 || Row== 1 || Row== 2 || Row == TotalCount - 1)
                {
                    DataGridView2.ReadOnly = true;
                    return;
                }
                if (col <= 10 || col == DataGridView2.Columns.Count - 1)
                {
                    DataGridView2.ReadOnly = true;
                }
                else
                {
                    DataGridView2.ReadOnly = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// While blnGridChanged is true, each value change reruns the grid calculation and copies
        /// the last row's column 11 into txtRecAmt. Other methods clear the flag so that bulk
        /// writes do not recalculate cell by cell. A null total leaves txtRecAmt unchanged.
        /// </summary>
        private void DataGridView2_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    Weldano.AmiGridView.RcptPymtGridCalculate(ref DataGridView2);
                    if (DataGridView2[11, DataGridView2.Rows.Count - 1].Value != null)
                    {
                        txtRecAmt.Text = DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void lblRcvd_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Resets the global selected customer, item, supplier and agent ids to 0, and puts a new
        /// form instance in Program.frmZSalesReturnNew, so later use of that field gets a form that
        /// has not been closed.
        /// </summary>
        private void frmSalesReturnBELSAREXNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZSalesReturnNew = new frmSalesReturnBELSAREXNew();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose call and only when it was
            // created; the base class is disposed in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
