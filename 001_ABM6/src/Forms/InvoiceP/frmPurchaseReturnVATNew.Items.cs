/*
 * Manages the item rows of the purchase return grid, dataGridView1. It fills rows from the entry
 * controls (group combo, item and design selectors, pcs, meters, rate and remarks), copies a
 * selected row back into those controls for editing, and loads invoice header fields and item rows
 * from a list of challans. Cells are addressed by fixed column indexes: in most methods column 10
 * holding "I" marks an item row, 28 holds pcs, 34 the rate and 35 the quantity-times-rate
 * subtotal, while FillItemGV writes a shorter layout in columns 0 to 10. AddItem dispatches on the
 * form's SaveFlag and Flag state, and Clear_GridTextBoxes resets the controls and IntRow
 * afterwards. Every method catches any exception, shows it in a message box and writes it to the
 * exception log instead of rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

using Weldano;
using ABM6_Challan;
using ABM6_Challan.Defination;
using ABM6_Item;


namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnVATNew : Form
    {



#region "Set Items Grid"


        /// <summary>
        /// Inserts a new item row just after the existing "I" rows. It first asks before allowing
        /// an item id that already appears in column 4 of an "I" row, then asks before allowing a
        /// zero or negative pcs or rate. A No answer to either prompt returns without touching the
        /// grid.
        /// </summary>
        public void SetAddItemNewOld()
        {
            try
            {
                // Starts at 1, so the insert position is one past the number of "I" rows. With two
                // such rows the new row goes in at index 3, and with none it goes in at index 1.
                int CntRow = 1;
                //*** ObbeNix ComboItem ***//
                AmisysItem ItemGrp;
                
                // The row count is read once before the loop. A null cell in column 10 or 4 makes
                // ToString throw, and the catch block then reports it instead of continuing the
                // scan.
                int strCount = dataGridView1.Rows.Count;

                //--- Item detail total count ---//
                for (int cnt = 0; cnt < strCount; cnt++)
                {
                    //--- Data is edit or insert ---//
                    if ((dataGridView1[10, cnt].Value.ToString()) == "I")
                    {
                        //--- Duplicate item ---//
                        if ((dataGridView1[4, cnt].Value.ToString()) == (alstItem.SelId.ToString()))
                        {
                            // Any answer other than No lets the add go on. The empty block is just
                            // the pass-through for that case.
                            DialogResult result2 = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (result2 != DialogResult.No)
                            { }
                            else
                                return;
                        }
                    }
                }

                //--- Add Zero value in Pcs and rate ---//
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult result2 = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result2 != DialogResult.No)
                    { }
                    else
                        return;
                }

                //--- Insert Item Detail data into datagridview ---//
                for (int Cnt = 0; Cnt <= dataGridView1.Rows.Count - 1; Cnt++)
                {
                    // Counts the item rows to find the insert index. The grid is re-read here
                    // because it has not changed since the duplicate scan.
                    if ((dataGridView1[10, Cnt].Value.ToString()) == "I")
                    {
                        CntRow = CntRow + 1;
                    }
                }
                // Inserts one blank row at CntRow and shifts any later rows down. An index greater
                // than the current row count makes Insert throw.
                dataGridView1.Rows.Insert(CntRow, 1);
                // The serial in column 0 equals the row's index, for example 3 for the third item
                // row.
                dataGridView1[0, CntRow].Value = CntRow;
                // The cast throws if the selected group entry is not an AmisysItem. A null
                // selection makes the next line throw.
                ItemGrp = (AmisysItem)cmbGroup.SelectedItem;  
                dataGridView1[2, CntRow].Value = ItemGrp.Value.ToString();
                dataGridView1[3, CntRow].Value = ItemGrp.Text.ToString();
                dataGridView1[4, CntRow].Value = alstItem.SelId;
                dataGridView1[5, CntRow].Value = alstItem.SelText.ToString();
                dataGridView1[6, CntRow].Value = alstDesign.SelId;
                dataGridView1[7, CntRow].Value = alstDesign.SelText;
                // Marks the row as an item row so later duplicate scans and row counts include it.
                dataGridView1[10, CntRow].Value = "I";


                // Replaces an empty pcs with "0" so that double.Parse below gets a number.
                if (txtPcs.Text != "")
                { }
                else
                { txtPcs.Text = "0"; }

                dataGridView1[28, CntRow].Value = double.Parse(txtPcs.Text.ToString());
                // Column 31 holds the unit code. This path always writes lowercase "p", while
                // SetAddItemEdit writes "P" or "M" from the PCS/MTRS choice.
                dataGridView1[31, CntRow].Value = "p".ToString();

                // The same pcs value goes into column 28 and into the invoice quantity in column
                // 33.
                dataGridView1[33, CntRow].Value = double.Parse(txtPcs.Text.ToString());   //-- Invoice

                if (txtRate.Text != "")
                { }
                else
                { txtRate.Text = "0.0"; }

                // Stores the rate as a double, whereas SetAddItemEdit stores the rate as text.
                dataGridView1[34, CntRow].Value = double.Parse(txtRate.Text);
                //--- END ---//

                //--- SUB TOTAL ---//
                double i;
                double j;
                double k;

                // The subtotal is pcs times rate, for example 12 pcs at 45.5 gives 546 in column
                // 35.
                i = Convert.ToDouble(txtPcs.Text);
                j = Convert.ToDouble(txtRate.Text);
                k = i * j;
                dataGridView1[35, CntRow].Value = k;
                //--- END ---//
            }
            catch (Exception ex)
            {
                // The message joins the form name, the current method name, the exception message
                // and its source with "~" separators.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Overwrites the grid row at index IntRow with the entry controls' values. It uses pieces
        /// or meters according to the cmbPCSMtrs text. After a successful update it refreshes txtP
        /// and txtTotal, sets Flag back to "N" and restores the Add button caption.
        /// </summary>
        public void SetAddItemEdit()
        {
            try
            {
                //--- Insert Item detail in grid ---//
                int cnt2 = IntRow;

                //---
                int CntGrid = dataGridView1.Rows.Count;

                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }

                //--- for meter item ---//
                if (txtMeterQty.Text == "")
                {
                    txtMeterQty.Text = "0";
                }
                if (txtRate.Text == "")
                {
                    txtRate.Text = "0";
                }
                //--- End ---//
                //--- valid zero pcs or meters ---//
                if (cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                {
                    // In MTRS mode a zero or negative meters or rate value prompts the user. A No
                    // answer sets Flag to "N" and leaves the row unchanged.
                    if (Convert.ToDouble(txtMeterQty.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                    {
                        DialogResult result2 = MessageBox.Show("Do You want to allow Zero Meters ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result2 == DialogResult.No)
                        {
                            Flag = "N";
                            return;
                        }
                    }
                }
                else
                {
                    // In any other mode the same prompt uses pcs and rate. A No answer likewise
                    // drops out of edit mode without writing.
                    if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                    {
                        
                        DialogResult result2 = MessageBox.Show("Do You want to allow Zero Pcs ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result2 == DialogResult.No)
                        {
                            Flag = "N";
                            return;
                        }
                    }
                }
                // This check runs even in MTRS mode and even after the user allowed zero above, so
                // zero pcs always stops the update. Flag stays "E" on this path.
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                {
                    MessageBox.Show("Pcs. Must be greater then zero");
                    return;
                }
                //--- End ---//
                
                dataGridView1[2, cnt2].Value = alstItem.SelGroupId.ToString();
                // Group id and name come from the item selector's own group, not from cmbGroup.
                dataGridView1[3, cnt2].Value = alstItem.SelGroup.ToString();
                // Column 0 gets the row index itself, for example 4 for the row at index 4.
                dataGridView1[0, cnt2].Value = cnt2;
                // Only this path writes the customer id into column 1.
                dataGridView1[1, cnt2].Value = alstCustomer.SelId;
                dataGridView1[4, cnt2].Value = alstItem.SelId.ToString();
                dataGridView1[5, cnt2].Value = alstItem.SelText.ToString();
                dataGridView1[6, cnt2].Value = alstDesign.SelId;
                dataGridView1[7, cnt2].Value = alstDesign.SelText;
                dataGridView1[10, cnt2].Value = "I";

                dataGridView1[11, cnt2].Value = txtColour.Text;
                dataGridView1[23, cnt2].Value = txtTrnasBaleNo.Text.ToString();
                dataGridView1[24, cnt2].Value = txtItemRemarks.Text.ToString();
                // Pcs and meters are stored as text here, not as doubles.
                dataGridView1[28, cnt2].Value = txtPcs.Text.ToString();
                dataGridView1[29, cnt2].Value = txtMeterQty.Text.ToString();


                //--- Purchase Item PChallan Qty p/m---//
                if (cmbPCSMtrs.Text == "PCS")
                {
                    // The comparison is exact, so any text other than "PCS", including "pcs",
                    // takes the meters branch and writes "M".
                    dataGridView1[31, cnt2].Value = "P";
                }
                else
                {
                    dataGridView1[31, cnt2].Value = "M";
                }
                //--- 
                if (cmbPCSMtrs.Text == "PCS")
                {
                    // Column 32 holds the quantity in the chosen unit. With MTRS selected, 25.5
                    // meters goes here instead of the pcs value.
                    dataGridView1[32, cnt2].Value = txtPcs.Text.ToString();
                }
                else
                {
                    dataGridView1[32, cnt2].Value = txtMeterQty.Text.ToString();
                }

                //--- Invoice Item quantity ---//
                dataGridView1[33, cnt2].Value = txtPcs.Text.ToString();
                //--- END ---//

                dataGridView1[29, cnt2].Value = txtMeterQty.Text.ToString();

                // The rate is stored as text, matching the other values this method writes.
                dataGridView1[34, cnt2].Value = txtRate.Text.ToString();

                // i stays 0 when the meters text is empty, giving a subtotal of 0. Otherwise, for
                // example, 25.5 meters at 40 stores "1020".
                double i = 0;
                if (cmbPCSMtrs.Text == "PCS")
                {
                    i = Convert.ToDouble(txtPcs.Text);
                    double j = Convert.ToDouble(txtRate.Text);
                    double k = i * j;
                    dataGridView1[35, cnt2].Value = k.ToString();
                }
                else
                {
                    // The meters box was already defaulted to "0" above, so this guard only skips
                    // the parse for text that is empty again.
                    if (txtMeterQty.Text != null && txtMeterQty.Text.ToString() != "")
                    {
                        i = Convert.ToDouble(txtMeterQty.Text);
                    }
                    double j = Convert.ToDouble(txtRate.Text);
                    double k = i * j;

                    dataGridView1[35, cnt2].Value = k.ToString();
                }
                //--- 

                //--- END ---//
                txtP.Text = dataGridView1[28, CntGrid - 1].Value.ToString();
                // Both totals boxes read the last row of the grid, found from the row count taken
                // at method entry.
                txtTotal.Text = dataGridView1[35, CntGrid - 1].Value.ToString();
                //---

                //--- 
                Flag = "N";
                // The ampersand makes Alt+A the button's keyboard mnemonic in WinForms.
                btnAdd.Text = "&Add";
                //--- END ---//
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //--- Add Item to grid ---//
        public void AddItem(long Id)
        {
            try
            {
                // Acts only while SaveFlag is "New" or "Edit", and the Id argument is not read.
                // Flag "N" calls SetAddItemNew and "E" calls SetAddItemEdit, while any other flag
                // does nothing.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
#endregion
        //--- Clear item detail Controls ----//
        

        public void Clear_GridTextBoxes()
        {
            // Empties the item entry controls and moves focus back to the group combo, ready for
            // the next row.
            try
            {

                txtTrnasBaleNo.Text = "";
                txtPcs.Text = "";
                // The item selector is cleared through its own Clear method rather than by setting
                // its text.
                alstItem.Clear();

                txtMeterQty.Text = "";
                txtRate.Text = "";
                txtItemRemarks.Text = "";
                txtColour.Text = "";

                cmbGroup.Focus();
                // The unit list is rebuilt on each clear, so it always holds exactly "PCS" and
                // "MTRS" in that order.
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
                // Items[1] makes "MTRS" the default unit after each clear.
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString() ;
                // An IntRow of -1 means no grid row is selected for editing.
                IntRow = -1;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        //---End Clear---//


        //--- Fill Grid With Data ---//
        public void FillItemGV(long Id)
        {
            // Validates the selected item and pcs, then adds or updates a row using a layout in
            // columns 0 to 10: serial, group id, group name, item id, item name, the two design
            // values, pcs, rate, subtotal and header remarks. SaveFlag "New" and "Edit" take
            // almost identical branches, and Flag "N" appends a row while "E" rewrites the current
            // one.
            try
            {
                int i = 0;
                int strCount;
                int intCount;

                //--- On Add button

                if (SaveFlag == "New")
                {

                    // An empty item text shows a warning and moves focus to the item selector,
                    // with no row added.
                    if (alstItem.SelText == "")
                    {
                        MessageBox.Show("Please Select Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        alstItem.Focus();
                        return;
                    }

                    if (Flag == "N")
                    {
                        strCount = dataGridView1.Rows.Count;
                        for (i = 0; i < strCount; i++)
                        {

                            // Parses the item id from column 3 of every row. A null or non-numeric
                            // cell throws into the catch block, which ends the add.
                            intCount = int.Parse(dataGridView1[3, i].Value.ToString());
                            if (intCount == alstItem.SelId)
                            {
                                MessageBox.Show("Item Already Exist..", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }

                        }
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }


                        // i now holds the row count. Adding is refused once the grid has more than
                        // 22 rows, so this path can grow the grid to at most 23 rows.
                        i = dataGridView1.Rows.Count;
                        if (i > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1.Rows.Add();
                            // The serial is one more than the index, so the row at index 3 gets
                            // serial 4.
                            dataGridView1[0, i].Value = i + 1;
                            AmisysItem item = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, i].Value = item.Value.ToString();
                            dataGridView1[2, i].Value = item.Text.ToString();
                            dataGridView1[3, i].Value = alstItem.SelId.ToString();
                            dataGridView1[4, i].Value = alstItem.SelText.ToString();
                            dataGridView1[5, i].Value = alstDesign.SelId;
                            dataGridView1[6, i].Value = alstDesign.SelText;
                            // In this branch pcs is stored as a double, while the other branches
                            // of this method store it as text.
                            dataGridView1[7, i].Value = Convert.ToDouble(txtPcs.Text.ToString());
                            dataGridView1[8, i].Value = Convert.ToDouble(txtRate.Text);
                            double pcs = Convert.ToDouble(txtPcs.Text);
                            double rate1 = Convert.ToDouble(txtRate.Text);
                            double subT = pcs * rate1;
                            dataGridView1[9, i].Value = subT;
                            // Column 10 gets the header remarks box, not the item remarks box.
                            dataGridView1[10, i].Value = txtRemarks.Text;
                        }
                    }
                    else if (Flag == "E")
                    {
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }


                        // The target index comes from the current row's serial minus one, for
                        // example serial 5 gives index 4. This only reaches the selected row while
                        // the serials match row positions.
                        i = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        i--;
                        // The same limit of 22 is applied here to the index rather than to the row
                        // count.
                        if (i > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1[0, i].Value = i + 1;
                            AmisysItem item1 = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, i].Value = item1.Value.ToString();
                            dataGridView1[2, i].Value = item1.Text.ToString();
                            dataGridView1[3, i].Value = alstItem.SelId.ToString();
                            dataGridView1[4, i].Value = alstItem.SelText.ToString();
                            dataGridView1[5, i].Value = alstDesign.SelId;
                            dataGridView1[6, i].Value = alstDesign.SelText;
                            dataGridView1[7, i].Value = txtPcs.Text.ToString();
                            dataGridView1[8, i].Value = Convert.ToDouble(txtRate.Text);
                            double pcs1 = Convert.ToDouble(txtPcs.Text);
                            double rate2 = Convert.ToDouble(txtRate.Text);
                            double subT1 = pcs1 * rate2;
                            dataGridView1[9, i].Value = subT1;
                            dataGridView1[10, i].Value = txtRemarks.Text;
                            // Returning Flag to "N" means the next add appends a new row again.
                            Flag = "N";

                        }
                    }

                }


                //--- On Edit button
                if (SaveFlag == "Edit")
                {

                    // Matches the New branch except for the message texts. Its append path also
                    // leaves column 10 unwritten.
                    if (Flag == "N")
                    {
                        strCount = dataGridView1.Rows.Count;
                        for (i = 0; i < strCount; i++)
                        {

                            intCount = int.Parse(dataGridView1[3, i].Value.ToString());
                            if (intCount == alstItem.SelId)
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
                        i = dataGridView1.Rows.Count;
                        if (i > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1.Rows.Add();
                            dataGridView1[0, i].Value = i + 1;
                            AmisysItem item = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, i].Value = item.Value.ToString();
                            dataGridView1[2, i].Value = item.Text.ToString();
                            dataGridView1[3, i].Value = alstItem.SelId.ToString();
                            dataGridView1[4, i].Value = alstItem.SelText.ToString();
                            dataGridView1[5, i].Value = alstDesign.SelId;
                            dataGridView1[6, i].Value = alstDesign.SelText;
                            // Pcs is stored as text in this branch.
                            dataGridView1[7, i].Value = txtPcs.Text.ToString();
                            dataGridView1[8, i].Value = Convert.ToDouble(txtRate.Text);
                            double pcs = Convert.ToDouble(txtPcs.Text);
                            double rate1 = Convert.ToDouble(txtRate.Text);
                            double subT = pcs * rate1;
                            dataGridView1[9, i].Value = subT;
                        }
                    }
                    else if (Flag == "E")
                    {
                        // Zero or negative pcs stops the update before any cell is written.
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }


                        i = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        i--;
                        if (i > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1[0, i].Value = i + 1;
                            AmisysItem item1 = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, i].Value = item1.Value.ToString();
                            dataGridView1[2, i].Value = item1.Text.ToString();
                            // Item id and name are written without ToString here, unlike in the
                            // other branches.
                            dataGridView1[3, i].Value = alstItem.SelId;
                            dataGridView1[4, i].Value = alstItem.SelText;
                            dataGridView1[5, i].Value = alstDesign.SelId;
                            dataGridView1[6, i].Value = alstDesign.SelText;
                            dataGridView1[7, i].Value = txtPcs.Text.ToString();
                            dataGridView1[8, i].Value = Convert.ToDouble(txtRate.Text);
                            double pcs1 = Convert.ToDouble(txtPcs.Text);
                            double rate2 = Convert.ToDouble(txtRate.Text);
                            double subT1 = pcs1 * rate2;
                            dataGridView1[9, i].Value = subT1;
                            dataGridView1[10, i].Value = txtRemarks.Text;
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
        //--- End Grid ---//


        //--- Fill Data ---//
        public void Fill_Trandata(long Id, int ItemId, int GrpId, int DesginId)
        {
            // Copies the current grid row back into the entry controls so it can be edited. In New
            // mode only the design, pcs and rate come back. In any other mode it also reads the
            // item by ItemId and a group by Id through Program.ObjItemDL, and loads bale number
            // and item remarks.
            try
            {
                ABM6_Challan.Defination.Challan ObjChallan;
                ChallanTransaction ObjChallanTran ;
                ABM6_Item.Item  ObjItemP;
                // Only "New" takes this branch, so any other SaveFlag value, not just "Edit", runs
                // the lookup branch below.
                if (SaveFlag  == "New")
	            {
                    //--- Widnow New ---//

                    ObjChallan = new ABM6_Challan.Defination.Challan();
                    ObjChallanTran = new ChallanTransaction();
                    ObjItemP  = new ABM6_Item.Item ();

                    string ItemName = alstItem.SelText;
                    string GrpName = cmbGroup.Text;
                    // Reads from columns 6, 7, 28 and 34 of the row layout written by
                    // SetAddItemNewOld and SetAddItemEdit. A null CurrentRow or an empty cell
                    // throws into the catch block.
                    alstDesign.SelId = int.Parse(dataGridView1[6, dataGridView1.CurrentRow.Index].Value.ToString());
                    alstDesign.SelText = dataGridView1[7, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = (dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString());
	            }
                else
	            {
  #region "Window Edit"

                    PChallan ObjPChallan = new PChallan();
                    ObjChallanTran = new ChallanTransaction();
                    ObjItemP = new ABM6_Item.Item();
                    // The object created on the line above is replaced by the one ReadItem
                    // returns.
                    ObjItemP = Program.ObjItemDL.ReadItem(ItemId);
                    alstItem.SelText = ObjItemP.Name__IM_ItemName;
                    // The item id from the lookup is converted to int for the selector.
                    alstItem.SelId = Convert.ToInt32(ObjItemP.Id__IM_ItemId);

                    ItemGroup ObjItemG = new ItemGroup();
                    // The group lookup uses the method's Id argument rather than GrpId.
                    ObjItemG = Program.ObjItemDL.ReadGrpItem(Id);
                    // Setting the combo's Text shows the group name but does not by itself ensure
                    // a matching list entry is selected.
                    cmbGroup.Text = ObjItemG.Name__IM_ItemName.ToString();
                    alstDesign.SelId = int.Parse(dataGridView1[6, dataGridView1.CurrentRow.Index].Value.ToString());
                    alstDesign.SelText = dataGridView1[7, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                   
                    // Bale number and item remarks come from columns 23 and 24, the cells
                    // SetAddItemEdit writes them to.
                    txtTrnasBaleNo.Text = dataGridView1[23, dataGridView1.CurrentRow.Index].Value.ToString();
                    
                    txtItemRemarks.Text =  dataGridView1[24, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = (dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString());
  
  #endregion
	            }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
#region "For Invoice"

        /// <summary>
        /// Loads the form from a list of challans. Header fields come from the first challan, and
        /// every challan number is joined into one comma-separated list. Fill_TransactionINvoice
        /// then loads the item rows, and txtP and txtTotal show the last grid row's pcs and
        /// subtotal. An empty list throws at index 0 and ends in the catch block.
        /// </summary>
        public void Fill_ControlsForInvoice(ref List<ABM6_Challan.Defination.Challan> ObjChallan)
        {
            try
            {
                
                int Intcnt = ObjChallan.Count;
                string challanNo = "";

                txtid.Text = ObjChallan[0].Id__IM_Id.ToString();

               
                // Ids are passed through ToString and int.Parse, so a value that does not parse as
                // an int throws.
                alstCustomer.SelId = int.Parse(ObjChallan[0].CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjChallan[0].CustName.ToString();  
                
                txtPrefix.Text = ObjChallan[0].Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjChallan[0].InvNo__IM_InvNo.ToString();


                txtInvoiceNo.Text = ObjChallan[0].InvoiceNumber__IM_InvoiceNo.ToString();

                for (int i = 0; i < Intcnt ; i++)
                {
                    // Each number gets a trailing comma. For example, challans 101 and 102 build
                    // "101,102,", which TrimEnd cuts to "101,102".
                    challanNo = challanNo + ObjChallan[i].ChallanNo__IM_ChallanNo.ToString() +",";
                }

                txtChallanNo.Text = challanNo.TrimEnd(',');  
                txtLrNo.Text = ObjChallan[0].LRNo__IM_LRNo.ToString();

                // Assigning a date outside the picker's MinDate and MaxDate throws into the catch
                // block.
                dtpChallanDate.Value = ObjChallan[0].ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjChallan[0].LRDate__IM_LRDate;

               
                alstAgent.SelId = int.Parse(ObjChallan[0].AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjChallan[0].AgentName.ToString();
                txtRemarks.Text = ObjChallan[0].Remarks1__IM_Remarks1;


                // The rows must be loaded before the two totals lines below read the last grid
                // row.
                Fill_TransactionINvoice( ObjChallan);

                int cnt = dataGridView1.Rows.Count;

                // Reads the last row after loading. If the grid has no rows, cnt - 1 is -1 and the
                // indexer throws.
                txtP.Text = dataGridView1[28, cnt-1].Value.ToString();
                txtTotal.Text = dataGridView1[35, cnt - 1].Value.ToString();
                 
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
      
        /// <summary>
        /// For every challan and each entry in its ItemDetail, it calls AddColumns, inserts a row
        /// and fills it from that entry plus an item lookup and a group lookup. The insert index
        /// restarts at 1 for each challan, so a later challan's rows are inserted above the rows
        /// already loaded.
        /// </summary>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            try
            {
                for (int i = 0; i < ObjlstChallanTran.Count ; i++)
                {
                    int itmId;
                    int GrpId;

                    ItemGroup  ObjItemGp = new ItemGroup();
                    ABM6_Item.Item  ObjItem = new ABM6_Item.Item();

                    for (int cnt2 = 0; cnt2 < ObjlstChallanTran[i].ItemDetail.Count; cnt2++)
                    {
                        AddColumns();

                        // Inserting at cnt2 + 1 needs at least cnt2 + 1 rows to exist already,
                        // otherwise Insert throws. The serial in column 0 restarts at 1 for each
                        // challan.
                        dataGridView1.Rows.Insert(cnt2 + 1, 1);
                        dataGridView1[0, cnt2 + 1].Value = (cnt2 + 1);

                        // The item id is read from the detail, and the item's group number is used
                        // to look up the group name for column 3.
                        itmId = Convert.ToInt32(ObjlstChallanTran[i].ItemDetail[cnt2].ItemId__IT_ItemId.ToString());
                        ObjItem = Program.ObjItemDL.ReadItem(itmId);

                        GrpId = Convert.ToInt32(ObjItem.GroupNo__IM_GrpNo.ToString());
                        ObjItemGp = Program.ObjItemDL.ReadGrpItem(GrpId);



                        // Column 1 is always set to "1" on this path.
                        dataGridView1[1, cnt2 + 1].Value = "1";
                        dataGridView1[2, cnt2 + 1].Value = GrpId;
                        dataGridView1[3, cnt2 + 1].Value = ObjItemGp.Name__IM_ItemName;
                        dataGridView1[4, cnt2 + 1].Value = ObjlstChallanTran[i].ItemDetail[cnt2].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, cnt2 + 1].Value = ObjlstChallanTran[i].ItemDetail[cnt2].ItemName.ToString();
                        // Marks the row as an item row, so the duplicate scan and row counting in
                        // SetAddItemNewOld include it.
                        dataGridView1[10  , cnt2 + 1].Value = "I";
                        dataGridView1[6, cnt2 + 1].Value = ObjlstChallanTran[i].ItemDetail[cnt2].Desc1__IT_Desc1;
                        dataGridView1[7, cnt2 + 1].Value = ObjlstChallanTran[i].ItemDetail[cnt2].Desc2__IT_Desc2;


                        // Stock and invoice quantities go into columns 32 and 33 as doubles.
                        dataGridView1[32, cnt2 + 1].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[cnt2].StockQty__IT_StockQty.ToString());
                        dataGridView1[33, cnt2 + 1].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[cnt2].InvQty__IT_InvQty.ToString());
                        dataGridView1[28, cnt2 + 1].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[cnt2].Pcs__IT_Pcs.ToString());
                        // Convert.ToInt32 throws on fractional meters text such as "2.5". The
                        // value written here is replaced on the next line by the text "Mtrs.".
                        dataGridView1[29, cnt2 + 1].Value = Convert.ToInt32(ObjlstChallanTran[i].ItemDetail[cnt2].Mtrs__IT_Mtrs.ToString());
                        dataGridView1[29, cnt2 + 1].Value = "Mtrs.";
                        // Rate and subtotal are copied as text from the detail, not recomputed
                        // from quantity and rate.
                        dataGridView1[34, cnt2 + 1].Value = ObjlstChallanTran[i].ItemDetail[cnt2].Rate__IT_Rate.ToString();
                        dataGridView1[35, cnt2 + 1].Value = ObjlstChallanTran[i].ItemDetail[cnt2].SubTotal__IT_SubTotal.ToString();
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
#endregion
                
    }
}
