/*
 * Fills and reads the header controls and the item grid, dataGridView1, of a purchase entry form.
 * FillItemGV turns the item, design, pcs, rate and remarks controls into a grid row, while
 * Fill_Controls_From_GridView and Fill_Trandata copy a picked row back into those controls. The
 * shared Flag field links these steps: "N" makes FillItemGV append a row, and the "E" set by
 * Fill_Controls_From_GridView makes it overwrite the picked row. Fill_ControlsWithData loads a
 * stored purchase by id, Fill_ControlsForInvoice and Fill_TransactionINvoice load from a list of
 * challans, and Clear_Controls resets the form and its combo defaults. Each method catches any
 * exception, shows it with the form and method name, and writes it to the exception log.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data.SqlClient;
using Excel = Microsoft.Office.Interop.Excel;
using ObbeNix;
using ClassLibrary1;
using Weldano;
using System.Drawing.Printing;
using System.Web.UI;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnVATMtrsNew : Form
    {
        /// <summary>
        /// Fill_Controls_From_GridView fills this box from column 29 of the picked row.
        /// </summary>
        private System.Windows.Forms.TextBox txtCut;

        /// <summary>
        /// SaveFlag ("New" or "Edit") and Flag ("N" to append, "E" to overwrite) choose one of four
        /// branches. With any other SaveFlag or Flag value, the method does nothing. Each branch
        /// writes grid columns 0 to 10 from the entry controls.
        /// </summary>
        public void FillItemGV(long Id)
        {
            try
            {
                // i is first the loop index of the duplicate check and then the index of the row
                // being written.
                int i = 0;

                if (SaveFlag == "New")
                {
                    // Only the "New" path refuses an empty item selection, and it moves focus back
                    // to the item selector.
                    if (alstItem.SelText == "")
                    {
                        MessageBox.Show("Please Select Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstItem.Focus();
                        return;
                    }

                    if (Flag == "N")
                    {
                        int rws = dataGridView1.Rows.Count;

                        // Column 3 of every row is compared with the selected item id. For
                        // example, with rows holding items 12 and 15, selecting 15 shows the
                        // warning and adds nothing. Int32.Parse throws on an empty or non-numeric
                        // cell, and the catch block below handles it.
                        for (i = 0; i < rws; i++)
                        {
                            int ItemId = Int32.Parse(dataGridView1[3, i].Value.ToString());

                            if (ItemId == alstItem.SelId)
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
                        // The new row's index equals the current row count. With 23 rows already
                        // present, i is 23, so the check refuses the add. This keeps appends to
                        // row indexes 0 through 22.
                        i = dataGridView1.Rows.Count;

                        if (i > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                            return;
                        }
                        dataGridView1.Rows.Add();
                        // Column 0 is a 1-based serial, so row index 4 gets 5.
                        dataGridView1[0, i].Value = i + 1;
                        // The selected group entry is cast to AmisysItem. Its Value goes to column
                        // 1 and its Text to column 2.
                        AmisysItem oItem = (AmisysItem)cmbGroup.SelectedItem;
                        dataGridView1[1, i].Value = oItem.Value.ToString();
                        dataGridView1[2, i].Value = oItem.Text.ToString();
                        dataGridView1[3, i].Value = alstItem.SelId.ToString();
                        dataGridView1[4, i].Value = alstItem.SelText.ToString();

                        dataGridView1[5, i].Value = alstDesign.SelId;
                        dataGridView1[6, i].Value = alstDesign.SelText;
                        dataGridView1[7, i].Value = Convert.ToDouble(txtPcs.Text.ToString());
                        dataGridView1[8, i].Value = Convert.ToDouble(txtRate.Text);
                        // Column 9 is pcs times rate. For example, 4 pcs at 12.5 gives 50.
                        double Qty = Convert.ToDouble(txtPcs.Text);
                        double rate = Convert.ToDouble(txtRate.Text);
                        double subtotal = Qty * rate;
                        dataGridView1[9, i].Value = subtotal;

                        dataGridView1[10, i].Value = txtRemarks.Text;

                    }
                    else if (Flag == "E")
                    {
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }
                        // The target row is worked out from the serial in column 0 of the current
                        // row, less one, not from CurrentRow.Index. A serial of 3 writes row index
                        // 2.
                        i = Int32.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        i = i - 1;

                        if (i > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                            return;
                        }
                        dataGridView1[0, i].Value = i + 1;
                        AmisysItem oItem = (AmisysItem)cmbGroup.SelectedItem;
                        dataGridView1[1, i].Value = oItem.Value.ToString();
                        dataGridView1[2, i].Value = oItem.Text.ToString();
                        dataGridView1[3, i].Value = alstItem.SelId.ToString();
                        dataGridView1[4, i].Value = alstItem.SelText.ToString();

                        dataGridView1[5, i].Value = alstDesign.SelId;
                        dataGridView1[6, i].Value = alstDesign.SelText;
                        // This branch stores pcs in column 7 as text, while the append branch
                        // stores a double.
                        dataGridView1[7, i].Value = txtPcs.Text.ToString();
                        dataGridView1[8, i].Value = Convert.ToDouble(txtRate.Text);
                        double Qty = Convert.ToDouble(txtPcs.Text);
                        double rate = Convert.ToDouble(txtRate.Text);
                        double subtotal = Qty * rate;
                        dataGridView1[9, i].Value = subtotal;
                        dataGridView1[10, i].Value = txtRemarks.Text;
                        // Returning Flag to "N" makes the next call append again, unless a row is
                        // picked first.
                        Flag = "N";
                    }
                }
                if (SaveFlag == "Edit")
                {
                    // The "Edit" branches follow the "New" ones, except that there is no
                    // empty-item check and the append branch writes no remarks into column 10.
                    if (Flag == "N")
                    {
                        int rws = dataGridView1.Rows.Count;

                        for (i = 0; i < rws; i++)
                        {
                            int ItemId = Int32.Parse(dataGridView1[3, i].Value.ToString());

                            if (ItemId == alstItem.SelId)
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
                            return;
                        }
                        dataGridView1.Rows.Add();
                        dataGridView1[0, i].Value = i + 1;
                        AmisysItem oItem = (AmisysItem)cmbGroup.SelectedItem;
                        dataGridView1[1, i].Value = oItem.Value.ToString();
                        dataGridView1[2, i].Value = oItem.Text.ToString();
                        dataGridView1[3, i].Value = alstItem.SelId.ToString();
                        dataGridView1[4, i].Value = alstItem.SelText.ToString();

                        dataGridView1[5, i].Value = alstDesign.SelId;
                        dataGridView1[6, i].Value = alstDesign.SelText;
                        dataGridView1[7, i].Value = txtPcs.Text.ToString();
                        dataGridView1[8, i].Value = Convert.ToDouble(txtRate.Text);
                        double Qty = Convert.ToDouble(txtPcs.Text);
                        double rate = Convert.ToDouble(txtRate.Text);
                        double subtotal = Qty * rate;
                        dataGridView1[9, i].Value = subtotal;
                    }
                    else if (Flag == "E")
                    {
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }
                        // As in the "New" edit branch, the row index comes from the column 0
                        // serial less one.
                        i = Int32.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        i = i - 1;

                        if (i > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                            return;
                        }
                        dataGridView1[0, i].Value = i + 1;
                        AmisysItem oItem = (AmisysItem)cmbGroup.SelectedItem;
                        dataGridView1[1, i].Value = oItem.Value.ToString();
                        dataGridView1[2, i].Value = oItem.Text.ToString();
                        // This branch stores the item id and name as they are, not converted to
                        // strings.
                        dataGridView1[3, i].Value = alstItem.SelId;
                        dataGridView1[4, i].Value = alstItem.SelText;

                        dataGridView1[5, i].Value = alstDesign.SelId;
                        dataGridView1[6, i].Value = alstDesign.SelText;
                        dataGridView1[7, i].Value = txtPcs.Text.ToString();
                        dataGridView1[8, i].Value = Convert.ToDouble(txtRate.Text);
                        double Qty = Convert.ToDouble(txtPcs.Text);
                        double rate = Convert.ToDouble(txtRate.Text);
                        double subtotal = Qty * rate;
                        dataGridView1[9, i].Value = subtotal;
                        dataGridView1[10, i].Value = txtRemarks.Text;

                        // Flag goes back to "N" so that only the one picked row is overwritten.
                        Flag = "N";
                    }
                }
            }
            catch (Exception e)
            {
                // The message has the form "Err ~ form name ~ method name() : exception message
                // Source : source". It is shown to the user and then passed to WriteExceptionLog,
                // and every method in the file handles errors the same way.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        /// <summary>
        /// Copies the current grid row back into the design, pcs and rate controls. In "New" mode
        /// the item and group controls are left as they are. In any other mode the item is reloaded
        /// by ItemId and the group by GrpId, and the item remarks are filled from column 24.
        /// </summary>
        public void Fill_Trandata(long Id, int ItemId, int GrpId, int DesginId)
        {
            try
            {
                if (SaveFlag == "New")
                {
                    ABM6_Challan.Defination.Challan ObjChallan = new ABM6_Challan.Defination.Challan();
                    ABM6_Challan.ChallanTransaction ObjTranDl = new ABM6_Challan.ChallanTransaction();
                    ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                    string ItemName = alstItem.SelText;
                    string ItemGrp = cmbGroup.Text;

                    // The columns used are 6 for design id, 7 for design text, 28 for pcs and 34
                    // for rate. A missing current row or a non-integer column 6 throws into the
                    // catch block.
                    alstDesign.SelId = Int32.Parse(dataGridView1[6, dataGridView1.CurrentRow.Index].Value.ToString());
                    alstDesign.SelText = dataGridView1[7, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
                }
                else
                {
                    ABM6_Challan.Defination.PChallan ObjChallan = new ABM6_Challan.Defination.PChallan();
                    ABM6_Challan.ChallanTransaction ObjTranDl = new ABM6_Challan.ChallanTransaction();
                    ABM6_Item.Item ObjItem = new ABM6_Item.Item();

                    // The item comes from the store by ItemId and the group by GrpId.
                    ObjItem = Program.ObjItemDL.ReadItem(ItemId);
                    alstItem.SelText = ObjItem.Name__IM_ItemName;
                    alstItem.SelId = Convert.ToInt32(ObjItem.Id__IM_ItemId);

                    ABM6_Item.ItemGroup ObjItemGrp = new ABM6_Item.ItemGroup();
                    // The group name is put into the combo's Text, not chosen by its index.
                    ObjItemGrp = Program.ObjItemDL.ReadGrpItem(GrpId);
                    cmbGroup.Text = ObjItemGrp.Name__IM_ItemName.ToString();

                    alstDesign.SelId = Int32.Parse(dataGridView1[6, dataGridView1.CurrentRow.Index].Value.ToString());
                    alstDesign.SelText = dataGridView1[7, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();

                    txtItemRemarks.Text = dataGridView1[24, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
                }
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        /// <summary>
        /// The header comes from the first challan in the list, the challan numbers from every
        /// challan, and the grid from Fill_TransactionINvoice. An empty list throws on
        /// ObjChallan[0], and the catch block handles it.
        /// </summary>
        public void Fill_ControlsForInvoice(ref List<ABM6_Challan.Defination.Challan> ObjChallan)
        {
            try
            {
                int Count;

                Count = ObjChallan.Count;

                string ChallanNo = "";

                txtid.Text = ObjChallan[0].Id__IM_Id.ToString();

                alstCustomer.SelId = int.Parse(ObjChallan[0].CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjChallan[0].CustName.ToString();
                txtPrefix.Text = ObjChallan[0].Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjChallan[0].InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjChallan[0].InvoiceNumber__IM_InvoiceNo.ToString();
                // Each number is followed by a comma, and the last comma is then trimmed. Challans
                // 101 and 102 give "101,102".
                for (int i = 0; i < Count; i++)
                {
                    ChallanNo = ChallanNo + ObjChallan[i].ChallanNo__IM_ChallanNo.ToString() + ",";
                }
                txtChallanNo.Text = ChallanNo.TrimEnd(',');

                txtLrNo.Text = ObjChallan[0].LRNo__IM_LRNo.ToString();
                dtpChallanDate.Value = ObjChallan[0].ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjChallan[0].LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(ObjChallan[0].AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjChallan[0].AgentName.ToString();

                txtRemarks.Text = ObjChallan[0].Remarks1__IM_Remarks1;

                Fill_TransactionINvoice(ObjChallan);
                // Once the grid is rebuilt, column 28 of its last row goes to txtP and column 35
                // goes to txtTotal.
                int Rowcount = dataGridView1.Rows.Count;

                txtP.Text = dataGridView1[28, Rowcount - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, Rowcount - 1].Value.ToString();
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        /// <summary>
        /// Adds one grid row per item of every challan, in challan order, below row 0, with serials
        /// from 1 running on across the challans.
        /// </summary>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            try
            {
                int ItemId;
                int GrpId;
                // These objects are replaced on every pass by the lookups inside the loop.
                ABM6_Item.ItemGroup ObjItemGrp = new ABM6_Item.ItemGroup();

                ABM6_Item.Item ObjItem = new ABM6_Item.Item();

                int Count;

                Count = ObjlstChallanTran.Count;

                // The grid is rebuilt once; RowNo counts the item rows across all challans, so
                // each challan's items follow those of the one before.
                AddColumns();
                int RowNo = 0;
                for (int i = 0; i < Count; i++)
                {
                    for (int k = 0; k < ObjlstChallanTran[i].ItemDetail.Count; k++)
                    {
                        RowNo++;
                        // Inserting at RowNo, which starts at 1, keeps whatever row is at index 0
                        // above the items. With two challans of 2 and 3 items, the second
                        // challan's first item lands at row 3.
                        dataGridView1.Rows.Insert(RowNo, 1);
                        dataGridView1[0, RowNo].Value = RowNo;
                        ItemId = Convert.ToInt32(ObjlstChallanTran[i].ItemDetail[k].ItemId__IT_ItemId.ToString());
                        // The group is found through the item record's group number, not taken
                        // from the challan line.
                        ObjItem = Program.ObjItemDL.ReadItem(ItemId);
                        GrpId = Convert.ToInt32(ObjItem.GroupNo__IM_GrpNo.ToString());
                        ObjItemGrp = Program.ObjItemDL.ReadGrpItem(GrpId);

                        // Column 1 gets "1" and column 10 gets "I". Fill_Controls_From_GridView
                        // only copies rows whose column 10 is "I" and whose column 1 has no 'T',
                        // and Fill_SequenceNo only renumbers "I" rows.
                        dataGridView1[1, RowNo].Value = "1";
                        dataGridView1[2, RowNo].Value = GrpId;
                        dataGridView1[3, RowNo].Value = ObjItemGrp.Name__IM_ItemName;
                        dataGridView1[4, RowNo].Value = ObjlstChallanTran[i].ItemDetail[k].ItemId__IT_ItemId.ToString();

                        dataGridView1[5, RowNo].Value = ObjlstChallanTran[i].ItemDetail[k].ItemName.ToString();

                        dataGridView1[10, RowNo].Value = "I";
                        dataGridView1[6, RowNo].Value = ObjlstChallanTran[i].ItemDetail[k].Desc1__IT_Desc1;
                        dataGridView1[7, RowNo].Value = ObjlstChallanTran[i].ItemDetail[k].Desc2__IT_Desc2;

                        // Stock qty, invoice qty, pcs and mtrs go to columns 32, 33, 28 and 29 as
                        // doubles, while rate and subtotal go to columns 34 and 35 as strings.
                        dataGridView1[32, RowNo].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[k].StockQty__IT_StockQty.ToString());
                        dataGridView1[33, RowNo].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[k].InvQty__IT_InvQty.ToString());
                        dataGridView1[28, RowNo].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[k].Pcs__IT_Pcs.ToString());
                        dataGridView1[29, RowNo].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[k].Mtrs__IT_Mtrs.ToString());
                        dataGridView1[34, RowNo].Value = ObjlstChallanTran[i].ItemDetail[k].Rate__IT_Rate.ToString();
                        dataGridView1[35, RowNo].Value = ObjlstChallanTran[i].ItemDetail[k].SubTotal__IT_SubTotal.ToString();
                    }
                }
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }
        /// <summary>
        /// Reads the purchase with the given id into the ObjInvoice field and fills the header
        /// controls and combos from it. It then fills the grid with Fillgv and the charges with
        /// FillSetChargesAndTotal, and sets the editable state from SaveFlag.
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
                AmisysItem cmb;

                // Each combo loop checks every entry and sets Text to the one whose Value equals
                // the stored id. If nothing matches, the text is left unchanged. If several
                // entries match, the last one wins.
                for (int p = 0; p < cmbtaxtype.Items.Count; p++)
                {
                    cmb = new AmisysItem();
                    cmb = (AmisysItem)cmbtaxtype.Items[p];
                    if (cmb.Value == ObjInvoice.TaxTypeId__IM_TaxTypeId)
                    {
                        cmbtaxtype.Text = cmb.Text;
                    }
                }

                for (int p = 0; p < cmbInvType.Items.Count; p++)
                {
                    cmb = new AmisysItem();
                    cmb = (AmisysItem)cmbInvType.Items[p];
                    if (cmb.Value == ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId)
                    {
                        cmbInvType.Text = cmb.Text;
                    }
                }

                for (int p = 0; p < cmbsales.Items.Count; p++)
                {
                    cmb = new AmisysItem();
                    cmb = (AmisysItem)cmbsales.Items[p];
                    if (cmb.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        cmbsales.Text = cmb.Text;
                    }
                }

                for (int p = 0; p < cmbTax1.Items.Count; p++)
                {
                    cmb = new AmisysItem();
                    cmb = (AmisysItem)cmbTax1.Items[p];
                    if (cmb.Value == ObjInvoice.Tax1AccId__IM_Tax1AccId)
                    {
                        cmbTax1.Text = cmb.Text;
                    }
                }
                for (int p = 0; p < cmbTax2.Items.Count; p++)
                {
                    cmb = new AmisysItem();
                    cmb = (AmisysItem)cmbTax2.Items[p];
                    if (cmb.Value == ObjInvoice.Tax2AccId__IM_Tax2AccId)
                    {
                        cmbTax2.Text = cmb.Text;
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
                // Any value other than exactly "Cash", null included, shows "Credit Purchase".
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Purchase";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Purchase";
                }

                // Any challan id value other than the empty string, null included, locks the
                // customer selector.
                if (strChallanId != "")
                {
                    alstCustomer.Enabled = false;
                }
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;

                // The grid and charges are filled before txtTotal is set, so the stored bill
                // amount replaces whatever those calls put there.
                Fillgv(Id);
                FillSetChargesAndTotal();
                // Only "View" disables the work group box and the Save button, and every other
                // mode enables both.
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
                // The received-amount label and box are shown only for a positive amount.
                // Otherwise their visibility is left as it was.
                if(ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRecAmt.Visible = true;
                    txtRecAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        public void Clear_Controls()
        {
            try
            {
                // blnGridChanged is false while the generic clear runs.
                // Delete_RowFrom_ItemGridView only recalculates the grid while this flag is true.
                blnGridChanged = false;
                Weldano.AmiTheme.ClearFormControls(this);
                blnGridChanged = true;

                // Header fields are then blanked one by one, and the tax-type and item-group
                // combos are refilled.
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
                Fill_CmbTaxType();
                Fill_ComboItemGrp();

                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");

                string DefUnit;
                // Reads DefaultUnit from the PurchaseInvoiceNew section of the company INI file,
                // defaulting to "M". Only "P" selects PCS, and any other value selects MTRS.
                DefUnit = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "DefaultUnit", "M");
                if (DefUnit == "P")
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                }
                else
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
                }

                // The list is rebuilt with "Credit Purchase" first, and that first entry becomes
                // the default.
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Purchase");
                cmbCashCredit.Items.Add("Cash Purchase");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

                //if true fill default Item
                if ("T" == INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "DefaultPurchaseItem", "F"))
                {
                    // int.Parse throws if the configured default item is not an integer, and the
                    // catch block handles it.
                    alstItem.SelId = int.Parse(Program.oGlobal.DefaultPurchaseItem.ToString());
                    alstItem.SelText = Program.ObjItemDL.GetItemName(alstItem.SelId);
                    txtPcs.Text = "1";
                }
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        /// <summary>
        /// Copies the current row into the group, item, remarks, pcs, cut, unit and rate controls.
        /// It only acts on rows whose column 10 is "I" and whose column 1 has no 'T'. The row index
        /// goes to IntRow and the group id to GrpId, and Flag becomes "E" so that the next
        /// FillItemGV overwrites this row.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            DataGridViewRow dgvrow = new DataGridViewRow();
            try
            {
                dgvrow = dataGridView1.CurrentRow;

                if (dataGridView1[10, dgvrow.Index].Value != null && dataGridView1[10, dgvrow.Index].Value.ToString() != "")
                {
                    // Column 1 is read without a null check, so a null cell throws into the catch
                    // block.
                    if (!dataGridView1[1, dgvrow.Index].Value.ToString().Contains('T'))
                    {
                        if (dataGridView1[10, dgvrow.Index].Value.ToString() == "I")
                        {
                            IntRow = dgvrow.Index;
                            GrpId = Int32.Parse(dataGridView1[2, dgvrow.Index].Value.ToString());
                            string ItemGrp = dataGridView1[3, dgvrow.Index].Value.ToString();
                            cmbGroup.Text = ItemGrp.ToString();

                            // The item selector is also given the group name and id.
                            alstItem.SelGroup = ItemGrp.ToString();
                            alstItem.SelGroupId = GrpId;

                            int ItemId = Int32.Parse(dataGridView1[4, dgvrow.Index].Value.ToString());
                            string ItemName = dataGridView1[5, dgvrow.Index].Value.ToString();
                            alstItem.SelText = ItemName.ToString();
                            alstItem.SelId = ItemId;

                            txtItemRemarks.Text = dataGridView1[24, dgvrow.Index].Value.ToString();

                            txtPcs.Text = dataGridView1[28, dgvrow.Index].Value.ToString();
                            txtCut.Text = dataGridView1[29, dgvrow.Index].Value.ToString();

                            // Column 31 holds the unit. "P" selects PCS, and any other value
                            // selects MTRS.
                            string PcsMtrs = dataGridView1[31, dgvrow.Index].Value.ToString();
                            if (PcsMtrs == "P")
                            {
                                cmbPCSMtrs.Text = "PCS";
                            }
                            else
                            {
                                cmbPCSMtrs.Text = "MTRS";
                            }

                            txtRate.Text = dataGridView1[34, dgvrow.Index].Value.ToString();

                            // The pcs and rate are appended to LogMessage, which grows with each
                            // pick until a catch block overwrites it.
                            LogMessage = LogMessage + " Pcs : " + txtPcs.Text.ToString() + " Rate : " + txtRate.Text.ToString();
                            Flag = "E";
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        #region Row Deletion
        /// <summary>
        /// Handles a user row delete by asking for confirmation. On Yes, the grid totals are
        /// recalculated through InvoiceGridCalculate with "F", but only while blnGridChanged is
        /// true. On No, the delete is cancelled and the row is kept visible.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                switch (MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case System.Windows.Forms.DialogResult.Yes:
                        if (blnGridChanged)
                        {
                            Weldano.AmiGridView.InvoiceGridCalculate(ref this.dataGridView1, "F");
                        }
                        break;
                    case System.Windows.Forms.DialogResult.No:
                        e.Cancel = true;
                        if (e.Cancel)
                        {
                            e.Row.Visible = true;
                        }
                        break;
                }
            }
            catch (Exception e2)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e2.Message + " Source : " + e2.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }
        #endregion

        /// <summary>
        /// Writes each "I" row's own index into column 0. With a non-item row at index 0, the first
        /// item gets 1, as Fill_TransactionINvoice numbers them. Other rows keep their value, and a
        /// null column 10 throws, which stops the renumbering at that row.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long RowC = dataGridView1.Rows.Count;
                for (int Row = 0; Row < RowC; Row++)
                {
                    if (dataGridView1[10, Row].Value.ToString() == "I")
                    {
                        dataGridView1[0, Row].Value = Row;
                    }
                }
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }
        /// <summary>
        /// Moves focus to the item selector, as FillItemGV does when no item is selected.
        /// </summary>
        public void Focus_Function()
        {
            try
            {
                alstItem.Focus();
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }
    }
}
