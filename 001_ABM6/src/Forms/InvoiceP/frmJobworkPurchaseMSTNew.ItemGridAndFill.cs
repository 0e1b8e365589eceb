/*
 * Loads and edits the item lines and header controls of the jobwork purchase form. AddItem sends
 * an add to SetAddItemNew or SetAddItemEdit, depending on SaveFlag and Flag.
 * Fill_Controls_From_GridView copies a chosen "I" row back into the entry boxes, records its index
 * in IntRow and sets Flag to "E", so the next add rewrites that row. Fill_ControlsWithData reads a
 * saved record into ObjInvoice, fills the header and combos, then calls Fillgv and
 * FillSetChargesAndTotal. Fill_ControlsForInvoice fills the header from challans and rebuilds the
 * grid through Fill_TransactionINvoice. Every method catches its own exceptions, shows the message
 * and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using ABM6_Item;
using ABM6_Invoice;
using ABM6_Account;
using ABM6_Reference;
using ABM6_Challan.Defination;
using ABM6_Challan;
using System.Net.Mail;
using LorraTor;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmJobworkPurchaseMSTNew : Form
    {
        /// <summary>
        /// Routes an add request by the two mode flags. With SaveFlag "New" or "Edit", Flag "N"
        /// appends a line through SetAddItemNew and Flag "E" rewrites row IntRow through
        /// SetAddItemEdit. Any other SaveFlag, such as "View", adds nothing.
        /// </summary>
        public void AddItem(Int64 Id)
        {
            try
            {
                // The prompt does not return, so the mode checks below still run after it is
                // closed.
                if (alstItem.SelText == "")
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
                // The message joins the form name, the name of the running method, and the
                // exception text and source, separated by "~". It is both shown and written to the
                // exception log. The same pattern closes every method here.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Empties the item entry boxes and moves focus to the group combo, ready for the next
        /// line. The header fields and the grid are left as they are.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
 
        }

        /// <summary>
        /// Writes the entry values into a grid row using columns 0 to 10. With Flag "N", it appends
        /// a row after checking that column 3 does not already hold the selected item id and that
        /// pieces are above zero. With Flag "E", it rewrites the row picked by the current row's
        /// serial number. It then sets Flag back to "N". When the grid already has more than 22
        /// rows, nothing is added.
        /// </summary>
        public void FillItemGV(Int64 Id)
        {
            try
            {
                int I = 0;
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
                        // j is taken once before the loop, so the scan covers the rows present
                        // when the method starts.
                        int j = dataGridView1.Rows.Count;

                        I = 0;
                        for (; I < j; I++)
                        {
                            int value2;
                            // int.TryParse skips cells that are empty or not whole numbers, so
                            // only a numeric id equal to alstItem.SelId counts as a duplicate.
                            if (int.TryParse(Convert.ToString(dataGridView1[3, I].Value), out value2) && value2 == alstItem.SelId)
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

                        I = dataGridView1.Rows.Count;
                        if (I > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1.Rows.Add();
                            dataGridView1[0, I].Value = I + 1;

                            // The selected group's Value goes to column 1 and its Text to column
                            // 2. With nothing selected, reading item.Value throws and the catch
                            // block reports it.
                            var item = (AmisysItem)cmbGroup.SelectedItem;

                            dataGridView1[1, I].Value = item.Value.ToString();
                            dataGridView1[2, I].Value = item.Text.ToString();
                            dataGridView1[3, I].Value = alstItem.SelId;
                            dataGridView1[4, I].Value = alstItem.SelText;
                            dataGridView1[5, I].Value = alstDesign.SelId;
                            dataGridView1[6, I].Value = alstDesign.SelText;
                            dataGridView1[7, I].Value = Convert.ToDouble(txtPcs.Text.ToString());
                            dataGridView1[8, I].Value = Convert.ToDouble(txtRate.Text);
                            var pcs = Convert.ToDouble(txtPcs.Text);
                            var rate = Convert.ToDouble(txtRate.Text);
                            // The subtotal is pieces times rate; for example, 10 pieces at 25 give
                            // 250.
                            var subTotal = pcs * rate;
                            dataGridView1[9, I].Value = subTotal;
                            // Column 10 "I" marks the row as an item line, which is the marker the
                            // other routines test before they read a row.
                            dataGridView1[10, I].Value = "I";
                        }
                    }
                    else if (Flag == "E")
                    {
                        // In edit mode the duplicate scan is skipped, so the row being rewritten
                        // may keep the same item.
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }

                        // The target index is the serial in column 0 of the current row minus one,
                        // so a row showing serial 4 is rewritten at index 3. A current row whose
                        // column 0 is empty throws here.
                        I = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        I--;
                        if (I > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1[0, I].Value = I + 1;
                            var item = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, I].Value = item.Value.ToString();
                            dataGridView1[2, I].Value = item.Text.ToString();
                            dataGridView1[3, I].Value = alstItem.SelId;
                            dataGridView1[4, I].Value = alstItem.SelText;
                            dataGridView1[5, I].Value = alstDesign.SelId;
                            dataGridView1[6, I].Value = alstDesign.SelText;
                            // Pieces are stored as text in this branch, while the append branch
                            // above stores a double.
                            dataGridView1[7, I].Value = txtPcs.Text.ToString();
                            dataGridView1[8, I].Value = Convert.ToDouble(txtRate.Text);
                            var pcs = Convert.ToDouble(txtPcs.Text);
                            var rate = Convert.ToDouble(txtRate.Text);
                            var subTotal = pcs * rate;
                            dataGridView1[9, I].Value = subTotal;
                            dataGridView1[10, I].Value = txtRemarks.Text;
                            // Flag returns to "N" so the next add appends a row instead of
                            // rewriting one.
                            Flag = "N";
                        }
                    }
                }

                // This is a second if rather than an else if, so it is tested after the "New"
                // block. It repeats the same steps for an edited record. An appended row here
                // leaves column 10 unset and stores pieces as text.
                if (SaveFlag == "Edit")
                {
                    if (Flag == "N")
                    {
                        int j = dataGridView1.Rows.Count;

                        I = 0;
                        for (; I < j; I++)
                        {
                            int value2;
                            if (int.TryParse(Convert.ToString(dataGridView1[3, I].Value), out value2) && value2 == alstItem.SelId)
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

                        I = dataGridView1.Rows.Count;
                        if (I > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1.Rows.Add();
                            dataGridView1[0, I].Value = I + 1;
                            var item = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, I].Value = item.Value.ToString();
                            dataGridView1[2, I].Value = item.Text.ToString();
                            dataGridView1[3, I].Value = alstItem.SelId;
                            dataGridView1[4, I].Value = alstItem.SelText;
                            dataGridView1[5, I].Value = alstDesign.SelId;
                            dataGridView1[6, I].Value = alstDesign.SelText;
                            dataGridView1[7, I].Value = txtPcs.Text.ToString();
                            dataGridView1[8, I].Value = Convert.ToDouble(txtRate.Text);
                            var pcs = Convert.ToDouble(txtPcs.Text);
                            var rate = Convert.ToDouble(txtRate.Text);
                            var subTotal = pcs * rate;
                            dataGridView1[9, I].Value = subTotal;
                            
                        }
                    }
                    else if (Flag == "E")
                    {

                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }

                        // As in the "New" branch, the row to rewrite comes from the serial in
                        // column 0 of the current row, minus one.
                        I = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        I--;
                        if (I > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1[0, I].Value = I + 1;

                            var item = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, I].Value = item.Value.ToString();
                            dataGridView1[2, I].Value = item.Text.ToString();
                            dataGridView1[3, I].Value = alstItem.SelId;
                            dataGridView1[4, I].Value = alstItem.SelText;
                            dataGridView1[5, I].Value = alstDesign.SelId;
                            dataGridView1[6, I].Value = alstDesign.SelText;
                            dataGridView1[7, I].Value = txtPcs.Text.ToString();
                            dataGridView1[8, I].Value = Convert.ToDouble(txtRate.Text);
                            var pcs = Convert.ToDouble(txtPcs.Text);
                            var rate = Convert.ToDouble(txtRate.Text);
                            var subTotal = pcs * rate;
                            dataGridView1[9, I].Value = subTotal;

                            dataGridView1[10, I].Value = txtRemarks.Text;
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

        /// <summary>
        /// Copies the current grid row back into the design, pieces and rate controls. Design comes
        /// from columns 6 and 7, pieces from 28 and rate from 34. Outside New mode, the item and
        /// its group are also read by ItemId and GrpId, so the item picker and group combo show
        /// their stored names. The item remarks in column 21 are copied only in New mode.
        /// </summary>
        public void Fill_Trandata(Int64 Id, int ItemId, int GrpId, int DesginId)
        {
            try
            {
                if (SaveFlag == "New")
                {
                    ABM6_Challan.Defination.Challan ObjChallan = new ABM6_Challan.Defination.Challan();
                    ChallanTransaction ObjTransaction = new ChallanTransaction();
                    ABM6_Item.Item ObjItem = new ABM6_Item.Item();

                    // int.Parse throws if column 6 is empty or not a whole number, and ToString
                    // throws on a null cell. Either way the catch block reports it, and controls
                    // set before that point keep their new values.
                    alstDesign.SelId = int.Parse(dataGridView1[6, dataGridView1.CurrentRow.Index].Value.ToString());
                    alstDesign.SelText = dataGridView1[7, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtItemRemarks.Text = dataGridView1[21, dataGridView1.CurrentRow.Index].Value.ToString();

                }
                else
                {
                    PChallan ObjChallan = new PChallan();
                    ChallanTransaction ObjTransaction = new ChallanTransaction();
                    ABM6_Item.Item ObjItem = new ABM6_Item.Item();

                    // Here the item and group names come from the item store rather than from the
                    // grid, so they reflect the stored record.
                    ObjItem = Program.ObjItemDL.ReadItem(ItemId);
                    alstItem.SelText = ObjItem.Name__IM_ItemName;
                    alstItem.SelId = Convert.ToInt32(ObjItem.Id__IM_ItemId);
                    ItemGroup ObjGroup = new ItemGroup();
                    ObjGroup = Program.ObjItemDL.ReadGrpItem(GrpId);
                    cmbGroup.Text = ObjGroup.Name__IM_ItemName.ToString();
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

        /// <summary>
        /// Fills the header from a list of challans. Every header field comes from the first
        /// challan, while the challan number box lists all of them. The grid is then rebuilt from
        /// their item lines. An empty list throws at the first index, and the catch block reports
        /// it.
        /// </summary>
        public void Fill_ControlsForInvoice(ref List<ABM6_Challan.Defination.Challan> ObjChallan)
        {
            try
            {
                int Cnt = ObjChallan.Count;
                string challanNos = "";

                txtid.Text = ObjChallan[0].Id__IM_Id.ToString();
                // The customer and agent ids are parsed from their text, so a value that is not a
                // whole number throws here.
                alstCustomer.SelId = int.Parse(ObjChallan[0].CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjChallan[0].CustName.ToString();
                txtPrefix.Text = ObjChallan[0].Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjChallan[0].InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjChallan[0].InvoiceNumber__IM_InvoiceNo.ToString();
                int I = 0;
                // Each number is followed by a comma and the last comma is trimmed, so challans
                // 101 and 102 give "101,102".
                for (; I < Cnt; I++)
                {
                    challanNos = challanNos + ObjChallan[I].ChallanNo__IM_ChallanNo.ToString() + ",";
                }
                txtChallanNo.Text = challanNos.TrimEnd(',');
                txtLrNo.Text = ObjChallan[0].LRNo__IM_LRNo.ToString();
                dtpChallanDate.Value = ObjChallan[0].ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjChallan[0].LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(ObjChallan[0].AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjChallan[0].AgentName.ToString();
                txtRemarks.Text = ObjChallan[0].Remarks1__IM_Remarks1;
             


                // Fill_TransactionINvoice clears and rebuilds the grid through AddColumns before
                // adding rows, so the last row read below is the last inserted item line.
                Fill_TransactionINvoice(ObjChallan);
                int K = dataGridView1.Rows.Count;
                // Columns 28 and 35 of the last row hold its pieces and subtotal, which go to txtP
                // and txtTotal.
                txtP.Text = dataGridView1[28, K - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, K - 1].Value.ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Rebuilds the grid and inserts one row for each item line across all challans, in list
        /// order. Rows are numbered from 1 so the hidden row 0 from AddColumns stays first. For
        /// example, two challans with 2 and 3 lines give rows 1 to 5 with serials 1 to 5. Each item
        /// is read from the item store to find its group number, and that group is read to get its
        /// name.
        /// </summary>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            try
            {
                int itemId = 0;
                ItemGroup ObjGroupItem = new ItemGroup();
                ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                int Count = ObjlstChallanTran.Count;
                // AddColumns clears every row and column first, so lines already in the grid do
                // not survive this call.
                AddColumns();
                int RowNo = 0;
                for (int P = 0; P < Count; P++)
                {
                    for (int I = 0; I < ObjlstChallanTran[P].ItemDetail.Count; I++)
                    {
                        RowNo++;
                        // RowNo is raised before the insert, so the first line goes to index 1,
                        // after the hidden row, and the serial in column 0 always equals the row
                        // index.
                        dataGridView1.Rows.Insert(RowNo, 1);
                        dataGridView1[0, RowNo].Value = RowNo;
                        itemId = Convert.ToInt32(ObjlstChallanTran[P].ItemDetail[I].ItemId__IT_ItemId.ToString());


                        // Each item line costs two reads from the item store, one for the item and
                        // one for its group.
                        ObjItem = Program.ObjItemDL.ReadItem(itemId);
                        int T = Convert.ToInt32(ObjItem.GroupNo__IM_GrpNo.ToString());
                        ObjGroupItem = Program.ObjItemDL.ReadGrpItem(T);
                        // Column 1 gets the fixed text "1" and column 10 gets "I".
                        // Fill_Controls_From_GridView therefore treats these rows as editable item
                        // lines and can parse column 1 as a number.
                        dataGridView1[1, RowNo].Value = "1";
                        dataGridView1[2, RowNo].Value = T;
                        dataGridView1[3, RowNo].Value = ObjGroupItem.Name__IM_ItemName;
                        dataGridView1[4, RowNo].Value = ObjlstChallanTran[P].ItemDetail[I].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, RowNo].Value = ObjlstChallanTran[P].ItemDetail[I].ItemName.ToString();
                        dataGridView1[10, RowNo].Value = "I";
                        dataGridView1[6, RowNo].Value = ObjlstChallanTran[P].ItemDetail[I].Desc1__IT_Desc1;
                        dataGridView1[7, RowNo].Value = ObjlstChallanTran[P].ItemDetail[I].Desc2__IT_Desc2;
                        // Stock quantity, invoice quantity, pieces and meters are stored as
                        // doubles, while rate and subtotal in columns 34 and 35 are stored as
                        // text.
                        dataGridView1[32, RowNo].Value = Convert.ToDouble(ObjlstChallanTran[P].ItemDetail[I].StockQty__IT_StockQty.ToString());
                        dataGridView1[33, RowNo].Value = Convert.ToDouble(ObjlstChallanTran[P].ItemDetail[I].InvQty__IT_InvQty.ToString());
                        dataGridView1[28, RowNo].Value = Convert.ToDouble(ObjlstChallanTran[P].ItemDetail[I].Pcs__IT_Pcs.ToString());
                        dataGridView1[29, RowNo].Value = Convert.ToDouble(ObjlstChallanTran[P].ItemDetail[I].Mtrs__IT_Mtrs.ToString());
                        dataGridView1[34, RowNo].Value = ObjlstChallanTran[P].ItemDetail[I].Rate__IT_Rate.ToString();
                        dataGridView1[35, RowNo].Value = ObjlstChallanTran[P].ItemDetail[I].SubTotal__IT_SubTotal.ToString();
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
        /// Reads jobwork record Id into ObjInvoice and copies it to the header controls. The grid
        /// is then loaded with Fillgv and the totals with FillSetChargesAndTotal. After that, the
        /// work panel is enabled unless SaveFlag is "View", the header text is chosen from the
        /// suffix, and the received amount is shown only when it is above zero.
        /// </summary>
        public void Fill_ControlsWithData(Int64 Id)
        {
            try
            {
                // ObjInvoice is replaced by the record read here, and Set_DataObject later fills
                // this same object before saving.
                ObjInvoice = ObjPurchaseDL.Read_Jobwork(Id);

                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();
                alstCustomer.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjInvoice.CustName.ToString();
                // The supplier id is assigned as it is, unlike the customer and agent ids, which
                // go through int.Parse of their text.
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


                int I = 0;
                // Every entry is compared, so if several accounts share the stored sales account
                // id, the last match sets the text. No match leaves the combo as it was.
                for (; I < cmbsales.Items.Count; I++)
                {
                    AmisysItem ObjWeldano = new AmisysItem();
                    ObjWeldano = (Weldano.AmisysItem)cmbsales.Items[I];
                    if (ObjWeldano.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        cmbsales.Text = ObjWeldano.Text;
                    }
                }
                Suffix = ObjInvoice.Suffix__IM_Suffix.ToString();
                // Only the stored value "Cash" shows Cash Purchase, and any other value shows
                // Credit Purchase. This matches the mapping Set_DataObject uses when saving.
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Purchase";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Purchase";
                }
                // Each entry is made current by setting Text, and its Value is compared with the
                // stored OrderId as text. The loop stops on the first match.
                I = 0;
                for (; I < cmbTDS.Items.Count; I++)
                {
                    cmbTDS.Text = cmbTDS.Items[I].ToString();
                    if (ObjInvoice.OrderId__IM_OrderId.ToString() == ((Weldano.AmisysItem)cmbTDS.SelectedItem).Value.ToString())
                    {
                        break;
                    }
                }
                if (I == cmbTDS.Items.Count)
                {
                    cmbTDS.SelectedIndex = -1;
                }
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                // The grid is filled before the totals are set, since FillSetChargesAndTotal runs
                // after the item lines are in place.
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
                // Suffix "P1" and "P2" each pick their own header, and any other suffix, including
                // an empty one, shows the Process 3 header.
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
                // When the received amount is zero or less, the label and box are left unchanged.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }
                // The bill amount from the record replaces whatever txtTotal held after the grid
                // and charges were loaded.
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
        /// Resets the form for a new entry. AmiTheme.ClearFormControls runs first, then the pickers
        /// and text boxes are cleared and the sales, TDS and item group combos are reloaded. The
        /// cash or credit combo and the PCS or MTRS combo are rebuilt with their first entry
        /// chosen.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                AmiTheme.ClearFormControls(this);
                alstCustomer.Clear();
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

                // The combos are reloaded after the clear, so their default first entries are
                // selected again.
                fill_comboSales();
                fill_comboTDS();
                Fill_ComboItemGrp();

                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Purchase");
                cmbCashCredit.Items.Add("Cash Purchase");
                // Credit Purchase is added first, so it is the default choice and Set_DataObject
                // stores "Credit" unless the user changes it.
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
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
        /// Loads every account of the TDS group into cmbTDS as entries holding the name, account id
        /// and first contact person, then selects the first one. An empty result leaves the combo
        /// empty.
        /// </summary>
        public void fill_comboTDS()
        {
            try
            {
                cmbTDS.Items.Clear();
                string GrpNo = "0";                
                GrpNo = Program.oGlobal.GrpTdsGroup.ToString();                
                List<ABM6_Account.Account> lstAccType = new List<ABM6_Account.Account>();
                // The TDS group number comes from the global settings and is passed as text, with
                // the three other filters left empty.
                lstAccType = Program.ObjAccountDL.ReadAllAccountByGroupNo(GrpNo.ToString(), "", "", "");
                if (lstAccType.Count > 0)
                {
                    for (int I = 0; I < lstAccType.Count; I++)
                    {                        
                        // The account id becomes the entry Value. Fill_ControlsWithData compares
                        // it with the stored OrderId, and Set_DataObject saves it as the TDS
                        // account.
                        cmbTDS.Items.Add(new AmisysItem(lstAccType[I].Name__AM_AccName.ToString(), lstAccType[I].Id__AM_AccId, lstAccType[I].AccDetails.ContactPerson1__AD_CtPerson1, 0));
                    }                    
                    // Setting Text to the first entry's text selects it, which Set_DataObject
                    // relies on when it casts SelectedItem.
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

        /// <summary>
        /// Copies the current grid row into the entry controls and sets Flag to "E", so the next
        /// add rewrites that row. Rows are ignored when column 10 is empty or holds anything but
        /// "I", or when column 1 contains a 'T'.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                // A null or empty marker in column 10 stops the copy before any other cell is
                // read.
                if (dataGridView1[10, dr.Index].Value != null && dataGridView1[10, dr.Index].Value.ToString() != "")
                {
                    // A null cell in column 1 throws here, and the catch block reports it.
                    if (!dataGridView1[1, dr.Index].Value.ToString().Contains('T'))
                    {
                        if (dataGridView1[10, dr.Index].Value.ToString() == "I")
                        {
                            // IntRow keeps the row index for SetAddItemEdit, which rewrites that
                            // row in place.
                            IntRow = dr.Index;
                            // Column 1 must hold a whole number, since Convert.ToInt64 throws
                            // otherwise.
                            GvId = Convert.ToInt64(dataGridView1[1, dr.Index].Value.ToString());
                            GrpId = int.Parse(dataGridView1[2, dr.Index].Value.ToString());
                            var grpName = dataGridView1[3, dr.Index].Value.ToString();
                            cmbGroup.Text = grpName.ToString();
                            // The item picker gets the group name and id from the row, so its
                            // group matches the row being edited.
                            alstItem.SelGroup = grpName.ToString();
                            alstItem.SelGroupId = GrpId;
                            int Itm = int.Parse(dataGridView1[4, dr.Index].Value.ToString());
                            var itemName = dataGridView1[5, dr.Index].Value.ToString();
                            alstItem.SelText = itemName.ToString();
                            alstItem.SelId = Itm;
                            // Convert.ToString returns an empty string for a null cell, so these
                            // boxes tolerate empty cells. The rate in column 34 uses ToString
                            // instead and throws on null.
                            txtItemRemarks.Text = Convert.ToString(dataGridView1[6, dr.Index].Value);
                            txtPcs.Text = Convert.ToString(dataGridView1[28, dr.Index].Value);
                            txtDamagedPcs.Text = Convert.ToString(dataGridView1[8, dr.Index].Value);
                            txtFaint.Text = Convert.ToString(dataGridView1[9, dr.Index].Value);
                            txtRate.Text = dataGridView1[34, dr.Index].Value.ToString();
                            // LogMessage grows with the pieces and rate on each call; it is not
                            // written to the log here.
                            LogMessage = LogMessage + " Pcs : " + txtPcs.Text.ToString() + " Rate : " + txtRate.Text.ToString();
                            Flag = "E";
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
        /// Asks for confirmation before a grid row is deleted. Yes lets the delete go ahead and,
        /// while grid changes are tracked, queues a recalculation of the totals. No cancels the
        /// delete and keeps the row shown.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                switch (MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        // blnGridChanged is false while AddColumns or Fillgv fill the grid, so no
                        // recalculation is queued during loading.
                        if (blnGridChanged)
                        {
                            // BeginInvoke posts the recalculation to run after this handler
                            // returns, so the totals are computed once the row is gone rather than
                            // while it is still in the grid.
                            this.BeginInvoke(new MethodInvoker(() => AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F")));
                        }
                        break;
                    case DialogResult.No:
                        // Setting Cancel keeps the row in the grid, and the row is then made
                        // visible again.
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

        
    }
}
