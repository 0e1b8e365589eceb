/*
 * Part of a challan entry form. It moves item lines between a row of entry boxes and
 * dataGridView1, loads one saved challan or a list of challans into the header controls and the
 * grid, checks and saves the challan through ObjChallanDL, and prints it through a report viewer.
 * Two string fields steer the flow: SaveFlag ("New" or "Edit") sets how lines are loaded and how a
 * save is sent, and Flag ("N" or "E") sets whether btnAdd adds a new line or rewrites the row at
 * IntRow. btnAdd_Click calls AddItem, which dispatches to SetAddItemNew or SetAddItemEdit, and
 * then clears the entry boxes. btnSave_Click checks dates, the invoice number and the lines, calls
 * Set_DataObject to build ObjChallan, saves, resets the grid and can pass the returned id to
 * Direct_Print_AfterSave. Each method catches its own exceptions, shows the message and writes it
 * to the exception log.
 */
#region USING DIRECTIVES

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using ABM_6.Reports;
using System.Data.SqlClient;
using System.Linq;
using ABM_6.Reports.Master;

using System.Drawing.Imaging;
using LorraTor;
using System.Windows.Forms.DataVisualization.Charting;
using ListBox = System.Windows.Forms.ListBox;
using System.Drawing.Printing;
using System.IO.Compression;
using System.Data.Common;

#endregion USING DIRECTIVES

namespace ABM_6.Forms.Challan
{
    public partial class frmNewChallan : Form
    {
        /// <summary>
        /// Writes the entry boxes back into the existing grid row at the form field IntRow, so the
        /// row is rewritten in place and no row is added. It ends by setting Flag to "N" and the
        /// button caption to "&amp;Add", which puts the form back into add mode for the next click.
        /// </summary>
        public void SetAddItemEdit()
        {
            try
            {
                // The row to rewrite comes from the IntRow field, which must already point at a
                // valid grid row; an index out of range throws, and the catch below reports it.
                int IntRow = this.IntRow;
                int IntCnt;

                IntCnt = dataGridView1.Rows.Count;
                //check for quantity

                    if (txtPcs.Text.ToString() == "")
                    {
                        txtPcs.Text = "0";
                    }
                    if (txtRate.Text == "") { txtRate.Text = "0"; }
                    if (txtPcs.Text == "") { txtPcs.Text = "0"; }
                    if (txtRate.Text == "") { txtRate.Text = "0"; }
                    // Cut metres are defaulted too, because txtCut feeds both the party metres and
                    // the quantity columns below.
                    if (txtCut.Text == "") { txtCut.Text = "0"; }


                double dblPcs, dblRate, dblAmt;

                // A zero or negative piece count or rate is allowed only after the user confirms
                // it. For example, pieces "0" with rate "50" asks the question; pieces "3" with
                // rate "50" does not.
                if ((Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0))
                {
                    DialogResult dr;
                    dr = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == DialogResult.No)
                    {
                        // Answering No leaves the row unchanged and Flag is still "E", so the line
                        // is still in edit mode.
                        return;
                    }
                }
              
                    // The serial number cell takes the row index itself.
                    dataGridView1[dgvSno.Name, IntRow].Value = IntRow;
                    dataGridView1[dgvCustId.Name, IntRow].Value = alstCustomer.SelId;
                    dataGridView1[dgvItGrp.Name, IntRow].Value = alstItem.SelGroupId.ToString();
                    dataGridView1[dgvGrpName.Name, IntRow].Value = alstItem.SelGroup.ToString();
                    dataGridView1[dgvItName.Name, IntRow].Value = alstItem.SelId.ToString();// the code shuld be id of the item
                    dataGridView1[dgvItNameeng.Name, IntRow].Value = alstItem.SelText.ToString();
                    dataGridView1[dgvdesign.Name, IntRow].Value = txtDesign.Text;
                    dataGridView1[dgvRemarks.Name, IntRow].Value = txtItemRemarks.Text;
                    dataGridView1[dgvTransBaleNo.Name, IntRow].Value = txtTrnasBaleNo.Text;
                    // Every line written here is marked "I" in the tran column, the same mark
                    // Fill_TransactionINvoice gives to the lines it loads.
                    dataGridView1[dgvtran.Name, IntRow].Value = "I";
                    dataGridView1[dgvPartyMtrs.Name, IntRow].Value = double.Parse(txtCut.Text.ToString());
                    dataGridView1[dgvStockQty.Name, IntRow].Value = double.Parse(txtPcs.Text.ToString());
                    // The quantity column takes the cut metres, while stock and pick quantity
                    // below take the piece count, and the bill unit column is set to "P".
                    dataGridView1[dgvQty.Name, IntRow].Value = double.Parse(txtCut.Text.ToString());
                    dataGridView1[dgvBillQty.Name, IntRow].Value = "P";
                    dataGridView1[dgvPickQty.Name, IntRow].Value = double.Parse(txtPcs.Text.ToString());
                    dataGridView1[dgvRate.Name, IntRow].Value = double.Parse(txtRate.Text);

                    dblPcs = Convert.ToDouble(txtPcs.Text);
                    dblRate = Convert.ToDouble(txtRate.Text);
                    // The amount is pieces times rate. For example, 10 pieces at 12.5 gives 125,
                    // which goes into the subtotal column.
                    dblAmt = dblPcs * dblRate;
                    dataGridView1[dgvSubtotal.Name, IntRow].Value = dblAmt;
                    dataGridView1[dgvRemarks.Name, IntRow].Value = txtItemRemarks.Text;

                    Flag = "N";
                    btnAdd.Text = "&Add";
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Routes an add to the right grid writer. Only SaveFlag "New" or "Edit" together with Flag
        /// "N" or "E" leads to a call; any other pair of values does nothing.
        /// </summary>
        public void AddItem(long Id)
        {
            try
            {
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item...");
                }

                if (SaveFlag == "New" || SaveFlag == "Edit")
                {
                    if (Flag == "N")
                    {
                        // Flag "N" appends a new line, and Flag "E" rewrites the row that is being
                        // edited.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Handles the Add button. It needs an item to be selected, then passes the line to AddItem
        /// and clears the entry boxes for the next line. In both modes the item check returns early
        /// and puts focus back on the item list.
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
                    AddItem(0);
                    // The entry boxes are cleared after every AddItem call, including one where
                    // the user declined a zero value in SetAddItemEdit.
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

                    // In edit mode the challan id in txtid is kept in the ItemId field, which
                    // btnSave_Click later passes to IsDuplicate_InvoiceNo. An empty or non-numeric
                    // txtid throws here, the catch reports it, and AddItem is not called.
                    ItemId = Convert.ToInt64(txtid.Text);

                    long PcrId = alstItem.SelId;
                    
                    AddItem(ItemId);

                    Clear_GridTextBoxes();

                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the line entry boxes and moves focus to the group combo, where the next line
        /// starts.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                txtPcs.Text = "";
                alstItem.Clear();
                txtTrnasBaleNo.Text = "";
                txtRate.Text = "";
                txtItemRemarks.Text = "";
                cmbGroup.Focus();
                txtDesign.Text = "";
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        /// <summary>
        /// Loads the current grid row back into the entry boxes so the line can be edited. It reads
        /// dataGridView1.CurrentRow, so a row must be selected; a missing row or an empty cell
        /// makes ToString throw, and the catch reports it.
        /// </summary>
        public void Fill_Trandata(long Id, int ItemId, int GrpId, int DesginId)
        {
            try
            {
                // In new mode only the grid cells are read back. The item selection and group text
                // keep whatever they already show.
                if (SaveFlag == "New")
                {
                    ABM6_Challan.Defination.Challan ObjChallan = new ABM6_Challan.Defination.Challan();
                    ABM6_Challan.ChallanTransaction ObjChallanTrans = new ABM6_Challan.ChallanTransaction();
                    ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                    string strItem = alstItem.SelText;
                    string strGrp = cmbGroup.Text;
                    txtDesign.Text = dataGridView1[dgvdesign.Name, dataGridView1.CurrentRow.Index].Value.ToString();
                    // The piece count is read from the stock quantity column, which is the column
                    // SetAddItemEdit fills from txtPcs.
                    txtPcs.Text = dataGridView1[dgvStockQty.Name, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[dgvRate.Name, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtItemRemarks.Text = dataGridView1[dgvRemarks.Name, dataGridView1.CurrentRow.Index].Value.ToString();
                }
                else
                {
                    // In any other mode the item and its group are read from the data layer by id,
                    // so the item list and group combo show the stored names, not the grid text.
                    ABM6_Challan.Defination.PChallan ObjChallan = new ABM6_Challan.Defination.PChallan();

                    ABM6_Challan.ChallanTransaction ObjChallanTrans = new ABM6_Challan.ChallanTransaction();
                    ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                    ObjItem = Program.ObjItemDL.ReadItem(ItemId);
                    alstItem.SelText = ((ABM6_Item.baseItem)ObjItem).Name__IM_ItemName;
                    // The selected item id is narrowed to int with Convert.ToInt32, which throws
                    // an OverflowException if the stored id does not fit.
                    alstItem.SelId = Convert.ToInt32(((ABM6_Item.baseItem)ObjItem).Id__IM_ItemId);

                    ABM6_Item.ItemGroup ObjGroup = new ABM6_Item.ItemGroup();
                    // The group is read using GrpId.
                    ObjGroup = Program.ObjItemDL.ReadGrpItem(GrpId);
                    cmbGroup.Text = ((ABM6_Item.baseItem)ObjGroup).Name__IM_ItemName.ToString();

                    txtDesign.Text = dataGridView1[dgvdesign.Name, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtPcs.Text = dataGridView1[dgvStockQty.Name, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[dgvRate.Name, dataGridView1.CurrentRow.Index].Value.ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        // Fill from Invoice 
        public void Fill_ControlsForInvoice(ref List<ABM6_Challan.Defination.Challan> ObjChallan)
        {
            int IntCnt = ObjChallan.Count;
            string StrChallan = "";

            try
            {
                txtid.Text = ((ABM6_Challan.baseChallan)ObjChallan[0]).Id__IM_Id.ToString();
                alstCustomer.SelId = int.Parse((((ABM6_Challan.baseChallan)ObjChallan[0]).CustomerId__IM_CustId).ToString());
                alstCustomer.SelText = ((ABM6_Challan.baseChallan)ObjChallan[0]).CustName.ToString();
                txtPrefix.Text = ((ABM6_Challan.baseChallan)ObjChallan[0]).Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ((ABM6_Challan.baseChallan)ObjChallan[0]).InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ((ABM6_Challan.baseChallan)ObjChallan[0]).InvoiceNumber__IM_InvoiceNo.ToString();
                for (int i = 0; i < IntCnt; i++)
                {
                    // Each challan number is followed by a comma and the last comma is trimmed off
                    // below. For example, challans 101 and 102 give "101,102,", which becomes
                    // "101,102".
                    StrChallan = StrChallan + ((ABM6_Challan.baseChallan)ObjChallan[i]).ChallanNo__IM_ChallanNo.ToString() + ",";
                }
                txtChallanNo.Text = StrChallan.TrimEnd(',');
                txtLrNo.Text = ((ABM6_Challan.baseChallan)ObjChallan[0]).LRNo__IM_LRNo.ToString();
                dtpChallanDate.Value = ((ABM6_Challan.baseChallan)ObjChallan[0]).ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ((ABM6_Challan.baseChallan)ObjChallan[0]).LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse((((ABM6_Challan.baseChallan)ObjChallan[0]).AgentId__IM_AgentId).ToString());
                alstAgent.SelText = ((ABM6_Challan.baseChallan)ObjChallan[0]).AgentName.ToString();
                alstTrasport.SelText = ((ABM6_Challan.baseChallan)ObjChallan[0]).TransportName__IM_Transport.ToString();
                alstDelivery.SelText = ((ABM6_Challan.baseChallan)ObjChallan[0]).DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ((ABM6_Challan.baseChallan)ObjChallan[0]).Remarks1__IM_Remarks1;
                txtTranRemarks.Text = ((ABM6_Challan.baseChallan)ObjChallan[0]).Remarks2__IM_Remarks2;

                // Once the header is set, the item lines of every challan in the list are loaded
                // into the grid.
                Fill_TransactionINvoice(ObjChallan);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills the grid with the item lines of every challan in the list. For each line it reads
        /// the item to find its group, then reads the group to get its name, so every line costs
        /// two data-layer reads.
        /// </summary>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            try
            {
                int itemid, groupid;
                int intRowNo = 0;

                ABM6_Item.ItemGroup ObjGroup = new ABM6_Item.ItemGroup();
                ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                int intRows = ObjlstChallanTran.Count;
                // AddColumns clears the grid once, before the lines of every challan go in.
                AddColumns();

                for (int i = 0; i < intRows; i++)
                {
                    for (int j = 0; j < ((ABM6_Challan.baseChallan)ObjlstChallanTran[i]).ItemDetail.Count; j++)
                    {
                        // Each row is inserted after the rows already added, so row 0 stays ahead
                        // of the inserted lines. The row number runs on across every challan in the list.
                        intRowNo++;
                        // Rows.Insert needs the index to be no more than the current row count, so
                        // inserting at 1 first needs a row to already be present at index 0.
                        dataGridView1.Rows.Insert(intRowNo, 1);
                        dataGridView1[dgvSno.Name, intRowNo].Value = intRowNo;
                        itemid = Convert.ToInt32(((ABM6_Challan.baseChallan)ObjlstChallanTran[i]).ItemDetail[j].ItemId__IT_ItemId.ToString());
                        ObjItem = Program.ObjItemDL.ReadItem(itemid);
                        groupid = Convert.ToInt32(((ABM6_Item.baseItem)ObjItem).GroupNo__IM_GrpNo.ToString());
                        ObjGroup = Program.ObjItemDL.ReadGrpItem(groupid);

                        // The customer id cell is set to the constant "1" for each loaded line.
                        dataGridView1[dgvCustId.Name, intRowNo].Value = "1";
                        dataGridView1[dgvItGrp.Name, intRowNo].Value = groupid;
                        dataGridView1[dgvGrpName.Name, intRowNo].Value = ((ABM6_Item.baseItem)ObjGroup).Name__IM_ItemName;
                        dataGridView1[dgvItName.Name, intRowNo].Value = ((ABM6_Challan.baseChallan)ObjlstChallanTran[i]).ItemDetail[j].ItemId__IT_ItemId.ToString();
                        dataGridView1[dgvItNameeng.Name, intRowNo].Value = ((ABM6_Challan.baseChallan)ObjlstChallanTran[i]).ItemDetail[j].ItemName.ToString();
                        dataGridView1[dgvtran.Name, intRowNo].Value = "I";
                        // Column 6 is addressed by position, not by name, and takes the first
                        // description field; moving that column would change which cell gets it.
                        dataGridView1[6, intRowNo].Value = ((ABM6_Challan.baseChallan)ObjlstChallanTran[i]).ItemDetail[j].Desc1__IT_Desc1;
                        dataGridView1[dgvdesign.Name, intRowNo].Value = ((ABM6_Challan.baseChallan)ObjlstChallanTran[i]).ItemDetail[j].Desc2__IT_Desc2;
                        dataGridView1[dgvStock.Name, intRowNo].Value = Convert.ToDouble(((ABM6_Challan.baseChallan)ObjlstChallanTran[i]).ItemDetail[j].StockQty__IT_StockQty.ToString());
                        dataGridView1[dgvPickQty.Name, intRowNo].Value = Convert.ToDouble(((ABM6_Challan.baseChallan)ObjlstChallanTran[i]).ItemDetail[j].InvQty__IT_InvQty.ToString());
                        dataGridView1[dgvStockQty.Name, intRowNo].Value = Convert.ToDouble(((ABM6_Challan.baseChallan)ObjlstChallanTran[i]).ItemDetail[j].Pcs__IT_Pcs.ToString());
                        // Metres are converted to double here, so a fractional value in
                        // Mtrs__IT_Mtrs is kept.
                        dataGridView1[dgvQty.Name, intRowNo].Value = Convert.ToDouble(((ABM6_Challan.baseChallan)ObjlstChallanTran[i]).ItemDetail[j].Mtrs__IT_Mtrs.ToString());
                        // Loaded lines are billed in metres, unlike lines added by hand, which
                        // SetAddItemEdit marks "P".
                        dataGridView1[dgvBillQty.Name, intRowNo].Value = "Mtrs.";
                        // Rate and subtotal are stored in the grid as strings, while the quantity
                        // columns above are stored as doubles.
                        dataGridView1[dgvRate.Name, intRowNo].Value = ((ABM6_Challan.baseChallan)ObjlstChallanTran[i]).ItemDetail[j].Rate__IT_Rate.ToString();
                        dataGridView1[dgvSubtotal.Name, intRowNo].Value = ((ABM6_Challan.baseChallan)ObjlstChallanTran[i]).ItemDetail[j].SubTotal__IT_SubTotal.ToString();

                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


       

        /// <summary>
        /// Loads one saved challan by id into the whole form. The header controls come first, then
        /// Fillgv fills the grid, then FillSetChargesAndTotal runs, then blnGridChanged is set. The
        /// result read here is kept in the ObjChallan field, the same object that btnSave_Click
        /// later fills through Set_DataObject and saves.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                ObjChallan = ObjChallanDL.Read_Challan_271120(Id);
                txtid.Text = Convert.ToInt64(ObjChallan.Id__IM_Id).ToString();
                alstCustomer.SelId = Convert.ToInt32(((ABM6_Challan.baseChallan)ObjChallan).CustomerId__IM_CustId);
                alstCustomer.SelText = ((ABM6_Challan.baseChallan)ObjChallan).CustName.ToString();
                dtpDate.Value = ((ABM6_Challan.baseChallan)ObjChallan).Date__IM_Date;
                // The order id is kept in the SelectedOrderId field; only the order number is
                // shown in a control.
                SelectedOrderId = ((ABM6_Challan.baseChallan)ObjChallan).OrderId__IM_OrderId;
                txtOrderNo.Text = ((ABM6_Challan.baseChallan)ObjChallan).OrderNo__IM_OrderNo.ToString();


                // The sales account combo is set by matching each item's Value to the stored sales
                // account id and showing that item's text. With no match the combo text stays as
                // it was; with more than one match the last one wins.
                for (int i = 0; i < cmbSales.Items.Count; i++)
                {
                    Weldano.AmisysItem objItem = new Weldano.AmisysItem();
                    objItem = (Weldano.AmisysItem)cmbSales.Items[i];
                    if (objItem.Value == ((ABM6_Challan.baseChallan)ObjChallan).SalesAccId__IM_SalesAccId)
                    {
                        cmbSales.Text = objItem.Text;
                    }
                }


                txtSuffix.Text = ((ABM6_Challan.baseChallan)ObjChallan).Suffix__IM_Suffix;

                // Only the exact value "Cash" shows "Cash Sale". Any other stored value, null
                // included, shows "Credit Sale".
                if (((ABM6_Challan.baseChallan)ObjChallan).CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Sale";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Sale";
                }

                txtPrefix.Text = ((ABM6_Challan.baseChallan)ObjChallan).Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ((ABM6_Challan.baseChallan)ObjChallan).InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ((ABM6_Challan.baseChallan)ObjChallan).InvoiceNumber__IM_InvoiceNo.ToString();
                txtChallanNo.Text = ((ABM6_Challan.baseChallan)ObjChallan).ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ((ABM6_Challan.baseChallan)ObjChallan).LRNo__IM_LRNo.ToString();
                txtBaleNo.Text = ((ABM6_Challan.baseChallan)ObjChallan).BaleNo__IM_BaleNo.ToString();
                txtNoOfBales.Text = ((ABM6_Challan.baseChallan)ObjChallan).NoOFBale__IM_NoOfBale.ToString();
                dtpChallanDate.Value = ((ABM6_Challan.baseChallan)ObjChallan).ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ((ABM6_Challan.baseChallan)ObjChallan).LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse((((ABM6_Challan.baseChallan)ObjChallan).AgentId__IM_AgentId).ToString());
                alstAgent.SelText = ((ABM6_Challan.baseChallan)ObjChallan).AgentName.ToString();
                dtpOrderdate.Value = ((ABM6_Challan.baseChallan)ObjChallan).OrderDate__IM_OrderDate;
                // The haste id is assigned with no conversion, unlike the customer and agent ids
                // above.
                alstHaste.SelId = ((ABM6_Challan.baseChallan)ObjChallan).HasteId__IM_HasteId;
                alstHaste.SelText = ((ABM6_Challan.baseChallan)ObjChallan).HasteName;
                alstTrasport.SelText = ((ABM6_Challan.baseChallan)ObjChallan).TransportName__IM_Transport.ToString();
                // The transport and delivery values go both into their list controls and into
                // plain text boxes.
                txtTransport.Text = ((ABM6_Challan.baseChallan)ObjChallan).TransportName__IM_Transport.ToString();
                alstDelivery.SelText = ((ABM6_Challan.baseChallan)ObjChallan).DeliveryAt__IM_DeliveryAt.ToString();
                txtDeliveryAt.Text = ((ABM6_Challan.baseChallan)ObjChallan).DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ((ABM6_Challan.baseChallan)ObjChallan).Remarks1__IM_Remarks1;
                txtTranRemarks.Text = ((ABM6_Challan.baseChallan)ObjChallan).Remarks2__IM_Remarks2;
                Fillgv(Id, ObjChallan);
                FillSetChargesAndTotal();
                blnGridChanged = true;
                // The total box is set last, so after the grid and charges are filled it shows the
                // bill amount stored with the challan.
                txtTotal.Text = ((ABM6_Challan.baseChallan)ObjChallan).BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the header for a new challan. AmiTheme.ClearFormControls runs first and the named
        /// controls are then reset one by one. If cmbCashCredit has no items, Items[0] throws, the
        /// catch reports it and the resets after it are skipped.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                AmiTheme.ClearFormControls(this);                

                alstCustomer.Clear();
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                alstTrasport.Clear();
                alstDelivery.Clear();
                txtChallanNo.Text = "";
                txtBaleNo.Text = "";
                txtBaleNo.Text = "";
                txtRemarks.Text = "";
                txtTransport.Text = "";
                txtNoOfBales.Text = "";
                
                // The cash or credit combo goes back to its first item, not to an empty text.
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                alstHaste.SelText = "";
                txtNoOfBales.Text = "";
                // The number of bales ends as "1", the default for a new challan.
                txtNoOfBales.Text = "1";
                txtCity.Text = "";

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Saves the challan. The checks run in a fixed order, and any failed check returns before
        /// anything is written: the three dates, a duplicate invoice number, at least one line,
        /// confirmation of a zero or negative amount, and a selected customer. After the save it
        /// fetches the next invoice number, rebuilds the grid after a successful save and can offer
        /// to print.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                long lngReturn = 0;
                string StrFlag = "T";
                string StrLogMessage = "";
                // Validate_Date_License returns false and fills StrLogMessage through ref when the
                // date is not accepted; the message is cleared before each of the next two checks
                // so that an old text is not reused.
                if (!LorraTor.MyString.Validate_Date_License((DateTime)dtpDate.Value, ref StrLogMessage))
                {
                    MessageBox.Show(StrLogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }

                StrLogMessage = "";
                if (!LorraTor.MyString.Validate_Date_License((DateTime)dtpOrderdate.Value, ref StrLogMessage))
                {
                    MessageBox.Show(StrLogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpOrderdate.Focus();
                    return;
                }

                StrLogMessage = "";
                if (!LorraTor.MyString.Validate_Date_License((DateTime)dtpLrDate.Value, ref StrLogMessage))
                {
                    MessageBox.Show(StrLogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpLrDate.Focus();
                    return;
                }

                List<ABM6_Challan.Defination.Challan> ObjlistChallan = new List<ABM6_Challan.Defination.Challan>();

                // The duplicate check uses prefix, suffix and number together, and passes ItemId,
                // which btnAdd_Click sets from txtid in edit mode. An empty or non-numeric invoice
                // number makes Int32.Parse throw, the catch reports it, and nothing is saved.
                bool Isduplicate = ObjChallanDL.IsDuplicate_InvoiceNo(txtPrefix.Text, txtSuffix.Text.ToString(), Int32.Parse(txtInvNo.Text.ToString()), ItemId); //Suffix

                if (Isduplicate == true)
                {
                    MessageBox.Show("Record No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }


                // Set_DataObject builds ObjChallan from the form; the line count and bill amount
                // checked next are read from that object, not from the grid.
                Set_DataObject();
                if (ObjChallan.ItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }
                if (ObjChallan.BillAmt__IM_BillAmt <= 0)
                {
                    // Only an explicit Yes lets a bill of zero or less go on to be saved.
                    switch (MessageBox.Show("Are You sure want to Save Zero Amount Bill", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            break;

                        case DialogResult.No:
                            return;
                    }
                }
                if (SaveFlag == "New")
                {
                    if (alstCustomer.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstCustomer.Focus();
                        return;
                    }
                    ObjChallan.SaveFlag = "New";
                    // A new record is sent with an empty where condition, while an edit below is
                    // limited to its own row by "IM_Id=" plus the challan id.
                    ObjChallan.WhereCondition = "";
                    lngReturn = ObjChallanDL.Save(ObjChallan);
                    if (lngReturn > 0)
                    {
                        LogMessage = "Record Saved Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();

                    }
                    else
                    {
                        LogMessage = "Record Not Saved.";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        // StrFlag "F" marks a failed save, so no print is offered below.
                        StrFlag = "F";
                    }
 

                }
                else if (SaveFlag == "Edit")
                {
                    if (alstCustomer.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstCustomer.Focus();
                        return;
                    }
                    ObjChallan.SaveFlag = "Edit";
                    ObjChallan.WhereCondition = "IM_Id=" + ObjChallan.Id__IM_Id;
                    lngReturn = ObjChallanDL.Save(ObjChallan);
                    // An edit counts as saved when Save returns the challan's id, more than 0.
                    if (lngReturn > 0)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);

                        Clear_Controls();
                        // Close does not end this method, so Get_InvNo and the print prompt below
                        // still run after an update.
                        Close();
                
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        StrFlag = "F";
                    }
             
                }

                // The next invoice number is fetched after every attempt that reaches this point,
                // whether the save worked or not.
                Get_InvNo();

                blnGridChanged = false;

                // After a successful save the rows and columns are removed and AddColumns builds
                // an empty grid again. A failed save keeps the grid so the user can try again.
                if (lngReturn > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();

                }
                // The value Save returned is the id that the print step uses to find the challan.
                long wl = lngReturn;



                if (StrFlag == "T")
                {
                    DialogResult StrMsgResult = MessageBox.Show("Do You want to Print Challan ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (StrMsgResult == DialogResult.No)
                    {
                        alstCustomer.Focus();
                        return;
                    }
                    // Printing here always uses the "Challan" report.
                    Direct_Print_AfterSave(wl, "Challan");
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints a saved challan. It first calls Delete_rpt_invoice(0), then
        /// InsertData_FromChallan_ToRptInvoice copies challan Id into the report data, and then the
        /// report file named by PrintFlag is either sent straight to the printer or shown in a
        /// viewer.
        /// </summary>
        public void Direct_Print_AfterSave(long Id,string PrintFlag)
        {
            try
            {
                // The delete runs before the insert so the report data is refilled for this
                // challan on every print.
                int intRetDelete = ObjChallanDL.Delete_rpt_invoice(0);
                ABM6_Challan.Defination.Challan ObjChallanLocal = new ABM6_Challan.Defination.Challan();
                string strrpt = "";
                ObjChallanDL.InsertData_FromChallan_ToRptInvoice(Id, "", "False", PrintFlag, 'Y');
                rptViewerCustomer oCustomCustomer = new rptViewerCustomer();


                // PrintFlag picks the report file: "Challan", "Transport", "Invoice" or
                // "InvoiceD". Any other value leaves strrpt empty and the report name unset.
                if (PrintFlag == "Challan")
                {
                    oCustomCustomer.ReportName = "ChallanDouble.rpt";
                    strrpt = "ChallanDouble.rpt";
                }
                else if (PrintFlag == "Transport")
                {
                    oCustomCustomer.ReportName = "Transport.rpt";
                    strrpt = "Transport.rpt";
                }
                else if (PrintFlag == "Invoice")
                {
                    oCustomCustomer.ReportName = "Invoice.rpt";
                    strrpt = "Invoice.rpt";
                }
                else if (PrintFlag == "InvoiceD")
                {
                    oCustomCustomer.ReportName = "InvoiceD.rpt";
                    strrpt = "InvoiceD.rpt";
                }

                oCustomCustomer.ReportPath = Program.oGlobal.RptPath;
                // Three parameter fields are declared, and the only parameter value set is the
                // machine id in item[0].
                oCustomCustomer.ParameterFieldCount = 3;
                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();
                // With preview unchecked the report goes to the printer through the static helper;
                // with preview checked the viewer form opens with the machine id as its first
                // parameter.
                if (!chkPrintPreview.Checked)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(strrpt, Program.oGlobal.RptPath, 3, item);
                }
                else
                {
                    oCustomCustomer.item[0] = Program.oGlobal.MacId.ToString();
                    oCustomCustomer.Show();
                }
            }

            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Splits a comma-separated text into five fields and writes them into row intRow: id, a
        /// number, a flag, a source and a last part. For example "5,12.5,P,S,#" gives id "5",
        /// number 12.5, flag "P", source "S" and last part "#". The last part keeps everything
        /// after the fourth comma, commas included.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string strPerc1;
                strPerc1 = strPerc;
                // Each step takes the text before the next comma, then keeps the rest after that
                // comma. With "5,12.5,P,S,#" (length 12) the id is "5" and the rest is
                // Substring(2, 10), which is "12.5,P,S,#".
                string StrId = strPerc1.Substring(0, strPerc1.IndexOf(','));
                // The rest is cut with an explicit length of the old length minus the field and
                // its comma, and this length fits only when the comma just found is the first one.
                // If a comma is missing, IndexOf returns -1, Substring(0, -1) throws, and the
                // catch reports it.
                strPerc1 = strPerc1.Substring(strPerc1.IndexOf(',') + 1, strPerc1.Length - StrId.Length - 1);
                string StrName = strPerc1.Substring(0, strPerc1.IndexOf(','));
                strPerc1 = strPerc1.Substring(strPerc1.IndexOf(',') + 1, strPerc1.Length - StrName.Length - 1);
                double StrDR = Convert.ToDouble(StrName);
                string StrFlg = strPerc1.Substring(0, strPerc1.IndexOf(','));
                strPerc1 = strPerc1.Substring(strPerc1.IndexOf(',') + 1, strPerc1.Length - StrFlg.Length - 1);
                string strDate;
                string strDbSource = strPerc1.Substring(0, strPerc1.IndexOf(','));
                strPerc1 = strPerc1.Substring(strPerc1.IndexOf(',') + 1, strPerc1.Length - strDbSource.Length - 1);
                strDate = strPerc1;


                // The fields reuse the grid's item columns: id into the bill unit column, the
                // number into the item name column, and the source into the group column.
                dataGridView1[dgvBillQty.Name, intRow].Value = StrId;
                dataGridView1[dgvItNameeng.Name, intRow].Value = StrDR.ToString();
                dataGridView1[dgvRate.Name, intRow].Value = StrFlg;
                dataGridView1[dgvItGrp.Name, intRow].Value = strDbSource;
                // The last part "#" leaves the rate column holding only the flag, for example "P".
                // Any other last part is added to the flag, for example "P" and "X" give "PX".
                if(strDate == "#")
                {
                    dataGridView1[dgvRate.Name, intRow].Value = StrFlg; 
                }
                else
                {
                    dataGridView1[dgvRate.Name, intRow].Value = StrFlg + strDate;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
