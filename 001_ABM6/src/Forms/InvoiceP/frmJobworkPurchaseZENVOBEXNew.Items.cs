/*
 * Moves item lines between the entry controls of a jobwork purchase form and the dataGridView1
 * grid, and loads saved or delivery-note data into the form. AddItem dispatches on SaveFlag and
 * Flag: Flag "N" goes to SetAddItemNew and Flag "E" to SetAddItemEdit, which overwrites the grid
 * row at IntRow and sets Flag back to "N". FillItemGV is a second path that adds or overwrites
 * rows from the same controls, with a duplicate-item check and a row cap. Fill_ControlsForInvoice
 * and Fill_ControlsWithData fill the header controls from a list of challans or from a record read
 * by Read_Jobwork, then populate the grid, while Clear_Controls resets the form and reloads its
 * combo boxes. Every method catches its own exceptions, shows the message and writes it to the
 * exception log.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Web;
using System.Windows.Forms;
using ABM_6;
using ABM6_Account;
using ABM6_Challan;
using ABM6_Challan.Defination;
using ABM6_Invoice;
using ABM6_Item;
using LorraTor;
using CrystalDecisions.Windows.Forms;
using ExpandableGridView;
using MySql.Data.MySqlClient;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using ABM6_Reference;
using Weldano;
using Newtonsoft.Json;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmJobworkPurchaseZENVOBEXNew : Form
    {
        #region SetAddItemCreation

        /// <summary>
        /// Writes the entry controls back into the existing grid row at IntRow instead of adding a
        /// row. It then copies pieces and total from the last grid row into txtP and txtTotal, and
        /// returns the form to add mode by setting Flag to "N" and the button caption to
        /// "&amp;Add".
        /// </summary>
        public void SetAddItemEdit()
        {
            try
            {
                // RwInd is the row being edited. TotalRwCount is read before any change and is
                // used below to pick the last row for the totals.
                int RwInd = IntRow;
                int TotalRwCount = dataGridView1.Rows.Count;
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
                
                // A zero or negative Pcs or Rate asks the user first. Answering No leaves the row
                // unchanged, and Yes goes on to the next check.
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult Result1 = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (Result1 != DialogResult.No)
                    {

                    }
                    else
                        return;
                }
                // Pcs must still be positive even after the user accepts zero values, so only a
                // zero or negative Rate gets through. For example, Pcs 0 returns here, while Pcs 5
                // with Rate 0 is written with a subtotal of 0.
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                {
                    MessageBox.Show("Pcs. Must be greater then zero");
                    return;
                }
                // Column 0 gets the zero-based row index itself, not a one-based serial as
                // FillItemGV writes.
                dataGridView1[0, RwInd].Value = RwInd;
                dataGridView1[1, RwInd].Value = alstCustomer.SelId;
                dataGridView1[2, RwInd].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, RwInd].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, RwInd].Value = alstItem.SelId.ToString();
                dataGridView1[5, RwInd].Value = alstItem.SelText.ToString();
                dataGridView1[6, RwInd].Value = txtItemRemarks.Text.ToString();
                dataGridView1[7, RwInd].Value = txtPcs.Text.ToString();
                // Column 10 marks the row with "I", the same mark Fill_TransactionINvoice writes
                // for the rows it loads.
                dataGridView1[10, RwInd].Value = "I";
                dataGridView1[28, RwInd].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[29, RwInd].Value = double.Parse(txtMeterQty.Text.ToString());
                // Column 31 records the unit choice: "P" for PCS and "M" for any other text in
                // cmbPCSMtrs.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, RwInd].Value = "P";
                }
                else
                {
                    dataGridView1[31, RwInd].Value = "M";
                }
                dataGridView1[33, RwInd].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[34, RwInd].Value = double.Parse(txtRate.Text);
                double Pcs, Rate, SubTotal;
                // The subtotal uses pieces when the unit is PCS and meters otherwise. For example,
                // 10 pcs, 4.5 meters and rate 20 give 200 in PCS mode and 90 in MTRS mode.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    Pcs = System.Convert.ToDouble(txtPcs.Text);
                }
                else
                {
                    Pcs = System.Convert.ToDouble(txtMeterQty.Text);
                }

                Rate = System.Convert.ToDouble(txtRate.Text);
                SubTotal = (Pcs * Rate);
                // The subtotal is stored as a string in column 35, while columns 28, 29, 33 and 34
                // hold doubles.
                dataGridView1[35, RwInd].Value = SubTotal.ToString();



                // txtP and txtTotal are taken from columns 28 and 35 of the last grid row rather
                // than summed over all rows, the same way Fill_ControlsForInvoice reads them.
                txtP.Text = dataGridView1[28, TotalRwCount - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, TotalRwCount - 1].Value.ToString();

                // With Flag back at "N", the next AddItem call adds a new row instead of editing
                // this one.
                Flag = "N";
                btnAdd.Text = "&Add";
            }
            catch (Exception ex)
            {
                // The log line joins the form name, the method name taken by reflection, the
                // exception message and its source, separated by "~" and ":".
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        /// <summary>
        /// Dispatches an item entry. Only in New or Edit mode does it act: it calls SetAddItemNew
        /// when Flag is "N" and SetAddItemEdit when Flag is "E". Any other SaveFlag, such as
        /// "View", or any other Flag does nothing, and the Id argument is not read.
        /// </summary>
        public void AddItem(Int64 Id)
        {
            try
            {
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item...");
                }
                
                if (SaveFlag == "New" || SaveFlag=="Edit")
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

        #endregion SetAddItemCreation
        
        #region Clear_GridTextBoxes()

        /// <summary>
        /// Empties the pieces, item selector, meters, rate and item remarks controls and puts focus
        /// on cmbGroup so the next line starts from its group. cmbPCSMtrs and the design selector
        /// keep their values.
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
        #endregion Clear_GridTextBoxes()

        #region FillItemGV

        /// <summary>
        /// Adds or overwrites an item row from the entry controls, using a layout where column 3
        /// holds the item id, 7 the pieces, 8 the rate and 9 the subtotal. SaveFlag "New" and
        /// "Edit" run near-identical branches, each split by Flag. "N" appends a row after checking
        /// for duplicates and positive pieces. "E" overwrites the row named by the serial in column
        /// 0 of the current row and sets Flag back to "N".
        /// </summary>
        public void FillItemGV(Int64 Id)
        {
            try
            {
                int RwInd = 0;
                int TotalRwCount, ItemID;
                AmisysItem SelGroup;
                double Pcs, Rate, SubTotal;

                if (SaveFlag == "New")
                {
                    // Only the New branch checks for a selected item. An empty item name stops
                    // here and sends focus back to alstItem.
                    if (alstItem.SelText == "")
                    {
                        MessageBox.Show("Please Select Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        alstItem.Focus();
                        return;
                    }
                    if (Flag == "N")
                    {
                        TotalRwCount = dataGridView1.Rows.Count;
                        RwInd = 0;
                        // For the duplicate check, column 3 of every existing row is parsed as an
                        // int and compared with alstItem.SelId. Any match aborts without adding.
                        for (; RwInd < TotalRwCount; RwInd++)
                        {
                            ItemID = int.Parse(dataGridView1[3, RwInd].Value.ToString());
                            if (ItemID == alstItem.SelId)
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

                        // RwInd becomes the index of the new row, because Rows.Add appends at
                        // Rows.Count. A count above 22 refuses the row, so this path allows at
                        // most 23 rows (indices 0 to 22).
                        RwInd = dataGridView1.Rows.Count;
                        if (RwInd > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1.Rows.Add();
                            // Column 0 holds a one-based serial; for example, the row added at
                            // index 0 gets 1. The Flag "E" branches subtract one from this serial
                            // to find the row again.
                            dataGridView1[0, RwInd].Value = RwInd + 1;
                            // cmbGroup.SelectedItem is cast to AmisysItem. With nothing selected,
                            // the next line dereferences null and the exception is caught below.
                            SelGroup = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, RwInd].Value = SelGroup.Value.ToString();
                            dataGridView1[2, RwInd].Value = SelGroup.Text.ToString();
                            dataGridView1[3, RwInd].Value = alstItem.SelId;
                            dataGridView1[4, RwInd].Value = alstItem.SelText;
                            dataGridView1[5, RwInd].Value = alstDesign.SelId;
                            dataGridView1[6, RwInd].Value = alstDesign.SelText;
                            // Here the subtotal is always pieces times rate, whatever cmbPCSMtrs
                            // says; for example, 12 pcs at 15.5 give 186.
                            dataGridView1[7, RwInd].Value = Convert.ToDouble(txtPcs.Text.ToString());
                            dataGridView1[8, RwInd].Value = Convert.ToDouble(txtRate.Text);
                            Pcs = Convert.ToDouble(txtPcs.Text);
                            Rate = Convert.ToDouble(txtRate.Text);
                            SubTotal = (Pcs * Rate);
                            dataGridView1[9, RwInd].Value = SubTotal;

                            dataGridView1[10, RwInd].Value = txtRemarks.Text;


                        }
                    }
                    else if (Flag == "E")
                    {
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;

                        }

                        // The row to overwrite is the serial in column 0 of the current row minus
                        // one, so serial 4 means index 3. The check that follows therefore guards
                        // that index rather than a row count.
                        RwInd = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        RwInd--;
                        if (RwInd > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1[0, RwInd].Value = RwInd + 1;
                            SelGroup = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, RwInd].Value = SelGroup.Value.ToString();
                            dataGridView1[2, RwInd].Value = SelGroup.Text.ToString();
                            dataGridView1[3, RwInd].Value = alstItem.SelId;
                            dataGridView1[4, RwInd].Value = alstItem.SelText;
                            dataGridView1[5, RwInd].Value = alstDesign.SelId;
                            dataGridView1[6, RwInd].Value = alstDesign.SelText;
                            // In this branch and both Edit-mode branches, column 7 keeps the
                            // pieces text as typed. Only the New-mode add branch stores it as a
                            // double.
                            dataGridView1[7, RwInd].Value = txtPcs.Text.ToString();
                            dataGridView1[8, RwInd].Value = Convert.ToDouble(txtRate.Text);
                            Pcs = Convert.ToDouble(txtPcs.Text);
                            Rate = Convert.ToDouble(txtRate.Text);
                            SubTotal = (Pcs * Rate);
                            dataGridView1[9, RwInd].Value = SubTotal;
                            dataGridView1[10, RwInd].Value = txtRemarks.Text;
                            Flag = "N";

                        }
                    }
                }

                // This is a separate if, not an else, but SaveFlag cannot hold both values, so at
                // most one of the two blocks runs per call.
                if (SaveFlag == "Edit")
                {
                    if (Flag == "N")
                    {
                        // Edit mode does not repeat the New branch's check for an empty item name
                        // before the duplicate scan.
                        TotalRwCount = dataGridView1.Rows.Count;
                        RwInd = 0;
                        for (; RwInd < TotalRwCount; RwInd++)
                        {
                            ItemID = int.Parse(dataGridView1[3, RwInd].Value.ToString());
                            if (ItemID == alstItem.SelId)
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

                        RwInd = dataGridView1.Rows.Count;
                        if (RwInd > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            // Rows added in Edit mode leave column 10 unset, while the other three
                            // branches copy txtRemarks into it.
                            dataGridView1.Rows.Add();
                            dataGridView1[0, RwInd].Value = RwInd + 1;
                            SelGroup = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, RwInd].Value = SelGroup.Value.ToString();
                            dataGridView1[2, RwInd].Value = SelGroup.Text.ToString();
                            dataGridView1[3, RwInd].Value = alstItem.SelId;
                            dataGridView1[4, RwInd].Value = alstItem.SelText;
                            dataGridView1[5, RwInd].Value = alstDesign.SelId;
                            dataGridView1[6, RwInd].Value = alstDesign.SelText;
                            dataGridView1[7, RwInd].Value = txtPcs.Text.ToString();
                            dataGridView1[8, RwInd].Value = Convert.ToDouble(txtRate.Text);
                            Pcs = Convert.ToDouble(txtPcs.Text);
                            Rate = Convert.ToDouble(txtRate.Text);
                            SubTotal = (Pcs * Rate);
                            dataGridView1[9, RwInd].Value = SubTotal;
                        }

                    }
                    else if (Flag == "E")
                    {
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;

                        }

                        // This uses the same serial-minus-one lookup as the New branch.
                        RwInd = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        RwInd--;
                        if (RwInd > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1[0, RwInd].Value = RwInd + 1;
                            SelGroup = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, RwInd].Value = SelGroup.Value.ToString();
                            dataGridView1[2, RwInd].Value = SelGroup.Text.ToString();
                            dataGridView1[3, RwInd].Value = alstItem.SelId;
                            dataGridView1[4, RwInd].Value = alstItem.SelText;
                            dataGridView1[5, RwInd].Value = alstDesign.SelId;
                            dataGridView1[6, RwInd].Value = alstDesign.SelText;
                            dataGridView1[7, RwInd].Value = txtPcs.Text.ToString();
                            dataGridView1[8, RwInd].Value = Convert.ToDouble(txtRate.Text);
                            Pcs = Convert.ToDouble(txtPcs.Text);
                            Rate = Convert.ToDouble(txtRate.Text);
                            SubTotal = (Pcs * Rate);
                            dataGridView1[9, RwInd].Value = SubTotal;
                            dataGridView1[10, RwInd].Value = txtRemarks.Text;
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
        #endregion FillItemGV

        #region Fill_Trandata(Int64 Id,int ItemId,int GrpId,int DesginId)

        /// <summary>
        /// Loads the current grid row back into the entry controls for editing. In New mode it
        /// copies design, pieces, rate and item remarks from fixed columns of the current row.
        /// Otherwise it reads the item by ItemId and the group by Id to set alstItem and cmbGroup,
        /// then copies design, pieces and rate. GrpId and DesginId are not read.
        /// </summary>
        public void Fill_Trandata(Int64 Id, int ItemId, int GrpId, int DesginId)
        {
            try
            {
                ABM6_Challan.Defination.Challan oChallan;
                ABM6_Challan.ChallanTransaction oChlTran;
                ABM6_Item.Item oItem;

                if (SaveFlag == "New")
                {
                    oChallan = new ABM6_Challan.Defination.Challan();
                    oChlTran = new ABM6_Challan.ChallanTransaction();
                    oItem = new ABM6_Item.Item();
                    string O = alstItem.SelText;
                    string G = cmbGroup.Text;
                    // The design id comes from column 6 and is parsed as an int, so a non-numeric
                    // value there throws into the catch. The design text comes from column 7,
                    // pieces from 28, rate from 34 and item remarks from 21.
                    alstDesign.SelId = int.Parse(dataGridView1[6, dataGridView1.CurrentRow.Index].Value.ToString());
                    alstDesign.SelText = dataGridView1[7, dataGridView1.CurrentRow.Index].Value.ToString();

                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtItemRemarks.Text = dataGridView1[21, dataGridView1.CurrentRow.Index].Value.ToString();
                }
                else
                {///Edit Part
                    ABM6_Challan.Defination.PChallan oPenChallan = new PChallan();
                    oChlTran = new ABM6_Challan.ChallanTransaction();
                    oItem = new ABM6_Item.Item();

                    // ReadItem supplies the item name and id. The group below is read with the
                    // method's Id argument, not with ItemId.
                    oItem = Program.ObjItemDL.ReadItem(ItemId);
                    alstItem.SelText = oItem.Name__IM_ItemName;
                    alstItem.SelId = Convert.ToInt32(oItem.Id__IM_ItemId.ToString());
                    ABM6_Item.ItemGroup oItemGrp = new ItemGroup();
                    oItemGrp = Program.ObjItemDL.ReadGrpItem(Id);
                    cmbGroup.Text = oItemGrp.Name__IM_ItemName.ToString();
                    alstDesign.SelId = int.Parse(dataGridView1[6, dataGridView1.CurrentRow.Index].Value.ToString());
                    alstDesign.SelText = dataGridView1[7, dataGridView1.CurrentRow.Index].Value.ToString();

                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion Fill_Trandata(Int64 Id,int ItemId,int GrpId,int DesginId)

        /// <summary>
        /// Fills the header from one or more challans. The id, customer, numbers, LR, dates, agent
        /// and remarks come from the first element only, while the challan numbers of all elements
        /// are joined with commas; for example, 12, 15 and 18 give "12,15,18". It then builds the
        /// grid through Fill_TransactionINvoice and copies pieces and total from the last grid row.
        /// An empty list throws at the first index and ends in the catch.
        /// </summary>
        public void Fill_ControlsForInvoice(ref List<ABM6_Challan.Defination.Challan> ObjChallan)
        {
            try
            {
                int Cnt = ObjChallan.Count;
                string ChallanNO = "";

                txtid.Text = ObjChallan[0].Id__IM_Id.ToString();
                alstCustomer.SelId = int.Parse(ObjChallan[0].CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjChallan[0].CustName.ToString();

                txtPrefix.Text = ObjChallan[0].Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjChallan[0].InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjChallan[0].InvoiceNumber__IM_InvoiceNo.ToString();

                for (int a = 0; a < Cnt; a++)
                {
                    ChallanNO = ChallanNO + ObjChallan[a].ChallanNo__IM_ChallanNo.ToString() + ",";
                }
                // TrimEnd drops the comma left after the last challan number.
                txtChallanNo.Text = ChallanNO.TrimEnd(',');
                txtLrNo.Text = ObjChallan[0].LRNo__IM_LRNo.ToString();
                dtpChallanDate.Value = ObjChallan[0].ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjChallan[0].LRDate__IM_LRDate;

                alstAgent.SelId = int.Parse(ObjChallan[0].AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjChallan[0].AgentName.ToString();
                txtRemarks.Text = ObjChallan[0].Remarks1__IM_Remarks1;

                Fill_TransactionINvoice(ObjChallan);

                // The totals are read from the last row that Fill_TransactionINvoice leaves in the
                // grid, not summed over all rows.
                int r = dataGridView1.Rows.Count;
                txtP.Text = dataGridView1[28, r - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, r - 1].Value.ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the grid columns through AddColumns, then inserts one row per item detail of
        /// every challan, keeping the order of the nested lists. For each detail it reads the item
        /// to get its group number and then the group to get its name, so each row costs two
        /// data-layer reads. Quantities in columns 28, 29, 32 and 33 are stored as doubles, while
        /// rate and subtotal in 34 and 35 are stored as strings.
        /// </summary>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            try
            {
                int ItemId, GrpId;
                ItemGroup oItemGroup = new ItemGroup();
                ABM6_Item.Item oItem = new ABM6_Item.Item();
                int TotCount = ObjlstChallanTran.Count;
                int rowNo = 0;
                AddColumns();
                for (int a = 0; a < TotCount; a++)
                {
                    for (int b = 0; b < ObjlstChallanTran[a].ItemDetail.Count; b++)
                    {
                        // Rows are inserted from row 1 on, so row 0 stays above them. Serials in
                        // column 0 run on across delivery notes.
                        rowNo = rowNo + 1;
                        dataGridView1.Rows.Insert(rowNo, 1);
                        dataGridView1[0, rowNo].Value = rowNo;
                        // The item id is converted through its string form. ReadItem then supplies
                        // the group number used for the group lookup that follows.
                        ItemId = Convert.ToInt32(ObjlstChallanTran[a].ItemDetail[b].ItemId__IT_ItemId.ToString());
                        oItem = Program.ObjItemDL.ReadItem(ItemId);
                        GrpId = Convert.ToInt32(oItem.GroupNo__IM_GrpNo.ToString());
                        oItemGroup = Program.ObjItemDL.ReadGrpItem(GrpId);
                        // Every loaded row gets the constant "1" in column 1 and "I" in column 10.
                        dataGridView1[1, rowNo].Value = "1";
                        dataGridView1[2, rowNo].Value = GrpId;
                        dataGridView1[3, rowNo].Value = oItemGroup.Name__IM_ItemName;
                        dataGridView1[4, rowNo].Value = ObjlstChallanTran[a].ItemDetail[b].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, rowNo].Value = ObjlstChallanTran[a].ItemDetail[b].ItemName.ToString();
                        dataGridView1[10, rowNo].Value = "I";
                        dataGridView1[6, rowNo].Value = ObjlstChallanTran[a].ItemDetail[b].Desc1__IT_Desc1;
                        dataGridView1[7, rowNo].Value = ObjlstChallanTran[a].ItemDetail[b].Desc2__IT_Desc2;
                        dataGridView1[32, rowNo].Value = Convert.ToDouble(ObjlstChallanTran[a].ItemDetail[b].StockQty__IT_StockQty.ToString());
                        dataGridView1[33, rowNo].Value = Convert.ToDouble(ObjlstChallanTran[a].ItemDetail[b].InvQty__IT_InvQty.ToString());
                        dataGridView1[28, rowNo].Value = Convert.ToDouble(ObjlstChallanTran[a].ItemDetail[b].Pcs__IT_Pcs.ToString());
                        dataGridView1[29, rowNo].Value = Convert.ToDouble(ObjlstChallanTran[a].ItemDetail[b].Mtrs__IT_Mtrs.ToString());

                        // Rate and subtotal are copied as stored, not recomputed from pieces and
                        // rate.
                        dataGridView1[34, rowNo].Value = ObjlstChallanTran[a].ItemDetail[b].Rate__IT_Rate.ToString();
                        dataGridView1[35, rowNo].Value = ObjlstChallanTran[a].ItemDetail[b].SubTotal__IT_SubTotal.ToString();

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

        #region Fill_ControlsWithData(Int64 Id)

        /// <summary>
        /// Reads a saved jobwork purchase by Id through ObjPurchaseDL.Read_Jobwork into ObjInvoice
        /// and spreads it over the header controls. It then loads the history with Fillgv_History,
        /// the grid with Fillgv and the charges with FillSetChargesAndTotal. Afterwards it enables
        /// or disables gbWork from SaveFlag and sets the header caption from the suffix. txtTotal
        /// is assigned last, from the stored bill amount.
        /// </summary>
        public void Fill_ControlsWithData(Int64 Id)
        {
            try
            {
                ObjInvoice = ObjPurchaseDL.Read_Jobwork(Id);

                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();
                alstCustomer.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjInvoice.CustName.ToString();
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



                // Scans every cmbsales entry and sets the text of the one whose Value equals the
                // stored sales account id. There is no break, so with duplicate values the last
                // match wins, and with no match the text is left as it was.
                int a = 0;
                for (; a < cmbsales.Items.Count; a++)
                {
                    AmisysItem oitem = new AmisysItem();
                    oitem = (AmisysItem)cmbsales.Items[a];
                    if (oitem.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        cmbsales.Text = oitem.Text;
                    }
                }


                // The suffix is kept in the Suffix form field as well as shown in txtSuffix.
                Suffix = ObjInvoice.Suffix__IM_Suffix.ToString();
                // Any stored value other than "Cash" shows as Credit Purchase.
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Purchase";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Purchase";
                }
                
                // Each TDS entry is selected in turn through its text, and its Value is compared
                // with the stored order id. The loop stops on a match; with no match the last
                // entry stays selected, and with an empty combo the loop does not run.
                for (a = 0; a < cmbTDS.Items.Count; a++)
                {
                    cmbTDS.Text = cmbTDS.Items[a].ToString();
                    if (ObjInvoice.OrderId__IM_OrderId.ToString() == ((AmisysItem)cmbTDS.SelectedItem).Value.ToString())
                    {
                        break;
                    }
                }
                
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                // An empty Remarks3 falls back to "0" as the offer id passed to Fillgv_History.
                string OfferId = "0";
                if (ObjInvoice.Remarks3__IM_Remarks3 != "")
                {
                    OfferId = ObjInvoice.Remarks3__IM_Remarks3.ToString();
                }
                Fillgv_History(OfferId, Id.ToString());

                Fillgv(Id);
                FillSetChargesAndTotal();
                // Only View mode disables gbWork; every other SaveFlag enables it.
                if (SaveFlag == "View")
                {
                    gbWork.Enabled = false;
                }
                else
                {
                    gbWork.Enabled = true;
                }
                // The caption follows the suffix: "P1" and "P2" choose process 1 and 2, and any
                // other suffix, empty included, shows process 3.
                if (ObjInvoice.Suffix__IM_Suffix == "P1")
                {
                    lblHeader.Text = "ADD NEW JOB WORK FOR PROCESS 1";

                }
                else if (ObjInvoice.Suffix__IM_Suffix == "P2")
                {
                    lblHeader.Text = "ADD NEW JOB WORK FOR PROCESS 2";

                }
                else
                {
                    lblHeader.Text = "ADD NEW JOB WORK FOR PROCESS 3";
                }

                // The received-amount controls are made visible only for a positive amount.
                // Otherwise this method does not touch their visibility, so they keep whatever
                // state they had.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion Fill_ControlsWithData(Int64 Id)

        #region ClearControls

        /// <summary>
        /// Resets the form for a new entry. After the theme helper clears the form's controls, it
        /// empties the customer, agent and several text boxes and reloads the sales, TDS and group
        /// combos. It then refills cmbCashCredit and cmbPCSMtrs with fixed entries, selecting
        /// Credit Purchase and PCS.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {

                Weldano.AmiTheme.ClearFormControls(this);


                alstCustomer.Clear();
                txtChallanNo.Text = "";

                alstAgent.SelId = 0;
                alstAgent.SelText = "";




                txtBaleNo.Text = "";

                txtRemarks.Text = "";

                txtTransport.Text = "";
                txtDeliveryAt.Text = "";

                txtLrNo.Text = "";
                txtPurchaseInvNo.Text = "";
                
                fill_comboSales();
                fill_comboTDS();
                Fill_ComboItemGrp();
                // Clearing before adding keeps repeated calls from duplicating the entries, and
                // selecting index 0 makes Credit Purchase the default.
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Purchase");
                cmbCashCredit.Items.Add("Cash Purchase");

                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");

                // PCS is selected by default, so SetAddItemEdit computes the subtotal from pieces
                // unless the user switches to MTRS.
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Fills cmbTDS with the accounts of the group number held in Program.oGlobal.GrpTdsGroup
        /// and selects the first one. Each entry is an AmisysItem built from the account name, the
        /// account id, the first contact person and 0.0. The list is cleared first, so with no
        /// accounts the combo stays empty and nothing is selected.
        /// </summary>
        public void fill_comboTDS()
        {
            try
            {
                cmbTDS.Items.Clear();
                string grpNo = "0";

                grpNo = Program.oGlobal.GrpTdsGroup.ToString();
                List<ABM6_Account.Account> ObjCmbList = new List<ABM6_Account.Account>();
                // Only the group number is passed as a non-empty argument; the other three are
                // empty strings.
                ObjCmbList = Program.ObjAccountDL.ReadAllAccountByGroupNo(grpNo.ToString(), "", "", "");

                if (ObjCmbList.Count > 0)
                {
                    for (int i = 0; i < ObjCmbList.Count; i++)
                    {
                        cmbTDS.Items.Add(new AmisysItem(ObjCmbList[i].Name__AM_AccName.ToString(), ObjCmbList[i].Id__AM_AccId, ObjCmbList[i].AccDetails.ContactPerson1__AD_CtPerson1, 0.0));
                    }
                    cmbTDS.Text = cmbTDS.Items[0].ToString();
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
