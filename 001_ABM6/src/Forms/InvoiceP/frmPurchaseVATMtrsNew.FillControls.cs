/*
 * Moves purchase invoice data between the form's entry controls, its header controls and the
 * dataGridView1 item grid. FillItemGV writes one item line from the entry controls into the grid,
 * choosing its route from SaveFlag ("New" or "Edit") and Flag ("N" appends, "E" overwrites).
 * Fill_Controls_From_GridView sets Flag to "E" after loading a grid row into the entry controls,
 * and FillItemGV sets it back to "N" once that row is rewritten. Fill_ControlsWithData loads a
 * stored purchase by id, while Fill_ControlsForInvoice takes header fields from a challan list and
 * calls Fill_TransactionINvoice to rebuild the grid. Every method catches its own exceptions,
 * shows the message and writes it to the exception log.
 */
namespace ABM_6.Forms.InvoiceP
{
    using Weldano;
    using ObbeNix;
    using ClassLibrary1;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;

    public partial class frmPurchaseVATMtrsNew : Form
    {
        /// <summary>
        /// Adds or rewrites one grid line from alstItem, alstDesign, cmbGroup, txtPcs, txtRate and
        /// txtRemarks. SaveFlag and Flag pick the branch. Each branch checks pcs and the 22-row
        /// limit, then writes columns 0 to 9 and usually column 10. Column 9 always gets pcs times
        /// rate. Any parse or cast failure ends in the catch block, which shows and logs the error.
        /// </summary>
        public void FillItemGV(long Id)
        {
            int num;
            int num2;
            int num3;
            int num4;
            AmisysItem selectedItem;
            double num5;
            double num6;
            double num7;
            try
            {
                // The "New" and "Edit" blocks are separate ifs, not else-if, but neither block
                // changes SaveFlag, so at most one of them runs. Any other SaveFlag value, such as
                // "View", leaves the grid untouched.
                if (this.SaveFlag == "New")
                {
                    // Only New mode refuses an empty item selection here. The Edit block further
                    // down has no such check.
                    if (this.alstItem.SelText == "")
                    {
                        MessageBox.Show("Please Select Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        this.alstItem.Focus();
                    }
                    else
                    {
                        // "N" appends a new line. "E" rewrites the row that
                        // Fill_Controls_From_GridView loaded earlier. Any other Flag value does
                        // nothing.
                        if (this.Flag == "N")
                        {
                            // Scans every row and parses column 3 as an item id. If the selected
                            // item is already there, the method stops without adding. A row whose
                            // column 3 is empty or not numeric makes int.Parse throw, and the
                            // catch block reports it.
                            num3 = this.dataGridView1.Rows.Count;
                            num4 = 0;
                            while (num4 < num3)
                            {
                                num2 = int.Parse(this.dataGridView1[3, num4].Value.ToString());
                                if (num2 == this.alstItem.SelId)
                                {
                                    MessageBox.Show("Item Already Exist..", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    return;
                                }
                                num4++;
                            }
                            if (Convert.ToDouble(this.txtPcs.Text.ToString()) <= 0.0)
                            {
                                MessageBox.Show("Pcs. Must be greater then zero", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            }
                            else
                            {
                                // The old row count becomes the index of the new row. 0x16 is 22,
                                // so counts 0 to 22 are accepted. For example, with 22 rows the
                                // new line goes to index 22 with serial 23, and a 23rd existing
                                // row blocks further additions.
                                num = this.dataGridView1.Rows.Count;
                                if (num > 0x16)
                                {
                                    MessageBox.Show("Record Can Not Be Added");
                                }
                                else
                                {
                                    // Rows.Add appends at the end, so the new row's index equals
                                    // num, the count taken before the add. Column 0 gets the
                                    // 1-based serial num + 1.
                                    this.dataGridView1.Rows.Add();
                                    this.dataGridView1[0, num].Value = num + 1;
                                    // The cast assumes cmbGroup holds AmisysItem entries. With
                                    // no selection SelectedItem is null and the next line throws.
                                    selectedItem = (AmisysItem) this.cmbGroup.SelectedItem;
                                    this.dataGridView1[1, num].Value = selectedItem.Value.ToString();
                                    this.dataGridView1[2, num].Value = selectedItem.Text.ToString();
                                    this.dataGridView1[3, num].Value = this.alstItem.SelId.ToString();
                                    this.dataGridView1[4, num].Value = this.alstItem.SelText.ToString();
                                    this.dataGridView1[5, num].Value = this.alstDesign.SelId;
                                    this.dataGridView1[6, num].Value = this.alstDesign.SelText;
                                    // In this branch the pcs column holds a double. The other
                                    // branches store the raw text of txtPcs.
                                    this.dataGridView1[7, num].Value = Convert.ToDouble(this.txtPcs.Text.ToString());
                                    this.dataGridView1[8, num].Value = Convert.ToDouble(this.txtRate.Text);
                                    num5 = Convert.ToDouble(this.txtPcs.Text);
                                    num6 = Convert.ToDouble(this.txtRate.Text);
                                    // Pcs and rate are parsed again rather than read back from the
                                    // grid cells. For example, 4 pcs at a rate of 12.5 puts 50 in
                                    // column 9.
                                    num7 = num5 * num6;
                                    this.dataGridView1[9, num].Value = num7;
                                    this.dataGridView1[10, num].Value = this.txtRemarks.Text;
                                }
                            }
                        }
                        else if (this.Flag == "E")
                        {
                            if (Convert.ToDouble(this.txtPcs.Text.ToString()) <= 0.0)
                            {
                                MessageBox.Show("Pcs. Must be greater then zero");
                            }
                            else
                            {
                                // Works out the target row index from the current row's serial in
                                // column 0, so it relies on serial = index + 1. For example, a
                                // current row showing serial 5 is rewritten at index 4. If that
                                // rule does not hold, a different row gets overwritten.
                                num = int.Parse(this.dataGridView1[0, this.dataGridView1.CurrentRow.Index].Value.ToString());
                                num--;
                                // The same 22 limit applies, but here it is checked against the
                                // computed row index, and nothing is added.
                                if (num > 0x16)
                                {
                                    MessageBox.Show("Record Can Not Be Added");
                                }
                                else
                                {
                                    this.dataGridView1[0, num].Value = num + 1;
                                    selectedItem = (AmisysItem) this.cmbGroup.SelectedItem;
                                    this.dataGridView1[1, num].Value = selectedItem.Value.ToString();
                                    this.dataGridView1[2, num].Value = selectedItem.Text.ToString();
                                    this.dataGridView1[3, num].Value = this.alstItem.SelId.ToString();
                                    this.dataGridView1[4, num].Value = this.alstItem.SelText.ToString();
                                    this.dataGridView1[5, num].Value = this.alstDesign.SelId;
                                    this.dataGridView1[6, num].Value = this.alstDesign.SelText;
                                    this.dataGridView1[7, num].Value = this.txtPcs.Text.ToString();
                                    this.dataGridView1[8, num].Value = Convert.ToDouble(this.txtRate.Text);
                                    num5 = Convert.ToDouble(this.txtPcs.Text);
                                    num6 = Convert.ToDouble(this.txtRate.Text);
                                    num7 = num5 * num6;
                                    this.dataGridView1[9, num].Value = num7;
                                    this.dataGridView1[10, num].Value = this.txtRemarks.Text;
                                    // Returning Flag to "N" means the next call appends a line
                                    // unless a row is loaded for editing again.
                                    this.Flag = "N";
                                }
                            }
                        }
                    }
                }
                // Edit mode does not check for an empty item selection. A non-positive pcs value
                // returns from the method right away instead of falling through.
                if (this.SaveFlag == "Edit")
                {
                    if (this.Flag == "N")
                    {
                        // Same duplicate scan over column 3 as in New mode. When a match is found,
                        // nothing is added.
                        num3 = this.dataGridView1.Rows.Count;
                        num4 = 0;
                        while (num4 < num3)
                        {
                            num2 = int.Parse(this.dataGridView1[3, num4].Value.ToString());
                            if (num2 == this.alstItem.SelId)
                            {
                                MessageBox.Show("Item Already Exist..");
                                return;
                            }
                            num4++;
                        }
                        if (Convert.ToDouble(this.txtPcs.Text.ToString()) <= 0.0)
                        {
                            MessageBox.Show("Pcs Must be greater then zero");
                            return;
                        }
                        // Appends at index num with the same 0 to 22 count limit as in New mode.
                        num = this.dataGridView1.Rows.Count;
                        if (num > 0x16)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            this.dataGridView1.Rows.Add();
                            this.dataGridView1[0, num].Value = num + 1;
                            selectedItem = (AmisysItem) this.cmbGroup.SelectedItem;
                            this.dataGridView1[1, num].Value = selectedItem.Value.ToString();
                            this.dataGridView1[2, num].Value = selectedItem.Text.ToString();
                            this.dataGridView1[3, num].Value = this.alstItem.SelId.ToString();
                            this.dataGridView1[4, num].Value = this.alstItem.SelText.ToString();
                            this.dataGridView1[5, num].Value = this.alstDesign.SelId;
                            this.dataGridView1[6, num].Value = this.alstDesign.SelText;
                            this.dataGridView1[7, num].Value = this.txtPcs.Text.ToString();
                            this.dataGridView1[8, num].Value = Convert.ToDouble(this.txtRate.Text);
                            num5 = Convert.ToDouble(this.txtPcs.Text);
                            num6 = Convert.ToDouble(this.txtRate.Text);
                            num7 = num5 * num6;
                            this.dataGridView1[9, num].Value = num7;
                        }
                    }
                    else if (this.Flag == "E")
                    {
                        if (Convert.ToDouble(this.txtPcs.Text.ToString()) <= 0.0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }
                        // As in New mode, the target index comes from the current row's column 0
                        // serial minus one. CurrentRow must be set, or reading it throws.
                        num = int.Parse(this.dataGridView1[0, this.dataGridView1.CurrentRow.Index].Value.ToString());
                        num--;
                        if (num > 0x16)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            this.dataGridView1[0, num].Value = num + 1;
                            selectedItem = (AmisysItem) this.cmbGroup.SelectedItem;
                            this.dataGridView1[1, num].Value = selectedItem.Value.ToString();
                            this.dataGridView1[2, num].Value = selectedItem.Text.ToString();
                            // This branch stores the item id and name as they are, without calling
                            // ToString on them.
                            this.dataGridView1[3, num].Value = this.alstItem.SelId;
                            this.dataGridView1[4, num].Value = this.alstItem.SelText;
                            this.dataGridView1[5, num].Value = this.alstDesign.SelId;
                            this.dataGridView1[6, num].Value = this.alstDesign.SelText;
                            this.dataGridView1[7, num].Value = this.txtPcs.Text.ToString();
                            this.dataGridView1[8, num].Value = Convert.ToDouble(this.txtRate.Text);
                            num5 = Convert.ToDouble(this.txtPcs.Text);
                            num6 = Convert.ToDouble(this.txtRate.Text);
                            num7 = num5 * num6;
                            this.dataGridView1[9, num].Value = num7;
                            this.dataGridView1[10, num].Value = this.txtRemarks.Text;
                            // Rewriting ends edit mode, so the next call takes the append path.
                            this.Flag = "N";
                        }
                    }
                }
            }
            catch (Exception exception1)
            {
                // The message is built from the form name, the running method's name, the
                // exception message and its source. It is then shown and written through
                // Program.oGlobal.objLog.
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception1.Message + " Source : " + exception1.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Fills the invoice header from the first challan in the list, except txtChallanNo, which
        /// joins every challan number. It then rebuilds the grid from all the challans' item lines
        /// and copies two cells of the grid's last row into txtP and txtTotal. ObjChallan is passed
        /// by ref but is never reassigned.
        /// </summary>
        public void Fill_ControlsForInvoice(ref List<ABM6_Challan.Defination.Challan> ObjChallan)
        {
            try
            {
                int num = ObjChallan.Count;
                string str = "";
                // Header fields come only from index 0. An empty list makes this line throw, and
                // the catch block reports it.
                this.txtid.Text = ObjChallan[0].Id__IM_Id.ToString();
                this.alstCustomer.SelId = int.Parse(ObjChallan[0].CustomerId__IM_CustId.ToString());
                this.alstCustomer.SelText = ObjChallan[0].CustName.ToString();
                this.txtPrefix.Text = ObjChallan[0].Prefix__IM_Prefix.ToString();
                this.txtInvNo.Text = ObjChallan[0].InvNo__IM_InvNo.ToString();
                this.txtInvoiceNo.Text = ObjChallan[0].InvoiceNumber__IM_InvoiceNo.ToString();
                // Every challan number gets a trailing comma, and the last one is trimmed off
                // afterwards. For example, challans 12 and 15 give "12,15,", which is trimmed to
                // "12,15".
                for (int i = 0; i < num; i++)
                {
                    str = str + ObjChallan[i].ChallanNo__IM_ChallanNo.ToString() + ",";
                }
                this.txtChallanNo.Text = str.TrimEnd(',');
                this.txtLrNo.Text = ObjChallan[0].LRNo__IM_LRNo.ToString();
                this.dtpChallanDate.Value = ObjChallan[0].ChallanDate__IM_ChallanDate;
                this.dtpLrDate.Value = ObjChallan[0].LRDate__IM_LRDate;
                this.alstAgent.SelId = int.Parse(ObjChallan[0].AgentId__IM_AgentId.ToString());
                this.alstAgent.SelText = ObjChallan[0].AgentName.ToString();
                this.txtRemarks.Text = ObjChallan[0].Remarks1__IM_Remarks1;
                // The grid has to be rebuilt before the reads below, because they take columns
                // 0x1c (28) and 0x23 (35) from whatever row is last after the rebuild.
                this.Fill_TransactionINvoice(ObjChallan);
                int num2 = this.dataGridView1.Rows.Count;
                // A grid with no rows makes num2 - 1 equal -1, and the indexer throws.
                this.txtP.Text = this.dataGridView1[0x1c, num2 - 1].Value.ToString();
                this.txtTotal.Text = this.dataGridView1[0x23, num2 - 1].Value.ToString();
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the grid with AddColumns, then inserts one row for each item line of each
        /// challan, in list order. Each row gets the item, its group from two data-layer reads, the
        /// description fields, the quantities, the rate and the subtotal. Column 10 is set to "I"
        /// so other methods treat the row as an item line.
        /// </summary>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            try
            {
                int item = ObjlstChallanTran.Count;

                // The grid is rebuilt once; RowNo counts the lines across all challans, so each
                // challan's lines follow those of the one before. Index 0 is never used for an
                // inserted line.
                this.AddColumns();
                int RowNo = 0;
                for (int i = 0; i < item; i++)
                {
                    int count = ObjlstChallanTran[i].ItemDetail.Count;
                    for (int j = 0; j < count; j++)
                    {
                        RowNo++;
                        // Rows.Insert at index RowNo works only if the grid already holds at least
                        // RowNo rows, so the grid must contain at least one row after AddColumns.
                        // For example, two challans with 2 and 3 lines fill indices 1 to 5, and
                        // those rows get serials 1 to 5.
                        this.dataGridView1.Rows.Insert(RowNo, 1);
                        this.dataGridView1[0, RowNo].Value = RowNo;
                        // Every line costs two lookups. First ReadItem gets the item so its group
                        // number can be read, then ReadGrpItem gets that group's name for column
                        // 3.
                        int id = Convert.ToInt32(ObjlstChallanTran[i].ItemDetail[j].ItemId__IT_ItemId.ToString());
                        ABM6_Item.Item ObjItem = Program.ObjItemDL.ReadItem((long) id);
                        int gid = Convert.ToInt32(ObjItem.GroupNo__IM_GrpNo.ToString());
                        ABM6_Item.ItemGroup ObjItemGroup = Program.ObjItemDL.ReadGrpItem((long) gid);
                        // The column order here differs from FillItemGV: the group id is in column
                        // 2, the group name in column 3, the item id in column 4 and the item name
                        // in column 5.
                        this.dataGridView1[1, RowNo].Value = "1";
                        this.dataGridView1[2, RowNo].Value = gid;
                        this.dataGridView1[3, RowNo].Value = ObjItemGroup.Name__IM_ItemName;
                        this.dataGridView1[4, RowNo].Value = ObjlstChallanTran[i].ItemDetail[j].ItemId__IT_ItemId.ToString();
                        this.dataGridView1[5, RowNo].Value = ObjlstChallanTran[i].ItemDetail[j].ItemName.ToString();
                        // "I" is the marker that Fill_Controls_From_GridView and Fill_SequenceNo
                        // look for to recognize item rows.
                        this.dataGridView1[10, RowNo].Value = "I";
                        this.dataGridView1[6, RowNo].Value = ObjlstChallanTran[i].ItemDetail[j].Desc1__IT_Desc1;
                        this.dataGridView1[7, RowNo].Value = ObjlstChallanTran[i].ItemDetail[j].Desc2__IT_Desc2;
                        // Quantity, pcs and mtrs are stored as doubles, while rate and subtotal
                        // are stored as strings.
                        this.dataGridView1[0x20, RowNo].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].StockQty__IT_StockQty.ToString());
                        this.dataGridView1[0x21, RowNo].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].InvQty__IT_InvQty.ToString());
                        this.dataGridView1[0x1c, RowNo].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].Pcs__IT_Pcs.ToString());
                        this.dataGridView1[0x1d, RowNo].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].Mtrs__IT_Mtrs.ToString());
                        this.dataGridView1[0x22, RowNo].Value = ObjlstChallanTran[i].ItemDetail[j].Rate__IT_Rate.ToString();
                        this.dataGridView1[0x23, RowNo].Value = ObjlstChallanTran[i].ItemDetail[j].SubTotal__IT_SubTotal.ToString();
                    }
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Loads purchase Id through ObjPurchaseDL and keeps it in ObjInvoice. It fills the header
        /// controls and selects the matching combo entries by value. It then fills the grid and the
        /// charge totals, and finally sets enablement, shows the received amount and shows the
        /// stored bill total.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            int num;
            AmisysItem item;
            try
            {
                this.ObjInvoice = ObjPurchaseDL.Read_Purchase(Id);
                this.txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();
                this.alstCustomer.SelId = int.Parse(this.ObjInvoice.CustomerId__IM_CustId.ToString());
                this.alstCustomer.SelText = this.ObjInvoice.CustName.ToString();
                this.dtpDate.Value = this.ObjInvoice.Date__IM_Date;
                this.dtpDate.Value = this.ObjInvoice.Date__IM_Date;
                this.dtpChallanDate.Value = this.ObjInvoice.ChallanDate__IM_ChallanDate;
                this.dtpLrDate.Value = this.ObjInvoice.LRDate__IM_LRDate;
                this.alstAgent.SelId = int.Parse(this.ObjInvoice.AgentId__IM_AgentId.ToString());
                this.alstAgent.SelText = this.ObjInvoice.AgentName.ToString();
                this.txtpymtdays.Text = this.ObjInvoice.PymtDays__IM_PymtDays.ToString();
                // Each combo loop casts every entry to AmisysItem and compares its Value with the
                // stored id. The loop does not break, so the last match wins, and a stored id with
                // no match leaves the combo text as it was. The new AmisysItem created on each
                // pass is replaced at once by the cast entry.
                for (num = 0; num < this.cmbtaxtype.Items.Count; num++)
                {
                    item = new AmisysItem();
                    item = (AmisysItem) this.cmbtaxtype.Items[num];
                    if (item.Value == this.ObjInvoice.TaxTypeId__IM_TaxTypeId)
                    {
                        this.cmbtaxtype.Text = item.Text;
                    }
                }
                for (num = 0; num < this.cmbInvType.Items.Count; num++)
                {
                    item = new AmisysItem();
                    item = (AmisysItem) this.cmbInvType.Items[num];
                    if (item.Value == this.ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId)
                    {
                        this.cmbInvType.Text = item.Text;
                    }
                }
                for (num = 0; num < this.cmbsales.Items.Count; num++)
                {
                    item = new AmisysItem();
                    item = (AmisysItem) this.cmbsales.Items[num];
                    if (item.Value == this.ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        this.cmbsales.Text = item.Text;
                    }
                }
                for (num = 0; num < this.cmbTax1.Items.Count; num++)
                {
                    item = new AmisysItem();
                    item = (AmisysItem) this.cmbTax1.Items[num];
                    if (item.Value == this.ObjInvoice.Tax1AccId__IM_Tax1AccId)
                    {
                        this.cmbTax1.Text = item.Text;
                    }
                }
                for (num = 0; num < this.cmbTax2.Items.Count; num++)
                {
                    item = new AmisysItem();
                    item = (AmisysItem) this.cmbTax2.Items[num];
                    if (item.Value == this.ObjInvoice.Tax2AccId__IM_Tax2AccId)
                    {
                        this.cmbTax2.Text = item.Text;
                    }
                }
                this.txtPrefix.Text = this.ObjInvoice.Prefix__IM_Prefix.ToString();
                this.txtInvNo.Text = this.ObjInvoice.InvNo__IM_InvNo.ToString();
                this.txtSuffix.Text = this.ObjInvoice.Suffix__IM_Suffix;
                this.txtInvoiceNo.Text = this.ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                this.txtPurchaseInvNo.Text = this.ObjInvoice.CustRefNo__IM_CustRefNo;
                this.txtChallanNo.Text = this.ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                this.txtLrNo.Text = this.ObjInvoice.LRNo__IM_LRNo.ToString();
                this.txtBaleNo.Text = this.ObjInvoice.BaleNo__IM_BaleNo.ToString();
                this.strChallanId = this.ObjInvoice.ChallanId__IM_ChallanIds;
                // Only the exact value "Cash" shows "Cash Purchase". Anything else, including
                // other casing, shows "Credit Purchase".
                if (this.ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    this.cmbCashCredit.Text = "Cash Purchase";
                }
                else
                {
                    this.cmbCashCredit.Text = "Credit Purchase";
                }
                // A purchase linked to challan ids has its supplier selector disabled. A null
                // strChallanId also counts as not equal to "" and disables it.
                if (this.strChallanId != "")
                {
                    this.alstCustomer.Enabled = false;
                }
                this.txtTransport.Text = this.ObjInvoice.TransportName__IM_Transport.ToString();
                this.txtDeliveryAt.Text = this.ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                this.txtRemarks.Text = this.ObjInvoice.Remarks1__IM_Remarks1;
                // Fillgv and FillSetChargesAndTotal run after the header is filled. txtTotal is
                // set afterwards, as the last step, so it ends up showing the stored BillAmt no
                // matter what these calls wrote.
                this.Fillgv(Id);
                this.FillSetChargesAndTotal();
                // View mode locks the work group box and the save button. Every other mode unlocks
                // them again, so reloading after a view restores editing.
                if (this.SaveFlag == "View")
                {
                    this.gbWork.Enabled = false;
                    this.btnSave.Enabled = false;
                }
                else
                {
                    this.gbWork.Enabled = true;
                    this.btnSave.Enabled = true;
                }
                // The received-amount label and box are only made visible here, never hidden. A
                // zero or negative amount leaves them in whatever state they already had.
                if (this.ObjInvoice.ReceivedAmount > 0)
                {
                    this.lblRcvd.Visible = true;
                    this.txtRcvdAmt.Visible = true;
                    this.txtRcvdAmt.Text = this.ObjInvoice.ReceivedAmount.ToString();
                }
                this.txtTotal.Text = this.ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Resets the form for a new entry. It clears the controls in general and then by name,
        /// reloads the tax type and item group combos, and rebuilds the unit and cash/credit
        /// combos. It then applies defaults from the company INI file.
        /// </summary>
        public void Clear_Controls()
        {
            string str;
            try
            {
                // AmiTheme clears controls across the whole form. The explicit resets that follow
                // cover the selectors and text boxes that are set one by one.
                AmiTheme.ClearFormControls(this);
                this.alstCustomer.Clear();
                this.alstAgent.SelId = 0;
                this.alstAgent.SelText = "";
                this.txtChallanNo.Text = "";
                this.txtBaleNo.Text = "";
                this.txtRemarks.Text = "";
                this.txtTransport.Text = "";
                this.txtDeliveryAt.Text = "";
                this.txtLrNo.Text = "";
                this.txtPurchaseInvNo.Text = "";
                this.Fill_CmbTaxType();
                this.Fill_ComboItemGrp();
                this.cmbPCSMtrs.Items.Clear();
                this.cmbPCSMtrs.Items.Add("PCS");
                this.cmbPCSMtrs.Items.Add("MTRS");
                // DefaultUnit falls back to "M" when missing. Only "P" selects PCS, and any other
                // value selects MTRS.
                str = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "DefaultUnit", "M");
                if (str == "P")
                {
                    this.cmbPCSMtrs.Text = this.cmbPCSMtrs.Items[0].ToString();
                }
                else
                {
                    this.cmbPCSMtrs.Text = this.cmbPCSMtrs.Items[1].ToString();
                }
                this.cmbCashCredit.Items.Clear();
                this.cmbCashCredit.Items.Add("Credit Purchase");
                this.cmbCashCredit.Items.Add("Cash Purchase");
                // Credit Purchase is added first, so index 0 makes it the default payment mode.
                this.cmbCashCredit.Text = this.cmbCashCredit.Items[0].ToString();
                // The check is a case-sensitive comparison with "T", and the setting falls back to
                // "F". When it matches, the default purchase item is preselected by id, its name
                // is looked up, and pcs and cut are set to 1.
                if ("T" == INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "DefaultPurchaseItem", "F"))
                {
                    this.alstItem.SelId = int.Parse(Program.oGlobal.DefaultPurchaseItem.ToString());
                    this.alstItem.SelText = Program.ObjItemDL.GetItemName((long) this.alstItem.SelId);
                    this.txtPcs.Text = "1";
                    this.txtCut.Text = "1";
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Copies the current grid row into the entry controls so FillItemGV can rewrite it, and
        /// sets Flag to "E". Only rows marked "I" in column 10 are loaded, and only if column 1
        /// does not contain 'T'. Other rows leave the controls and Flag unchanged.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            int num;
            string str;
            string str2;
            try
            {
                DataGridViewRow currentRow = new DataGridViewRow();
                currentRow = this.dataGridView1.CurrentRow;
                // A null or empty column 10 skips the row. A null column 1 on a row that passes
                // that check makes ToString throw, and the catch block reports it.
                if (((this.dataGridView1[10, currentRow.Index].Value != null) && (this.dataGridView1[10, currentRow.Index].Value.ToString() != "")) && !this.dataGridView1[1, currentRow.Index].Value.ToString().Contains<char>('T'))
                {
                    if (this.dataGridView1[10, currentRow.Index].Value.ToString() == "I")
                    {
                        // IntRow and GrpId keep the loaded row's index and group id in form state.
                        // The item selector is narrowed to this group before the item itself is
                        // set.
                        this.IntRow = currentRow.Index;
                        this.GrpId = int.Parse(this.dataGridView1[2, currentRow.Index].Value.ToString());
                        str2 = this.dataGridView1[3, currentRow.Index].Value.ToString();
                        this.cmbGroup.Text = str2.ToString();
                        this.alstItem.SelGroup = str2.ToString();
                        this.alstItem.SelGroupId = this.GrpId;
                        num = int.Parse(this.dataGridView1[4, currentRow.Index].Value.ToString());
                        str = this.dataGridView1[5, currentRow.Index].Value.ToString();
                        this.alstItem.SelText = str.ToString();
                        this.alstItem.SelId = num;
                        // Columns 0x18 (24), 0x1c (28), 0x1d (29), 0x1f (31) and 0x22 (34) supply
                        // the remarks, pcs, cut, unit code and rate. A null in any of them throws.
                        this.txtItemRemarks.Text = this.dataGridView1[0x18, currentRow.Index].Value.ToString();
                        this.txtPcs.Text = this.dataGridView1[0x1c, currentRow.Index].Value.ToString();
                        this.txtCut.Text = this.dataGridView1[0x1d, currentRow.Index].Value.ToString();
                        string str3 = this.dataGridView1[0x1f, currentRow.Index].Value.ToString();
                        // Unit code "P" selects PCS, and any other code selects MTRS. This matches
                        // the DefaultUnit rule in Clear_Controls.
                        if (str3 == "P")
                        {
                            this.cmbPCSMtrs.Text = "PCS";
                        }
                        else
                        {
                            this.cmbPCSMtrs.Text = "MTRS";
                        }
                        this.txtRate.Text = this.dataGridView1[0x22, currentRow.Index].Value.ToString();
                        // Appends the loaded pcs and rate to LogMessage, which grows with each row
                        // loaded until an exception overwrites it. This line does not write
                        // anything to the log.
                        this.LogMessage = this.LogMessage + " Pcs : " + this.txtPcs.Text.ToString() + " Rate : " + this.txtRate.Text.ToString();
                        // Edit mode makes the next FillItemGV call overwrite a row instead of
                        // appending one.
                        this.Flag = "E";
                    }
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Asks for confirmation before a row deletion goes through. No cancels it by setting
        /// e.Cancel and keeps the row visible. Yes lets it proceed, and the grid is recalculated
        /// only when blnGridChanged is set. Any other dialog result does nothing.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                switch (MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.No:
                        e.Cancel = true;
                        if (e.Cancel)
                        {
                            e.Row.Visible = true;
                        }
                        break;

                    case DialogResult.Yes:
                        // InvoiceGridCalculate gets the grid by ref with the argument "F". The
                        // recalculation is skipped entirely while blnGridChanged is false.
                        if (this.blnGridChanged)
                        {
                            AmiGridView.InvoiceGridCalculate(ref this.dataGridView1, "F");
                        }
                        break;
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Renumbers column 0 of every "I" row with its own grid index and leaves other rows as
        /// they are. For example, item rows at indices 1, 2 and 3 get 1, 2 and 3.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long rowCount = this.dataGridView1.Rows.Count;
                for (int i = 0; i < rowCount; i++)
                {
                    // A row with a null column 10 throws here, and the rows after it are not
                    // renumbered.
                    if (this.dataGridView1[10, i].Value.ToString() == "I")
                    {
                        // The serial becomes the row's index. FillItemGV's edit path reads the
                        // serial minus one as the index, so after this renumbering it lands one
                        // row earlier.
                        this.dataGridView1[0, i].Value = i;
                    }
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Moves keyboard focus to the item selector, with the same catch-and-log handling as the
        /// other methods.
        /// </summary>
        public void Focus_Function()
        {
            try
            {
                this.alstItem.Focus();
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Splits strPerc into five comma-separated parts and writes them into row intRow. The
        /// first four parts end at commas, and the fifth is whatever remains, including any further
        /// commas. For example, "P,5,100,7,#" gives "P", "5", "100", "7" and "#".
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string str = "";
                str = strPerc;
                // Each step takes the text before the next comma, then keeps the rest after it.
                // The length passed to Substring equals the remaining text minus the part taken
                // and its comma. With fewer than five parts, IndexOf returns -1, Substring throws,
                // and the catch block reports it.
                string str2 = str.Substring(0, str.IndexOf(','));
                str = str.Substring(str.IndexOf(',') + 1, (str.Length - str2.Length) - 1);
                string str3 = str.Substring(0, str.IndexOf(','));
                str = str.Substring(str.IndexOf(',') + 1, (str.Length - str3.Length) - 1);
                // Parses the second part with the current culture. Text that is not numeric throws
                // before any cell is written.
                double num = Convert.ToDouble(str3);
                string str4 = str.Substring(0, str.IndexOf(','));
                str = str.Substring(str.IndexOf(',') + 1, (str.Length - str4.Length) - 1);
                string str5 = str.Substring(0, str.IndexOf(','));
                str = str.Substring(str.IndexOf(',') + 1, (str.Length - str5.Length) - 1);
                string str6 = str;
                // Writes the parts to columns 0x1f (31), 5, 0x22 (34) and 2. The second part is
                // written as its parsed number, so "5.0" is stored as "5".
                this.dataGridView1[0x1f, intRow].Value = str2;
                this.dataGridView1[5, intRow].Value = num.ToString();
                this.dataGridView1[0x22, intRow].Value = str4;
                this.dataGridView1[2, intRow].Value = str5;
                // A fifth part of "#" leaves column 34 as the third part alone. Any other fifth
                // part is appended to it, so "100" with "%" becomes "100%".
                if (str6 == "#")
                {
                    this.dataGridView1[0x22, intRow].Value = str4;
                }
                else
                {
                    this.dataGridView1[0x22, intRow].Value = str4 + str6;
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
    }
}
