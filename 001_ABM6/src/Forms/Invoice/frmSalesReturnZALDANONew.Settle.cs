/*
 * Builds and maintains the settlement grid of a sales return and turns it into reference records.
 * Set_DataGridView lays out the grid and labels its first four rows. Ticking column 1 of an
 * invoice row puts an amount into column 11 (CellClick). Value changes recalculate the grid and
 * copy the last row's column 11 into txtRecAmt (CellValueChanged). txtTotal_TextChanged writes the
 * total into rows 1 and 2. Set_TransactionData then reads the invoice rows into ObjreferenceMLst.
 * The shared flag blnGridChanged turns recalculation off during bulk edits, and the barcode
 * handler fills the item and rate from a scanned code.
 */
using System;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Drawing.Imaging;
using ABM_6;

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnZALDANONew : Form
    {
        #region Open User Defined function

        /// <summary>
        /// Rebuilds ObjreferenceMLst with one referenceM for each invoice row whose column 11
        /// amount is above zero, and attaches its detail lines through
        /// Set_reference_transactionData. Any exception, including one rethrown by that helper, is
        /// shown and logged but not rethrown, so the list may hold only the rows handled before the
        /// failure.
        /// </summary>
        public void Set_TransactionData()
        {
            try
            {
                // Emptied first so that calling this again does not add the same invoices twice.
                ObjreferenceMLst.Clear();
                // i holds the row count, so the scan runs from row 3 up to the row before the last
                // one; with 7 rows, rows 3, 4 and 5 are read.
                for (int i = DataGridView2.Rows.Count, GridRowCount = 3; GridRowCount < i - 1; GridRowCount++)
                {
                    // Only rows tagged "I" in column 0 are invoices; label and total rows are
                    // skipped.
                    if (DataGridView2[0, GridRowCount].Value.ToString() == "I")
                    {
                        Double RefTotAmt = 0;
                        if (DataGridView2[11, GridRowCount].Value != null && DataGridView2[11, GridRowCount].Value.ToString() != "")
                        {
                            RefTotAmt = Convert.ToDouble(DataGridView2[11, GridRowCount].Value.ToString());
                        }
                        // A row with an empty, zero or negative column 11 amount produces no
                        // record.
                        if (RefTotAmt > 0)
                        {
                            ABM6_reference.referenceM Ref = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);
                            ABM6_reference.referenceT RefTrn = new ABM6_reference.referenceT(Program.MyCmp2, Program.oGlobal);

                            Ref.Type__R_Type = "SR";
                            Ref.RefId__R_RefId = Convert.ToInt64(DataGridView2[2, GridRowCount].Value.ToString());
                            Ref.RefType__R_RefType = DataGridView2[3, GridRowCount].Value.ToString();

                            Ref.MacId__R_MacId = Program.oGlobal.MacId;
                            // The record number counts from the first scanned row, so row 3 gets 1
                            // and row 4 gets 2.
                            Ref.RecId__R_RecId = GridRowCount - 2;
                            Ref.UserId__R_UserId = Program.UserId;
                            Ref.Year__R_Year = Program.CurrentYear;
                            Ref.InvoiceNo = DataGridView2[4, GridRowCount].Value.ToString();
                            // Only the date part is kept, so the time of day is dropped.
                            Ref.Date__R_Date = dtpDate.Value.Date;
                            Ref.AccId__R_AccId = (Int64)alstCustomer.SelId;
                            if (DataGridView2[11, GridRowCount].Value != null && DataGridView2[11, GridRowCount].Value.ToString() != "")
                            {
                                Ref.Amount__R_Amt = Convert.ToDouble(DataGridView2[11, GridRowCount].Value.ToString());
                            }
                            // The amount in words comes from the same column 11 value that passed
                            // the check above.
                            Ref.AmtInWords__R_AmtInWords = Weldano.AmiGridView.CurrencyToWord(Ref.Amount__R_Amt, "");
                            Ref.Sign__R_Sign = 'D';
                            Ref.Flag__R_Flag = "SR";
                            // TotalAmt stays 0 unless both column 9 and column 11 hold text.
                            // Otherwise it is their sum, which is then compared with column 8.
                            Double TotalAmt = 0;
                            if (DataGridView2[9, GridRowCount].Value != null && DataGridView2[9, GridRowCount].Value.ToString() != "")
                            {
                                if (DataGridView2[11, GridRowCount].Value != null && DataGridView2[11, GridRowCount].Value.ToString() != "")
                                {
                                    TotalAmt = Convert.ToDouble(DataGridView2[9, GridRowCount].Value.ToString()) +
                                        Convert.ToDouble(DataGridView2[11, GridRowCount].Value.ToString());
                                }
                            }
                            // Example: column 8 is 500, column 9 is 300 and column 11 is 200, so
                            // the sum is 500 and the flag is "T"; with column 11 at 150 it is "F".
                            // If column 9 is empty the sum is 0, so only a column 8 of 0 gives
                            // "T".
                            if (DataGridView2[8, GridRowCount].Value != null && DataGridView2[11, GridRowCount].Value != null)
                            {
                                // An invoice is marked cleared only when column 8 equals column 9
                                // plus column 11. The comparison is made in decimal, so a binary
                                // rounding difference, for example 155.83 against 100 + 55.83,
                                // still gives "T".
                                if (Convert.ToDecimal(DataGridView2[8, GridRowCount].Value.ToString()) == Convert.ToDecimal(TotalAmt))
                                {
                                    Ref.Clear__R_Clear = "T";
                                }
                                else
                                {
                                    Ref.Clear__R_Clear = "F";
                                }
                            }
                            else
                            {
                                Ref.Clear__R_Clear = "F";
                            }
                            // Detail lines are attached before the record goes into the list, so
                            // every listed record already carries its ItemDetail entries.
                            Set_reference_transactionData(ref Ref, GridRowCount);
                            ObjreferenceMLst.Add(Ref);
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Adds one referenceT to ObjreferenceM.ItemDetail for each of columns 11 to 18 of row i
        /// that holds a value other than the text "0" or an empty string. A value such as "0.00"
        /// passes this text test and gives a zero-amount line. Errors are shown and logged here and
        /// then rethrown, so the caller shows its own message as well.
        /// </summary>
        public void Set_reference_transactionData(ref ABM6_reference.referenceM ObjreferenceM, int i)
        {
            try
            {
                for (int Cl = 11; Cl <= 18; Cl++)
                {
                    if (DataGridView2[Cl, i].Value != null)
                    {
                        if (DataGridView2[Cl, i].Value.ToString() != "0" & DataGridView2[Cl, i].Value.ToString() != "0" & DataGridView2[Cl, i].Value.ToString() != "")
                        {
                            ABM6_reference.referenceT RefTrn = new ABM6_reference.referenceT(Program.MyCmp2, Program.oGlobal);
                            RefTrn.Type__R_Type = "SR";
                            RefTrn.RefId__R_RefId = Convert.ToInt64(DataGridView2[2, i].Value.ToString());
                            RefTrn.RefType__R_RefType = DataGridView2[3, i].Value.ToString();
                            // The serial number follows the column: column 11 gives 1 and column
                            // 18 gives 8.
                            RefTrn.SrNo__R_SrNo = Cl - 10;
                            // Every detail line is posted to the global cash account, converted
                            // through its text form to an int.
                            RefTrn.AccId__R_AccId = int.Parse(Program.oGlobal.cashAcc.ToString());
                            RefTrn.Flag__R_Flag = "SR";
                            if (DataGridView2[Cl, i].Value != null)
                            {
                                RefTrn.Amt__R_Amt = Convert.ToDouble(DataGridView2[Cl, i].Value.ToString());
                            }
                            else
                            {
                                RefTrn.Amt__R_Amt = 0;
                            }
                            RefTrn.Sign__R_Sign = "D";
                            ObjreferenceM.ItemDetail.Add(RefTrn);
                        }
                    }
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                throw;
            }
        }

        /// <summary>
        /// Clears every row and column, gets the column and row layout from SetGridViewRcptPymt
        /// with the "selesReturnBillNew" layout, and labels the first four rows. The layout must
        /// supply at least four rows; otherwise the index error is shown and logged. blnGridChanged
        /// is set true at the end, so later edits recalculate.
        /// </summary>
        public void Set_DataGridView()
        {
            try
            {
                DataGridView2.Rows.Clear();
                DataGridView2.Columns.Clear();
                // Without a placeholder new row, the grid's last row is a real row, and the
                // handlers below read it as the totals row.
                DataGridView2.AllowUserToAddRows = false;
                Weldano.AmiGridView.SetGridViewRcptPymt("selesReturnBillNew", ref DataGridView2);
                DataGridView2.Rows[0].Visible = true;
                DataGridView2[0, 0].Value = 0;
                DataGridView2[1, 0].Value = "";

                DataGridView2[0, 1].Value = 0;
                DataGridView2[4, 1].Value = "Total On A/c.";

                DataGridView2[0, 2].Value = 0;
                DataGridView2[4, 2].Value = "On A/c.";
                
                DataGridView2[0, 3].Value = 0;
                DataGridView2[4, 3].Value = "Total";

                // Row 0 keeps its values but ends up hidden.
                DataGridView2.Rows[0].Visible = false;
                blnGridChanged = true;

            }
            catch (Exception Ex)
            {
                // The message joins the form name, the current method name taken by reflection,
                // and the exception text and source. It is shown and written to the exception log,
                // and the exception is not rethrown.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Event

        /// <summary>
        /// Reads the total and the received amount, treating empty text as 0. If the received
        /// amount is above both the total and zero, every allocated invoice amount is reset first.
        /// In every case where the grid has more than one row, the total is written into column 11
        /// of rows 1 and 2. Example: total 1000 and received 1200 clear the allocations and put
        /// 1000 into both rows. Total 1000 and received 800 keep the allocations and also put 1000
        /// into both rows.
        /// </summary>
        private void txtTotal_TextChanged(object sender, EventArgs e)
        {
            try
            {

                Double Totalamt = 0;
                if (txtTotal.Text != null && txtTotal.Text.ToString() != "")
                {
                    Totalamt = Convert.ToDouble(txtTotal.Text.ToString());
                }
            Double ReceivedAmt = 0;
            if (txtRecAmt.Text != null && txtRecAmt.Text.ToString() != "")
                {
                    ReceivedAmt = Convert.ToDouble(txtRecAmt.Text.ToString());
                }
                if (ReceivedAmt > Totalamt)
                {
                    if (ReceivedAmt > 0)
                    {
                        if (DataGridView2.Rows.Count > 1)
                        {
                            // Recalculation is off while rows are reset, so the grid is not
                            // recalculated once for each cell.
                            blnGridChanged = false;
                            // Rows 1 and 2 are scanned too, but only rows tagged "I" are changed.
                            for (int i = 1; i < DataGridView2.Rows.Count - 1; i++)
                            {
                                if (DataGridView2[0, i].Value.ToString() == "I")
                                {
                                    // Only rows that hold an amount are reset, to the text "0",
                                    // and their tick is cleared.
                                    if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                                    {
                                        DataGridView2[11, i].Value = "0";
                                        DataGridView2[1, i].Value = false;
                                    }
                                }
                            }
                            // Turned back on before rows 1 and 2 are written, so those writes
                            // trigger CellValueChanged and the grid is recalculated.
                            blnGridChanged = true;
                            DataGridView2[11, 1].Value = Totalamt.ToString();
                            DataGridView2[11, 2].Value = Totalamt.ToString();
                        }
                    }
                }
                else
                {
                    if (DataGridView2.Rows.Count > 1)
                    {
                        DataGridView2[11, 1].Value = Totalamt.ToString();
                        DataGridView2[11, 2].Value = Totalamt.ToString();
                    }
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Toggles the clearing of an invoice row when its column 1 is clicked; rows 0 to 2 and the
        /// last row are ignored. It reads the received amount (row 1), the on-account balance (row
        /// 2), the row's clearable amount (column 20) and the grand total (last row), all from
        /// column 11 except the clearable amount. A ticked row gets the smaller of the clearable
        /// amount and the on-account balance. Example: balance 300 and clearable 500 give 300,
        /// while balance 800 gives 500. An unticked row gets 0.
        /// </summary>
        private void DataGridView2_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                String Clear = "F";
                if (e.RowIndex > 2 && DataGridView2.Rows.Count - 1 != e.RowIndex)
                {
                    if (e.ColumnIndex == 1)
                    {
                        blnGridChanged = true;
                        Double RecAmt = 0, OnAcc = 0, PreClearAmt = 0, LastTotAmt=0;

                        if (DataGridView2[11, 1].Value != null && DataGridView2[11, 1].Value.ToString() != "")
                        {
                            RecAmt = double.Parse(DataGridView2[11, 1].Value.ToString());
                        }
                        if (DataGridView2[11, 2].Value != null && DataGridView2[11, 2].Value.ToString() != "")
                        {
                            OnAcc = double.Parse(DataGridView2[11, 2].Value.ToString());
                        }
                        if (DataGridView2[20, e.RowIndex].Value != null && DataGridView2[20, e.RowIndex].Value.ToString() != "")
                        {
                            PreClearAmt = double.Parse(DataGridView2[20, e.RowIndex].Value.ToString());
                        }
                        if (DataGridView2[11, DataGridView2.Rows.Count - 1].Value != null && DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString() != "")
                        {
                            LastTotAmt = double.Parse(DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString());
                        }
                        
                        // When the grand total already exceeds the received amount, the clicked
                        // row is reset and unticked instead of toggled.
                        if (LastTotAmt > RecAmt)
                        {
                            blnGridChanged = false;
                            DataGridView2[11, e.RowIndex].Value = "0";
                            DataGridView2[1, e.RowIndex].Value = false;
                            blnGridChanged = true;
                            // The reset was made with recalculation off, so the handler is called
                            // directly to recalculate the grid and update txtRecAmt.
                            this.DataGridView2_CellValueChanged(sender, e);
                            return;
                        }

                        // Column 1 may hold "0"/"1" or boolean text, and "0" and false both count
                        // as unticked. Text that is neither throws in Convert.ToBoolean and is
                        // reported by the catch.
                        if (DataGridView2[1, e.RowIndex].Value.ToString() == "0")
                        {
                            // With no on-account balance left, the click leaves the row unticked.
                            if (OnAcc == 0)
                            {
                                return;
                            }
                            DataGridView2[1, e.RowIndex].Value = true;
                            Clear = "T";
                        }
                        else if (DataGridView2[1, e.RowIndex].Value.ToString() != "1" && Convert.ToBoolean(DataGridView2[1, e.RowIndex].Value.ToString()) == false)
                        {
                            if (OnAcc == 0)
                            {
                                return;
                            }
                            DataGridView2[1, e.RowIndex].Value = true;
                            Clear = "T";
                        }
                        else
                        {
                            if (DataGridView2[1, e.RowIndex].Value.ToString() == "1")
                            {
                                DataGridView2[1, e.RowIndex].Value = false;
                                Clear = "F";
                            }
                            else if (Convert.ToBoolean(DataGridView2[1, e.RowIndex].Value.ToString()) == true)
                            {
                                DataGridView2[1, e.RowIndex].Value = false;
                                Clear = "F";
                            }

                        }
                        // Writing column 11 while blnGridChanged is true fires CellValueChanged,
                        // which recalculates the grid.
                        if (Clear == "T")
                        {
                            if (OnAcc >= PreClearAmt)
                            {
                                DataGridView2[11, e.RowIndex].Value = PreClearAmt.ToString();
                            }
                            else
                            {
                                DataGridView2[11, e.RowIndex].Value = OnAcc.ToString();
                            }
                        }
                        else
                        {
                            // Here an integer 0 is stored, while the other branches store text.
                            DataGridView2[11, e.RowIndex].Value = 0;
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Deactivate cell if its not clickable
        /// </summary>
        private void DataGridView2_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Sets ReadOnly on the whole grid each time a cell is entered, not on the single
                // cell. Rows 0 to 2 and the last row are locked. In other rows only the columns
                // after 10 are editable, and the last column is not; with 22 columns, columns 11
                // to 20 are editable.
                DataGridViewCell oCurrentCell = DataGridView2.CurrentCell;

                int rows = DataGridView2.Rows.Count;
                int iCellI = oCurrentCell.ColumnIndex;
                int iCellJ = oCurrentCell.RowIndex;

                if ((iCellJ == 0) || (iCellJ == 1) || (iCellJ == 2) || (iCellJ == (rows - 1)))
                {
                    DataGridView2.ReadOnly = true;
                }
                else
                {
                    if (iCellI > 10 && iCellI != DataGridView2.Columns.Count - 1)
                    {
                        DataGridView2.ReadOnly = false;
                    }
                    else
                    {
                        DataGridView2.ReadOnly = true;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void DataGridView2_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // When the flag is off, bulk edits do not trigger a recalculation.
                if (blnGridChanged == true)
                {
                    // After the shared grid calculation, the last row's column 11 becomes the
                    // received amount shown in txtRecAmt.
                    Weldano.AmiGridView.RcptPymtGridCalculate(ref DataGridView2);
                    if (DataGridView2[11, DataGridView2.Rows.Count - 1].Value != null)
                    {
                        txtRecAmt.Text = DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString();
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
        #region Property

        private void lblRcvd_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Resets the global customer, item, supplier and agent selections to 0. It then replaces
        /// the form instance held in Program with a new one, so the next opening starts with empty
        /// state.
        /// </summary>
        private void frmSalesReturnZALDANONew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;

            Program.frmZSalesReturnNew = new frmSalesReturnZALDANONew();
        }
        #endregion

        /// <summary>
        /// Reads an uppercased barcode in which the text before the first "Z" is the item number
        /// and each character after it maps to a digit string. Each mapped character is looked up
        /// as B_Character in the barcode settings, and the B_Number values are joined into the
        /// rate. Example: for "AB12ZXY" the item is "AB12"; if X maps to 4 and Y to 5, the rate
        /// text is "45". Any failure clears the item and rate and refocuses the barcode box with
        /// its text selected. An empty box does nothing.
        /// </summary>
        private void txtBarCode_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtBarCode.Text.Trim().Length > 0)
                {
                    string BarCode = txtBarCode.Text.ToString().ToUpper();
                    BarCode = BarCode.ToUpper();
                    int Iindex = BarCode.IndexOf("Z");
                    if (Iindex < 0)
                    {
                        System.Windows.Forms.MessageBox.Show("Invalid Barcode");
                        alstItem.SelText = "";
                        alstItem.SelId = 0;
                        txtRate.Text = "";
                        txtBarCode.Focus();
                        txtBarCode.SelectAll();
                        return;
                    }
                    string itemno = "";
                    string Str1 = "";
                    // A barcode that starts with "Z" gives an empty item number for the lookup.
                    itemno = BarCode.Substring(0, Iindex);

                    // If "Z" is the last character, nothing follows, the loop below does not run,
                    // and the rate becomes empty.
                    Str1 = BarCode.Substring(Iindex + 1, BarCode.Length - Iindex - 1);
                    DataTable Dt = new DataTable();

                    Program.ObjItemDL.ReadAllItemNew_DataTable(ref Dt, itemno, "I", "", 0, "", "", 0);

                    if (Dt.Rows.Count == 0)
                    {
                        System.Windows.Forms.MessageBox.Show("Item is not available for this barcode");
                        alstItem.SelText = "";
                        alstItem.SelId = 0;
                        txtRate.Text = "";
                        txtBarCode.Focus();
                        txtBarCode.SelectAll();
                        return;
                    }
                    // When several items match, the first returned row is used.
                    alstItem.SelText = Dt.Rows[0]["IM_ItemName"].ToString();
                    alstItem.SelGroup = Dt.Rows[0]["GroupName"].ToString();
                    alstItem.SelGroupId = int.Parse(Dt.Rows[0]["IM_GrpNo"].ToString());
                    alstItem.SelId = int.Parse(Dt.Rows[0]["IM_ItemId"].ToString());
                    // A new table is used so the settings rows are not mixed with the item rows.
                    Dt = new DataTable();

                    Program.ObjItemDL.ReadALL_BarcodeSetting(ref Dt);

                    DataView dv = new DataView(Dt);

                    string strMRP = "";

                    // Takes one character at a time from the front until none are left; the first
                    // character without a setting stops the whole parse.
                    while (Str1.Length > 0)
                    {
                        string Str2 = Str1.Substring(0, 1);
                        Str1 = Str1.Substring(1);

                        // Single quotes are doubled so that a quote character in the barcode
                        // cannot break the RowFilter expression.
                        string Fillstring = " B_Character = '" + Str2.Replace("'", "''") + "'";
                        dv.RowFilter = Fillstring;

                        if (dv.Count > 0)
                        {
                            // Only the first matching setting row is used, and its B_Number may be
                            // longer than one character.
                            strMRP = strMRP + dv[0]["B_Number"].ToString();
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show("Invalid Barcode");
                            alstItem.SelText = "";
                            alstItem.SelId = 0;
                            txtRate.Text = "";

                            txtBarCode.Focus();
                            txtBarCode.SelectAll();
                            return;
                        }
                    }
                    // The rate is the joined text and is not checked as a number here; focus then
                    // moves on to the pieces field.
                    txtRate.Text = strMRP.ToString();
                    txtPcs.Focus();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // On an exception the item selection and rate are cleared as well, like the other
                // failure paths, but focus is not moved back to the barcode box.
                alstItem.SelText = "";
                alstItem.SelId = 0;
                txtRate.Text = "";
            }
        }
    }
}
