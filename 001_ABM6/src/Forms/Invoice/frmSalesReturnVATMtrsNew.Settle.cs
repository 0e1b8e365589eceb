/*
 * Backs the settlement grid of the sales return form, where the user spreads the returned amount
 * across the listed reference rows. Set_DataGridView builds the grid with fixed rows for the
 * on-account figures and a last total row. txtTotal_TextChanged and DataGridView2_CellClick write
 * into the amount column 11, and DataGridView2_CellValueChanged recalculates the grid and copies
 * the total into txtRecAmt. All of these share the blnGridChanged flag, which turns recalculation
 * off while several cells are written and back on afterwards. Set_reference_transactionData later
 * reads columns 11 to 18 of a row to build the reference entries that get saved.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using ABM6_Item;
using ABM6_reference;

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnVATMtrsNew : Form
    {
        /// <summary>
        /// Adds one referenceT to ObjreferenceM.ItemDetail for each non-empty, non-zero amount in
        /// columns 11 to 18 of row i, so a row can give zero to eight entries.
        /// </summary>
        public void Set_reference_transactionData(ref ABM6_reference.referenceM ObjreferenceM, int i)
        {
            try
            {
                for (int c1 = 11; c1 <= 18; c1++)
                {
                    // Cells holding null, an empty string or the exact text "0" are skipped. A
                    // value such as "0.00" is not caught here and becomes an entry with a zero
                    // amount.
                    if (this.DataGridView2[c1, i].Value != null && DataGridView2[c1, i].Value.ToString() != "0" && this.DataGridView2[c1, i].Value.ToString() != "0" && this.DataGridView2[c1, i].Value.ToString() != "")
                    {
                        referenceT ObjReferenceT = new ABM6_reference.referenceT(Program.MyCmp2, Program.oGlobal);

                        ObjReferenceT.Type__R_Type = "SR";
                        // Column 2 must hold a whole number, because Convert.ToInt64 throws on
                        // anything else and the catch below then stops the loop for this row.
                        ObjReferenceT.RefId__R_RefId = Convert.ToInt64(this.DataGridView2[2, i].Value.ToString());
                        ObjReferenceT.RefType__R_RefType = this.DataGridView2[3, i].Value.ToString();
                        // SrNo numbers the entries by source column: column 11 gives 1 and column
                        // 18 gives 8, so the numbers can have gaps where cells were skipped.
                        ObjReferenceT.SrNo__R_SrNo = c1 - 10;
                        // Every entry is booked against the global cash account, whichever row it
                        // comes from.
                        ObjReferenceT.AccId__R_AccId = int.Parse(Program.oGlobal.cashAcc.ToString());
                        ObjReferenceT.Flag__R_Flag = "SR";
                        if (this.DataGridView2[c1, i].Value != null)
                        {
                            ObjReferenceT.Amt__R_Amt = Convert.ToDouble(this.DataGridView2[c1, i].Value.ToString());
                        }
                        else
                        {
                            ObjReferenceT.Amt__R_Amt = 0;
                        }
                        // Every entry is signed "D", whichever column it comes from.
                        ObjReferenceT.Sign__R_Sign = "D";

                        ObjreferenceM.ItemDetail.Add(ObjReferenceT);
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is shown and logged but not rethrown, so the caller carries on with
                // whatever entries were added before the failure.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the grid from nothing, so any allocations already entered are lost. It ends by
        /// turning recalculation back on.
        /// </summary>
        public void Set_DataGridView()
        {
            try
            {
                // Rows are cleared before columns so the layout call below starts from an empty
                // grid.
                this.DataGridView2.Rows.Clear();
                this.DataGridView2.Columns.Clear();
                // With user-added rows turned off, Rows.Count - 1 is a real total row and not the
                // blank new-row placeholder, which the other handlers rely on.
                this.DataGridView2.AllowUserToAddRows = false;
                AmiGridView.SetGridViewRcptPymt("selesReturnBillNew", ref DataGridView2);
                // The code after this call needs at least four rows to exist. Row 0 is made
                // visible while its cells are filled and hidden again at the end.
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
                // Writes made by the layout call and the lines above do not trigger recalculation
                // until this flag is set.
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
        /// Keeps on-account rows 1 and 2 of column 11 equal to the total typed in txtTotal. Empty
        /// text counts as 0, and text that is not a number throws into the catch.
        /// </summary>
        private void txtTotal_TextChanged(object sender, EventArgs e)
        {
            try
            {
                double total = 0;
                double recamt = 0;

                if (this.txtTotal.Text!=null && this.txtTotal.Text.ToString() != "")
                {
                    total = Convert.ToDouble(this.txtTotal.Text.ToString());
                }

                if (this.txtRecAmt.Text != null && this.txtRecAmt.Text.ToString() != "")
                {
                    recamt = Convert.ToDouble(this.txtRecAmt.Text.ToString());
                }

                // When the received amount is larger than the new total, existing allocations are
                // cleared first. For example, total 500 and received 700 clears the "I" rows and
                // then writes 500 into rows 1 and 2.
                if (recamt>total)
                {
                    // This check only matters when total is negative, because for any total of
                    // zero or more, recamt > total already means recamt is positive.
                    if(recamt> 0)
                    {
                        if (this.DataGridView2.Rows.Count > 1)
                        {
                            // Recalculation is paused so that zeroing many rows does not run the
                            // grid calculation once per cell.
                            blnGridChanged = false;
                            // Row 0 and the last total row are left out. A null in column 0 of any
                            // row in between throws, and the catch ends the loop early.
                            for (int c2 = 1; c2 < this.DataGridView2.Rows.Count - 1; c2++)
                            {
                                if (this.DataGridView2[0, c2].Value.ToString() == "I")
                                {
                                    if (this.DataGridView2[11, c2].Value != null && this.DataGridView2[11, c2].Value.ToString() != "")
                                    {
                                        this.DataGridView2[11, c2].Value = "0";
                                        // The row's check box is cleared along with its amount, so
                                        // a later click in DataGridView2_CellClick treats the row
                                        // as unselected.
                                        this.DataGridView2[1, c2].Value = false;
                                    }
                                }

                            }
                            // Recalculation is turned back on before rows 1 and 2 are written, so
                            // those two writes pass the gate in DataGridView2_CellValueChanged.
                            blnGridChanged = true;
                            this.DataGridView2[11, 1].Value = total.ToString();
                            this.DataGridView2[11, 2].Value = total.ToString();
                        }
                    }
                }
                else
                {
                    if (this.DataGridView2.Rows.Count > 1)
                    {
                        this.DataGridView2[11, 1].Value = total.ToString();
                        this.DataGridView2[11, 2].Value = total.ToString();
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
        /// Toggles the check box in column 1 of an ordinary reference row and fills or clears that
        /// row's amount in column 11. Rows 0 to 2 and the last total row are ignored.
        /// </summary>
        private void DataGridView2_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                string strTag = "F";
                if (e.RowIndex > 2 && this.DataGridView2.Rows.Count - 1 != e.RowIndex)
                {
                    if (e.ColumnIndex == 1)
                    {
                        // The flag is set here, so each write below passes the recalculation gate
                        // if the grid raises its value-changed event for it.
                        this.blnGridChanged = true;
                        double totalBal = 0;
                        double Bal = 0;
                        double balAmt = 0;
                        double recamt = 0;

                        // Row 1 column 11 holds the total on account, row 2 holds the amount still
                        // on account, column 20 holds this row's balance, and the last row holds
                        // the sum received.
                        if (this.DataGridView2[11, 1].Value!=null && this.DataGridView2[11, 1].Value.ToString() != "")
                        {
                            totalBal = double.Parse(this.DataGridView2[11, 1].Value.ToString());
                        }

                        if (this.DataGridView2[11, 2].Value != null && this.DataGridView2[11, 2].Value.ToString() != "")
                        {
                            Bal = double.Parse(this.DataGridView2[11, 2].Value.ToString());
                        }
                        if (this.DataGridView2[20, e.RowIndex].Value != null && this.DataGridView2[20, e.RowIndex].Value.ToString() != "")
                        {
                            balAmt = double.Parse(this.DataGridView2[20, e.RowIndex].Value.ToString());
                        }

                        if (this.DataGridView2[11, this.DataGridView2.Rows.Count - 1].Value != null && this.DataGridView2[11, this.DataGridView2.Rows.Count - 1].Value.ToString() != "")
                        {
                            recamt = double.Parse(this.DataGridView2[11, this.DataGridView2.Rows.Count - 1].Value.ToString());
                        }

                        // If more has been received than the total on account, the click clears
                        // this row instead of toggling it. The calculation is then called
                        // directly, because the row was written while the gate was closed.
                        if(recamt> totalBal)
                        {
                            blnGridChanged = false;
                            this.DataGridView2[11, e.RowIndex].Value = "0";
                            this.DataGridView2[1, e.RowIndex].Value = false;
                            this.blnGridChanged = true;
                            DataGridView2_CellValueChanged(sender, e);
                            return;
                        }
                        // The box can hold 0, 1 or a boolean value. Any text other than these
                        // fails in Convert.ToBoolean and goes to the catch.
                        if (this.DataGridView2[1, e.RowIndex].Value.ToString() == "0")
                        {
                            // Nothing is left on account to spread, so the box stays unchecked and
                            // no amount is written.
                            if (Bal == 0)
                            {
                                return;
                            }
                            this.DataGridView2[1, e.RowIndex].Value = true;
                            strTag = "T";
                        }
                        else if (this.DataGridView2[1, e.RowIndex].Value.ToString() != "1" && Convert.ToBoolean(this.DataGridView2[1, e.RowIndex].Value.ToString()) == false)
                        {
                            if (Bal == 0)
                            {
                                return;
                            }
                            this.DataGridView2[1, e.RowIndex].Value = true;
                            strTag = "T";
                        }
                        else
                        {

                            if (this.DataGridView2[1, e.RowIndex].Value.ToString() == "1")
                            {
                                this.DataGridView2[1, e.RowIndex].Value = false;
                                strTag = "F";
                            }
                            else if (Convert.ToBoolean(this.DataGridView2[1, e.RowIndex].Value.ToString()) == true)
                            {
                                this.DataGridView2[1, e.RowIndex].Value = false;
                                strTag = "F";
                            }
                        }
                        // A checked row takes the smaller of its own balance and what is left on
                        // account. For example, 300 left and a balance of 450 gives 300, while 300
                        // left and a balance of 120 gives 120.
                        if (strTag == "T")
                        {
                            if (Bal >= balAmt)
                            {
                                this.DataGridView2[11, e.RowIndex].Value = balAmt.ToString();
                            }
                            else
                            {
                                this.DataGridView2[11, e.RowIndex].Value = Bal.ToString();
                            }
                        }
                        else
                        {
                            // An unchecked row is set to 0 as a number, where other paths write
                            // the text "0". Both forms are skipped later by
                            // Set_reference_transactionData.
                            this.DataGridView2[11, e.RowIndex].Value = 0;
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
        private void DataGridView2_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // ReadOnly is a setting for the whole grid, so it is changed each time a cell is
                // entered and applies to the cell that has focus.
                DataGridViewCell cell = DataGridView2.CurrentCell;
                int rw = DataGridView2.Rows.Count;
                int cl = cell.ColumnIndex;
                int rw1 = cell.RowIndex;
                // The fixed rows and the last total row make DataGridView2 read-only.
                if (rw1 == 0 || rw1 == 1 || rw1 == 2 || rw1 == rw - 1)
                {
                    this.DataGridView2.ReadOnly = true;
                    return;
                }
                // Columns 0 to 10 and the last column stay read-only, and only columns 11 up to
                // the second-to-last can be edited. The check box in column 1 is therefore set
                // only from code in DataGridView2_CellClick.
                if (cl <= 10 || cl == DataGridView2.Columns.Count - 1)
                {
                    this.DataGridView2.ReadOnly = true;
                }
                else
                {
                    this.DataGridView2.ReadOnly = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void DataGridView2_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Writes made while blnGridChanged is false are ignored here, which is how batch
                // updates avoid running the calculation for every cell.
                if (blnGridChanged == true)
                {
                    AmiGridView.RcptPymtGridCalculate(ref DataGridView2);
                    if (DataGridView2[11, DataGridView2.Rows.Count - 1].Value != null)
                    {
                        // The received amount shown in txtRecAmt is read back from column 11 of
                        // the last total row after each recalculation.
                        this.txtRecAmt.Text = DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString();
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
        /// Any key pressed in the remarks box opens a modal picker of keywords from group 51. The
        /// chosen item's text replaces the remarks text.
        /// </summary>
        private void txtItemRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            AmisysItem ObjItem;
            ABM_6.MDI.frmList objResult = new ABM_6.MDI.frmList();
            objResult.strKeyCode = "Description";
            objResult.Text = "Description";
            objResult.intKeyNo = 51;
            string keyValue = null;

            // KeyValue 65 to 90 are the letter keys A to Z. The letter's key name is passed in as
            // the first search text, so typing a letter starts the search.
            if (e.KeyValue >= 65 && e.KeyValue <= 90)
            {
                keyValue = e.KeyCode.ToString();
                objResult.InputText = keyValue;
            }

            List<Keyword> objList = new List<Keyword>();
            objList = Program.ObjKeywordDL.FillList(51);

            List<AmisysItem> ObjAmiLst = new List<AmisysItem>();
            for (int cnt = 0; cnt < objList.Count; cnt++)
            {
                // Each keyword is wrapped as an AmisysItem made from its value and group number,
                // the form the picker list uses.
                ObjAmiLst.Add(new AmisysItem(objList[cnt].KeyValue__Z_KeyValue, objList[cnt].GrpNo__Z_GrpNo));
            }

            objResult.Myitems = ObjAmiLst;

            // The picker opens at a fixed offset from the gbWork group box, so it stays in the
            // same place on screen relative to the form.
            objResult.X_Axis = gbWork.Location.X + 250;
            objResult.Y_Axis = gbWork.Location.Y + 100;
            objResult.W_Width = 300;
            objResult.H_Height = 350;
            objResult.ShowDialog();

            ObjItem = objResult.SelItem;

            // Whatever SelItem holds after the dialog closes is used directly. No selection check
            // is made before its Text is read.
            this.txtItemRemarks.Text = ObjItem.Text;

            // The Tab key press moves focus to the next control once a remark has been chosen.
            SendKeys.Send("{TAB}");
        }
        private void frmSalesReturnVATMtrsNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The selected customer, item, supplier and agent IDs on the shared global object are
            // cleared so the next form does not start with this one's selection.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // The shared reference is replaced with a new instance, so later code that shows
            // Program.frmZSalesReturnNew gets a fresh form rather than this closed one.
            Program.frmZSalesReturnNew = new frmSalesReturnVATMtrsNew();
        }
    }
}
