/*
 * Turns the sales return allocation grid (DataGridView2) into reference records and keeps its
 * running totals in step while the user works. Set_DataGridView lays out the grid with a hidden
 * row 0 and fixed rows 1 to 3 labelled "Total On A/c.", "On A/c." and "Total". Clicks on column 1
 * and edits in columns 11 onward go through DataGridView2_CellClick and
 * DataGridView2_CellValueChanged, which recalculate through AmiGridView and copy the last row's
 * column 11 into txtRecAmt. Set_TransactionData later reads each "I" row with a positive column 11
 * amount into ObjreferenceMLst, adding detail lines from columns 11 to 18. The shared flag
 * blnGridChanged, when false, stops recalculation during bulk writes.
 */
using Weldano;
using System;
using System.Reflection;
using System.Windows.Forms;

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnVatNew : System.Windows.Forms.Form
    {
        /// <summary>
        /// Rebuilds ObjreferenceMLst from the grid. It makes one referenceM per "I" row whose
        /// column 11 parses above zero, and Set_reference_transactionData then fills that record's
        /// ItemDetail. If any cell read or parse throws, the catch shows and logs the message, and
        /// the list keeps only the rows finished before the failure.
        /// </summary>
        public void Set_TransactionData()
        {
            try
            {
                // Clearing first means repeated calls replace the list rather than add duplicate
                // records.
                ObjreferenceMLst.Clear();
                // The loop starts at row 3 and stops before the last row, so rows 0 to 2 and the
                // final row are never read as invoices. With 10 rows, j runs from 3 to 8.
                for (int i = DataGridView2.Rows.Count, j = 3; j < i - 1; j++)
                {
                    // Column 0 marks the row type. A null here throws, which ends the whole loop
                    // through the catch below.
                    if (DataGridView2[0, j].Value.ToString() == "I")
                    {
                        double dblrecAmt = 0;

                        if (DataGridView2[11, j].Value != null && DataGridView2[11, j].Value.ToString() != "")
                        {
                            dblrecAmt = Convert.ToDouble(DataGridView2[11, j].Value.ToString());
                        }

                        // Rows with a zero, empty or negative amount in column 11 produce no
                        // record.
                        if (dblrecAmt > 0)
                        {
                            ABM6_reference.referenceM ObjreferenceM = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);
                            ABM6_reference.referenceT ObjreferenceT = new ABM6_reference.referenceT(Program.MyCmp2, Program.oGlobal);

                            ObjreferenceM.Type__R_Type = "SR";
                            // Column 2 must hold an integer and column 3 text. A non-numeric
                            // column 2 throws and ends the loop.
                            ObjreferenceM.RefId__R_RefId = Convert.ToInt64(DataGridView2[2, j].Value.ToString());
                            ObjreferenceM.RefType__R_RefType = DataGridView2[3, j].Value.ToString();
                            ObjreferenceM.MacId__R_MacId = Program.oGlobal.MacId;
                            // RecId numbers records by grid position, with row 3 giving 1 and row
                            // 5 giving 3. Gaps appear where rows were skipped.
                            ObjreferenceM.RecId__R_RecId = j - 2;
                            ObjreferenceM.UserId__R_UserId = Program.UserId;
                            ObjreferenceM.Year__R_Year = Program.CurrentYear;
                            ObjreferenceM.InvoiceNo = DataGridView2[4, j].Value.ToString();
                            // Taking the date part drops the time of day and gives the same date
                            // under any culture.
                            ObjreferenceM.Date__R_Date = dtpDate.Value.Date;
                            // The account is the customer currently selected in alstCustomer, so
                            // the same account goes on every record built in this pass.
                            ObjreferenceM.AccId__R_AccId = alstCustomer.SelId;
                            if (DataGridView2[11, j].Value != null && DataGridView2[11, j].Value.ToString() != "")
                            {
                                ObjreferenceM.Amount__R_Amt = Convert.ToDouble(DataGridView2[11, j].Value.ToString());
                            }
                            // The amount in words is built from Amount__R_Amt after it is set just
                            // above, so the two always match.
                            ObjreferenceM.AmtInWords__R_AmtInWords = AmiGridView.CurrencyToWord(ObjreferenceM.Amount__R_Amt, "");
                            ObjreferenceM.Sign__R_Sign = 'D';
                            ObjreferenceM.Flag__R_Flag = "SR";

                            // dblNetAmt stays 0 unless both column 9 and column 11 have text. In
                            // that case column 8 is compared against 0, so a row whose column 8 is
                            // 0 is marked cleared.
                            decimal dblNetAmt = 0;

                            if (DataGridView2[9, j].Value != null && DataGridView2[9, j].Value.ToString() != "")
                            {
                                if (DataGridView2[11, j].Value != null && DataGridView2[11, j].Value.ToString() != "")
                                {
                                    dblNetAmt = Convert.ToDecimal(DataGridView2[9, j].Value.ToString()) + Convert.ToDecimal(DataGridView2[11, j].Value.ToString());
                                }
                            }

                            if (DataGridView2[8, j].Value != null && DataGridView2[11, j].Value != null)
                            {
                                // The invoice counts as cleared ("T") only when column 8 equals
                                // column 9 plus this row's received amount exactly, for example
                                // 1000 = 600 + 400. The comparison is done in decimal, so
                                // fractional amounts compare exactly.
                                if (Convert.ToDecimal(DataGridView2[8, j].Value.ToString()) == dblNetAmt)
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
                                // A null in column 8 or column 11 always leaves the invoice marked
                                // not cleared.
                                ObjreferenceM.Clear__R_Clear = "F";
                            }

                            // ObjreferenceM is filled with its detail lines before it is added.
                            // Because referenceM is passed by ref, the method works on this same
                            // record.
                            Set_reference_transactionData(ref ObjreferenceM, j);
                            ObjreferenceMLst.Add(ObjreferenceM);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Adds one referenceT to ObjreferenceM.ItemDetail for each of columns 11 to 18 in grid row
        /// i that holds a value other than the exact text "0" or an empty string. Text such as
        /// "0.00" still passes this test and gives a zero-amount line. If the detail list is null,
        /// or a parse fails, the catch shows and logs the error, leaving only the lines already
        /// added.
        /// </summary>
        public void Set_reference_transactionData(ref ABM6_reference.referenceM ObjreferenceM, int i)
        {
            try
            {
                // The eight columns 11 to 18 are read in order, so detail lines keep column order.
                for (int j = 11; j <= 18; j++)
                {
                    if (DataGridView2[j, i].Value != null && DataGridView2[j, i].Value.ToString() != "0" && DataGridView2[j, i].Value.ToString() != "0" && DataGridView2[j, i].Value.ToString() != "")
                    {
                        ABM6_reference.referenceT ObjreferanceT = new ABM6_reference.referenceT(Program.MyCmp2, Program.oGlobal);
                        {
                            ObjreferanceT.Type__R_Type = "SR";
                            ObjreferanceT.RefId__R_RefId = Convert.ToInt64(DataGridView2[2, i].Value.ToString());
                            ObjreferanceT.RefType__R_RefType = DataGridView2[3, i].Value.ToString();
                            // SrNo is the column offset, so column 11 gives 1 and column 18 gives
                            // 8. Skipped columns leave gaps in the numbering.
                            ObjreferanceT.SrNo__R_SrNo = j - 10;
                            // Every detail line posts to the global cash account, whatever the
                            // row's own account is. The value must parse as an int or the method
                            // stops here.
                            ObjreferanceT.AccId__R_AccId = int.Parse(Program.oGlobal.cashAcc.ToString());
                            ObjreferanceT.Flag__R_Flag = "SR";
                            if (DataGridView2[j, i].Value != null)
                            {
                                ObjreferanceT.Amt__R_Amt = Convert.ToDouble(DataGridView2[j, i].Value.ToString());
                            }
                            else
                            {
                                ObjreferanceT.Amt__R_Amt = 0;
                            }
                            ObjreferanceT.Sign__R_Sign = "D";
                            ObjreferenceM.ItemDetail.Add(ObjreferanceT);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets DataGridView2 to its empty layout. The fixed rows this sets up are the ones the
        /// other handlers read by index: row 1 holds the total, row 2 the on-account amount, and
        /// row 3 the "Total" label. Call it before loading any invoice rows.
        /// </summary>
        public void Set_DataGridView()
        {
            try
            {
                // Rows and columns are both cleared, so any earlier layout and data are dropped
                // before the named layout is applied.
                DataGridView2.Rows.Clear();
                DataGridView2.Columns.Clear();
                DataGridView2.AllowUserToAddRows = false;

                // The grid layout must leave at least four rows. The index writes below throw
                // otherwise, and the catch reports it.
                AmiGridView.SetGridViewRcptPymt("selesReturnBillNew", ref DataGridView2);

                DataGridView2.Rows[0].Visible = true;

                // Column 0 is set to 0 on the fixed rows. Set_TransactionData and the click
                // handler only treat rows whose column 0 is "I" as invoices, so these rows are
                // never saved or toggled.
                DataGridView2[0, 0].Value = 0;
                DataGridView2[1, 0].Value = "";

                DataGridView2[0, 1].Value = 0;
                DataGridView2[4, 1].Value = "Total On A/c.";

                DataGridView2[0, 2].Value = 0;
                DataGridView2[4, 2].Value = "On A/c.";

                DataGridView2[0, 3].Value = 0;
                DataGridView2[4, 3].Value = "Total";


                // Row 0 stays in the grid but hidden, which keeps the fixed rows at indices 1 to
                // 3.
                DataGridView2.Rows[0].Visible = false;
                // Recalculation is turned back on so later cell edits update the totals.
                blnGridChanged = true;
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Keeps the grid in step with the total entered in txtTotal. If the amount already
        /// received is above the new total, every "I" row's allocation is cleared before the new
        /// total is written to rows 1 and 2. For example, with a total of 500 and 800 received, all
        /// rows go to 0 and unchecked, and rows 1 and 2 show 500. Non-numeric text in either box
        /// throws and is shown and logged.
        /// </summary>
        private void txtTotal_TextChanged(object sender, EventArgs e)
        {
            try
            {
                double dblTotal = 0;
                if (txtTotal.Text != null && txtTotal.Text.ToString() != "")
                {
                    dblTotal = Convert.ToDouble(txtTotal.Text.ToString());
                }
                double dblRecAmt = 0;
                if (txtRecAmt.Text != null && txtRecAmt.Text.ToString() != "")
                {
                    dblRecAmt = Convert.ToDouble(txtRecAmt.Text.ToString());
                }

                if (dblRecAmt > dblTotal)
                {
                    if (dblRecAmt > 0)
                    {
                        if (DataGridView2.Rows.Count > 1)
                        {
                            // Recalculation is off while rows are reset, so the grid is not
                            // recalculated once per cleared cell.
                            blnGridChanged = false;
                            for (int i = 1; i < DataGridView2.Rows.Count - 1; i++)
                            {
                                // Unlike Set_TransactionData, this loop starts at row 1. Only "I"
                                // rows are changed, so the fixed rows are skipped.
                                if (DataGridView2[0, i].Value.ToString() == "I")
                                {
                                    if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                                    {
                                        DataGridView2[11, i].Value = "0";
                                        DataGridView2[1, i].Value = false;
                                    }
                                }
                            }
                            blnGridChanged = true;
                            // blnGridChanged is true again here, so these two writes fire
                            // DataGridView2_CellValueChanged and a full recalculation.
                            DataGridView2[11, 1].Value = dblTotal.ToString();
                            DataGridView2[11, 2].Value = dblTotal.ToString();
                        }
                    }
                }
                else
                {
                    if (DataGridView2.Rows.Count > 1)
                    {
                        DataGridView2[11, 1].Value = dblTotal.ToString();
                        DataGridView2[11, 2].Value = dblTotal.ToString();
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Toggles the checkbox in column 1 of an invoice row and sets that row's allocation in
        /// column 11. A checked row gets the smaller of its net amount (column 20) and the
        /// on-account amount in row 2. With 300 on account and a net of 450, it gets 300. With 600
        /// on account, it gets 450. An unchecked row gets 0.
        /// </summary>
        private void DataGridView2_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                string strSelectFlag = "F";
                // Only rows after the fixed rows and before the last (totals) row respond, and
                // only the column 1 checkbox.
                if (e.RowIndex > 2 && DataGridView2.Rows.Count - 1 != e.RowIndex)
                {
                    if (e.ColumnIndex == 1)
                    {
                        blnGridChanged = true;
                        double dblTotal = 0;
                        double dblRecAmt = 0;
                        double dblNetAmt = 0;
                        double dblRecAmtTotal = 0;
                        if (DataGridView2[11, 1].Value != null && DataGridView2[11, 1].Value.ToString() != "")
                        {
                            dblTotal = double.Parse(DataGridView2[11, 1].Value.ToString());
                        }
                        if (DataGridView2[11, 2].Value != null && DataGridView2[11, 2].Value.ToString() != "")
                        {
                            dblRecAmt = double.Parse(DataGridView2[11, 2].Value.ToString());
                        }
                        if (DataGridView2[20, e.RowIndex].Value != null && DataGridView2[20, e.RowIndex].Value.ToString() != "")
                        {
                            dblNetAmt = double.Parse(DataGridView2[20, e.RowIndex].Value.ToString());
                        }

                        // The last row's column 11 holds the allocated total that the grid
                        // calculation produces.
                        if (DataGridView2[11, DataGridView2.Rows.Count - 1].Value != null && DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString() != "")
                        {
                            dblRecAmtTotal = double.Parse(DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString());
                        }

                        // When the rows already allocate more than the total, the clicked row is
                        // reset and unchecked, and totals are recalculated. Setting the checkbox
                        // is not allowed in this case.
                        if (dblRecAmtTotal > dblTotal)
                        {
                            blnGridChanged = false;
                            DataGridView2[11, e.RowIndex].Value = "0";
                            DataGridView2[1, e.RowIndex].Value = false;
                            blnGridChanged = true;
                            // The handler is called directly so the totals refresh once, after the
                            // two reset writes that ran with recalculation off.
                            DataGridView2_CellValueChanged(sender, e);

                            return;
                        }

                        // Column 1 can hold "0" or "1" as well as a boolean. Convert.ToBoolean
                        // only accepts "True" or "False" text, so the numeric forms are tested as
                        // strings before any boolean conversion.
                        if (DataGridView2[1, e.RowIndex].Value.ToString() == "0")
                        {
                            // With nothing on account, checking the row does nothing, and the box
                            // stays unchecked.
                            if (dblRecAmt == 0)
                                return;

                            DataGridView2[1, e.RowIndex].Value = true;
                            strSelectFlag = "T";
                        }
                        else
                        {
                            if (DataGridView2[1, e.RowIndex].Value.ToString() != "1" && !Convert.ToBoolean(DataGridView2[1, e.RowIndex].Value.ToString()))
                            {
                                if (dblRecAmt == 0)
                                    return;

                                DataGridView2[1, e.RowIndex].Value = true;
                                strSelectFlag = "T";
                            }
                            else
                            {
                                if (DataGridView2[1, e.RowIndex].Value.ToString() == "1")
                                {
                                    DataGridView2[1, e.RowIndex].Value = false;
                                    strSelectFlag = "F";
                                }
                                else if (Convert.ToBoolean(DataGridView2[1, e.RowIndex].Value.ToString()))
                                {
                                    DataGridView2[1, e.RowIndex].Value = false;
                                    strSelectFlag = "F";
                                }
                            }
                        }

                        if (strSelectFlag == "T")
                        {
                            if (dblRecAmt >= dblNetAmt)
                            {
                                DataGridView2[11, e.RowIndex].Value = dblNetAmt.ToString();
                            }
                            else
                            {
                                DataGridView2[11, e.RowIndex].Value = dblRecAmt.ToString();
                            }
                        }
                        else
                        {
                            // Unchecking always zeroes the row's allocation, even if the user had
                            // typed an amount.
                            DataGridView2[11, e.RowIndex].Value = 0;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Makes the whole grid read-only or editable depending on the cell just entered. Rows 0 to
        /// 2 and the last row are locked. Other rows can be edited only in columns 11 onward,
        /// excluding the last column. For example, row 4, column 11 is editable, while row 4,
        /// column 9 is not.
        /// </summary>
        private void DataGridView2_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell ObjDgvCell = DataGridView2.CurrentCell;
                int intNoOfRow = DataGridView2.Rows.Count;
                int intColIndex = ObjDgvCell.ColumnIndex;
                int intRowIndex = ObjDgvCell.RowIndex;

                switch (intRowIndex)
                {
                    case 0:
                    case 1:
                    case 2:
                    // The guard matches the totals row by its index. If it is 0, 1 or 2, the
                    // earlier cases already catch it.
                    case int n when (n == intNoOfRow - 1):
                        DataGridView2.ReadOnly = true;
                        break;
                    default:
                        {
                            if (intColIndex > 10 && intColIndex != DataGridView2.Columns.Count - 1)
                            {
                                DataGridView2.ReadOnly = false;
                            }
                            else
                            {
                                DataGridView2.ReadOnly = true;
                            }
                        }
                        break;
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Recalculates the grid and mirrors the allocated total into txtRecAmt, but only while
        /// blnGridChanged is true. This lets bulk updates elsewhere skip the work.
        /// </summary>
        private void DataGridView2_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    AmiGridView.RcptPymtGridCalculate(ref DataGridView2);
                    // The last row's column 11 is the allocated total after the calculation. If it
                    // is null, txtRecAmt keeps its old text.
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
        /// Clears the global customer, item, supplier and agent selections so they do not carry
        /// over to other screens.
        /// </summary>
        private void frmSalesReturnVatNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // Program.frmZSalesReturnNew is replaced with a new, unloaded instance, so later uses
            // of that field get a fresh form rather than this closed one.
            Program.frmZSalesReturnNew = new frmSalesReturnVatNew();
        }

        /// <summary>
        /// Entering the customer list sets the global FormTypeFlag to "C". The item list sets "I"
        /// and the sales combo sets "A".
        /// </summary>
        private void alstCustomer_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "C";
        }

        private void alstItem_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "I";
        }

        /// <summary>
        /// The sales combo also sets the global group focus to the sales group before setting the
        /// flag.
        /// </summary>
        private void cmbsales_Enter(object sender, EventArgs e)
        {
            Program.GrpFocusId = Program.oGlobal.GrpSales;
            Program.FormTypeFlag = "A";
        }
    }
}
