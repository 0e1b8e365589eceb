/*
 * Builds and edits the item rows of a purchase form's DataGridView and fills the form from stored
 * challans or a saved jobwork. SetAddItemNewOld and SetAddItemEdit copy the entry controls (group,
 * item, design, pcs, meters, rate, remarks) into fixed grid columns: column 10 marks item rows
 * with "I", column 28 holds pieces, 34 the rate and 35 the subtotal. FillItemGV does the same job
 * with a different column layout. AddItem and FillItemGV use two string fields to choose the
 * action: SaveFlag ("New", "Edit", "View") and Flag ("N" adds a row, "E" overwrites one).
 * Fill_Trandata copies a grid row back into the entry controls, and the Fill_Controls methods fill
 * the header controls before the item rows are loaded. Every method catches any exception, then
 * shows and logs it in the same "Err ~ form ~ method()" format.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using System.Data.SqlClient;
using System.Reflection;
using ABM6_Challan;
using ABM6_Invoice;
using IxveRix;
using ABM6_Challan.Defination;
using ABM6_Item;
using ABM6_Reference;
using LorraTor;
using ABM6_Account;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmJobworkPurchaseNewVALVIVEL : Form
    {
        #region  !- Function For Set & Add In Go  -!
        /// <summary>
        /// Adds one item row from the entry controls. The row is placed right after the existing
        /// "I" rows. newRowCount starts at 1 and goes up by one for each row whose column 10 is
        /// "I". With three item rows, the new row is inserted at index 4 and its serial in column 0
        /// is also 4. The user is asked before a duplicate item or a zero quantity or rate is
        /// accepted. Answering No returns before the grid changes.
        /// </summary>
        public void SetAddItemNewOld()
        {
            try
            {
                int intValue;
                int newRowCount = 1;

                // The duplicate scan compares column 4 (the item id) of each "I" row with the
                // selected item id. The question is asked once for every matching row, so an item
                // that is already there twice brings up two prompts.
                int n = dataGridView1.Rows.Count;
                int i = 0;
                for (i = 0; i < n; i++)
                {
                    // A cell in column 10 that holds no value makes ToString throw, and the method
                    // then ends in the catch block with no row added.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())
                        {
                            DialogResult result = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                            if (result != DialogResult.No)
                            {

                            }
                            else
                            {
                                return;
                            }
                        }
                    }
                }


                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {

                    DialogResult result = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (result != DialogResult.No)
                    {

                    }
                    else
                    {
                        return;
                    }
                }
                // Counts the rows marked "I" to find the insert position. Rows with any other
                // marker in column 10 are skipped and do not move the position.
                intValue = 0;
                while (!(intValue > dataGridView1.Rows.Count - 1))
                {
                    if (dataGridView1[10, intValue].Value.ToString() == "I")
                    {
                        newRowCount = newRowCount + 1;
                    }
                    intValue = intValue + 1;
                }
                // Rows.Insert accepts an index only up to Rows.Count. So the grid must already
                // hold at least one row beyond its item rows, or the call throws and the catch
                // reports it.
                dataGridView1.Rows.Insert(newRowCount, 1);
                dataGridView1[0, newRowCount].Value = newRowCount;
                // The group combo's selected AmisysItem supplies the group id for column 2 and its
                // display text for column 3. If nothing is selected, the cast yields null and
                // reading Value throws.
                AmisysItem item2 = (AmisysItem)cmbGroup.SelectedItem;
                dataGridView1[2, newRowCount].Value = item2.Value.ToString();
                dataGridView1[3, newRowCount].Value = item2.Text.ToString();
                dataGridView1[4, newRowCount].Value = alstItem.SelId;
                dataGridView1[5, newRowCount].Value = alstItem.SelText;
                dataGridView1[6, newRowCount].Value = alstDesign.SelId;
                dataGridView1[7, newRowCount].Value = alstDesign.SelText;
                dataGridView1[10, newRowCount].Value = "I";

                #region Added Code
                // Defaults an empty pieces box to "0" so that the double.Parse calls below have a
                // number to read.
                if ((txtPcs.Text != ""))
                {

                }
                else
                {
                    txtPcs.Text = "0";
                }

                // The piece count goes into both column 28 and column 33, and column 31 gets the
                // unit code "p".
                dataGridView1[28, newRowCount].Value = double.Parse((txtPcs.Text.ToString()));
                dataGridView1[31, newRowCount].Value = "p".ToString();
                dataGridView1[33, newRowCount].Value = double.Parse((txtPcs.Text.ToString()));
                if ((txtRate.Text != ""))
                {

                }
                else
                {
                    txtRate.Text = "0.0";
                }

                dataGridView1[34, newRowCount].Value = double.Parse(txtRate.Text);
                double intPcs = Convert.ToDouble(txtPcs.Text);
                double doubleRate = Convert.ToDouble(txtRate.Text);
                // The subtotal is pieces times rate, stored as a double in column 35. For example,
                // 12 pieces at 2.5 gives 30.
                double subTotal = intPcs * doubleRate;
                dataGridView1[35, newRowCount].Value = subTotal;
                #endregion
                // Column 21 carries the line remarks, which Fill_Trandata later reads back into
                // txtItemRemarks.
                dataGridView1[21, newRowCount].Value = txtItemRemarks.Text;
            }
            catch (Exception err)
            {
                // The log line joins the form name, the current method name from reflection, the
                // exception message and its source. It is shown to the user and then written
                // through the global exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Overwrites the grid row at IntRow in place with the entry controls. The unit combo
        /// decides whether the quantity and subtotal come from pieces or meters. Flag is set back
        /// to "N" both when the user refuses a zero value and after a successful update. In both
        /// cases the next AddItem call adds a new row instead of editing.
        /// </summary>
        public void SetAddItemEdit()
        {
            try
            {
                int RowIndex = this.IntRow;
                int IntCount = dataGridView1.Rows.Count;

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

                // This test ignores case, but the later tests compare Text with "PCS" exactly.
                // There, any text other than exactly "PCS" takes the meters branch.
                if (cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                {
                    if (Convert.ToDouble(txtMeterQty.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                    {
                        DialogResult result = MessageBox.Show("Do You want to allow Zero Value In Mtrs", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                        if (result != DialogResult.No)
                        {

                        }
                        else
                        {
                            // Leaving edit mode on refusal means the row at IntRow stays as it
                            // was, and the form goes back to adding new rows.
                            Flag = "N";
                            return;
                        }
                    }
                }
                else
                {
                    if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                    {
                        DialogResult result = MessageBox.Show("Do You want to allow Zero Value in Pcs", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                        if (result != DialogResult.No)
                        {
                        }
                        else
                        {
                            Flag = "N";
                            return;
                        }
                    }
                }

                // Column 0 gets RowIndex itself as the serial, and column 1 gets the customer id.
                // The group id and name are taken from the item picker's SelGroupId and SelGroup,
                // not from cmbGroup as in SetAddItemNewOld.
                dataGridView1[0, RowIndex].Value = RowIndex;
                dataGridView1[1, RowIndex].Value = alstCustomer.SelId;
                dataGridView1[2, RowIndex].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, RowIndex].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, RowIndex].Value = alstItem.SelId.ToString();
                dataGridView1[5, RowIndex].Value = alstItem.SelText.ToString();
                dataGridView1[6, RowIndex].Value = alstDesign.SelId;
                dataGridView1[7, RowIndex].Value = (alstDesign.SelText);
                dataGridView1[10, RowIndex].Value = "I";

                dataGridView1[28, RowIndex].Value = double.Parse((txtPcs.Text.ToString()));
                // Column 31 gets "P" for pieces and "M" for anything else.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, RowIndex].Value = "P";
                }
                else
                {
                    dataGridView1[31, RowIndex].Value = "M";
                }

                // Column 32 takes the quantity that the rate applies to. Columns 33 and 29 keep
                // the raw piece and meter text, so these cells hold strings, not doubles.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[32, RowIndex].Value = txtPcs.Text.ToString();
                }
                else
                {
                    dataGridView1[32, RowIndex].Value = txtMeterQty.Text.ToString();
                }
                dataGridView1[33, RowIndex].Value = txtPcs.Text.ToString();
                dataGridView1[29, RowIndex].Value = txtMeterQty.Text.ToString();
                dataGridView1[34, RowIndex].Value = double.Parse(txtRate.Text);
                // For pieces the subtotal is pieces times rate. For meters it is meters times
                // rate, so 10.5 meters at 40 gives "420". The result is stored as a string in
                // column 35.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    double Pcs = Convert.ToDouble(txtPcs.Text);
                    double Rate = Convert.ToDouble(txtRate.Text);
                    double SubTotal = Pcs * Rate;
                    dataGridView1[35, RowIndex].Value = SubTotal.ToString();
                }
                else
                {
                    double Pcs;
                    // txtMeterQty was already defaulted to "0" above, so this test normally finds
                    // text. The zero fallback applies only if the box is empty again by now.
                    if (this.txtMeterQty.Text != null && this.txtMeterQty.Text.ToString() != "")
                    {
                        Pcs = Convert.ToDouble(txtMeterQty.Text);
                    }
                    else
                    {
                        Pcs = 0;
                    }
                    double Rate = Convert.ToDouble(txtRate.Text);
                    double SubTotal = Pcs * Rate;
                    dataGridView1[35, RowIndex].Value = SubTotal.ToString();
                }
                dataGridView1[21, RowIndex].Value = txtItemRemarks.Text;

                // The two summary boxes copy columns 28 and 35 of the grid's last row, whatever
                // that row holds. A null cell there throws into the catch after the row has
                // already been updated.
                txtP.Text = dataGridView1[28, IntCount - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, IntCount - 1].Value.ToString();
                Flag = "N";
                // The ampersand makes A the caption's keyboard mnemonic, so Alt+A presses the
                // button again.
                btnAdd.Text = "&Add";
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sends the entry to the add or update routine. It acts only when SaveFlag is "New" or
        /// "Edit". Flag "N" adds a row and "E" updates one, and any other combination does nothing.
        /// </summary>
        public void AddItem(long Id)
        {
            try
            {
                // The message only warns. The method goes on to the Flag dispatch even when no
                // item is entered.
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item...");
                }

                if (SaveFlag == "New" || SaveFlag == "Edit")
                {
                    if (Flag == "N")
                    {
                        this.SetAddItemNew();
                    }
                    else if (Flag == "E")
                    {
                        this.SetAddItemEdit();
                    }
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Empties the quantity, meter, rate and remarks boxes and the item picker, then moves
        /// focus to the group combo and refills the unit combo through fill_comboUnit. The design
        /// picker and the group selection keep their values.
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
                fill_comboUnit();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region !- Fill In Item Grid -!
        /// <summary>
        /// Adds or updates a row in a second column layout: 0 serial, 1–2 group id and text, 3–4
        /// item id and text, 5–6 design id and text, 7 pieces, 8 rate, 9 subtotal and 10 header
        /// remarks. New rows are accepted only while Rows.Count is 22 or less, so the grid can
        /// reach 23 rows. The New and Edit branches repeat the same steps with small differences.
        /// </summary>
        public void FillItemGV(long Id)
        {
            try
            {
               
                        int rowcount = 0;
                        int n, Itemid;
                        // Only the "New" branch refuses an empty item picker. It moves focus to
                        // the picker so the user can fill it in.
                        if (SaveFlag == "New")
                        {
                            if (alstItem.SelText == "")
                            {
                                MessageBox.Show("Please Select Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                alstItem.Focus();
                                return;
                            }

                            if (Flag == "N")// For new record
                            {
                                n = dataGridView1.Rows.Count;
                                rowcount = 0;
                                // Rejects a repeated item outright, without a prompt. int.Parse
                                // reads column 3 of every row, so a blank or non-integer cell
                                // throws and the catch ends the method.
                                while (rowcount < n)
                                {
                                    Itemid = int.Parse(dataGridView1[3, rowcount].Value.ToString());
                                    if (Itemid == alstItem.SelId)
                                    {
                                        MessageBox.Show("Item Already Exist..", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return;
                                    }
                                    rowcount = rowcount + 1;
                                }

                                // Only the piece count must be above zero. The rate is not
                                // checked, so a zero rate gives a zero subtotal.
                                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                                {
                                    MessageBox.Show("Pcs. Must be greater then zero", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                                rowcount = dataGridView1.Rows.Count;
                                // With 22 rows the add goes ahead and makes 23; with 23 rows or
                                // more the user is told the record cannot be added.
                                if (rowcount > 22)
                                {
                                    MessageBox.Show("Record Can Not Be Added");
                                }
                                else
                                {
                                    // Rows.Add appends at the end, so the old Rows.Count is the
                                    // new row's index. For example, with 5 rows the new one is
                                    // index 5 with serial 6.
                                    this.dataGridView1.Rows.Add();
                                    dataGridView1[0, rowcount].Value = (rowcount + 1);
                                    AmisysItem group = (AmisysItem)cmbGroup.SelectedItem;
                                    dataGridView1[1, rowcount].Value = group.Value.ToString();
                                    dataGridView1[2, rowcount].Value = group.Text.ToString();
                                    dataGridView1[3, rowcount].Value = alstItem.SelId;
                                    dataGridView1[4, rowcount].Value = alstItem.SelText;
                                    dataGridView1[5, rowcount].Value = alstDesign.SelId;
                                    dataGridView1[6, rowcount].Value = alstDesign.SelText;
                                    dataGridView1[7, rowcount].Value = Convert.ToDouble(txtPcs.Text.ToString());
                                    dataGridView1[8, rowcount].Value = Convert.ToDouble(txtRate.Text);
                                    double intPcs = Convert.ToDouble(txtPcs.Text);
                                    double doubleRate = Convert.ToDouble(txtRate.Text);
                                    double subTotal = intPcs * doubleRate;
                                    dataGridView1[9, rowcount].Value = subTotal;
                                    dataGridView1[10, rowcount].Value = this.txtRemarks.Text;
                                }
                            }
                            else if (Flag == "E") // For Update
                            {
                                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                                {
                                    MessageBox.Show("Pcs. Must be greater then zero");
                                    return;
                                }
                                // The target row is the serial in column 0 of the current row
                                // minus one, so serial 4 means index 3. This works only while the
                                // serials match the row positions. If no row is current,
                                // CurrentRow is null and the line throws.
                                rowcount = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                                rowcount = rowcount - 1;
                                if (rowcount > 22)
                                {
                                    MessageBox.Show("Record Can Not Be Added");
                                }
                                else
                                {
                                    dataGridView1[0, rowcount].Value = (rowcount + 1);
                                    AmisysItem group = (AmisysItem)cmbGroup.SelectedItem;
                                    dataGridView1[1, rowcount].Value = group.Value.ToString();
                                    dataGridView1[2, rowcount].Value = group.Text.ToString();
                                    dataGridView1[3, rowcount].Value = alstItem.SelId;
                                    dataGridView1[4, rowcount].Value = alstItem.SelText;
                                    dataGridView1[5, rowcount].Value = alstDesign.SelId;
                                    dataGridView1[6, rowcount].Value = alstDesign.SelText;
                                    // The update stores the piece count as text, while the add
                                    // path above stores it as a double.
                                    dataGridView1[7, rowcount].Value = txtPcs.Text.ToString();
                                    dataGridView1[8, rowcount].Value = Convert.ToDouble(txtRate.Text);
                                    double intPcs = Convert.ToDouble(txtPcs.Text);
                                    double doubleRate = Convert.ToDouble(txtRate.Text);
                                    double subTotal = intPcs * doubleRate;
                                    dataGridView1[9, rowcount].Value = subTotal;
                                    dataGridView1[10, rowcount].Value = this.txtRemarks.Text;
                                    // Switching back to "N" makes the next call add a row instead
                                    // of overwriting this one.
                                    Flag = "N";
                                }
                            }
                        }
                        // This branch is for an existing document. It does not check for an empty
                        // item, and its new rows leave column 10 without remarks.
                        if (SaveFlag == "Edit")
                        {
                            if (Flag == "N")// For new record
                            {
                                n = dataGridView1.Rows.Count;
                                rowcount = 0;
                                while (rowcount < n)
                                {
                                    Itemid = int.Parse(dataGridView1[3, rowcount].Value.ToString());
                                    if (Itemid == alstItem.SelId)
                                    {
                                        MessageBox.Show("Item Already Exist..");
                                        return;
                                    }
                                    rowcount = rowcount + 1;
                                }

                                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                                {
                                    MessageBox.Show("Pcs Must be greater then zero");
                                    return;
                                }
                                rowcount = dataGridView1.Rows.Count;
                                if (rowcount > 22)
                                {
                                    MessageBox.Show("Record Can Not Be Added");
                                }
                                else
                                {
                                    dataGridView1.Rows.Add();
                                    dataGridView1[0, rowcount].Value = (rowcount + 1);
                                    AmisysItem group = (AmisysItem)cmbGroup.SelectedItem;
                                    dataGridView1[1, rowcount].Value = group.Value.ToString();
                                    dataGridView1[2, rowcount].Value = group.Text.ToString();
                                    dataGridView1[3, rowcount].Value = alstItem.SelId;
                                    dataGridView1[4, rowcount].Value = alstItem.SelText;
                                    dataGridView1[5, rowcount].Value = alstDesign.SelId;
                                    dataGridView1[6, rowcount].Value = alstDesign.SelText;
                                    dataGridView1[7, rowcount].Value = txtPcs.Text.ToString();
                                    dataGridView1[8, rowcount].Value = Convert.ToDouble(txtRate.Text);
                                    double intPcs = Convert.ToDouble(txtPcs.Text);
                                    double doubleRate = Convert.ToDouble(txtRate.Text);
                                    double subTotal = intPcs * doubleRate;
                                    dataGridView1[9, rowcount].Value = subTotal;
                                }
                            }
                            else if (Flag == "E") // For Update
                            {
                                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                                {
                                    MessageBox.Show("Pcs. Must be greater then zero");
                                    return;
                                }
                                // As in the "New" branch, the row index comes from the serial in
                                // column 0 of the current row. So edits land on the row whose
                                // position matches that serial.
                                rowcount = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                                rowcount = rowcount - 1;
                                if (rowcount > 22)
                                {
                                    MessageBox.Show("Record Can Not Be Added");
                                }
                                else
                                {
                                    dataGridView1[0, rowcount].Value = (rowcount + 1);
                                    AmisysItem group = (AmisysItem)cmbGroup.SelectedItem;
                                    dataGridView1[1, rowcount].Value = group.Value.ToString();
                                    dataGridView1[2, rowcount].Value = group.Text.ToString();
                                    dataGridView1[3, rowcount].Value = alstItem.SelId;
                                    dataGridView1[4, rowcount].Value = alstItem.SelText;
                                    dataGridView1[5, rowcount].Value = alstDesign.SelId;
                                    dataGridView1[6, rowcount].Value = alstDesign.SelText;
                                    dataGridView1[7, rowcount].Value = txtPcs.Text.ToString();
                                    dataGridView1[8, rowcount].Value = Convert.ToDouble(txtRate.Text);
                                    double intPcs = Convert.ToDouble(txtPcs.Text);
                                    double doubleRate = Convert.ToDouble(txtRate.Text);
                                    double subTotal = intPcs * doubleRate;
                                    dataGridView1[9, rowcount].Value = subTotal;
                                    dataGridView1[10, rowcount].Value = this.txtRemarks.Text;
                                    Flag = "N";
                                }
                            }
                        }
                    
               
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
       
        #endregion

        #region  !- Fill Data From Challan To Invoice With Using WhereIn Clause -!

        /// <summary>
        /// Copies the current grid row back into the entry controls so it can be edited. For "New",
        /// the design, pieces, rate and remarks are read from columns 6/7, 28, 34 and 21, and the
        /// item and group controls stay as they are. Otherwise the item and group are loaded by
        /// ItemId and GrpId through Program.ObjItemDL. Their names and item id go into the picker
        /// and the group combo, and the design, pieces and rate are read from the row.
        /// </summary>
        public void Fill_Trandata(long Id, int ItemId, int GrpId, int DesginId)
        {
            try
            {
                if (SaveFlag == "New")
                {
                    ABM6_Challan.Defination.Challan ObjChallan = new ABM6_Challan.Defination.Challan();
                    ChallanTransaction ObjChallanTranDL = new ChallanTransaction();
                    ABM6_Item.Item ObjItemDL = new ABM6_Item.Item();
                    string txtItemText = alstItem.SelText;
                    string ItemGrpText = cmbGroup.Text;
                    // int.Parse needs column 6 of the current row to hold an integer design id. A
                    // null or non-numeric cell throws into the catch before the other boxes are
                    // filled.
                    alstDesign.SelId = int.Parse(dataGridView1[6, dataGridView1.CurrentRow.Index].Value.ToString());
                    alstDesign.SelText = dataGridView1[7, dataGridView1.CurrentRow.Index].Value.ToString();
                    this.txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                    this.txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
                    this.txtItemRemarks.Text = dataGridView1[21, dataGridView1.CurrentRow.Index].Value.ToString();
                }
                else
                {
                    PChallan ObjChallan = new PChallan();
                    ChallanTransaction ObjChallanTranDL = new ChallanTransaction();
                    ABM6_Item.Item ObjItemDL = new ABM6_Item.Item();
                    // The loaded item's name and id replace whatever the item picker held. This
                    // keeps the picker in line with the ItemId the caller passed.
                    ObjItemDL = (ABM6_Item.Item)Program.ObjItemDL.ReadItem(ItemId);
                    alstItem.SelText = ((baseItem)ObjItemDL).Name__IM_ItemName;
                    this.alstItem.SelId = Convert.ToInt32(((baseItem)ObjItemDL).Id__IM_ItemId);

                    ItemGroup ObjGrpDL = new ItemGroup();
                    ObjGrpDL = (ItemGroup)Program.ObjItemDL.ReadGrpItem(GrpId);
                    // Setting the combo's Text to the group name shows the name. Whether a list
                    // entry is selected depends on the combo having an item with that exact text.
                    cmbGroup.Text = ((baseItem)ObjGrpDL).Name__IM_ItemName.ToString();

                    // Unlike the "New" branch, this path does not copy the line remarks from
                    // column 21.
                    alstDesign.SelId = int.Parse(dataGridView1[6, dataGridView1.CurrentRow.Index].Value.ToString());
                    alstDesign.SelText = dataGridView1[7, dataGridView1.CurrentRow.Index].Value.ToString();
                    this.txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                    this.txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region !- Fill Data For Challan From Invoice-!
        /// <summary>
        /// Fills the header controls from the first challan in the list and the challan-number box
        /// from all of them. It then loads every challan's item details into the grid and copies
        /// the last row's pieces and subtotal into the summary boxes. An empty list makes
        /// ObjChallan[0] throw at once, so nothing is filled. The list is taken by ref but never
        /// reassigned here.
        /// </summary>
        public void Fill_ControlsForInvoice(ref List<ABM6_Challan.Defination.Challan> ObjChallan)
        {
            try
            {
                int intChallanCount = ObjChallan.Count;
                string ChalanNum = "";

                this.txtid.Text = ((baseChallan)ObjChallan[0]).Id__IM_Id.ToString();
                // The customer and agent ids go through ToString and int.Parse, so a value outside
                // the int range throws into the catch.
                alstCustomer.SelId = int.Parse(((baseChallan)ObjChallan[0]).CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = (((baseChallan)ObjChallan[0]).CustName).ToString();
                this.txtPrefix.Text = ((baseChallan)ObjChallan[0]).Prefix__IM_Prefix.ToString();
                this.txtInvNo.Text = ((baseChallan)ObjChallan[0]).InvNo__IM_InvNo.ToString();
                this.txtInvoiceNo.Text = ((baseChallan)ObjChallan[0]).InvoiceNumber__IM_InvoiceNo.ToString();

                int intValue = 0;
                while (intValue < intChallanCount)
                {
                    ChalanNum = ChalanNum + ((baseChallan)ObjChallan[intValue]).ChallanNo__IM_ChallanNo.ToString() + ",";
                    intValue = intValue + 1;
                }
                // The whole joined list goes into the box without its trailing comma. For
                // "101,102," that is "101,102".
                this.txtChallanNo.Text = ChalanNum.TrimEnd(',');

                this.txtLrNo.Text = ((baseChallan)ObjChallan[0]).LRNo__IM_LRNo.ToString();
                // DateTimePicker.Value throws if the date falls outside the picker's
                // MinDate–MaxDate range. A default DateTime from the challan would do that and
                // stop the fill before the item rows are loaded.
                dtpChallanDate.Value = ((baseChallan)ObjChallan[0]).ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ((baseChallan)ObjChallan[0]).LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(((baseChallan)ObjChallan[0]).AgentId__IM_AgentId.ToString());
                alstAgent.SelText = (((baseChallan)ObjChallan[0]).AgentName).ToString();
                this.txtRemarks.Text = ((baseChallan)ObjChallan[0]).Remarks1__IM_Remarks1;
                // The item rows must be inserted before the two summary boxes read the last grid
                // row. An empty grid makes intCount - 1 equal -1 and the indexer throws.
                this.Fill_TransactionINvoice(ObjChallan);
                int intCount = dataGridView1.Rows.Count;
                txtP.Text = dataGridView1[28, intCount - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, intCount - 1].Value.ToString();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Inserts one grid row for each item detail of each challan. Each row's group is found by
        /// reading the item and then its group through Program.ObjItemDL, which means two reads per
        /// row. RowNo goes up before each insert, so the first row lands at index 1, and row 0 must
        /// already exist. For example, challans with 2 and 3 details give rows at indexes 1 to 5
        /// with serials 1 to 5.
        /// </summary>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            try
            {
                ItemGroup ObjItemGrp = new ItemGroup();
                ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                int DataCOunt = ObjlstChallanTran.Count;
                int DataCoutTran;
                int ValueId, GRPID;
                // AddColumns is called once, before the first insert.
                AddColumns();
                int RowNo = 0;
                for (int i = 0; i < DataCOunt; i++)
                {
                    DataCoutTran = ((baseChallan)ObjlstChallanTran[i]).ItemDetail.Count;
                    for (int IntCount = 0; IntCount < DataCoutTran; IntCount++)
                    {
                        // Insert positions keep counting across the challans, so rows from a
                        // later challan follow the earlier ones and serial numbers go on.
                        RowNo++;
                        // Rows.Insert needs RowNo to be no more than Rows.Count. Each insert adds
                        // a row, so the next index is always valid once index 1 was. Rows already
                        // at that position or after it move down.
                        dataGridView1.Rows.Insert(RowNo, 1);
                        dataGridView1[0, RowNo].Value = RowNo;
                        ValueId = Convert.ToInt32(((baseChallan)ObjlstChallanTran[i]).ItemDetail[IntCount].ItemId__IT_ItemId.ToString());
                        ObjItem = Program.ObjItemDL.ReadItem(ValueId);
                        GRPID = Convert.ToInt32(((baseItem)ObjItem).GroupNo__IM_GrpNo.ToString());
                        ObjItemGrp = Program.ObjItemDL.ReadGrpItem(GRPID);
                        // Column 1 gets the constant "1" for every inserted row, and column 10
                        // gets the "I" marker that SetAddItemNewOld counts.
                        dataGridView1[1, RowNo].Value = "1";
                        dataGridView1[2, RowNo].Value = GRPID;
                        dataGridView1[3, RowNo].Value = ((baseItem)ObjItemGrp).Name__IM_ItemName;
                        dataGridView1[4, RowNo].Value = ((baseChallan)ObjlstChallanTran[i]).ItemDetail[IntCount].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, RowNo].Value = ((baseChallan)ObjlstChallanTran[i]).ItemDetail[IntCount].ItemName.ToString();
                        dataGridView1[10, RowNo].Value = "I";

                        // The detail's Desc1 and Desc2 go into columns 6 and 7. Fill_Trandata
                        // later reads column 6 with int.Parse.
                        dataGridView1[6, RowNo].Value = ((baseChallan)ObjlstChallanTran[i]).ItemDetail[IntCount].Desc1__IT_Desc1;
                        dataGridView1[7, RowNo].Value = ((baseChallan)ObjlstChallanTran[i]).ItemDetail[IntCount].Desc2__IT_Desc2;
                        // The stock quantity, invoiced quantity, pieces and meters are converted
                        // to doubles for columns 32, 33, 28 and 29. The rate and subtotal are
                        // copied as text into columns 34 and 35 and are not worked out again.
                        dataGridView1[32, RowNo].Value = Convert.ToDouble(((baseChallan)ObjlstChallanTran[i]).ItemDetail[IntCount].StockQty__IT_StockQty.ToString());
                        dataGridView1[33, RowNo].Value = Convert.ToDouble(((baseChallan)ObjlstChallanTran[i]).ItemDetail[IntCount].InvQty__IT_InvQty.ToString());
                        dataGridView1[28, RowNo].Value = Convert.ToDouble(((baseChallan)ObjlstChallanTran[i]).ItemDetail[IntCount].Pcs__IT_Pcs.ToString());
                        dataGridView1[29, RowNo].Value = Convert.ToDouble(((baseChallan)ObjlstChallanTran[i]).ItemDetail[IntCount].Mtrs__IT_Mtrs.ToString());
                        dataGridView1[34, RowNo].Value = ((baseChallan)ObjlstChallanTran[i]).ItemDetail[IntCount].Rate__IT_Rate.ToString();
                        dataGridView1[35, RowNo].Value = ((baseChallan)ObjlstChallanTran[i]).ItemDetail[IntCount].SubTotal__IT_SubTotal.ToString();
                    }
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region-- Fill Controls With Data  --
        /// <summary>
        /// Loads a saved jobwork by id into the ObjInvoice field and fills the header controls from
        /// it. It then builds the item grid with Fillgv and the charges with
        /// FillSetChargesAndTotal. After that it enables or disables the work group box from
        /// SaveFlag, selects the TDS entry and sets the received amount and the bill total. Any
        /// failed conversion or read stops the fill in the catch, leaving the controls partly
        /// filled.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                ObjInvoice = ObjPurchaseDL.Read_Jobwork(Id);
                // The jobwork's delivery-paid flag is kept in ProcessStockSaveFlag for use
                // elsewhere in the form.
                ProcessStockSaveFlag = ObjInvoice.DeliveryPaidFlag__IM_DeliveryPaidFlag;
                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();
                alstCustomer.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjInvoice.CustName.ToString();
                alstSupp.SelId = ObjInvoice.SuppId__IM_SuppId;
                alstSupp.SelText = ObjInvoice.SuppName.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix;
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtPurchaseInvNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo;
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                // The stored challan ids are kept in strJobworkId as text.
                this.strJobworkId = ObjInvoice.ChallanId__IM_ChallanIds.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjInvoice.LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                int i = 0;
                // Selects the sales account by matching its id against each AmisysItem's Value.
                // The loop continues after a match, so the last match wins.
                while (i < cmbsales.Items.Count)
                {
                    AmisysItem itemXX = new AmisysItem();
                    itemXX = (AmisysItem)cmbsales.Items[i];
                    if (itemXX.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        cmbsales.Text = itemXX.Text;

                    }
                    i = i + 1;
                }
                // Only the exact value "Cash" selects "Cash Purchase". Any other value, including
                // an empty one, shows "Credit Purchase".
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Purchase";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Purchase";
                }
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                this.txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                // The grid and the charges are built from the same id before the total box is set
                // at the end of this method. So the saved BillAmt is what txtTotal shows once the
                // method returns.
                Fillgv(Id);
                FillSetChargesAndTotal();
                // Only "View" makes the work group box read-only. Any other SaveFlag enables it.
                if (SaveFlag == "View")
                {
                    this.gbWork.Enabled = false;
                }
                else
                {
                    this.gbWork.Enabled = true;
                }
                i = 0;
                // Selects each TDS entry in turn by setting the combo's Text to its display
                // string, then compares the selected item's Value with the stored OrderId. The
                // loop stops at the first match. If none matches, the last entry tried stays
                // selected.
                while (i < cmbTDS.Items.Count)
                {
                    cmbTDS.Text = cmbTDS.Items[i].ToString();
                    if (ObjInvoice.OrderId__IM_OrderId.ToString() == ((AmisysItem)this.cmbTDS.SelectedItem).Value.ToString())
                    {
                        break;
                    }
                    i = i + 1;
                }
                // The received-amount label and box become visible only for an amount above zero.
                // Otherwise their visibility is left as it was.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}
