/*
 * Runs a job-work purchase entry screen: it validates item lines and writes them into
 * dataGridView1, loads a saved job-work record or a set of challans into the header controls and
 * grid, copies a picked grid row back into the entry controls, refills the combo boxes and
 * confirms row deletion. Two string fields steer it: SaveFlag (New, Edit, View) picks the mode,
 * and Flag is set to E by Fill_Controls_From_GridView so that FillItemGV overwrites that row
 * instead of appending, then resets it to N. Each method catches its own exceptions, shows the
 * message and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.Data.Common;
using System.Data.Sql;
using System.Data.SqlClient;
using Weldano;
using ABM6_Challan.Defination;

namespace ABM_6.Forms.InvoiceP
{
    using Challan = ABM6_Challan.Defination.Challan;
    public partial class frmJobworkPurchaseNewkITY : Form
    {
        // =================== METHODS ====================

        public void AddItem(long Id)
        {
            // Hands the line entry to SetAddItemNew when Flag is N or to SetAddItemEdit when Flag
            // is E, and only while SaveFlag is New or Edit; in View mode, or with any other Flag
            // value, nothing is added.
            try
            {

                // The warning does not return, so after it is dismissed the mode checks below
                // still run with an empty item.
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item...");
                }
                if (SaveFlag =="New" || SaveFlag =="Edit")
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
                // Builds one log line such as "Err ~ <form Name> ~  AddItem()  :   <message>
                // Source : <source>", shows it, then writes it to the exception log; the exception
                // is swallowed, so the caller carries on as if the call had returned normally.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Clear_GridTextBoxes()
        {
            try
            {

                // Only the per-line entry controls are emptied; Flag, alstDesign, the header
                // fields and the grid keep their values.
                txtPcs.Text = "";
                alstItem.Clear();
                txtMeterQty.Text = "";
                txtRate.Text = "";
                txtItemRemarks.Text = "";
                txtFaint.Text = "";
                txtDamagedPcs.Text = "";
                // Focus goes back to the group combo so the next line starts from choosing a
                // group.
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
        /// Validates the entry controls and writes one line into dataGridView1, either appending a
        /// row (Flag N) or overwriting the row picked for editing (Flag E); it lays out columns 0
        /// to 10 as serial, group value, group text, item id, item name, design id, design text,
        /// pcs, rate, amount and remarks.
        /// </summary>
        public void FillItemGV(long Id)
        {
            try
            {
                int count = 0;
                // The New and Edit blocks are separate ifs, but SaveFlag holds one value, so at
                // most one of them runs; with SaveFlag View the method does nothing.
                if (SaveFlag == "New")
                {
                    // In New mode an empty item stops the method here, before any grid change.
                    if (alstItem.SelText == "")
                    {
                        MessageBox.Show("Please Select Item","Message",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                        alstItem.Focus();
                        return;
                    }
                    if (Flag == "N")
                    {
                        int count4 = dataGridView1.Rows.Count;
                        count = 0;
                        // Duplicate scan: every existing row's column 3 is parsed as an int and
                        // compared to the chosen item id; a match stops the add, and a non-numeric
                        // or empty cell throws, which the catch below reports.
                        while (count < count4)
                        {
                            var itemId = int.Parse(dataGridView1[3, count].Value.ToString());
                            if (itemId == alstItem.SelId)
                            {
                                MessageBox.Show("Item Already Exist..", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            count++;
                        }
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        count = dataGridView1.Rows.Count;
                        // The limit works on the row count before the add: with 22 rows, count is
                        // 22, the row goes to index 22 with serial 23; with 23 rows the add is
                        // refused.
                        if (count > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            // The cells below are written at index count, the position the newly
                            // added row is expected to take at the end of the grid.
                            this.dataGridView1.Rows.Add();
                            // Column 0 holds a 1-based serial, which the edit path later turns
                            // back into the row index.
                            dataGridView1[0, count].Value = (count + 1);
                            // The selected group is cast to AmisysItem; with no group selected the
                            // cast yields null and the next line throws into the catch.
                            AmisysItem tempGrp = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, count].Value = tempGrp.Value.ToString();
                            dataGridView1[2, count].Value = tempGrp.Text.ToString();
                            dataGridView1[3, count].Value = alstItem.SelId;
                            dataGridView1[4, count].Value = alstItem.SelText;
                            dataGridView1[5, count].Value = alstDesign.SelId;
                            dataGridView1[6, count].Value = alstDesign.SelText;
                            dataGridView1[7, count].Value = (Convert.ToDouble(txtPcs.Text.ToString()));
                            dataGridView1[8, count].Value = (Convert.ToDouble(txtRate.Text));
                            double pcs = Convert.ToDouble(txtPcs.Text);
                            double rate = Convert.ToDouble(txtRate.Text);
                            // Amount is pcs times rate, e.g. 12 pcs at 45.5 gives 546, stored as a
                            // double in column 9.
                            double amt = pcs * rate;
                            dataGridView1[9, count].Value = amt;
                            // Column 10 takes txtRemarks, the header remark box, not
                            // txtItemRemarks.
                            dataGridView1[10, count].Value = txtRemarks.Text;
                        }
                    }
                    else if (Flag == "E")
                    {
                        // Edit of an existing line has no duplicate scan, so the row may be
                        // switched to an item already on another row.
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }
                        // The target row comes from the serial in column 0 of the current row,
                        // minus one; a row showing serial 5 is written at index 4, so serials must
                        // match row positions.
                        count = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        count = count - 1;
                        // This check only refuses a row whose serial is above 23.
                        if (count > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1[0, count].Value = (count + 1);
                            AmisysItem tempGrp = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, count].Value = tempGrp.Value.ToString();
                            dataGridView1[2, count].Value = tempGrp.Text.ToString();
                            dataGridView1[3, count].Value = alstItem.SelId;
                            dataGridView1[4, count].Value = alstItem.SelText;
                            dataGridView1[5, count].Value = alstDesign.SelId;
                            dataGridView1[6, count].Value = alstDesign.SelText;
                            // In this path column 7 receives the pcs text as typed, while the New
                            // append path stores a double.
                            dataGridView1[7, count].Value = (txtPcs.Text.ToString());
                            dataGridView1[8, count].Value = (Convert.ToDouble(txtRate.Text));
                            double pcs = Convert.ToDouble(txtPcs.Text);
                            double rate = Convert.ToDouble(txtRate.Text);
                            double amt = pcs * rate;
                            dataGridView1[9, count].Value = amt;
                            dataGridView1[10, count].Value = txtRemarks.Text;
                            // Resetting Flag to N makes the next call append instead of
                            // overwriting the same row again.
                            Flag = "N";
                        }
                    }
                }
                // Edit mode has no empty-item check before the duplicate scan, so an unselected
                // item is compared by its current SelId.
                if (SaveFlag == "Edit")
                {
                    if (Flag == "N")
                    {
                        int count4 = dataGridView1.Rows.Count;
                        count = 0;
                        while (count < count4)
                        {
                            var itemId = int.Parse(dataGridView1[3, count].Value.ToString());
                            if (itemId == alstItem.SelId)
                            {
                                MessageBox.Show("Item Already Exist..");
                                return;
                            }
                            count++;
                        }
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs Must be greater then zero");
                            return;
                        }
                        count = dataGridView1.Rows.Count;
                        if (count > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            // This append writes columns 0 to 9 only; column 10 is left at the new
                            // row's default value.
                            this.dataGridView1.Rows.Add();
                            dataGridView1[0, count].Value = (count + 1);
                            AmisysItem tempGrp = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, count].Value = tempGrp.Value.ToString();
                            dataGridView1[2, count].Value = tempGrp.Text.ToString();
                            dataGridView1[3, count].Value = alstItem.SelId;
                            dataGridView1[4, count].Value = alstItem.SelText;
                            dataGridView1[5, count].Value = alstDesign.SelId;
                            dataGridView1[6, count].Value = alstDesign.SelText;
                            dataGridView1[7, count].Value = (txtPcs.Text.ToString());
                            dataGridView1[8, count].Value = (Convert.ToDouble(txtRate.Text));
                            double pcs = Convert.ToDouble(txtPcs.Text);
                            double rate = Convert.ToDouble(txtRate.Text);
                            double amt = pcs * rate;
                            dataGridView1[9, count].Value = amt;
                        }
                    }
                    else if (Flag == "E")
                    {
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }
                        // Same serial-to-index rule as the New edit path: the serial in column 0
                        // minus one selects the row to overwrite.
                        count = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        count = count - 1;
                        if (count > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1[0, count].Value = (count + 1);
                            AmisysItem tempGrp = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, count].Value = tempGrp.Value.ToString();
                            dataGridView1[2, count].Value = tempGrp.Text.ToString();
                            dataGridView1[3, count].Value = alstItem.SelId;
                            dataGridView1[4, count].Value = alstItem.SelText;
                            dataGridView1[5, count].Value = alstDesign.SelId;
                            dataGridView1[6, count].Value = alstDesign.SelText;
                            dataGridView1[7, count].Value = (txtPcs.Text.ToString());
                            dataGridView1[8, count].Value = (Convert.ToDouble(txtRate.Text));
                            double pcs = Convert.ToDouble(txtPcs.Text);
                            double rate = Convert.ToDouble(txtRate.Text);
                            double amt = pcs * rate;
                            dataGridView1[9, count].Value = amt;
                            dataGridView1[10, count].Value = txtRemarks.Text;
                            // Flag returns to N once the row has been rewritten.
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
        /// Copies the current grid row back into the entry controls. In New mode the item and group
        /// already on screen are kept; otherwise the item and group are read through
        /// Program.ObjItemDL by the ItemId and GrpId passed in.
        /// </summary>
        public void Fill_Trandata(long Id, int ItemId, int GrpId, int DesginId)
        {
            try
            {
                if (SaveFlag == "New")
                {

                    Challan ObjOrder = new Challan();
                    ABM6_Challan.ChallanTransaction objtrans = new ABM6_Challan.ChallanTransaction();
                    ABM6_Item.Item ObjItem = new ABM6_Item.Item();

                    //Fetch Item screen
                    string ItemScreen = alstItem.SelText;
                    string GrpScreen = cmbGroup.Text;
                    // Columns 6 and 7 of the current row supply the design id and text; column 6
                    // must hold an integer string, else int.Parse throws and the catch reports it.
                    alstDesign.SelId = int.Parse(dataGridView1[6, dataGridView1.CurrentRow.Index].Value.ToString());
                    alstDesign.SelText = dataGridView1[7, dataGridView1.CurrentRow.Index].Value.ToString();
                    // Pcs and rate are taken from columns 28 and 34, the positions
                    // Fill_TransactionINvoice fills, and the item remark from column 21.
                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtItemRemarks.Text = dataGridView1[21, dataGridView1.CurrentRow.Index].Value.ToString();
                }
                else
                {
                    PChallan ObjOrder = new PChallan();
                    ABM6_Challan.ChallanTransaction objtrans = new ABM6_Challan.ChallanTransaction();
                    ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                    // ReadItem replaces the empty Item created just above; its name and id drive
                    // alstItem.
                    ObjItem = Program.ObjItemDL.ReadItem(ItemId);
                    alstItem.SelText = ObjItem.Name__IM_ItemName;
                    alstItem.SelId = Convert.ToInt32(ObjItem.Id__IM_ItemId);

                    ABM6_Item.ItemGroup objItemGroup = new ABM6_Item.ItemGroup();
                    objItemGroup = Program.ObjItemDL.ReadGrpItem(GrpId);
                    // The group name shown in cmbGroup comes from the Name__IM_ItemName property
                    // of the ItemGroup read for GrpId.
                    cmbGroup.Text = objItemGroup.Name__IM_ItemName.ToString();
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
        /// Loads the header controls from the first challan of the list, joins every challan number
        /// into txtChallanNo, lists all their item lines in the grid, then copies pcs and total
        /// from the bottom grid row.
        /// </summary>
        public void Fill_ControlsForInvoice(ref List<ABM6_Challan.Defination.Challan> ObjChallan)//Invoice
        {
            try
            {
                // An empty list makes the first ObjChallan[0] access throw, so nothing past that
                // point is filled and the catch reports it.
                int count = ObjChallan.Count;
                string ChallanNo = "";
                txtid.Text = ObjChallan[0].Id__IM_Id.ToString();
                alstCustomer.SelId = int.Parse(ObjChallan[0].CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjChallan[0].CustName.ToString();
                txtPrefix.Text = ObjChallan[0].Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjChallan[0].InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjChallan[0].InvoiceNumber__IM_InvoiceNo.ToString();
                // Each number is followed by a comma, e.g. challans 101, 102 and 105 give
                // "101,102,105," before the trim below.
                for (int i = 0; i < count; i++)
                {
                    ChallanNo = ChallanNo + ObjChallan[i].ChallanNo__IM_ChallanNo.ToString() + ",";
                }
                // The trailing comma is trimmed, so the whole joined list is shown.
                txtChallanNo.Text = ChallanNo.TrimEnd(',');
                txtLrNo.Text = ObjChallan[0].LRNo__IM_LRNo.ToString();
                dtpChallanDate.Value = ObjChallan[0].ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjChallan[0].LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(ObjChallan[0].AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjChallan[0].AgentName.ToString();
                txtRemarks.Text = ObjChallan[0].Remarks1__IM_Remarks1;
                // The grid must be rebuilt before the reads below, which take their values from
                // its last row.
                Fill_TransactionINvoice(ObjChallan);

                int count1 = dataGridView1.Rows.Count;
                // Pcs from column 28 and total from column 35 of the bottom row; with no rows,
                // count1 - 1 is -1 and the indexer throws into the catch.
                txtP.Text = dataGridView1[28, count1 - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, count1 - 1].Value.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the grid columns and inserts one row per item line across all given challans,
        /// looking up each line's item and its group through Program.ObjItemDL, so every line costs
        /// two reads.
        /// </summary>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            try
            {
                int count4 = ObjlstChallanTran.Count;
                int itemid;
                int GrpId;
                ABM6_Item.ItemGroup grp = new ABM6_Item.ItemGroup();
                ABM6_Item.Item item = new ABM6_Item.Item();
                // AddColumns runs once, before any line is inserted, so the column set exists
                // before any indexed cell is written.
                this.AddColumns();
                // r counts rows across all challans; e.g. challans with 2 and 3 lines fill rows 1
                // to 5 with serials 1 to 5.
                int r = 0;
                for (int i = 0; i < count4; i++)
                {
                    for (int j = 0; j < ObjlstChallanTran[i].ItemDetail.Count; j++)
                    {
                        // Each detail line is inserted at r, so row 0 is left in place and the
                        // first detail fills row 1. The serial in column 0 keeps counting across
                        // the challans, so later challans follow the earlier ones.
                        r++;
                        // Rows.Insert needs r to be no greater than the current row count, so at
                        // least one row has to be in the grid before the first insert at index 1.
                        dataGridView1.Rows.Insert(r, 1);
                        dataGridView1[0, r].Value = r;
                        itemid = Convert.ToInt32(ObjlstChallanTran[i].ItemDetail[j].ItemId__IT_ItemId.ToString());
                        item = Program.ObjItemDL.ReadItem(itemid);
                        GrpId = Convert.ToInt32(item.GroupNo__IM_GrpNo.ToString());
                        grp = Program.ObjItemDL.ReadGrpItem(GrpId);
                        // Column 1 gets "1" and column 10 gets "I"; these are the values
                        // Fill_Controls_From_GridView checks before it lets a row be loaded for
                        // editing.
                        dataGridView1[1, r].Value = "1";
                        // This layout differs from the one FillItemGV writes: here column 2 is the
                        // group id, 3 the group name, 4 the item id, 5 the item name and 6 and 7
                        // the two description fields.
                        dataGridView1[2, r].Value = GrpId;
                        dataGridView1[3, r].Value = grp.Name__IM_ItemName;
                        dataGridView1[4, r].Value = ObjlstChallanTran[i].ItemDetail[j].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, r].Value = ObjlstChallanTran[i].ItemDetail[j].ItemName.ToString();
                        dataGridView1[10, r].Value = "I";
                        dataGridView1[6, r].Value = ObjlstChallanTran[i].ItemDetail[j].Desc1__IT_Desc1;
                        dataGridView1[7, r].Value = ObjlstChallanTran[i].ItemDetail[j].Desc2__IT_Desc2;

                        // Stock and invoice quantities go to columns 32 and 33, pcs and meters to
                        // 28 and 29, all converted to double.
                        dataGridView1[32, r].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].StockQty__IT_StockQty.ToString());
                        dataGridView1[33, r].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].InvQty__IT_InvQty.ToString());

                        dataGridView1[28, r].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].Pcs__IT_Pcs.ToString());
                        dataGridView1[29, r].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].Mtrs__IT_Mtrs.ToString());
                        // Rate and subtotal are stored as strings in columns 34 and 35, so readers
                        // convert them back.
                        dataGridView1[34, r].Value = ObjlstChallanTran[i].ItemDetail[j].Rate__IT_Rate.ToString();
                        dataGridView1[35, r].Value = ObjlstChallanTran[i].ItemDetail[j].SubTotal__IT_SubTotal.ToString();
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
        /// Reads one job-work record by Id into the ObjInvoice field, copies its header values into
        /// the controls, matches the sales account, cash or credit mode and TDS account in their
        /// combos, then fills the grid and totals and sets the form for View or editing.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                ObjInvoice = ObjPurchaseDL.Read_Jobwork(Id);
                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();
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
                // The sales combo is searched for an item whose Value equals the stored sales
                // account id; the loop has no break, so the last match wins, and with no match
                // cmbsales keeps its current text.
                for (int i = 0; i < cmbsales.Items.Count; i++)
                {
                    AmisysItem STaccItem = new AmisysItem();
                    STaccItem = (Weldano.AmisysItem)cmbsales.Items[i];
                    if (STaccItem.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        cmbsales.Text = STaccItem.Text;
                    }
                }
                // The suffix is also kept in the Suffix field for later use by the form.
                Suffix = ObjInvoice.Suffix__IM_Suffix.ToString();
                // Only the exact string "Cash" selects Cash Purchase; any other value, including
                // null, shows Credit Purchase. Both labels must match the items Clear_Controls
                // puts in cmbCashCredit.
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Purchase";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Purchase";
                }

                // Each TDS item is selected in turn by setting Text, and its Value is compared
                // with the stored OrderId__IM_OrderId; the loop stops on a match, and with no
                // match the last item stays selected.
                for (int i = 0; i < cmbTDS.Items.Count; i++)
                {
                    cmbTDS.Text = cmbTDS.Items[i].ToString();
                    if (ObjInvoice.OrderId__IM_OrderId.ToString() == ((AmisysItem)(cmbTDS.SelectedItem)).Value.ToString())
                    {
                        break;
                    }
                }
                //Transport
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                // The grid is filled before FillSetChargesAndTotal so the charges and totals are
                // worked out from the loaded lines.
                Fillgv(Id);
                FillSetChargesAndTotal();

                // View mode disables the gbWork group so the loaded record is shown read-only; any
                // other SaveFlag enables it.
                if (SaveFlag == "View")
                {
                    gbWork.Enabled = false;

                }
                else
                {
                    gbWork.Enabled = true;
                }
                // P1 and P2 pick their own header; any other suffix, including an empty one, shows
                // the process 3 header.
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
                // The received amount controls are only made visible here; they are not hidden
                // when the amount is zero, so an earlier setting stays.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }
                // The stored bill amount replaces whatever FillSetChargesAndTotal put in txtTotal,
                // so the saved figure is what is shown.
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
        /// Resets the header for a fresh entry and rebuilds the sales, TDS and item group combos
        /// and the two fixed-choice combos.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                // After the generic clear, several controls are cleared by hand, and the agent
                // picker is reset by id and text instead of Clear.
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

                this.txtPurchaseInvNo.Text = "";
                fill_comboSales();
                fill_comboTDS();
                Fill_ComboItemGrp();

                // Items are cleared before adding so repeated calls do not stack duplicates;
                // Credit Purchase is added first and so becomes the default.
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Purchase");
                cmbCashCredit.Items.Add("Cash Purchase");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                // PCS is added first, so pcs is the default unit after a reset.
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
        /// Reloads cmbTDS with the accounts of the group number held in Program.oGlobal.GrpTdsGroup
        /// and selects the first one.
        /// </summary>
        public void fill_comboTDS()
        {
            try
            {
                cmbTDS.Items.Clear();
               string AccGrpIds = "0";
                AccGrpIds = Program.oGlobal.GrpTdsGroup.ToString();
                List<ABM6_Account.Account> oLstAccount = new List<ABM6_Account.Account>();
                // The group id is passed as a string, with the three other filters left empty.
                oLstAccount = Program.ObjAccountDL.ReadAllAccountByGroupNo(AccGrpIds.ToString(),"","","");
                // With no accounts the combo stays empty and no text is set, so
                // Fill_ControlsWithData then has nothing to match against.
                if (oLstAccount.Count > 0)
                {
                    for (int rowindex = 0; rowindex < oLstAccount.Count; rowindex++)
                    {
                        cmbTDS.Items.Add(new AmisysItem(oLstAccount[rowindex].Name__AM_AccName.ToString(), oLstAccount[rowindex].Id__AM_AccId, oLstAccount[rowindex].AccDetails.ContactPerson1__AD_CtPerson1, 0));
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

        /// <summary>
        /// Loads the current grid row into the entry controls for editing, but only for rows whose
        /// column 10 is "I" and whose column 1 has no 'T'; it records the row index, GvId and GrpId
        /// in fields and sets Flag to E.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow dataGridViewRow1;

                dataGridViewRow1 = new System.Windows.Forms.DataGridViewRow();
                dataGridViewRow1 = this.dataGridView1.CurrentRow;
                // Null and empty column 10 values are checked first so the ToString calls below do
                // not fail on blank rows.
                if (dataGridView1[10, dataGridViewRow1.Index].Value != null)
                {
                    if (dataGridView1[10, dataGridViewRow1.Index].Value.ToString() != "")
                    {
                        if (!dataGridView1[1, dataGridViewRow1.Index].Value.ToString().Contains('T'))
                        {
                            if (dataGridView1[10, dataGridViewRow1.Index].Value.ToString() == "I")
                            {
                                IntRow = dataGridViewRow1.Index;

                                // Column 1 must parse as a long; rows filled by
                                // Fill_TransactionINvoice hold "1" here, so GvId becomes 1 for
                                // them.
                                GvId = Convert.ToInt64(dataGridView1[1, dataGridViewRow1.Index].Value.ToString());
                                // This read follows the layout written by Fill_TransactionINvoice:
                                // group id in column 2, group name in column 3, item id in column
                                // 4 and item name in column 5.
                                GrpId = int.Parse(dataGridView1[2, dataGridViewRow1.Index].Value.ToString());
                                var tempGrp = dataGridView1[3, dataGridViewRow1.Index].Value.ToString();
                                cmbGroup.Text = tempGrp.ToString();
                                alstItem.SelGroup = tempGrp.ToString();
                                alstItem.SelGroupId = GrpId;

                                int ItemId = int.Parse(dataGridView1[4, dataGridViewRow1.Index].Value.ToString());
                                var ItemName = dataGridView1[5, dataGridViewRow1.Index].Value.ToString();
                                alstItem.SelText = ItemName.ToString();
                                alstItem.SelId = ItemId;

                                txtItemRemarks.Text = dataGridView1[6, dataGridViewRow1.Index].Value.ToString();

                                // txtPcs is set from column 7 and then overwritten from column 28
                                // below, so the column 28 value is the one that remains.
                                txtPcs.Text = dataGridView1[7, dataGridViewRow1.Index].Value.ToString();
                                txtDamagedPcs.Text = dataGridView1[8, dataGridViewRow1.Index].Value.ToString();
                                txtFaint.Text = dataGridView1[9, dataGridViewRow1.Index].Value.ToString();
                                txtPcs.Text = dataGridView1[28, dataGridViewRow1.Index].Value.ToString();
                                txtRate.Text = dataGridView1[34, dataGridViewRow1.Index].Value.ToString();

                                // Pcs and rate are appended to the shared LogMessage field, not
                                // written to the log; the next catch block replaces the whole
                                // text.
                                LogMessage = LogMessage + " Pcs : " + txtPcs.Text.ToString() + " Rate : " + txtRate.Text.ToString();

                                // With Flag at E, the next FillItemGV call overwrites the row
                                // whose serial is in column 0 of the current row instead of
                                // appending.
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
        /// Handles a row deletion from the item grid with a Yes/No prompt: Yes lets the row go and
        /// may schedule a recalculation, No cancels the deletion.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                DialogResult result = MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                switch (result)
                {
                    case DialogResult.Yes:
                        // Totals are recalculated only when the grid was marked as changed, once
                        // the row has left the grid.
                        if (blnGridChanged)
                        {
                            // BeginInvoke posts the recalculation to the message queue, so it runs
                            // after this handler returns and the row has been removed.
                            BeginInvoke((MethodInvoker)delegate { AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F"); });
                        }
                        break;
                    case DialogResult.No:
                        // Setting Cancel keeps the row in the grid, and making it visible again
                        // keeps it shown.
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
