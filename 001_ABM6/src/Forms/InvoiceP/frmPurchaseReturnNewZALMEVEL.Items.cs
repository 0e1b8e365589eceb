/*
 * Handles the item lines of a purchase return form's grid: it checks the values typed for an item,
 * adds or overwrites a grid row, loads a row back into the input boxes, and fills the grid from a
 * list of challans. Three form fields steer the work: SaveFlag ("New" or "Edit") picks the branch,
 * Flag ("N" for a new line, "E" for an edit) picks insert or overwrite, and IntRow holds the grid
 * row being edited, with -1 meaning none. AddItem is the entry point and passes control to
 * SetAddItemNew or SetAddItemEdit. Fill_ControlsForInvoice fills the header boxes, then calls
 * Fill_TransactionINvoice for the rows. Each method catches its own exceptions, then shows and
 * logs one message built from the form and method name.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using ObbeNix;
using ABM6_Challan;
using ABM6_Challan.Defination;
using ABM6_Item;
using ABM6_Reference;
using System.Reflection;
using ClassLibrary1;

namespace ABM_6.Forms.InvoiceP
{
    using Challan = ABM6_Challan.Defination.Challan;
    using Item = ABM6_Item.Item;
    public partial class frmPurchaseReturnNewZALMEVEL : Form
    {
        public void SetAddItemNew()
        {

            try
            {
                // An item must be chosen before anything else runs; focus goes back to the item
                // list so the user can pick one.
                if (alstItem.SelText == "")
                {                 
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstItem.Focus();
                    return;
                }

                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }
                if (txtRate.Text.ToString() == "")
                {
                    txtRate.Text = "0";
                }

                if (txtCut.Text.ToString() == "")
                {
                    txtCut.Text = "0";
                }

                if (txtMeterQty.Text.ToString() == "")
                {
                    txtMeterQty.Text = "0";
                }


                // The unit combo decides which quantity must be above zero: meters when its text
                // is "MTRS" in any case, pcs otherwise. Answering Yes lets a zero quantity
                // through, while No returns with focus on the box at fault.
                if (cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                {
                    if (Convert.ToDouble(txtMeterQty.Text.ToString()) <= 0)
                    {
                        DialogResult dlr = MessageBox.Show("Do You want to allow Zero Meters ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                        if (dlr == DialogResult.No)
                        {
                            txtMeterQty.Focus();
                            return;
                        }
                    }

                }
                else
                {
                    if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0 )
                    {
                        DialogResult dlr = MessageBox.Show("Do You want to allow Zero Pcs ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                        if (dlr == DialogResult.No)
                        {
                            txtPcs.Focus();
                            return;
                        }
                    }
                }

                // The rate is checked on its own, after the quantity, so a line with zero quantity
                // and zero rate needs two Yes answers.
                if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult dlr = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlr == DialogResult.No)
                    {
                        txtRate.Focus();
                        return;
                    }
                }

                // intRow starts at 1 because row 0 sits above the item rows. tag is set to "T"
                // when the chosen item already appears on an item row.
                int intRow = 1;
                string tag = "";
                int rc = dataGridView1.Rows.Count;
                for (int i = 0; i < rc; i++)
                {
                    // Only rows marked "I" in column 10 count as items. The row being edited
                    // (IntRow) is skipped so it does not match itself. ToString is called on
                    // column 10 of every row, so each row must hold a value there.
                    if (dataGridView1[10, i].Value.ToString() == "I" && i != IntRow)
                    {
                        if (dataGridView1[4,i].Value.ToString() == alstItem.SelId.ToString())
                        {

                        
                        tag = "T";
                    }
                }
                }

                // However many rows match, the user sees one duplicate prompt. Yes keeps going and
                // No returns to the item list.
                if (tag.ToString() == "T")
                {
                    DialogResult dlr = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlr == DialogResult.No)
                    {

                        alstItem.Focus();
                        return;
                    }
                }
             
                // A new line goes straight after the existing item rows. For example, with row 0
                // on top and items in rows 1 and 2, the count gives intRow 1 + 2 = 3, so one row
                // is inserted at index 3 and any rows below it move down.
                if (Flag == "N")
                {

                    for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                    {

                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {
                            intRow = intRow + 1; //Count Whitout header
                        }

                    }

                    dataGridView1.Rows.Insert(intRow, 1);

                }
                else
                {
                    // In any other Flag state no row is inserted, and the row named by IntRow is
                    // overwritten in place.
                    intRow = IntRow;
                }

                // Column 0 gets the row index as the line number, and the customer, group and item
                // come from the list controls, not from cmbGroup.
                dataGridView1[0, intRow].Value = intRow;
                dataGridView1[1, intRow].Value = alstCustomer.SelId;
                dataGridView1[2, intRow].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, intRow].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, intRow].Value = alstItem.SelId.ToString();
                dataGridView1[5, intRow].Value = alstItem.SelText.ToString();
                dataGridView1[10, intRow].Value = "I";
                dataGridView1[23, intRow].Value = txtTrnasBaleNo.Text.ToString();
                dataGridView1[26, intRow].Value = txtCut.Text.ToString();
                dataGridView1[28, intRow].Value = txtPcs.Text.ToString();
                dataGridView1[29, intRow].Value = txtMeterQty.Text.ToString();
                // Column 31 holds "P" only when the unit text is exactly "PCS"; any other text
                // stores "M".
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, intRow].Value = "P";
                }
                else
                {
                    dataGridView1[31, intRow].Value = "M";
                }

                // Column 32 holds the quantity in the chosen unit, pcs for "PCS" and meters
                // otherwise, while columns 28 and 29 always keep both.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[32, intRow].Value = txtPcs.Text.ToString();
                }
                else
                {
                    dataGridView1[32, intRow].Value = txtMeterQty.Text.ToString();
                }

                // The line amount is pcs times rate whatever the unit, so meters never enter it.
                // For example, 5 pcs at rate 120 stores "600" in column 35 as text.
                double dblAdd, dblAmount, dblSubTotal;
                dataGridView1[33, intRow].Value = txtPcs.Text.ToString();
                dataGridView1[34, intRow].Value = txtRate.Text.ToString();
                dblAdd = Convert.ToDouble(txtPcs.Text);
                dblAmount = Convert.ToDouble(txtRate.Text);
                dblSubTotal = dblAdd * dblAmount;
                dataGridView1[35, intRow].Value = dblSubTotal.ToString();
                dataGridView1[21, intRow].Value = txtItemRemarks.Text;

                // The current cell moves first to the last row, then to the written row, so the
                // written row ends up as the current one.
                dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.Rows.Count - 1];
                dataGridView1.CurrentCell = dataGridView1[0, intRow];
                // The summary boxes are read from columns 28 and 35 of the grid's last row, not
                // summed here.
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString();
                // The form returns to add mode: Flag goes back to "N", the button text back to
                // "&Add", and Clear_GridTextBoxes empties the inputs and sets IntRow to -1.
                Flag = "N";
                btnAdd.Text = "&Add";
                Clear_GridTextBoxes();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Adds a new item line with fewer checks than SetAddItemNew. The group comes from the
        /// cmbGroup selection, the unit is always "p", and quantities and rate are stored as
        /// doubles. It does not update the summary boxes, reset Flag or clear the inputs.
        /// </summary>
        public void SetAddItemNewOld()
        {

            try
            {
                int intRow = 1;
                // Every matching item row raises its own duplicate prompt, so an item already on
                // two rows can ask twice. Any No ends the method.
                for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                {

                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())
                        {

                            DialogResult dlr = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (dlr == DialogResult.No)
                            {
                                return;
                            }
                        }
                    }
                }
                // One prompt covers both values: a zero or negative pcs or rate each trigger it.
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0 ||
    Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {

                    DialogResult dlr = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlr == DialogResult.No)
                    {

                        return;
                    }

                }
                // The insert position is worked out the same way as in SetAddItemNew: 1 plus the
                // number of rows marked "I".
                for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                {

                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        intRow = intRow + 1; //Count Whitout header
                    }

                }

                dataGridView1.Rows.Insert(intRow, 1);
                dataGridView1[0, intRow].Value = intRow;

                // The group id and name come from the selected cmbGroup entry, which must be a
                // non-null Weldano.AmisysItem. Otherwise the cast or the .Value access throws and
                // the catch block handles it.
                Weldano.AmisysItem agId;
                agId = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                dataGridView1[2, intRow].Value = agId.Value.ToString();
                dataGridView1[3, intRow].Value = agId.Text.ToString();
                dataGridView1[4, intRow].Value = alstItem.SelId.ToString();
                dataGridView1[5, intRow].Value = alstItem.SelText.ToString();
                dataGridView1[10, intRow].Value = "I";
                // An empty pcs box becomes "0" just before parsing, and an empty rate box becomes
                // "0.0" further down.
                if (txtPcs.Text != "")
                {

                }
                else
                {
                    txtPcs.Text = "0";
                }
                // Columns 28 and 33 both get the pcs value as a double.
                dataGridView1[28, intRow].Value = double.Parse(txtPcs.Text.ToString()); //Qty
                dataGridView1[31, intRow].Value = "p".ToString();
                dataGridView1[33, intRow].Value = double.Parse(txtPcs.Text.ToString());  //Invoiced Qty
                if (txtRate.Text != "")
                {

                }
                else
                {
                    txtRate.Text = "0.0";
                }

                dataGridView1[34, intRow].Value = (double.Parse(txtRate.Text));

                // The amount is pcs times rate, stored as a double. For example, 4 pcs at 25.5
                // gives 102 in column 35.
                double fullAmt, Rate, Amt;
                fullAmt = Convert.ToDouble(txtPcs.Text);
                Rate = Convert.ToDouble(txtRate.Text);
                Amt = fullAmt * Rate;
                dataGridView1[35, intRow].Value = Amt;
                dataGridView1[21, intRow].Value = txtItemRemarks.Text;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Writes the input boxes over row IntRow, the row picked for editing, and then leaves edit
        /// mode. No row is inserted, so the row count read into rw stays valid for the summary
        /// lookup at the end.
        /// </summary>
        public void SetAddItemEdit()
        {
            try
            {
                // IntRow must point at an existing row here; AddItem only calls this method while
                // Flag is "E".
                int intRow = IntRow;
                int rw = dataGridView1.Rows.Count;

                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }
                if (txtRate.Text == "")
                {
                    txtRate.Text = "0";
                }
                if (txtCut.Text == "")
                {
                    txtCut.Text = "0";
                }
                if (txtMeterQty.Text.ToString() == "")
                {
                    txtMeterQty.Text = "0";
                }

                // Unlike the new-line path, this zero prompt also fires for a zero rate, even
                // though the message names only meters or pcs.
                if (cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                {
                    if (Convert.ToDouble(txtMeterQty.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                    {
                        DialogResult dlr = MessageBox.Show("Do You want to allow Zero Meters ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                        if (dlr == DialogResult.No)
                        {
                            // Answering No also leaves edit mode, so the next Add inserts a new
                            // line instead of changing this one, and no row counts as edited.
                            Flag = "N";
                            IntRow = -1;
                            return;
                        }
                    }
                }
                else
                {
                    if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                    {
                        DialogResult dlr = MessageBox.Show("Do You want to allow Zero Pcs ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                        if (dlr == DialogResult.No)
                        {
                            Flag = "N";
                            IntRow = -1;
                            return;
                        }
                    }
                }
                // This check has no override and applies in meters mode too. For example, 12
                // meters at rate 50 with 0 pcs passes the prompt above and stops here. Flag and
                // IntRow stay as they were, so the user can correct the pcs and add again.
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                {
                    MessageBox.Show("Pcs. Must be greater then zero");
                    return;
                }

                // The same columns as in SetAddItemNew are written, so an edited row matches a
                // freshly added one.
                dataGridView1[0, intRow].Value = intRow;
                dataGridView1[1, intRow].Value = alstCustomer.SelId;
                dataGridView1[2, intRow].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, intRow].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, intRow].Value = alstItem.SelId.ToString();
                dataGridView1[5, intRow].Value = alstItem.SelText.ToString();
                dataGridView1[10, intRow].Value = "I";
                dataGridView1[23, intRow].Value = txtTrnasBaleNo.Text.ToString();
                dataGridView1[26, intRow].Value = txtCut.Text.ToString();
                dataGridView1[28, intRow].Value = txtPcs.Text.ToString();
                dataGridView1[29, intRow].Value = txtMeterQty.Text.ToString();
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, intRow].Value = "P";
                }
                else
                {
                    dataGridView1[31, intRow].Value = "M";
                }

                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[32, intRow].Value = txtPcs.Text.ToString();
                }
                else
                {
                    dataGridView1[32, intRow].Value = txtMeterQty.Text.ToString();
                }   
                dataGridView1[33, intRow].Value = txtPcs.Text.ToString();
                dataGridView1[29, intRow].Value = txtMeterQty.Text.ToString();
                dataGridView1[34, intRow].Value = txtRate.Text.ToString();

                // The line amount is pcs times rate, stored as text. For example, 3 pcs at 200
                // gives "600".
                double dblPcs, dblRate, dblSubTotal;
                dblPcs = Convert.ToDouble(txtPcs.Text);
                dblRate = Convert.ToDouble(txtRate.Text);
                dblSubTotal = dblPcs * dblRate;
                dataGridView1[35, intRow].Value = dblSubTotal.ToString();
                dataGridView1[21, intRow].Value = txtItemRemarks.Text;

                // The summary boxes come from the last row, found with the row count read before
                // the edit.
                txtP.Text = dataGridView1[28, rw - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, rw - 1].Value.ToString();
                // Unlike the new-line path, the input boxes are not cleared; IntRow is reset so no
                // row counts as being edited.
                Flag = "N";
                btnAdd.Text = "&Add";
                IntRow = -1;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Entry point for adding or updating one item line. It only acts while the form is in
        /// "New" or "Edit" save mode, and then Flag picks the path.
        /// </summary>
        public void AddItem(long Id)
        {
            try
            {
                // This message stops the dispatch below.
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item...");
                    return;
                }

                // Any other SaveFlag, or a Flag other than "N" or "E", leaves the grid unchanged
                // and shows no message.
                if (SaveFlag == "New" || SaveFlag == "Edit")
                {
                    if (Flag == "N")
                    {
                        SetAddItemNew();
                    }
                    else if (Flag == "E")
                    {
                        SetAddItemEdit();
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
        /// Resets the item input boxes after a line is added. It moves focus to the group combo and
        /// ends edit tracking by setting IntRow to -1.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                txtPcs.Text = "";
                alstItem.Clear();
                txtMeterQty.Text = "";
                txtRate.Text = "";
                txtItemRemarks.Text = "";
                cmbGroup.Focus();

                // The cut box is not blanked. It is refilled with the DefaultCut value from the
                // PurchaseInvoiceNew section of the company INI file, passing "10" as the last
                // argument.
                txtCut.Text = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "DefaultCut", "10");
                IntRow = -1;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Adds or updates an item line in a layout whose columns differ from the other methods: 0
        /// holds the line number, 1 and 2 the group from cmbGroup, 3 and 4 the item, 7 pcs, 8 rate,
        /// 9 amount and 10 the remarks from txtRemarks. SaveFlag picks the branch and Flag picks
        /// insert or overwrite, as in AddItem.
        /// </summary>
        public void FillItemGV(long Id)
        {
            try
            {
                int intRow = 0;

                // A new record needs an item chosen first; the "Edit" branch below has no such
                // check.
                if (SaveFlag == "New")
                {
                    if (alstItem.SelText == "")
                    {
                        MessageBox.Show("Please Select Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstItem.Focus();
                        return;
                    }
                    if (Flag == "N")
                    {
                        // Column 3 of every row is parsed as an int, so each row must hold a whole
                        // number there, or int.Parse throws and the catch block shows the error.
                        int rc = dataGridView1.Rows.Count;
                        for (int i = 0; i < rc; i++)
                        {
                            int ItemId = int.Parse(dataGridView1[3, i].Value.ToString());
                            if (ItemId == alstItem.SelId)
                            {

                                MessageBox.Show("Item Already Exist..", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }

                        // Pcs must be above zero here, with no prompt to allow zero, and the check
                        // runs only after the duplicate scan passes.
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        // The new row index equals the row count, and adding is refused once the
                        // grid already has more than 22 rows. For example, with 22 rows the row
                        // goes in at index 22 with line number 23, and with 23 rows the message is
                        // shown.
                        intRow = dataGridView1.Rows.Count;
                        if (intRow > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1.Rows.Add();
                            // The line number is one more than the row index, so it counts from 1.
                            dataGridView1[0, intRow].Value = intRow + 1;
                            Weldano.AmisysItem agId;
                            agId = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, intRow].Value = agId.Value.ToString();
                            dataGridView1[2, intRow].Value = agId.Text.ToString();
                            dataGridView1[3, intRow].Value = alstItem.SelId.ToString();
                            dataGridView1[4, intRow].Value = alstItem.SelText.ToString();
                            dataGridView1[7, intRow].Value = Convert.ToDouble(txtPcs.Text.ToString()); //Qty
                            dataGridView1[8, intRow].Value = Convert.ToDouble(txtRate.Text);
                            double dblPcs, dblRate, dblSubTotal;
                            dblPcs = Convert.ToDouble(txtPcs.Text);
                            dblRate = Convert.ToDouble(txtRate.Text);
                            dblSubTotal = dblPcs * dblRate;
                            dataGridView1[9, intRow].Value = dblSubTotal;
                            dataGridView1[10, intRow].Value = txtRemarks.Text;

                        }
                    }
                    else if (Flag == "E")
                    {
                        // In edit mode the target row comes from the line number in column 0 of
                        // the current row, minus 1. For example, line number 5 is row index 4.
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }
                        intRow = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        intRow = intRow - 1;
                        if (intRow > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1[0, intRow].Value = intRow + 1;
                            Weldano.AmisysItem agId;
                            agId = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, intRow].Value = agId.Value.ToString();
                            dataGridView1[2, intRow].Value = agId.Text.ToString();
                            dataGridView1[3, intRow].Value = alstItem.SelId.ToString();
                            dataGridView1[4, intRow].Value = alstItem.SelText.ToString();
                            dataGridView1[7, intRow].Value = txtPcs.Text.ToString();
                            dataGridView1[8, intRow].Value = Convert.ToDouble(txtRate.Text);
                            double dblPcs, dblRate, dblSubTotal;
                            dblPcs = Convert.ToDouble(txtPcs.Text);
                            dblRate = Convert.ToDouble(txtRate.Text);
                            dblSubTotal = dblPcs * dblRate;
                            dataGridView1[9, intRow].Value = dblSubTotal;
                            dataGridView1[10, intRow].Value = txtRemarks.Text;
                            // After the overwrite Flag goes back to "N", so the next call inserts
                            // a new line unless edit mode is entered again.
                            Flag = "N";
                        }
                    }
                }
                // This is a separate if, not else-if, but SaveFlag can hold only one value, so at
                // most one of the two branches runs.
                if (SaveFlag == "Edit")
                {

                    if (Flag == "N")
                    {
                        int rc = dataGridView1.Rows.Count;
                        for (int i = 0; i < rc; i++)
                        {
                            int ItemId = int.Parse(dataGridView1[3, i].Value.ToString());
                            if (ItemId == alstItem.SelId)
                            {

                                MessageBox.Show("Item Already Exist..");
                                return;
                            }
                        }

                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs Must be greater then zero");
                            return;
                        }

                        // The same limit of 22 rows and the same row-index rule apply as in the
                        // "New" branch.
                        intRow = dataGridView1.Rows.Count;
                        if (intRow > 22)
                        {

                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1.Rows.Add();
                            dataGridView1[0, intRow].Value = intRow + 1;
                            Weldano.AmisysItem agId;
                            agId = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, intRow].Value = agId.Value.ToString();
                            dataGridView1[2, intRow].Value = agId.Text.ToString();
                            dataGridView1[3, intRow].Value = alstItem.SelId.ToString();
                            dataGridView1[4, intRow].Value = alstItem.SelText.ToString();
                            dataGridView1[7, intRow].Value = txtPcs.Text.ToString();
                            dataGridView1[8, intRow].Value = Convert.ToDouble(txtRate.Text);
                            double dblPcs, dblRate, dblSubTotal;
                            dblPcs = Convert.ToDouble(txtPcs.Text);
                            dblRate = Convert.ToDouble(txtRate.Text);
                            dblSubTotal = dblPcs * dblRate;
                            dataGridView1[9, intRow].Value = dblSubTotal;

                        }
                    }
                    else if (Flag == "E")
                    {
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }
                        // Row index = line number in column 0 of the current row, minus 1, just as
                        // in the "New" branch.
                        intRow = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        intRow = intRow - 1;
                        if (intRow > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1[0, intRow].Value = intRow + 1;
                            Weldano.AmisysItem agId;
                            agId = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, intRow].Value = agId.Value.ToString();
                            dataGridView1[2, intRow].Value = agId.Text.ToString();
                            dataGridView1[3, intRow].Value = alstItem.SelId;
                            dataGridView1[4, intRow].Value = alstItem.SelText;
                            dataGridView1[7, intRow].Value = txtPcs.Text.ToString();
                            dataGridView1[8, intRow].Value = Convert.ToDouble(txtRate.Text);
                            double dblPcs, dblRate, dblSubTotal;
                            dblPcs = Convert.ToDouble(txtPcs.Text);
                            dblRate = Convert.ToDouble(txtRate.Text);
                            dblSubTotal = dblPcs * dblRate;
                            dataGridView1[9, intRow].Value = dblSubTotal;
                            dataGridView1[10, intRow].Value = txtRemarks.Text;
                            Flag = "N";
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
        /// Loads the current grid row back into the input boxes so it can be edited. In "New" save
        /// mode it copies pcs, rate and remarks from the grid. In any other mode it also reads the
        /// item and group records by the passed ids to set the item list and group text.
        /// </summary>
        public void Fill_Trandata(long Id, int ItemId, int GrpId, int DesginId)
        {
            try
            {
                if (SaveFlag == "New")
                {
                    Challan pc = new Challan();
                    ChallanTransaction Ch = new ChallanTransaction();
                    Item itm = new Item();
                    string a = alstItem.SelText;
                    string Gpr = cmbGroup.Text;
                    // Values come from columns 28, 34 and 21 of dataGridView1.CurrentRow, so a
                    // current row must exist.
                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtItemRemarks.Text = dataGridView1[21, dataGridView1.CurrentRow.Index].Value.ToString();
                }
                else
                {
                    PChallan pc = new PChallan();
                    ChallanTransaction Ch = new ChallanTransaction();
                    Item itm = new Item();
                    // The item name and id are taken from the stored item record, not from the
                    // grid cells, so the list shows the current record for ItemId.
                    itm = Program.ObjItemDL.ReadItem(ItemId);
                    alstItem.SelText = itm.Name__IM_ItemName;
                    alstItem.SelId = Convert.ToInt32(itm.Id__IM_ItemId);

                    ItemGroup grp = new ItemGroup();
                    grp = Program.ObjItemDL.ReadGrpItem(GrpId);
                    // Only the group combo's text is set, not its selected item.
                    cmbGroup.Text = grp.Name__IM_ItemName.ToString();
                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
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
        /// Fills the form header from a list of challans and then the grid through
        /// Fill_TransactionINvoice. The list must hold at least one challan, because the header
        /// values all come from element 0; an empty list throws and the catch block shows the
        /// error.
        /// </summary>
        public void Fill_ControlsForInvoice(ref List<ABM6_Challan.Defination.Challan> ObjChallan)
        {
            try
            {

                int intCnt = ObjChallan.Count;
                string strChallans = "";


                txtid.Text = ObjChallan[0].Id__IM_Id.ToString();
                alstCustomer.SelId = int.Parse(ObjChallan[0].CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjChallan[0].CustName.ToString();
                txtPrefix.Text = ObjChallan[0].Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjChallan[0].InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjChallan[0].InvoiceNumber__IM_InvoiceNo.ToString();
                // Every challan number is added with a trailing comma and the last comma is
                // trimmed. For example, challans 14 and 15 give "14,15,", which becomes "14,15".
                for (int i = 0; i < intCnt; i++)
                {
                    strChallans = strChallans + ObjChallan[i].ChallanNo__IM_ChallanNo.ToString() + ",";
                }

                txtChallanNo.Text = strChallans.TrimEnd(',');
                txtLrNo.Text = ObjChallan[0].LRNo__IM_LRNo.ToString();
                dtpChallanDate.Value = ObjChallan[0].ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjChallan[0].LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(ObjChallan[0].AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjChallan[0].AgentName.ToString();


                txtRemarks.Text = ObjChallan[0].Remarks1__IM_Remarks1;
                // The grid is filled before the summary boxes are read, so txtP and txtTotal take
                // columns 28 and 35 of the last row after the challan lines are in.
                Fill_TransactionINvoice(ObjChallan);
                int rw = dataGridView1.Rows.Count;
                txtP.Text = dataGridView1[28, rw - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, rw - 1].Value.ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds the grid's item rows from every item detail of every challan in list order. It
        /// rebuilds the grid through AddColumns, then inserts one row per detail, numbering the
        /// rows from 1.
        /// </summary>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            try
            {
                int inItemId = 0;
                int inGrpId = 0;
                ItemGroup grp = new ItemGroup();
                Item itm = new Item();
                int GrpCnt;
                GrpCnt = ObjlstChallanTran.Count;
                int RowNo = 0;

                // AddColumns clears the grid, so it runs once, before the first insert.
                AddColumns();

                for (int i = 0; i < GrpCnt; i++)
                {
                    for (int j = 0; j < ObjlstChallanTran[i].ItemDetail.Count; j++)
                    {


                        // RowNo runs on across challans, so each challan's lines follow those of
                        // the challans before it, and row 0 stays on top.
                        RowNo++;
                        dataGridView1.Rows.Insert(RowNo, 1);

                        dataGridView1[0, RowNo].Value = RowNo;

                        // Each line costs two lookups: the item record gives the group number, and
                        // that number gives the group record whose name goes into column 3.
                        inItemId = Convert.ToInt32(ObjlstChallanTran[i].ItemDetail[j].ItemId__IT_ItemId.ToString());
                        itm = Program.ObjItemDL.ReadItem(inItemId);
                        inGrpId = Convert.ToInt32(itm.GroupNo__IM_GrpNo.ToString());
                        grp = Program.ObjItemDL.ReadGrpItem(inGrpId);



                        dataGridView1[1, RowNo].Value = "1";
                        dataGridView1[2, RowNo].Value = inGrpId;
                        dataGridView1[3, RowNo].Value = grp.Name__IM_ItemName;

                        dataGridView1[4, RowNo].Value = ObjlstChallanTran[i].ItemDetail[j].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, RowNo].Value = ObjlstChallanTran[i].ItemDetail[j].ItemName.ToString();
                        // Column 10 is marked "I" so the item scans in SetAddItemNew count these
                        // rows when placing or checking later lines.
                        dataGridView1[10, RowNo].Value = "I";
                        dataGridView1[6, RowNo].Value = ObjlstChallanTran[i].ItemDetail[j].Desc1__IT_Desc1;
                        dataGridView1[7, RowNo].Value = ObjlstChallanTran[i].ItemDetail[j].Desc2__IT_Desc2;
                        // Quantities are copied as doubles, while rate and subtotal are copied as
                        // text and not recomputed, so column 35 shows the subtotal stored on the
                        // challan even if pcs times rate differs.
                        dataGridView1[32, RowNo].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].StockQty__IT_StockQty.ToString());
                        dataGridView1[33, RowNo].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].InvQty__IT_InvQty.ToString());
                        dataGridView1[28, RowNo].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].Pcs__IT_Pcs.ToString());

                        dataGridView1[29, RowNo].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].Mtrs__IT_Mtrs.ToString());
                        dataGridView1[34, RowNo].Value = ObjlstChallanTran[i].ItemDetail[j].Rate__IT_Rate.ToString();
                        dataGridView1[35, RowNo].Value = ObjlstChallanTran[i].ItemDetail[j].SubTotal__IT_SubTotal.ToString();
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

    }
}
