/*
 * Drives the bill-adjustment grid DataGridView2 of the purchase return form: it lays out the grid,
 * limits editing, handles ticking of bills and turns ticked rows into reference records.
 * Set_DataGridView builds the columns through AmiGridView and fills rows 0 to 3 with fixed values;
 * rows 1 and 2 carry on-account amounts in column 11, and CellClick compares the last row's column
 * 11 against row 1. DataGridView2_CellEnter locks all but columns 11 to the second-to-last on data
 * rows, and DataGridView2_CellClick writes column 11 when column 1 is ticked. Set_TransactionData
 * then reads each "P" row into ObjreferenceMLst, and Set_reference_transactionData adds one detail
 * per nonzero amount in columns 11 to 18. Each method catches its own exceptions, shows them and
 * writes them to the exception log.
 */
using System;
using System.Windows.Forms;
using Weldano;

using ABM6_reference;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnBELSAREXNew : Form
    {

        /// <summary>
        /// Sets the whole grid's ReadOnly flag each time a cell is entered, so editability follows
        /// the current cell: rows 0 to 2 and the last row are locked entirely, and on other rows
        /// only columns 11 through the second-to-last column are editable. For example, entering
        /// column 12 of row 5 unlocks the grid, and entering column 4 of that row locks it again.
        /// Because column 1 is always locked, its tick changes only through
        /// DataGridView2_CellClick.
        /// </summary>
        private void DataGridView2_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell dgCurrentCell = DataGridView2.CurrentCell;

                int TRC = DataGridView2.Rows.Count;
                int colmIndex = dgCurrentCell.ColumnIndex;
                int rowIndex = dgCurrentCell.RowIndex;

                if (rowIndex == 0 || rowIndex == 1 || rowIndex == 2 || rowIndex == TRC - 1)
                {
                    DataGridView2.ReadOnly = true;
                }
                else
                {
                    if (colmIndex <= 10 || colmIndex == DataGridView2.Columns.Count - 1)
                    {
                        DataGridView2.ReadOnly = true;
                    }
                    else
                    {
                        DataGridView2.ReadOnly = false;
                    }

                }

            }
            catch (Exception ex)
            {
                // The message joins the form name, the current method name, the exception message
                // and its source, and is both shown to the user and written to the exception log;
                // the other handlers below use the same pattern.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }


        /// <summary>
        /// Toggles the tick in column 1 of a data row (rows 0 to 2 and the last row are ignored)
        /// and sets that row's column 11 amount from the on-account amount in row 2.
        /// </summary>
        private void DataGridView2_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                string getValue = "F";
                if (e.RowIndex > 2 && DataGridView2.Rows.Count - 1 != e.RowIndex)
                {
                    if (e.ColumnIndex == 1)
                    {
                        blnGridChanged = true;
                        double onAcTotal = 0.0;
                        double addOn = 0.0;
                        double nT = 0.0;
                        double gT = 0.0;

                        // Blank or null cells leave each value at 0; non-numeric text makes
                        // double.Parse throw and ends in the catch below.
                        if (DataGridView2[11, 1].Value != null && DataGridView2[11, 1].Value.ToString() != "")
                        {
                            onAcTotal = double.Parse(DataGridView2[11, 1].Value.ToString());
                        }

                        if (DataGridView2[11, 2].Value != null && DataGridView2[11, 2].Value.ToString() != "")
                        {
                            addOn = double.Parse(DataGridView2[11, 2].Value.ToString());
                        }

                        if (DataGridView2[20, e.RowIndex].Value != null && DataGridView2[20, e.RowIndex].Value.ToString() != "")
                        {
                            nT = double.Parse(DataGridView2[20, e.RowIndex].Value.ToString());
                        }

                        if (DataGridView2[11, DataGridView2.Rows.Count - 1].Value != null && DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString() != "")
                        {
                            gT = double.Parse(DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString());
                        }

                        // When the last row's column 11 already exceeds row 1's, the click clears
                        // this row's amount and tick instead of toggling, and
                        // DataGridView2_CellValueChanged is called directly with the click
                        // arguments; blnGridChanged is false only while the two cells are written.
                        if (gT > onAcTotal)
                        {
                            blnGridChanged = false;
                            DataGridView2[11, e.RowIndex].Value = "0";
                            DataGridView2[1, e.RowIndex].Value = false;
                            blnGridChanged = true;

                            DataGridView2_CellValueChanged(sender, e);
                            return;
                        }

                        // The cell may hold 0/1 text or a boolean, so both forms are checked. An
                        // unticked row is ticked only when row 2's column 11 is nonzero; with a
                        // zero on-account amount the click changes nothing. Text that is neither
                        // 0/1 nor a boolean fails in Convert.ToBoolean and goes to the catch.
                        if (DataGridView2[1, e.RowIndex].Value.ToString() == "0")
                        {
                            if (addOn == 0)
                            {
                                return;
                            }
                            DataGridView2[1, e.RowIndex].Value = true;
                            getValue = "T";
                        }
                        else if (DataGridView2[1, e.RowIndex].Value.ToString() != "1" && Convert.ToBoolean(DataGridView2[1, e.RowIndex].Value.ToString()) == false)
                        {
                            if (addOn == 0)
                            {
                                return;
                            }
                            DataGridView2[1, e.RowIndex].Value = true;
                            getValue = "T";
                        }
                        else
                        {
                            if (DataGridView2[1, e.RowIndex].Value.ToString() == "1")
                            {
                                DataGridView2[1, e.RowIndex].Value = false;
                                getValue = "F";
                            }
                            else if (Convert.ToBoolean(DataGridView2[1, e.RowIndex].Value.ToString()) == true)
                            {
                                DataGridView2[1, e.RowIndex].Value = false;
                                getValue = "F";
                            }
                        }

                        // A ticked row gets the smaller of the on-account amount and column 20:
                        // with addOn 500 and nT 300 column 11 becomes 300, and with addOn 200 it
                        // becomes 200. Unticking writes the number 0, whose text "0"
                        // Set_reference_transactionData skips.
                        if (getValue == "T")
                        {
                            if (addOn >= nT)
                            {
                                DataGridView2[11, e.RowIndex].Value = nT.ToString();
                            }
                            else
                            {
                                DataGridView2[11, e.RowIndex].Value = addOn.ToString();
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
        /// Rebuilds ObjreferenceMLst from scratch, adding one referenceM header typed "PR" with
        /// sign 'D' for each row from 3 up to but not including the last whose column 0 reads "P"
        /// and whose column 11 amount is above 0. An exception partway, such as a null column 0,
        /// leaves the list holding only the rows already added.
        /// </summary>
        public void Set_TransactionData()
        {
            try
            {
                ObjreferenceMLst.Clear();

                for (int i = 3; i < DataGridView2.Rows.Count - 1; i++)
                {
                    if (DataGridView2[0, i].Value.ToString() == "P")
                    {
                        double dblPaymentAmt = 0;
                        if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                        {
                            dblPaymentAmt = Convert.ToDouble(DataGridView2[11, i].Value.ToString());
                        }

                        if (dblPaymentAmt > 0)
                        {
                            referenceM ObjreferenceM = new referenceM(Program.MyCmp2, Program.oGlobal);
                            referenceT ObjreferenceT = new referenceT(Program.MyCmp2, Program.oGlobal);

                            ObjreferenceM.Type__R_Type = "PR";
                            ObjreferenceM.RefId__R_RefId = Convert.ToInt64(DataGridView2[2, i].Value.ToString());
                            ObjreferenceM.RefType__R_RefType = DataGridView2[3, i].Value.ToString();
                            ObjreferenceM.MacId__R_MacId = Program.oGlobal.MacId;
                            // RecId numbers rows from 1, since the first candidate row is index 3:
                            // row 3 gets 1 and row 4 gets 2. Rows skipped by the checks above
                            // leave gaps in the numbering.
                            ObjreferenceM.RecId__R_RecId = Convert.ToInt32(i - 2);
                            ObjreferenceM.UserId__R_UserId = Program.UserId;
                            ObjreferenceM.Year__R_Year = Program.CurrentYear;
                            ObjreferenceM.InvoiceNo = DataGridView2[4, i].Value.ToString();
                            // Only the date part of the picker value is kept.
                            ObjreferenceM.Date__R_Date = dtpDate.Value.Date;
                            ObjreferenceM.AccId__R_AccId = (long)alstCustomer.SelId;
                            ObjreferenceM.Amount__R_Amt = Convert.ToDouble(DataGridView2[19, i].Value.ToString());
                            ObjreferenceM.AmtInWords__R_AmtInWords = AmiGridView.CurrencyToWord(ObjreferenceM.Amount__R_Amt, "");
                            ObjreferenceM.Sign__R_Sign = 'D';
                            ObjreferenceM.Flag__R_Flag = "PR";

                            double Amt = 0;
                            // Amt is column 9 plus column 19, and stays 0 if either is blank. When
                            // column 8 equals Amt, both rounded to 2 places, the bill is marked
                            // cleared. For example, with
                            // column 8 at 1000, column 9 at 600 and column 19 at 400, Clear is
                            // "T".
                            if (DataGridView2[9, i].Value != null && DataGridView2[9, i].Value.ToString() != "")
                            {
                                if (DataGridView2[19, i].Value != null && DataGridView2[19, i].Value.ToString() != "")
                                {
                                    Amt = Convert.ToDouble(DataGridView2[9, i].Value.ToString()) + Convert.ToDouble(DataGridView2[19, i].Value.ToString());
                                }
                            }

                            if (DataGridView2[8, i].Value != null && DataGridView2[19, i].Value != null)
                            {
                                if (Math.Round(Convert.ToDouble(DataGridView2[8, i].Value.ToString()), 2) == Math.Round(Amt, 2))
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
                            // Details are attached to the header before the header is added to the
                            // list.
                            Set_reference_transactionData(ref ObjreferenceM, i);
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
        /// Adds one referenceT to ObjreferenceM.ItemDetail for each of columns 11 to 18 in row i
        /// whose value is not null, empty or the exact text "0". SrNo maps column 11 to 1 and
        /// column 18 to 8, and every detail is posted to Program.oGlobal.cashAcc with sign "D".
        /// </summary>
        public void Set_reference_transactionData(ref referenceM ObjreferenceM, Int32 i)
        {
            try
            {
                for (int k = 11; k <= 18; k++)
                {
                    if (DataGridView2[k, i].Value != null && DataGridView2[k, i].Value.ToString() != "0" && DataGridView2[k, i].Value.ToString() != "")
                    {
                        referenceT ObjreferenceT = new referenceT(Program.MyCmp2, Program.oGlobal);

                        ObjreferenceT.Type__R_Type = "PR";
                        ObjreferenceT.RefId__R_RefId = Convert.ToInt64(DataGridView2[2, i].Value.ToString());
                        ObjreferenceT.RefType__R_RefType = DataGridView2[3, i].Value.ToString();
                        ObjreferenceT.SrNo__R_SrNo = (k - 10);
                        // cashAcc is converted through its text with Int32.Parse, so a value that
                        // is not a valid int throws here.
                        ObjreferenceT.AccId__R_AccId = Int32.Parse(Program.oGlobal.cashAcc.ToString());
                        ObjreferenceT.Flag__R_Flag = "PR";
                        if (DataGridView2[k, i].Value != null)
                        {
                            ObjreferenceT.Amt__R_Amt = Convert.ToDouble(DataGridView2[k, i].Value.ToString());
                        }
                        else
                        {
                            ObjreferenceT.Amt__R_Amt = 0;
                        }
                        ObjreferenceT.Sign__R_Sign = "D";
                        ObjreferenceM.ItemDetail.Add(ObjreferenceT);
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
        /// Resets DataGridView2: clears rows and columns, has AmiGridView.SetGridViewRcptPymt build
        /// the "selesReturnBillNew" layout, then fills the fixed rows. Column 0 of rows 0 to 3 is
        /// set to 0, so as set here these rows do not pass the "P" test in Set_TransactionData, and
        /// column 4 carries the labels of rows 1 to 3. The indexing needs the layout call to create
        /// at least four rows and five columns; fewer makes these writes throw into the catch.
        /// </summary>
        public void Set_DataGridView()
        {
            try
            {
                DataGridView2.Rows.Clear();
                DataGridView2.Columns.Clear();
                // With AllowUserToAddRows off, the last row is a real row rather than the new-row
                // placeholder, which matters because the other methods exclude it from data rows
                // and CellClick reads its column 11.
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

                // Row 0 is hidden once its values are set; CellEnter still treats it as a locked
                // row.
                DataGridView2.Rows[0].Visible = false;
                // blnGridChanged is left true when setup finishes.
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
        /// Passes the keystroke to KeyPressValidation together with txtMeterQty, which it receives
        /// by reference.
        /// </summary>
        private void txtMeterQty_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtMeterQty, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// On close the shared selection ids are reset to 0 and Program.frmZPurchaseReturnNew is
        /// replaced by a new instance that has not yet been shown, so the next use of that field
        /// gets a fresh form rather than this closed one.
        /// </summary>
        private void frmPurchaseReturnBELSAREXNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZPurchaseReturnNew = new frmPurchaseReturnBELSAREXNew();
        }

        /// <summary>
        /// The designer's components container is disposed only when disposing is true, that is on
        /// an explicit Dispose, and the base Form then releases its own resources in either case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
