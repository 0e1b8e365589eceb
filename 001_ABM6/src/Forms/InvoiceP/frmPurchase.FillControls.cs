/*
 * Moves purchase-line data between the entry controls (group combo, item, design, pcs, meters,
 * rate, remarks) and dataGridView1, whose columns are addressed by fixed index: 0 sequence, 1
 * customer, 2 and 3 group id and name, 4 and 5 item id and name, 6 and 7 design id and text, 10
 * row type ("I" for item rows), 21 remarks, 28 pcs, 29 meters, 31 unit ("P" or "M"), 32 and 33
 * stock and invoice quantity, 34 rate and 35 subtotal. Fill_Controls_From_GridView copies an item
 * row into the controls and sets Flag to "E", so the next FillItemGV overwrites that row and sets
 * Flag back to "N"; with "N", FillItemGV appends a row instead. SaveFlag ("New", "Edit" or "View")
 * chooses the branch in several methods. A saved purchase is loaded through Fill_ControlsWithData,
 * and challans through Fill_ControlsForInvoice, which calls Fill_TransactionINvoice for the item
 * rows. Each method catches any exception, shows it in a message box and writes it to the
 * exception log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Weldano;
using ABM6_Invoice;
using ABM6_Item;
using ABM6_Challan;
using ABM6_Challan.Defination;
using ABM6_Reference.Defination;
using ABM6_Reference.DataLayer;
using ClassLibrary1;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchase : Form
    {
        #region "User Functions 11-02-21"

        //Fill Grid view in which all select item show
        public void FillItemGV(Int64 Id)
        {
            try
            {
                int i = 0;

                // In "New" mode an empty item selection ends the method before Flag is looked at.
                // The "Edit" branch below has no such check.
                if (SaveFlag == "New")
                { 
                     if (alstItem.SelText == "")
                    {
                        MessageBox.Show("Please Select Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstItem.Focus();
                        return;
                    }

                    // In this branch the item id goes in column 4 and the item name in column 5,
                    // and item rows are marked in column 10, as the other methods in this file
                    // expect.
                    if (Flag == "N")
                    {
                        // n is the row count before any row is added, so the loop checks every
                        // existing row, including rows that have no item id.
                        int n = dataGridView1.Rows.Count;
                        Weldano.AmisysItem ObjaItem = new Weldano.AmisysItem();
                        ObjaItem = alstItem.SelectedItem;

                        // Duplicate check: an item whose id already sits in column 4 of any row is
                        // refused. A row whose column 4 is empty never matches.
                        for (i = 0; i < n; i++)
                        {
                            string id = Convert.ToString(dataGridView1[4, i].Value);

                            if (id == ObjaItem.Value.ToString())
                            {
                                MessageBox.Show("Item Already Exist..", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }

                        // Pcs is checked after the duplicate test, so a duplicate item is reported
                        // even when pcs is zero.
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        // i becomes the index of the row that Rows.Add creates below, because the
                        // new row is placed at the end. Example: with 3 rows, i is 3, the row is
                        // added at index 3 and column 0 gets 4.
                        i = dataGridView1.Rows.Count;

                        // A row can be added only while the count is 22 or less, so this path
                        // grows the grid to at most 23 rows. At 23 rows the message is shown and
                        // nothing is written.
                        if (i > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {

                        dataGridView1.Rows.Add();

                        dataGridView1[0, i].Value = i + 1;
                        // The group comes from the combo's selected AmisysItem. With nothing
                        // selected the cast gives null, and reading .Value throws into the catch
                        // block.
                        Weldano.AmisysItem item = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                        dataGridView1[1,i].Value = alstCustomer.SelId;
                        dataGridView1[2,i].Value = item.Value.ToString();
                        dataGridView1[3,i].Value = item.Text.ToString();
                        ObjaItem = alstItem.SelectedItem;
                        dataGridView1[4,i].Value = ObjaItem.Value.ToString();
                        dataGridView1[5,i].Value = ObjaItem.Text.ToString();
                        dataGridView1[6,i].Value = alstDesign.SelId;
                        dataGridView1[7,i].Value = alstDesign.SelText;
                        dataGridView1[28,i].Value = Convert.ToDouble(txtPcs.Text.ToString());
                        dataGridView1[29,i].Value = txtMeterQty.Text.ToString();
                        dataGridView1[34,i].Value = Convert.ToDouble(txtRate.Text);
                        double pcs = Convert.ToDouble(txtPcs.Text);
                        double rate = Convert.ToDouble(txtRate.Text);
                        // The subtotal is pcs times rate, and meters play no part. Example: 4 pcs
                        // at rate 12.5 give 50 in column 35.
                        double subTot = pcs * rate;
                        dataGridView1[35,i].Value = subTot;
                        // The "I" mark is what Fill_Controls_From_GridView and Fill_SequenceNo
                        // test to treat a row as an item row.
                        dataGridView1[10,i].Value = "I";
                        dataGridView1[21,i].Value = txtItemRemarks.Text;
                        }
                    }
                    else if (Flag == "E")
                    {
                        // The edit path has no duplicate test, so the selected row can take an
                        // item id that another row already holds.
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }

                        // The row to overwrite is the selected row. One is added here so that the
                        // decrement below lands on it.
                        i = dataGridView1.CurrentRow.Index + 1;
                        i--;

                        // The same limit applies to the selected row, so a row at index 23 or
                        // beyond is not updated here.
                        if (i > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {

                        dataGridView1[0,i].Value = i + 1;
                        // In this branch column 1 (customer) keeps its old value. The append
                        // branches set it again.
                        Weldano.AmisysItem item = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                        dataGridView1[2,i].Value = item.Value.ToString();
                        dataGridView1[3,i].Value = item.Text.ToString();
                        Weldano.AmisysItem ObjaItem = new Weldano.AmisysItem();
                        ObjaItem = alstItem.SelectedItem;
                        dataGridView1[4,i].Value = ObjaItem.Value.ToString();
                        dataGridView1[5,i].Value = ObjaItem.Text.ToString();
                        dataGridView1[6,i].Value = alstDesign.SelId;
                        dataGridView1[7,i].Value = alstDesign.SelText;
                        dataGridView1[28,i].Value = txtPcs.Text.ToString();
                        dataGridView1[29,i].Value = txtMeterQty.Text.ToString();
                        dataGridView1[34,i].Value = Convert.ToDouble(txtRate.Text);
                        double pcs = Convert.ToDouble(txtPcs.Text);
                        double rate = Convert.ToDouble(txtRate.Text);
                        double subTot = pcs * rate;
                        dataGridView1[35,i].Value = subTot;
                        dataGridView1[10,i].Value = "I";
                        dataGridView1[21,i].Value = txtItemRemarks.Text;
                        // With Flag back at "N", the next call appends a row unless
                        // Fill_Controls_From_GridView selects a row again.
                        Flag = "N";
                        }
                    }
                }


                // "Edit" mode follows the "New" logic, but it has no empty-item check, and column
                // 28 gets the pcs text rather than a double.
                if (SaveFlag == "Edit")
                {
                    if (Flag == "N")
                    {
                        int n = dataGridView1.Rows.Count;
                        Weldano.AmisysItem ObjaItem = new Weldano.AmisysItem();
                        ObjaItem = alstItem.SelectedItem;

                        for (i = 0; i < n; i++)
                        {
                            string id = Convert.ToString(dataGridView1[4, i].Value);

                            if (id == ObjaItem.Value.ToString())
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
                        }
                        else
                        {

                        dataGridView1.Rows.Add();

                        dataGridView1[0, i].Value = i + 1;
                        Weldano.AmisysItem item = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                        dataGridView1[1, i].Value = alstCustomer.SelId;
                        dataGridView1[2, i].Value = item.Value.ToString();
                        dataGridView1[3, i].Value = item.Text.ToString();
                        ObjaItem = alstItem.SelectedItem;
                        dataGridView1[4, i].Value = ObjaItem.Value.ToString();
                        dataGridView1[5, i].Value = ObjaItem.Text.ToString();
                        dataGridView1[6, i].Value = alstDesign.SelId;
                        dataGridView1[7, i].Value = alstDesign.SelText;
                        dataGridView1[28, i].Value = txtPcs.Text.ToString();
                        dataGridView1[29, i].Value = txtMeterQty.Text.ToString();
                        dataGridView1[34, i].Value = Convert.ToDouble(txtRate.Text);
                        double pcs = Convert.ToDouble(txtPcs.Text);
                        double rate = Convert.ToDouble(txtRate.Text);
                        double subTot = pcs * rate;
                        dataGridView1[35, i].Value = subTot;
                        dataGridView1[10, i].Value = "I";
                        dataGridView1[21, i].Value = txtItemRemarks.Text;
                        }
                    }
                    else if (Flag == "E")
                    {
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }

                        i = dataGridView1.CurrentRow.Index + 1;
                        i--;

                        if (i > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {

                        dataGridView1[0,i].Value = i + 1;
                        Weldano.AmisysItem item = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                        dataGridView1[2,i].Value = item.Value.ToString();
                        dataGridView1[3,i].Value = item.Text.ToString();
                        // Only this branch takes the item id and name from alstItem.SelId and
                        // SelText. The other branches read them from alstItem.SelectedItem.
                        dataGridView1[4,i].Value = alstItem.SelId;
                        dataGridView1[5,i].Value = alstItem.SelText;
                        dataGridView1[6,i].Value = alstDesign.SelId;
                        dataGridView1[7,i].Value = alstDesign.SelText;
                        dataGridView1[28,i].Value = txtPcs.Text.ToString();
                        dataGridView1[29,i].Value = txtMeterQty.Text.ToString();
                        dataGridView1[34,i].Value = Convert.ToDouble(txtRate.Text);
                        double pcs = Convert.ToDouble(txtPcs.Text);
                        double rate = Convert.ToDouble(txtRate.Text);
                        double subTot = pcs * rate;
                        dataGridView1[35,i].Value = subTot;
                        dataGridView1[10,i].Value = "I";
                        dataGridView1[21,i].Value = txtItemRemarks.Text;
                        Flag = "N";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The message joins the form's Name, the method name found by reflection, the
                // exception message and its source. It is shown and then written to the exception
                // log.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                 ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the current grid row back into the entry controls. In "New" mode the item and
        /// group stay as they are selected. Otherwise they are read again by ItemId, and the group
        /// is read by GrpId.
        /// </summary>
        public void Fill_Trandata(Int64 Id, int ItemId, int GrpId, int DesginId)
        {
            // Fill_Trandata reads from dataGridView1.CurrentRow, so a grid with no current row
            // throws and ends in the catch block. Id and DesginId are not read, because the design
            // comes from columns 6 and 7 of the row.
            try
            {

            if (SaveFlag == "New")
            {
                ABM6_Challan.Defination.Challan ObjChallan = new ABM6_Challan.Defination.Challan();
                ABM6_Challan.ChallanTransaction ObjChallanTran = new ABM6_Challan.ChallanTransaction();
                ABM6_Item.Item ObjaItem = new ABM6_Item.Item();

                 string itemname = alstItem.SelText;
                 string group = cmbGroup.Text;

                 // The design id cell must hold text that parses as an int. An empty cell fails at
                 // ToString or at int.Parse.
                 alstDesign.SelId = int.Parse(dataGridView1[6, dataGridView1.CurrentRow.Index].Value.ToString());
                 alstDesign.SelText = dataGridView1[7, dataGridView1.CurrentRow.Index].Value.ToString();
                 txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                 txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
                 // The remarks in column 21 are loaded back only in "New" mode.
                 txtItemRemarks.Text = dataGridView1[21, dataGridView1.CurrentRow.Index].Value.ToString();
            }
            else
            {
                ABM6_Challan.Defination.PChallan ObjChallan = new ABM6_Challan.Defination.PChallan();
                ABM6_Challan.ChallanTransaction ObjChallanTran = new ABM6_Challan.ChallanTransaction();

                ABM6_Item.Item ObjaItem = new ABM6_Item.Item();
                // The item's name and id are read again from the item store by ItemId rather than
                // taken from grid columns 4 and 5.
                ObjaItem = Program.ObjItemDL.ReadItem(ItemId);
                alstItem.SelText = ObjaItem.Name__IM_ItemName;
                alstItem.SelId = Convert.ToInt32(ObjaItem.Id__IM_ItemId);

                ABM6_Item.ItemGroup ObjitemGroup = new ABM6_Item.ItemGroup();
                ObjitemGroup = Program.ObjItemDL.ReadGrpItem(GrpId);

                // The group is chosen by setting the combo's Text to the group name read by GrpId.
                cmbGroup.Text = ObjitemGroup.Name__IM_ItemName.ToString();
                alstDesign.SelId = int.Parse(dataGridView1[6, dataGridView1.CurrentRow.Index].Value.ToString());
                alstDesign.SelText = dataGridView1[7, dataGridView1.CurrentRow.Index].Value.ToString();
                txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
            }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                 ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        public void Fill_ControlsForInvoice(ref List<ABM6_Challan.Defination.Challan> ObjChallan)
        {
            // The header fields come from the first challan in the list, and only the challan
            // numbers are gathered from every challan. An empty list throws at index 0 before any
            // control is filled.
            try
            {
           
                 int c = ObjChallan.Count();
                 string chln = "";

                 txtid.Text = ObjChallan[0].Id__IM_Id.ToString();
                 alstCustomer.SelId = int.Parse(ObjChallan[0].CustomerId__IM_CustId.ToString());
                 alstCustomer.SelText = ObjChallan[0].CustName.ToString(); ;
                 txtPrefix.Text = ObjChallan[0].Prefix__IM_Prefix.ToString();
                 txtInvNo.Text = ObjChallan[0].InvNo__IM_InvNo.ToString();
                 txtInvoiceNo.Text = ObjChallan[0].InvoiceNumber__IM_InvoiceNo.ToString();

                 // Each number is followed by a comma, and TrimEnd then removes the last one.
                 // Example: challans 12 and 15 give "12,15," and then "12,15".
                 for (int i = 0; i < c; i++)
                 {
                    chln = chln + ObjChallan[i].ChallanNo__IM_ChallanNo.ToString() + ",";
                 }

                 txtChallanNo.Text = chln.TrimEnd(',');
                 txtLrNo.Text = ObjChallan[0].LRNo__IM_LRNo.ToString();
                 dtpChallanDate.Value = ObjChallan[0].ChallanDate__IM_ChallanDate;
                 dtpLrDate.Value = ObjChallan[0].LRDate__IM_LRDate;
                 alstAgent.SelId = int.Parse(ObjChallan[0].AgentId__IM_AgentId.ToString());
                 alstAgent.SelText = ObjChallan[0].AgentName.ToString();
                 txtRemarks.Text = ObjChallan[0].Remarks1__IM_Remarks1;
               
                 // The item rows of every challan are added to the grid before the totals below
                 // are read from it.
                 Fill_TransactionINvoice(ObjChallan);

                 int n = 0;
                 n = dataGridView1.Rows.Count;

                 // txtP and txtTotal take columns 28 and 35 of the row at index n - 1, the last
                 // row in the grid. With an empty grid the index is -1 and the indexer throws.
                 txtP.Text = dataGridView1[28, n - 1].Value.ToString();
                 txtTotal.Text = dataGridView1[35, n - 1].Value.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                 ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            // A row is inserted and filled for each ItemDetail of each challan. The group is not
            // held in the detail, so it is found by reading the item and then the group its group
            // number names. AddColumns runs only once, before the first row, and never when no
            // challan has any detail.
            try
            {
                int Itemid, Grpid;
                ItemGroup ObjItemGroup = new ItemGroup();
                ABM6_Item.Item ObjaItem = new ABM6_Item.Item();

                int j = ObjlstChallanTran.Count;
                int r = 0;

                for (int i = 0; i < j; i++)
                {
                    // r carries on across challans, so the rows of a later challan are inserted
                    // after the rows already added.
                    for (int c = 0; c < ObjlstChallanTran[i].ItemDetail.Count; c++)
                    {
                        if (r == 0)
                        {
                            AddColumns();
                        }
                        r++;
                        // Inserting at r (from 1) leaves row 0 in place above the item rows.
                        dataGridView1.Rows.Insert(r, 1);
                        // r is raised before the insert, so the sequence numbers of the added rows
                        // start at 1.
                        dataGridView1[0, r].Value = r;
                        

                        Itemid = Convert.ToInt32(ObjlstChallanTran[i].ItemDetail[c].ItemId__IT_ItemId.ToString());

                        ObjaItem = Program.ObjItemDL.ReadItem(Itemid);

                        Grpid = Convert.ToInt32(ObjaItem.GroupNo__IM_GrpNo.ToString());

                        ObjItemGroup = Program.ObjItemDL.ReadGrpItem(Grpid);

                        // Column 1 gets the constant "1" rather than a customer id.
                        // Fill_Controls_From_GridView only tests this column for a 'T'.
                        dataGridView1[1, r].Value = "1";
                        dataGridView1[2, r].Value = Grpid;
                        dataGridView1[3, r].Value = ObjItemGroup.Name__IM_ItemName;
                        dataGridView1[4, r].Value = ObjlstChallanTran[i].ItemDetail[c].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, r].Value = ObjlstChallanTran[i].ItemDetail[c].ItemName.ToString();
                        dataGridView1[10, r].Value = "I";
                        dataGridView1[6, r].Value = ObjlstChallanTran[i].ItemDetail[c].Desc1__IT_Desc1;
                        dataGridView1[7, r].Value = ObjlstChallanTran[i].ItemDetail[c].Desc2__IT_Desc2;
                        // Stock quantity, invoice quantity, pcs and meters are stored as doubles,
                        // while rate and subtotal below are stored as strings.
                        dataGridView1[32, r].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[c].StockQty__IT_StockQty.ToString());
                        dataGridView1[33, r].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[c].InvQty__IT_InvQty.ToString());
                        dataGridView1[28, r].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[c].Pcs__IT_Pcs.ToString());
                        dataGridView1[29, r].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[c].Mtrs__IT_Mtrs.ToString());
                        dataGridView1[34, r].Value = ObjlstChallanTran[i].ItemDetail[c].Rate__IT_Rate.ToString();
                        dataGridView1[35, r].Value = ObjlstChallanTran[i].ItemDetail[c].SubTotal__IT_SubTotal.ToString();

                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                 ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        public void Fill_ControlsWithData(Int64 Id)
        { 
            // Reads one purchase by Id into the ObjInvoice field and fills the header controls
            // from it. Fillgv(Id) then fills the grid and FillSetChargesAndTotal the charges. Any
            // null field in the record throws at its ToString and leaves the rest of the form
            // unfilled.
            try
            { 
                    ObjInvoice = ObjPurchaseDL.Read_Purchase(Id);
                    txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();
                    alstCustomer.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                    alstCustomer.SelText = ObjInvoice.CustName.ToString();
                    dtpDate.Value = ObjInvoice.Date__IM_Date;
                    txtPurchaseInvNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo;
                    txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                    txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                    txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                    alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                    alstAgent.SelText = ObjInvoice.AgentName.ToString();
                    txtAmount.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();
                    txtpaymentterms.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();

                    // Every entry of cmbsales is compared with the saved sales account id. If none
                    // matches, the combo text stays as it was, and if several match, the last one
                    // is shown.
                    for (int i = 0; i < cmbsales.Items.Count; i++)
                    {
                        AmisysItem item = new AmisysItem();
                        item = (AmisysItem)cmbsales.Items[i];

                        if (item.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                        {
                            cmbsales.Text = item.Text;
                        }
                    }

                    // Any stored value other than "Cash" is shown as a credit purchase.
                    if (ObjInvoice.CashCredit__IM_CashCredit == "Cash") { cmbCashCredit.Text = "Cash Purchase"; } else { cmbCashCredit.Text = "Credit Purchase"; }

                    txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                    txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                    txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                    txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix;
                    txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                    txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                    txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;

                    Fillgv(Id);
                    FillSetChargesAndTotal();

                    // "View" locks the work group box and the Save button. Every other mode
                    // unlocks them again, so a form reused after viewing becomes editable.
                    if(SaveFlag == "View")
                    {
                         gbWork.Enabled = false;
                         btnSave.Enabled = false;
                    }
                    else
                    {
                         gbWork.Enabled = true;
                         btnSave.Enabled = true;
                    }


                   //11-02-21For PartialPayment show Rs colum
                    if (ObjInvoice.ReceivedAmount > 0)
                    {
                        lblRcvd.Visible = true;
                        txtRcvdAmt.Visible = true;
                        txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                    }

                    // txtTotal is set after FillSetChargesAndTotal, so it shows the saved bill
                    // amount whatever that call wrote to it.
                    txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                 ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        //Make Control Blank while Save the Bill.
        public void Clear_Controls()
        {
            // Resets the form in this order: the generic clear of all controls, explicit clears of
            // the header fields, refilling of the sales and item-group combos, and then the
            // defaults. The default grid row is built last because it reads the controls set
            // before it.
            try
            {
           
                 Weldano.AmiTheme.ClearFormControls(this);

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

                 // The unit combo defaults to its second entry, "MTRS", and the payment combo
                 // below defaults to its first entry, "Credit Purchase".
                 cmbPCSMtrs.Items.Clear();
                 cmbPCSMtrs.Items.Add("PCS");
                 cmbPCSMtrs.Items.Add("MTRS");
                 cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();

                 cmbCashCredit.Items.Clear();
                 cmbCashCredit.Items.Add("Credit Purchase");
                 cmbCashCredit.Items.Add("Cash Purchase");
                 cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

                 // A default purchase item is filled in only when the DefaultPurchaseItem key in
                 // the PurchaseInvoiceNew section of the company INI reads exactly "T". A missing
                 // key reads as "F".
                 if ("T" == INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "DefaultPurchaseItem", "F"))
                 {
                    alstItem.SelId = int.Parse(Program.oGlobal.DefaultPurchaseItem.ToString());
                    alstItem.SelText = Program.ObjItemDL.GetItemName(alstItem.SelId);

                    // With a default item, pcs and meters start at 1, so the default grid row
                    // below holds a quantity.
                    txtPcs.Text = "1";
                    txtMeterQty.Text = "1";
                 }

                 // In "New" mode a starting item row is built from the values just set. Calling it
                 // earlier would copy the old control values.
                 if (SaveFlag == "New") { fillDefaultGrid(); }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                 ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void fillDefaultGrid()
        {
            try
            {
            // The row is inserted at index 1, leaving row 0 above the item rows as
            // Fill_TransactionINvoice does. The grid therefore needs at least one row already, or
            // Insert throws an ArgumentOutOfRangeException.
            int i = 1;

            dataGridView1.Rows.Insert(1, 1);
            dataGridView1[0, i].Value = i;
            dataGridView1[1, i].Value = alstCustomer.SelId;

            // The item group combo has just been refilled by Clear_Controls. If it has no selected
            // item, the cast gives null and .Value throws.
            Weldano.AmisysItem item = (Weldano.AmisysItem)cmbGroup.SelectedItem;
            dataGridView1[2, i].Value = item.Value.ToString();
            dataGridView1[3, i].Value = item.Text.ToString(); ;

            dataGridView1[4, i].Value = alstItem.SelId.ToString();
            dataGridView1[5, i].Value = alstItem.SelText.ToString();

            dataGridView1[6, i].Value = alstDesign.SelId;
            dataGridView1[7, i].Value = alstDesign.SelText;

            dataGridView1[10, i].Value = "I";

            dataGridView1[28, i].Value = txtPcs.Text.ToString();  //Pcs
            dataGridView1[29, i].Value = txtMeterQty.Text.ToString();   //Mtrs
             
              // The unit in column 31 is "P" only for the exact text "PCS", and any other text
              // gives "M". Fill_Controls_From_GridView maps "P" back to PCS and everything else to
              // MTRS.
              if (cmbPCSMtrs.Text == "PCS")
              { dataGridView1[31, i].Value = "P"; }
              else
              { dataGridView1[31, i].Value = "M"; }

            //for stock and item qunatity
            if (cmbPCSMtrs.Text == "PCS")
            { dataGridView1[32, i].Value = txtPcs.Text.ToString(); }
            else
            { dataGridView1[32, i].Value = txtMeterQty.Text.ToString(); }
            
            // The invoice quantity in column 33 is always the pcs text, whatever the unit. Rate
            // and subtotal are not set in this row.
            dataGridView1[33, i].Value = txtPcs.Text.ToString();   //Inv Qty

            dataGridView1[21, i].Value = txtItemRemarks.Text;

        }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                 ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        public void Fill_Controls_From_GridView()
        {
            try
            {
                // The new DataGridViewRow is replaced at once by the current row. With no current
                // row, ObjRow is null and the index access throws.
                DataGridViewRow ObjRow = new DataGridViewRow();
                ObjRow = dataGridView1.CurrentRow;

                //@If Grid View is not row type and row is not header set value in controls. 
                if (dataGridView1[10, ObjRow.Index].Value != null && dataGridView1[10, ObjRow.Index].Value.ToString() != "")
                {
                    // Column 1 must hold a value, because a null cell throws at ToString and the
                    // catch block reports it.
                    if (dataGridView1[1, ObjRow.Index].Value.ToString().Contains('T') != true)
                    {
                        if (dataGridView1[10, ObjRow.Index].Value.ToString() == "I")
                        {
                            // IntRow, GrpId and DesginId are form fields, so the chosen row index
                            // and ids stay available after this method returns.
                            IntRow = ObjRow.Index;

                            GrpId = int.Parse(dataGridView1[2, ObjRow.Index].Value.ToString());
                            String G = dataGridView1[3, ObjRow.Index].Value.ToString();
                            cmbGroup.Text = G.ToString();

                            int itemId = int.Parse(dataGridView1[4, ObjRow.Index].Value.ToString());
                            String Item = dataGridView1[5, ObjRow.Index].Value.ToString();
                            alstItem.SelText = Item.ToString();
                            alstItem.SelId = itemId;

                            DesginId = int.Parse(dataGridView1[6, ObjRow.Index].Value.ToString());
                            String Dsgn = dataGridView1[7, ObjRow.Index].Value.ToString();
                            alstDesign.SelText = Dsgn.ToString();
                            alstDesign.SelId = DesginId;

                            txtPcs.Text = dataGridView1[28, ObjRow.Index].Value.ToString();
                            txtMeterQty.Text = dataGridView1[29, ObjRow.Index].Value.ToString();

                            // Convert.ToString turns an empty cell into an empty string, so a row
                            // with no unit shows as MTRS.
                            String m = Convert.ToString(dataGridView1[31, ObjRow.Index].Value);

                            if (m == "P")
                            {
                                cmbPCSMtrs.Text = "PCS";
                            }
                            else
                            {
                                cmbPCSMtrs.Text = "MTRS";
                            }

                            txtRate.Text = Convert.ToString(dataGridView1[34, ObjRow.Index].Value);

                            LogMessage = " Item Id :" + itemId + " Item Name : " +
                               Item.ToString() + " Design Name :" + Dsgn.ToString();

                            LogMessage = LogMessage + " Pcs : " + txtPcs.Text.ToString() + " Rate : " + txtRate.Text.ToString();

                            // Flag "E" makes the next FillItemGV overwrite this row instead of
                            // appending one.
                            Flag = "E";
                        }
                    }
               }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                 ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        // Delte Row From ItemGrid and reset recalculated value in controls.
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {   
                // Runs as a row-deleting handler with cancel arguments. Yes lets the deletion go
                // on and recalculates the grid only when blnGridChanged is set. No cancels the
                // deletion and makes the row visible again.
                switch (MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:

                        if (blnGridChanged)
                        {
                            // The grid is passed by ref to the shared invoice calculation together
                            // with the flag "F".
                            AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                        }
                        break;
                    case DialogResult.No:
                        e.Cancel = true;
                        if (e.Cancel == true) { e.Row.Visible = true; }
                        break;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                 ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        //Re arranged SequenceNo Coloum aftre deletion of Row in item grid
        public void Fill_SequenceNo()
        {
            try
            {
                // Each item row gets its own index as its sequence number. Because row 0 sits
                // above the item rows, the first item row at index 1 gets 1. Rows not marked "I"
                // keep their numbers.
                long cnt = dataGridView1.Rows.Count;

                for (int i = 0; i < cnt; i++)
                {
                    // A row whose type cell is null throws at ToString, so renumbering stops at
                    // that row and the catch block reports it.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
                    }
                }
              }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                 ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        //Coloum Foocus set For Entry Screen[Item List]
        public void Focus_Function()
        {
            try
            {
                // Puts the cursor on the item list so that the next entry starts with choosing an
                // item.
                alstItem.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                 ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        #endregion "User Functions"

    }
}
