/*
 * Handles a jobwork purchase entry form: it loads a saved purchase or a list of challans into the
 * header controls and a line-item grid, copies values between the item-entry controls and grid
 * rows, and resets the form for a new entry. SaveFlag ("New", "Edit", "View") picks the branch in
 * several methods. Flag links two of them: Fill_Controls_From_GridView sets it to "E" for the
 * selected item row, and FillItemGV then updates that row and sets Flag back to "N", so later
 * calls insert a new row. Grid cells are addressed by fixed column numbers, and "I" in column 10
 * marks a row as an item row. Each method catches its own exceptions, shows the message and writes
 * it to the exception log in the same format.
 */
#region Using directives

using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

using Weldano;
using ClassLibrary1;
using ABM6_Challan.Defination;
using ABM6_Challan;
using LorraTor;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM6_Item;
using ABM6_Item.Defination;
using ABM6_Reports;
using System.Collections.Generic;
using SyncModels;

#endregion

namespace ABM_6.Forms.InvoiceP
{
    using Item = ABM6_Item.Item;
    using Challan = ABM6_Challan.Defination.Challan;
    public partial class frmJobworkNew : Form
    {
        /// <summary>
        /// Resets only the item-entry controls so the next line can be keyed in; header fields such
        /// as customer and challan number keep their values.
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
                // Focus goes to the group combo because group is the first field of a new item
                // line.
                cmbGroup.Focus();
                // The unit list is cleared before it is refilled, so it always has exactly two
                // entries and Items[1] below is "MTRS". Meters is therefore the default unit after
                // each reset.
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void FillItemGV(long Id)
        {
            try
            {
                int rwcnt = 0;
                int RowCount;
                int ItmId;
                AmisysItem oItem;

                // The check that an item is selected exists only in the New branch; the Edit
                // branch goes on without it.
                if (SaveFlag == "New")
                {
                    if (alstItem.SelText == "")
                    {
                        MessageBox.Show("Please Select Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstItem.Focus();
                        return;
                    }
                    if (Flag == "N")  // when New Record To Be Inserted
                    {
                        RowCount = dataGridView1.Rows.Count;
                        oItem = alstItem.SelectedItem;
                        // A duplicate item is refused before any other check. Column 4 of each
                        // existing row is parsed as an int, so a row with an empty or non-numeric
                        // column 4 throws, and the catch turns that into an error message.
                        for (rwcnt = 0; rwcnt < RowCount; rwcnt++)
                        {
                            ItmId = int.Parse(dataGridView1[4, rwcnt].Value.ToString());
                            if (ItmId == oItem.Value)
                            {
                                MessageBox.Show("Item Already Exist..", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }

                        // A pcs value of zero or less is refused before any row is added, so every
                        // inserted row has a positive quantity.
                        if ((Convert.ToDouble(txtPcs.Text.ToString()) <= 0))
                        {
                            MessageBox.Show("Pcs. Must be greater then zero", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        // rwcnt still holds RowCount from the loop. It is read again here so the
                        // new row is written at this index, and its serial in column 0 is the
                        // index plus one: a grid with 3 rows gets serial 4 at index 3.
                        rwcnt = dataGridView1.Rows.Count;

                        // The test is on the count before adding. A grid with 22 rows may still
                        // get a 23rd, but once it holds 23 or more rows a new one is refused.
                        if (rwcnt > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1.Rows.Add();

                            dataGridView1[0, rwcnt].Value = rwcnt + 1;
                            // If no group is selected, SelectedItem is null and reading Value
                            // throws; the catch reports it and no cells after column 0 are filled.
                            AmisysItem oGrpItem = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, rwcnt].Value = oGrpItem.Value.ToString();
                            dataGridView1[2, rwcnt].Value = oGrpItem.Text.ToString();
                            oItem = alstItem.SelectedItem;
                            dataGridView1[3, rwcnt].Value = oItem.Value.ToString();
                            dataGridView1[4, rwcnt].Value = oItem.Text.ToString();
                            dataGridView1[5, rwcnt].Value = alstDesign.SelId;
                            dataGridView1[6, rwcnt].Value = alstDesign.SelText;
                            // This branch stores pcs in column 7 as a double. The other three
                            // branches store the raw text.
                            dataGridView1[7, rwcnt].Value = Convert.ToDouble(txtPcs.Text.ToString());
                            dataGridView1[8, rwcnt].Value = Convert.ToDouble(txtRate.Text);

                            double Num1 = Convert.ToDouble(txtPcs.Text);
                            double Num2 = Convert.ToDouble(txtRate.Text);
                            double result = Num1 * Num2;
                            dataGridView1[9, rwcnt].Value = result;
                            dataGridView1[10, rwcnt].Value = txtRemarks.Text;
                        }
                    }
                    else if (Flag == "E")   // when A Record Is Modified
                    {
                        if ((Convert.ToDouble(txtPcs.Text.ToString()) <= 0))
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }
                        // In edit mode the target row is the current row, CurrentRow.Index.
                        rwcnt = dataGridView1.CurrentRow.Index;
                        // The upper limit of 22 applies to the row being edited. Row indexes
                        // above 22 are refused.
                        if (rwcnt > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {

                            // The serial in column 0 is rewritten from the row's position, so an
                            // edited row keeps a serial that matches its index.
                            dataGridView1[0, rwcnt].Value = rwcnt + 1;
                            AmisysItem oGrpItem = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, rwcnt].Value = oGrpItem.Value.ToString();
                            dataGridView1[2, rwcnt].Value = oGrpItem.Text.ToString();
                            oItem = alstItem.SelectedItem;
                            dataGridView1[3, rwcnt].Value = oItem.Value.ToString();
                            dataGridView1[4, rwcnt].Value = oItem.Text.ToString();
                            dataGridView1[5, rwcnt].Value = alstDesign.SelId;
                            dataGridView1[6, rwcnt].Value = alstDesign.SelText;
                            dataGridView1[7, rwcnt].Value = txtPcs.Text.ToString();
                            dataGridView1[8, rwcnt].Value = Convert.ToDouble(txtRate.Text);

                            double Num1 = Convert.ToDouble(txtPcs.Text);
                            double Num2 = Convert.ToDouble(txtRate.Text);
                            double result = Num1 * Num2;
                            dataGridView1[9, rwcnt].Value = result;
                            // Both edit branches write the item remarks to column 21.
                            dataGridView1[21, rwcnt].Value = txtItemRemarks.Text;
                            // Flag goes back to "N" only after a successful update. If validation
                            // fails or the row limit is hit, Flag stays "E" and the next call
                            // tries the update again.
                            Flag = "N";
                        }
                    }
                }
                // This is a separate if, not an else if, but SaveFlag cannot equal both values, so
                // at most one of the two blocks runs per call.
                if (SaveFlag == "Edit")
                {
                    if (Flag == "N")  // when New Record To Be Inserted
                    {
                        RowCount = dataGridView1.Rows.Count;
                        oItem = alstItem.SelectedItem;
                        for (rwcnt = 0; rwcnt < RowCount; rwcnt++)
                        {
                            ItmId = int.Parse(dataGridView1[4, rwcnt].Value.ToString());
                            if (ItmId == oItem.Value)
                            {
                                MessageBox.Show("Item Already Exist..");
                                return;
                            }
                        }

                        if ((Convert.ToDouble(txtPcs.Text.ToString()) <= 0))
                        {
                            MessageBox.Show("Pcs Must be greater then zero");
                            return;
                        }
                        rwcnt = dataGridView1.Rows.Count;

                        if (rwcnt > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1.Rows.Add();

                            dataGridView1[0, rwcnt].Value = rwcnt + 1;
                            AmisysItem oGrpItem = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, rwcnt].Value = oGrpItem.Value.ToString();
                            dataGridView1[2, rwcnt].Value = oGrpItem.Text.ToString();
                            oItem = alstItem.SelectedItem;
                            dataGridView1[3, rwcnt].Value = oItem.Value.ToString();
                            dataGridView1[4, rwcnt].Value = oItem.Text.ToString();
                            dataGridView1[5, rwcnt].Value = alstDesign.SelId;
                            dataGridView1[6, rwcnt].Value = alstDesign.SelText;
                            // Unlike the New branch, this insert leaves the remarks column empty.
                            dataGridView1[7, rwcnt].Value = txtPcs.Text.ToString();
                            dataGridView1[8, rwcnt].Value = Convert.ToDouble(txtRate.Text);

                            double Num1 = Convert.ToDouble(txtPcs.Text);
                            double Num2 = Convert.ToDouble(txtRate.Text);
                            double result = Num1 * Num2;
                            dataGridView1[9, rwcnt].Value = result;
                        }
                    }
                    else if (Flag == "E")   // when A Record Is Modified
                    {
                        if ((Convert.ToDouble(txtPcs.Text.ToString()) <= 0))
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }
                        rwcnt = dataGridView1.CurrentRow.Index;

                        if (rwcnt > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {

                            dataGridView1[0, rwcnt].Value = rwcnt + 1;
                            AmisysItem oGrpItem = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, rwcnt].Value = oGrpItem.Value.ToString();
                            dataGridView1[2, rwcnt].Value = oGrpItem.Text.ToString();
                            // This branch takes the item from alstItem.SelId and SelText, the same
                            // properties that Fill_Controls_From_GridView fills from the selected
                            // row. The other branches read alstItem.SelectedItem.
                            dataGridView1[3, rwcnt].Value = alstItem.SelId;
                            dataGridView1[4, rwcnt].Value = alstItem.SelText;
                            dataGridView1[5, rwcnt].Value = alstDesign.SelId;
                            dataGridView1[6, rwcnt].Value = alstDesign.SelText;
                            dataGridView1[7, rwcnt].Value = txtPcs.Text.ToString();
                            dataGridView1[8, rwcnt].Value = Convert.ToDouble(txtRate.Text);

                            double Num1 = Convert.ToDouble(txtPcs.Text);
                            double Num2 = Convert.ToDouble(txtRate.Text);
                            double result = Num1 * Num2;
                            dataGridView1[9, rwcnt].Value = result;
                            dataGridView1[21, rwcnt].Value = txtItemRemarks.Text;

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
        /// Copies the current grid row back into the entry controls: design from columns 6 and 7,
        /// pcs from 28, rate from 34. Only the New branch also loads remarks from column 21.
        /// Outside New mode it reads the item and its group from Program.ObjItemDL by ItemId and
        /// GrpId and shows their names. With no current row, CurrentRow is null and the first cell
        /// read throws, which the catch reports.
        /// </summary>
        public void Fill_Trandata(long Id, int ItemId, int GrpId, int DesginId)
        {
            try
            {
                if (SaveFlag == "New")
                {
                    Challan ObjItemTrn = new Challan();
                    ChallanTransaction objchallan = new ChallanTransaction();
                    Item _item = new Item();
                    string k = alstItem.SelText;
                    string l = cmbGroup.Text;

                    alstDesign.SelId = int.Parse(dataGridView1[6, dataGridView1.CurrentRow.Index].Value.ToString());
                    alstDesign.SelText = dataGridView1[7, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtItemRemarks.Text = dataGridView1[21, dataGridView1.CurrentRow.Index].Value.ToString();
                }
                else
                {
                    PChallan ObjItemTrn = new PChallan();
                    ChallanTransaction objchallan = new ChallanTransaction();
                    Item _item = new Item();
                    // The record read from the data layer replaces the empty Item built on the
                    // line above, so only the fetched values reach the controls.
                    _item = Program.ObjItemDL.ReadItem(ItemId);
                    alstItem.SelText = _item.Name__IM_ItemName;
                    alstItem.SelId = Convert.ToInt32(_item.Id__IM_ItemId);
                    ItemGroup _ItemGroup = new ItemGroup();
                    _ItemGroup = Program.ObjItemDL.ReadGrpItem(GrpId);
                    cmbGroup.Text = _ItemGroup.Name__IM_ItemName.ToString();

                    alstDesign.SelId = int.Parse(dataGridView1[6, dataGridView1.CurrentRow.Index].Value.ToString());
                    alstDesign.SelText = dataGridView1[7, dataGridView1.CurrentRow.Index].Value.ToString();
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
        /// Fills the header from the first challan and lists every challan number. It then fills
        /// the grid through Fill_TransactionINvoice and takes pcs and total from the last grid row.
        /// With an empty list, ObjChallan[0] throws right away, so no control is filled and the
        /// catch reports the error.
        /// </summary>
        public void Fill_ControlsForInvoice(ref List<ABM6_Challan.Defination.Challan> ObjChallan)
        {
            try
            {
                int Count = ObjChallan.Count;
                string a = "";
                txtid.Text = ObjChallan[0].Id__IM_Id.ToString();
                alstCustomer.SelId = int.Parse(ObjChallan[0].CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjChallan[0].CustName.ToString();
                txtPrefix.Text = ObjChallan[0].Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjChallan[0].InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjChallan[0].InvoiceNumber__IM_InvoiceNo.ToString();
                // Challans 101, 102 and 105 build "101,102,105,", and the TrimEnd below removes
                // the trailing comma to give "101,102,105".
                for (int i = 0; i < Count; i++)
                {
                    a = a + ObjChallan[i].ChallanNo__IM_ChallanNo.ToString() + ",";
                }
                txtChallanNo.Text = a.TrimEnd(',');

                txtLrNo.Text = ObjChallan[0].LRNo__IM_LRNo.ToString();

                dtpChallanDate.Value = ObjChallan[0].ChallanDate__IM_ChallanDate;

                dtpLrDate.Value = ObjChallan[0].LRDate__IM_LRDate;

                alstAgent.SelId = int.Parse(ObjChallan[0].AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjChallan[0].AgentName.ToString();

                txtRemarks.Text = ObjChallan[0].Remarks1__IM_Remarks1;
                // The grid has to be filled before the two reads below, because they depend on the
                // columns and rows this call adds.
                Fill_TransactionINvoice(ObjChallan);
                int count = dataGridView1.Rows.Count;

                // count - 1 is the last row after the inserts. If the grid is empty, the index is
                // -1 and the indexer throws, which the catch reports.
                txtP.Text = dataGridView1[28, count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, count - 1].Value.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Inserts one grid row for each item detail of each challan, with group, item,
        /// descriptions, stock and invoice quantities, pcs, meters, rate and subtotal. Each line
        /// costs two data-layer reads: the item, to find its group number, and then the group, to
        /// get its name. Each row is marked "I" in column 10, which Fill_Controls_From_GridView and
        /// Fill_SequenceNo look for.
        /// </summary>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {

            try
            {
                int ItmId;
                int GrpId;
                ItemGroup _ItemGroup = new ItemGroup();
                Item _item = new Item();

                int cnt = ObjlstChallanTran.Count;
                // AddColumns runs once, before any row is inserted. The column indexes used
                // below (up to 35) rely on it.
                AddColumns();
                for (int i = cnt - 1; i >= 0; i--)
                {
                    for (int j = 0; j < ObjlstChallanTran[i].ItemDetail.Count; j++)
                    {
                        // Each item goes in at index j + 1, so row 0 stays in place above the item
                        // rows. Challans are read from last to first, so each earlier challan's
                        // items push the later ones down and the rows end up in challan order.
                        dataGridView1.Rows.Insert(j + 1, 1);
                        // The serial counts all items of earlier challans. Take(i) sums their
                        // ItemDetail counts, and j + 1 is added. With two challans of 2 and 3
                        // items, the second (i = 1) gets serials 3, 4, 5 and the first gets 1, 2.
                        dataGridView1[0, j + 1].Value = ObjlstChallanTran.Take(i).Sum(c => c.ItemDetail.Count) + j + 1;
                        ItmId = Convert.ToInt32(ObjlstChallanTran[i].ItemDetail[j].ItemId__IT_ItemId.ToString());
                        _item = Program.ObjItemDL.ReadItem(ItmId);
                        GrpId = Convert.ToInt32(_item.GroupNo__IM_GrpNo.ToString());
                        _ItemGroup = Program.ObjItemDL.ReadGrpItem(GrpId);
                        // Column 1 is set to "1". Fill_Controls_From_GridView skips rows whose
                        // column 1 contains 'T', so these rows can still be loaded for editing.
                        dataGridView1[1, j + 1].Value = "1";
                        dataGridView1[2, j + 1].Value = GrpId;
                        dataGridView1[3, j + 1].Value = _ItemGroup.Name__IM_ItemName;
                        dataGridView1[4, j + 1].Value = ObjlstChallanTran[i].ItemDetail[j].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, j + 1].Value = ObjlstChallanTran[i].ItemDetail[j].ItemName.ToString();

                        dataGridView1[10, j + 1].Value = "I";
                        dataGridView1[6, j + 1].Value = ObjlstChallanTran[i].ItemDetail[j].Desc1__IT_Desc1;
                        dataGridView1[7, j + 1].Value = ObjlstChallanTran[i].ItemDetail[j].Desc2__IT_Desc2;
                        // Stock qty, invoice qty, pcs and meters are stored as doubles; rate and
                        // subtotal below are stored as text.
                        dataGridView1[32, j + 1].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].StockQty__IT_StockQty.ToString());
                        dataGridView1[33, j + 1].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].InvQty__IT_InvQty.ToString());
                        dataGridView1[28, j + 1].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].Pcs__IT_Pcs.ToString());
                        dataGridView1[29, j + 1].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].Mtrs__IT_Mtrs.ToString());
                        dataGridView1[34, j + 1].Value = ObjlstChallanTran[i].ItemDetail[j].Rate__IT_Rate.ToString();
                        dataGridView1[35, j + 1].Value = ObjlstChallanTran[i].ItemDetail[j].SubTotal__IT_SubTotal.ToString();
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
        /// Reads the purchase with this Id into the ObjInvoice field and copies its header values
        /// into the controls. Entry and modified dates are set on the object itself, not shown on
        /// the form. The grid is not filled here; FillSetChargesAndTotal runs after the header, and
        /// txtTotal is set last.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                ObjInvoice = ObjPurchaseDL.Read_Purchase(Id);
                ProcessStockSaveFlag = ObjInvoice.DeliveryPaidFlag__IM_DeliveryPaidFlag;
                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();
                alstCustomer.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjInvoice.CustName.ToString();
                if (SaveFlag == "New")
                {
                    // EntryDate is overwritten only in New mode, while ModifiedDate is stamped on
                    // every load.
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                txtPurchaseInvNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo;

                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();

                txtAmount.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();
                txtpaymentterms.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                // The sales account is matched by Value, with no break. If no item matches,
                // cmbsales keeps its current text; if several match, the last one wins.
                for (int i = 0; i < cmbsales.Items.Count; i++)
                {
                    AmisysItem _ItemName = new AmisysItem();
                    _ItemName = (AmisysItem)cmbsales.Items[i];
                    if (_ItemName.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        cmbsales.Text = _ItemName.Text;
                    }
                }
                // Any value other than exactly "Cash", including null, shows as "Credit Purchase".
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Purchase";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Purchase";
                }
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix;
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                FillSetChargesAndTotal();

                // View mode locks the work group box and the Save button. Every other mode turns
                // them back on, so an earlier View load does not leave them disabled.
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
                // The received-amount controls are only made visible here when the amount is
                // positive. When it is zero they are not hidden again, so they keep whatever
                // visibility they already had.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }
                // This runs after FillSetChargesAndTotal, so the stored bill amount replaces
                // whatever that call left in txtTotal.
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Prepares the form for a new entry. It clears all controls, refills the sales and group
        /// combos, and rebuilds the unit list (default MTRS) and the cash/credit list (default
        /// Credit Purchase). If the company INI turns it on, it preselects a default item. In New
        /// mode it ends by seeding the grid through fillDefaultGrid.
        /// </summary>
        public void Clear_Controls()
        {

            try
            {
                AmiTheme.ClearFormControls(this);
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
                // The combos are refilled before fillDefaultGrid runs, because that method casts
                // cmbGroup.SelectedItem and needs a selection to be present.
                fill_comboSales();
                Fill_ComboItemGrp();
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Purchase");
                cmbCashCredit.Items.Add("Cash Purchase");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                // Only the value "T" turns on the default item; "F" is passed as the fallback
                // value for this key.
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchasejobworkNew", "DefaultPurchaseItem", "F") == "T")
                {
                    alstItem.SelId = int.Parse(Program.oGlobal.DefaultPurchaseItem.ToString());
                    alstItem.SelText = Program.ObjItemDL.GetItemName(alstItem.SelId);
                    // With the default item set, pcs and meters both start at 1, so the seeded
                    // grid row has nonzero quantities.
                    txtPcs.Text = "1";
                    txtMeterQty.Text = "1";
                }
                if (SaveFlag == "New")
                {
                    // This call comes last so the seeded row picks up the default item and
                    // quantities set above.
                    fillDefaultGrid();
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
        /// Inserts one item row at index 1, built from the current entry controls, with values
        /// stored as text. Column 31 holds the unit flag and column 32 the quantity in that unit.
        /// With pcs 5 and meters 12.5, PCS gives "P" and "5", while MTRS gives "M" and "12.5".
        /// Column 33 always gets pcs.
        /// </summary>
        public void fillDefaultGrid()
        {
            try
            {
                int RowIndex = 1;
                // Inserting at index 1 needs row 0 to exist already; on an empty grid the insert
                // throws and the catch reports it.
                dataGridView1.Rows.Insert(1, 1);
                dataGridView1[0, RowIndex].Value = RowIndex;
                // Here column 1 holds the customer id, while Fill_TransactionINvoice writes "1"
                // there. The only other use shown is the 'T' test in Fill_Controls_From_GridView.
                dataGridView1[1, RowIndex].Value = alstCustomer.SelId;
                AmisysItem oGrpItem = (AmisysItem)cmbGroup.SelectedItem;
                dataGridView1[2, RowIndex].Value = oGrpItem.Value.ToString();
                dataGridView1[3, RowIndex].Value = oGrpItem.Text.ToString();
                dataGridView1[4, RowIndex].Value = alstItem.SelId.ToString();
                dataGridView1[5, RowIndex].Value = alstItem.SelText.ToString();
                dataGridView1[6, RowIndex].Value = alstDesign.SelId;
                dataGridView1[7, RowIndex].Value = alstDesign.SelText;
                dataGridView1[10, RowIndex].Value = "I";
                dataGridView1[28, RowIndex].Value = txtPcs.Text.ToString();
                dataGridView1[29, RowIndex].Value = txtMeterQty.Text.ToString();

                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, RowIndex].Value = "P";
                }
                else
                {
                    dataGridView1[31, RowIndex].Value = "M";
                }
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[32, RowIndex].Value = txtPcs.Text.ToString();
                }
                else
                {
                    dataGridView1[32, RowIndex].Value = txtMeterQty.Text.ToString();
                }
                dataGridView1[33, RowIndex].Value = txtPcs.Text.ToString();
                dataGridView1[21, RowIndex].Value = txtItemRemarks.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Copies the current grid row into the entry controls only if it is an item row: column 10
        /// is not null, not empty and equals "I", and column 1 has no 'T'. In that case it stores
        /// the row in IntRow and the group and design ids in fields, and sets Flag to "E" so the
        /// next FillItemGV updates this row. Any other row leaves the controls and Flag unchanged.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow Drw = new DataGridViewRow();
                Drw = dataGridView1.CurrentRow;
                if (dataGridView1[10, Drw.Index].Value != null)
                {
                    if (dataGridView1[10, Drw.Index].Value.ToString() != "")
                    {
                        // A null in column 1 throws here, before the "I" test, and the catch
                        // reports it.
                        if (!dataGridView1[1, Drw.Index].Value.ToString().Contains('T'))
                        {
                            if (dataGridView1[10, Drw.Index].Value.ToString() == "I")
                            {
                                IntRow = Drw.Index;
                                GrpId = int.Parse(dataGridView1[2, Drw.Index].Value.ToString());
                                string GrpItmId = dataGridView1[3, Drw.Index].Value.ToString();
                                // The group combo is chosen by the group name in column 3, while
                                // GrpId comes from column 2.
                                cmbGroup.Text = GrpItmId.ToString();
                                int ItmId = int.Parse(dataGridView1[4, Drw.Index].Value.ToString());
                                string ItmName = dataGridView1[5, Drw.Index].Value.ToString();
                                alstItem.SelText = ItmName.ToString();
                                alstItem.SelId = ItmId;

                                DesginId = int.Parse(dataGridView1[6, Drw.Index].Value.ToString());
                                string DesignName = dataGridView1[7, Drw.Index].Value.ToString();
                                alstDesign.SelText = DesignName.ToString();
                                alstDesign.SelId = DesginId;

                                txtPcs.Text = dataGridView1[28, Drw.Index].Value.ToString();
                                txtMeterQty.Text = dataGridView1[29, Drw.Index].Value.ToString();
                                string pcs = dataGridView1[31, Drw.Index].Value.ToString();
                                // Any flag other than "P", including an empty one, selects MTRS.
                                if (pcs == "P")
                                {
                                    cmbPCSMtrs.Text = "PCS";
                                }
                                else
                                {
                                    cmbPCSMtrs.Text = "MTRS";
                                }
                                txtRate.Text = dataGridView1[34, Drw.Index].Value.ToString();
                                LogMessage = " Item Id :" + ItmId.ToString() + " Item Name : " + ItmName.ToString() + " Design Name :" + DesignName.ToString();
                                LogMessage = LogMessage + " Pcs : " + txtPcs.Text.ToString() + " Rate : " + txtRate.Text.ToString();
                                Flag = "E";
                            }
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
        //-----------------------------------------------------------------------------------------------------
        // Delete Row From Item GridView:
        //-----------------------------------------------------------------------------------------------------
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                // Yes lets the row deletion go ahead and recalculates the grid totals, but only
                // when blnGridChanged is set. No cancels the deletion.
                switch (MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        if (blnGridChanged)
                        {
                            AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                        }
                        break;
                    case DialogResult.No:
                        // Setting e.Cancel keeps the row in the grid, and the row is made visible
                        // again.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Renumbers column 0 of each row marked "I" with that row's absolute index, so item rows
        /// below one non-item row 0 get 1, 2, 3. Other rows keep their serials and still count
        /// toward the index, so items at indexes 1, 2 and 4 get 1, 2 and 4. A null in column 10
        /// throws, which stops renumbering at that row and is reported by the catch.
        /// </summary>
        public  void Fill_SequenceNo()
        {
            try
            {
                long Count= dataGridView1.Rows.Count;
                for(int i=0;i<Count;i++)
                {
                    if(dataGridView1[10, i].Value.ToString()=="I")
                    {
                        dataGridView1[0, i].Value = i;
                    }
                }
            }
            catch(Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
