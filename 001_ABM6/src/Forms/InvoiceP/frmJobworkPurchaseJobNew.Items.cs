/*
 * Manages the item grid and header fields of a jobwork purchase form. It checks the item entry
 * boxes and writes them into dataGridView1 as a new or replaced row, loads a grid row back into
 * the boxes, fills header controls and the grid from a saved jobwork record or from a list of
 * challans, and resets controls and combo lists. The shared string fields SaveFlag ("New", "Edit",
 * "View") and Flag ("N" to add, "E" to change an existing row) choose the branch each method
 * takes, and the edit paths set Flag back to "N" once they finish. AddItem sends the entry to
 * SetAddItemNew or SetAddItemEdit, while FillItemGV writes its own column layout directly. Every
 * method catches its own exceptions, shows the message and writes it to the exception log through
 * Program.oGlobal.objLog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using ABM6_Item;
using ABM6_Account;
using System.Reflection;
using ABM6_Invoice;
using IxveRix;
using LorraTor;
using ABM6_Challan.Defination;
using ABM6_Challan;
using ABM_6.Forms.Order;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmJobworkPurchaseJobNew : Form
    {
        #region Add Item and Clear
        /// <summary>
        /// Overwrites an existing grid row in place from the entry boxes, with no row added, then
        /// refreshes txtP and txtTotal and returns the form to add mode. AddItem reaches it when
        /// Flag is "E".
        /// </summary>
        public void SetAddItemEdit()
        {
            try
            {
                // Index is the row being replaced, taken from the IntRow field set elsewhere;
                // count is kept so the last row can be read after the write.
                int Index = IntRow;
                int count =dataGridView1.Rows.Count;
                  //check blank feild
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

                //Check Pcs or Rate==0
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    // A zero or negative Pcs or Rate asks for confirmation, and No leaves the row
                    // untouched. Yes lets only a zero Rate through, because a zero Pcs is still
                    // stopped by the next check: Pcs 10 and Rate 0 pass with amount 0, while Pcs 0
                    // and Rate 50 stop.
                    DialogResult dr = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == DialogResult.No)
                    {
                        return;
                    }
                }

                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                {
                    MessageBox.Show("Pcs. Must be greater then zero");
                    return;
                }

                // Columns 0 to 9 take the serial, customer id, item group id and name, item id and
                // name, remarks, pieces, damaged pieces and faint values from the selectors and
                // boxes.
                dataGridView1[0, Index].Value = Index;
                dataGridView1[1, Index].Value = alstCustomer.SelId;
                dataGridView1[2, Index].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, Index].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, Index].Value = alstItem.SelId.ToString();
                dataGridView1[5, Index].Value = alstItem.SelText.ToString();
                dataGridView1[6, Index].Value = txtItemRemarks.Text.ToString();
                dataGridView1[7, Index].Value = txtPcs.Text.ToString();
                dataGridView1[8, Index].Value = txtDamagedPcs.Text.ToString();
                dataGridView1[9, Index].Value = txtFaint.Text.ToString();

                // Column 10 gets "I", the same marker Fill_TransactionINvoice writes on rows
                // loaded from challans.
                dataGridView1[10, Index].Value = "I";

                // Pieces go as doubles into columns 28 and 33 and the rate into 34; column 35 gets
                // pieces times rate as text, e.g. 12 pcs at 7.5 gives "90".
                dataGridView1[28, Index].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[31, Index].Value = "P";
                dataGridView1[33, Index].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[34, Index].Value = double.Parse(txtRate.Text);
                double abc = Convert.ToDouble(txtPcs.Text);
                double abc2 = Convert.ToDouble(txtRate.Text);
                double abc3 = abc * abc2;
                dataGridView1[35, Index].Value = abc3.ToString();            
                // The totals come from the last grid row (count - 1), not from the edited row. On
                // an empty grid the index is -1, and the resulting exception goes to the catch
                // below.
                txtP.Text = dataGridView1[28, count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, count - 1].Value.ToString();

                // Flag "N" together with the "&Add" caption puts the form back in add mode, so the
                // next AddItem call creates a row; the ampersand makes Alt+A the button's
                // shortcut.
                Flag = "N";
                btnAdd.Text = "&Add";

            }
            catch (Exception ex)
            {
                // Builds "Err ~ form ~ method() : message Source : source", shows it and writes it
                // to the exception log. Any grid cells already written before the exception stay
                // as they are.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Entry point for the Add button. It acts only when SaveFlag is "New" or "Edit" and then
        /// routes by Flag: "N" goes to SetAddItemNew and "E" to SetAddItemEdit. Any other Flag
        /// value, or a SaveFlag such as "View", does nothing.
        /// </summary>
        public void AddItem(long Id)
        {
            try
            {
                // An empty item shows a message and stops the method.
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item...");
                    return;
                }
                // The mode check comes after the empty-item check, so even in View mode an empty
                // item still shows the message.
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
        /// Empties the item entry boxes and the item selector and moves focus to the group combo,
        /// so the next entry starts there. The grid and the Flag field are left unchanged.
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
        /// <summary>
        /// Adds or replaces a grid row using a second column layout: 1 and 2 hold the group value
        /// and text from cmbGroup, 3 and 4 the item id and name, 5 and 6 the design id and name, 7
        /// pieces, 8 rate, 9 amount and 10 remarks. It branches first on SaveFlag and then on Flag.
        /// </summary>
        public void FillItemGV(long Id)
        {
            try
            {
                int Index = 0;
                int count;

                int existItem;
                if (SaveFlag == "New")
                {
                    //fill dgview 
                    if (alstItem.SelText == "")
                    {
                        // In New mode an empty item selection stops the method and returns focus
                        // to the item selector.
                        MessageBox.Show("Please Select Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstItem.Focus();
                        return;
                    }
                    if (Flag == "N")
                    {
                      
                        count = dataGridView1.Rows.Count;
                        Index = 0;

                        // Duplicate check: column 3 of each existing row is parsed as an int and
                        // compared with the selected item id, and a match stops the add. A cell
                        // that is not an integer throws, and the catch below handles it.
                        for (int i = 0; i < count; i++)
                        {
                            existItem = int.Parse(dataGridView1[3, i].Value.ToString());
                            if (existItem == alstItem.SelId)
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
                        // The new row's index equals the row count before adding. The limit lets a
                        // row in while the count is 22 or less and refuses at 23 or more, so with
                        // 22 rows Index 22 is allowed and with 23 it is not.
                        Index = dataGridView1.Rows.Count;
                        if (Index > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                            return;
                        }

                        dataGridView1.Rows.Add();
                        // Column 0 holds a one-based serial (Index + 1); the edit branches depend
                        // on this when they read column 0 and subtract 1.
                        dataGridView1[0, Index].Value = Index + 1;

                        // The cast expects cmbGroup to hold AmisysItem objects. With no selection
                        // objitem is null, and the Value access throws into the catch.
                        AmisysItem objitem = (AmisysItem)cmbGroup.SelectedItem;
                        dataGridView1[1, Index].Value = objitem.Value.ToString();
                        dataGridView1[2, Index].Value = objitem.Text.ToString();
                        dataGridView1[3, Index].Value = alstItem.SelId;
                        dataGridView1[4, Index].Value = alstItem.SelText;
                        dataGridView1[5, Index].Value = alstDesign.SelId;
                        dataGridView1[6, Index].Value = alstDesign.SelText;
                        dataGridView1[7, Index].Value = Convert.ToDouble(txtPcs.Text.ToString());
                        dataGridView1[8, Index].Value = Convert.ToDouble(txtRate.Text);
                        // The amount in column 9 is pieces times rate, e.g. 4 pcs at 250 gives
                        // 1000.
                        double pieces = Convert.ToDouble(txtPcs.Text);
                        double rates = Convert.ToDouble(txtRate.Text);
                        double amnt = pieces * rates;
                        dataGridView1[9, Index].Value = amnt;
                        dataGridView1[10, Index].Value = txtRemarks.Text;
                       
                    }
                    else if (Flag == "E")
                    {
                        
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }
                        // The target row is found from the current row's serial in column 0, minus
                        // 1; serial 3 points at row index 2.
                        Index = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        Index = Index - 1;
                        // The same 22 bound as in the add path is checked against the computed
                        // index.
                        if (Index > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                            return;
                        }
                        dataGridView1[0, Index].Value = Index + 1;
                        AmisysItem objitem = (AmisysItem)cmbGroup.SelectedItem;
                        dataGridView1[1, Index].Value = objitem.Value.ToString();
                        dataGridView1[2, Index].Value = objitem.Text.ToString();
                        dataGridView1[3, Index].Value = alstItem.SelId;
                        dataGridView1[4, Index].Value = alstItem.SelText;
                        dataGridView1[5, Index].Value = alstDesign.SelId;
                        dataGridView1[6, Index].Value = alstDesign.SelText;
                        dataGridView1[7, Index].Value = txtPcs.Text.ToString();
                        dataGridView1[8, Index].Value = Convert.ToDouble(txtRate.Text);
                        double pieces = Convert.ToDouble(txtPcs.Text);
                        double rates = Convert.ToDouble(txtRate.Text);
                        double amnt = pieces * rates;
                        dataGridView1[9, Index].Value = amnt;
                        dataGridView1[10, Index].Value = txtRemarks.Text;
                        // Flag goes back to "N" so the next call adds a row instead of editing.
                        Flag = "N";
                    }
                }
                // A separate if rather than else-if; the New branch does not change SaveFlag, so
                // at most one of the two branches runs.
                if (SaveFlag == "Edit")
                {
                    if (Flag == "N")
                    {

                        count = dataGridView1.Rows.Count;
                        Index = 0;

                        // Same duplicate scan on column 3 as in New mode, so one item id appears
                        // in the grid only once through this path.
                        for (int i = 0; i < count; i++)
                        {
                            existItem = int.Parse(dataGridView1[3, i].Value.ToString());
                            if (existItem == alstItem.SelId)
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

                        // Same row limit as in New mode: Index is the row count before Rows.Add,
                        // refused above 22.
                        Index = dataGridView1.Rows.Count;
                        if (Index > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                            return;
                        }

                        dataGridView1.Rows.Add();
                        dataGridView1[0, Index].Value = Index + 1;
                        AmisysItem objitem = (AmisysItem)cmbGroup.SelectedItem;
                        dataGridView1[1, Index].Value = objitem.Value.ToString();
                        dataGridView1[2, Index].Value = objitem.Text.ToString();
                        dataGridView1[3, Index].Value = alstItem.SelId;
                        dataGridView1[4, Index].Value = alstItem.SelText;
                        dataGridView1[5, Index].Value = alstDesign.SelId;
                        dataGridView1[6, Index].Value = alstDesign.SelText;
                        dataGridView1[7, Index].Value = txtPcs.Text.ToString();
                        dataGridView1[8, Index].Value = Convert.ToDouble(txtRate.Text);
                        double pieces = Convert.ToDouble(txtPcs.Text);
                        double rates = Convert.ToDouble(txtRate.Text);
                        double amnt = pieces * rates;
                        dataGridView1[9, Index].Value = amnt;

                    }
                    else if (Flag == "E")
                    {
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }
                        // Edit of an existing row in Edit mode: the row comes from the current
                        // row's serial minus 1, as in the New-mode edit branch.
                        Index = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        Index = Index - 1;
                        if (Index > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                            return;
                        }
                        dataGridView1[0, Index].Value = Index + 1;
                        AmisysItem objitem = (AmisysItem)cmbGroup.SelectedItem;
                        dataGridView1[1, Index].Value = objitem.Value.ToString();
                        dataGridView1[2, Index].Value = objitem.Text.ToString();
                        dataGridView1[3, Index].Value = alstItem.SelId;
                        dataGridView1[4, Index].Value = alstItem.SelText;
                        dataGridView1[5, Index].Value = alstDesign.SelId;
                        dataGridView1[6, Index].Value = alstDesign.SelText;
                        dataGridView1[7, Index].Value = txtPcs.Text.ToString();
                        dataGridView1[8, Index].Value = Convert.ToDouble(txtRate.Text);
                        double pieces = Convert.ToDouble(txtPcs.Text);
                        double rates = Convert.ToDouble(txtRate.Text);
                        double amnt = pieces * rates;
                        dataGridView1[9, Index].Value = amnt;
                        dataGridView1[10, Index].Value = txtRemarks.Text;
                        // Returns to add mode after the row is replaced.
                        Flag = "N";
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
        /// Loads the current grid row back into the entry boxes so it can be changed. In New mode
        /// it copies the design, pieces, rate and remarks from the row. In other modes it also
        /// reads the item by ItemId and the group by Id through Program.ObjItemDL and sets the item
        /// selector and the group combo text.
        /// </summary>
        public void Fill_Trandata(long Id, int ItemId, int GrpId, int DesginId)
        {
            try {
                if (SaveFlag == "New")
                {
                    ABM6_Challan.Defination.Challan objChallanSelItem = new ABM6_Challan.Defination.Challan();
                    ChallanTransaction objTranChallanSelItem = new ChallanTransaction();
                    ABM6_Item.Item item = new ABM6_Item.Item();
                    string Itmnm = alstItem.SelText;
                    string aa = cmbGroup.Text;                    
                    // Column 6 must hold an integer text for int.Parse; anything else throws
                    // FormatException, which the catch handles.
                    alstDesign.SelId = int.Parse(dataGridView1[6, dataGridView1.CurrentRow.Index].Value.ToString());
                    alstDesign.SelText = dataGridView1[7, dataGridView1.CurrentRow.Index].Value.ToString();
                    //fill pcs rate
                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtItemRemarks.Text = dataGridView1[21, dataGridView1.CurrentRow.Index].Value.ToString();
                }
                else
                {
                    PChallan objPChallanSelItem = new PChallan();
                    ChallanTransaction objTranChallanSelItem = new ChallanTransaction();
                    ABM6_Item.Item item = new ABM6_Item.Item();
                    // The item record supplies the selector's text and id, with the id narrowed to
                    // int by Convert.ToInt32.
                    item = Program.ObjItemDL.ReadItem(ItemId);
                    alstItem.SelText = item.Name__IM_ItemName;
                    alstItem.SelId = Convert.ToInt32(item.Id__IM_ItemId);

                    ItemGroup itmgrp = new ItemGroup();
                    // The group looked up with Id gives the name placed in cmbGroup.Text.
                    itmgrp = Program.ObjItemDL.ReadGrpItem(Id);
                    cmbGroup.Text = itmgrp.Name__IM_ItemName.ToString();
                    alstDesign.SelId = int.Parse(dataGridView1[6, dataGridView1.CurrentRow.Index].Value.ToString());
                    alstDesign.SelText = dataGridView1[7, dataGridView1.CurrentRow.Index].Value.ToString();
                    //fill pcs rate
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
        #region Function to Fill Controls for View, Edit and Delete
        //Function to Fill Controls for View, Edit and Delete
        public void Fill_ControlsForInvoice(ref List<ABM6_Challan.Defination.Challan> ObjChallan)
        {
            try
            {
                // Header fields come from the first challan in the list; an empty list makes
                // ObjChallan[0] throw into the catch. The list is passed by ref but is not
                // reassigned here.
                int noofchallan = ObjChallan.Count;
                string challanno = "";
                txtid.Text = ObjChallan[0].Id__IM_Id.ToString();
                alstCustomer.SelId = int.Parse(ObjChallan[0].CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjChallan[0].CustName.ToString();        
                txtPrefix.Text = ObjChallan[0].Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjChallan[0].InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjChallan[0].InvoiceNumber__IM_InvoiceNo.ToString();

                // Challan numbers from every entry are joined with commas and the trailing comma
                // is trimmed, e.g. 12, 15 and 20 become "12,15,20".
                for (int i = 0; i < noofchallan; i++)
                {
                    challanno = challanno + ObjChallan[i].ChallanNo__IM_ChallanNo.ToString() + ",";
                }
                txtChallanNo.Text = challanno.TrimEnd(',');
                txtLrNo.Text = ObjChallan[0].LRNo__IM_LRNo.ToString();
                dtpChallanDate.Value = ObjChallan[0].ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjChallan[0].LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(ObjChallan[0].AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjChallan[0].AgentName.ToString();      
                txtRemarks.Text = ObjChallan[0].Remarks1__IM_Remarks1;

                // The grid is filled before the totals are read, because txtP and txtTotal take
                // columns 28 and 35 of the last row.
                Fill_TransactionINvoice(ObjChallan);
                
                int counts=dataGridView1.Rows.Count;
                txtP.Text = dataGridView1[28, counts-1].Value.ToString();
                txtTotal.Text = dataGridView1[35, counts - 1].Value.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        //Function to fill the grid from the challan item details
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            try
            {
                // Builds the grid from the item details of every challan in the list. For each
                // detail it reads the item and then the item's group through Program.ObjItemDL, so
                // each row costs two lookups.
                int Grpitemcount;
                int Grpitem;
                int Tcount = ObjlstChallanTran.Count;
                ItemGroup itmgrp = new ItemGroup();
                ABM6_Item.Item itm = new ABM6_Item.Item();

                int RowNo = 0;
                // AddColumns clears the grid, so it runs once, before the first insert.
                AddColumns();
                // Row positions run on across the notes, so the items of a later note follow
                // those already added.
                for (int j = 0; j < Tcount; j++)
                {
                    for (int i = 0; i < ObjlstChallanTran[j].ItemDetail.Count; i++)
                     {
                        RowNo++;
                        // RowNo is raised before the insert, so the first item lands at index 1
                        // with serial 1 in column 0; this loop does not write row index 0.
                        dataGridView1.Rows.Insert(RowNo, 1);
                        dataGridView1[0, RowNo].Value = RowNo;
                        Grpitemcount = Convert.ToInt32(ObjlstChallanTran[j].ItemDetail[i].ItemId__IT_ItemId.ToString());
                        itm = Program.ObjItemDL.ReadItem(Grpitemcount);
                        // The group number comes from the item record, not from the challan
                        // detail, and the group name comes from a second lookup with that number.
                        Grpitem = Convert.ToInt32(itm.GroupNo__IM_GrpNo.ToString());
                        itmgrp = Program.ObjItemDL.ReadGrpItem(Grpitem);
                        // Column 1 gets the constant "1" on every loaded row, and column 10 gets
                        // the "I" marker.
                        dataGridView1[1, RowNo].Value = "1";
                        dataGridView1[2, RowNo].Value = Grpitem;
                        dataGridView1[3, RowNo].Value = itmgrp.Name__IM_ItemName;
                        dataGridView1[4, RowNo].Value = ObjlstChallanTran[j].ItemDetail[i].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, RowNo].Value = ObjlstChallanTran[j].ItemDetail[i].ItemName.ToString();
                        dataGridView1[10, RowNo].Value = "I";
                        dataGridView1[6, RowNo].Value = ObjlstChallanTran[j].ItemDetail[i].Desc1__IT_Desc1;
                        dataGridView1[7, RowNo].Value = ObjlstChallanTran[j].ItemDetail[i].Desc2__IT_Desc2;
                        // Stock and invoice quantities, pieces and metres are stored as doubles in
                        // columns 32, 33, 28 and 29, while rate and subtotal go as text into 34
                        // and 35.
                        dataGridView1[32, RowNo].Value = Convert.ToDouble(ObjlstChallanTran[j].ItemDetail[i].StockQty__IT_StockQty.ToString());
                        dataGridView1[33, RowNo].Value = Convert.ToDouble(ObjlstChallanTran[j].ItemDetail[i].InvQty__IT_InvQty.ToString());
                        dataGridView1[28, RowNo].Value = Convert.ToDouble(ObjlstChallanTran[j].ItemDetail[i].Pcs__IT_Pcs.ToString());
                        dataGridView1[29, RowNo].Value = Convert.ToDouble(ObjlstChallanTran[j].ItemDetail[i].Mtrs__IT_Mtrs.ToString());
                        dataGridView1[34, RowNo].Value = ObjlstChallanTran[j].ItemDetail[i].Rate__IT_Rate.ToString();
                        dataGridView1[35, RowNo].Value = ObjlstChallanTran[j].ItemDetail[i].SubTotal__IT_SubTotal.ToString();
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

        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                // Reads the jobwork record by Id into the shared ObjInvoice field and copies its
                // header values into the controls. It then selects the combos, fills the grid with
                // Fillgv and the charges with FillSetChargesAndTotal, and finally sets the view
                // state, the header caption, the received amount and the total.
                ObjInvoice = ObjPurchaseDL.Read_Jobwork(Id);
                txtid.Text = (Convert.ToInt64(ObjInvoice.Id__IM_Id)).ToString();

                alstCustomer.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjInvoice.CustName.ToString();
                alstSupp.SelId = ObjInvoice.SuppId__IM_SuppId;
                alstSupp.SelText = ObjInvoice.SuppName.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix;
                txtPurchaseInvNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo;
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtJobID.Text = ObjInvoice.ChallanId__IM_ChallanIds.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjInvoice.LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString(); 
                txtNoOfBale.Text = ObjInvoice.NoOFBale__IM_NoOfBale.ToString();
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();

                //cmbsales
                int j = 0;
                AmisysItem objCmb;
                // Scans every sales combo entry without breaking, so if several values match, the
                // last match sets the text.
                for (; j < cmbsales.Items.Count; j++)
                {
                    objCmb = new AmisysItem();
                    objCmb = (AmisysItem)cmbsales.Items[j];
                    if (objCmb.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        cmbsales.Text = objCmb.Text;
                    }
                }


                Suffix = ObjInvoice.Suffix__IM_Suffix.ToString();
                // Only the exact value "Cash" selects "Cash Purchase"; any other value, including
                // null or empty, shows "Credit Purchase".
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Purchase";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Purchase";
                }

                #region "Combobox"
                 // Sets cmbTDS.Text to each entry in turn, which selects that entry, and compares
                 // its Value with the record's OrderId; the loop stops at the first match. With no
                 // match the last entry stays selected, and OrderId 0 matches the "----"
                 // placeholder that fill_comboTDS adds first.
                 j = 0;
                for (; j < cmbTDS.Items.Count; j++)
                {
                    cmbTDS.Text = cmbTDS.Items[j].ToString();
                    if (ObjInvoice.OrderId__IM_OrderId.ToString() == ((AmisysItem)cmbTDS.SelectedItem).Value.ToString())
                    {
                        break;
                    }
                }
                #endregion


                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;

                Fillgv(Id);
                FillSetChargesAndTotal();

                // View mode disables the gbWork group box; any other mode enables it.
                if (SaveFlag == "View")
                {
                    gbWork.Enabled = false;
                }
                else
                {
                    gbWork.Enabled = true;
                }

                // Suffix "P1" and "P2" pick process 1 and 2 captions; any other suffix, including
                // empty, shows process 3.
                if (ObjInvoice.Suffix__IM_Suffix=="P1")
                {
                    lblHeader.Text="ADD NEW JOB WORK FOR PROCESS 1";
                }else if(ObjInvoice.Suffix__IM_Suffix=="P2")
                {
                    lblHeader.Text="ADD NEW JOB WORK FOR PROCESS 2";
                }else
                {
                    lblHeader.Text = "ADD NEW JOB WORK FOR PROCESS 3";
                }

                // The received amount controls are made visible only when the amount is above
                // zero; otherwise this method leaves their visibility unchanged.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }
                // Set after FillSetChargesAndTotal, so the saved bill amount is what txtTotal
                // shows, whatever those calls put there.
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch  (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
           
        }

       public void Clear_Controls()
        {
            try
            {
                // Resets the whole form: a generic clear first, then the named selectors and
                // boxes, then the combo lists are rebuilt. The refills come after the clear so the
                // combos end up with their default entries.
                AmiTheme.ClearFormControls(this);

                alstCustomer.Clear();
                // The agent selector is reset by zeroing its id and text directly rather than
                // through Clear.
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                alstSupp.Clear();
                txtChallanNo.Text = "";
                txtBaleNo.Text = "";
                txtRemarks.Text = "";
                txtTransport.Text = "";
                txtDeliveryAt.Text = "";
                txtLrNo.Text = "";
                txtPurchaseInvNo.Text = "";
                


                fill_comboSales();
                fill_comboTDS();
                Fill_ComboItemGrp();

                // Items are cleared before adding so repeated calls do not duplicate entries;
                // index 0, "Credit Purchase", becomes the default, the same choice
                // Fill_ControlsWithData makes for any non-Cash record.
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Purchase");
                cmbCashCredit.Items.Add("Cash Purchase");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                // The unit combo is rebuilt the same way with "PCS" as the default.
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
              
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
       public void fill_comboTDS()
       {
           try
           {
               // Fills the TDS combo with the accounts of the group number held in
               // Program.oGlobal.GrpTdsGroup. A "----" placeholder with value 0 goes first, then
               // one entry per account with its name, id and first contact person.
               cmbTDS.Items.Clear();
               string lType = "0";

               lType = Program.oGlobal.GrpTdsGroup.ToString();
           
               List<ABM6_Account.Account> ObjAccountlst = new List<ABM6_Account.Account>();

               // The three empty strings are passed as the remaining filter arguments of
               // ReadAllAccountByGroupNo.
               ObjAccountlst = Program.ObjAccountDL.ReadAllAccountByGroupNo(lType.ToString(), "", "", "");
               cmbTDS.Items.Add(new AmisysItem("----", 0, "0", 0));
               // The text is set to the placeholder only when accounts were found; with none, the
               // combo holds just the placeholder and its text is not set here.
               if (ObjAccountlst.Count > 0)
               {
                   for (int i = 0; i < ObjAccountlst.Count; i++)
                   {
                       cmbTDS.Items.Add(new AmisysItem(ObjAccountlst[i].Name__AM_AccName.ToString(), ObjAccountlst[i].Id__AM_AccId, ObjAccountlst[i].AccDetails.ContactPerson1__AD_CtPerson1, 0));

                   }
                   cmbTDS.Text = cmbTDS.Items[0].ToString();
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
    }
}
