/*
 * Moves purchase item lines between the entry controls and dataGridView1, and loads a saved
 * purchase or a set of challans into the form. AddItem is the entry point for adding a line: when
 * SaveFlag is "New" or "Edit" it calls SetAddItemNew while Flag is "N" and SetAddItemEdit while
 * Flag is "E". SetAddItemEdit overwrites grid row IntRow and sets Flag back to "N". Fill_Trandata
 * copies the current grid row back into the entry controls for editing, and Clear_GridTextBoxes
 * empties them and sets IntRow to -1. Fill_ControlsWithData reads a saved purchase by Id, while
 * Fill_ControlsForInvoice takes a list of challans; each fills the header controls first and then
 * the grid. Every method catches exceptions, shows a message built from the form name, method
 * name, exception message and source, and writes the same text to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using Microsoft.Office.Interop.Excel;
using System.Reflection;
using System.Data.SqlClient;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;
using CrystalDecisions.Shared;
using ObbeNix;
using MySql.Data.MySqlClient;
using Weldano;
using ABM6_Account.Defination;
using ABM6_Account.DataLayer;
using ABM6_Account;
using ABM6_Item;
using IxveRix;
using IxveRix.Defination;
using IxveRix.DataLayer;
using LorraTor;

using ABM6_Reports;
using ABM6_Reports.Defination;
using ABM6_Reports.DataLayer;
using ABM6_Reference;
using ABM6_Item.DataLayer;
using ABM6_Item.Defination;
using ExpandableGridView;
using SyncModels;

using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;




using ABM6_Utilites;

using ABM6_Challan.Defination;
using ABM6_Challan.DataLayer;
using ABM6_Challan;



namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseNewVAT : Form
    {
        #region To Add Items To Grid
        /// <summary>
        /// Writes the entry controls into the existing grid row IntRow and computes the line
        /// amount. It then copies txtP and txtTotal from the last grid row, sets Flag back to "N"
        /// and relabels the button "&amp;Add". It returns without touching the grid if the user
        /// declines a zero quantity or if Pcs is not positive.
        /// </summary>
        public void SetAddItemEdit()
        {
            try
            {
                // IntRow is the row being edited. intRow is the row count, used below only to
                // address the last grid row (Rows.Count - 1).
                int intRowMain = IntRow;
                int intRow = dataGridView1.Rows.Count;

                if (txtPcs.Text.ToString().Equals("")) { txtPcs.Text = "0"; }
                if (txtMeterQty.Text.Equals("")) { txtMeterQty.Text = "0"; }
                if (txtRate.Text.Equals("")) { txtRate.Text = "0"; }

                // ToUpper makes this check case-insensitive. Later branches compare exactly with
                // "PCS", so there any text other than "PCS" is handled as meters. In meters mode a
                // zero meter quantity or zero rate prompts; in pieces mode a zero Pcs or zero rate
                // prompts.
                if (cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                {
                    if (Convert.ToDouble(txtMeterQty.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                    {
                        DialogResult Diag_Result = MessageBox.Show("Do You want to allow Zero Meters ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        // Answering No abandons the edit: Flag becomes "N", so the next AddItem
                        // call takes the new-line path, and the grid row keeps its old values.
                        if (Diag_Result == DialogResult.No)
                        {
                            Flag = "N";
                            return;
                        }
                    }
                }
                else
                {
                    if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                    {
                        DialogResult Diag_Result = MessageBox.Show("Do You want to allow Zero Pcs ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (Diag_Result == DialogResult.No)
                        {
                            Flag = "N";
                            return;
                        }
                    }
                }

                // Applies in both units even after the user answered Yes above. Example: MTRS with
                // Pcs 0, meters 10 and rate 40 raises no prompt, but is rejected here. Flag stays
                // "E" on this path, so the user can correct Pcs and add again.
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                {
                    MessageBox.Show("Pcs. Must be greater then zero");
                    return;
                }

                // Column layout used here: 0 row index, 1 customer id, 2/3 group id/name, 4/5 item
                // id/name, 6/7 design id/text, 10 "I", 11 colour, 23 bale no, 24 item remarks, 28
                // pcs, 29 meters, 31 unit code, 32 quantity in the chosen unit, 33 pcs, 34 rate,
                // 35 amount. Fill_Trandata reads columns 6, 7, 23, 24, 28 and 34 back from this
                // layout.
                dataGridView1[2, intRowMain].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, intRowMain].Value = alstItem.SelGroup.ToString();
                // Column 0 receives the zero-based row index itself, not index + 1.
                dataGridView1[0, intRowMain].Value = intRowMain;

                dataGridView1[1, intRowMain].Value = alstCustomer.SelId;
                dataGridView1[4, intRowMain].Value = alstItem.SelId.ToString();
                dataGridView1[5, intRowMain].Value = alstItem.SelText.ToString();

                dataGridView1[6, intRowMain].Value = alstDesign.SelId;
                dataGridView1[7, intRowMain].Value = alstDesign.SelText;

                dataGridView1[10, intRowMain].Value = "I";

                dataGridView1[11, intRowMain].Value = txtColour.Text;
                dataGridView1[23, intRowMain].Value = txtTrnasBaleNo.Text.ToString();
                dataGridView1[24, intRowMain].Value = txtItemRemarks.Text.ToString();

                dataGridView1[28, intRowMain].Value = txtPcs.Text.ToString();
                dataGridView1[29, intRowMain].Value = txtMeterQty.Text.ToString();

                // "P" only for the exact text "PCS"; "MTRS" or any other text gives "M".
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, intRowMain].Value = "P";
                }
                else
                {
                    dataGridView1[31, intRowMain].Value = "M";
                }


                // Column 32 carries the billable quantity in whichever unit is selected, so later
                // code can read one column regardless of unit.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[32, intRowMain].Value = txtPcs.Text.ToString();
                }
                else
                {
                    dataGridView1[32, intRowMain].Value = txtMeterQty.Text.ToString();
                }

                // Column 33 holds Pcs whatever the unit. Column 29 is written again with the same
                // meter value as above.
                dataGridView1[33, intRowMain].Value = txtPcs.Text.ToString();
                dataGridView1[29, intRowMain].Value = txtMeterQty.Text.ToString();

                dataGridView1[34, intRowMain].Value = txtRate.Text.ToString();

                // The amount is the quantity in the selected unit times the rate, stored as a
                // string in column 35. Example: PCS 12 at rate 50 gives "600"; MTRS 25.5 at rate
                // 40 gives "1020". Qty starts at 0, so a blank meter box would give an amount of
                // 0.
                double Qty = 0;
                double Rate;
                double Amt;



                if (cmbPCSMtrs.Text == "PCS")
                {
                    Qty = Convert.ToDouble(txtPcs.Text);
                    Rate = Convert.ToDouble(txtRate.Text);
                    Amt = Qty * Rate;
                    dataGridView1[35, intRowMain].Value = Amt.ToString();
                }
                else
                {
                    if (txtMeterQty.Text != null && txtMeterQty.Text.ToString() != "")
                    {
                        Qty = Convert.ToDouble(txtMeterQty.Text);
                    }
                    Rate = Convert.ToDouble(txtRate.Text);
                    Amt = Qty * Rate;
                    dataGridView1[35, intRowMain].Value = Amt.ToString();
                }


                // Reads the last grid row, not the edited one. If either cell is null, ToString
                // throws and the catch runs before Flag and the button text are reset below.
                txtP.Text = (dataGridView1[28, intRow - 1].Value).ToString();
                txtTotal.Text = (dataGridView1[35, intRow - 1].Value).ToString();

                // Returning Flag to "N" makes the next AddItem call add a new line instead of
                // overwriting this one.
                Flag = "N";
                btnAdd.Text = "&Add";
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()"  + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Entry point for the Add button. It needs an item in alstItem and acts only when SaveFlag
        /// is "New" or "Edit", so in "View" or any other mode nothing changes. A Flag value other
        /// than "N" or "E" also does nothing.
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
                // The non-short-circuit | evaluates both comparisons; for these bool operands the
                // result is the same as ||.
                if (SaveFlag == "New" | SaveFlag == "Edit")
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
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()"  + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Resets the line-entry controls for the next item and moves focus to the group combo.
        /// IntRow = -1 marks that no grid row is being edited.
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
                txtColour.Text = "";
                cmbGroup.Focus();

                // Clearing before adding keeps the list at exactly PCS and MTRS on repeated calls.
                // Index 1 then selects MTRS as the default unit.
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");

                cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();

                IntRow = -1;
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()"  + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Adds or replaces a grid row using a shorter column layout than SetAddItemEdit: 0
        /// one-based serial, 1/2 group value/text from cmbGroup, 3/4 item id/name, 5/6 design
        /// id/text, 7 pcs, 8 rate, 9 amount, 10 txtRemarks. The item-selected check runs only when
        /// SaveFlag is "New".
        /// </summary>
        public void FillItemGV(long Id)
        {
            try
            {
                int intRow; int intRow1;
                int intUID;

                if (SaveFlag == "New")
                {
                    if (alstItem.SelText == "")
                    {
                        MessageBox.Show("Please Select Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstItem.Focus();
                        return;
                    }

                    // For a new line, every row's column 3 is parsed as an int and compared with
                    // alstItem.SelId; a match aborts with a warning. A row whose column 3 is empty
                    // or not an integer makes int.Parse throw into the catch.
                    if (Flag == "N")
                    {
                        intRow = dataGridView1.Rows.Count;
                        intRow1 = 0;
                        while (intRow1 < intRow)
                        {
                            intUID = int.Parse(dataGridView1[3, intRow1].Value.ToString());
                            if (intUID == alstItem.SelId)
                            {
                                MessageBox.Show("Item Already Exist..", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            intRow1++;
                        }
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        // Adds only while the count is at most 22, so the grid holds at most 23
                        // rows. Example: count 22 adds row index 22 with serial 23; count 23 is
                        // refused.
                        intRow = dataGridView1.Rows.Count;
                        if (intRow > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1.Rows.Add();
                            // Rows.Add appends at index intRow (the old count), so the new row is
                            // addressed by that value; the serial in column 0 is one-based.
                            dataGridView1[0, intRow].Value = (intRow + 1);

                            // SelectedItem is cast to AmisysItem. With no group selected it is
                            // null, and reading Value throws into the catch.
                            var Item_group = (AmisysItem)cmbGroup.SelectedItem;

                            dataGridView1[1, intRow].Value = Item_group.Value.ToString();
                            dataGridView1[2, intRow].Value = Item_group.Text.ToString();
                            dataGridView1[3, intRow].Value = alstItem.SelId.ToString();
                            dataGridView1[4, intRow].Value = alstItem.SelText.ToString();
                            dataGridView1[5, intRow].Value = alstDesign.SelId;
                            dataGridView1[6, intRow].Value = alstDesign.SelText;
                            dataGridView1[7, intRow].Value = Convert.ToDouble(txtPcs.Text.ToString());
                            dataGridView1[8, intRow].Value = Convert.ToDouble(txtRate.Text);
                            double Qty = Convert.ToDouble(txtPcs.Text);
                            double Rate = Convert.ToDouble(txtRate.Text);
                            // Amount = pcs × rate, stored as a double. Example: 10 × 75.5 = 755.
                            double Amt = Qty * Rate;
                            dataGridView1[9, intRow].Value = Amt;
                            dataGridView1[10, intRow].Value = txtRemarks.Text;
                        }
                    }
                    else if (Flag == "E")
                    {
                        // The target row comes from the serial in column 0 of the current row
                        // minus one, e.g. serial 5 gives row index 4. This relies on column 0
                        // holding a one-based serial that matches the row position, and on
                        // CurrentRow being set.
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }
                        intRow = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        intRow -= 1;
                        // The same limit of 22 is checked against the row index.
                        if (intRow > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1[0, intRow].Value = (intRow + 1);
                            
                            var Item_group = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, intRow].Value = Item_group.Value.ToString();
                            dataGridView1[2, intRow].Value = Item_group.Text.ToString();
                            dataGridView1[3, intRow].Value = alstItem.SelId.ToString();
                            dataGridView1[4, intRow].Value = alstItem.SelText.ToString();
                            dataGridView1[5, intRow].Value = alstDesign.SelId;
                            dataGridView1[6, intRow].Value = alstDesign.SelText;
                            dataGridView1[7, intRow].Value = txtPcs.Text.ToString();
                            dataGridView1[8, intRow].Value = Convert.ToDouble(txtRate.Text);
                            double Qty = Convert.ToDouble(txtPcs.Text);
                            double Rate = Convert.ToDouble(txtRate.Text);
                            double Amt = Qty * Rate;
                            dataGridView1[9, intRow].Value = Amt;
                            dataGridView1[10, intRow].Value = txtRemarks.Text;
                            // Flag goes back to "N" only after the row is replaced; on an early
                            // return it stays "E".
                            Flag = "N";
                        }
                    }
                }
                // Edit-mode counterpart of the block above, with the same steps. It has no
                // item-selected check, and rows appended here get no remarks in column 10.
                if (SaveFlag == "Edit")
                {
                    if (Flag == "N")
                    {
                        intRow = dataGridView1.Rows.Count;
                        intRow1 = 0;
                        while (intRow1 < intRow)
                        {
                            intUID = int.Parse(dataGridView1[3, intRow1].Value.ToString());
                            if (intUID == alstItem.SelId)
                            {
                                MessageBox.Show("Item Already Exist..");
                                return;
                            }
                            intRow1++;
                        }
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs Must be greater then zero");
                            return;
                        }
                        intRow = dataGridView1.Rows.Count;
                        if (intRow > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1.Rows.Add();
                            dataGridView1[0, intRow].Value = (intRow + 1);
                            var Item_group = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, intRow].Value = Item_group.Value.ToString();
                            dataGridView1[2, intRow].Value = Item_group.Text.ToString();
                            dataGridView1[3, intRow].Value = alstItem.SelId.ToString();
                            dataGridView1[4, intRow].Value = alstItem.SelText.ToString();
                            dataGridView1[5, intRow].Value = alstDesign.SelId;
                            dataGridView1[6, intRow].Value = alstDesign.SelText;
                            dataGridView1[7, intRow].Value = txtPcs.Text.ToString();
                            dataGridView1[8, intRow].Value = Convert.ToDouble(txtRate.Text);
                            double Qty = Convert.ToDouble(txtPcs.Text);
                            double Rate = Convert.ToDouble(txtRate.Text);
                            double Amt = Qty * Rate;
                            dataGridView1[9, intRow].Value = Amt;
                        }
                    }
                    else if (Flag == "E")
                    {
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }
                        intRow = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        intRow -= 1;
                        if (intRow > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1[0, intRow].Value = (intRow + 1);
                            var Item_group = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, intRow].Value = Item_group.Value.ToString();
                            dataGridView1[2, intRow].Value = Item_group.Text.ToString();
                            // Column 3 receives SelId itself rather than its string. The duplicate
                            // scan calls ToString before parsing, so it reads either form.
                            dataGridView1[3, intRow].Value = alstItem.SelId;
                            dataGridView1[4, intRow].Value = alstItem.SelText;
                            dataGridView1[5, intRow].Value = alstDesign.SelId;
                            dataGridView1[6, intRow].Value = alstDesign.SelText;
                            dataGridView1[7, intRow].Value = txtPcs.Text.ToString();
                            dataGridView1[8, intRow].Value = Convert.ToDouble(txtRate.Text);
                            double Qty = Convert.ToDouble(txtPcs.Text);
                            double Rate = Convert.ToDouble(txtRate.Text);
                            double Amt = Qty * Rate;
                            dataGridView1[9, intRow].Value = Amt;
                            dataGridView1[10, intRow].Value = txtRemarks.Text;
                            Flag = "N";
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()"  + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #endregion

        #region To Fill Values

        /// <summary>
        /// Loads the current grid row into the entry controls so the line can be changed. In "New"
        /// mode the item and group stay as currently selected, and only design, pcs and rate come
        /// from the grid. In any other mode the item is read from ObjItemDL by ItemId and the group
        /// by Id.
        /// </summary>
        public void Fill_Trandata(long Id, int ItemId, int GrpId, int DesginId)
        {      
            try
            {
                if (SaveFlag == "New")
                {
                    ABM6_Challan.Defination.Challan objChallan = new ABM6_Challan.Defination.Challan();
                    ChallanTransaction objTrans = new ChallanTransaction();
                    ABM6_Item.Item objitem = new ABM6_Item.Item();

                    string ItemName = alstItem.SelText;
                    string GrpName = cmbGroup.Text;
                    // Column 6 must hold an integer design id; an empty or non-numeric cell makes
                    // int.Parse throw into the catch.
                    alstDesign.SelId = int.Parse(dataGridView1[6, dataGridView1.CurrentRow.Index].Value.ToString());
                    alstDesign.SelText = dataGridView1[7, dataGridView1.CurrentRow.Index].Value.ToString();

                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
                }
                else
                {
                    PChallan objChallan = new PChallan();
                    ChallanTransaction objTrans = new ChallanTransaction();
                    ABM6_Item.Item objitem = new ABM6_Item.Item();

                    // The item record supplies both the selector text and its id, so the selector
                    // matches the stored item.
                    objitem = Program.ObjItemDL.ReadItem(ItemId);

                    alstItem.SelText = objitem.Name__IM_ItemName;
                    alstItem.SelId = Convert.ToInt32(objitem.Id__IM_ItemId);

                    ItemGroup objGrpItem = new ItemGroup();
                    // The group is read with Id and its name is written to cmbGroup.Text.
                    objGrpItem = Program.ObjItemDL.ReadGrpItem(Convert.ToInt64(Id));

                    cmbGroup.Text = objGrpItem.Name__IM_ItemName.ToString();

                    alstDesign.SelId = int.Parse(dataGridView1[6, dataGridView1.CurrentRow.Index].Value.ToString());
                    alstDesign.SelText = dataGridView1[7, dataGridView1.CurrentRow.Index].Value.ToString();
                    // Unlike the "New" branch, this also loads the bale number from column 23 and
                    // the item remarks from column 24.
                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtTrnasBaleNo.Text = dataGridView1[23, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtItemRemarks.Text = dataGridView1[24, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()"  + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }        
        }


        

        /// <summary>
        /// Fills the header from the first challan in the list and joins every challan number into
        /// txtChallanNo. It then builds the grid through Fill_TransactionINvoice and takes txtP and
        /// txtTotal from the last grid row. An empty list makes ObjChallan[0] throw
        /// ArgumentOutOfRangeException, which the catch reports.
        /// </summary>
        public void Fill_ControlsForInvoice(ref List<ABM6_Challan.Defination.Challan> ObjChallan)
        {
            try
            {   
                int intCount = ObjChallan.Count;
                string ChallanNo = "";
                txtid.Text = ObjChallan[0].Id__IM_Id.ToString();
                alstCustomer.SelId = int.Parse(ObjChallan[0].CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjChallan[0].CustName.ToString();
                txtPrefix.Text = ObjChallan[0].Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjChallan[0].InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjChallan[0].InvoiceNumber__IM_InvoiceNo.ToString();
                // Example: challan numbers 101, 102 and 105 build "101,102,105,", and TrimEnd
                // strips the trailing comma. Customer, LR, dates, agent and remarks come from the
                // first challan only.
                for (int i = 0; i < intCount; i++)
                {
                    ChallanNo = ChallanNo + ObjChallan[i].ChallanNo__IM_ChallanNo.ToString()+",";
                }
                txtChallanNo.Text = ChallanNo.TrimEnd(',');
                txtLrNo.Text = ObjChallan[0].LRNo__IM_LRNo.ToString();
                dtpChallanDate.Value = ObjChallan[0].ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjChallan[0].LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(ObjChallan[0].AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjChallan[0].AgentName.ToString();               
                txtRemarks.Text = ObjChallan[0].Remarks1__IM_Remarks1;
                Fill_TransactionINvoice(ObjChallan);

                // This local hides the IntRow field inside this method, so the field used by
                // SetAddItemEdit is not changed here.
                int IntRow=dataGridView1.Rows.Count ;           
                txtP.Text = (dataGridView1[28, IntRow - 1].Value).ToString();
                txtTotal.Text = (dataGridView1[35, IntRow - 1].Value).ToString();

                
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()"  + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// For each item detail of each challan, calls AddColumns and inserts one row at position i
        /// + 1. i restarts at 0 for every challan, so a later challan's rows are inserted ahead of
        /// earlier ones. Example: challan A with two items fills rows 1 and 2; challan B's single
        /// item then goes in at row 1 and pushes A's rows down. At least one row must exist before
        /// the first insert at index 1.
        /// </summary>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            try
            {
                int intItemId;
                int intGRPId;

                ItemGroup objItemGrp = new ItemGroup();
                ABM6_Item.Item objItem = new ABM6_Item.Item();


                int intChallanCount = ObjlstChallanTran.Count;
                for (int m = 0; m < intChallanCount; m++)
                {
                    int intCount = ObjlstChallanTran[m].ItemDetail.Count;
                    for (int i = 0; i < intCount; i++)
                    {
                        AddColumns();
                        dataGridView1.Rows.Insert(i + 1, 1);
                        dataGridView1[0, i + 1].Value = (i + 1);
                        // The item is read by its id to get its group number, and the group record
                        // supplies the group name for column 3. Group id and name go to columns 2
                        // and 3, matching SetAddItemEdit's layout.
                        intItemId = Convert.ToInt32(ObjlstChallanTran[m].ItemDetail[i].ItemId__IT_ItemId.ToString());
                        objItem = Program.ObjItemDL.ReadItem(intItemId);

                        intGRPId = Convert.ToInt32(objItem.GroupNo__IM_GrpNo.ToString());
                        objItemGrp = Program.ObjItemDL.ReadGrpItem(intGRPId);
                        

                        dataGridView1[1, i + 1].Value = "1";
                        dataGridView1[2, i + 1].Value = intGRPId;
                        dataGridView1[3, i + 1].Value = objItemGrp.Name__IM_ItemName;
                        dataGridView1[4, i + 1].Value = ObjlstChallanTran[m].ItemDetail[i].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, i + 1].Value = ObjlstChallanTran[m].ItemDetail[i].ItemName.ToString();

                        dataGridView1[10, i + 1].Value = "I";

                        dataGridView1[6, i + 1].Value = ObjlstChallanTran[m].ItemDetail[i].Desc1__IT_Desc1;
                        dataGridView1[7, i + 1].Value = ObjlstChallanTran[m].ItemDetail[i].Desc2__IT_Desc2;

                        // Stock and invoice quantities go to columns 32 and 33, pcs to column 28,
                        // and rate and sub-total to columns 34 and 35 as strings.
                        dataGridView1[32, i + 1].Value = Convert.ToDouble(ObjlstChallanTran[m].ItemDetail[i].StockQty__IT_StockQty.ToString());
                        dataGridView1[33, i + 1].Value = Convert.ToDouble(ObjlstChallanTran[m].ItemDetail[i].InvQty__IT_InvQty.ToString());

                        dataGridView1[28, i + 1].Value = Convert.ToDouble(ObjlstChallanTran[m].ItemDetail[i].Pcs__IT_Pcs.ToString());
                        // Column 29 first receives the meters converted to int and is then
                        // overwritten with the text "Mtrs.", which is the value that remains.
                        dataGridView1[29, i + 1].Value = Convert.ToInt32(ObjlstChallanTran[m].ItemDetail[i].Mtrs__IT_Mtrs.ToString());
                        dataGridView1[29, i + 1].Value = "Mtrs.";

                        dataGridView1[34, i + 1].Value = ObjlstChallanTran[m].ItemDetail[i].Rate__IT_Rate.ToString();
                        dataGridView1[35, i + 1].Value = ObjlstChallanTran[m].ItemDetail[i].SubTotal__IT_SubTotal.ToString();


                    }

                }

            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()"  + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }





        /// <summary>
        /// Reads the saved purchase by Id into the ObjInvoice field and fills the header fields. It
        /// then selects the combos by value, builds the grid through Fillgv(Id) and applies charges
        /// and totals through FillSetChargesAndTotal. Finally it enables or locks editing by
        /// SaveFlag.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                ObjInvoice = ObjPurchaseDL.Read_Purchase(Id);
                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();
                alstCustomer.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjInvoice.CustName.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjInvoice.LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();

                // Each combo is matched by scanning its items for one whose Value equals the
                // stored id, then setting Text to that item's text. With no match the Text is left
                // unchanged; with several matches the last one wins. The four loops below work the
                // same way.
                for (int i = 0; i < cmbtaxtype.Items.Count; i++)
                {
                    AmisysItem objItem = new AmisysItem();
                    objItem = (AmisysItem)cmbtaxtype.Items[i];
                    if (objItem.Value == ObjInvoice.TaxTypeId__IM_TaxTypeId)
                    {
                        cmbtaxtype.Text = objItem.Text;
                    }
                }
                for (int i = 0; i < cmbInvType.Items.Count; i++)
                {
                    AmisysItem objItem = new AmisysItem();
                    objItem = (AmisysItem)cmbInvType.Items[i];
                    if (objItem.Value == ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId)
                    {
                        cmbInvType.Text = objItem.Text;
                    }
                }

                for (int i = 0; i < cmbsales.Items.Count; i++)
                {
                    AmisysItem objItem = new AmisysItem();
                    objItem = (AmisysItem)cmbsales.Items[i];
                    if (objItem.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        cmbsales.Text = objItem.Text;
                    }
                }

                for (int i = 0; i < cmbTax1.Items.Count; i++)
                {
                    AmisysItem objItem = new AmisysItem();
                    objItem = (AmisysItem)cmbTax1.Items[i];
                    if (objItem.Value == ObjInvoice.Tax1AccId__IM_Tax1AccId)
                    {
                        cmbTax1.Text = objItem.Text;
                    }
                }

                for (int i = 0; i < cmbTax2.Items.Count; i++)
                {
                    AmisysItem objItem = new AmisysItem();
                    objItem = (AmisysItem)cmbTax2.Items[i];
                    if (objItem.Value == ObjInvoice.Tax2AccId__IM_Tax2AccId)
                    {
                        cmbTax2.Text = objItem.Text;
                    }
                }


                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix;
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtPurchaseInvNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo;
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                strChallanId = ObjInvoice.ChallanId__IM_ChallanIds;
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
                // A purchase made from challans keeps its customer fixed, so the selector is
                // disabled. A null strChallanId also differs from "" and disables it.
                if (strChallanId != "")
                {
                    alstCustomer.Enabled = false;
                }
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();     
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;      
            
                Fillgv(Id);

                FillSetChargesAndTotal();
                // "View" disables the entry group and Save; every other mode enables both.
                if (SaveFlag == "View")
                {
                    gbWork.Enabled = false;
                    btnSave.Enabled = false;
                }
                else
                {
                    gbWork.Enabled = true;
                    btnSave.Enabled = true;
                }
                // The received-amount fields are shown only for a positive amount; otherwise their
                // visibility is left as it was.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }
                // This runs after FillSetChargesAndTotal, so the stored bill amount replaces
                // whatever total that call put in txtTotal.
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()"  + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

    }

}
