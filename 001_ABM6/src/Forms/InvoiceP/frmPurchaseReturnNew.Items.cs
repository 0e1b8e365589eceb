/*
 * Adds and edits the item lines of a purchase return in dataGridView1, and loads item lines from
 * challans into it. Item rows carry "I" in column 10 and are kept together from row 1 down.
 * AddItem routes to SetAddItemNew when Flag is "N" and to SetAddItemEdit when it is "E". Both
 * write the same columns: group and item in 2 to 5, godown 24, pcs 28, meters 29, unit 31,
 * quantities 32 and 33, rate 34, amount 35 and remarks 21. Afterwards both copy columns 28 and 35
 * of the last grid row into txtP and txtTotal. Flag and IntRow (the row under edit, -1 for none)
 * are form state shared by these methods; Fill_ControlsForInvoice fills the header from the first
 * challan and calls Fill_TransactionINvoice to insert every challan line, while FillItemGV works
 * on a shorter layout with the item id in column 3.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using ObbeNix;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM6_Challan.Defination;
using ABM6_Challan;
using ABM6_Item;
using IxveRix;      
using ABM6_Reference;


namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnNew : Form
    {
        #region MyRegion
       
        
        /// <summary>
        /// Validates the entry controls and writes them into a grid row. When Flag is "N" the row
        /// is newly inserted after the last item row; otherwise it is the row at IntRow. Each
        /// refused check returns early with focus on the control to correct, before anything in the
        /// grid changes.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                // check whether the item is selected or not.
                if (alstItem.SelId == 0)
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
                if (txtMeterQty.Text.ToString() == "")
                {
                    txtMeterQty.Text = "0";
                }
                // The unit check here ignores case; only the quantity of the chosen unit is
                // checked: meters for MTRS and pieces for any other text.
                if (cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                {
                    if (Convert.ToDouble(txtMeterQty.Text.ToString()) <= 0)
                    {
                        DialogResult dRes = MessageBox.Show("Do You want to allow Zero Value In Mtrs ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        // Only an explicit No cancels; Yes carries on to the next check.
                        if (dRes != DialogResult.No)
                        {
                        }
                        else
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
                        DialogResult dRes = MessageBox.Show("Do You want to allow Zero Value In PCS ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dRes != DialogResult.No)
                        {
                        }
                        else
                        {
                            txtPcs.Focus();
                            return;
                        }
                    }

                }
                // Rate is checked whichever unit is chosen.
                if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult dRes = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dRes != DialogResult.No)
                    {
                    }
                    else
                    {
                        txtRate.Focus();
                        return;
                    }
                }

                int CurRow = 1;
                string Found;

                Found = "";
                // The scan looks for another item row ("I" in column 10) holding the same item id
                // in column 4. The row at IntRow is skipped so an edited row is not matched
                // against itself. Every scanned row needs a value in column 10, since ToString on
                // a null cell throws.
                int RProw = dataGridView1.Rows.Count;
                for (int i = 0; i < RProw-34; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I" && i != IntRow)
                    {
                        if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())
                        {
                            Found = "T";
                        }
                    }
                }
                // A duplicate is allowed after confirmation; it is not refused outright as it is
                // in FillItemGV.
                if (Found.ToString() == "T")
                {
                    DialogResult dRes = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dRes != DialogResult.No)
                    {
                    }
                    else
                    {
                        alstItem.Focus();
                        return;
                    }
                }
                // CurRow starts at 1 and grows once per item row, so the new line lands right
                // after the item block that begins at row 1. With items in rows 1 to 3, CurRow
                // becomes 4 and the row is inserted there, pushing later rows down.
                if (Flag == "N")
                {
                    for (int k = 0; k <= dataGridView1.Rows.Count - 1; k++)
                    {
                        if (dataGridView1[10, k].Value.ToString() == "I")
                        {
                            CurRow++;
                        }
                    }
                    dataGridView1.Rows.Insert(CurRow, 1);
                }
                else
                {

                    // In edit mode the row at IntRow is overwritten in place and no row is
                    // inserted.
                    CurRow = IntRow;
                }


                // Column 0 gets the row index, which serves as the line number because items start
                // at row 1.
                dataGridView1[0, CurRow].Value = CurRow;
                // Column 1 takes the customer id.
                dataGridView1[1, CurRow].Value = alstCustomer.SelId;
                dataGridView1[2, CurRow].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, CurRow].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, CurRow].Value = alstItem.SelId.ToString();
                dataGridView1[5, CurRow].Value = alstItem.SelText.ToString();
                dataGridView1[10, CurRow].Value = "I";
                dataGridView1[24, CurRow].Value = cmbGoDown.Text.ToString();
                dataGridView1[28, CurRow].Value = txtPcs.Text.ToString();
                // This match is exact and case-sensitive, so any text other than "PCS", even
                // "pcs", stores "M". The validation above treated only "MTRS" as meters.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, CurRow].Value = "P";
                }
                else
                {
                    dataGridView1[31, CurRow].Value = "M";
                }
                // Column 32 takes the quantity in the chosen unit, while column 33 below always
                // takes pieces and column 29 always takes meters.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[32, CurRow].Value = txtPcs.Text.ToString();
                }
                else
                {
                    dataGridView1[32, CurRow].Value = txtMeterQty.Text.ToString();
                }
                dataGridView1[33, CurRow].Value = txtPcs.Text.ToString(); //invoice qty=pcs
                dataGridView1[29, CurRow].Value = txtMeterQty.Text.ToString();
                dataGridView1[34, CurRow].Value = txtRate.Text.ToString();
                // Amount is always pieces times rate, also in meter mode. For example, 4 pcs at
                // rate 25 give 100 whatever meter quantity is entered; it is stored as text.
                double Pcs = Convert.ToDouble(txtPcs.Text);
                double Rate = Convert.ToDouble(txtRate.Text);
                double Amount = Pcs * Rate;

                dataGridView1[35, CurRow].Value = Amount.ToString();
                dataGridView1[21, CurRow].Value = txtItemRemarks.Text;

                // Column 36 is set only when the grid has more than 36 columns, so layouts without
                // it are left alone.
                if (dataGridView1.Columns.Count > 36)
                {
                    dataGridView1[36, CurRow].Value = true;
                }
                // Moving the current cell to the last row and then back to CurRow scrolls the grid
                // and leaves the new or edited row selected.
                dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.Rows.Count - 1];
                dataGridView1.CurrentCell = dataGridView1[0, CurRow];
                // The last grid row is read after the write, so its columns 28 and 35 must hold
                // values; a null there throws before Flag is reset.
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString();
                // Resetting Flag and the caption returns the form to adding mode; the ampersand
                // makes A the button's access key.
                Flag = "N";
                btnAdd.Text = "&Add";
                // Clear_GridTextBoxes also sets IntRow to -1, so the next duplicate scan excludes
                // no row.
                Clear_GridTextBoxes();
            }
            catch (Exception ex)
            {                
                // The message names the form and the method, is shown to the user and is written
                // to the exception log. A failure after the insert leaves a partly filled row in
                // the grid.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + @"()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        /// <summary>
        /// Adds a line much as SetAddItemNew does, but always inserts after the item block and
        /// takes the group from cmbGroup.SelectedItem rather than from alstItem. It also stores
        /// pcs, invoice quantity, rate and amount as doubles rather than as text.
        /// </summary>
        public void SetAddItemNewOld()
        {
            try
            {
                int k;
                int CurRow = 1;

                int  Rows = dataGridView1.Rows.Count;
                // A prompt is shown for each matching item row, so two duplicates bring two
                // questions; No on any one of them cancels the add.
                for (int i = 0; i < Rows; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())
                        {
                            DialogResult dRes = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (dRes != DialogResult.No)
                            {
                            }
                            else return;
                        }
                    }
                }
                // One prompt covers both a zero pcs value and a zero rate.
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult dRes = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dRes != DialogResult.No)
                    {
                    }
                    else return;
                }
                // CurRow counts the item rows from 1 in the same way as in SetAddItemNew, placing
                // the new row directly after the item block.
                for ( k = 0; k <= dataGridView1.Rows.Count - 1; k++)
                {
                    if (dataGridView1[10, k].Value.ToString() == "I")
                    {
                        CurRow++;
                    }
                }

                dataGridView1.Rows.Insert(CurRow, 1);
                dataGridView1[0, CurRow].Value = CurRow;
                // The cast expects an AmisysItem. With nothing selected, SelectedItem is null,
                // reading Value throws, and the catch block reports it after the row has been
                // inserted.
                AmisysItem objAmisysItem = (AmisysItem)cmbGroup.SelectedItem;
                dataGridView1[2, CurRow].Value = objAmisysItem.Value.ToString();
                dataGridView1[3, CurRow].Value = objAmisysItem.Text.ToString();
                dataGridView1[4, CurRow].Value = alstItem.SelId.ToString();
                dataGridView1[5, CurRow].Value = alstItem.SelText.ToString();
                dataGridView1[10, CurRow].Value = "I";
              
                if (txtPcs.Text != "")
                {
                }
                else
                {
                    txtPcs.Text = "0";
                }
                dataGridView1[28, CurRow].Value = double.Parse(txtPcs.Text.ToString());
                // The unit is stored as lowercase "p" here, whereas SetAddItemNew stores "P".
                dataGridView1[31, CurRow].Value = "p".ToString();
                dataGridView1[33, CurRow].Value = double.Parse(txtPcs.Text.ToString());
                if (txtRate.Text != "")
                {
                }
                else
                {
                    txtRate.Text = "0.0";
                }
                dataGridView1[34, CurRow].Value = double.Parse(txtRate.Text);

                double Pcs = Convert.ToDouble(txtPcs.Text);
                double Rate = Convert.ToDouble(txtRate.Text);
                double Amount = Pcs * Rate;

                dataGridView1[35, CurRow].Value = Amount;
                dataGridView1[21, CurRow].Value = txtItemRemarks.Text;
            }
            catch (Exception ex)
            {                
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + @"()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Overwrites the row at IntRow with the entry controls. There is no duplicate scan and no
        /// insert. Unlike SetAddItemNew it does not clear the entry controls afterwards, so IntRow
        /// stays on the edited row.
        /// </summary>
        public void SetAddItemEdit()
        {
            try
            {
                int CurRow = IntRow;
                // The row count is taken before any write and is used at the end to read the last
                // row.
                int Rows = dataGridView1.Rows.Count;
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
                // Here a zero quantity and a zero rate share one prompt for each unit.
                if (cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                {
                    if (Convert.ToDouble(txtMeterQty.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                    {
                        DialogResult dRes = MessageBox.Show("Do You want to allow Zero Meters ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dRes != DialogResult.No)
                        {
                        }
                        else
                        {
                            // Declining leaves edit mode by setting Flag to "N", so the next add
                            // goes through SetAddItemNew; IntRow is not reset here.
                            Flag = "N";
                            return;
                        }
                    }
                }
                else
                {
                    if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                    {
                        DialogResult dRes = MessageBox.Show("Do You want to allow Zero Pcs ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dRes != DialogResult.No)
                        {
                        }
                        else
                        {
                            Flag = "N";
                            return;
                        }
                    }
                }
                // This check applies in both units and whatever was answered above. With Pcs 0,
                // even a confirmed zero ends here, and Flag stays "E".
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                {
                    MessageBox.Show("Pcs. Must be greater then zero");
                    return;
                }


                    // The same columns are written as in SetAddItemNew, so a row edited here keeps
                    // the layout that the duplicate scan and the "I" count rely on.
                    dataGridView1[0, CurRow].Value = CurRow;
                    dataGridView1[1, CurRow].Value = alstCustomer.SelId;
                    dataGridView1[2, CurRow].Value = alstItem.SelGroupId.ToString();
                    dataGridView1[3, CurRow].Value = alstItem.SelGroup.ToString();
                    dataGridView1[4, CurRow].Value = alstItem.SelId.ToString();
                    dataGridView1[5, CurRow].Value = alstItem.SelText.ToString();
                    dataGridView1[10, CurRow].Value = "I";
                    dataGridView1[24, CurRow].Value = cmbGoDown.Text.ToString();
                    dataGridView1[28, CurRow].Value = txtPcs.Text.ToString();
                   
                   
                    // As in SetAddItemNew, only the exact text "PCS" stores "P"; any other text
                    // stores "M".
                    if (cmbPCSMtrs.Text == "PCS")
                    {
                        dataGridView1[31, CurRow].Value = "P";
                    }
                    else
                    {
                        dataGridView1[31, CurRow].Value = "M";
                    }
                    if (cmbPCSMtrs.Text == "PCS")
                    {
                        dataGridView1[32, CurRow].Value = txtPcs.Text.ToString();
                    }
                    else
                    {
                        dataGridView1[32, CurRow].Value = txtMeterQty.Text.ToString();
                    }

                    dataGridView1[33, CurRow].Value = txtPcs.Text.ToString();//invoice quantity=pcs
                    dataGridView1[29, CurRow].Value = txtMeterQty.Text.ToString();
                    dataGridView1[34, CurRow].Value = txtRate.Text.ToString();

                    if (dataGridView1.Columns.Count > 36)
                    {
                        dataGridView1[36, CurRow].Value = true;
                    }
                    // Amount is again pieces times rate, stored as text: 2.5 pcs at 40 gives
                    // "100".
                    double Pcs = Convert.ToDouble(txtPcs.Text);
                    double Rate = Convert.ToDouble(txtRate.Text);
                    double Amount = Pcs * Rate;
                    dataGridView1[35, CurRow].Value = Amount.ToString();
                    dataGridView1[21, CurRow].Value = txtItemRemarks.Text;
                    // Reads the row that was last when the method started; no row is added here,
                    // so that row is still the last one.
                    txtP.Text = dataGridView1[28, Rows - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, Rows - 1].Value.ToString();

                    Flag = "N";
                    btnAdd.Text = "&Add";
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + @"()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region New Event

       
        /// <summary>
        /// Entry point for adding or editing a line. It acts only when SaveFlag is "New" or "Edit";
        /// Flag then picks SetAddItemNew for "N" or SetAddItemEdit for "E", and any other value
        /// does nothing. The Id argument is not read.
        /// </summary>
        public void AddItem(long Id)
        {
            try
            {
               
                // The warning does not return, so the call below still runs. SetAddItemNew repeats
                // the item check through SelId, while SetAddItemEdit does not check the item.
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item...");
                }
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + @"()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
             }
        }        
 
        /// <summary>
        /// Empties the item entry controls and moves focus to cmbGroup. It then refills the unit
        /// and godown combos and sets IntRow to -1, meaning no row is under edit.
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
                Fill_ComboUnit();
                Fill_ComboGodown();
                IntRow = -1;
            }
            catch (Exception ex)
            {                
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + @"()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Adds or updates a line in a shorter column layout: serial 0, group value and text 1 and
        /// 2, item id and name 3 and 4, pcs 7, rate 8, amount 9 and remarks 10. SaveFlag picks the
        /// block and Flag picks add or update. SaveFlag is not changed in between, so at most one
        /// block runs.
        /// </summary>
        public void FillItemGV(long Id)
        {
            try
            {

                int CurRow = 0;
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
                        int RProw = dataGridView1.Rows.Count;
                        // Every row's column 3 must parse as an int, or int.Parse throws and the
                        // catch block reports it. Unlike SetAddItemNew, a duplicate item is
                        // refused outright.
                        for (int i = 0; i < RProw; i++)
                        {
                            int Id1 = int.Parse(dataGridView1[3, i].Value.ToString());
                            if (Id1 == alstItem.SelId)
                            {
                                MessageBox.Show("Item Already Exist..", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                        // Only pcs must be above zero here; a zero rate is accepted without a
                        // prompt.
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        // Rows.Count before the add is the index the appended row will get. More
                        // than 22 existing rows refuses the add, so the grid holds at most 23
                        // rows, indices 0 to 22.
                        CurRow = dataGridView1.Rows.Count;
                        if (CurRow > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1.Rows.Add();

                            // Column 0 holds a 1-based serial, so the row at index 4 shows 5.
                            dataGridView1[0, CurRow].Value = (CurRow + 1);
                            // A null SelectedItem makes the next line throw after Rows.Add,
                            // leaving an empty appended row.
                            AmisysItem objAmisysItem = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, CurRow].Value = objAmisysItem.Value.ToString();
                            dataGridView1[2, CurRow].Value = objAmisysItem.Text.ToString();
                            dataGridView1[3, CurRow].Value = alstItem.SelId.ToString();
                            dataGridView1[4, CurRow].Value = alstItem.SelText.ToString();
                            dataGridView1[7, CurRow].Value = Convert.ToDouble(txtPcs.Text.ToString());
                            dataGridView1[8, CurRow].Value = Convert.ToDouble(txtRate.Text);

                            double Pcs = Convert.ToDouble(txtPcs.Text);
                            double Rate = Convert.ToDouble(txtRate.Text);
                            double Amount = Pcs * Rate;

                            dataGridView1[9, CurRow].Value = Amount;
                            // Remarks here come from the header's txtRemarks, not from
                            // txtItemRemarks.
                            dataGridView1[10, CurRow].Value = txtRemarks.Text;


                        }

                    }
                    else if (Flag == "E")
                    {
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }

                        // The serial in column 0 of the current row, minus one, gives the row
                        // index: serial 5 selects row 4. This holds only while serials still match
                        // row positions.
                        CurRow = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());

                        CurRow--;
                        if (CurRow > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1[0, CurRow].Value = (CurRow + 1);
                            AmisysItem objAmisysItem = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, CurRow].Value = objAmisysItem.Value.ToString();
                            dataGridView1[2, CurRow].Value = objAmisysItem.Text.ToString();
                            dataGridView1[3, CurRow].Value = alstItem.SelId.ToString();
                            dataGridView1[4, CurRow].Value = alstItem.SelText.ToString();
                            dataGridView1[7, CurRow].Value = txtPcs.Text.ToString();
                            dataGridView1[8, CurRow].Value = Convert.ToDouble(txtRate.Text);

                            double Pcs = Convert.ToDouble(txtPcs.Text);
                            double Rate = Convert.ToDouble(txtRate.Text);
                            double Amount = Pcs * Rate;

                            dataGridView1[9, CurRow].Value = Amount;
                            dataGridView1[10, CurRow].Value = txtRemarks.Text;
                            // Only a successful update returns Flag to "N"; a refused one leaves
                            // the form in update mode.
                            Flag = "N";
                        }
                    }
                }
                if (SaveFlag == "Edit")
                {
                    if (Flag == "N")
                    {
                        int RProw = dataGridView1.Rows.Count;
                        for (int i = 0; i < RProw; i++)
                        {
                            int Id1 = int.Parse(dataGridView1[3, i].Value.ToString());
                            if (Id1 == alstItem.SelId)
                            {
                                MessageBox.Show("Item Already Exist..");

                                return;
                            }
                        }
                        // The same pcs rule applies when adding in Edit mode.
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs Must be greater then zero");
                            return;
                        }
                        CurRow = dataGridView1.Rows.Count;
                        if (CurRow > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1.Rows.Add();

                            dataGridView1[0, CurRow].Value = (CurRow + 1);
                            AmisysItem objAmisysItem = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, CurRow].Value = objAmisysItem.Value.ToString();
                            dataGridView1[2, CurRow].Value = objAmisysItem.Text.ToString();
                            dataGridView1[3, CurRow].Value = alstItem.SelId.ToString();
                            dataGridView1[4, CurRow].Value = alstItem.SelText.ToString();
                            // In this block pcs is stored as text and no remarks are written,
                            // unlike the matching New block.
                            dataGridView1[7, CurRow].Value = txtPcs.Text.ToString();
                            dataGridView1[8, CurRow].Value = Convert.ToDouble(txtRate.Text);

                            double Pcs = Convert.ToDouble(txtPcs.Text);
                            double Rate = Convert.ToDouble(txtRate.Text);
                            double Amount = Pcs * Rate;

                            dataGridView1[9, CurRow].Value = Amount;
                        }
                    }
                    else if (Flag == "E")
                    {
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }
                        // The same serial-to-index step is used as in the New block, so serial 1
                        // maps to row 0.
                        CurRow = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        CurRow--;
                        if (CurRow > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1[0, CurRow].Value = (CurRow + 1);
                            AmisysItem objAmisysItem = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, CurRow].Value = objAmisysItem.Value.ToString();
                            dataGridView1[2, CurRow].Value = objAmisysItem.Text.ToString();
                            // Item id and name are stored without ToString here, so column 3 may
                            // hold a number rather than text.
                            dataGridView1[3, CurRow].Value = alstItem.SelId;
                            dataGridView1[4, CurRow].Value = alstItem.SelText;
                            dataGridView1[7, CurRow].Value = txtPcs.Text.ToString();
                            dataGridView1[8, CurRow].Value = Convert.ToDouble(txtRate.Text);

                            double Pcs = Convert.ToDouble(txtPcs.Text);
                            double Rate = Convert.ToDouble(txtRate.Text);
                            double Amount = Pcs * Rate;

                            dataGridView1[9, CurRow].Value = Amount;
                            dataGridView1[10, CurRow].Value = txtRemarks.Text;

                            Flag = "N";
                        }
                    }
                }
            }
            catch (Exception ex)
            {                
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + @"()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the current grid row back into the entry controls for editing. With SaveFlag "New"
        /// only pcs, rate and remarks come from columns 28, 34 and 21. Otherwise the item is read
        /// by ItemId through Program.ObjItemDL and put into alstItem, the group is read with the Id
        /// argument, and pcs and rate come from the row. GrpId and DesginId are not read.
        /// </summary>
        public void Fill_Trandata(long Id, int ItemId, int GrpId, int DesginId)
        {
            try
            {
                if (SaveFlag == "New")
                {
                    ABM6_Challan.Defination.Challan ObjChallan = new ABM6_Challan.Defination.Challan();
                    ChallanTransaction ObjChallanTran = new ChallanTransaction();
                    ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                    string sItem = alstItem.SelText;
                    string sGrp = cmbGroup.Text;
                    
                    // A current row is required; with none, CurrentRow is null, this line throws,
                    // and the catch block reports it.
                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtItemRemarks.Text = dataGridView1[21, dataGridView1.CurrentRow.Index].Value.ToString();
                }
                else
                {
                    PChallan ObjChallan = new PChallan();
                    ChallanTransaction ObjChallanTran = new ChallanTransaction();
                    ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                    // The item record supplies both the text and the id for alstItem, so the list
                    // shows the row's item even if it differs from the earlier selection.
                    ObjItem = Program.ObjItemDL.ReadItem(ItemId);
                    alstItem.SelText = ObjItem.Name__IM_ItemName;
                    alstItem.SelId = System.Convert.ToInt32(ObjItem.Id__IM_ItemId);
                    ItemGroup objItemGroup = new ItemGroup();
                    // The group is looked up with Id, not with GrpId, and its name is set as the
                    // combo text.
                    objItemGroup = Program.ObjItemDL.ReadGrpItem(Id);
                    cmbGroup.Text = objItemGroup.Name__IM_ItemName.ToString();
                    // In this branch the remarks are not loaded from column 21.
                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
                }
                
            }
            catch (Exception ex)
            {                
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + @"()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the invoice header from the first challan in the list and the grid from all of
        /// them. An empty list throws at ObjChallan[0], which the catch block reports. The list is
        /// passed by ref but is never reassigned.
        /// </summary>
        public void Fill_ControlsForInvoice(ref List<ABM6_Challan.Defination.Challan> ObjChallan)
        {
            try
            {
                int Count = ObjChallan.Count;
                string gridChallanNumber = "";
                txtid.Text = ObjChallan[0].Id__IM_Id.ToString();
                alstCustomer.SelId = int.Parse(ObjChallan[0].CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjChallan[0].CustName.ToString();
                txtPrefix.Text = ObjChallan[0].Prefix__IM_Prefix.ToString(); 
                txtInvNo.Text = ObjChallan[0].InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjChallan[0].InvoiceNumber__IM_InvoiceNo.ToString();
                // The challan numbers of every list entry are joined: 12 and 15 build "12,15,",
                // and TrimEnd then drops the final comma.
                for (int i = 0; i < Count; i++)
                {
                    gridChallanNumber = gridChallanNumber + ObjChallan[i].ChallanNo__IM_ChallanNo.ToString() + ",";
                }
                txtChallanNo.Text = gridChallanNumber.TrimEnd(',');
                txtLrNo.Text = ObjChallan[0].LRNo__IM_LRNo.ToString();
                dtpChallanDate.Value = ObjChallan[0].ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjChallan[0].LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(ObjChallan[0].AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjChallan[0].AgentName.ToString();
                txtRemarks.Text = ObjChallan[0].Remarks1__IM_Remarks1;
                // The item lines are inserted before the last row is read, so txtP and txtTotal
                // copy columns 28 and 35 of whatever row ends up last after the inserts.
                Fill_TransactionINvoice(ObjChallan);
                int RPCount = dataGridView1.Rows.Count;
                txtP.Text = dataGridView1[28, RPCount - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, RPCount - 1].Value.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + @"()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Items are inserted one after another from row 1 across all challans, so the items of a
        /// later challan follow those of the earlier ones. Row 0 is never used for items.
        /// </summary>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            try
            {
                int Count = ObjlstChallanTran.Count;
                int Itm_Id;
                int GroupNo;
                ItemGroup ObjItemGroup = new ItemGroup();
                ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                int RowNo = 0;
                // AddColumns runs before any insert so the grid has its columns. Rows.Insert needs
                // the index to be at most the row count, so row 0 must already exist for the first
                // insert at row 1.
                AddColumns();
                for (int i = 0; i < Count; i++)
                {
                    for (int j = 0; j < ObjlstChallanTran[i].ItemDetail.Count; j++)
                    {
                        // RowNo is raised before each insert, so lines of every challan follow one
                        // another from row 1 and column 0 numbers them 1, 2, 3 and so on.
                        RowNo++;
                        dataGridView1.Rows.Insert(RowNo, 1);
                        dataGridView1[0, RowNo].Value = RowNo;
                        // Each line costs two lookups: the item by id for its group number, then
                        // the group for its name.
                        Itm_Id = System.Convert.ToInt32(ObjlstChallanTran[i].ItemDetail[j].ItemId__IT_ItemId.ToString());
                        ObjItem = Program.ObjItemDL.ReadItem(Itm_Id);
                        GroupNo = System.Convert.ToInt32(ObjItem.GroupNo__IM_GrpNo.ToString());
                        ObjItemGroup = Program.ObjItemDL.ReadGrpItem(GroupNo);
                        // Column 1 is always "1" for loaded lines, whereas SetAddItemNew stores
                        // the customer id there.
                        dataGridView1[1, RowNo].Value = "1";
                        dataGridView1[2, RowNo].Value = GroupNo;  // group no
                        dataGridView1[3, RowNo].Value = ObjItemGroup.Name__IM_ItemName;    //group name
                        dataGridView1[4, RowNo].Value = ObjlstChallanTran[i].ItemDetail[j].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, RowNo].Value = ObjlstChallanTran[i].ItemDetail[j].ItemName.ToString();
                        // The "I" marker lets SetAddItemNew count these rows and place new lines
                        // directly after them, and lets its duplicate scan compare them.
                        dataGridView1[10, RowNo].Value = "I";
                        dataGridView1[6, RowNo].Value = ObjlstChallanTran[i].ItemDetail[j].Desc1__IT_Desc1;
                        dataGridView1[7, RowNo].Value = ObjlstChallanTran[i].ItemDetail[j].Desc2__IT_Desc2;
                        // Quantities are turned into doubles by way of their string form; rate and
                        // subtotal below stay as strings.
                        dataGridView1[32, RowNo].Value = System.Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].StockQty__IT_StockQty.ToString());
                        dataGridView1[33, RowNo].Value = System.Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].InvQty__IT_InvQty.ToString());
                        dataGridView1[28, RowNo].Value = System.Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].Pcs__IT_Pcs.ToString());
                        dataGridView1[29, RowNo].Value = System.Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].Mtrs__IT_Mtrs.ToString());
                        dataGridView1[34, RowNo].Value = ObjlstChallanTran[i].ItemDetail[j].Rate__IT_Rate.ToString();
                        dataGridView1[35, RowNo].Value = ObjlstChallanTran[i].ItemDetail[j].SubTotal__IT_SubTotal.ToString();
                    }
                }
            }
            catch (Exception ex)
            {                
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + @"()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

    }
}
