/*
 * Manages the invoice item grid and the entry controls around it: merging pending order lines into
 * the grid, reading an item and rate from a scanned barcode, picking colours, loading a grid row
 * back into the controls for editing, steering keyboard movement and deletion in the grid, and
 * filling the cascading tax, invoice-type, sales and tax-account combos. Column 10 of
 * dataGridView1 marks the row kind, and only rows holding "I" are treated as item rows for
 * editing, deletion, merging and recalculation. Several members share form state: Flag is "E"
 * while a row is loaded for editing and blocks double-click loading and row deletion,
 * Resetrow/currentcell/currentrow pass the end of a cell edit to the next selection change, and
 * blnGridChanged guards recalculation. The combos fill in a chain through their
 * SelectedIndexChanged handlers: tax type, then invoice type, then sales account, then the first
 * tax account.
 */
#region NameSpaces

using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Reflection;
using Weldano;
using IxveRix.Defination;
using ABM6_Invoice.Defination;
using ABM_6.MDI;

#endregion

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceZENVATECNew : Form
    {
        #region Methods

        /// <summary>
        /// Merges lsttransaction into the grid in two passes. The first pass flags every
        /// transaction already shown by an item row with Remark4 "F". The second pass inserts each
        /// unflagged transaction as a new "I" row and then recalculates the charges for the whole
        /// grid.
        /// </summary>
        public void FillGV_PendingOrder()
        {
            DataTable DtItem = new DataTable();

            int intRow;
            // Starts at 1 and gains one for each "I" row, so after the first pass it is the
            // insertion index for new rows. With two item rows it ends at 3.
            int intCount = 1;

            for (intRow = 0; intRow <= dataGridView1.Rows.Count - 1; intRow++)
            {
                // Only item rows take part in the match; other rows are passed over and don't move
                // the insertion point.
                if (dataGridView1[10, intRow].Value.ToString() == "I")   
                {
                    intCount = intCount + 1;
                    for (int intC = 0; intC < lsttransaction.Count; intC++)
                    {
                        // A transaction matches a row only when all four key columns agree: item
                        // id (4), second item id (7), Id (8) and serial number (9).
                        if (dataGridView1[4, intRow].Value.ToString() == lsttransaction[intC].ItemId__IT_ItemId.ToString() && dataGridView1[7, intRow].Value.ToString() == lsttransaction[intC].ItemId1__IT_ItemId1.ToString() && dataGridView1[8, intRow].Value.ToString() == lsttransaction[intC].Id__IT_Id.ToString() && dataGridView1[9, intRow].Value.ToString() == lsttransaction[intC].SrNo__IT_SrNo.ToString())
                        {
                            lsttransaction[intC].Remark4__IT_Remark4 = "F";
                        }
                        else
                        {
                            // Without this check, a later grid row that doesn't match would wipe
                            // the "F" set by an earlier matching row. Each transaction would then
                            // keep only the result of the last row compared. Entries never matched
                            // end with "" and get inserted.
                            if (lsttransaction[intC].Remark4__IT_Remark4 != "F")
                            {
                                lsttransaction[intC].Remark4__IT_Remark4 = "";
                            }
                        }
                    }
                }
            }

            // Second pass: everything not flagged "F" becomes a new item row, placed one after
            // another from intCount onward.
            for (intRow = 0; intRow < lsttransaction.Count; intRow++)
            {
                if (lsttransaction[intRow].Remark4__IT_Remark4.ToString() != "F")
                {
                    // Inserts a single row at intCount. If item rows sit at indices 0–1, intCount
                    // is 3, so the first new row goes to index 3, the next to 4, and so on.
                    dataGridView1.Rows.Insert(intCount, 1);
                    // The visible sequence number equals the insertion index, so it continues from
                    // the count of item rows already present.
                    dataGridView1[0, intCount].Value = intCount;

                    dataGridView1[2, intCount].Value = lsttransaction[intRow].GroupNo.ToString();
                    dataGridView1[3, intCount].Value = lsttransaction[intRow].GrpName.ToString();

                    dataGridView1[4, intCount].Value = lsttransaction[intRow].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, intCount].Value = lsttransaction[intRow].ItemName.ToString();
                    dataGridView1[6, intCount].Value = lsttransaction[intRow].Extra4__IT_Extra4.ToString();

                    dataGridView1[7, intCount].Value = lsttransaction[intRow].ItemId1__IT_ItemId1.ToString();
                    dataGridView1[8, intCount].Value = lsttransaction[intRow].Id__IT_Id.ToString();
                    dataGridView1[9, intCount].Value = lsttransaction[intRow].SrNo__IT_SrNo.ToString();

                    // Sets the row kind to "I" so the new row is treated as an editable, deletable
                    // item row like the others.
                    dataGridView1[10, intCount].Value = "I";

                    dataGridView1[11, intCount].Value = lsttransaction[intRow].S__IT_S.ToString();
                    dataGridView1[12, intCount].Value = lsttransaction[intRow].M__IT_M.ToString();
                    dataGridView1[13, intCount].Value = lsttransaction[intRow].L__IT_L.ToString();
                    dataGridView1[14, intCount].Value = lsttransaction[intRow].XL__IT_XL.ToString();
                    dataGridView1[15, intCount].Value = lsttransaction[intRow].TwoXL__IT_2XL.ToString();
                    dataGridView1[16, intCount].Value = lsttransaction[intRow].ThreeXL__IT_3XL.ToString();
                    dataGridView1[17, intCount].Value = lsttransaction[intRow].FourXL__IT_4XL.ToString();
                    dataGridView1[21, intCount].Value = lsttransaction[intRow].Color__IT_Color.ToString();
                    dataGridView1[22, intCount].Value = lsttransaction[intRow].ColorIds__IT_ColorIds.ToString();
                    dataGridView1[23, intCount].Value = lsttransaction[intRow].Cut__IT_Cut.ToString();

                    // Piece count is written to both column 25 and column 33.
                    dataGridView1[25, intCount].Value = lsttransaction[intRow].Pcs__IT_Pcs.ToString();
                    dataGridView1[33, intCount].Value = lsttransaction[intRow].Pcs__IT_Pcs.ToString();


                    dataGridView1[26, intCount].Value = lsttransaction[intRow].InvQty__IT_InvQty.ToString();
                    // The pending quantity goes into columns 27 and 28.
                    // Fill_Controls_From_GridView later reads column 28 back into txtPcs.
                    dataGridView1[27, intCount].Value = lsttransaction[intRow].Pending.ToString();
                    dataGridView1[28, intCount].Value = lsttransaction[intRow].Pending.ToString();
                    dataGridView1[34, intCount].Value = lsttransaction[intRow].Rate__IT_Rate.ToString();
                    dataGridView1[31, intCount].Value = lsttransaction[intRow].RateType__IT_RateType.ToString();
                    dataGridView1[35, intCount].Value = lsttransaction[intRow].SubTotal__IT_SubTotal.ToString();
                    intCount++;
                }
            }
            // Recalculates the charges for every row once all rows are inserted, rather than once
            // per row.
            AmiGridView.InvoiceGridCalculate_EveryCharge(ref dataGridView1, "F");
        }

        /// <summary>
        /// When the barcode box loses focus, reads an item and a rate from the scanned code, fills
        /// the item selector and rate box, and moves focus to the piece count. Every failure clears
        /// the item selection and rate and returns focus to the barcode box with its text selected.
        /// </summary>
        private void txtBarCode_Leave(object sender, EventArgs e)
        {
            try
            {
                // An empty or whitespace-only box skips all checks and leaves the current
                // selection untouched.
                if (txtBarCode.Text.Trim().Length > 0)
                {
                    string str = "";
                    string str1 = "";
                    string str2 = txtBarCode.Text.ToString().ToUpper();
                    str2 = str2.ToUpper();

                    // Accepted form: a leading "S" and at least 11 characters. Anything past the
                    // eleventh character is cut off below.
                    if (str2.Substring(0, 1) != "S" || str2.Length < 11)
                    {
                        MessageBox.Show("Invalid Barcode");
                        alstItem.SelText = "";
                        alstItem.SelId = 0;
                        txtRate.Text = "";
                        txtBarCode.Focus();
                        txtBarCode.SelectAll();
                        return;
                    }
                    str2 = str2.Substring(0, 11);

                    // Characters 1–4 hold the rate and 5–10 the item code. For "S0125000042", the
                    // rate part is "0125" and the item part is "000042".
                    str = str2.Substring(1, 4);//Rate
                    str1 = str2.Substring(5, 6);//Item
                    DataTable DtItem = new DataTable();
                    string str3 = str1.Substring(0, 1);
                    // Strips leading zeros, so "000042" becomes "42". An item part of all zeros
                    // empties the string, and the next Substring throws; the catch then reports
                    // "Invalid Barcode".
                    while (str3 == "0")
                    {
                        str1 = str1.Substring(1);
                        str3 = str1.Substring(0, 1);
                    }
                    // Looks the item up by the stripped code; only the first returned row is used.
                    Program.ObjItemDL.ReadAllItemNew_DataTable(ref DtItem, str1, "I", "", 0, "", "", 0);
                    if (DtItem.Rows.Count == 0)
                    {
                        MessageBox.Show("Item is not available for this barcode");
                        alstItem.SelText = "";
                        alstItem.SelId = 0;
                        txtRate.Text = "";
                        txtBarCode.Focus();
                        txtBarCode.SelectAll();
                        return;
                    }
                    // Copies name, group and ids from the found row into the item selector. Column
                    // values that don't parse as int throw and end in the catch.
                    alstItem.SelText = DtItem.Rows[0]["IM_ItemName"].ToString();
                    alstItem.SelGroup = DtItem.Rows[0]["GroupName"].ToString();
                    alstItem.SelGroupId = int.Parse(DtItem.Rows[0]["IM_GrpNo"].ToString());
                    alstItem.SelId = int.Parse(DtItem.Rows[0]["IM_ItemId"].ToString());
                    // Strips the rate's leading zeros the same way, so "0125" becomes "125". An
                    // all-zero rate throws and is reported as an invalid barcode.
                    str3 = str.Substring(0, 1);
                    while (str3 == "0")
                    {
                        str = str.Substring(1);
                        str3 = str.Substring(0, 1);
                    }
                    txtRate.Text = str;
                    txtPcs.Focus();
                }
            }
            catch (Exception)
            {
                // Any exception in the parsing or lookup lands here, with the same reset as a
                // badly formed code.
                MessageBox.Show("Invalid Barcode");
                alstItem.SelText = "";
                alstItem.SelId = 0;
                txtRate.Text = "";
                txtBarCode.Focus();
                txtBarCode.SelectAll();
            }
        }

        /// <summary>
        /// Any key pressed in the colour box opens the colour picker for the selected item. It
        /// writes back the chosen names and ids, then sends TAB to move focus on.
        /// </summary>
        private void txtColor_KeyDown(object sender, KeyEventArgs e)
        {
            string str = txtColorId.Text.ToString();
            txtColor.Text = FillGV_Color(ref str, alstItem.SelId);
            txtColorId.Text = str.ToString();
            SendKeys.Send("{TAB}");

        }
        /// <summary>
        /// Shows a multi-select colour list for ItemId, pre-checking the comma-separated ids passed
        /// in Ids. It returns the chosen colour names joined by commas and writes the chosen ids
        /// back through Ids. On cancel, both the returned text and Ids revert to their earlier
        /// values.
        /// </summary>
        public string FillGV_Color(ref string Ids, long ItemId)
        {
            try
            {
                string Color = "";
                // The parsing loop below consumes Ids down to "", so the original is saved here
                // for the cancel path.
                string OldIds = Ids;
                MyMultiCheckList objItemSelection = new MyMultiCheckList();

                DataTable Dt = new DataTable();
                // An ItemId of zero or less skips the read, leaving Dt empty, so the "No Color
                // available" path runs.
                if (ItemId > 0)
                {
                    Program.ObjItemDL.ReadAll_ColorItem(ItemId, ref Dt, "F");
                }
                if (Dt.Rows.Count > 0)
                {
                    List<Weldano.AmisysItem> lstItem = new List<Weldano.AmisysItem>();

                    objItemSelection.dt = Dt;
                    objItemSelection.ValueMember = "CM_Id";
                    objItemSelection.DisplayMember = "CM_ColorName";

                    // Places the list beside the colour box, offsetting by groupBox2 because the
                    // box's location is relative to that group.
                    objItemSelection.X_Axis = this.groupBox2.Left + this.txtColor.Location.X;
                    objItemSelection.Y_Axis = this.txtColor.Location.Y;

                    // Splits the ids into preselected items. A trailing comma is appended so the
                    // loop ends cleanly on the last id.
                    if (Ids != "")
                    {
                        Ids = Ids.ToString() + ",";
                        while (Ids.Contains(','))
                        {
                            Weldano.AmisysItem objItem = new Weldano.AmisysItem();
                            // For "3,7", the string becomes "3,7,", giving items "3" and then "7"
                            // and leaving Ids empty.
                            objItem.Text = Ids.Substring(0, Ids.IndexOf(','));
                            Ids = Ids.Remove(0, objItem.Text.Length + 1);
                            lstItem.Add(objItem);
                        }
                    }
                    objItemSelection.Myitems = lstItem;
                    objItemSelection.ShowDialog();
                    // Only OK applies the selection. Otherwise the colours and ids stay as they were.
                    if (objItemSelection.DialogResult == DialogResult.OK)
                    {
                        // Rebuilds both lists from the dialog's result: Text2 supplies the colour
                        // names and Value the ids, each followed by a comma.
                        lstItem = objItemSelection.Myitems;
                        string Id = "";
                        for (int i = 0; i < lstItem.Count; i++)
                        {
                            Color = Color + lstItem[i].Text2 + ",";
                            Id = Id + lstItem[i].Value + ",";
                        }
                        // Trims the trailing comma. If OK is pressed with nothing chosen, the
                        // result is "" and Ids is also "", because the parse already emptied it.
                        if (lstItem.Count > 0)
                        {
                            Color = Color.Substring(0, Color.Length - 1);
                            Ids = Id.Substring(0, Id.Length - 1);
                        }
                    }
                    else
                    {
                        // On cancel, restores the original ids and returns the colour box's
                        // current text, so the caller writes back what was there.
                        Ids = OldIds;
                        Color = txtColor.Text;
                    }
                }
                else
                {
                    // Reached for an empty colour list or an item id of zero or less. Ids is
                    // returned unchanged, but the returned colour is "", so the caller clears the
                    // colour box.
                    MessageBox.Show("No Color available");
                }
                // The dialog is disposed only on the normal path; the catch returns without it.
                objItemSelection.Dispose();
                return Color;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // On error, returns "" after logging; the caller then puts "" into the colour box.
                return "";
            }
        }

        /// <summary>
        /// Copies the current grid row back into the entry controls so it can be edited, and sets
        /// Flag to "E". Only rows of kind "I" are loaded; any other row is ignored without a
        /// message.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;

                if (dataGridView1[10, dr.Index].Value != null && dataGridView1[10, dr.Index].Value.ToString() != "")
                {
                    if (dataGridView1[10, dr.Index].Value.ToString() == "I")
                    {
                        // Records which row is being edited in IntRow.
                        IntRow = dr.Index;
                        cmbGroup.Text = dataGridView1[3, dr.Index].Value.ToString();
                        alstItem.SelGroup = cmbGroup.Text.ToString();
                        alstItem.SelGroupId = int.Parse(dataGridView1[2, dr.Index].Value.ToString());
                        int Id = int.Parse(dataGridView1[4, dr.Index].Value.ToString());
                        string itemanme = dataGridView1[5, dr.Index].Value.ToString();
                        alstItem.SelText = itemanme.ToString();
                        alstItem.SelId = Id;
                        txtBarCode.Text = dataGridView1[6, dr.Index].Value.ToString();
                        txtColor.Text = dataGridView1[21, dr.Index].Value.ToString();
                        txtColorId.Text = dataGridView1[22, dr.Index].Value.ToString();

                        txtRate.Text = dataGridView1[34, dr.Index].Value.ToString();
                        // The metres box is overwritten only when column 29 has a value; otherwise
                        // it keeps its previous text.
                        if (dataGridView1[29, dr.Index].Value != null && dataGridView1[29, dr.Index].Value.ToString() != "")
                        {
                            txtmtrs.Text = dataGridView1[29, dr.Index].Value.ToString();
                        }
                        // Column 31 holds the rate type. "M" switches to metres entry and enables
                        // the metres box; any other value switches to pieces.
                        if (dataGridView1[31, dr.Index].Value.ToString() == "M")
                        {
                            //MTR TYPE
                            cmbPCSMtrs.Text = "MTRS";
                            txtmtrs.Enabled = true;
                            txtPcs.Text = dataGridView1[28, dr.Index].Value.ToString();
                        }
                        else
                        {
                            cmbPCSMtrs.Text = "PCS";
                            txtmtrs.Enabled = false;
                            //FOR PCS
                            OrderTransaction TranObj = new OrderTransaction(); ;
                            if (dataGridView1[11, dr.Index].Value != null && dataGridView1[11, dr.Index].Value.ToString() != "")
                            {
                                TranObj.S__IT_S = Convert.ToDouble(dataGridView1[11, dr.Index].Value.ToString());
                                if (TranObj.S__IT_S > 0)
                                {
                                    txtPcs.Text = TranObj.M__IT_M.ToString();
                                }
                            }

                            if (dataGridView1[12, dr.Index].Value != null && dataGridView1[12, dr.Index].Value.ToString() != "")
                            {
                                TranObj.M__IT_M = Convert.ToDouble(dataGridView1[12, dr.Index].Value.ToString());
                                if (TranObj.M__IT_M > 0)
                                {
                                    txtPcs.Text = TranObj.M__IT_M.ToString();
                                }
                            }

                            if (dataGridView1[13, dr.Index].Value != null && dataGridView1[13, dr.Index].Value.ToString() != "")
                            {
                                TranObj.L__IT_L = Convert.ToDouble(dataGridView1[13, dr.Index].Value.ToString());
                                if (TranObj.L__IT_L > 0)
                                {
                                    txtPcs.Text = TranObj.L__IT_L.ToString();
                                }
                            }

                            if (dataGridView1[14, dr.Index].Value != null && dataGridView1[14, dr.Index].Value.ToString() != "")
                            {
                                TranObj.XL__IT_XL = Convert.ToDouble(dataGridView1[14, dr.Index].Value.ToString());
                                if (TranObj.XL__IT_XL > 0)
                                {
                                    txtPcs.Text = TranObj.XL__IT_XL.ToString();
                                }
                            }

                            if (dataGridView1[15, dr.Index].Value != null && dataGridView1[15, dr.Index].Value.ToString() != "")
                            {
                                TranObj.TwoXL__IT_2XL = Convert.ToDouble(dataGridView1[15, dr.Index].Value.ToString());
                                if (TranObj.TwoXL__IT_2XL > 0)
                                {
                                    txtPcs.Text = TranObj.TwoXL__IT_2XL.ToString();
                                }
                            }

                            if (dataGridView1[16, dr.Index].Value != null && dataGridView1[16, dr.Index].Value.ToString() != "")
                            {
                                TranObj.ThreeXL__IT_3XL = Convert.ToDouble(dataGridView1[16, dr.Index].Value.ToString());
                                if (TranObj.ThreeXL__IT_3XL > 0)
                                {
                                    txtPcs.Text = TranObj.ThreeXL__IT_3XL.ToString();
                                }
                            }

                            if (dataGridView1[17, dr.Index].Value != null && dataGridView1[17, dr.Index].Value.ToString() != "")
                            {
                                TranObj.FourXL__IT_4XL = Convert.ToDouble(dataGridView1[17, dr.Index].Value.ToString());
                                if (TranObj.FourXL__IT_4XL > 0)
                                {
                                    txtPcs.Text = TranObj.FourXL__IT_4XL.ToString();
                                }
                            }
                            if (dataGridView1[21, dr.Index].Value != null && dataGridView1[21, dr.Index].Value.ToString() != "")
                            {
                                TranObj.Color__IT_Color = dataGridView1[21, dr.Index].Value.ToString();
                            }

                            if (dataGridView1[22, dr.Index].Value != null && dataGridView1[22, dr.Index].Value.ToString() != "")
                            {
                                TranObj.ColorIds__IT_ColorIds = dataGridView1[22, dr.Index].Value.ToString();
                            }
                            // In pieces mode, a new transaction object is appended to
                            // lstInvoiceTran each time a row is loaded this way.
                            lstInvoiceTran.Add(TranObj);

                            // Column 28 finally sets the piece count, overriding any value written
                            // by the size checks above.
                            txtPcs.Text = dataGridView1[28, dr.Index].Value.ToString();
                        }
                        // While Flag stays "E", double-clicking another row does nothing and row
                        // deletion is refused.
                        Flag = "E";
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

        #endregion

        #region KeyDown

        /// <summary>
        /// Only records where the edit ended. The following SelectionChanged uses these values to
        /// move the current cell, and Resetrow makes that happen exactly once.
        /// </summary>
        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            Resetrow = true;
            currentcell = e.ColumnIndex;
            currentrow = e.RowIndex;
        }

        /// <summary>
        /// Decides, each time a cell is entered, whether the grid as a whole may be edited. It
        /// starts read-only and unlocks only for chosen cells.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                int intCell = dataGridView1.CurrentCell.ColumnIndex;
                int intRow = dataGridView1.CurrentCell.RowIndex;
                dataGridView1.ReadOnly = true;

                // A row with no kind value stays read-only.
                if (dataGridView1[10, intRow].Value == null)
                {
                    return;
                }
                // On an item row other than the last grid row, only the last column, the size
                // columns 11–17 and the rate column 34 can be edited.
                if ((dataGridView1.Rows.Count - 1) != intRow && dataGridView1[10, intRow].Value.ToString() == "I")
                {

                    if (intCell == dataGridView1.Columns.Count - 1)
                    {
                        dataGridView1.ReadOnly = false;
                    }
                    else if (intCell >= 11 && intCell <= 17)
                    {
                        dataGridView1.ReadOnly = false;
                    }
                    else if (intCell == 34)
                    {
                        dataGridView1.ReadOnly = false;
                    }
                }
                else
                {
                    // Here the row is either the last grid row or not an item row. Any column
                    // other than 34, or column 34 on the last row, stays read-only.
                    if (intCell == 34 && intRow != dataGridView1.Rows.Count - 1)
                    {
                        if (dataGridView1[10, intRow].Value.ToString() == "I")
                        {
                            dataGridView1.ReadOnly = true;
                            return;
                        }
                    }
                    else
                    {
                        dataGridView1.ReadOnly = true;
                        return;
                    }
                    // Reached only for column 34 on a row that isn't the last and isn't an item
                    // row; this row-count comparison then decides whether the cell is editable.
                    if (dataGridView1.Rows.Count - 32 == intRow)
                    {
                        dataGridView1.ReadOnly = true;
                    }
                    else
                    {
                        dataGridView1.ReadOnly = false;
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
        /// After an edit, recalculates the edited item row and then the charges for the whole grid.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (dataGridView1.CurrentRow == null)
                {
                    return;
                }
                // blnGridChanged is cleared while Grid_Calculation runs, so cell values it writes
                // don't re-enter this handler and recurse.
                if (blnGridChanged)
                {
                    if (dataGridView1[10, dataGridView1.CurrentRow.Index].Value != null && dataGridView1[10, dataGridView1.CurrentRow.Index].Value.ToString() == "I")
                    {
                        blnGridChanged = false;
                        Grid_Calculation();
                        blnGridChanged = true;
                    }
                    // The grid-wide charge recalculation runs even when the current row isn't an
                    // item row.
                    AmiGridView.InvoiceGridCalculate_EveryCharge(ref dataGridView1, "F");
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
        /// Double-clicking loads the current row into the controls and relabels the add button
        /// "Edit".
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            // Ignored while a row is already being edited.
            if (Flag == "E")
            {
                return;
            }
            // Loading is allowed only when SelectedOrderId is 0.
            if (SelectedOrderId == 0)
            {
                btnAdd.Text = "Edit";
                this.Fill_Controls_From_GridView();
            }
        }
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                int intCell = this.dataGridView1.CurrentCell.ColumnIndex;
                string Colname = this.dataGridView1.Columns[intCell].Name;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Enter moves right to the next visible column instead of down. Past the last such column,
        /// it moves to column 13 of the next visible row.
        /// </summary>
        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    {
                        int CellIndex = dataGridView1.CurrentCell.ColumnIndex;
                        int RowIndex = dataGridView1.CurrentCell.RowIndex;
                        // On the last grid row, the method returns before SuppressKeyPress is set,
                        // so the grid handles Enter itself.
                        if (RowIndex == dataGridView1.Rows.Count - 1)
                        {
                            return;
                        }
                        // Stops the grid's own Enter handling, which would move down a row.
                        e.SuppressKeyPress = true;
                        int j = 1;
                        // Steps right past hidden columns. The scan stops at the last column
                        // without checking whether it is visible. From column 11 with 12 hidden
                        // and 13 visible, j ends at 2.
                        while (CellIndex + j != dataGridView1.Columns.Count - 1)
                        {
                            if (dataGridView1.Columns[CellIndex + j].Visible)
                            {
                                break;
                            }
                            j++;
                        }
                        // Reaching the last column counts as the end of the row.
                        if (CellIndex + j == dataGridView1.Columns.Count - 1)
                        {
                            int nindex = RowIndex;
                            // Skips hidden rows below. nindex ends on the last hidden row, so
                            // nindex + 1 is the first visible row after the current one.
                            while (dataGridView1.Rows[RowIndex + 1].Visible == false)
                            {
                                nindex = RowIndex + 1;
                                RowIndex++;
                            }
                            // Each new row starts at column 13.
                            dataGridView1.CurrentCell = dataGridView1[13, nindex + 1];
                        }
                        else
                        {
                            int i = dataGridView1.CurrentCell.RowIndex;
                            dataGridView1.CurrentCell = dataGridView1[CellIndex + j, i];
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Runs once after a cell edit ends and moves the current cell right to the next visible
        /// column, mirroring the Enter handling in KeyDown.
        /// </summary>
        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            if (Resetrow)
            {
                Resetrow = false;
                // An edit that ended in the last grid row gets no redirection.
                if (currentrow == dataGridView1.Rows.Count - 1)
                {
                    return;
                }
                // An edit in the last column jumps straight to column 13 of the next row, without
                // the hidden-row skip used below.
                if (currentcell == dataGridView1.Columns.Count - 1)
                {
                    dataGridView1.CurrentCell = dataGridView1[13, currentrow + 1];
                }
                else
                {
                    // Same scan as KeyDown: it stops at the first visible column to the right or
                    // at the last column.
                    int j = 1;
                    while (currentcell + j != dataGridView1.Columns.Count - 1)
                    {
                        if (dataGridView1.Columns[currentcell + j].Visible)
                        {
                            break;
                        }
                        j++;
                    }
                    if (currentcell + j == dataGridView1.Columns.Count - 1)
                    {
                        int nindex = currentrow;
                        // Advances currentrow itself while skipping hidden rows, so the stored row
                        // index changes too.
                        while (dataGridView1.Rows[currentrow + 1].Visible == false)
                        {
                            nindex = currentrow + 1;
                            currentrow++;
                        }
                        dataGridView1.CurrentCell = dataGridView1[13, nindex + 1];
                    }
                    else
                    {
                        dataGridView1.CurrentCell = dataGridView1[currentcell + j, currentrow];
                    }
                }
            }
        }
        /// <summary>
        /// After a row is removed, renumbers the sequence and recalculates the charges for the
        /// remaining rows.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                Fill_SequenceNo();
                AmiGridView.InvoiceGridCalculate_EveryCharge(ref dataGridView1, "F");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Allows deletion of item rows only, and only while no row is being edited. Refused
        /// deletions are cancelled and the row is kept visible.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    // Makes the row visible again along with cancelling, so the refused row stays
                    // shown.
                    e.Row.Visible = true;
                    return;
                }
                int intRow = e.Row.Index;
                string strflag = "";
                // Only rows of kind "I" may be deleted; strflag records that.
                if (dataGridView1[10, intRow].Value != null && dataGridView1[10, intRow].Value.ToString() == "I")
                {
                    strflag = "T";
                }
                if (strflag == "T")
                {
                    // Runs while the row still exists, so the delete routine can read its cells
                    // before the grid removes it.
                    Delete_RowFrom_ItemGridView(sender, e);
                    // Logs the formatted value of whichever cell is current.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + this.dataGridView1.CurrentCell.FormattedValue.ToString());
                }
                else
                {
                    // Non-item rows are never deleted by the user.
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Check Key Digit

        /// <summary>
        /// Shared KeyPress filter for numeric boxes; any key other than these three is swallowed by
        /// setting Handled.
        /// </summary>
        private void CheckKeyDigit(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (!char.IsDigit(e.KeyChar) && Convert.ToInt32(e.KeyChar) != 8 && Convert.ToInt32(e.KeyChar) != 46)//8=> for backspace   ,  46=> for (.)
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region fnSalesTaxCombofill

        /// <summary>
        /// Binds the tax types to cmbtaxtype and sets the first entry as its text. Nothing is bound
        /// when the read returns no rows.
        /// </summary>
        public void Fill_CmbTaxType1()
        {
            try
            {
                ABM6_Account.Defination.TaxType ObjAccount = new ABM6_Account.Defination.TaxType(Program.MyCmp2);
                DataTable Dt = new DataTable();
                ObjAccount.ReadAllTaxType_DataTable(ref Dt, 0);
                if (Dt.Rows.Count > 0)
                {
                    cmbtaxtype.DisplayMember = "z_taxtype";
                    cmbtaxtype.ValueMember = "Z_Id";
                    // DisplayMember and ValueMember are set before DataSource so the binding uses
                    // those columns. Binding can raise SelectedIndexChanged, which starts the fill
                    // chain with Fill_CmbInvType1.
                    cmbtaxtype.DataSource = Dt;
                    cmbtaxtype.Text = cmbtaxtype.Items[0].ToString();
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
        /// Binds the invoice types for the selected tax type; an empty result leaves the old
        /// binding in place.
        /// </summary>
        public void Fill_CmbInvType1()
        {
            try
            {
                DataTable Dt = new DataTable();
                // Needs cmbtaxtype to have a selected value. A missing or non-numeric value throws
                // and is logged.
                int TaxType = int.Parse(cmbtaxtype.SelectedValue.ToString());
                ABM6_Account.Defination.InvoiceType objact = new ABM6_Account.Defination.InvoiceType(Program.MyCmp2);
                objact.Read_InvoiceType_DataTable(TaxType, ref Dt);
                if (Dt.Rows.Count > 0)
                {
                    cmbInvType.DisplayMember = "Z_InvType";
                    cmbInvType.ValueMember = "Z_ID";
                    cmbInvType.DataSource = Dt;
                    cmbInvType.Text = cmbInvType.Items[0].ToString();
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
        /// Binds the sales accounts for the given tax type and invoice type, then chooses which
        /// account to select.
        /// </summary>
        public void fill_comboSales1(long SalesId1, int SalesId2)
        {
            try
            {
                DataTable Dt = new DataTable();
                int nindex = 0;
                // Passes the global sales group, both ids, 0 and "SR" to the account read.
                Program.ObjAccountDL.ReadAccountSales_DataTable(Program.oGlobal.GrpSales.ToString(), SalesId1, SalesId2, 0, "SR", ref Dt);
                if (Dt.Rows.Count > 0)
                {
                    cmbSales.DisplayMember = "AM_AccName";
                    cmbSales.ValueMember = "AM_AccId";
                    cmbSales.DataSource = Dt;
                }
                // For "TaxFree", the configured sales account is selected when one is set (greater
                // than 0). Otherwise the selection is left as binding made it.
                if (cmbtaxtype.Text == "TaxFree")
                {
                    if (Program.oGlobal.SalesAcc > 0)
                    {
                        cmbSales.SelectedValue = Program.oGlobal.SalesAcc;
                    }
                }
                else
                {
                    // nindex is always 0 here, so every other tax type selects the first account.
                    cmbSales.SelectedIndex = nindex;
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
        /// Fills the first tax-account combo. For "TaxFree", it shows a single "---" entry with
        /// value "0" instead of the rows read.
        /// </summary>
        public void Fill_CmbTax1_1(long TaxTypeId, double Per, string VatType)
        {
            try
            {
                DataTable Dt = new DataTable();
                Program.ObjAccountDL.ReadTax1Acc_DataTable(TaxTypeId, Per, VatType, ref Dt);
                if (cmbtaxtype.Text == "TaxFree")
                {
                    // Reuses the table just read, keeping its columns, but replaces its rows with
                    // the one placeholder row.
                    Dt.Rows.Clear();
                    Dt.Rows.Add();
                    Dt.Rows[0]["AM_AccName"] = "---";
                    Dt.Rows[0]["AM_AccId"] = "0";
                    cmbTax1.DisplayMember = "AM_AccName";
                    cmbTax1.ValueMember = "AM_AccId";
                    cmbTax1.DataSource = Dt;
                }
                else
                {
                    // For other tax types, binds only when accounts were found; an empty result
                    // keeps the previous list.
                    if (Dt.Rows.Count > 0)
                    {
                        cmbTax1.DisplayMember = "AM_AccName";
                        cmbTax1.ValueMember = "AM_AccId";
                        cmbTax1.DataSource = Dt;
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
        /// Fills the second tax-account combo, the inverse of Fill_CmbTax1_1: real accounts appear
        /// only for "VAT", and every other tax type gets the "---"/"0" placeholder.
        /// </summary>
        public void Fill_CmbTax2_2(long TaxTypeId, string VatType)
        {
            try
            {
                DataTable Dt = new DataTable();
                Program.ObjAccountDL.ReadTax2Acc_DataTable(TaxTypeId, VatType, ref Dt);
                if (cmbtaxtype.Text == "VAT")
                {
                    if (Dt.Rows.Count > 0)
                    {
                        cmbTax2.DisplayMember = "AM_AccName";
                        cmbTax2.ValueMember = "AM_AccId";
                        cmbTax2.DataSource = Dt;
                    }
                }
                else
                {
                    Dt.Rows.Clear();
                    Dt.Rows.Add();
                    Dt.Rows[0]["AM_AccName"] = "---";
                    Dt.Rows[0]["AM_AccId"] = "0";
                    cmbTax2.DisplayMember = "AM_AccName";
                    cmbTax2.ValueMember = "AM_AccId";
                    cmbTax2.DataSource = Dt;
                }
                // Sets the first entry as the combo's text; the placeholder path always has one
                // row.
                if (Dt.Rows.Count > 0)
                {
                    cmbTax2.Text = cmbTax2.Items[0].ToString();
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
        /// First link of the chain: a new tax type reloads the invoice types.
        /// </summary>
        private void cmbtaxtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            Fill_CmbInvType1();
        }

        /// <summary>
        /// Second link: passes both selected ids to reload the sales accounts. A missing selection
        /// throws, since this handler has no catch.
        /// </summary>
        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            int TaxId = int.Parse(cmbtaxtype.SelectedValue.ToString());
            int InvTypeId = int.Parse(cmbInvType.SelectedValue.ToString());
            fill_comboSales1(TaxId, InvTypeId);
        }

        /// <summary>
        /// Last link: a new sales account decides the invoice number and fills the first
        /// tax-account combo from the account's tax type and percent.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {

            try
            {
                DataRowView drv = (DataRowView)cmbSales.SelectedItem;
                DataRow drSelect = drv.Row;
                // When editing a saved invoice, keeping its original sales account keeps its saved
                // number. Any other account, or any new invoice, takes a fresh number from
                // Get_InvNo.
                if (SaveFlag == "Edit")
                {
                    // Shows the stored number in txtInvNo, its formatted form from
                    // GetInvoiceNumber in txtInvoiceNo, and the same formatted text in txtBaleNo.
                    if (ObjInvoice.SalesAccId__IM_SalesAccId == int.Parse(drSelect["AM_accId"].ToString()))
                    {
                        int SaveNumber = ObjInvoice.InvNo__IM_InvNo;
                        txtInvNo.Text = SaveNumber.ToString();
                        txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(SaveNumber);
                        txtBaleNo.Text = txtInvoiceNo.Text.ToString();
                    }
                    else
                    {
                        Get_InvNo();
                    }
                }
                else
                {
                    Get_InvNo();
                }
                // The tax type and tax percent come from the selected account's row. Values that
                // don't parse throw and are logged.
                int cmbTxtyp = int.Parse(drSelect["AD_TaxTypeId"].ToString());
                double taxper = double.Parse(drSelect["AD_TaxPer"].ToString());
                string VatType;
                // "VAT" passes "O" as the VAT type to the tax-account read; every other tax type
                // passes "-".
                if (cmbtaxtype.Text == "VAT")
                {
                    VatType = "O";
                }
                else
                {
                    VatType = "-";
                }
                Fill_CmbTax1_1(cmbTxtyp, taxper, VatType);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
    }
}
