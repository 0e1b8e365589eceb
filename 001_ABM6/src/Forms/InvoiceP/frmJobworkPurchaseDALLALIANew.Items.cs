/*
 * Handles item entry and record loading for a job-work purchase form whose line items live in
 * dataGridView1. AddItem checks the item picker and then, by SaveFlag and Flag ("N" add, "E"
 * edit), hands the entry controls (group combo, item and design pickers, pieces, rate, remarks) to
 * SetAddItemNew or SetAddItemEdit, which write them into grid cells. Fill_Trandata goes the other
 * way and copies the current grid row back into those controls. Fill_ControlsWithData loads a
 * saved jobwork through ObjPurchaseDL, while Fill_ControlsForInvoice fills the header from a
 * challan list and then has Fill_TransactionINvoice insert the challans' item rows. Each method
 * catches any exception, shows the message, writes it to the exception log and does not rethrow.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmJobworkPurchaseDALLALIANew : Form
    {
        #region Methods

        #region SetAddItem

        /// <summary>
        /// Adds the picked item as a new grid row placed right after the existing item rows, which
        /// are the rows with "I" in column 10. Pieces go to columns 28 and 33, rate to column 34
        /// and pieces times rate to column 35. Both confirmation prompts can cancel the add before
        /// any row is inserted.
        /// </summary>
        public void SetAddItemNewOld()
        {
            try
            {
                int i;
                int RNo = 1;
                int RowCount = dataGridView1.Rows.Count;
                // Every row must have a value in column 10, because ToString on an empty cell
                // throws and the catch below then ends the add with a logged message.
                for (i = 0; i < RowCount; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())
                        {
                            // A "Yes" lets the scan go on, so the prompt comes up once for every
                            // matching row; a single "No" stops the whole add.
                            DialogResult w = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (w != System.Windows.Forms.DialogResult.No)
                            {
                                
                            }
                            else
                                return;
                        }
                    }
                }
                DialogResult aworkout;

                if (txtPcs.Text == "" || txtRate.Text == "" || Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {

                    aworkout = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (aworkout != System.Windows.Forms.DialogResult.No)
                    {
                        
                    }

                    else
                        return;

                }

                int countvar = 0;
                // RNo starts at 1 and gains one for each item row. With three item rows RNo
                // becomes 4, so the new row lands at index 4, behind row 0 and rows 1 to 3.
                for (countvar = 0; countvar <= dataGridView1.Rows.Count - 1; countvar++)
                {
                    if (dataGridView1[10, countvar].Value.ToString() == "I")
                    {
                        RNo++;  
                    }

                
                }

                // Rows.Insert needs RNo to be no larger than the current row count; one new row is
                // created at that index and later rows shift down.
                dataGridView1.Rows.Insert(RNo, 1);
                // The serial number in column 0 equals the row index, so the numbering matches the
                // index-based layout that SetAddItemEdit and Fill_TransactionINvoice also use.
                dataGridView1[0, RNo].Value = RNo;
                // The group combo's selected item must be a Weldano.AmisysItem; with nothing
                // selected Ai is null and the next line throws.
                Weldano.AmisysItem Ai = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                 dataGridView1[2, RNo].Value = Ai.Value.ToString();
                 dataGridView1[3, RNo].Value = Ai.Text.ToString(); 

                dataGridView1[4, RNo].Value = alstItem.SelId;
                dataGridView1[5, RNo].Value = alstItem.SelText;

                dataGridView1[6, RNo].Value = alstDesign.SelId;
                dataGridView1[7, RNo].Value = alstDesign.SelText;

                dataGridView1[10, RNo].Value = "I";

                // Blank pieces only get this far after the user accepts the zero-value prompt;
                // they are stored as "0" so double.Parse below succeeds.
                if (txtPcs.Text != "")
                {

                }
                else
                {
                    txtPcs.Text = "0";
                }

                dataGridView1[28, RNo].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[31, RNo].Value = "p".ToString();
                dataGridView1[33, RNo].Value = double.Parse(txtPcs.Text.ToString());
                
                // Blank rate is turned into "0.0" for the same reason, so the parse and the
                // product below do not throw.
                if (txtRate.Text != "")
                {

                }
                else
                {
                    txtRate.Text = "0.0";
                }
                dataGridView1[34, RNo].Value =double.Parse(txtRate.Text);

                // The amount is worked out from the text boxes, not read back from the cells. For
                // example, pieces 12 and rate 7.5 put 90 into column 35.
                double a = Convert.ToDouble(txtPcs.Text);
                double b = Convert.ToDouble(txtRate.Text);
                double c = a * b;
                dataGridView1[35, RNo].Value = c;

                dataGridView1[21, RNo].Value = txtItemRemarks.Text;



            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }





        /// <summary>
        /// Overwrites the grid row at index IntRow with the current entry values, then returns Flag
        /// to add mode. Blank pieces, meter quantity and rate are first set to "0", so blanks
        /// always reach the zero-value prompt instead of failing to convert.
        /// </summary>
        public void SetAddItemEdit()
        {
            try
            {
                int Rw = IntRow;
                // r holds the row count before any change; it is used at the end to read pieces
                // and amount from the grid's last row.
                int r = dataGridView1.Rows.Count;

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
                // The prompt is raised when either pieces or rate is zero or less. Only a zero
                // rate can really be allowed, because zero pieces is refused again just below:
                // pieces 0 with rate 5 gets the prompt, then the error, and no row changes.
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult aworkout;

                    aworkout = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (aworkout != System.Windows.Forms.DialogResult.No)
                    {
                       
                    }

                    else
                        return;
                }

                // Pieces 5 with rate 0 passes this check once the prompt is accepted, and the row
                // is saved with amount 0.
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                {
                    MessageBox.Show("Pcs. Must be greater then zero");
                    return;
                }
                // The row index doubles as the serial number in column 0, matching the numbering
                // used when rows are inserted.
                dataGridView1[0, Rw].Value = Rw;
                dataGridView1[1, Rw].Value = alstCustomer.SelId;
                dataGridView1[2, Rw].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, Rw].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, Rw].Value = alstItem.SelId.ToString();
                dataGridView1[5, Rw].Value = alstItem.SelText.ToString();
                dataGridView1[6, Rw].Value = txtItemRemarks.Text.ToString();
                dataGridView1[7, Rw].Value = txtPcs.Text.ToString();
                dataGridView1[8, Rw].Value = txtDamagedPcs.Text.ToString();
                dataGridView1[9, Rw].Value = txtFaint.Text.ToString();

                dataGridView1[10, Rw].Value = "I";
                dataGridView1[28, Rw].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[31, Rw].Value = "P";
                dataGridView1[33, Rw].Value =double.Parse(txtPcs.Text.ToString());
                dataGridView1[34, Rw].Value = double.Parse(txtRate.Text);
                double a = Convert.ToDouble(txtPcs.Text);
                double b = Convert.ToDouble(txtRate.Text);
                double c = a * b;
                // The edited amount is stored as text, for example "90" for pieces 12 at rate 7.5.
                dataGridView1[35, Rw].Value = c.ToString();

                // These totals are read from whichever row is last in the grid, whatever it holds,
                // so they refresh only after the edited row has been written.
                txtP.Text = dataGridView1[28, r-1].Value.ToString();
                txtTotal.Text = dataGridView1[35, r-1].Value.ToString();

                // Resetting Flag to "N" makes the next AddItem call add a row instead of editing
                // again. The "&" in the button text keeps Alt+A as its keyboard shortcut.
                Flag = "N";
                btnAdd.Text = "&Add";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// Entry point for the add/edit button. It refuses when no item text is picked and does
        /// nothing unless SaveFlag is "New" or "Edit" and Flag is "N" or "E"; any other flag value,
        /// such as "View", leaves the grid as it is.
        /// </summary>
        public void AddItem(long Id)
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
                    if (Flag == "N")
                    {
                        SetAddItemNew();    // use for challan store
                    }
                    else if (Flag == "E")
                    {
                        SetAddItemEdit();   // use for challan store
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
        /// Empties the item entry fields and moves focus to the group combo, so the next item entry
        /// starts at the group.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                txtPcs.Text = "";
                alstItem.Clear(); ;
                txtMeterQty.Text = "";
                txtRate.Text = "";
                txtItemRemarks.Text = "";
                txtFaint.Text = "";
                txtDamagedPcs.Text = "";
                cmbGroup.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region FillItemGVS

        /// <summary>
        /// Adds or updates a grid row using a compact column layout: 0 serial, 1 and 2 group value
        /// and text, 3 and 4 item id and name, 5 and 6 design id and name, 7 pieces, 8 rate, 9
        /// amount, 10 remarks. The "New" branch and the "Edit" branch follow the same steps, and
        /// the Edit-add path writes no remarks cell.
        /// </summary>
        public void FillItemGV(long Id)
        {
            try
            {
                int r = 0;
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
                        int rowCount = dataGridView1.Rows.Count;
                        r = 0;
                        // Every row's column 3 must hold an integer item id. Parsing any other
                        // value throws and ends the add through the catch.
                        for (; r < rowCount; r++)
                        {
                            int isCode = int.Parse(dataGridView1[3, r].Value.ToString());
                            // A match with the picked item id cancels the add with a warning. For
                            // example, if a row already holds item 17, picking 17 again adds
                            // nothing.
                            if (isCode == alstItem.SelId)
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

                        r = dataGridView1.Rows.Count;
                        // Rows are refused once the grid already holds more than 22 rows. Adding
                        // is allowed at 22 rows, so the grid can reach 23 rows at most.
                        if (r > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1.Rows.Add();
                            // The serial number is 1-based here (row index 0 shows 1), unlike
                            // SetAddItemNewOld, where it equals the index.
                            dataGridView1[0, r].Value = r + 1;

                            Weldano.AmisysItem Ai = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, r].Value = Ai.Value.ToString();
                            dataGridView1[2, r].Value = Ai.Text.ToString();

                            dataGridView1[3, r].Value = alstItem.SelId;
                            dataGridView1[4, r].Value = alstItem.SelText;

                            dataGridView1[5, r].Value = alstDesign.SelId;
                            dataGridView1[6, r].Value = alstDesign.SelText;
                            dataGridView1[7, r].Value = Convert.ToDouble(txtPcs.Text.ToString());

                            dataGridView1[8, r].Value = Convert.ToDouble(txtRate.Text);

                            double a = Convert.ToDouble(txtPcs.Text);
                            double b = Convert.ToDouble(txtRate.Text);
                            double c = a * b;
                            dataGridView1[9, r].Value = c;

                            dataGridView1[10, r].Value = txtRemarks.Text;
                        }
                    }
                    else if (Flag == "E")
                    {
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }
                        // The row to update is found from the serial shown in the current row, not
                        // from its index. Serial 5 maps to index 4, so column 0 must hold the
                        // 1-based serial for the right row to change.
                        r = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        r = r - 1;
                        if (r > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1[0, r].Value = r + 1;
                            Weldano.AmisysItem Ai = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, r].Value = Ai.Value.ToString();
                            dataGridView1[2, r].Value = Ai.Text.ToString();

                            dataGridView1[3, r].Value = alstItem.SelId;
                            dataGridView1[4, r].Value = alstItem.SelText;

                            dataGridView1[5, r].Value = alstDesign.SelId;
                            dataGridView1[6, r].Value = alstDesign.SelText;
                            dataGridView1[7, r].Value = txtPcs.Text.ToString();

                            dataGridView1[8, r].Value = Convert.ToDouble(txtRate.Text);

                            double a = Convert.ToDouble(txtPcs.Text);
                            double b = Convert.ToDouble(txtRate.Text);
                            double c = a * b;
                            dataGridView1[9, r].Value = c;

                            dataGridView1[10, r].Value = txtRemarks.Text;
                            // Returns to add mode after a successful edit; an edit refused by the
                            // checks above leaves Flag as "E".
                            Flag = "N";
                        }
                    }
                }

                if (SaveFlag == "Edit")
                {
                    if (Flag == "N")
                    {
                        int rowCount = dataGridView1.Rows.Count;
                        r = 0;
                        for (; r < rowCount; r++)
                        {
                            int isCode = int.Parse(dataGridView1[3, r].Value.ToString());
                            if (isCode == alstItem.SelId)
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

                        // The row limit here is the same as in the "New" branch: no add once the
                        // grid holds more than 22 rows.
                        r = dataGridView1.Rows.Count;
                        if (r > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1.Rows.Add();
                            dataGridView1[0, r].Value = r + 1;
                            Weldano.AmisysItem Ai = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, r].Value = Ai.Value.ToString();
                            dataGridView1[2, r].Value = Ai.Text.ToString();
                            dataGridView1[3, r].Value = alstItem.SelId;
                            dataGridView1[4, r].Value = alstItem.SelText;

                            dataGridView1[5, r].Value = alstDesign.SelId;
                            dataGridView1[6, r].Value = alstDesign.SelText;
                            dataGridView1[7, r].Value = txtPcs.Text.ToString();

                            dataGridView1[8, r].Value = Convert.ToDouble(txtRate.Text);

                            double a = Convert.ToDouble(txtPcs.Text);
                            double b = Convert.ToDouble(txtRate.Text);
                            double c = a * b;
                            dataGridView1[9, r].Value = c;

                        }
                    }
                    else if (Flag == "E")
                    {
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }
                        // The same serial-to-index mapping as in the "New" edit path: the current
                        // row's column 0 value minus one.
                        r = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        r = r - 1;
                        if (r > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1[0, r].Value = r + 1;
                            Weldano.AmisysItem Ai = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, r].Value = Ai.Value.ToString();
                            dataGridView1[2, r].Value = Ai.Text.ToString();
                            dataGridView1[3, r].Value = alstItem.SelId;
                            dataGridView1[4, r].Value = alstItem.SelText;

                            dataGridView1[5, r].Value = alstDesign.SelId;
                            dataGridView1[6, r].Value = alstDesign.SelText;
                            dataGridView1[7, r].Value = txtPcs.Text.ToString();

                            dataGridView1[8, r].Value = Convert.ToDouble(txtRate.Text);

                            double a = Convert.ToDouble(txtPcs.Text);
                            double b = Convert.ToDouble(txtRate.Text);
                            double c = a * b;
                            dataGridView1[9, r].Value = c;

                            dataGridView1[10, r].Value = txtRemarks.Text;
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
        #endregion

        #region Fill_Trandata

        /// <summary>
        /// Copies the current grid row back into the entry controls so it can be edited. In "New"
        /// mode the design, pieces (column 28), rate (column 34) and item remarks (column 21) come
        /// straight from the grid. In any other mode the item name and id are read through
        /// Program.ObjItemDL.ReadItem(ItemId), and the group name through ReadGrpItem, which is
        /// passed the Id argument.
        /// </summary>
        public void Fill_Trandata(long Id,int ItemId,int GrpId,int DesginId)
        {

            try
            {
                ABM6_Challan.Defination.Challan ObjChallan = new ABM6_Challan.Defination.Challan();
                ABM6_Challan.ChallanTransaction ObjChallanTransaction = new ABM6_Challan.ChallanTransaction();
                ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                if (SaveFlag == "New")
                {
                    alstDesign.SelId = int.Parse(dataGridView1[6, dataGridView1.CurrentRow.Index].Value.ToString());
                    alstDesign.SelText = (dataGridView1[7, dataGridView1.CurrentRow.Index].Value.ToString());
                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
                    

                    txtItemRemarks.Text = dataGridView1[21, dataGridView1.CurrentRow.Index].Value.ToString();
                    
                }
                else
                {
                    ABM6_Challan.Defination.PChallan ObjBChallan = new ABM6_Challan.Defination.PChallan();
                    ObjChallanTransaction = new ABM6_Challan.ChallanTransaction();
                    ObjItem = new ABM6_Item.Item();
                    ObjItem = Program.ObjItemDL.ReadItem(ItemId);
                    // The picker gets its text and id from the stored item record, so the grid's
                    // own item cells are not used in this branch.
                    alstItem.SelText = (((ABM6_Item.baseItem)ObjItem).Name__IM_ItemName);
                    alstItem.SelId = Convert.ToInt32(((ABM6_Item.baseItem)ObjItem).Id__IM_ItemId);
                    ABM6_Item.ItemGroup ObjGrpItem = Program.ObjItemDL.ReadGrpItem(Id);
                    // The group is chosen by setting the combo's text to the stored group name,
                    // not by selecting by value.
                    cmbGroup.Text = ((ABM6_Item.baseItem)ObjGrpItem).Name__IM_ItemName.ToString();
                    alstDesign.SelId = int.Parse(dataGridView1[6, dataGridView1.CurrentRow.Index].Value.ToString());
                    alstDesign.SelText = (dataGridView1[7, dataGridView1.CurrentRow.Index].Value.ToString());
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
        #endregion

        #region Fill_ControlsForInvoice
        /// <summary>
        /// Fills the header from the first challan in the list and joins every challan's number
        /// into txtChallanNo. It then calls Fill_TransactionINvoice to load the items and copies
        /// pieces and amount from the grid's last row into txtP and txtTotal. An empty list throws
        /// at the first ObjChallan[0] and ends in the catch, so nothing else is filled.
        /// </summary>
        public void Fill_ControlsForInvoice(ref List<ABM6_Challan.Defination.Challan> ObjChallan)
        {
            try
            {
                int count = ObjChallan.Count;
                string temp = "";
                txtid.Text = ((ABM6_Challan.baseChallan)ObjChallan[0]).Id__IM_Id.ToString();

                alstCustomer.SelId = int.Parse(((ABM6_Challan.baseChallan)ObjChallan[0]).CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ((ABM6_Challan.baseChallan)ObjChallan[0]).CustName.ToString();

                txtPrefix.Text = ((ABM6_Challan.baseChallan)ObjChallan[0]).Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ((ABM6_Challan.baseChallan)ObjChallan[0]).InvNo__IM_InvNo.ToString();

                txtInvoiceNo.Text = ((ABM6_Challan.baseChallan)ObjChallan[0]).InvoiceNumber__IM_InvoiceNo.ToString();
                // Challans numbered 101 and 102 produce "101,102,", and TrimEnd removes the
                // trailing comma to give "101,102".
                for (int i = 0; i < count; i++)
                {
                    temp = temp + ((ABM6_Challan.baseChallan)ObjChallan[i]).ChallanNo__IM_ChallanNo.ToString() + ",";
                }
                txtChallanNo.Text = temp.TrimEnd(',');
                txtLrNo.Text = ((ABM6_Challan.baseChallan)ObjChallan[0]).LRNo__IM_LRNo.ToString();
                dtpChallanDate.Value = ((ABM6_Challan.baseChallan)ObjChallan[0]).ChallanDate__IM_ChallanDate;
                dtpLrDate.Value =((ABM6_Challan.baseChallan)ObjChallan[0]).LRDate__IM_LRDate ;

                alstAgent.SelId = int.Parse(((ABM6_Challan.baseChallan)ObjChallan[0]).AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ((ABM6_Challan.baseChallan)ObjChallan[0]).AgentName.ToString();

                txtRemarks.Text = ((ABM6_Challan.baseChallan)ObjChallan[0]).Remarks1__IM_Remarks1;

                // Item rows have to be in the grid before the last-row totals below are read.
                Fill_TransactionINvoice(ObjChallan);
                int RowCount = dataGridView1.Rows.Count;
                txtP.Text = dataGridView1[28, RowCount- 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, RowCount- 1].Value.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        #endregion

        #region Fill_TransactionINvoice

        /// <summary>
        /// Calls AddColumns and then inserts one grid row per item detail across all challans in
        /// the list. For every item it makes two reads, the item record and its group record, to
        /// fill the group id and name. Rate and subtotal are copied from the stored detail as text,
        /// not recomputed.
        /// </summary>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            try
            {

                int itemId = 0;
                int itmGid =0;
                ABM6_Item.ItemGroup ObjGrpItem = new ABM6_Item.ItemGroup();
                ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                int count = ObjlstChallanTran.Count;
                int n = 0;
                AddColumns();
                for (int r = 0; r < count; r++)
                {
                    for (int i = 0; i < ObjlstChallanTran[r].ItemDetail.Count; i++)
                    {
                        // The row index continues across the challans in the list.
                        // Row 0 stays ahead of the item rows.
                        int row = n + i + 1;
                        // Insert needs row to be no larger than the current row count, so at least
                        // one row must be in the grid before the first insert. Each insert then
                        // adds one row and one index, so the next insert position stays valid.
                        dataGridView1.Rows.Insert(row, 1);
                        dataGridView1[0, row].Value = row;
                        itemId = Convert.ToInt32(ObjlstChallanTran[r].ItemDetail[i].ItemId__IT_ItemId.ToString());
                        ObjItem = Program.ObjItemDL.ReadItem(itemId);
                        // The group comes from the item record's group number, not from the
                        // challan detail.
                        itmGid = Convert.ToInt32(ObjItem.GroupNo__IM_GrpNo.ToString());
                        ObjGrpItem = Program.ObjItemDL.ReadGrpItem(itmGid);

                        dataGridView1[1, row].Value = "1";
                        dataGridView1[2, row].Value = itmGid;
                        dataGridView1[3, row].Value = ObjGrpItem.Name__IM_ItemName;
                        dataGridView1[4, row].Value = ObjlstChallanTran[r].ItemDetail[i].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, row].Value = ObjlstChallanTran[r].ItemDetail[i].ItemName.ToString();
                        
                        dataGridView1[10, row].Value = "I";

                        // Design id and name come from the detail's Desc1 and Desc2 fields, in the
                        // same columns 6 and 7 that Fill_Trandata reads back.
                        dataGridView1[6, row].Value = ObjlstChallanTran[r].ItemDetail[i].Desc1__IT_Desc1;
                        dataGridView1[7, row].Value = ObjlstChallanTran[r].ItemDetail[i].Desc2__IT_Desc2;

                        dataGridView1[32, row].Value = Convert.ToDouble(ObjlstChallanTran[r].ItemDetail[i].StockQty__IT_StockQty.ToString());
                        dataGridView1[33, row].Value = Convert.ToDouble(ObjlstChallanTran[r].ItemDetail[i].InvQty__IT_InvQty.ToString());
                        dataGridView1[28, row].Value = Convert.ToDouble(ObjlstChallanTran[r].ItemDetail[i].Pcs__IT_Pcs.ToString());
                        dataGridView1[29, row].Value = Convert.ToDouble(ObjlstChallanTran[r].ItemDetail[i].Mtrs__IT_Mtrs.ToString());

                        dataGridView1[34, row].Value = ObjlstChallanTran[r].ItemDetail[i].Rate__IT_Rate.ToString();
                        dataGridView1[35, row].Value = ObjlstChallanTran[r].ItemDetail[i].SubTotal__IT_SubTotal.ToString();
                    }
                    // n moves on by this challan's item count. A first challan with 2 items fills
                    // rows 1 and 2, and a second with 3 items then fills rows 3 to 5.
                    n += ObjlstChallanTran[r].ItemDetail.Count;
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

        #region Fill_ControlsWithData
        /// <summary>
        /// Loads the saved jobwork with the given Id through ObjPurchaseDL.Read_Jobwork into the
        /// ObjInvoice field and copies its header values into the form. It matches the
        /// sales-account and TDS combos by stored id, then fills the grid with Fillgv, then charges
        /// and totals with FillSetChargesAndTotal. Last, it sets the edit panel, the header
        /// caption, the received-amount display and the bill total.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                ObjInvoice = ObjPurchaseDL.Read_Jobwork(Id);
                txtid.Text = Convert.ToInt64(((ABM6_Invoice.BaseInvoice)ObjInvoice).Id__IM_Id).ToString();
                alstCustomer.SelId = int.Parse(((ABM6_Invoice.BaseInvoice)ObjInvoice).CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ((ABM6_Invoice.BaseInvoice)ObjInvoice).CustName.ToString();
                alstSupp.SelId = ((ABM6_Invoice.BaseInvoice)ObjInvoice).SuppId__IM_SuppId;
                alstSupp.SelText = ((ABM6_Invoice.BaseInvoice)ObjInvoice).SuppName.ToString();
                dtpDate.Value =((ABM6_Invoice.BaseInvoice)ObjInvoice).Date__IM_Date;
                txtPrefix.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).InvNo__IM_InvNo.ToString();
                txtSuffix.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).Suffix__IM_Suffix.ToString();
                txtInvoiceNo.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).InvoiceNumber__IM_InvoiceNo.ToString();
                txtSuffix.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).Suffix__IM_Suffix;
                txtPurchaseInvNo.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).CustRefNo__IM_CustRefNo;

                txtChallanNo.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).ChallanNo__IM_ChallanNo.ToString();
                txtJobID.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).ChallanId__IM_ChallanIds.ToString();
                //getting all values related of challans to be located on bottom layout panels            
                txtLrNo.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).LRNo__IM_LRNo.ToString();
                txtBaleNo.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).BaleNo__IM_BaleNo.ToString();

                dtpDate.Value = ((ABM6_Invoice.BaseInvoice)ObjInvoice).Date__IM_Date;
                dtpChallanDate.Value = ((ABM6_Invoice.BaseInvoice)ObjInvoice).ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ((ABM6_Invoice.BaseInvoice)ObjInvoice).LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(((ABM6_Invoice.BaseInvoice)ObjInvoice).AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ((ABM6_Invoice.BaseInvoice)ObjInvoice).AgentName.ToString();
                txtNoOfBale.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).NoOFBale__IM_NoOfBale.ToString();
                txtBaleNo.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).BaleNo__IM_BaleNo.ToString();
                txtpymtdays.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).PymtDays__IM_PymtDays.ToString();

                // fill sales account
                int i = 0;
                Weldano.AmisysItem ObjI;
                // The loop does not stop at a match, so if several combo items share the stored
                // account id, the last one's text is shown.
                for (; i < cmbsales.Items.Count; i++)
                {
                    ObjI = new Weldano.AmisysItem();
                    ObjI = (Weldano.AmisysItem)cmbsales.Items[i];
                    if (ObjI.Value == ((ABM6_Invoice.BaseInvoice)ObjInvoice).SalesAccId__IM_SalesAccId)
                    {
                        cmbsales.Text = ObjI.Text;
                    }
                }

                Suffix = ((ABM6_Invoice.BaseInvoice)ObjInvoice).Suffix__IM_Suffix.ToString();
                // Only the exact value "Cash" maps to "Cash Purchase"; any other value, including
                // an empty one, shows "Credit Purchase".
                if (((ABM6_Invoice.BaseInvoice)ObjInvoice).CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Purchase";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Purchase";
                }
                i = 0;
                // Each combo entry is tried in turn by setting Text, and SelectedItem is then
                // compared with the stored order id. This depends on setting Text selecting that
                // entry; if none match, the combo is left on the last entry tried.
                for (; i < cmbTDS.Items.Count; i++)
                {
                    cmbTDS.Text = cmbTDS.Items[i].ToString();
                    if (((ABM6_Invoice.BaseInvoice)ObjInvoice).OrderId__IM_OrderId.ToString() == ((Weldano.AmisysItem)cmbTDS.SelectedItem).Value.ToString())
                    {
                        break;
                    }
                }
                txtTransport.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).Remarks1__IM_Remarks1;
                // The grid is filled before charges and totals are worked out from it.
                Fillgv(Id);
                FillSetChargesAndTotal();
                // In "View" mode the item-entry group box is disabled, so the loaded record cannot
                // be edited through it.
                if (SaveFlag == "View")
                {
                    gbWork.Enabled = false;
                }
                else
                {
                    gbWork.Enabled = true;
                }
                // Only the suffixes "P1" and "P2" have their own captions; any other suffix,
                // including an empty one, shows the process 3 caption.
                if (((ABM6_Invoice.BaseInvoice)ObjInvoice).Suffix__IM_Suffix == "P1")
                {
                    lblHeader.Text = "ADD NEW JOB WORK FOR PROCESS 1";
                }
                else if (((ABM6_Invoice.BaseInvoice)ObjInvoice).Suffix__IM_Suffix == "P2")
                {
                    lblHeader.Text = "ADD NEW JOB WORK FOR PROCESS 2";
                }
                else
                {
                    lblHeader.Text = "ADD NEW JOB WORK FOR PROCESS 3";
                }

                // The received-amount controls are only made visible here; when the amount is zero
                // or less they are left as they were.
                if (((ABM6_Invoice.BaseInvoice)ObjInvoice).ReceivedAmount> 0)
                
                 {
                     lblRcvd.Visible = true;
                     txtRcvdAmt.Visible = true;
                     txtRcvdAmt.Text =((ABM6_Invoice.BaseInvoice)ObjInvoice).ReceivedAmount.ToString();
                 }
                // This runs after FillSetChargesAndTotal, so txtTotal ends up showing the saved
                // bill amount.
                txtTotal.Text = ((ABM6_Invoice.BaseInvoice)ObjInvoice).BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #endregion
    }
}
