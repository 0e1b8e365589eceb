/*
 * Implements the item-entry part of a sales-return form: it fills the group combo, lays out the
 * item grid, turns the entry boxes into grid rows and reloads rows from a list of challans. A
 * click on btnAdd validates the boxes, then AddItem picks SetAddItemNew or SetAddItemEdit from the
 * SaveFlag ("New"/"Edit") and Flag ("N"/"E") fields, and Clear_GridTextBoxes resets the inputs.
 * AddColumns must run before any row is written, because it leaves a hidden row at index 0 and
 * item rows start at index 1. Fill_TransactionINvoice calls AddColumns itself, while FillItemGV
 * writes to a separate, smaller set of column positions. Every method reports failures through the
 * same catch block instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Item;
using Weldano;
using LorraTor;
using ABM6_Complaint;
using ABM6_Utilites;
using ABM6_Challan;
using ABM6_Challan.Defination;

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnNewVALRALIN : Form
    {
        #region Item Tab

        /// <summary>
        /// Index 0 of the combo is always "---All---" (value 0), so the group at list position i
        /// sits at combo index i+1. If the data layer returns groups with ids 3, 7 and 9 and
        /// Program.oGlobal.ItemGroup is 7, the match is at i = 1, so k = 2 and the combo shows the
        /// second group.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ItemGroup> lstItem = new List<ItemGroup>();
                lstItem = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                cmbGroup.Items.Add(new AmisysItem("---All---", 0));
                int k = 0;
                if (lstItem.Count > 0)
                {
                    for (int i = 0; i < lstItem.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(lstItem[i].Name__IM_ItemName.ToString(), lstItem[i].Id__IM_ItemId));
                        // A match sets the text here, and the final block sets it again from k.
                        // When no id matches, k stays 0, so the combo falls back to "---All---".
                        if (lstItem[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                            k = i + 1;
                        }
                    }
                }
                if (Program.oGlobal.ItemGroup == 0)
                {
                    cmbGroup.Text = cmbGroup.Items[0].ToString();
                }
                else
                {
                    cmbGroup.Text = cmbGroup.Items[k].ToString();
                }
            }
            catch (Exception Ex)
            {
                // Builds "Err ~ form ~ method()  :   message Source : source", shows it to the
                // user and writes it to the exception log. The same pattern ends every method
                // below, so an error stops the method at the failing step and the grid and boxes
                // keep whatever changes were made before it.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); 
            }
        }
        /// <summary>
        /// Rebuilds the grid from scratch with the "SalesReturnNew" layout. Row 0 must exist once
        /// the layout call returns, because the indexer throws on an empty grid. Hiding that row
        /// makes the first visible item row index 1, which is the offset the add and load methods
        /// rely on.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                // blnGridChanged stays false for the whole rebuild. If the layout call throws, the
                // catch leaves it false.
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // With AllowUserToAddRows off, rows appear only through code, so the row counts
                // used below count real rows only.
                dataGridView1.AllowUserToAddRows = false;
                AmiGridView.SetGridViewInvoice("SalesReturnNew", ref dataGridView1);
                blnGridChanged = true;
                dataGridView1.Rows[0].Visible = false;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reads the keyword list for key 1 and turns each entry into an AmisysItem pairing its key
        /// value with its id, so the display text and id stay matched by position.
        /// </summary>
        void alstDesign_ShowList()
        {
            try
            {
                
                List<ABM6_Item.Keyword> lst = new List<ABM6_Item.Keyword>();
                lst = Program.ObjKeywordDL.FillList(1);
                List<AmisysItem> lstItem = new List<AmisysItem>();
                for (int i = 0; i < lst.Count; i++)
                {
                    lstItem.Add(new AmisysItem(lst[i].KeyValue__Z_KeyValue, lst[i].Id__Z_Id));
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Asks whether duplicate items are allowed. Answering No takes the early return; Yes falls
        /// through to the end of the method, and nothing else happens in either case.
        /// </summary>
        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult Message = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (Message == System.Windows.Forms.DialogResult.No)
                {
                    return;
                }
                else
                {
                    
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Appends one item row from the entry boxes and alstItem, asking for confirmation first if
        /// the item is a duplicate or has a zero quantity or rate. Rows are recognised as item rows
        /// by "I" in column 10 and matched by the item id in column 4. A null cell in either column
        /// makes ToString throw, which sends the whole add to the catch.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                //Code for Duplicaite
                int n = 1;
                string m = "";
                int lastrow = dataGridView1.Rows.Count;
                // Only rows marked "I" take part in the duplicate check, so other rows in the grid
                // never count as a match even if column 4 holds the same id.
                for (int p = 0; p < lastrow; p++)
                {
                    if (dataGridView1[10, p].Value.ToString() == "I" )
                    {
                        if (dataGridView1[4, p].Value.ToString() == alstItem.SelId.ToString() )
                        {
                            m = "T";
                        }
                    }
                }
                // Answering No puts focus back on the item list and adds nothing. Yes continues
                // with the same item, so the grid can then hold two rows with one id.
                if (m.ToString() == "T")
                {
                    DialogResult Message = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (Message == System.Windows.Forms.DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }
                    else
                    {
                        
                    }
                }

                if (txtMeterQty.Text.ToString() == "")
                {
                    txtMeterQty.Text = "0";
                }
                if (txtRate.Text == "")
                {
                    txtRate.Text = "0";
                }
                // The prompt appears when either meters or rate is zero or negative, so answering
                // Yes allows a zero or negative value in both.
                if (Convert.ToDouble(txtMeterQty.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult Message = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (Message == System.Windows.Forms.DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }
                    else
                    {
                        
                    }
                }
                // n starts at 1 to step over the hidden row 0, so it ends as the item-row count
                // plus one. With three item rows at indexes 1 to 3, n is 4: the new row goes
                // straight after them, and any rows that follow move down one place.
                for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        n = n + 1;
                    }
                }
                dataGridView1.Rows.Insert(n, 1);
                // Column 0 holds the serial number, and it equals the row index because row 0 is
                // the hidden row.
                dataGridView1[0, n].Value = n;
                dataGridView1[1, n].Value = alstCustomer.SelId;
                dataGridView1[2, n].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, n].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, n].Value = alstItem.SelId.ToString();
                dataGridView1[5, n].Value = alstItem.SelText.ToString();
                dataGridView1[6, n].Value = txtCategory.Text;
                dataGridView1[7, n].Value = cmbGodwon.Text;
                dataGridView1[8, n].Value = txtRollNo.Text;
                dataGridView1[11, n].Value = txtBox.Text;
                // The "I" marker is what later duplicate checks and row counts look for. Without
                // it, this row would be skipped by both.
                dataGridView1[10, n].Value = "I";
                dataGridView1[31, n].Value = "M";
                dataGridView1[29, n].Value = double.Parse(txtMeterQty.Text.ToString());
                dataGridView1[34, n].Value = double.Parse(txtRate.Text);
                double qty = Convert.ToDouble(txtMeterQty.Text);

                double rate = Convert.ToDouble(txtRate.Text);
                // The amount is recomputed from the parsed box values, not read from the cells, so
                // 12.5 meters at a rate of 40 stores 500 in column 35.
                double amt = qty * rate;
                dataGridView1[35, n].Value = amt;
                // The current cell moves to the grid's last row first and then to the new row, so
                // the new row ends up selected.
                dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.Rows.Count - 1];
                dataGridView1.CurrentCell = dataGridView1[0, n];
                // lastrow was counted before the insert, so this index is now the grid's final
                // row. txtP and txtTotal therefore show columns 29 and 35 of the last row, which
                // is the new row only when nothing follows the item rows.
                txtP.Text = dataGridView1[29, lastrow].Value.ToString();
                txtTotal.Text = dataGridView1[35, lastrow].Value.ToString();//Amount
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void SetAddItemEdit()
        {
            try
            {
                int IntRow = this.IntRow;
                int LastRow = dataGridView1.Rows.Count;
                if (Convert.ToDouble(txtMeterQty.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult Message = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (Message == System.Windows.Forms.DialogResult.No)
                    {
                        return;
                    }
                    else
                    {
                        
                    }
                }
                // This check runs even after the user accepts zero values above, so answering Yes
                // lets only a zero rate through; zero or negative meters still stop the edit here.
                if (Convert.ToDouble(txtMeterQty.Text.ToString()) <= 0)
                {
                    MessageBox.Show("Meters. Must be greater then zero");
                    return;
                }
                // Writing IntRow as the serial keeps column 0 equal to the row index, the same
                // rule SetAddItemNew follows.
                dataGridView1[0, IntRow].Value = IntRow;
                dataGridView1[1, IntRow].Value = alstCustomer.SelId;
                dataGridView1[2, IntRow].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, IntRow].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, IntRow].Value = alstItem.SelId.ToString();
                dataGridView1[5, IntRow].Value = alstItem.SelText.ToString();
                dataGridView1[6, IntRow].Value = txtCategory.Text;
                dataGridView1[7, IntRow].Value = cmbGodwon.Text;
                dataGridView1[8, IntRow].Value = txtRollNo.Text;
                dataGridView1[11, IntRow].Value = txtBox.Text;
                dataGridView1[10, IntRow].Value = "I";
                dataGridView1[29, IntRow].Value = double.Parse(txtMeterQty.Text.ToString());
                dataGridView1[31, IntRow].Value = "M";
                // Unlike a new row, an edited row also copies the meters into column 33.
                dataGridView1[33, IntRow].Value = double.Parse(txtMeterQty.Text.ToString());
                dataGridView1[34, IntRow].Value = double.Parse(txtRate.Text);
                double qty = Convert.ToDouble(txtMeterQty.Text);
                double rate = Convert.ToDouble(txtRate.Text);
                double amt = qty * rate;
                dataGridView1[35, IntRow].Value = amt;
                // The row count does not change during an edit, so LastRow-1 is the final row, and
                // the two totals boxes show its meters and amount.
                txtP.Text = dataGridView1[29, LastRow-1].Value.ToString();
                txtTotal.Text = dataGridView1[35, LastRow-1].Value.ToString();//Amount
                // Flag returns to "N" and the button caption to "&Add" only when the edit
                // succeeds. If an exception occurs, the form stays in edit mode with Flag still
                // "E".
                Flag = "N";
                btnAdd.Text = "&Add";
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Chooses between adding and editing: the row is written only when SaveFlag is "New" or
        /// "Edit"; then Flag "N" appends and Flag "E" overwrites. Any other flag value writes
        /// nothing. The Id argument is not used in choosing the branch.
        /// </summary>
        public void AddItem(long Id)
        {
            try
            {
                // The message does not return, so the flags below are still checked after it is
                // shown.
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region ShortCut Key
        /// <summary>
        /// Checks the required boxes in a fixed order (item, case number, cut number, quantity) and
        /// focuses the first empty one. Then it hands off to AddItem and clears the inputs.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstItem.Focus();
                    return;
                }
                if (txtRollNo.Text == "")
                {
                    MessageBox.Show("Please Enter CaseNo", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtRollNo.Focus();
                    return;
                }
                if (txtCategory.Text == "")
                {
                    MessageBox.Show("Please Enter Cut No", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtCategory.Focus();
                    return;
                }
                // This is a text comparison, so "0" is rejected here but "0.0" or "-1" reach the
                // numeric check in SetAddItemNew, which asks before allowing zero.
                if (txtMeterQty.Text.ToString() == "" || txtMeterQty.Text.ToString() == "0")
                {
                    MessageBox.Show("Please enter Qty", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtMeterQty.Focus();
                    return;
                }
                if (SaveFlag == "New")
                {
                    #region New
                    if (alstItem.SelText == "")
                    {
                        MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        alstItem.Focus();
                        return;
                    }

                    // Clear_GridTextBoxes runs after AddItem whether a row was written or not, so
                    // declining a duplicate or zero-value prompt also empties the boxes.
                    AddItem(0);


                    Clear_GridTextBoxes();
                    #endregion
                }
                else if (SaveFlag == "Edit")
                {
                    #region Edit
                    if (alstItem.SelText == "")
                    {
                        MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        alstItem.Focus();
                        return;
                    }

                    // txtid must hold a whole number; blank or non-numeric text throws here before
                    // AddItem runs. The result is stored in the ItemId field.
                    ItemId = Convert.ToInt64(txtid.Text);
                    string par4 = alstItem.SelText;
                    long par7 = alstItem.SelId;
                    AddItem(ItemId);
                    Clear_GridTextBoxes();
                    #endregion
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Empties the quantity, rate, item, case, box and cut-number inputs. The godown combo and
        /// group combo keep their values, so the next entry reuses them.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                txtMeterQty.Text = "";
                alstItem.Clear();
                txtRate.Text = "";
                // Focus returns to the group combo, so entry of the next item starts at the group.
                cmbGroup.Focus();
                txtRollNo.Text = "";
                txtBox.Text = "";
                txtCategory.Text = "";
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes an item row using a different set of column positions: item id in 3, item text in
        /// 4, quantity in 7, rate in 8, amount in 9 and remarks in 10. New rows are added at the
        /// end with serial p + 1. Edits find their row from the serial in column 0 of the current
        /// row.
        /// </summary>
        public void FillItemGV(long Id)
        {
            try
            {
                int p = 0;
                if (SaveFlag == "New")
                {
                    #region New
                    if (alstItem.SelText == "")
                    {
                        MessageBox.Show("Please Select Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        alstItem.Focus();
                        return;
                    }
                    if (Flag == "N")
                    {
                        int totalRows = dataGridView1.Rows.Count;
                        p = 0;
                        // Every row's column 3 must parse as an int, or int.Parse throws into the
                        // catch. A matching item id stops the add with no prompt, so this path
                        // never allows duplicates.
                        for (int j = 0; j < totalRows; j++)
                        {
                            int SId = int.Parse(dataGridView1[3, j].Value.ToString());
                            if (SId == alstItem.SelId)
                            {
                                MessageBox.Show("Item Already Exist..", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }
                        }
                        if (Convert.ToDouble(txtMeterQty.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                        p = dataGridView1.Rows.Count;
                        // p is the row count before adding, so the add is refused once the grid
                        // holds 23 rows (indexes 0 to 22).
                        if (p > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1.Rows.Add();
                            dataGridView1[0, p].Value = p + 1;
                            // The selected group item is cast but not used in this branch; the
                            // group columns come from alstItem.
                            AmisysItem lst = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, p].Value = alstItem.SelGroupId.ToString();
                            dataGridView1[2, p].Value = alstItem.SelGroup.ToString();
                            dataGridView1[3, p].Value = alstItem.SelId.ToString();
                            dataGridView1[4, p].Value = alstItem.SelText.ToString();
                            dataGridView1[7, p].Value = Convert.ToDouble(txtMeterQty.Text.ToString());
                            dataGridView1[8, p].Value = Convert.ToDouble(txtRate.Text);
                            double qty = Convert.ToDouble(txtMeterQty.Text);
                            double rate = Convert.ToDouble(txtRate.Text);
                            double amt = qty * rate;
                            dataGridView1[9, p].Value = amt;
                            dataGridView1[10, p].Value = txtRemarks.Text;
                        }
                    }
                    else if (Flag == "E")
                    {
                        if (Convert.ToDouble(txtMeterQty.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }
                        // The row index is taken as the serial in column 0 minus one, so this
                        // assumes the serials still run 1, 2, 3 in row order. A serial of 5 means
                        // row index 4.
                        p = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        p = p - 1;
                        if (p > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1[0, p].Value = p + 1;
                            dataGridView1[1, p].Value = alstItem.SelGroupId.ToString();
                            dataGridView1[2, p].Value = alstItem.SelGroup.ToString();
                            dataGridView1[3, p].Value = alstItem.SelId.ToString();
                            dataGridView1[4, p].Value = alstItem.SelText.ToString();
                            dataGridView1[7, p].Value = txtMeterQty.Text.ToString();
                            dataGridView1[8, p].Value = Convert.ToDouble(txtRate.Text);
                            double qty = Convert.ToDouble(txtMeterQty.Text);
                            double rate = Convert.ToDouble(txtRate.Text);
                            double amt = qty * rate;
                            dataGridView1[9, p].Value = amt;
                            dataGridView1[10, p].Value = txtRemarks.Text;
                            Flag = "N";
                        }
                    }
                    #endregion
                }
                if (SaveFlag == "Edit")
                {
                    #region Edit
                    // The Edit-mode add matches the New-mode add except that it stores the
                    // quantity as text and does not write the remarks column.
                    if (Flag == "N")
                    {
                        int totalRows = dataGridView1.Rows.Count;
                        p = 0;
                        for (int j = 0; j < totalRows; j++)
                        {
                            int SId = int.Parse(dataGridView1[3, j].Value.ToString());
                            if (SId == alstItem.SelId)
                            {
                                MessageBox.Show("Item Already Exist..");
                                return;
                            }
                        }
                        if (Convert.ToDouble(txtMeterQty.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs Must be greater then zero");
                            return;
                        }
                        p = dataGridView1.Rows.Count;
                        if (p > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1.Rows.Add();
                            dataGridView1[0, p].Value = p + 1;
                            AmisysItem lst = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, p].Value = alstItem.SelGroupId.ToString();
                            dataGridView1[2, p].Value = alstItem.SelGroup.ToString();
                            dataGridView1[3, p].Value = alstItem.SelId.ToString();
                            dataGridView1[4, p].Value = alstItem.SelText.ToString();
                            dataGridView1[7, p].Value = txtMeterQty.Text.ToString();
                            dataGridView1[8, p].Value = Convert.ToDouble(txtRate.Text);
                            double qty = Convert.ToDouble(txtMeterQty.Text);
                            double rate = Convert.ToDouble(txtRate.Text);
                            double amt = qty * rate;
                            dataGridView1[9, p].Value = amt;
                        }
                    }
                    else if (Flag == "E")
                    {
                        if (Convert.ToDouble(txtMeterQty.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }
                        // The same serial-to-index rule as above locates the row. CurrentRow must
                        // not be null, or the read throws into the catch.
                        p = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        p = p - 1;
                        if (p > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1[0, p].Value = p + 1;
                            // Here the group columns come from the combo's selected item instead
                            // of alstItem. If nothing is selected, lst is null and reading
                            // lst.Value throws into the catch.
                            AmisysItem lst = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, p].Value = lst.Value.ToString();
                            dataGridView1[2, p].Value = lst.Text.ToString();
                            dataGridView1[3, p].Value = alstItem.SelId;
                            dataGridView1[4, p].Value = alstItem.SelText;
                            dataGridView1[7, p].Value = txtMeterQty.Text.ToString();
                            dataGridView1[8, p].Value = Convert.ToDouble(txtRate.Text);
                            double qty = Convert.ToDouble(txtMeterQty.Text);
                            double rate = Convert.ToDouble(txtRate.Text);
                            double amt = qty * rate;
                            dataGridView1[9, p].Value = amt;
                            dataGridView1[10, p].Value = txtRemarks.Text;
                            Flag = "N";
                        }
                    }
                    #endregion
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion 
        #region"Fill Data"
        /// <summary>
        /// Loads meters from column 29 and rate from column 34 of the current row into the entry
        /// boxes. When SaveFlag is not "New", it first reloads the item and its group.
        /// </summary>
        public void Fill_Trandata(long Id, int ItemId, int GrpId, int DesginId)
        {
             try
            {
                // The objects created and the two strings read in this branch do not change
                // anything. Only the two text boxes are updated.
                if (SaveFlag == "New")
                {
                    ABM6_Challan.Defination.Challan ObjCh = new ABM6_Challan.Defination.Challan();
                    ChallanTransaction objChTR = new ChallanTransaction();
                    ABM6_Item.Item objItM = new ABM6_Item.Item();
                    string par4 = alstItem.SelText;
                    string par5 = cmbGroup.Text;
                    txtMeterQty.Text = dataGridView1[29, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();//Rate
                }
                else
                {
                    PChallan ObjCh = new PChallan();
                    ChallanTransaction objChTR = new ChallanTransaction();
                    ABM6_Item.Item objItM = new ABM6_Item.Item();
                    // ReadItem's result sets both the item list's text and its id, so alstItem
                    // matches the database record and not the grid cell.
                    objItM = Program.ObjItemDL.ReadItem((long )ItemId);
                    alstItem.SelText = objItM.Name__IM_ItemName;
                    alstItem.SelId = Convert.ToInt32(objItM.Id__IM_ItemId);
                    ItemGroup objItGrp = new ItemGroup();
                    // The group is read using GrpId.
                    objItGrp = Program.ObjItemDL.ReadGrpItem(GrpId);
                    cmbGroup.Text = objItGrp.Name__IM_ItemName.ToString();
                    // Both branches read the quantity and rate from the grid's current row. A null
                    // cell or no current row throws into the catch before the boxes change.
                    txtMeterQty.Text = dataGridView1[29, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();//Rate
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
         }

         /// <summary>
         /// Rebuilds the grid from a list of challans, placing every challan's item details in
         /// order below the hidden row and numbering them across all challans. Each detail costs
         /// two data-layer reads, one for the item and one for its group. Quantities are stored as
         /// doubles, while rate and subtotal are stored as strings.
         /// </summary>
         public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            try
            {
                int ItemId, GrpId;
                ItemGroup objItemGroup = new ItemGroup();
                ABM6_Item.Item objItem = new ABM6_Item.Item();
                int totalC = ObjlstChallanTran.Count;
                AddColumns();
                // Challans are processed from last to first, and each challan's rows are inserted
                // starting at index 1. This pushes the rows already inserted further down, so the
                // final order is first challan first, each challan's details in their own order.
                for (int i = totalC - 1; i >= 0; i--)
                {
                    int offset = 0;
                    // offset is the number of details in all earlier challans, so the serial
                    // matches the row's final position. With challans holding 2 and 3 details, the
                    // second is inserted first with serials 3 to 5; the first then takes rows 1
                    // and 2 with serials 1 and 2, pushing the others to rows 3 to 5.
                    for (int c = 0; c < i; c++) offset += ObjlstChallanTran[c].ItemDetail.Count;
                    for (int j = 0; j < ObjlstChallanTran[i].ItemDetail.Count; j++)
                    {
                        // Inserting at j + 1 leaves the hidden row from AddColumns at index 0.
                        dataGridView1.Rows.Insert(j + 1, 1);
                        dataGridView1[0, j + 1].Value = offset + j + 1;
                        ItemId = Convert.ToInt32(ObjlstChallanTran[i].ItemDetail[j].ItemId__IT_ItemId.ToString());
                        objItem = Program.ObjItemDL.ReadItem(ItemId);
                        // The group number is taken from the item's own record, not from the
                        // challan detail, so the group shown follows the current item master.
                        GrpId = Convert.ToInt32(objItem.GroupNo__IM_GrpNo.ToString());
                        objItemGroup = Program.ObjItemDL.ReadGrpItem(GrpId);
                        // Column 1 is always set to "1" for loaded rows, whereas SetAddItemNew
                        // puts alstCustomer.SelId there.
                        dataGridView1[1, j + 1].Value = "1";
                        dataGridView1[2, j + 1].Value = GrpId;
                        dataGridView1[3, j + 1].Value = objItemGroup.Name__IM_ItemName;
                        dataGridView1[4, j + 1].Value = ObjlstChallanTran[i].ItemDetail[j].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, j + 1].Value = ObjlstChallanTran[i].ItemDetail[j].ItemName.ToString();
                        // Marking each loaded row "I" makes it count in the duplicate check and
                        // row count used when items are added afterwards.
                        dataGridView1[10, j + 1].Value = "I";
                        dataGridView1[6, j + 1].Value = ObjlstChallanTran[i].ItemDetail[j].Desc1__IT_Desc1;
                        dataGridView1[7, j + 1].Value = ObjlstChallanTran[i].ItemDetail[j].Desc2__IT_Desc2;
                        dataGridView1[32, j + 1].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].StockQty__IT_StockQty.ToString());
                        dataGridView1[33, j + 1].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].InvQty__IT_InvQty.ToString());
                        dataGridView1[28, j + 1].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].Pcs__IT_Pcs.ToString());
                        dataGridView1[29, j + 1].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].Mtrs__IT_Mtrs.ToString());
                        dataGridView1[34, j + 1].Value = ObjlstChallanTran[i].ItemDetail[j].Rate__IT_Rate.ToString();
                        dataGridView1[35, j + 1].Value = ObjlstChallanTran[i].ItemDetail[j].SubTotal__IT_SubTotal.ToString();
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
         #endregion
    }
}
