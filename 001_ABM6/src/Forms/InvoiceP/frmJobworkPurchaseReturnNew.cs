/*
 * Moves item lines of a jobwork purchase return between the entry boxes (worker, item, group,
 * pieces, meters, rate, remarks and unit combo) and dataGridView1. In that grid, item rows are
 * marked "I" in column 10 and sit from index 1 downward. AddItem uses SaveFlag and Flag to choose
 * between appending a row (SetAddItemNew) and overwriting the row at IntRow (SetAddItemEdit).
 * Fill_Trandata copies the current row back into the boxes, and each successful edit sets Flag
 * back to "N". Fill_ControlsForInvoice fills the header from the first challan of a list and calls
 * Fill_TransactionINvoice to insert every challan's item lines, then reads the grid's last row
 * into the pieces and total boxes. FillItemGV and SetAddItemNewOld write to other column
 * positions, and every method catches, shows and logs any exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.Win32;
using Weldano;
using ABM6_Challan.Defination;
using ABM6_Challan;
using ABM6_Item;
using ABM6_Voucher;
using ABM6_Voucher.Defination;
using ABM6_Reference.Defination;
namespace ABM_6.Forms.InvoiceP
{
    public partial class frmJobworkPurchaseReturnNew : Form
    {
        #region ClickAddButton
        /// <summary>
        /// Appends one item row from the entry boxes below the existing item rows. It asks before
        /// adding a duplicate item or a zero quantity or rate, then refreshes the pieces and total
        /// boxes from the grid's last row.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                int i;
                int RowCount;
                RowCount = 1;

                string strList = "";
                // iRow keeps the row count from before the insert, so once the new row is in, it
                // is the index of the grid's last row, which is read back at the end.
                int iRow = dataGridView1.Rows.Count;
                int j = 0;
                for (j = 0; j <= iRow - 1; j++)
                {
                    // Only rows marked "I" in column 10 are items, and column 4 holds the item id,
                    // compared as text with the selected id. A cell whose Value is null throws
                    // here and ends in the catch.
                    if (dataGridView1[10, j].Value.ToString() == "I")
                    {
                        if (dataGridView1[4, j].Value.ToString() == alstItem.SelId.ToString())
                        {
                            strList = "T";

                        }
                    }
                }
                // The prompt is raised once after the scan, however many rows match. Answering No
                // returns focus to the item list and adds nothing.
                if (strList.ToString() == "T")
                {
                    DialogResult strconfirm = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (strconfirm != DialogResult.No)
                    {

                    }
                    else
                    {
                        alstItem.Focus();
                        return;
                    }

                }
                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text="0";

                }
                if (txtRate.Text == "")
                {
                    txtRate.Text = "0";
                }
                if (txtMeterQty.Text.ToString() == "")
                {
                    txtMeterQty.Text = "0";
                }

                // This unit test ignores case, so "Mtrs" or "mtrs" checks the meter quantity, and
                // every other unit checks pieces. A rate of zero or less also raises the prompt in
                // either unit.
                if (cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                {
                    if ((Convert.ToDouble(txtMeterQty.Text.ToString()) <= 0) || (Convert.ToDouble(txtRate.Text.ToString()) <= 0))
                    {
                        DialogResult strconfirm = MessageBox.Show("Do You want to allow Zero Meters ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                        if (strconfirm != DialogResult.No)
                        {

                        }
                        else
                        {
                            alstItem.Focus();
                            return;
                        }
                       
                    }
                }
                else
                {
                    if ((Convert.ToDouble(txtPcs.Text.ToString()) <= 0) || (Convert.ToDouble(txtRate.Text.ToString()) <= 0))
                    {
                        DialogResult strconfirm = MessageBox.Show("Do You want to allow Zero Pcs ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                        if (strconfirm != DialogResult.No)
                        {

                        }
                        else
                        {
                            alstItem.Focus();
                            return;
                        }

                    }
                }
              

                // RowCount starts at 1 and gains one per item row, so the new row lands just below
                // the last item row. For example, with item rows at indexes 1 and 2, RowCount is
                // 3, so the row is inserted at index 3 with serial 3; this holds while item rows
                // run from index 1 without gaps.
                i = 0;
                for (i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        RowCount = RowCount + 1;
                    }
                }

                // Rows.Insert throws if RowCount is greater than the current row count, and the
                // catch then reports it.
                dataGridView1.Rows.Insert(RowCount, 1);
                dataGridView1[0, RowCount].Value = RowCount;
                // Column 1 takes the worker list's selected id, columns 2 and 3 the item's group
                // id and group name, and columns 4 and 5 the item id and item name.
                dataGridView1[1, RowCount].Value = alstWorker.SelId;
                dataGridView1[2, RowCount].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, RowCount].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, RowCount].Value = alstItem.SelId.ToString();
                dataGridView1[5, RowCount].Value = alstItem.SelText.ToString();
                dataGridView1[10, RowCount].Value = "I";
                dataGridView1[28, RowCount].Value = txtPcs.Text.ToString();
                // Unlike the check above, these tests need the exact text "PCS". Any other text,
                // including a lower-case form, stores "M" and takes the quantity from the meter
                // box.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, RowCount].Value = "P";
                }
                else
                {
                    dataGridView1[31, RowCount].Value = "M";
                }
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[32, RowCount].Value = txtPcs.Text.ToString();

                }
                else
                {
                    dataGridView1[32, RowCount].Value = txtMeterQty.Text.ToString();

                }
                // Column 33 always takes pieces and column 29 always takes meters, whichever unit
                // is chosen, while column 32 holds the quantity in the chosen unit; all three are
                // stored as text.
                dataGridView1[33, RowCount].Value = txtPcs.Text.ToString();
                dataGridView1[29, RowCount].Value = txtMeterQty.Text.ToString();
                dataGridView1[34, RowCount].Value = txtRate.Text.ToString();
                
                // The subtotal is the quantity in the chosen unit × rate. For example, 5 ×
                // 12.5 gives 62.5, stored as text.
                double Mtrs = Convert.ToDouble(cmbPCSMtrs.Text == "PCS" ? txtPcs.Text : txtMeterQty.Text);
                double Rate = Convert.ToDouble(txtRate.Text);
                double Subtotal = Mtrs * Rate;
                dataGridView1[35, RowCount].Value = Subtotal.ToString();
                // If an exception is thrown after the insert, the new row stays in the grid with
                // only some of its cells filled.
                dataGridView1[21, RowCount].Value = txtItemRemarks.Text;

                // Setting CurrentCell scrolls that cell into view, so the first assignment brings
                // the end of the grid on screen and the second makes the new row current.
                dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.Rows.Count - 1];
                dataGridView1.CurrentCell = dataGridView1[0, RowCount];

                // After the insert, iRow indexes the last row, and its pieces and subtotal cells
                // fill the summary boxes. With four rows before the add, the grid has five and row
                // 4 is read.
                txtP.Text = dataGridView1[28, iRow].Value.ToString();
                txtTotal.Text = dataGridView1[35, iRow].Value.ToString();

            }
            catch (Exception ex)
            {
                // Any exception in the try block, including parse failures, is shown and written
                // to the exception log with the form and method names.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Appends an item row using the group chosen in the group combo and pieces only. Values go
        /// into the grid as doubles, the unit flag is a lower-case "p", and columns 1, 29 and 32
        /// are not written.
        /// </summary>
        public void SetAddItemNewOld()
        {
            try
            {
                int i;
                int RowCount;
                RowCount = 1;


                int iRow = dataGridView1.Rows.Count;
                int j = 0;
                // The prompt sits inside the scan, so it is shown once for every matching item
                // row, and the first No stops the add.
                for (i = 0; i <= iRow - 1; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())
                        {
                            DialogResult strconfirm = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                            if (strconfirm != DialogResult.No)
                            {

                            }
                            else
                                return;

                        }
                    }
                }

                // Pieces and rate are parsed here, before the blank-box defaults further down, so
                // a blank box throws a FormatException and the catch reports it instead of the
                // prompt appearing.
                if ((Convert.ToDouble(txtPcs.Text.ToString()) <= 0) || (Convert.ToDouble(txtRate.Text.ToString()) <= 0))
                {
                    DialogResult strconfirm = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (strconfirm != DialogResult.No)
                    {

                    }
                    else
                        return;

                }

                j = 0;
                for (j = 0; j <= dataGridView1.Rows.Count - 1; j++)
                {
                    if (dataGridView1[10, j].Value.ToString() == "I")
                    {
                        RowCount = RowCount + 1;
                    }
                }

                dataGridView1.Rows.Insert(RowCount, 1);
                dataGridView1[0, RowCount].Value = RowCount;
                // SelectedItem is cast to AmisysItem. With nothing selected, this line or the next
                // throws, leaving the row just inserted only partly filled.
                AmisysItem Itemss = (AmisysItem)cmbGroup.SelectedItem;
                dataGridView1[2, RowCount].Value = Itemss.Value.ToString();
                dataGridView1[3, RowCount].Value = Itemss.Text.ToString();
                dataGridView1[4, RowCount].Value = alstItem.SelId.ToString();
                dataGridView1[5, RowCount].Value = alstItem.SelText.ToString();
                dataGridView1[10, RowCount].Value = "I";
                if (txtPcs.Text != "")
                {

                }
                else
                {
                    txtPcs.Text = "0";
                }

                dataGridView1[28, RowCount].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[31, RowCount].Value = "p".ToString();
                dataGridView1[33, RowCount].Value = double.Parse(txtPcs.Text.ToString());
                if (txtRate.Text != "")
                {

                }
                else
                {
                    txtRate.Text = "0.0";
                }
                dataGridView1[34, RowCount].Value = double.Parse(txtRate.Text);

                // The subtotal is pieces times rate, stored as a double; 4 pieces at a rate of 10
                // give 40.
                double Mtrs = Convert.ToDouble(txtPcs.Text);
                double Rate = Convert.ToDouble(txtRate.Text);
                double Subtotal = Mtrs * Rate;
                dataGridView1[35, RowCount].Value = Subtotal;
                dataGridView1[21, RowCount].Value = txtItemRemarks.Text;


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Overwrites the grid row at index IntRow with the entry boxes, using the same columns and
        /// unit rules as SetAddItemNew. It then leaves edit mode by setting Flag to "N" and
        /// restoring the Add caption.
        /// </summary>
        public void SetAddItemEdit()
        {
            try
            {
                // IntRow is read once and must index an existing row, or the writes below throw.
                int iRow = IntRow;

                int Count = dataGridView1.Rows.Count;
                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }
                if (txtRate.Text == "")
                {
                    txtRate.Text = "0";
                }
                if (txtMeterQty.Text.ToString() == "")
                {
                    txtMeterQty.Text = "0";
                }
                if (cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                {
                    if ((Convert.ToDouble(txtMeterQty.Text.ToString()) <= 0) || (Convert.ToDouble(txtRate.Text.ToString()) <= 0))
                    {
                        DialogResult strconfirm = MessageBox.Show("Do You want to allow Zero Meters ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                        if (strconfirm != DialogResult.No)
                        {

                        }
                        else
                        {
                            // Answering No also drops edit mode, so the row keeps its old values
                            // and the next Add appends a row instead.
                            Flag = "N";
                            return;
                        }
                    }
                }
                else
                {
                    if ((Convert.ToDouble(txtPcs.Text.ToString()) <= 0) || (Convert.ToDouble(txtRate.Text.ToString()) <= 0))
                    {
                        DialogResult strconfirm = MessageBox.Show("Do You want to allow Zero Pcs ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                        if (strconfirm != DialogResult.No)
                        {

                        }
                        else
                        {
                            Flag = "N";
                            return;
                        }

                    }
                }

                // This check runs after the unit prompt and applies in both units, so a row in
                // meters with zero pieces is still refused even after Yes. This return leaves Flag
                // at "E" and the caption unchanged.
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                {
                    MessageBox.Show("Pcs. Must be greater then zero");
                    return;
                }

                // Column 0 takes the row index as the serial; with item rows starting at index 1,
                // this matches the numbering SetAddItemNew gives.
                dataGridView1[0, iRow].Value = iRow;
                dataGridView1[1, iRow].Value = alstWorker.SelId;
                dataGridView1[2, iRow].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, iRow].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, iRow].Value = alstItem.SelId.ToString();
                dataGridView1[5, iRow].Value = alstItem.SelText.ToString();
                dataGridView1[10, iRow].Value = "I";
                dataGridView1[28, iRow].Value = txtPcs.Text.ToString();
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, iRow].Value = "P";
                }
                else
                {
                    dataGridView1[31, iRow].Value = "M";
                }
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[32, iRow].Value = txtPcs.Text.ToString();

                }
                else
                {
                    dataGridView1[32, iRow].Value = txtMeterQty.Text.ToString();

                }
                dataGridView1[33, iRow].Value = txtPcs.Text.ToString();
                dataGridView1[29, iRow].Value = txtMeterQty.Text.ToString();
                dataGridView1[34, iRow].Value = txtRate.Text.ToString();

                double Mtrs = Convert.ToDouble(cmbPCSMtrs.Text == "PCS" ? txtPcs.Text : txtMeterQty.Text);
                double Rate = Convert.ToDouble(txtRate.Text);
                double Subtotal = Mtrs * Rate;
                dataGridView1[35, iRow].Value = Subtotal.ToString();
                dataGridView1[21, iRow].Value = txtItemRemarks.Text;

                // Count was taken before any change and no row is added here, so Count - 1 is the
                // last row, whose pieces and subtotal refresh the summary boxes.
                txtP.Text = dataGridView1[28, Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, Count - 1].Value.ToString();
                Flag = "N";
                // The ampersand marks A as the access key, so Alt+A presses the button.
                btnAdd.Text = "&Add";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Empties the entry boxes and item list and returns focus to the group combo for the next
        /// item. The unit combo, the group selection, Flag and the grid are left as they are.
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

            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// The empty-item message stops the add. Nothing is done unless SaveFlag is "New"
        /// or "Edit" and Flag is "N" or "E".
        /// </summary>
        public void AddItem(Int64 Id)
        {
            try
            {
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item...");
                    return;
                }
                if (SaveFlag == "New" || SaveFlag == "Edit")
                {
                    // Flag picks the action: "N" appends a row and "E" overwrites the row being
                    // edited, while any other value does nothing.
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

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Adds or updates a row in a layout where column 3 holds the item id, 4 the name, 7
        /// pieces, 8 rate, 9 subtotal and 10 remarks, with the group combo's value and text in
        /// columns 1 and 2. SaveFlag "New" and "Edit" follow nearly the same steps.
        /// </summary>
        public void FillItemGV(Int64 Id)
        {
            try
            {
                int i;
                int Tag;
                Tag = 0;
                int Count;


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

                        Count = dataGridView1.Rows.Count;

                        Tag = 0;
                        // Every row's column 3 is parsed as an integer, so a blank or non-numeric
                        // cell throws and ends the add in the catch. A match with the selected id
                        // stops the add with a warning.
                        for (i = Tag; i < Count; i++)
                        {
                            int l = int.Parse(dataGridView1[3, i].Value.ToString());
                            if (l == alstItem.SelId)
                            {
                                MessageBox.Show("Item Already Exist..", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }

                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }


                        Count = dataGridView1.Rows.Count;

                        // The grid holds at most 23 rows: with 22 rows one more is added, and with
                        // 23 the add is refused.
                        if (Count > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                            return;
                        }
                        else
                        {

                            // Rows.Add appends at the end, so the new row's index equals the old
                            // Count and its serial is Count + 1. With 5 rows, the new row is index
                            // 5 with serial 6.
                            dataGridView1.Rows.Add();
                            dataGridView1[0, Count].Value = Count + 1;
                            AmisysItem Items = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, Count].Value = Items.Value.ToString();
                            dataGridView1[2, Count].Value = Items.Text.ToString();
                            dataGridView1[3, Count].Value = alstItem.SelId.ToString();
                            dataGridView1[4, Count].Value = alstItem.SelText.ToString();
                            dataGridView1[7, Count].Value = Convert.ToDouble(txtPcs.Text.ToString());
                            dataGridView1[8, Count].Value = Convert.ToDouble(txtRate.Text);

                            double Mtrs = Convert.ToDouble(txtPcs.Text);
                            double Rate = Convert.ToDouble(txtRate.Text);
                            double Subtotal = Mtrs * Rate;
                            dataGridView1[9, Count].Value = Subtotal;
                            dataGridView1[10, Count].Value = txtRemarks.Text;

                        }
                    }
                    else if (Flag == "E")
                    {
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }
                        // The row to overwrite is found from the serial in column 0 of the current
                        // row, minus one, so serial 4 means index 3. Here the limit of 22 applies
                        // to that index.
                        Count = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        Count = Count - 1;
                        if (Count > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                            return;
                        }
                        else
                        {
                            dataGridView1[0, Count].Value = Count + 1;
                            AmisysItem Items = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, Count].Value = Items.Value.ToString();
                            dataGridView1[2, Count].Value = Items.Text.ToString();
                            dataGridView1[3, Count].Value = alstItem.SelId.ToString();
                            dataGridView1[4, Count].Value = alstItem.SelText.ToString();
                            dataGridView1[7, Count].Value = txtPcs.Text.ToString();
                            dataGridView1[8, Count].Value = Convert.ToDouble(txtRate.Text);

                            double Mtrs = Convert.ToDouble(txtPcs.Text);
                            double Rate = Convert.ToDouble(txtRate.Text);
                            double Subtotal = Mtrs * Rate;
                            dataGridView1[9, Count].Value = Subtotal;
                            dataGridView1[10, Count].Value = txtRemarks.Text;
                            // Setting Flag back to "N" ends edit mode, so the next add appends a
                            // row.
                            Flag = "N";
                        }
                    }

                }

                // Unlike the "New" path, this one does not check for an empty item, and its append
                // writes no remarks to column 10.
                if (SaveFlag == "Edit")
                {
                    if (Flag == "N")
                    {
                        Count = dataGridView1.Rows.Count;
                        Tag = 0;
                        for (i = Tag; i < Count; i++)
                        {
                            int l = int.Parse(dataGridView1[3, i].Value.ToString());
                            if (l == alstItem.SelId)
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


                        Count = dataGridView1.Rows.Count;

                        if (Count > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                            return;
                        }
                        else
                        {
                            dataGridView1.Rows.Add();
                            dataGridView1[0, Count].Value = Count + 1;
                            AmisysItem Items = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, Count].Value = Items.Value.ToString();
                            dataGridView1[2, Count].Value = Items.Text.ToString();
                            dataGridView1[3, Count].Value = alstItem.SelId.ToString();
                            dataGridView1[4, Count].Value = alstItem.SelText.ToString();
                            dataGridView1[7, Count].Value = txtPcs.Text.ToString();
                            dataGridView1[8, Count].Value = Convert.ToDouble(txtRate.Text);

                            double Mtrs = Convert.ToDouble(txtPcs.Text);
                            double Rate = Convert.ToDouble(txtRate.Text);
                            double Subtotal = Mtrs * Rate;
                            dataGridView1[9, Count].Value = Subtotal;

                        }
                    }
                    else if (Flag == "E")
                    {
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }
                        Count = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        Count = Count - 1;
                        if (Count > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                            return;
                        }
                        else
                        {
                            dataGridView1[0, Count].Value = Count + 1;
                            AmisysItem Items = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, Count].Value = Items.Value.ToString();
                            dataGridView1[2, Count].Value = Items.Text.ToString();
                            // Here the id and name go into the cells as their own values rather
                            // than as text, as the other paths store them.
                            dataGridView1[3, Count].Value = alstItem.SelId;
                            dataGridView1[4, Count].Value = alstItem.SelText;
                            dataGridView1[7, Count].Value = txtPcs.Text.ToString();
                            dataGridView1[8, Count].Value = Convert.ToDouble(txtRate.Text);
                            double Mtrs = Convert.ToDouble(txtPcs.Text);
                            double Rate = Convert.ToDouble(txtRate.Text);
                            double Subtotal = Mtrs * Rate;
                            dataGridView1[9, Count].Value = Subtotal;
                            dataGridView1[10, Count].Value = txtRemarks.Text;

                            Flag = "N";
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
        /// Loads the current grid row back into the entry boxes for editing. Only the edit path
        /// rereads the item by ItemId and the group by GrpId to refill the item list and the group
        /// combo.
        /// </summary>
        public void Fill_Trandata(Int64 Id, int ItemId, int GrpId, int DesginId)
        {
            try
            {
                ABM6_Challan.Defination.Challan ObjGodown;
                ChallanTransaction ObjPur;
                ABM6_Item.Item ObjItem;
                // In new mode, only the pieces, rate and remarks boxes are refilled, from columns
                // 28, 34 and 21. The item list and group combo keep whatever they held.
                if (SaveFlag == "New")
                {
                    ObjGodown = new ABM6_Challan.Defination.Challan();
                    ObjPur = new ChallanTransaction();
                    ObjItem = new ABM6_Item.Item();
                    string ItName = alstItem.SelText;
                    string GrpName = cmbGroup.Text;

                    // CurrentRow must be set; with no current row, reading its Index throws and
                    // the catch reports it.
                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtItemRemarks.Text = dataGridView1[21, dataGridView1.CurrentRow.Index].Value.ToString();

                   


                }
                else
                {
                    PChallan ObjPGodown = new PChallan();
                    ObjPur = new ChallanTransaction();
                    ObjItem = new ABM6_Item.Item();
                    // The item is read again from the store by ItemId to set the item list's text
                    // and id, and the group by GrpId to set the group combo's text.
                    ObjItem = Program.ObjItemDL.ReadItem(ItemId);
                    alstItem.SelText = ObjItem.Name__IM_ItemName;
                    alstItem.SelId =Convert.ToInt32(ObjItem.Id__IM_ItemId);
                    ItemGroup IG = new ItemGroup();

                    IG = Program.ObjItemDL.ReadGrpItem(GrpId);
                    cmbGroup.Text = IG.Name__IM_ItemName.ToString();

                  
                    // This branch refills pieces and rate but not remarks, and neither branch
                    // touches the meter box or the unit combo.
                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString(); ;

                    
                }

                

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }
        #endregion 

        /// <summary>
        /// Fills the header from a list of challans and then puts their item lines into the grid.
        /// The first challan supplies the id, customer, prefix, invoice numbers, LR number and
        /// dates, agent and remarks, so an empty list throws at the first index and is caught. The
        /// list is passed by ref but is not reassigned here.
        /// </summary>
        public void Fill_ControlsForInvoice(ref List<ABM6_Challan.Defination.Challan> ObjChallan)
        {
            try
            {

                int CountC = ObjChallan.Count;
                string strChallanNo = "";
                txtid.Text = ObjChallan[0].Id__IM_Id.ToString();
                alstWorker.SelId = int.Parse(ObjChallan[0].CustomerId__IM_CustId.ToString());
                alstWorker.SelText = ObjChallan[0].CustName.ToString();
                txtPrefix.Text = ObjChallan[0].Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjChallan[0].InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjChallan[0].InvoiceNumber__IM_InvoiceNo.ToString();

                // Each challan number is followed by a comma, and the trailing one is trimmed:
                // challans 12 and 15 give "12,15,", which is shown as "12,15".
                for (int i = 0; i < CountC; i++)
                {
                    strChallanNo = strChallanNo +ObjChallan[i].ChallanNo__IM_ChallanNo.ToString()+",";
                }
                txtChallanNo.Text = strChallanNo.TrimEnd(',');
                txtLrNo.Text = ObjChallan[0].LRNo__IM_LRNo.ToString();
                dtpChallanDate.Value = ObjChallan[0].ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjChallan[0].LRDate__IM_LRDate;

                alstAgent.SelId= int.Parse(ObjChallan[0].AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjChallan[0].AgentName.ToString();



                txtRemarks.Text = ObjChallan[0].Remarks1__IM_Remarks1;
                Fill_TransactionINvoice(ObjChallan);
                 // Once the lines are inserted, the grid's last row supplies the pieces and total
                 // boxes; with an empty grid, iRow - 1 is -1 and the read throws.
                 int iRow = dataGridView1.Rows.Count;

                txtP.Text = dataGridView1[28, iRow - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, iRow - 1].Value.ToString();
               

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Builds the grid columns and inserts one row for each item line of every challan, below
        /// row 0. Quantities are stored as doubles, while rate and subtotal are copied as text.
        /// </summary>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            try
            {
                
                int ItemId2;
                int GrpId;

                ItemGroup ObjItemGroup = new ItemGroup();
                ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                int Count1 = ObjlstChallanTran.Count;
                // AddColumns is called once, before any insert, so the columns exist before any
                // cell is written.
                AddColumns();
                // Inserting at index 1 throws unless the grid already holds a row at index 0.
                for (int i = Count1 - 1; i >= 0; i--)
                {
                    int Count = ObjlstChallanTran[i].ItemDetail.Count;

                    for (int iRow = 0; iRow < Count; iRow++)
                    {
                        // Challans are read from last to first and each one's items go in at
                        // 1, 2, ..., so an earlier challan's items push the later ones down and
                        // the rows and their serials in column 0 end up in challan order.
                        dataGridView1.Rows.Insert(iRow + 1, 1);
                        // The serial counts all items of the earlier challans plus this line's
                        // position. With challans of 2 and 3 items, the second challan goes in
                        // first with serials 3, 4 and 5, then the first challan's rows take
                        // serials 1 and 2 above them.
                        dataGridView1[0, iRow + 1].Value = ObjlstChallanTran.Take(i).Sum(c => c.ItemDetail.Count) + iRow + 1;
                        ItemId2 = Convert.ToInt32(ObjlstChallanTran[i].ItemDetail[iRow].ItemId__IT_ItemId.ToString());
                        // Each line costs two reads: the item master for its group number, then
                        // the group for its name.
                        ObjItem = Program.ObjItemDL.ReadItem(ItemId2);

                        // The group shown comes from the item master, not from the challan line.
                        GrpId =
                                           Convert.ToInt32(ObjItem.GroupNo__IM_GrpNo.ToString());
                        ObjItemGroup = Program.ObjItemDL.ReadGrpItem(GrpId);
                        // Column 1 is always "1" for these rows, whereas the entry paths put the
                        // worker id there.
                        dataGridView1[1, iRow + 1].Value = "1";
                        dataGridView1[2, iRow + 1].Value = GrpId;
                        dataGridView1[3, iRow + 1].Value = ObjItemGroup.Name__IM_ItemName;
                        dataGridView1[4, iRow + 1].Value = ObjlstChallanTran[i].ItemDetail[iRow].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, iRow + 1].Value = ObjlstChallanTran[i].ItemDetail[iRow].ItemName.ToString();
                        dataGridView1[10, iRow + 1].Value = "I";
                        dataGridView1[6, iRow + 1].Value = ObjlstChallanTran[i].ItemDetail[iRow].Desc1__IT_Desc1;
                        dataGridView1[7, iRow + 1].Value = ObjlstChallanTran[i].ItemDetail[iRow].Desc2__IT_Desc2;
                        // Stock and invoice quantities go to columns 32 and 33, and pieces and
                        // meters to 28 and 29. Rate and subtotal are copied as stored, not
                        // recomputed from the quantities.
                        dataGridView1[32, iRow + 1].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[iRow].StockQty__IT_StockQty.ToString());
                        dataGridView1[33, iRow + 1].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[iRow].InvQty__IT_InvQty.ToString());
                        dataGridView1[28, iRow + 1].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[iRow].Pcs__IT_Pcs.ToString());
                        dataGridView1[29, iRow + 1].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[iRow].Mtrs__IT_Mtrs.ToString());

                        dataGridView1[34, iRow + 1].Value = ObjlstChallanTran[i].ItemDetail[iRow].Rate__IT_Rate.ToString();
                        dataGridView1[35, iRow + 1].Value = ObjlstChallanTran[i].ItemDetail[iRow].SubTotal__IT_SubTotal.ToString();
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
    }
}
