/*
 * Turns the line-entry controls (item, design, pieces or meters, rate, cut, bale number, remarks)
 * into rows of dataGridView1, and loads rows or challan data back into the form. AddItem checks
 * SaveFlag and then sends Flag "N" to SetAddItemNew, which inserts a row, or Flag "E" to
 * SetAddItemEdit, which overwrites row IntRow. Both compute amount as quantity in the chosen unit
 * times rate, and both copy the last grid row's pieces and amount into txtP and txtTotal.
 * Clear_GridTextBoxes resets the entry controls and sets IntRow to -1, which the duplicate scan
 * relies on. Fill_Trandata copies the current row back into the controls, and
 * Fill_ControlsForInvoice fills the header from a challan list. Every method catches any
 * exception, then shows it and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Item; 
using ABM6_Challan.Defination;
using ABM6_Challan;
using Weldano;
using ClassLibrary1;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseNewZALMEVEL : Form
    {
        #region Custom User Method
        /// <summary>
        /// Validates the entry controls and writes them into a grid row. When Flag is "N", a new
        /// row is inserted after the existing item rows; otherwise row IntRow is overwritten.
        /// Answering No to any "Do You want to allow" prompt moves focus to that control and leaves
        /// the grid unchanged, while Yes carries on. On success the totals boxes are refreshed from
        /// the last grid row, the form returns to "N" mode and the entry controls are cleared.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                // Only the item's display text is tested. An empty SelText stops the method before
                // any defaulting or grid change.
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
                // "MTRS" is matched without regard to case, and any other unit text, including an
                // empty combo, is checked as pieces. Only the quantity that matches the unit is
                // tested for zero or below.
                if (cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                {
                    if (Convert.ToDouble(txtMeterQty.Text.ToString()) <= 0)
                    {
                        System.Windows.Forms.DialogResult dg = System.Windows.Forms.MessageBox.Show("Do You want to allow Zero Meters ? ", " ", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                        if (dg == System.Windows.Forms.DialogResult.No)
                        {
                            txtMeterQty.Focus();
                            return;
                        }
                    }
                }
                else
                {
                    if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                    {
                        System.Windows.Forms.DialogResult dg = System.Windows.Forms.MessageBox.Show("Do You want to allow Zero Pcs ?", " ", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                        if (dg == System.Windows.Forms.DialogResult.No)
                        {
                            txtPcs.Focus();
                            return;
                        }
                    }
                }
                // The rate is checked apart from the quantity, so a line with zero quantity and
                // zero rate gets through only if the user answers Yes to both prompts.
                if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    System.Windows.Forms.DialogResult dg = System.Windows.Forms.MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                    if (dg == System.Windows.Forms.DialogResult.No)
                    {
                        txtRate.Focus();
                        return;
                    }
                }
                // tempRow starts at 1 and becomes the insert position in "N" mode. In any other
                // mode it is replaced by IntRow.
                int tempRow = 1;
                string Tstr; string tItem;
                Tstr = "";
                int height_Row = dataGridView1.Rows.Count;
                // A row whose column 10 holds "I" is an item row, and its column 4 holds the item
                // id. The row being edited (IntRow) is skipped, so saving a line again with its
                // own item is not a duplicate. After Clear_GridTextBoxes IntRow is -1, so no row
                // is skipped. Tstr only records whether a match exists, so the prompt appears once
                // however many rows match.
                for (int inti = 0; inti < height_Row; inti++)
                {
                    // Every row must have a non-null value in column 10. ToString on a null cell
                    // throws and lands in the catch block.
                    if (dataGridView1[10, inti].Value.ToString() == "I" && inti!=IntRow)
                    {
                        tItem = dataGridView1[4, inti].Value.ToString();
                        if (tItem == alstItem.SelId.ToString())
                        {
                            Tstr = "T";
                        }
                    }

                }
                if (Tstr.ToString() == "T")
                {
                    System.Windows.Forms.DialogResult dg = System.Windows.Forms.MessageBox.Show("Do You want to allow Duplicate Item ", " ", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                    if (dg == System.Windows.Forms.DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }
                }
                //Start Code For Posting The Txt Boxes Value To SEL Grid      
                
                if (Flag == "N")
                {
                    // Insert index = 1 + the number of item rows. Example: with item rows at
                    // indices 1, 2 and 3, tempRow becomes 4 and the new row goes in at index 4,
                    // right after them. Rows from index 4 onward move down by one.
                    for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                    {
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {
                            tempRow = tempRow + 1;
                        }
                    }
                    dataGridView1.Rows.Insert(tempRow, 1);
                }
                else
                {
                    // In edit mode the row is overwritten in place, so IntRow must hold a valid
                    // row index here. A value of -1 makes the cell writes below throw.
                    tempRow = IntRow;
                }

                // Column 0 gets the row's grid index as its line number.
                dataGridView1[0, tempRow].Value = tempRow;
                dataGridView1[1, tempRow].Value = alstCustomer.SelId;
                dataGridView1[2, tempRow].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, tempRow].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, tempRow].Value = alstItem.SelId;
                dataGridView1[5, tempRow].Value = alstItem.SelText;
                dataGridView1[6, tempRow].Value = alstDesign.SelId;
                dataGridView1[7, tempRow].Value = alstDesign.SelText;
                // "I" in column 10 is what the duplicate scan and the insert count above use to
                // recognise this row as an item line.
                dataGridView1[10, tempRow].Value = "I";
                dataGridView1[23, tempRow].Value = txtTrnasBaleNo.Text.ToString();
                dataGridView1[26, tempRow].Value = txtCut.Text.ToString();
                dataGridView1[28, tempRow].Value = txtPcs.Text.ToString();
                dataGridView1[29, tempRow].Value = txtMeterQty.Text.ToString();
                // Column 31 holds the unit code and column 32 the quantity in that unit. These
                // tests match "PCS" exactly, so any other text is stored as "M" with the meter
                // quantity. Columns 28 and 33 always get the pieces text and column 29 the meters
                // text, whatever the unit.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, tempRow].Value = "P";
                }
                else
                {
                    dataGridView1[31, tempRow].Value = "M";                    
                }
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[32, tempRow].Value = txtPcs.Text.ToString();
                }
                else
                {
                    dataGridView1[32, tempRow].Value = txtMeterQty.Text.ToString();
                }
                dataGridView1[33, tempRow].Value = txtPcs.Text.ToString();
                // The rate is stored as a double, while the quantities are stored as text.
                // double.Parse follows the current culture's number format.
                dataGridView1[34, tempRow].Value = double.Parse(txtRate.Text.ToString());
                // Amount = quantity in the selected unit × rate, stored as text in column 35.
                // Example: 12 pcs at rate 45.5 gives "546", and 8.5 mtrs at rate 100 gives "850".
                double tempQty = 0;
                if (cmbPCSMtrs.Text== "PCS")
                {
                    tempQty = Convert.ToDouble(txtPcs.Text);
                    double tempRate = Convert.ToDouble(txtRate.Text);
                    double tempAmt = tempQty * tempRate;
                    dataGridView1[35, tempRow].Value = tempAmt.ToString ();
                }
                else
                {
                    // The meter text was already defaulted to "0" above, so tempQty is normally
                    // set here. If the guard fails, tempQty stays 0 and the amount is 0.
                    if (txtMeterQty.Text!=null && txtMeterQty.Text.ToString()!="")
                    { 
                    tempQty = Convert.ToDouble(txtMeterQty.Text);
                    }
                    double tempRate = Convert.ToDouble(txtRate.Text);
                    double tempAmt = tempQty * tempRate;
                    dataGridView1[35, tempRow].Value = tempAmt.ToString();
                }
                
                dataGridView1[21, tempRow].Value = txtItemRemarks.Text;
                // Setting CurrentCell scrolls the grid to show that cell. Going to the last row
                // first and then to the written row leaves the new or edited line visible and
                // current.
                dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.Rows.Count - 1];
                dataGridView1.CurrentCell = dataGridView1[0, tempRow];
                // The last grid row supplies the pieces and amount shown in txtP and txtTotal. Its
                // columns 28 and 35 must hold values, because ToString on a null cell throws and
                // skips the reset and clearing below.
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString();
                // Setting Flag back to "N" and restoring the button caption returns the form to
                // new-line entry. Clear_GridTextBoxes then also sets IntRow back to -1.
                Flag = "N";
                btnAdd.Text = "&Add";
                Clear_GridTextBoxes();
            }
            catch (Exception ex)
            {
                // A failure, such as a FormatException from a non-numeric box or a null cell,
                // becomes a message with the form name, this method's name, the error text and its
                // source. The message is shown to the user and written to the exception log. A row
                // already inserted, or cells already written before the failure, stay in the grid.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Always inserts a new row at the same position as SetAddItemNew. It takes the group from
        /// cmbGroup's selected item rather than from the item picker, stores pieces, rate and
        /// amount as doubles, and writes "p" in lowercase as the unit code. Customer, cut, meters
        /// and bale number are not written. Flag, IntRow, the totals boxes and the entry controls
        /// are not touched afterwards.
        /// </summary>
        public void SetAddItemNewOld()
        {
            try
            {
                //Start Code For Set Addition In New Mode
                int tempRow = 1;
                int height_Row = dataGridView1.Rows.Count;
                // Here the duplicate prompt appears once for each matching item row, and no row is
                // left out of the scan.
                for (int inti = 0; inti < height_Row; inti++)
                {
                    if (dataGridView1[10, inti].Value.ToString() == "I")
                    {
                        string tItem;
                        tItem = dataGridView1[4, inti].Value.ToString();
                        if (tItem == alstItem.SelId.ToString())
                        {
                            System.Windows.Forms.DialogResult dg = System.Windows.Forms.MessageBox.Show("Do You want to allow Duplicate Item ", " ", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                            if (dg == System.Windows.Forms.DialogResult.No)
                            {                              
                                return;
                            }
                        }
                     }
                }
                // One prompt covers zero pieces or zero rate. Both boxes are parsed here, before
                // the defaulting further down, so they must already hold numbers to get past this
                // point.
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    System.Windows.Forms.DialogResult dg = System.Windows.Forms.MessageBox.Show("Do You want to allow Zero Value ", " ", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                    if (dg == System.Windows.Forms.DialogResult.No)
                    {
                        return;
                    }
                }   
                for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        tempRow = tempRow + 1;
                    }
                }
                dataGridView1.Rows.Insert(tempRow, 1);
                dataGridView1[0, tempRow].Value = tempRow;
                 // The cast needs cmbGroup's selected item to be a Weldano.AmisysItem. With no
                 // selection, algrp is null and reading Value throws into the catch block.
                 Weldano.AmisysItem algrp = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                dataGridView1[2, tempRow].Value = algrp.Value.ToString();
                dataGridView1[3, tempRow].Value = algrp.Text.ToString();
                //Start Posting Local Value In dataGridView1
                dataGridView1[4, tempRow].Value = alstItem.SelId;
                dataGridView1[5, tempRow].Value = alstItem.SelText.ToString();
                dataGridView1[6, tempRow].Value = alstDesign.SelId;//desgin        
                dataGridView1[7, tempRow].Value = alstDesign.SelText;//desginName
                dataGridView1[10, tempRow].Value = "I";
                // An empty Pcs box becomes "0" and an empty Rate box "0.0", so that the
                // double.Parse calls that follow succeed.
                if (txtPcs.Text != "")
                {
                }
                else
                {
                    txtPcs.Text = "0";
                }
                dataGridView1[28, tempRow].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[31, tempRow].Value = "p".ToString();
                dataGridView1[33, tempRow].Value = double.Parse(txtPcs.Text.ToString());
                if (txtRate.Text != "")
                {
                }
                else
                {
                    txtRate.Text = "0.0";
                }                
                dataGridView1[34, tempRow].Value = double.Parse(txtRate.Text);
                // Amount here is always pieces × rate, whatever the unit; meters play no part.
                double qty = Convert.ToDouble(txtPcs.Text);
                double rate = Convert.ToDouble(txtRate.Text);
                double amt = qty * rate;
                dataGridView1[35, tempRow].Value = amt;
               dataGridView1[21, tempRow].Value = txtItemRemarks.Text;
             }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }//Code  For Add Item New
        /// <summary>
        /// Overwrites row IntRow with the entry controls, without inserting a row or checking for
        /// duplicates. Unlike SetAddItemNew, answering No to a zero prompt switches Flag back to
        /// "N". On success the entry controls stay filled and IntRow is kept.
        /// </summary>
        public void SetAddItemEdit()
        {
            try
            {
                
                //Start Code For Set Addition In Edit Mode
                int tempRow = IntRow;
                // tempNo is taken before any change. No row is inserted here, so tempNo - 1 is
                // still the last row when the totals are read at the end.
                int tempNo = dataGridView1.Rows.Count;
                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }
                if (txtMeterQty.Text == "")
                {
                    txtMeterQty.Text = "0";
                }
                if (txtRate.Text == "")
                {
                    txtRate.Text = "0";
                }
                if (txtCut.Text == "")
                {
                    txtCut.Text = "0";
                }
                if (txtMeterQty.Text == "")
                {
                    txtMeterQty.Text = "0";
                }
                //Startt Setting Value In DataGridview
                if (cmbPCSMtrs.Text.ToString().ToUpper()== "MTRS")
                {
                    // One prompt covers a zero quantity in the selected unit or a zero rate.
                    // Answering No sets Flag to "N", so the form leaves edit mode and the next add
                    // inserts a new line instead of overwriting this one.
                    if (Convert.ToDouble(txtMeterQty.Text.ToString()) <=  0  || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                    {
                        System.Windows.Forms.DialogResult dg = System.Windows.Forms.MessageBox.Show("Do You want to allow Zero Meters ", " ", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                        if (dg == System.Windows.Forms.DialogResult.No)
                        {
                            Flag = "N";
                            return;
                        }
                    }
                }
                else
                {
                    if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0   || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                    {
                        System.Windows.Forms.DialogResult dg = System.Windows.Forms.MessageBox.Show("Do You want to allow Zero Pcs ", " ", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                        if (dg == System.Windows.Forms.DialogResult.No)
                        {
                            Flag = "N";
                            return;
                        }
                    }
                }            
                // After the prompts, zero or negative pieces are refused outright whatever the
                // unit, so a meter line still needs a pieces count above zero to be saved here.
                // Flag stays "E" on this path.
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                {
                    MessageBox.Show("Pcs. Must be greater then zero");
                    return;
                }    
                // Start Post data in controls
                dataGridView1[2, tempRow].Value = alstItem.SelGroupId;
                dataGridView1[3, tempRow].Value = alstItem.SelGroup;
                dataGridView1[0, tempRow].Value = tempRow;
                dataGridView1[1, tempRow].Value = alstCustomer.SelId;
                dataGridView1[4, tempRow].Value = alstItem.SelId.ToString();
                dataGridView1[5, tempRow].Value = alstItem.SelText.ToString();
                dataGridView1[6, tempRow].Value = alstDesign.SelId;
                dataGridView1[7, tempRow].Value = alstDesign.SelText;
                dataGridView1[10, tempRow].Value = "I";
                dataGridView1[23, tempRow].Value = txtTrnasBaleNo.Text.ToString();
                dataGridView1[26, tempRow].Value = txtCut.Text.ToString();
                dataGridView1[28, tempRow].Value = txtPcs.Text.ToString();
                dataGridView1[29, tempRow].Value = txtMeterQty.Text.ToString();
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, tempRow].Value = "P";
                }
                else
                {
                    dataGridView1[31, tempRow].Value = "M";
                }
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[32, tempRow].Value = txtPcs.Text.ToString();
                }
                else
                {
                    dataGridView1[32, tempRow].Value = txtMeterQty.Text.ToString();
                }
                dataGridView1[33, tempRow].Value = txtPcs.Text.ToString();
                dataGridView1[29, tempRow].Value = txtMeterQty.Text.ToString();
                // The rate goes into column 34 as text here, whereas SetAddItemNew stores a
                // double.
                dataGridView1[34, tempRow].Value = txtRate.Text.ToString();
                double tempQty = 0;
                // Same amount rule as SetAddItemNew: quantity in the chosen unit times rate,
                // stored as text in column 35. Example: 20 pcs at rate 15 gives "300".
                if (cmbPCSMtrs.Text == "PCS")
                {
                    tempQty = Convert.ToDouble(txtPcs.Text);
                    double tempRate = Convert.ToDouble(txtRate.Text);
                    double tempAmt = tempQty * tempRate;
                    dataGridView1[35, tempRow].Value = tempAmt.ToString();
                }
                else
                {
                    if (txtMeterQty.Text != null && txtMeterQty.Text.ToString() != "")
                    {
                        tempQty = Convert.ToDouble(txtMeterQty.Text);
                    }
                    double tempRate = Convert.ToDouble(txtRate.Text);
                    double tempAmt = tempQty * tempRate;
                    dataGridView1[35, tempRow].Value = tempAmt.ToString();
                }
                dataGridView1[21, tempRow].Value = txtItemRemarks.Text; 
                txtP.Text = dataGridView1[28, tempNo - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, tempNo - 1].Value.ToString();
                // A successful edit returns the form to "N" mode. IntRow is left as it was, so the
                // duplicate scan in SetAddItemNew keeps skipping that row until the controls are
                // cleared.
                Flag = "N";
                btnAdd.Text = "&Add";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }//Code  For Add Item Edit
        /// <summary>
        /// Acts only when SaveFlag is "New" or "Edit". It then sends Flag "N" to SetAddItemNew and
        /// Flag "E" to SetAddItemEdit, and any other value of either flag does nothing.
        /// </summary>
        public void AddItem(long Id)
        {
            try
            {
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
               Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Resets the line-entry controls. The unit list is rebuilt to hold exactly "PCS" and
        /// "MTRS", in that order. The group, design and customer pickers are not cleared, so the
        /// next line starts with the same ones.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                txtTrnasBaleNo.Text = "";
                txtPcs.Text = "";
                alstItem.Clear();
                txtMeterQty.Text = "";
                txtRate.Text = "";
                txtItemRemarks.Text = "";
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
                // Items[1] is "MTRS" because of the two Adds just above, so meters becomes the
                // default unit. Swapping the Adds changes the default.
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
                // The cut box is reloaded from the company INI file (section "PurchaseInvoiceNew",
                // key "DefaultCut", with "10" passed as the last argument) rather than being
                // blanked.
                txtCut.Text = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "DefaultCut", "10");
                cmbGroup.Focus();
                // IntRow = -1 means no grid row is being edited. SetAddItemNew's duplicate scan
                // compares row indexes with IntRow, and -1 matches no row.
                IntRow = -1;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
               MessageBox.Show(LogMessage);
               Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }//Clear Text Boxes
        /// <summary>
        /// Writes the entry controls to the grid with a shorter column layout than the Set methods.
        /// Columns 0 to 10 hold: line number, group id and name from cmbGroup, item id and name,
        /// design id and name, pieces, rate, amount, and remarks from txtRemarks. New lines are
        /// added at the end, and edited lines are found through the current row's line number.
        /// SaveFlag "New" and "Edit" run nearly the same steps, but only "New" first requires an
        /// item to be chosen.
        /// </summary>
        public void FillItemGV(long Id)
        {
            try
            {
                int rowNo = 0;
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
                        int tRowsCount = dataGridView1.Rows.Count;
                        for (rowNo = 0; rowNo < tRowsCount; rowNo++)
                        {
                            // The duplicate check parses column 3 of every row as an int, so every
                            // row must hold a whole-number item id there; a null or non-numeric
                            // value throws into the catch block. A match stops the add with a
                            // warning, and unlike the Set methods there is no option to allow it.
                            int itemId = int.Parse(dataGridView1[3, rowNo].Value.ToString());
                            if (itemId == alstItem.SelId)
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
                        // rowNo is the row count before Rows.Add, so it is the index the new row
                        // gets. More than 22 existing rows blocks the add, which caps the grid at
                        // 23 lines. Example: with 22 rows, the line goes in at index 22 as number
                        // 23; with 23 rows, only the refusal message appears.
                        rowNo = dataGridView1.Rows.Count;
                        if (rowNo > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1.Rows.Add();
                            // The line number is index + 1. The edit branch depends on this
                            // 1-based numbering to find the row again.
                            dataGridView1[0, rowNo].Value = rowNo + 1;
                            Weldano.AmisysItem algrp = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, rowNo].Value = algrp.Value.ToString();
                            dataGridView1[2, rowNo].Value = algrp.Text.ToString();
                            dataGridView1[3, rowNo].Value = alstItem.SelId.ToString();
                            dataGridView1[4, rowNo].Value = alstItem.SelText.ToString();
                            dataGridView1[5, rowNo].Value = alstDesign.SelId;
                            dataGridView1[6, rowNo].Value = alstDesign.SelText;
                            // This branch stores pieces as a double, while both edit branches and
                            // the "Edit" append store the text.
                            dataGridView1[7, rowNo].Value = Convert.ToDouble(txtPcs.Text.ToString());
                            dataGridView1[8, rowNo].Value =Convert.ToDouble(txtRate.Text);

                            double qty, rate, amt;
                            qty=Convert.ToDouble(txtPcs.Text);
                            rate = Convert.ToDouble(txtRate.Text);
                            amt = qty * rate;
                            dataGridView1[9, rowNo].Value = amt;
                            dataGridView1[10, rowNo].Value = txtRemarks.Text;
                        }
                    }
                    else if (Flag == "E")
                    {
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }
                        // The current row's column-0 line number minus one gives the index of the
                        // row to overwrite. Example: a current row numbered 5 maps to index 4.
                        // That is the same row only while line numbers stay equal to index + 1.
                        // The > 22 test uses the same limit as the append branch.
                        rowNo = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        rowNo--;
                        if (rowNo > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1[0, rowNo].Value = rowNo + 1;
                            Weldano.AmisysItem algrp = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, rowNo].Value = algrp.Value.ToString();
                            dataGridView1[2, rowNo].Value = algrp.Text.ToString();
                            dataGridView1[3, rowNo].Value = alstItem.SelId.ToString();
                            dataGridView1[4, rowNo].Value = alstItem.SelText.ToString();
                            dataGridView1[5, rowNo].Value = alstDesign.SelId;
                            dataGridView1[6, rowNo].Value = alstDesign.SelText;
                            dataGridView1[7, rowNo].Value = txtPcs.Text.ToString();
                            dataGridView1[8, rowNo].Value = Convert.ToDouble(txtRate.Text);

                            double qty, rate, amt;
                            qty = Convert.ToDouble(txtPcs.Text);
                            rate = Convert.ToDouble(txtRate.Text);
                            amt = qty * rate;
                            dataGridView1[9, rowNo].Value = amt;
                            dataGridView1[10, rowNo].Value = txtRemarks.Text;
                            // Flag returns to "N" only after a successful overwrite. A refused or
                            // failed edit leaves it at "E".
                            Flag = "N";
                        }
                    }
                }
                // In Edit save mode both the new-line branch and the edit-line branch write remarks
                // to column 10.
                if (SaveFlag == "Edit")
                {
                    if (Flag == "N")
                    {
                        int tRowsCount = dataGridView1.Rows.Count;
                        for (rowNo = 0; rowNo < tRowsCount; rowNo++)
                        {
                            // Same integer parse of column 3 as in "New" mode. Any row without a
                            // numeric item id there ends the method in the catch block.
                            int itemId = int.Parse(dataGridView1[3, rowNo].Value.ToString());
                            if (itemId == alstItem.SelId)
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
                        // Same limit as in "New" mode: the line is appended at index rowNo only
                        // while the grid holds 22 rows or fewer.
                        rowNo = dataGridView1.Rows.Count;
                        if (rowNo > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1.Rows.Add();
                            dataGridView1[0, rowNo].Value = rowNo + 1;
                            Weldano.AmisysItem algrp = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, rowNo].Value = algrp.Value.ToString();
                            dataGridView1[2, rowNo].Value = algrp.Text.ToString();
                            dataGridView1[3, rowNo].Value = alstItem.SelId.ToString();
                            dataGridView1[4, rowNo].Value = alstItem.SelText.ToString();
                            dataGridView1[5, rowNo].Value = alstDesign.SelId;
                            dataGridView1[6, rowNo].Value = alstDesign.SelText;
                            dataGridView1[7, rowNo].Value = txtPcs.Text.ToString();
                            dataGridView1[8, rowNo].Value = Convert.ToDouble(txtRate.Text);

                            double qty, rate, amt;
                            qty = Convert.ToDouble(txtPcs.Text);
                            rate = Convert.ToDouble(txtRate.Text);
                            amt = qty * rate;
                            dataGridView1[9, rowNo].Value = amt;
                            dataGridView1[10, rowNo].Value = txtRemarks.Text;
                        }
                    }
                    else if (Flag == "E")
                    {
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }
                        // The row is found through its 1-based line number in column 0, as in
                        // "New" mode.
                        rowNo = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        rowNo--;
                        if (rowNo > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1[0, rowNo].Value = rowNo + 1;
                            Weldano.AmisysItem algrp = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, rowNo].Value = algrp.Value.ToString();
                            dataGridView1[2, rowNo].Value = algrp.Text.ToString();
                            // The item id and name go in as the picker returns them, while the
                            // other branches store their ToString forms.
                            dataGridView1[3, rowNo].Value = alstItem.SelId;
                            dataGridView1[4, rowNo].Value = alstItem.SelText;
                            dataGridView1[5, rowNo].Value = alstDesign.SelId;
                            dataGridView1[6, rowNo].Value = alstDesign.SelText;
                            dataGridView1[7, rowNo].Value = txtPcs.Text.ToString();
                            dataGridView1[8, rowNo].Value = Convert.ToDouble(txtRate.Text);

                            double qty, rate, amt;
                            qty = Convert.ToDouble(txtPcs.Text);
                            rate = Convert.ToDouble(txtRate.Text);
                            amt = qty * rate;
                            dataGridView1[9, rowNo].Value = amt;
                            dataGridView1[10, rowNo].Value = txtRemarks.Text;
                            Flag = "N";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }//Add Items To GridView
        /// <summary>
        /// Loads the grid's current row back into the entry controls, using the Set methods'
        /// columns: 6 and 7 design, 28 pieces, 34 rate, 21 remarks, 23 bale number. CurrentRow must
        /// be set and the cells read must be non-null; otherwise the exception is caught and
        /// logged, and the controls filled so far keep their new values.
        /// </summary>
        public void Fill_Trandata(long Id, int ItemId, int GrpId, int DesginId)
        {
            try
            {
                // In "New" mode the item and group controls are not changed; only design, pieces,
                // rate and remarks come from the row.
                if (SaveFlag == "New")
                {
                    ABM6_Challan.Defination.Challan ObjChallan = new ABM6_Challan.Defination.Challan();
                    ChallanTransaction ObjChallanTrans = new ChallanTransaction();
                    ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                    string tItem = alstItem.SelText;
                    string tGrp = cmbGroup.Text;                   
                        alstDesign.SelId = int.Parse(dataGridView1[6, dataGridView1.CurrentRow.Index].Value.ToString());
                        alstDesign.SelText = dataGridView1[7, dataGridView1.CurrentRow.Index].Value.ToString();
                        txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                        txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
                        txtItemRemarks.Text = dataGridView1[21, dataGridView1.CurrentRow.Index].Value.ToString();
                }
                else
                {
                    PChallan ObjChallan = new PChallan();
                    ChallanTransaction ObjChallanTrans = new ChallanTransaction();
                    ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                    // Outside New mode the item name and id are read again from the item store by
                    // ItemId. The group name is looked up by GrpId.
                    ObjItem = Program.ObjItemDL.ReadItem(ItemId);
                    // The picker takes the stored name and id, so it shows the item as saved
                    // rather than the row's text. Convert.ToInt32 throws OverflowException if the
                    // id is outside the int range.
                    alstItem.SelText = ObjItem.Name__IM_ItemName;
                    alstItem.SelId = System.Convert.ToInt32( ObjItem.Id__IM_ItemId);
                    ItemGroup ObjGrpItem = new ItemGroup();
                    ObjGrpItem = Program.ObjItemDL.ReadGrpItem(GrpId);
                    // The group combo gets its text set directly, which does not require the name
                    // to be one of its list entries.
                    cmbGroup.Text = ObjGrpItem.Name__IM_ItemName.ToString();

                    // This branch also fills the bale number from column 23, but leaves the item
                    // remarks box as it was.
                    alstDesign.SelId = int.Parse(dataGridView1[6, dataGridView1.CurrentRow.Index].Value.ToString());
                    alstDesign.SelText = dataGridView1[7, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtTrnasBaleNo.Text = dataGridView1[23, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills the invoice header from a list of challans. Id, customer, prefix, invoice numbers,
        /// LR details, dates, agent and remarks come from the first challan only, while each
        /// challan adds its number to txtChallanNo. The list then goes to Fill_TransactionINvoice,
        /// after which the last grid row's pieces and amount are shown. A null or empty list throws
        /// before any control is changed, and the error is shown and logged.
        /// </summary>
        public void Fill_ControlsForInvoice(ref  List<ABM6_Challan.Defination.Challan> ObjChallan) //Function For Posting LR Value In BOx If More Than One Chlallan Select
        {
            try
            {
                int ChCount = ObjChallan.Count;
                string tchallan = "";
                txtid.Text = ObjChallan[0].Id__IM_Id.ToString();
                alstCustomer.SelId = int.Parse(ObjChallan[0].CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjChallan[0].CustName.ToString();
                txtPrefix.Text = ObjChallan[0].Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjChallan[0].InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjChallan[0].InvoiceNumber__IM_InvoiceNo.ToString();
                // Each number is followed by a comma, and TrimEnd removes the trailing commas at
                // the end. Example: challans 12 and 15 give "12,15," and then "12,15"; a single
                // challan 7 gives "7".
                for (int i = 0; i < ChCount; i++)
                {
                    tchallan = tchallan + ObjChallan[i].ChallanNo__IM_ChallanNo.ToString() + ",";
                }
                txtChallanNo.Text = tchallan.TrimEnd(',');
                txtLrNo.Text = ObjChallan[0].LRNo__IM_LRNo.ToString();
                // A DateTimePicker throws ArgumentOutOfRangeException for a date outside its
                // MinDate to MaxDate range. The fields set before that point keep their new
                // values, and the grid is not filled.
                dtpChallanDate.Value= ObjChallan[0].ChallanDate__IM_ChallanDate;
                dtpLrDate.Value= ObjChallan[0].LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(ObjChallan[0].AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjChallan[0].AgentName.ToString();
                txtRemarks.Text = ObjChallan[0].Remarks1__IM_Remarks1;
                Fill_TransactionINvoice(ObjChallan);
                // Rows.Count is read after Fill_TransactionINvoice has run, so tcount - 1 is the
                // last row at that moment. An empty grid gives index -1, which throws into the
                // catch block.
                int tcount = dataGridView1.Rows.Count;
                txtP.Text = dataGridView1[28, tcount - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, tcount - 1].Value.ToString(); 

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }//Fll all controls data on change of Txt Invoice No
        #endregion
    }
}
