/*
 * Item-line handling for a purchase-return form whose data lives in dataGridView1. Rows are
 * written by SetAddItemNew or SetAddItemEdit, filled in bulk from challan lists or a saved
 * purchase record, and loaded back into the entry controls for editing. Shared form state ties
 * these steps together: Flag ("N" adds, "E" edits), IntRow (the row being edited) and SaveFlag
 * (New, Edit or View). Fill_Controls_From_GridView sets Flag and IntRow, AddItem reads them, and
 * SetAddItemEdit or Clear_GridTextBoxes sets Flag back to "N". Each method catches its own
 * exceptions, shows the message and writes it to the exception log, so a failure leaves the grid
 * as far as it got.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice;
using System.Security.AccessControl;
using Weldano;
using ABM6_Challan.DataLayer;
using ABM6_Reference.DataLayer;
using ABM6_Reference.Defination;
using ABM6_Challan.Defination;
using ABM6_Challan;
using ABM6_Item.DataLayer;
using ABM6_Item.Defination;
using ABM6_Item;
using Newtonsoft.Json.Linq;
using ABM6_Account.DataLayer;
using ABM6_Account.Defination;
using ABM6_Account;
using ABM6_Quote.Defination;
namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnNewVALRALIN : Form
    {
        #region Control Events

        /// <summary>
        /// Appends one item row from the entry controls, after the rows whose Status is "I". A
        /// duplicate ItemId among those rows triggers a Yes/No prompt, and a meters value of zero
        /// or less is refused before anything is written.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                // intRow starts at 1, so the new row goes one past the count of "I" rows. For
                // example, with row 0 and two item rows, intRow ends at 3 and the row is inserted
                // at index 3.
                int i, intRow = 1;
                String check = "";
                int Countrow = dataGridView1.Rows.Count;
                for (int j = 0; j < Countrow; j++)
                {
                    // A row whose Status cell is null throws here, and the catch reports it; no
                    // row is added in that case.
                    if (dataGridView1[GC.Status, j].Value.ToString() == "I")
                    {
                        if (dataGridView1[GC.ItemId, j].Value.ToString() == alstItem.SelId.ToString())
                        {
                            check = "T";
                        }
                    }
                }
                // check is only ever "" or "T". Answering No returns focus to the item picker and
                // leaves the grid unchanged.
                if (check.ToString() == "T")
                {
                    DialogResult dr = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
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
                double TotalMeters = 0, Rate = 0, Total = 0;
                if (Convert.ToDouble(txtMeterQty.Text.ToString()) <= 0)
                {
                    MessageBox.Show("Meters. Must be greater then zero");
                    return;
                }
                for (i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1[GC.Status, i].Value.ToString() == "I")
                    {
                        intRow = intRow + 1;
                    }
                }
                dataGridView1.Rows.Insert(intRow, 1);
                dataGridView1[GC.SrNo, intRow].Value = intRow;
                dataGridView1[GC.AccountId, intRow].Value = alstCustomer.SelId;
                dataGridView1[GC.GrpId, intRow].Value = alstItem.SelGroupId.ToString();
                dataGridView1[GC.GrpName, intRow].Value = alstItem.SelGroup.ToString();
                dataGridView1[GC.ItemId, intRow].Value = alstItem.SelId.ToString();
                dataGridView1[GC.ItemName, intRow].Value = alstItem.SelText.ToString();
                dataGridView1[GC.Desc14, intRow].Value = txtCategory.Text;
                dataGridView1[GC.Desc15, intRow].Value = cmbGodwon.Text;
                dataGridView1[GC.Narration, intRow].Value = txtRollNo.Text;
                dataGridView1[GC.Desc20, intRow].Value = txtBox.Text;
                // lstCaseNo must have a selected AmisysItem; with no selection the cast yields
                // null, the call throws, and the row inserted above is left partly filled.
                dataGridView1[GC.ItemName2, intRow].Value = ((AmisysItem)lstCaseNo.SelectedItem).Text.ToString();
                dataGridView1[GC.Desc21, intRow].Value = ((AmisysItem)lstCaseNo.SelectedItem).Text2.ToString();
                dataGridView1[GC.Status, intRow].Value = "I";
                dataGridView1[GC.Priority, intRow].Value = ((AmisysItem)lstCaseNo.SelectedItem).Value.ToString();
                dataGridView1[GC.PendingQty, intRow].Value = txtPenQty.Text.ToString();
                // This compares strings, not numbers: pending "10" against meters "10" gives "T",
                // but "10" against "10.0" gives "F".
                if (txtPenQty.Text.ToString() == txtMeterQty.Text.ToString())
                {
                    dataGridView1[GC.ClearFlag, intRow].Value = "T";
                }
                else
                {
                    dataGridView1[GC.ClearFlag, intRow].Value = "F";
                }
                dataGridView1[GC.Desc19, intRow].Value = "M";
                dataGridView1[GC.Mtrs, intRow].Value = txtMeterQty.Text.ToString();
                dataGridView1[GC.Rate, intRow].Value = txtRate.Text.ToString();
                // Total is meters times rate, e.g. 12.5 × 40 = 500, and is stored in the cell as
                // text.
                TotalMeters = Convert.ToDouble(txtMeterQty.Text);
                Rate = Convert.ToDouble(txtRate.Text);
                Total = TotalMeters * Rate;
                dataGridView1[GC.Total, intRow].Value = Total.ToString();
                // The current cell is moved to the last row and then to the new row. This scrolls
                // the grid so the new row is in view.
                dataGridView1.CurrentCell = dataGridView1[GC.SrNo, dataGridView1.Rows.Count - 1];
                dataGridView1.CurrentCell = dataGridView1[GC.SrNo,intRow];
                // Countrow is the row count before the insert, so after the insert it indexes the
                // grid's last row. Its Mtrs and Total cells feed txtP and txtTotal.
                txtP.Text = dataGridView1[GC.Mtrs,Countrow].Value.ToString();
                txtTotal.Text = dataGridView1[GC.Total, Countrow].Value.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Overwrites the row at IntRow, which Fill_Controls_From_GridView set, with the current
        /// entry values, then returns the form to add mode. Unlike SetAddItemNew, there is no
        /// duplicate check and no blank-to-"0" defaulting.
        /// </summary>
        public void SetAddItemEdit()
        {
            try
            {
                int intRow = IntRow;
                double Total = 0;
                double TotalMeters = 0;
                int Countrow = dataGridView1.Rows.Count;
                // A blank meters field throws FormatException here rather than showing the
                // message, and the catch reports it.
                if (Convert.ToDouble(txtMeterQty.Text.ToString()) <= 0)
                {
                    MessageBox.Show("Meters. Must be greater then zero");
                    return;
                }
                // SrNo is set to the row index, the same numbering Fill_SequenceNo uses.
                dataGridView1[GC.SrNo, intRow].Value = intRow;
                dataGridView1[GC.AccountId, intRow].Value = alstCustomer.SelId;
                dataGridView1[GC.GrpId, intRow].Value = alstItem.SelGroupId.ToString();
                dataGridView1[GC.GrpName, intRow].Value = alstItem.SelGroup.ToString();
                dataGridView1[GC.ItemId, intRow].Value = alstItem.SelId.ToString();
                dataGridView1[GC.ItemName, intRow].Value = alstItem.SelText.ToString();
                dataGridView1[GC.Status, intRow].Value = "I";
                dataGridView1[GC.Desc14, intRow].Value = txtCategory.Text;
                dataGridView1[GC.Desc15, intRow].Value = cmbGodwon.Text;
                dataGridView1[GC.Narration, intRow].Value = txtRollNo.Text;
                dataGridView1[GC.Desc20, intRow].Value = txtBox.Text;
                dataGridView1[GC.ItemName2, intRow].Value = ((AmisysItem)lstCaseNo.SelectedItem).Text.ToString();
                dataGridView1[GC.Desc21, intRow].Value = ((AmisysItem)lstCaseNo.SelectedItem).Text2.ToString();
                dataGridView1[GC.Priority, intRow].Value = ((AmisysItem)lstCaseNo.SelectedItem).Value.ToString();
                dataGridView1[GC.PendingQty, intRow].Value = txtPenQty.Text.ToString();
                // The same exact string comparison as in SetAddItemNew decides ClearFlag.
                if (txtPenQty.Text.ToString() == txtMeterQty.Text.ToString())
                {
                    dataGridView1[GC.ClearFlag, intRow].Value = "T";
                }
                else
                {
                    dataGridView1[GC.ClearFlag, intRow].Value = "F";
                }
                dataGridView1[GC.Desc19, intRow].Value = "M";
                dataGridView1[GC.Mtrs, intRow].Value = txtMeterQty.Text.ToString();
                dataGridView1[GC.Rate, intRow].Value = txtRate.Text.ToString();
                TotalMeters = Convert.ToDouble(txtMeterQty.Text);
                double Rate = Convert.ToDouble(txtRate.Text);
                Total = TotalMeters * Rate;
                dataGridView1[GC.Total, intRow].Value = Total.ToString();
                // No row was inserted, so the last row is at Countrow - 1, not Countrow as in
                // SetAddItemNew.
                txtP.Text = dataGridView1[GC.Mtrs, Countrow - 1].Value.ToString();
                txtTotal.Text = dataGridView1[GC.Total, Countrow - 1].Value.ToString();
                // The reset happens only after every cell is written. A failure earlier leaves
                // Flag at "E", so the next AddItem still edits IntRow.
                Flag = "N";
                btnAdd.Text = "&Add";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Passes the add button action to the new-row or edit-row path using SaveFlag and Flag. In
        /// View mode, or with any other Flag value, it does nothing.
        /// </summary>
        public void AddItem(Int64 Id)
        {
            try
            {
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
        /// <summary>
        /// Empties the item entry fields, moves focus to the group combo and puts the form back in
        /// add mode. txtPenQty and the lstCaseNo selection are left as they are.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                alstItem.Clear();
                txtMeterQty.Text = "";
                txtRate.Text = "";
                txtRollNo.Text = "";
                txtBox.Text = "";
                txtCategory.Text = "";
                cmbGroup.Focus();
                Flag = "N";
                btnAdd.Text = "&Add";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills the header controls from a list of challans and then fills the grid from all of
        /// their item lines. Header values come only from the first challan; only the challan
        /// numbers are collected from every entry.
        /// </summary>
        public void Fill_ControlsForInvoice(ref List<ABM6_Challan.Defination.Challan> ObjChallan)
        {
            try
            {
                int Count = ObjChallan.Count;
                
                String strChallanNo="";
                
                // An empty list throws ArgumentOutOfRangeException on ObjChallan[0], and the catch
                // reports it before any control changes.
                txtid.Text = ObjChallan[0].Id__IM_Id.ToString();
                
                alstCustomer.SelId = Int32.Parse(ObjChallan[0].CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjChallan[0].CustName.ToString();

                txtPrefix.Text = ObjChallan[0].Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjChallan[0].InvNo__IM_InvNo.ToString();
                
                txtInvoiceNo.Text = ObjChallan[0].InvoiceNumber__IM_InvoiceNo.ToString();
                // The numbers are joined with a trailing comma, which TrimEnd then removes:
                // challans 12 and 15 give "12,15," and then "12,15".
                for (int j = 0; j < Count; j++)
                {
                    strChallanNo += ObjChallan[j].ChallanNo__IM_ChallanNo.ToString() + ",";
                }
                txtChallanNo.Text = strChallanNo.TrimEnd(',');
                txtLrNo.Text = ObjChallan[0].LRNo__IM_LRNo.ToString();
                dtpChallanDate.Value = ObjChallan[0].ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjChallan[0].LRDate__IM_LRDate;
                alstAgent.SelId = Int32.Parse(ObjChallan[0].AgentId__IM_AgentId.ToString());
                alstAgent.SelText=ObjChallan[0].AgentName.ToString();
                txtRemarks.Text = ObjChallan[0].Remarks1__IM_Remarks1;
                Fill_TransactionINvoice(ObjChallan);
                int n;
                n = dataGridView1.Rows.Count;
                // The grid's last row supplies the summary: its Quantity goes to txtP here,
                // whereas the single-row add methods use Mtrs.
                txtP.Text = dataGridView1[GC.Quantity, n - 1].Value.ToString();
                txtTotal.Text = dataGridView1[GC.Total, n - 1].Value.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Each detail line is inserted at index RowNo, which runs on across challans, so each
        /// later challan's lines follow the lines already added.
        /// </summary>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            try
            {
                int ItemId;
                int GroupNo;
                ItemGroup objGrp = new ItemGroup();
                ABM6_Item.Item objItem = new ABM6_Item.Item();
                int rCnt = ObjlstChallanTran.Count;
                // RowNo is incremented before each insert, so the first detail line lands at index
                // 1 and index 0 is never written by this loop. For example, two challans with 2
                // and 3 lines fill rows 1 to 5.
                int RowNo = 0;
                // AddColumns clears the grid, so it runs once, before the first insert.
                AddColumns();
                for (int r = 0; r < rCnt; r++)
                {
                    for (int i = 0; i < ObjlstChallanTran[r].ItemDetail.Count; i++)
                    {
                        RowNo++;
                        // Inserting at index 1 needs the grid to hold at least one row after
                        // AddColumns; otherwise Insert throws, and the catch stops the fill at
                        // that point.
                        dataGridView1.Rows.Insert(RowNo, 1);
                        
                        dataGridView1[GC.SrNo, RowNo].Value = RowNo;
                        ItemId = Convert.ToInt32(ObjlstChallanTran[r].ItemDetail[i].ItemId__IT_ItemId.ToString());
                        // Each line makes two lookups, the item for its group number and then the
                        // group for its name. An item or group that can't be read stops the whole
                        // fill through the catch.
                        objItem = Program.ObjItemDL.ReadItem(ItemId);
                        GroupNo = Convert.ToInt32(objItem.GroupNo__IM_GrpNo.ToString());
                        objGrp = Program.ObjItemDL.ReadGrpItem(GroupNo);
                        // AccountId is set to "1" for every challan line, not to the selected
                        // customer's id as in SetAddItemNew.
                        dataGridView1[GC.AccountId, RowNo].Value = "1";
                        dataGridView1[GC.GrpId, RowNo].Value = GroupNo;
                        dataGridView1[GC.GrpName, RowNo].Value = objGrp.Name__IM_ItemName;
                        dataGridView1[GC.ItemId, RowNo].Value = ObjlstChallanTran[r].ItemDetail[i].ItemId__IT_ItemId.ToString();
                        dataGridView1[GC.ItemName, RowNo].Value = ObjlstChallanTran[r].ItemDetail[i].ItemName.ToString();
                        dataGridView1[GC.Status, RowNo].Value = "I";
                        dataGridView1[GC.Desc14, RowNo].Value = ObjlstChallanTran[r].ItemDetail[i].Desc1__IT_Desc1;
                        dataGridView1[GC.Desc15, RowNo].Value = ObjlstChallanTran[r].ItemDetail[i].Desc2__IT_Desc2;
                        // The quantity and meters cells hold doubles here, while Rate and Total
                        // below stay strings, as they do in the manual add paths.
                        dataGridView1[GC.StockQty, RowNo].Value = Convert.ToDouble(ObjlstChallanTran[r].ItemDetail[i].StockQty__IT_StockQty.ToString());
                        dataGridView1[GC.InvoiceQty, RowNo].Value = Convert.ToDouble(ObjlstChallanTran[r].ItemDetail[i].InvQty__IT_InvQty.ToString());
                        dataGridView1[GC.Quantity, RowNo].Value = Convert.ToDouble(ObjlstChallanTran[r].ItemDetail[i].Pcs__IT_Pcs.ToString());
                        // The meters value may have a fractional part.
                        dataGridView1[GC.Mtrs, RowNo].Value = Convert.ToDouble(ObjlstChallanTran[r].ItemDetail[i].Mtrs__IT_Mtrs.ToString());
                        dataGridView1[GC.Rate, RowNo].Value = ObjlstChallanTran[r].ItemDetail[i].Rate__IT_Rate.ToString();
                        dataGridView1[GC.Total, RowNo].Value = ObjlstChallanTran[r].ItemDetail[i].SubTotal__IT_SubTotal.ToString();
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
        /// <summary>
        /// Loads a saved purchase by Id into ObjInvoice, copies its header into the controls, fills
        /// the grid and charges, and sets the work area's enabled state from SaveFlag. The customer
        /// picker is disabled, so a loaded record keeps its customer.
        /// </summary>
        public void Fill_ControlsWithData(Int64 Id)
        {
            try
            {
                ObjInvoice = ObjPurchaseDL.Read_Purchase(Id);
                alstCustomer.Enabled = false;
                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();
                alstCustomer.SelId = Int32.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjInvoice.CustName.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix;
                txtPurchaseInvNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo;
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjInvoice.LRDate__IM_LRDate;
                alstAgent.SelId = Int32.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                // This finds the sales account entry whose Value equals the record's sales account
                // id. If none matches, cmbsales keeps its current text; if several match, the last
                // one wins.
                for (int i = 0; i < cmbsales.Items.Count; i++)
                {
                    AmisysItem values = new AmisysItem();
                    values = (AmisysItem)cmbsales.Items[i];
                    if (values.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        cmbsales.Text = values.Text;
                    }
                }
                // Only the exact value "Cash" maps to "Cash Purchase"; any other value, null
                // included, shows "Credit Purchase". Both texts match the items that
                // Clear_Controls loads into cmbCashCredit.
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Purchase";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Purchase";   
                }
                txtTransport.Text = ObjInvoice.TransportName.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                // The grid must be filled before FillSetChargesAndTotal runs.
                Fillgv(Id);

                FillSetChargesAndTotal();
                if (SaveFlag == "View")
                {
                    gbWork.Enabled = false;
                }
                else
                {
                    gbWork.Enabled = true;
                }

                // This runs last, so the stored bill amount replaces whatever total the grid and
                // charge steps put in txtTotal.
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();

                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Resets the form for a new entry: it clears the grid-changed flag, clears the controls,
        /// and reloads the sales, item group, cash/credit and godown lists with their defaults.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                blnGridChanged = false;
                AmiTheme2016.ClearFormControls(this);
                alstCustomer.Clear();

                alstAgent.SelId = 0;
                alstAgent.SelText = "";


                txtChallanNo.Text = "";
                txtBaleNo.Text = "";
                txtRemarks.Text = "";
                txtTransport.Text = "";
                txtDeliveryAt.Text = "";
                txtLrNo.Text = "";
                txtPurchaseInvNo.Text = "";
                fill_comboSales();
                Fill_ComboItemGrp();
                // Items are cleared before adding, so repeated calls don't add the two entries
                // again; index 0 makes "Credit Purchase" the default.
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Purchase");
                cmbCashCredit.Items.Add("Cash Purchase");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                cmbGodwon.Items.Clear();
                cmbGodwon.Items.Add("Shop");
                cmbGodwon.Items.Add("Godown");
                // Index 0 makes "Shop" the default godown.
                cmbGodwon.Text = cmbGodwon.Items[0].ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Copies the current grid row back into the entry controls and switches the form to edit
        /// mode. This works only for item rows, meaning Status "I" with an AccountId that has no
        /// 'T'.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                // If the grid has no current row, dgrCurrentRow becomes null and the next line
                // throws into the catch.
                DataGridViewRow dgrCurrentRow = new DataGridViewRow();
                dgrCurrentRow = dataGridView1.CurrentRow;
                if (dataGridView1[GC.Status, dgrCurrentRow.Index].Value != null)
                {
                    if (dataGridView1[GC.Status, dgrCurrentRow.Index].Value.ToString() != "")
                    {
                        if (dataGridView1[GC.AccountId, dgrCurrentRow.Index].Value.ToString().Contains('T') == false)
                        {
                            if (dataGridView1[GC.Status, dgrCurrentRow.Index].Value.ToString() == "I")
                            {
                                // IntRow records which row SetAddItemEdit will overwrite later.
                                IntRow = dgrCurrentRow.Index;
                                GrpId = int.Parse(dataGridView1[GC.GrpId, dgrCurrentRow.Index].Value.ToString());
                                String strCodeName = dataGridView1[GC.GrpName, dgrCurrentRow.Index].Value.ToString();
                                cmbGroup.Text = strCodeName.ToString();
                                alstItem.SelGroup = strCodeName.ToString();
                                alstItem.SelGroupId = GrpId;
                                Int32 ItemId = Int32.Parse(dataGridView1[GC.ItemId, dgrCurrentRow.Index].Value.ToString());
                                String ItemName = dataGridView1[GC.ItemName, dgrCurrentRow.Index].Value.ToString();
                                alstItem.SelText = ItemName.ToString();
                                alstItem.SelId = ItemId;
                                // Each optional cell is copied only when it is non-null and
                                // non-empty. An empty cell leaves the control with its earlier
                                // value instead of clearing it.
                                if (dataGridView1[GC.Desc14, dgrCurrentRow.Index].Value != null)
                                {
                                    if (dataGridView1[GC.Desc14, dgrCurrentRow.Index].Value.ToString() != "")
                                    {
                                        txtCategory.Text = dataGridView1[GC.Desc14, dgrCurrentRow.Index].Value.ToString();
                                    }
                                }
                                if (dataGridView1[GC.Desc15, dgrCurrentRow.Index].Value != null)
                                {
                                    if (dataGridView1[GC.Desc15, dgrCurrentRow.Index].Value.ToString() != "")
                                    {
                                        cmbGodwon.Text = dataGridView1[GC.Desc15, dgrCurrentRow.Index].Value.ToString();
                                    }
                                }
                                // lstCaseNo.Text is set after Fill_ListBox, so the case number is
                                // matched against the list as that call leaves it.
                                Fill_ListBox();
                                if (dataGridView1[GC.ItemName2, dgrCurrentRow.Index].Value != null)
                                {
                                    if (dataGridView1[GC.ItemName2, dgrCurrentRow.Index].Value.ToString() != "")
                                    {
                                        lstCaseNo.Text = dataGridView1[GC.ItemName2, dgrCurrentRow.Index].Value.ToString();
                                    }
                                }
                                if (dataGridView1[GC.Narration, dgrCurrentRow.Index].Value != null)
                                {
                                    if (dataGridView1[GC.Narration, dgrCurrentRow.Index].Value.ToString() != "")
                                    {
                                        txtRollNo.Text = dataGridView1[GC.Narration, dgrCurrentRow.Index].Value.ToString();
                                    }
                                }
                                if (dataGridView1[GC.Desc20, dgrCurrentRow.Index].Value != null)
                                {
                                    if (dataGridView1[GC.Desc20, dgrCurrentRow.Index].Value.ToString() != "")
                                    {
                                        txtBox.Text = dataGridView1[GC.Desc20, dgrCurrentRow.Index].Value.ToString();
                                    }
                                }
                                if (dataGridView1[GC.Mtrs, dgrCurrentRow.Index].Value != null)
                                {
                                    if (dataGridView1[GC.Mtrs, dgrCurrentRow.Index].Value.ToString() != "")
                                    {
                                        txtMeterQty.Text = dataGridView1[GC.Mtrs, dgrCurrentRow.Index].Value.ToString();
                                    }
                                }
                                if (dataGridView1[GC.Rate, dgrCurrentRow.Index].Value != null)
                                {
                                    if (dataGridView1[GC.Rate, dgrCurrentRow.Index].Value.ToString() != "")
                                    {
                                        txtRate.Text = dataGridView1[GC.Rate, dgrCurrentRow.Index].Value.ToString();

                                    }
                                }
                                // Flag is set only after every field is loaded, so a failure
                                // partway leaves the form in add mode.
                                Flag = "E";
                            }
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
        /// <summary>
        /// Handles a row deletion that can be cancelled. Yes keeps the deletion, recalculates the
        /// grid if it has changed, and reruns the customer selection logic. No cancels the deletion
        /// and makes sure the row stays visible.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                switch (MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete",
                   MessageBoxButtons.YesNo,
                   MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        if (blnGridChanged)
                        {
                            AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                        }
                        alstCustomer_SelIndexChanged();
                        break;
                    case DialogResult.No:
                        e.Cancel = true;
                        if (e.Cancel)
                        {
                            e.Row.Visible = true;
                        }
                        break;

                }


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sets each item row's SrNo to its grid index. After a row is removed, the numbers follow
        /// the rows' new positions: rows 1 to 4 with row 2 deleted become 1, 2 and 3. Rows with
        /// another Status keep their SrNo.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long count = dataGridView1.Rows.Count;
                for (int i = 0; i < count; i++)
                {
                    // A null Status cell throws here and ends the renumbering at that row.
                    if (dataGridView1[GC.Status, i].Value.ToString() == "I")
                    {
                        dataGridView1[GC.SrNo, i].Value = i;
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
        /// <summary>
        /// Puts focus on the item picker. Any exception is swallowed without a message or log
        /// entry.
        /// </summary>
        public void Focus_Function()
        {
            try
            {
                alstItem.Focus();
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Splits a comma-separated charges string into flag, first percent, second percent,
        /// account name and the remainder, and writes them into the row at intRow. For example,
        /// "P,5,2.5,Freight,#" sets Desc19 "P", ItemName "5", GrpId "Freight" and Rate "2.5".
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                String strChargesData = "";
                strChargesData = strPerc;
                // Each step takes the text up to the next comma, then keeps everything after it.
                // With fewer than four commas, IndexOf returns -1, Substring throws, and the catch
                // reports it before any cell is written.
                String strFlag = strChargesData.Substring(0, strChargesData.IndexOf(','));
                strChargesData = strChargesData.Substring(strChargesData.IndexOf(',') + 1, strChargesData.Length - strFlag.Length - 1);
                String strPercent1 = strChargesData.Substring(0, strChargesData.IndexOf(','));
                strChargesData = strChargesData.Substring(strChargesData.IndexOf(',') + 1, strChargesData.Length - strPercent1.Length - 1);
                // Only the first percent is parsed as a number, so "5.0" comes back as "5". The
                // second percent is kept as the original text.
                double Perc1 = Convert.ToDouble(strPercent1);
                String Percent2 = strChargesData.Substring(0, strChargesData.IndexOf(','));
                strChargesData = strChargesData.Substring(strChargesData.IndexOf(',') + 1, strChargesData.Length - Percent2.Length - 1);

                String PmAndAmt;
                String AccName = strChargesData.Substring(0, strChargesData.IndexOf(','));
                strChargesData = strChargesData.Substring(strChargesData.IndexOf(',') + 1, strChargesData.Length - AccName.Length - 1);
                // The remainder is everything after the fourth comma, so it may contain further
                // commas.
                PmAndAmt = strChargesData;
                dataGridView1[GC.Desc19, intRow].Value = strFlag;
                dataGridView1[GC.ItemName, intRow].Value = Perc1.ToString();
                dataGridView1[GC.Rate, intRow].Value = Percent2;
                dataGridView1[GC.GrpId, intRow].Value = AccName;
                // A remainder of "#" leaves Rate as the second percent. Any other remainder is
                // appended directly: "2.5" and "+100" give "2.5+100".
                if (PmAndAmt == "#")
                {
                    dataGridView1[GC.Rate, intRow].Value = Percent2;
                }
                else
                {
                    dataGridView1[GC.Rate, intRow].Value = Percent2 + PmAndAmt;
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
