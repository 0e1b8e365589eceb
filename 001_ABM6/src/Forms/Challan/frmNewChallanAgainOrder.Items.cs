/*
 * Moves challan item lines between the entry boxes and dataGridView1, and loads either one saved
 * challan or a list of challans into the form's header fields and grid. btnAdd_Click checks that
 * an item is picked and calls AddItem. AddItem uses the SaveFlag ("New"/"Edit") and Flag ("N"/"E")
 * fields to choose SetAddItemNew or SetAddItemEdit, and btnAdd_Click then empties the boxes with
 * Clear_GridTextBoxes. Fill_Trandata copies the current grid row back into the boxes, and with
 * Flag at "E" SetAddItemEdit writes the boxes into the row at IntRow and sets Flag back to "N".
 * FillItemGV is a separate adder that writes columns 0 to 10, while SetAddItemEdit and
 * Fill_TransactionINvoice use a wider layout that reaches column 35. Nearly every method ends in a
 * catch that shows the error text and writes it to the exception log, so bad input stops the
 * method without reaching the caller.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using System.Reflection;
using System.Collections.Generic;

using Weldano;
using ABM6_Challan;
using ABM6_Challan.Defination;
using ABM6_Challan.DataLayer;
using ABM6_Item;

using MySql.Data.MySqlClient;
using SyncModels;




#endregion



namespace ABM_6.Forms.Challan
{
    public partial class frmNewChallanAgainOrder : Form
    {
        #region Control Variable


        #endregion Control Variable


        #region User Define Method

        #region SetAddItem_Flag

        /// <summary>
        /// Writes the entry boxes over the existing grid row at IntRow instead of adding a row. It
        /// uses the wide column layout that Fill_Trandata reads back: design in column 7, pcs in
        /// 28, rate in 34 and remarks in 21. IntRow must point at a row that already exists, or the
        /// first cell write throws into the catch.
        /// </summary>
        public void SetAddItemEdit()
        {
            try
            {
                int intRow = IntRow;

                int intItemRow = dataGridView1.Rows.Count;


                // Validate If Zero
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult result = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result != DialogResult.No)
                    {

                    }
                    else
                        return;
                }


                // Only a zero rate gets past the question above, because pcs must still be above
                // zero. For example, pcs 5 and rate 0 with Yes saves the row with a subtotal of 0,
                // while pcs 0 and rate 40 with Yes is rejected here.
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                {
                    MessageBox.Show("Pcs. Must be greater then zero");
                    return;
                }

                // The serial is the row index itself, so row 3 gets serial 3, which matches how
                // Fill_TransactionINvoice numbers loaded lines.
                dataGridView1[0, intRow].Value = intRow;

                //CustomerId__BT_GrpId
                dataGridView1[1, intRow].Value = alstCustomer.SelId;
                // The cast expects cmbGroup to hold AmisysItem entries. With nothing selected, the
                // Value read below throws into the catch.
                AmisysItem oWeldanoItem = (AmisysItem)cmbGroup.SelectedItem;
                dataGridView1[2, intRow].Value = oWeldanoItem.Value.ToString();
                dataGridView1[3, intRow].Value = oWeldanoItem.Text.ToString();
                //Set ItemId
                dataGridView1[4, intRow].Value = alstItem.SelId.ToString();
                //Set ItemName
                dataGridView1[5, intRow].Value = alstItem.SelText.ToString();

                //Set Desc1
                dataGridView1[7, intRow].Value = txtDesign.Text;

                //Set Item Remarks
                dataGridView1[21, intRow].Value = txtItemRemarks.Text;

                // Transport Bale No
                dataGridView1[23, intRow].Value = txtTrnasBaleNo.Text;


                // The same "I" marker that Fill_TransactionINvoice writes into column 10 for
                // loaded lines.
                dataGridView1[10, intRow].Value = "I";

                // The cut value goes into both column 26 and column 29, and pcs into both 28 and
                // 33. A non-numeric cut makes double.Parse throw after the columns above are
                // already written, which leaves the row partly updated.
                dataGridView1[26, intRow].Value = double.Parse(txtCut.Text.ToString());
                dataGridView1[28, intRow].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[29, intRow].Value = double.Parse(txtCut.Text.ToString());

                //Set Unit
                dataGridView1[31, intRow].Value = "P";

                // & InvQty 
                dataGridView1[33, intRow].Value = double.Parse(txtPcs.Text.ToString());

                //  Set Rate
                dataGridView1[34, intRow].Value = double.Parse(txtRate.Text);



                // SubTotal
                double douUnit = Convert.ToDouble(txtPcs.Text);
                // Example: pcs 12 and rate 45.5 give a subtotal of 546 in column 35.
                double douRate = Convert.ToDouble(txtRate.Text);
                double douSubTot = douUnit * douRate;
                dataGridView1[35, intRow].Value = douSubTot;
                dataGridView1[21, intRow].Value = txtItemRemarks.Text;
                // Setting Flag back to "N" ends edit mode, so the next Add builds a new line.
                // "&Add" restores the button caption, with Alt+A as its keyboard mnemonic.
                Flag = "N";
                btnAdd.Text = "&Add";
            }
            catch (Exception ex)
            {
                // Builds "Err ~ form ~ method() : message Source : source", shows it, and writes
                // the same text to the exception log. The other methods here end with the same
                // pattern.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion

        /// <summary>
        /// Picks the line routine from SaveFlag and Flag: SetAddItemNew for Flag "N" and
        /// SetAddItemEdit for Flag "E". Any other SaveFlag or Flag value falls through and leaves
        /// the grid unchanged.
        /// </summary>
        public void AddItem(Int64 Id)
        {

            try
            {
                if(alstItem.SelText=="")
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

       
        
        
        

        /// <summary>
        /// Handles the Add button. In both New and Edit mode an item must be picked first, or the
        /// picker gets focus and nothing changes. Any other SaveFlag value does nothing.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                if (SaveFlag == "New")
                {

                    if (alstItem.SelText == "")
                    {
                        MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstItem.Focus();
                        return;
                    }

                    // AddItem gets 0 as its id in New mode. The boxes are cleared once AddItem
                    // returns, whether or not a line was written, because the line routines report
                    // a rejection only by message.
                    AddItem(0);
                    Clear_GridTextBoxes();
                }

                else if (SaveFlag == "Edit")
                {
                    if (alstItem.SelText == "")
                    {
                        MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstItem.Focus();
                        return;
                    }

                    // txtid holds the loaded challan's id, which Fill_ControlsWithData writes
                    // there, and that value becomes ItemId and is passed to AddItem. An empty
                    // txtid makes Convert.ToInt64 throw before anything is added or cleared.
                    ItemId = Convert.ToInt64(txtid.Text);
                    AmisysItem oWeldanoItemMaster = alstItem.SelectedItem;
                    string name = oWeldanoItemMaster.Text;
                    long id = oWeldanoItemMaster.Value;

                    AddItem(ItemId);
                    Clear_GridTextBoxes();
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
        /// Empties the line entry boxes and the item picker after each Add, then focuses the group
        /// box so the next line starts there. txtCut is not cleared, so the last cut value carries
        /// over to the next line.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                txtPcs.Text = "";
                alstItem.Clear();


                //Supplier Bale No Clear
                txtTrnasBaleNo.Text = "";
                txtRate.Text = "";
                txtItemRemarks.Text = "";

                cmbGroup.Focus();

                txtDesign.Text = "";
            }
            catch(Exception ex) {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Adds or rewrites a line using columns 0 to 10: group id and name in 1 and 2, item id and
        /// name in 3 and 4, design in 6, pcs in 7, rate in 8, subtotal in 9 and remarks in 10. Flag
        /// "N" appends a row and Flag "E" rewrites the current one.
        /// </summary>
        public void FillItemGV(Int64 Id)
        {

            try
            {
                int RowIndex = 0;

                if (SaveFlag == "New")
                {// Start
                    if (alstItem.SelText == "")
                    {
                        MessageBox.Show("Please Select Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstItem.Focus();
                        return;
                    }

                    if (Flag == "N")
                    {

                        int RowCount = dataGridView1.Rows.Count;
                        AmisysItem oWeldanoItem = alstItem.SelectedItem;
                        RowIndex = 0;
                        // Compares the picked item's value with column 3 of every row and rejects
                        // a repeat. For example, a picked value of 105 and a row holding "105"
                        // stops here. A row whose column 3 is empty or not an int makes int.Parse
                        // throw into the catch.
                        for (RowIndex = 0; RowIndex < RowCount; RowIndex++)
                        {
                            int ItemCode = int.Parse(dataGridView1[3, RowIndex].Value.ToString());
                            if (ItemCode == oWeldanoItem.Value)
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

                        // The new row's index is the current row count, and adding is allowed only
                        // while that count is 22 or less. With 22 rows the new line gets index 22
                        // and serial 23; with 23 rows it is refused.
                        RowIndex = dataGridView1.Rows.Count;
                        if (RowIndex > 22) //Rows Limit
                        {
                            MessageBox.Show("Record Can Not Be Added");
                            return;
                        }
                        else
                        {
                            dataGridView1.Rows.Add();
                            // Serials here start at one (index + 1), and the Flag "E" branch below
                            // depends on that when it turns a serial back into a row index.
                            dataGridView1[0, RowIndex].Value = RowIndex + 1;

                            AmisysItem oWeldanoItemGrp = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, RowIndex].Value = oWeldanoItemGrp.Value.ToString();
                            dataGridView1[2, RowIndex].Value = oWeldanoItemGrp.Text.ToString();

                            oWeldanoItem = alstItem.SelectedItem;
                            //Set ItemId
                            dataGridView1[3, RowIndex].Value = oWeldanoItem.Value.ToString();
                            //Set ItemName
                            dataGridView1[4, RowIndex].Value = oWeldanoItem.Text.ToString();

                            //Set Desc1
                            dataGridView1[6, RowIndex].Value = txtDesign.Text;



                            dataGridView1[7, RowIndex].Value = Convert.ToDouble(txtPcs.Text.ToString());


                            // Set Rate
                            dataGridView1[8, RowIndex].Value = Convert.ToDouble(txtRate.Text);


                            double douUnit = Convert.ToDouble(txtPcs.Text);
                            double douRate = Convert.ToDouble(txtRate.Text);
                            double douSubTot = douUnit * douRate;

                            dataGridView1[9, RowIndex].Value = douSubTot;

                            dataGridView1[10, RowIndex].Value = txtItemRemarks.Text;
                        }
                    }
                    else if (Flag == "E")
                    {

                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }


                        // Finds the row to rewrite by taking the current row's serial minus one,
                        // so serial 4 means row 3. The limit test below then refuses only serials
                        // above 23.
                        RowIndex = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        RowIndex = RowIndex - 1;
                        if (RowIndex > 22) //Rows Limit
                        {
                            MessageBox.Show("Record Can Not Be Added");
                            return;
                        }
                        else
                        {
                            dataGridView1[0, RowIndex].Value = RowIndex + 1;

                            AmisysItem oWeldanoItemGrp = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, RowIndex].Value = oWeldanoItemGrp.Value.ToString();
                            dataGridView1[2, RowIndex].Value = oWeldanoItemGrp.Text.ToString();

                            AmisysItem oWeldanoItem = alstItem.SelectedItem;
                            //Set ItemId
                            dataGridView1[3, RowIndex].Value = oWeldanoItem.Value.ToString();
                            //Set ItemName
                            dataGridView1[4, RowIndex].Value = oWeldanoItem.Text.ToString();

                            //Set Desc1
                            dataGridView1[6, RowIndex].Value = txtDesign.Text;


                            dataGridView1[7, RowIndex].Value = txtPcs.Text.ToString();


                            // Set Rate
                            dataGridView1[8, RowIndex].Value = Convert.ToDouble(txtRate.Text);


                            double douUnit = Convert.ToDouble(txtPcs.Text);
                            double douRate = Convert.ToDouble(txtRate.Text);
                            double douSubTot = douUnit * douRate;
                            dataGridView1[9, RowIndex].Value = douSubTot;

                            dataGridView1[10, RowIndex].Value = txtItemRemarks.Text;
                            // Editing is finished, so later adds append again.
                            Flag = "N";

                        }
                    }

                }// End
                // Edit mode repeats the New-mode steps, except that it does not first check that
                // an item is picked. Its Flag "E" branch also takes the item from alstItem.SelId
                // and SelText instead of SelectedItem.
                if (SaveFlag == "Edit")
                {
                    if (Flag == "N")
                    {

                        int RowCount = dataGridView1.Rows.Count;
                        AmisysItem oWeldanoItem = alstItem.SelectedItem;
                        RowIndex = 0;
                        for (RowIndex = 0; RowIndex < RowCount; RowIndex++)
                        {
                            int ItemCode = int.Parse(dataGridView1[3, RowIndex].Value.ToString());
                            if (ItemCode == oWeldanoItem.Value)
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

                        // The same row-count limit as in New mode: at most 22 rows before the add.
                        RowIndex = dataGridView1.Rows.Count;
                        if (RowIndex > 22) //Rows Limit
                        {
                            MessageBox.Show("Record Can Not Be Added");
                            return;
                        }
                        else
                        {
                            dataGridView1.Rows.Add();
                            dataGridView1[0, RowIndex].Value = RowIndex + 1;

                            AmisysItem oWeldanoItemGrp = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, RowIndex].Value = oWeldanoItemGrp.Value.ToString();
                            dataGridView1[2, RowIndex].Value = oWeldanoItemGrp.Text.ToString();

                            oWeldanoItem = alstItem.SelectedItem;
                            //Set ItemId
                            dataGridView1[3, RowIndex].Value = oWeldanoItem.Value.ToString();
                            //Set ItemName
                            dataGridView1[4, RowIndex].Value = oWeldanoItem.Text.ToString();

                            //Set Desc1
                            dataGridView1[6, RowIndex].Value = txtDesign.Text;



                            dataGridView1[7, RowIndex].Value = txtPcs.Text.ToString();


                            // Set Rate
                            dataGridView1[8, RowIndex].Value = Convert.ToDouble(txtRate.Text);


                            double douUnit = Convert.ToDouble(txtPcs.Text);
                            double douRate = Convert.ToDouble(txtRate.Text);
                            double douSubTot = douUnit * douRate;

                            dataGridView1[9, RowIndex].Value = douSubTot;
                        }
                    }
                    else if (Flag == "E")
                    {

                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }

                        // The same serial-to-index step as in New mode, so serial 1 maps to row 0.
                        RowIndex = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        RowIndex = RowIndex - 1;

                        if (RowIndex > 22) //Rows Limit
                        {
                            MessageBox.Show("Record Can Not Be Added");
                            return;
                        }
                        else
                        {
                            dataGridView1[0, RowIndex].Value = RowIndex + 1;

                            AmisysItem oWeldanoItemGrp = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, RowIndex].Value = oWeldanoItemGrp.Value.ToString();
                            dataGridView1[2, RowIndex].Value = oWeldanoItemGrp.Text.ToString();
                            //Set ItemId
                            dataGridView1[3, RowIndex].Value = alstItem.SelId;
                            //Set ItemName
                            dataGridView1[4, RowIndex].Value = alstItem.SelText;

                            //Set Desc1
                            dataGridView1[6, RowIndex].Value = txtDesign.Text;



                            dataGridView1[7, RowIndex].Value = txtPcs.Text.ToString();


                            // Set Rate
                            dataGridView1[8, RowIndex].Value = Convert.ToDouble(txtRate.Text);

                            double douUnit = Convert.ToDouble(txtPcs.Text);
                            double douRate = Convert.ToDouble(txtRate.Text);
                            double douSubTot = douUnit * douRate;
                            dataGridView1[9, RowIndex].Value = douSubTot;

                            dataGridView1[10, RowIndex].Value = txtItemRemarks.Text;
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
        /// Copies the current grid row back into the entry boxes for editing. For anything other
        /// than New, the item and group are first reloaded from the item data layer, the item by
        /// ItemId and the group by GrpId. Id and DesginId are not read.
        /// </summary>
        public void Fill_Trandata(Int64 Id, int ItemId, int GrpId, int DesginId)
        {
            try
            {
                if (SaveFlag == "New")
                {
                    ABM6_Challan.Defination.Challan ObjChallan = new ABM6_Challan.Defination.Challan();
                    ChallanTransaction ObjChallantransaction = new ChallanTransaction();
                    ABM6_Item.Item ObjItem = new ABM6_Item.Item();

                    string itmtext = alstItem.SelText;
                    string Grptext = cmbGroup.Text;

                    // Reads the columns SetAddItemEdit writes (design 7, pcs 28, rate 34, remarks
                    // 21), so a row goes into the boxes and back in the same places. With no
                    // current row, CurrentRow is null and the read throws into the catch.
                    txtDesign.Text = dataGridView1[7, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtItemRemarks.Text = dataGridView1[21, dataGridView1.CurrentRow.Index].Value.ToString();
                }
                else
                {
                    ABM6_Challan.Defination.PChallan ObjChalantran = new ABM6_Challan.Defination.PChallan();
                    ChallanTransaction ObjChallantransaction = new ChallanTransaction();
                    ABM6_Item.Item ObjItem = new ABM6_Item.Item();

                    // Reloading puts the stored item name and id into alstItem and the group name
                    // into cmbGroup, so the boxes show the saved item even if the picker held a
                    // different one.
                    ObjItem = Program.ObjItemDL.ReadItem(ItemId);
                    alstItem.SelText = ObjItem.Name__IM_ItemName;
                    alstItem.SelId = Convert.ToInt32(ObjItem.Id__IM_ItemId);

                    ItemGroup ObjGrp = new ItemGroup();
                    ObjGrp = Program.ObjItemDL.ReadGrpItem(GrpId);
                    cmbGroup.Text = ObjGrp.Name__IM_ItemName.ToString();

                    // This branch does not copy remarks back, so txtItemRemarks keeps whatever
                    // text it already held.
                    txtDesign.Text = dataGridView1[7, dataGridView1.CurrentRow.Index].Value.ToString();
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
        /// Fills the header from the first challan in the list, then loads the lines of all of
        /// them. txtChallanNo lists every challan number, but customer, agent, dates, transport and
        /// remarks come from the first entry only.
        /// </summary>
        public void Fill_ControlsForInvoice(ref List<ABM6_Challan.Defination.Challan> ObjChallan)
        {
            // The count is read before the try block, so a null list throws to the caller instead
            // of being logged.
            int count = ObjChallan.Count;
            string Val = "";
            try
            {

                txtid.Text = (ObjChallan[0].Id__IM_Id).ToString();

                // Customer and agent ids go through int.Parse of their text. A value outside the
                // int range throws into the catch and leaves the later fields unset.
                alstCustomer.SelId = int.Parse(ObjChallan[0].CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = (ObjChallan[0].CustName).ToString();

                txtPrefix.Text = (ObjChallan[0].Prefix__IM_Prefix).ToString();
                txtInvNo.Text = (ObjChallan[0].InvNo__IM_InvNo).ToString();
                txtInvoiceNo.Text = (ObjChallan[0].InvoiceNumber__IM_InvoiceNo).ToString();
                //PChallanNo

                int i = 0;
                // Example: challan numbers 12 and 15 build "12,15,", which is shown as "12,15".
                for (i = 0; i < count; i++)
                {
                    Val = Val + (ObjChallan[i].ChallanNo__IM_ChallanNo).ToString() + ",";
                }


                // Val is built as "no1,no2,…," and is shown without its trailing comma. An
                // empty list never gets this far, because ObjChallan[0] above throws first.
                txtChallanNo.Text = Val.TrimEnd(',');
                txtLrNo.Text = (ObjChallan[0].LRNo__IM_LRNo).ToString();

                dtpChallanDate.Value = ObjChallan[0].ChallanDate__IM_ChallanDate;

                dtpLrDate.Value = ObjChallan[0].LRDate__IM_LRDate;

              
                alstAgent.SelId = int.Parse(ObjChallan[0].AgentId__IM_AgentId.ToString());
                alstAgent.SelText = (ObjChallan[0].AgentName).ToString();

                alstTrasport.SelText = (ObjChallan[0].TransportName__IM_Transport).ToString();
                alstDelivery.SelText = (ObjChallan[0].DeliveryAt__IM_DeliveryAt).ToString();



                txtRemarks.Text = ObjChallan[0].Remarks1__IM_Remarks1;
                txtTranRemarks.Text = ObjChallan[0].Remarks2__IM_Remarks2;


                // The lines load only after every header field is set, so a failure in the header
                // leaves the grid as it was.
                Fill_TransactionINvoice(ObjChallan);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads every challan's item lines into the grid. AddColumns clears the grid once, and each
        /// line goes in after the lines already loaded, from row 1 on. The serial in column 0 runs
        /// on through every challan.
        /// </summary>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            try
            {
                int Itemid;
                int grpid;
                ItemGroup oitmgrp = new ItemGroup();
                ABM6_Item.Item oitem = new ABM6_Item.Item();
                int count = ObjlstChallanTran.Count;
                int intGridRow = 0;
                AddColumns();

                // Example: two challans with 3 and 2 lines fill rows 1 to 5, with serials 1 to 5.
                for (int x = 0; x < count; x++)
                {
                    for (int i = 0; i < ObjlstChallanTran[x].ItemDetail.Count; i++)
                    {
                        // Row 0 is the hidden row: each line goes in after the lines already
                        // loaded, and its serial is its row number.
                        intGridRow++;
                        // Inserting at index n needs at least n rows already in the grid, so the
                        // first insert at index 1 depends on row 0 being present after AddColumns.
                        dataGridView1.Rows.Insert(intGridRow, 1);
                        dataGridView1[0, intGridRow].Value = intGridRow;
                        // Each line costs two data-layer reads: the item by its id, then its group
                        // by the item's group number. An id outside the int range makes
                        // Convert.ToInt32 throw, which stops the load with the earlier lines
                        // already in the grid.
                        Itemid = Convert.ToInt32(ObjlstChallanTran[x].ItemDetail[i].ItemId__IT_ItemId.ToString());
                        oitem = Program.ObjItemDL.ReadItem(Itemid);
                        grpid = Convert.ToInt32(oitem.GroupNo__IM_GrpNo.ToString());
                        oitmgrp = Program.ObjItemDL.ReadGrpItem(grpid);



                        //Debits
                        dataGridView1[1, intGridRow].Value = "1";
                        //Group Id
                        dataGridView1[2, intGridRow].Value = grpid;
                        //Group Name
                        dataGridView1[3, intGridRow].Value = oitmgrp.Name__IM_ItemName;


                        // Item id and name go to columns 4 and 5 and the group to 2 and 3, the
                        // same places SetAddItemEdit writes them.
                        dataGridView1[4, intGridRow].Value = (ObjlstChallanTran[x].ItemDetail[i].ItemId__IT_ItemId).ToString();
                        dataGridView1[5, intGridRow].Value = (ObjlstChallanTran[x].ItemDetail[i].ItemName).ToString();

                        //Challan Trasact
                        dataGridView1[10, intGridRow].Value = "I";

                        // Desc1 goes to column 6 and Desc2 to column 7, and column 7 is the one
                        // Fill_Trandata copies into txtDesign.
                        dataGridView1[6, intGridRow].Value = (ObjlstChallanTran[x].ItemDetail[i].Desc1__IT_Desc1);
                        dataGridView1[7, intGridRow].Value = (ObjlstChallanTran[x].ItemDetail[i].Desc2__IT_Desc2);



                        //Getting StockQty and InvQty
                       dataGridView1[32, intGridRow].Value = Convert.ToDouble(ObjlstChallanTran[x].ItemDetail[i].StockQty__IT_StockQty.ToString());

                       // Column 33 takes InvQty here, while SetAddItemEdit fills the same column
                       // from pcs.
                       dataGridView1[33, intGridRow].Value = Convert.ToDouble(ObjlstChallanTran[x].ItemDetail[i].InvQty__IT_InvQty.ToString());

                        //Pcs
                        dataGridView1[28, intGridRow].Value = Convert.ToDouble(ObjlstChallanTran[x].ItemDetail[i].Pcs__IT_Pcs.ToString());

                        //Mtrs
                        dataGridView1[29, intGridRow].Value = Convert.ToDouble(ObjlstChallanTran[x].ItemDetail[i].Mtrs__IT_Mtrs.ToString());

                        // The unit label goes to column 31; column 29 holds the metre count.
                        dataGridView1[31, intGridRow].Value = "Mtrs.";

                            //Rate
                        dataGridView1[34, intGridRow].Value = (ObjlstChallanTran[x].ItemDetail[i].Rate__IT_Rate).ToString();

                            //Amount
                        dataGridView1[35, intGridRow].Value = (ObjlstChallanTran[x].ItemDetail[i].SubTotal__IT_SubTotal).ToString();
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

        #region Fetch Data

        /// <summary>
        /// Loads one saved challan by Id and fills the header, grid, charges and total from it.
        /// blnGridChanged is set to true only when every step succeeds; a failure leaves it, and
        /// every field after the failing step, as they were.
        /// </summary>
        public void Fill_ControlsWithData(Int64 Id)
        {
            try
            {
                  // The loaded record stays in the ObjChallan field after this method returns and
                  // is passed on to Fillgv below.
                  ObjChallan = ObjChallanDL.Read_Challan_271120(Id);


                // txtid gets the record id, which btnAdd_Click reads in Edit mode.
                txtid.Text = Convert.ToInt64(ObjChallan.Id__IM_Id).ToString();

                alstCustomer.SelId = int.Parse(ObjChallan.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = (ObjChallan.CustName).ToString();

                dtpDate.Value = ObjChallan.Date__IM_Date;

                SelectedOrderId = ObjChallan.OrderId__IM_OrderId;

                txtOrderNo.Text = (ObjChallan.OrderNo__IM_OrderNo).ToString();

                int i = 0;
                // Checks every sales entry against the stored account id without stopping at a
                // match, so the last match wins. If nothing matches, cmbSales keeps its current
                // text.
                for (i = 0; i < cmbSales.Items.Count; i++)
                {
                    AmisysItem objAmiMaster = new AmisysItem();
                    objAmiMaster = (AmisysItem)cmbSales.Items[i];
                    if (objAmiMaster.Value == ObjChallan.SalesAccId__IM_SalesAccId)
                    {
                        cmbSales.Text = objAmiMaster.Text;
                    }
                }


                txtSuffix.Text = (ObjChallan.Suffix__IM_Suffix).ToString();

                // Only the exact text "Cash" shows "Cash Sale". Any other value, including null or
                // a different letter case, shows "Credit Sale".
                if (ObjChallan.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Sale";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Sale";
                }
                txtPrefix.Text = (ObjChallan.Prefix__IM_Prefix).ToString();
                txtInvNo.Text = (ObjChallan.InvNo__IM_InvNo).ToString();
                txtInvoiceNo.Text = (ObjChallan.InvoiceNumber__IM_InvoiceNo).ToString();

                txtChallanNo.Text =(ObjChallan.ChallanNo__IM_ChallanNo.ToString());
                txtLrNo.Text = (ObjChallan.LRNo__IM_LRNo).ToString();
                txtBaleNo.Text = (ObjChallan.BaleNo__IM_BaleNo).ToString();
                txtNoOfBales.Text = (ObjChallan.NoOFBale__IM_NoOfBale).ToString();

                dtpChallanDate.Value = ObjChallan.ChallanDate__IM_ChallanDate;

                dtpLrDate.Value = ObjChallan.LRDate__IM_LRDate;

                alstAgent.SelId = int.Parse(ObjChallan.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = (ObjChallan.AgentName).ToString();

                alstHaste.SelId = ObjChallan.HasteId__IM_HasteId;
                alstHaste.SelText = ObjChallan.HasteName;

                // Transport and delivery go to both the picker and its text box, so each control
                // shows the stored text.
                alstTrasport.SelText = (ObjChallan.TransportName__IM_Transport).ToString();
                txtTransport.Text = (ObjChallan.TransportName__IM_Transport).ToString();
                alstDelivery.SelText = (ObjChallan.DeliveryAt__IM_DeliveryAt).ToString();
                txtDeliveryAt.Text = (ObjChallan.DeliveryAt__IM_DeliveryAt).ToString();


                txtRemarks.Text = ObjChallan.Remarks1__IM_Remarks1;
                txtTranRemarks.Text = ObjChallan.Remarks2__IM_Remarks2;


                // The grid lines are loaded before FillSetChargesAndTotal, so that step runs after
                // the lines are in place.
                Fillgv(Id, ObjChallan);




                FillSetChargesAndTotal();



                // Set last, so txtTotal shows the stored bill amount whatever the earlier steps
                // wrote there.
                txtTotal.Text = (ObjChallan.BillAmt__IM_BillAmt).ToString();


                blnGridChanged = true;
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
        /// Resets the header and entry controls for a new challan. The theme helper clears the form
        /// first, and the lines after it reset the pickers and set defaults.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                AmiTheme.ClearFormControls(this);
                alstCustomer.Clear();
                // The agent is reset by setting its id to 0 and its text to empty.
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                alstTrasport.Clear();
                alstDelivery.Clear();
                alstItem.Clear();
                txtChallanNo.Text = "";
                txtBaleNo.Text = "";
                txtRemarks.Text = "";
                txtTransport.Text = "";
                txtNoOfBales.Text = "";
                alstHaste.SelText = "";
                txtBaleNo.Text = "";
                txtNoOfBales.Text = "";
                // Picks the first payment type as the default. With an empty list, Items[0] throws
                // and the remaining defaults below are skipped.
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

                // The final number-of-bales default is "1", replacing the blanking done above.
                txtNoOfBales.Text = "1";
                txtCity.Text = "";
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
