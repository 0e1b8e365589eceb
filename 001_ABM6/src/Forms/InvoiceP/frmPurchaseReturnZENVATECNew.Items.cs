/*
 * Moves item lines between the entry controls and dataGridView1 on this purchase-return form.
 * AddItem picks SetAddItemNew or SetAddItemEdit from Flag ("N" adds, "E" edits the row in IntRow).
 * Both check quantity, rate and duplicates, then write a row in a wide layout where column 10 "I"
 * marks item rows, 28 holds pieces, 29 meters, 34 rate and 35 amount. Fill_Trandata copies a grid
 * row back into the boxes, and Fill_ControlsForInvoice loads header fields and rows from a list of
 * challans, while FillItemGV writes a narrower layout with item id in column 3 and pieces, rate
 * and amount in 7 to 9. Every method traps its own exceptions, shows the message and writes it to
 * the exception log.
 */
using ABM6_Challan;
using ABM6_Challan.Defination;
using ABM6_Item;
using ABM6_Reference;
using Weldano;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnZENVATECNew : Form
    {
        /// <summary>
        /// Adds a new item row, or overwrites row IntRow when Flag is not "N", from the item picker
        /// and the quantity, rate and remarks boxes. Each Yes/No prompt lets the user go on with a
        /// zero value or duplicate; a No focuses the field in question and leaves the grid
        /// untouched.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                // SelId 0 means no item is picked in alstItem, so nothing is written and focus
                // goes back to the picker.
                if (this.alstItem.SelId == 0L)
                {
                    int num = (int)MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.alstItem.Focus();
                }
                else
                {
                    if (this.txtPcs.Text.ToString() == "")
                        this.txtPcs.Text = "0";
                    if (this.txtRate.Text.ToString() == "")
                        this.txtRate.Text = "0";
                    if (this.txtMeterQty.Text.ToString() == "")
                        this.txtMeterQty.Text = "0";

                    // The unit combo chooses which quantity must be positive: meters for "MTRS" in
                    // any letter case, pieces for any other text.
                    if (this.cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                    {
                        if (Convert.ToDouble(this.txtMeterQty.Text.ToString()) <= 0.0)
                        {
                            DialogResult dialogResult = MessageBox.Show("Do You want to allow Zero Value In Mtrs ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            // Only a No answer stops the add; Yes, or closing the box any other
                            // way, falls through with the zero value kept.
                            if (dialogResult != DialogResult.No)
                            {
                            }
                            else
                            {
                                this.txtMeterQty.Focus();
                                return;
                            }
                        }
                    }
                    else if (Convert.ToDouble(this.txtPcs.Text.ToString()) <= 0.0)
                    {
                        DialogResult dialogResult = MessageBox.Show("Do You want to allow Zero Value In PCS ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dialogResult != DialogResult.No)
                        {
                        }
                        else
                        {
                            this.txtPcs.Focus();
                            return;
                        }
                    }
                    // The rate check runs in both units, so a row with zero pieces and zero rate
                    // can ask two questions in a row.
                    if (Convert.ToDouble(this.txtRate.Text.ToString()) <= 0.0)
                    {
                        DialogResult dialogResult = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dialogResult != DialogResult.No)
                        {
                        }
                        else
                        {
                            this.txtRate.Focus();
                            return;
                        }
                    }
                    // str becomes "T" when another item row already holds the picked item id;
                    // index1 starts at 1 and later becomes the insert position.
                    string str = "";
                    int index1 = 1;
                    int index2 = this.dataGridView1.Rows.Count;
                    // Only rows whose index is below Rows.Count - 34 are scanned; with 40 rows the
                    // loop checks rows 0 to 5, and with 34 rows or fewer it checks none.
                    for (int index3 = 0; index3 < index2 - 34; ++index3)
                    {
                        // A match needs the "I" item tag in column 10 and the same id in column 4;
                        // the row being edited (IntRow) is skipped so an item is not a duplicate
                        // of itself. Value.ToString() throws if either cell is empty, which lands
                        // in the catch block.
                        if (this.dataGridView1[10, index3].Value.ToString() == "I" && index3 != this.IntRow && this.dataGridView1[4, index3].Value.ToString() == this.alstItem.SelId.ToString())
                            str = "T";
                    }

                    // A duplicate item is allowed only after a Yes answer; No returns with focus
                    // on the item picker.
                    if (str.ToString() == "T")
                    {
                        DialogResult dialogResult = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dialogResult != DialogResult.No)
                        {
                        }
                        else
                        {
                            this.alstItem.Focus();
                            return;
                        }
                    }
                    // For a new line the row goes right after the item rows: index1 = 1 + number
                    // of rows tagged "I". With item rows at 1 and 2 that gives 3, so Rows.Insert
                    // puts the new row at index 3 and pushes any rows below it down by one.
                    if (this.Flag == "N")
                    {
                        for (int index3 = 0; index3 <= this.dataGridView1.Rows.Count - 1; ++index3)
                        {
                            if (this.dataGridView1[10, index3].Value.ToString() == "I")
                                ++index1;
                        }
                        this.dataGridView1.Rows.Insert(index1, 1);
                    }
                    else
                        index1 = this.IntRow;
                    // Column 0 gets the grid index as the line number, so an inserted row at 3
                    // shows 3.
                    this.dataGridView1[0, index1].Value = (object)index1;
                    // Columns 1 to 5 hold the customer id, the item's group id and group name, and
                    // the item id and name, all taken from the pickers at the time of the add.
                    this.dataGridView1[1, index1].Value = (object)this.alstCustomer.SelId;
                    this.dataGridView1[2, index1].Value = (object)this.alstItem.SelGroupId.ToString();
                    this.dataGridView1[3, index1].Value = (object)this.alstItem.SelGroup.ToString();
                    this.dataGridView1[4, index1].Value = (object)this.alstItem.SelId.ToString();
                    this.dataGridView1[5, index1].Value = (object)this.alstItem.SelText.ToString();
                    // The "I" tag is what the duplicate scan, the insert-position count and
                    // Fill_TransactionINvoice rely on to tell item rows from the others.
                    this.dataGridView1[10, index1].Value = (object)"I";
                    this.dataGridView1[28, index1].Value = (object)this.txtPcs.Text.ToString();
                    // Column 31 gets "P" only when the combo text is exactly "PCS"; any other
                    // text, including lower-case "pcs", stores "M".
                    if (this.cmbPCSMtrs.Text == "PCS")
                        this.dataGridView1[31, index1].Value = (object)"P";
                    else
                        this.dataGridView1[31, index1].Value = (object)"M";
                    // Column 32 holds the quantity in the chosen unit: pieces for "PCS", otherwise
                    // meters.
                    if (this.cmbPCSMtrs.Text == "PCS")
                        this.dataGridView1[32, index1].Value = (object)this.txtPcs.Text.ToString();
                    else
                        this.dataGridView1[32, index1].Value = (object)this.txtMeterQty.Text.ToString();
                    // Both the piece count (28 and 33) and the meter count (29) are stored,
                    // whatever unit is chosen.
                    this.dataGridView1[33, index1].Value = (object)this.txtPcs.Text.ToString();
                    this.dataGridView1[29, index1].Value = (object)this.txtMeterQty.Text.ToString();
                    this.dataGridView1[34, index1].Value = (object)this.txtRate.Text.ToString();
                    // The amount is always pieces times rate, even in meter mode: 10 pcs at rate
                    // 25 stores "250" in column 35, whatever the meter count is.
                    double double1 = Convert.ToDouble(this.txtPcs.Text);
                    double double2 = Convert.ToDouble(this.txtRate.Text);
                    double num = double1 * double2;
                    this.dataGridView1[35, index1].Value = (object)num.ToString();
                    this.dataGridView1[21, index1].Value = (object)this.txtItemRemarks.Text;
                    // The current cell goes to the last row first and then to the written row, so
                    // the selection ends on the row that was just added or edited.
                    DataGridView dataGridView2 = this.dataGridView1;
                    dataGridView2.CurrentCell = dataGridView2.Rows[dataGridView2.Rows.Count - 1].Cells[0];
                    DataGridView dataGridView3 = this.dataGridView1;
                    dataGridView3.CurrentCell = dataGridView3.Rows[index1].Cells[0];
                    // txtP and txtTotal are refreshed from columns 28 and 35 of the grid's last
                    // row, not from the row just written; an empty cell there throws and reaches
                    // the catch block.
                    this.txtP.Text = this.dataGridView1[28, this.dataGridView1.Rows.Count - 1].Value.ToString();
                    this.txtTotal.Text = this.dataGridView1[35, this.dataGridView1.Rows.Count - 1].Value.ToString();
                    // Resets to add mode so the next click inserts a new row, and restores the
                    // button caption with its Alt+A accelerator.
                    this.Flag = "N";
                    this.btnAdd.Text = "&Add";
                    // Clearing the boxes also sets IntRow back to -1, so no row is left marked for
                    // editing.
                    this.Clear_GridTextBoxes();
                }
            }
            catch (Exception ex)
            {
                // Builds "Err ~ form ~ method() : message Source : source", shows it to the user
                // and writes the same text to the exception log; the method then returns without
                // rethrowing.
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                int num = (int)MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Adds a new item row in the wide layout, taking the group from cmbGroup instead of from
        /// the item picker. Quantities are stored as double, not as text.
        /// </summary>
        public void SetAddItemNewOld()
        {
            try
            {
                int index = 1;
                int num1 = this.dataGridView1.Rows.Count;
                // The duplicate question is asked once for each matching item row, so an item
                // already present twice can prompt twice; a No at any prompt ends the call.
                for (int index1 = 0; index1 < num1; ++index1)
                {
                    if (this.dataGridView1[10, index1].Value.ToString() == "I" && this.dataGridView1[4, index1].Value.ToString() == this.alstItem.SelId.ToString() && MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        return;
                }
                if (Convert.ToDouble(this.txtPcs.Text.ToString()) <= 0.0 || Convert.ToDouble(this.txtRate.Text.ToString()) <= 0.0)
                {
                    DialogResult dialogResult = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dialogResult != DialogResult.No)
                    {
                    }
                    else
                        return;
                }
                // As in SetAddItemNew, the insert index is 1 plus the count of rows tagged "I".
                for (int index1 = 0; index1 <= this.dataGridView1.Rows.Count - 1; ++index1)
                {
                    if (this.dataGridView1[10, index1].Value.ToString() == "I")
                        ++index;
                }
                this.dataGridView1.Rows.Insert(index, 1);
                this.dataGridView1[0, index].Value = (object)index;
                // The group comes from the combo's selected AmisysItem: Value into column 2, Text
                // into column 3. With nothing selected, SelectedItem is null and the call ends in
                // the catch block.
                AmisysItem selectedItem = (AmisysItem)this.cmbGroup.SelectedItem;
                this.dataGridView1[2, index].Value = (object)selectedItem.Value.ToString();
                this.dataGridView1[3, index].Value = (object)selectedItem.Text.ToString();
                this.dataGridView1[4, index].Value = (object)this.alstItem.SelId.ToString();
                this.dataGridView1[5, index].Value = (object)this.alstItem.SelText.ToString();
                this.dataGridView1[10, index].Value = (object)"I";
                // An empty piece box is set to "0" before parsing; the rate box below gets "0.0"
                // the same way.
                if (this.txtPcs.Text != "")
                {
                }
                else
                    this.txtPcs.Text = "0";
                this.dataGridView1[28, index].Value = (object)double.Parse(this.txtPcs.Text.ToString());
                // This path stores a lower-case "p" unit flag in column 31 and leaves columns 29
                // and 32 unset.
                this.dataGridView1[31, index].Value = (object)"p".ToString();
                this.dataGridView1[33, index].Value = (object)double.Parse(this.txtPcs.Text.ToString());
                if (this.txtRate.Text != "")
                {
                }
                else
                    this.txtRate.Text = "0.0";
                this.dataGridView1[34, index].Value = (object)double.Parse(this.txtRate.Text);
                // The amount is pieces times rate, stored as a double: 4 pcs at 12.5 gives 50.0.
                double double1 = Convert.ToDouble(this.txtPcs.Text);
                double double2 = Convert.ToDouble(this.txtRate.Text);
                double d = double1 * double2;
                this.dataGridView1[35, index].Value = (object)d;
                this.dataGridView1[21, index].Value = (object)this.txtItemRemarks.Text;
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                int num2 = (int)MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Writes the entry boxes back into row IntRow without inserting or moving rows. A No at
        /// either zero prompt returns with Flag reset to "N", so the form drops out of edit mode.
        /// </summary>
        public void SetAddItemEdit()
        {
            try
            {
                // count is taken before any change; this method neither adds nor removes rows, so
                // count - 1 below is still the last row.
                int intRow = this.IntRow;
                int count = this.dataGridView1.Rows.Count;
                if (this.txtPcs.Text.ToString() == "")
                    this.txtPcs.Text = "0";
                if (this.txtRate.Text == "")
                    this.txtRate.Text = "0";
                if (this.txtMeterQty.Text.ToString() == "")
                    this.txtMeterQty.Text = "0";
                // The meter or piece quantity and the rate are checked together, so either one
                // being zero raises the same prompt.
                if (this.cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                {
                    if (Convert.ToDouble(this.txtMeterQty.Text.ToString()) <= 0.0 || Convert.ToDouble(this.txtRate.Text.ToString()) <= 0.0)
                    {
                        DialogResult dialogResult = MessageBox.Show("Do You want to allow Zero Meters ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dialogResult != DialogResult.No)
                        {
                        }
                        else
                        {
                            this.Flag = "N";
                            return;
                        }
                    }
                }
                else if (Convert.ToDouble(this.txtPcs.Text.ToString()) <= 0.0 || Convert.ToDouble(this.txtRate.Text.ToString()) <= 0.0)
                {
                    DialogResult dialogResult = MessageBox.Show("Do You want to allow Zero Pcs ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dialogResult != DialogResult.No)
                    {
                    }
                    else
                    {
                        this.Flag = "N";
                        return;
                    }
                }
                // A positive piece count is required even in meter mode and even after a Yes
                // above: with 0 pcs the row is not written and only a message is shown, leaving
                // Flag unchanged.
                if (Convert.ToDouble(this.txtPcs.Text.ToString()) <= 0.0)
                {
                    int num = (int)MessageBox.Show("Pcs. Must be greater then zero");
                }
                else
                {
                    // The same column layout as SetAddItemNew; column 0 is set to the row index
                    // IntRow.
                    this.dataGridView1[0, intRow].Value = (object)intRow;
                    this.dataGridView1[1, intRow].Value = (object)this.alstCustomer.SelId;
                    this.dataGridView1[2, intRow].Value = (object)this.alstItem.SelGroupId.ToString();
                    this.dataGridView1[3, intRow].Value = (object)this.alstItem.SelGroup.ToString();
                    this.dataGridView1[4, intRow].Value = (object)this.alstItem.SelId.ToString();
                    this.dataGridView1[5, intRow].Value = (object)this.alstItem.SelText.ToString();
                    this.dataGridView1[10, intRow].Value = (object)"I";
                    this.dataGridView1[28, intRow].Value = (object)this.txtPcs.Text.ToString();
                    if (this.cmbPCSMtrs.Text == "PCS")
                        this.dataGridView1[31, intRow].Value = (object)"P";
                    else
                        this.dataGridView1[31, intRow].Value = (object)"M";
                    if (this.cmbPCSMtrs.Text == "PCS")
                        this.dataGridView1[32, intRow].Value = (object)this.txtPcs.Text.ToString();
                    else
                        this.dataGridView1[32, intRow].Value = (object)this.txtMeterQty.Text.ToString();
                    this.dataGridView1[33, intRow].Value = (object)this.txtPcs.Text.ToString();
                    this.dataGridView1[29, intRow].Value = (object)this.txtMeterQty.Text.ToString();
                    this.dataGridView1[34, intRow].Value = (object)this.txtRate.Text.ToString();
                    double double1 = Convert.ToDouble(this.txtPcs.Text);
                    double double2 = Convert.ToDouble(this.txtRate.Text);
                    double num = double1 * double2;
                    this.dataGridView1[35, intRow].Value = (object)num.ToString();
                    this.dataGridView1[21, intRow].Value = (object)this.txtItemRemarks.Text;
                    // Totals are copied from the last grid row's columns 28 and 35, as in
                    // SetAddItemNew.
                    this.txtP.Text = this.dataGridView1[28, count - 1].Value.ToString();
                    this.txtTotal.Text = this.dataGridView1[35, count - 1].Value.ToString();
                    // Back to add mode, but unlike SetAddItemNew the entry boxes are left filled
                    // and IntRow is not reset.
                    this.Flag = "N";
                    this.btnAdd.Text = "&Add";
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                int num = (int)MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Entry point for the add button: it routes to the new-row or edit-row path only while
        /// SaveFlag is "New" or "Edit"; in any other state nothing is written.
        /// </summary>
        public void AddItem(long Id)
        {
            try
            {
                // The message does not stop the call; with no item picked, SetAddItemNew stops on
                // its own SelId check, while SetAddItemEdit does not run that check.
                if (this.alstItem.SelText == "")
                {
                    int num = (int)MessageBox.Show("Please Enter Item...");
                }
                if (!(this.SaveFlag == "New") && !(this.SaveFlag == "Edit"))
                    return;
                // Flag values other than "N" or "E" fall through and do nothing.
                if (this.Flag == "N")
                    this.SetAddItemNew();
                else if (this.Flag == "E")
                    this.SetAddItemEdit();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                int num = (int)MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Empties the item entry boxes and the item picker after an add or edit, and leaves focus
        /// on the group combo.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                this.txtPcs.Text = "";
                this.alstItem.Clear();
                this.txtMeterQty.Text = "";
                this.txtRate.Text = "";
                this.txtItemRemarks.Text = "";
                this.cmbGroup.Focus();
                // -1 means no grid row is being edited; SetAddItemNew's duplicate scan then
                // excludes no row.
                this.IntRow = -1;
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                int num = (int)MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Adds or edits a row in a narrow layout: group id and name in 1 and 2, item id and name
        /// in 3 and 4, pieces, rate and amount in 7 to 9, remarks in 10. The New and Edit save
        /// modes repeat the same steps; they differ only in where the remarks are written and how
        /// values are typed.
        /// </summary>
        public void FillItemGV(long Id)
        {
            try
            {
                if (this.SaveFlag == "New")
                {
                    // In New mode an empty item name stops the call with a message and focus on
                    // the picker.
                    if (this.alstItem.SelText == "")
                    {
                        int num1 = (int)MessageBox.Show("Please Select Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        this.alstItem.Focus();
                        return;
                    }
                    if (this.Flag == "N")
                    {
                        int count = this.dataGridView1.Rows.Count;
                        int index2;
                        for (index2 = 0; index2 < count; ++index2)
                        {
                            // Any row whose column 3 holds the picked item id refuses the add. The
                            // cell is parsed with int.Parse, so an empty or non-numeric cell
                            // throws and reaches the catch block.
                            if (int.Parse(this.dataGridView1[3, index2].Value.ToString()) == this.alstItem.SelId)
                            {
                                int num1 = (int)MessageBox.Show("Item Already Exist..", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }
                        }
                        if (Convert.ToDouble(this.txtPcs.Text.ToString()) <= 0.0)
                        {
                            int num1 = (int)MessageBox.Show("Pcs. Must be greater then zero", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                        // The new row's index is the current row count, taken before Rows.Add, so
                        // with 5 rows the new row is row 5.
                        index2 = this.dataGridView1.Rows.Count;
                        // More than 22 existing rows refuses the add, so the grid grows to at most
                        // 23 rows this way.
                        if (index2 > 22)
                        {
                            int num1 = (int)MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            this.dataGridView1.Rows.Add();
                            // Column 0 stores the one-based line number (index + 1); the edit
                            // branch depends on this to find the row again.
                            this.dataGridView1[0, index2].Value = (object)(index2 + 1);
                            AmisysItem selectedItem = (AmisysItem)this.cmbGroup.SelectedItem;
                            this.dataGridView1[1, index2].Value = (object)selectedItem.Value.ToString();
                            this.dataGridView1[2, index2].Value = (object)selectedItem.Text.ToString();
                            this.dataGridView1[3, index2].Value = (object)this.alstItem.SelId.ToString();
                            this.dataGridView1[4, index2].Value = (object)this.alstItem.SelText.ToString();
                            // In New mode pieces and rate are stored as doubles; the amount in
                            // column 9 is their product, e.g. 3 × 40 = 120.
                            this.dataGridView1[7, index2].Value = (object)Convert.ToDouble(this.txtPcs.Text.ToString());
                            this.dataGridView1[8, index2].Value = (object)Convert.ToDouble(this.txtRate.Text);
                            double double1 = Convert.ToDouble(this.txtPcs.Text);
                            double double2 = Convert.ToDouble(this.txtRate.Text);
                            double num1 = double1 * double2;
                            this.dataGridView1[9, index2].Value = (object)num1;
                            // Remarks come from the header txtRemarks box here, not from
                            // txtItemRemarks.
                            this.dataGridView1[10, index2].Value = (object)this.txtRemarks.Text;
                        }
                    }
                    else if (this.Flag == "E")
                    {
                        if (Convert.ToDouble(this.txtPcs.Text.ToString()) <= 0.0)
                        {
                            int num1 = (int)MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }
                        // The row to edit is found from the one-based line number in column 0 of
                        // the current row: a current row showing 4 means grid row 3. A null
                        // CurrentRow throws and reaches the catch block.
                        int index2 = int.Parse(this.dataGridView1[0, this.dataGridView1.CurrentRow.Index].Value.ToString());
                        int index3 = index2 - 1;
                        // The same limit as for adding: a line number whose index exceeds 22 is
                        // refused.
                        if (index3 > 22)
                        {
                            int num1 = (int)MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            this.dataGridView1[0, index3].Value = (object)(index3 + 1);
                            AmisysItem selectedItem = (AmisysItem)this.cmbGroup.SelectedItem;
                            this.dataGridView1[1, index3].Value = (object)selectedItem.Value.ToString();
                            this.dataGridView1[2, index3].Value = (object)selectedItem.Text.ToString();
                            this.dataGridView1[3, index3].Value = (object)this.alstItem.SelId.ToString();
                            this.dataGridView1[4, index3].Value = (object)this.alstItem.SelText.ToString();
                            // In edit mode pieces are stored as text in column 7, while rate and
                            // amount stay doubles.
                            this.dataGridView1[7, index3].Value = (object)this.txtPcs.Text.ToString();
                            this.dataGridView1[8, index3].Value = (object)Convert.ToDouble(this.txtRate.Text);
                            double double1 = Convert.ToDouble(this.txtPcs.Text);
                            double double2 = Convert.ToDouble(this.txtRate.Text);
                            double num1 = double1 * double2;
                            this.dataGridView1[9, index3].Value = (object)num1;
                            this.dataGridView1[10, index3].Value = (object)this.txtRemarks.Text;
                            // After a successful edit the form returns to add mode.
                            this.Flag = "N";
                        }
                    }
                }
                // New mode does not return after its own work, so this check keeps the Edit branch
                // from running for it.
                if (!(this.SaveFlag == "Edit"))
                    return;
                // Edit mode repeats New mode's duplicate, zero and row-limit checks, but the added
                // row gets no remarks in column 10 and the piece count is stored as text.
                if (this.Flag == "N")
                {
                    int count = this.dataGridView1.Rows.Count;
                    int index2;
                    for (index2 = 0; index2 < count; ++index2)
                    {
                        if (int.Parse(this.dataGridView1[3, index2].Value.ToString()) == this.alstItem.SelId)
                        {
                            int num1 = (int)MessageBox.Show("Item Already Exist..");
                            return;
                        }
                    }
                    if (Convert.ToDouble(this.txtPcs.Text.ToString()) <= 0.0)
                    {
                        int num1 = (int)MessageBox.Show("Pcs Must be greater then zero");
                        return;
                    }
                    index2 = this.dataGridView1.Rows.Count;
                    if (index2 > 22)
                    {
                        int num1 = (int)MessageBox.Show("Record Can Not Be Added");
                    }
                    else
                    {
                        this.dataGridView1.Rows.Add();
                        this.dataGridView1[0, index2].Value = (object)(index2 + 1);
                        AmisysItem selectedItem = (AmisysItem)this.cmbGroup.SelectedItem;
                        this.dataGridView1[1, index2].Value = (object)selectedItem.Value.ToString();
                        this.dataGridView1[2, index2].Value = (object)selectedItem.Text.ToString();
                        this.dataGridView1[3, index2].Value = (object)this.alstItem.SelId.ToString();
                        this.dataGridView1[4, index2].Value = (object)this.alstItem.SelText.ToString();
                        this.dataGridView1[7, index2].Value = (object)this.txtPcs.Text.ToString();
                        this.dataGridView1[8, index2].Value = (object)Convert.ToDouble(this.txtRate.Text);
                        double double1 = Convert.ToDouble(this.txtPcs.Text);
                        double double2 = Convert.ToDouble(this.txtRate.Text);
                        double num1 = double1 * double2;
                        this.dataGridView1[9, index2].Value = (object)num1;
                    }
                }
                else
                {
                    // Flag values other than "N" and "E" end the call without changes.
                    if (!(this.Flag == "E"))
                        return;
                    if (Convert.ToDouble(this.txtPcs.Text.ToString()) <= 0.0)
                    {
                        int num1 = (int)MessageBox.Show("Pcs. Must be greater then zero");
                    }
                    else
                    {
                        // As in New mode, the target row is the current row's line number minus
                        // one.
                        int index2 = int.Parse(this.dataGridView1[0, this.dataGridView1.CurrentRow.Index].Value.ToString());
                        int index3 = index2 - 1;
                        if (index3 > 22)
                        {
                            int num1 = (int)MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            this.dataGridView1[0, index3].Value = (object)(index3 + 1);
                            AmisysItem selectedItem = (AmisysItem)this.cmbGroup.SelectedItem;
                            this.dataGridView1[1, index3].Value = (object)selectedItem.Value.ToString();
                            this.dataGridView1[2, index3].Value = (object)selectedItem.Text.ToString();
                            // The item id and name are stored as the picker's raw values here
                            // rather than as strings.
                            this.dataGridView1[3, index3].Value = (object)this.alstItem.SelId;
                            this.dataGridView1[4, index3].Value = (object)this.alstItem.SelText;
                            this.dataGridView1[7, index3].Value = (object)this.txtPcs.Text.ToString();
                            this.dataGridView1[8, index3].Value = (object)Convert.ToDouble(this.txtRate.Text);
                            double double1 = Convert.ToDouble(this.txtPcs.Text);
                            double double2 = Convert.ToDouble(this.txtRate.Text);
                            double num1 = double1 * double2;
                            this.dataGridView1[9, index3].Value = (object)num1;
                            this.dataGridView1[10, index3].Value = (object)this.txtRemarks.Text;
                            this.Flag = "N";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                int num = (int)MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Loads the current grid row back into the entry boxes so it can be changed. The row's
        /// pieces come from column 28 and its rate from column 34, so the row must be in the wide
        /// layout.
        /// </summary>
        public void Fill_Trandata(long Id, int ItemId, int GrpId, int DesginId)
        {
            try
            {
                // In New mode only pieces, rate and item remarks are copied; the pickers keep
                // whatever they already show.
                if (this.SaveFlag == "New")
                {
                    ABM6_Challan.Defination.Challan challan = new ABM6_Challan.Defination.Challan();
                    ChallanTransaction challanTransaction = new ChallanTransaction();
                    ABM6_Item.Item item = new ABM6_Item.Item();
                    string selText = this.alstItem.SelText;
                    string text = this.cmbGroup.Text;
                    this.txtPcs.Text = this.dataGridView1[28, this.dataGridView1.CurrentRow.Index].Value.ToString();
                    this.txtRate.Text = this.dataGridView1[34, this.dataGridView1.CurrentRow.Index].Value.ToString();
                    this.txtItemRemarks.Text = this.dataGridView1[21, this.dataGridView1.CurrentRow.Index].Value.ToString();
                }
                else
                {
                    // Otherwise the item is read from the item store by ItemId, and its name and
                    // id go into the picker.
                    PChallan pchallan = new PChallan();
                    ChallanTransaction challanTransaction = new ChallanTransaction();
                    ABM6_Item.Item itemObj = new ABM6_Item.Item();
                    ABM6_Item.Item objItem = Program.ObjItemDL.ReadItem((long)ItemId);
                    this.alstItem.SelText = ((baseItem)objItem).Name__IM_ItemName;
                    this.alstItem.SelId = Convert.ToInt32(((baseItem)objItem).Id__IM_ItemId);
                    ItemGroup itemGroup = new ItemGroup();
                    // The group is read with the Id argument, not GrpId, and its name is written
                    // to cmbGroup's text.
                    ItemGroup objItemGrp = Program.ObjItemDL.ReadGrpItem(Id);
                    this.cmbGroup.Text = ((baseItem)objItemGrp).Name__IM_ItemName.ToString();
                    this.txtPcs.Text = this.dataGridView1[28, this.dataGridView1.CurrentRow.Index].Value.ToString();
                    this.txtRate.Text = this.dataGridView1[34, this.dataGridView1.CurrentRow.Index].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                int num = (int)MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Fills the header controls from the first challan in the list, joins every challan number
        /// into one box, then builds the item rows from all the challans. An empty list makes
        /// ObjChallan[0] throw ArgumentOutOfRangeException, which reaches the catch block and
        /// leaves the form unchanged.
        /// </summary>
        public void Fill_ControlsForInvoice(ref List<ABM6_Challan.Defination.Challan> ObjChallan)
        {
            try
            {
                int count = ObjChallan.Count;
                string str = "";
                this.txtid.Text = ((baseChallan)ObjChallan[0]).Id__IM_Id.ToString();
                // Customer and agent ids go through ToString and int.Parse, so an id that does not
                // fit in an int throws and stops the load.
                this.alstCustomer.SelId = int.Parse(((baseChallan)ObjChallan[0]).CustomerId__IM_CustId.ToString());
                this.alstCustomer.SelText = ((baseChallan)ObjChallan[0]).CustName.ToString();
                this.txtPrefix.Text = ((baseChallan)ObjChallan[0]).Prefix__IM_Prefix.ToString();
                this.txtInvNo.Text = ((baseChallan)ObjChallan[0]).InvNo__IM_InvNo.ToString();
                this.txtInvoiceNo.Text = ((baseChallan)ObjChallan[0]).InvoiceNumber__IM_InvoiceNo.ToString();
                // Each number is followed by a comma, so challans 12 and 15 give "12,15," with a
                // trailing comma.
                int index = 0;
                while (index < count)
                {
                    str = str + ((baseChallan)ObjChallan[index]).ChallanNo__IM_ChallanNo.ToString() + ",";
                    ++index;
                }
                this.txtChallanNo.Text = str.ToString();
                this.txtLrNo.Text = ((baseChallan)ObjChallan[0]).LRNo__IM_LRNo.ToString();
                this.dtpChallanDate.Value = ((baseChallan)ObjChallan[0]).ChallanDate__IM_ChallanDate;
                this.dtpLrDate.Value = ((baseChallan)ObjChallan[0]).LRDate__IM_LRDate;
                this.alstAgent.SelId = int.Parse(((baseChallan)ObjChallan[0]).AgentId__IM_AgentId.ToString());
                this.alstAgent.SelText = ((baseChallan)ObjChallan[0]).AgentName.ToString();
                this.txtRemarks.Text = ((baseChallan)ObjChallan[0]).Remarks1__IM_Remarks1;
                // Rows are built before the totals are read, so txtP and txtTotal take columns 28
                // and 35 of whichever row ends up last.
                this.Fill_TransactionINvoice(ObjChallan);
                int rowCount = this.dataGridView1.Rows.Count;
                this.txtP.Text = this.dataGridView1[28, rowCount - 1].Value.ToString();
                this.txtTotal.Text = this.dataGridView1[35, rowCount - 1].Value.ToString();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                int num = (int)MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Inserts one grid row per item detail line of every challan in the list. Item group and
        /// name are looked up through Program.ObjItemDL for each line.
        /// </summary>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            try
            {
                ItemGroup objItemGrp = new ItemGroup();
                ABM6_Item.Item objItem = new ABM6_Item.Item();
                int count = ObjlstChallanTran.Count;
                for (int index1 = 0; index1 < count; ++index1)
                {
                    int num = 0;
                    // The line counter restarts at 0 for each challan, so every challan's lines
                    // are inserted from row 1 down; a second challan's lines land above the
                    // first's and push them down.
                    while (num < ((baseChallan)ObjlstChallanTran[index1]).ItemDetail.Count)
                    {
                        // AddColumns is called before each inserted row.
                        this.AddColumns();
                        // Line k goes to row k + 1 with line number k + 1 in column 0, so a
                        // challan with 3 lines fills rows 1 to 3.
                        this.dataGridView1.Rows.Insert(num + 1, 1);
                        this.dataGridView1[0, num + 1].Value = (object)(num + 1);
                        int num1 = Convert.ToInt32(((baseChallan)ObjlstChallanTran[index1]).ItemDetail[num].ItemId__IT_ItemId.ToString());
                        ABM6_Item.Item objItem1 = Program.ObjItemDL.ReadItem((long)num1);
                        // The item's group number is read from the item record and used to load
                        // the group name for column 3.
                        int num2 = Convert.ToInt32(((baseItem)objItem1).GroupNo__IM_GrpNo.ToString());
                        ItemGroup objItemGrp1 = Program.ObjItemDL.ReadGrpItem((long)num2);
                        // Column 1 is set to the text "1" for every loaded row, and column 10 gets
                        // the "I" item tag used by the add and edit methods.
                        this.dataGridView1[1, num + 1].Value = (object)"1";
                        this.dataGridView1[2, num + 1].Value = (object)num2;
                        this.dataGridView1[3, num + 1].Value = (object)((baseItem)objItemGrp1).Name__IM_ItemName;
                        this.dataGridView1[4, num + 1].Value = (object)((baseChallan)ObjlstChallanTran[index1]).ItemDetail[num].ItemId__IT_ItemId.ToString();
                        this.dataGridView1[5, num + 1].Value = (object)((baseChallan)ObjlstChallanTran[index1]).ItemDetail[num].ItemName.ToString();
                        this.dataGridView1[10, num + 1].Value = (object)"I";
                        this.dataGridView1[6, num + 1].Value = (object)((baseChallan)ObjlstChallanTran[index1]).ItemDetail[num].Desc1__IT_Desc1;
                        this.dataGridView1[7, num + 1].Value = (object)((baseChallan)ObjlstChallanTran[index1]).ItemDetail[num].Desc2__IT_Desc2;
                        this.dataGridView1[32, num + 1].Value = (object)Convert.ToDouble(((baseChallan)ObjlstChallanTran[index1]).ItemDetail[num].StockQty__IT_StockQty.ToString());
                        this.dataGridView1[33, num + 1].Value = (object)Convert.ToDouble(((baseChallan)ObjlstChallanTran[index1]).ItemDetail[num].InvQty__IT_InvQty.ToString());
                        // Pieces are stored as double; the meter count is converted with
                        // Convert.ToInt32, so a fractional meter value throws and stops the load.
                        this.dataGridView1[28, num + 1].Value = (object)Convert.ToDouble(((baseChallan)ObjlstChallanTran[index1]).ItemDetail[num].Pcs__IT_Pcs.ToString());
                        this.dataGridView1[29, num + 1].Value = (object)Convert.ToInt32(((baseChallan)ObjlstChallanTran[index1]).ItemDetail[num].Mtrs__IT_Mtrs.ToString());
                        // This second write replaces the meter number just stored, so column 29
                        // ends up holding the text "Mtrs.".
                        this.dataGridView1[29, num + 1].Value = (object)"Mtrs.";
                        // Rate and subtotal are copied as text from the challan line rather than
                        // recomputed from pieces and rate.
                        this.dataGridView1[34, num + 1].Value = (object)((baseChallan)ObjlstChallanTran[index1]).ItemDetail[num].Rate__IT_Rate.ToString();
                        this.dataGridView1[35, num + 1].Value = (object)((baseChallan)ObjlstChallanTran[index1]).ItemDetail[num].SubTotal__IT_SubTotal.ToString();
                        ++num;
                    }
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                int num = (int)MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
    }
}
