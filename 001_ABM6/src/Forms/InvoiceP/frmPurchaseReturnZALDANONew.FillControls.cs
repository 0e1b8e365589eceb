/*
 * Runs the bill-adjustment grid of a purchase-return form and decodes item barcodes. It lays out
 * the grid, decides which cells may be edited, and fills or clears a bill row's adjusted amount
 * when its tick cell is clicked. On save it turns each adjusted bill row into a reference record
 * with per-column detail lines. Rows 0 to 2 and the last row are fixed rows holding totals and
 * on-account figures, and rows from 3 up to the one before last are bill rows; every grid method
 * here relies on that layout, so Set_DataGridView must run before the handlers. Every method
 * except the close handler catches its own exceptions, shows the message and writes it to the
 * exception log.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using ABM6_reference;
using System.Reflection;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnZALDANONew : Form
    {
        #region Grid Method

        #region Combo Box Event

        /// <summary>
        /// Sets ReadOnly on the whole grid each time a cell is entered, so editability follows the
        /// current cell rather than being fixed per cell.
        /// </summary>
        private void DataGridView2_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell oCell = DataGridView2.CurrentCell;

                // This holds the row count, not a row index, so intCurrentRow - 1 below is the
                // last (total) row.
                int intCurrentRow = DataGridView2.Rows.Count;
                int intCurrentColumn = oCell.ColumnIndex;
                int intCurrCellRow = oCell.RowIndex;
                // The three top rows and the last row hold figures, not bills, and are never
                // editable.
                if (intCurrCellRow == 0 || intCurrCellRow == 1 || intCurrCellRow == 2 || intCurrCellRow == intCurrentRow - 1)
                {
                    DataGridView2.ReadOnly = true;
                }
                else
                {
                    // On bill rows only columns 11 up to the second-to-last are editable; with 22
                    // columns, for example, columns 11 to 20 are open and 0 to 10 and 21 are
                    // locked.
                    if (intCurrentColumn <= 10 || intCurrentColumn == DataGridView2.Columns.Count - 1)
                        DataGridView2.ReadOnly = true;
                    else
                        DataGridView2.ReadOnly = false;
                }
            }
            catch (Exception Ex)
            {
                // The log text joins the form name, the method name, the message and the source,
                // and the same text is both shown and logged.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion  Combo Box Event

        #region Cell Click

        /// <summary>
        /// Toggles the tick in column 1 of a bill row and sets that row's adjustment in column 11
        /// from the on-account amount and the row's balance.
        /// </summary>
        private void DataGridView2_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                string chk = "F";
                // Clicks on the fixed top rows and on the last row are ignored.
                if (e.RowIndex > 2 && DataGridView2.Rows.Count - 1 != e.RowIndex)
                {
                    if (e.ColumnIndex == 1)
                    {
                        blnGridChanged = true;
                        double Amt = 0,
                            OnAc = 0,
                            Bal = 0,
                            Adj = 0;
                        // Amt is column 11 of the "Total On A/c." row; a null or blank cell leaves
                        // it at 0.
                        if (DataGridView2[11, 1].Value != null && DataGridView2[11, 1].Value.ToString() != "")
                        {
                            Amt = Double.Parse(DataGridView2[11, 1].Value.ToString());
                        }
                        // OnAc is column 11 of the "On A/c." row.
                        if (DataGridView2[11, 2].Value != null && DataGridView2[11, 2].Value.ToString() != "")
                        {
                            OnAc = Double.Parse(DataGridView2[11, 2].Value.ToString());
                        }
                        // Bal is column 20 of the clicked bill row.
                        if (DataGridView2[20, e.RowIndex].Value != null && DataGridView2[20, e.RowIndex].Value.ToString() != "")
                        {
                            Bal = Double.Parse(DataGridView2[20, e.RowIndex].Value.ToString());
                        }
                        // Adj is column 11 of the last row, read before the tick is changed.
                        if (DataGridView2[11, DataGridView2.Rows.Count - 1].Value != null && DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString() != "")
                        {
                            Adj = Double.Parse(DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString());
                        }

                        // When the adjusted total already exceeds the total on account, the click
                        // does not toggle: the row's adjustment is set to "0", the tick is cleared
                        // and the value-changed handler is called directly once after both writes.
                        if (Adj > Amt)
                        {
                            blnGridChanged = false;
                            DataGridView2[11, e.RowIndex].Value = "0";
                            DataGridView2[1, e.RowIndex].Value = false;
                            blnGridChanged = true;
                            DataGridView2_CellValueChanged(sender, e);
                            return;
                        }

                        // The tick may hold "0"/"1" text or a boolean, so both forms are tested
                        // for the unticked case here and the ticked case below.
                        if (DataGridView2[1, e.RowIndex].Value.ToString() == "0")
                        {
                            // With nothing on account the click does nothing and the box stays
                            // unticked.
                            if (OnAc == 0)
                            {
                                return;
                            }
                            DataGridView2[1, e.RowIndex].Value = true;
                            chk = "T";
                        }
                        else if (Convert.ToBoolean(DataGridView2[1, e.RowIndex].Value.ToString()) == false)
                        {
                            if (OnAc == 0)
                            {
                                return;
                            }
                            DataGridView2[1, e.RowIndex].Value = true;
                            chk = "T";
                        }
                        else
                        {
                            // A ticked row is unticked and its adjustment is cleared further down.
                            if (DataGridView2[1, e.RowIndex].Value.ToString() == "1")
                            {
                                DataGridView2[1, e.RowIndex].Value = false;
                                chk = "F";
                            }
                            else if (Convert.ToBoolean(DataGridView2[1, e.RowIndex].Value.ToString()) == true)
                            {
                                DataGridView2[1, e.RowIndex].Value = false;
                                chk = "F";
                            }
                        }

                        #region Data Insert into Grid

                        if (chk == "T")
                        {
                            // The adjustment is the smaller of on account and balance: with OnAc
                            // 300 and Bal 500 it becomes 300, and with OnAc 600 and Bal 500 it
                            // becomes 500.
                            if (OnAc >= Bal)
                            {
                                DataGridView2[11, e.RowIndex].Value = Bal.ToString();
                            }
                            else
                            {
                                DataGridView2[11, e.RowIndex].Value = OnAc.ToString();
                            }
                        }
                        else
                        {
                            // Unticking stores the number 0, not the text "0" used in the reset
                            // branch above.
                            DataGridView2[11, e.RowIndex].Value = 0;
                        }

                        #endregion Data Insert into Grid
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion Cell Click

        #region Save data

        #region Transaction Wise

        /// <summary>
        /// Rebuilds ObjreferenceMLst from the bill rows, one reference record per row that has an
        /// adjustment, each with its detail lines.
        /// </summary>
        public void Set_TransactionData()
        {
            try
            {
                // Clearing first keeps a repeated call from adding the same rows twice.
                ObjreferenceMLst.Clear();
                int intCnt = DataGridView2.Rows.Count;
                // Only bill rows are scanned: row 3 up to the one before the last row.
                for (int i = 3; i < intCnt - 1; i++)
                {
                    // Only rows whose column 0 is "P" are kept; the fixed rows are given 0 there
                    // in Set_DataGridView.
                    if (DataGridView2[0, i].Value.ToString() == "P")
                    {
                        double dblAdjs = 0;
                        if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                        {
                            dblAdjs = Convert.ToDouble(DataGridView2[11, i].Value.ToString());
                        }

                        // Rows with no adjustment, or a blank one, produce no record.
                        if (dblAdjs > 0)
                        {
                            referenceM ObjReferenceM = new referenceM(Program.MyCmp2, Program.oGlobal);

                            referenceT ObjReferenceT = new referenceT(Program.MyCmp2, Program.oGlobal);
                            ObjReferenceM.Type__R_Type = "PR";
                            ObjReferenceM.RefId__R_RefId = Convert.ToInt64(DataGridView2[2, i].Value.ToString());
                            ObjReferenceM.RefType__R_RefType = DataGridView2[3, i].Value.ToString();
                            ObjReferenceM.MacId__R_MacId = Program.oGlobal.MacId;
                            // RecId numbers bill rows from 1, so grid row 3 gets 1 and row 4 gets
                            // 2.
                            ObjReferenceM.RecId__R_RecId = i - 2;
                            ObjReferenceM.UserId__R_UserId = Program.UserId;
                            ObjReferenceM.Year__R_Year = Program.CurrentYear;
                            ObjReferenceM.InvoiceNo = DataGridView2[4, i].Value.ToString();

                            // Only the day part of the picked date is kept.
                            ObjReferenceM.Date__R_Date = dtpDate.Value.Date;
                            ObjReferenceM.AccId__R_AccId = (long)alstCustomer.SelId;

                            // The amount comes from column 19, and its words are built from that
                            // same value.
                            ObjReferenceM.Amount__R_Amt = Convert.ToDouble(DataGridView2[19, i].Value.ToString());
                            ObjReferenceM.AmtInWords__R_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjReferenceM.Amount__R_Amt, "");
                            ObjReferenceM.Sign__R_Sign = 'D';
                            ObjReferenceM.Flag__R_Flag = "PR";

                            double Bal = 0;
                            if (DataGridView2[9, i].Value != null && DataGridView2[9, i].Value.ToString() != "")
                            {
                                if (DataGridView2[19, i].Value != null && DataGridView2[19, i].Value.ToString() != "")
                                {
                                    // Column 9 plus column 19 is compared with column 8, to the
                                    // paisa, to decide whether the bill is cleared. For example, 400 in column 9
                                    // and 100 in column 19 against 500 in column 8 marks it "T".
                                    // If either of columns 9 and 19 is empty, Bal stays 0 and the
                                    // bill is cleared only when column 8 is also 0.
                                    Bal = Convert.ToDouble(DataGridView2[9, i].Value.ToString()) + Convert.ToDouble(DataGridView2[19, i].Value.ToString());
                                }
                            }

                            // Without both column 8 and column 19, the bill is never marked
                            // cleared.
                            if (DataGridView2[8, i].Value != null && DataGridView2[19, i].Value != null)
                            {
                                if (Math.Round(Convert.ToDouble(DataGridView2[8, i].Value.ToString()), 2) == Math.Round(Bal, 2))
                                {
                                    ObjReferenceM.Clear__R_Clear = "T";
                                }
                                else
                                {
                                    ObjReferenceM.Clear__R_Clear = "F";
                                }
                            }
                            else
                            {
                                ObjReferenceM.Clear__R_Clear = "F";
                            }

                            // Detail lines are added to the record before the record joins the
                            // list.
                            Set_reference_transactionData(ref ObjReferenceM, i);
                            ObjreferenceMLst.Add(ObjReferenceM);
                        }
                    }
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Appends one detail line to ObjreferenceM for each filled payment column 11 to 18 of grid
        /// row i.
        /// </summary>
        public void Set_reference_transactionData(ref referenceM ObjreferenceM, int i)
        {
            try
            {
                #region Payment
                // SrNo is the column minus 10, so it runs 1 to 8; amounts only in columns 11 and
                // 13 give details with SrNo 1 and 3.
                for (int k = 11; k <= 18; k++)
                {
                    // The test is on the text, so only null, blank or exactly "0" is skipped.
                    if (DataGridView2[k, i].Value != null && DataGridView2[k, i].Value.ToString() != "0" && DataGridView2[k, i].Value.ToString() != "")
                    {
                        referenceT ObjreferenceT = new referenceT(Program.MyCmp2, Program.oGlobal);
                        ObjreferenceT.Type__R_Type = "PR";
                        ObjreferenceT.RefId__R_RefId = Convert.ToInt64(DataGridView2[2, i].Value.ToString());
                        ObjreferenceT.RefType__R_RefType = DataGridView2[3, i].Value.ToString();
                        ObjreferenceT.SrNo__R_SrNo = k - 10;
                        // Every detail line is booked to the cash account, whatever the column.
                        ObjreferenceT.AccId__R_AccId = int.Parse(Program.oGlobal.cashAcc.ToString());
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
                #endregion
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion Transaction Wise

        #endregion Save data

        #region Set_DataGridView

        /// <summary>
        /// Rebuilds the grid from an empty state and labels the fixed rows.
        /// </summary>
        public void Set_DataGridView()
        {
            try
            {
                DataGridView2.Rows.Clear();
                DataGridView2.Columns.Clear();
                // With no placeholder new-row, the last row is a real row, which the click and
                // save code read as the total row.
                DataGridView2.AllowUserToAddRows = false;

                // The column and row layout comes from the shared grid helper under the key
                // "selesReturnBillNew"; the writes below expect rows 0 to 3 to exist afterwards.
                Weldano.AmiGridView.SetGridViewRcptPymt("selesReturnBillNew", ref DataGridView2);

                // Row 0 is shown while its cells are written and hidden again afterwards.
                DataGridView2.Rows[0].Visible = true;

                // Column 0 gets 0 on each fixed row, so none of them passes the "P" test in
                // Set_TransactionData.
                DataGridView2[0, 0].Value = 0;
                DataGridView2[1, 0].Value = "";

                DataGridView2[0, 1].Value = 0;
                DataGridView2[4, 1].Value = "Total On A/c.";

                DataGridView2[0, 2].Value = 0;
                DataGridView2[4, 2].Value = "On A/c.";

                DataGridView2[0, 3].Value = 0;
                DataGridView2[4, 3].Value = "Total";

                DataGridView2.Rows[0].Visible = false;

                // Set last, after the grid is fully built.
                blnGridChanged = true;

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion Set_DataGridView

        #endregion Grid Method

        #region Events

        /// <summary>
        /// On Key Press validation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtMeterQty_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The text box is passed by reference, together with the key event, to the shared
                // key validation.
                KeyPressValidation(ref txtMeterQty, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// On close event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmPurchaseReturnZALDANONew_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clears the shared selection IDs so nothing chosen on this form remains selected
            // after it closes.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // The held form reference is replaced by a new, unopened instance of this form instead
            // of the one being closed.
            Program.frmZPurchaseReturnNew = new frmPurchaseReturnZALDANONew();
        }

        #endregion Events

        /// <summary>
        /// Splits the barcode at its first Z into an item code and a coded rate, selects the item
        /// and writes the decoded rate.
        /// </summary>
        private void txtBarCode_Leave(object sender, EventArgs e)
        {
            try
            {
                // A blank barcode leaves the item and rate untouched.
                if (txtBarCode.Text.Trim().Length > 0)
                {
                    string str = txtBarCode.Text.ToString().ToUpper();
                    str = str.ToUpper();
                    // The text is upper-cased first, so a lower-case z also works as the
                    // separator.
                    int indx = str.IndexOf("Z");
                    if (indx < 0)
                    {
                        // Any rejection clears the selected item and the rate and returns focus to
                        // the barcode box with its text selected.
                        MessageBox.Show("Invalid Barcode");
                                    alstItem.SelText = "";
                            alstItem.SelId = 0;
                            txtRate.Text = "";
                            txtBarCode.Focus();
                            txtBarCode.SelectAll();
                        return;
                    }

                    String itmcode = "";
                    String smplstr = "";
                    // For "AB12ZXY" the item code is "AB12" and the coded rate is "XY"; a barcode
                    // ending in Z leaves an empty coded rate and so an empty rate.
                    itmcode = str.Substring(0, indx);
                    smplstr = str.Substring(indx + 1, str.Length - indx-1);

                    DataTable dgItmTbl = new DataTable();
                    // The item is looked up by the text before the Z.
                    Program.ObjItemDL.ReadAllItemNew_DataTable(ref dgItmTbl, itmcode, "I", "", 0, "", "", 0);
                    if (dgItmTbl.Rows.Count == 0)
                    {
                        MessageBox.Show("Item is not available for this barcode");
                        alstItem.SelText = "";
                        alstItem.SelId = 0;
                        txtRate.Text = "";
                        txtBarCode.Focus();
                        txtBarCode.SelectAll();
                        return;
                    }
                    else
                    {
                        // When several items match, the first row is used.
                        alstItem.SelText = dgItmTbl.Rows[0]["IM_ItemName"].ToString();
                        alstItem.SelGroup = dgItmTbl.Rows[0]["GroupName"].ToString();
                        alstItem.SelGroupId = Int32.Parse(dgItmTbl.Rows[0]["IM_GrpNo"].ToString());
                        alstItem.SelId = Int32.Parse(dgItmTbl.Rows[0]["IM_ItemId"].ToString());
                    }

                    dgItmTbl = new DataTable();
                    // The barcode settings map each B_Character to a B_Number.
                    Program.ObjItemDL.ReadALL_BarcodeSetting(ref dgItmTbl);

                    DataView dvItm = new DataView(dgItmTbl);

                    String strnew = "";
                  // Each character after the Z is replaced by its B_Number and the results are
                  // joined in order; if X maps to 4 and Y to 5, "XY" gives 45.
                  while (smplstr.Length > 0)
                  {
                     String shrtstr = smplstr.Substring(0, 1);
                     smplstr = smplstr.Substring(1);

                    // A single quote in the barcode is doubled so the row filter expression stays
                    // valid.
                    String strItm = " B_Character = '" + shrtstr.Replace("'", "''") + "'";
                    
                    dvItm.RowFilter = String.Format(strItm);
                    // A character with no entry in the settings rejects the whole barcode.
                    if (dvItm.Count > 0)
                        {
                            strnew = strnew + dvItm[0]["B_Number"].ToString();
                        }
                        else
                        {
                            MessageBox.Show("Invalid Barcode");
                            alstItem.SelText = "";
                            alstItem.SelId = 0;
                            txtRate.Text = "";
                            txtBarCode.Focus();
                            txtBarCode.SelectAll();
                            return;
                        }
                   }
                    txtRate.Text = strnew.ToString();
                    // After a successful decode, focus moves on to the pieces box.
                    txtPcs.Focus();
                }
                    
            }
            catch (Exception Ex)
            {
                // On an exception the item and rate are cleared too, so no part of a bad barcode
                // stays selected.
                alstItem.SelText = "";
                alstItem.SelId = 0;
                txtRate.Text = "";
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}
