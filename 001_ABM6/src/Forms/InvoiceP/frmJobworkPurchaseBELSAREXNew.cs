/*
 * Drives a jobwork purchase entry form. It loads a saved jobwork, or a list of challans, into the
 * header controls and the item grid, and it moves item lines between the entry boxes and
 * dataGridView1. SaveFlag ("New", "Edit" or "View") and Flag ("N" to add a line, "E" to edit one)
 * are shared fields that decide which path each method takes, and ObjInvoice keeps the loaded
 * jobwork. The grid is filled in two column layouts. FillItemGV uses columns 0 to 10.
 * SetAddItemEdit and Fill_TransactionINvoice use columns 0 to 7, 10 and 28 to 35. Every method
 * catches its own exceptions, shows them and logs them, so a failure can leave controls or rows
 * half filled.
 */
using Weldano;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmJobworkPurchaseBELSAREXNew : Form
    {
        /// <summary>
        /// Overwrites the existing grid row IntRow with the item, customer and quantity values from
        /// the entry controls, using the same column layout that Fill_TransactionINvoice writes. It
        /// then returns the form to add mode.
        /// </summary>
        public void SetAddItemEdit()
        {
            try
            {
                // IntRow is not checked against the row count here. An index outside the grid
                // makes the indexer throw, and the catch below reports it.
                int num = IntRow;
                int rowCount = dataGridView1.Rows.Count;
                // Blank boxes are turned into "0" so the conversions below do not throw on empty
                // text. The zero stays visible in the box afterwards.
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
                // A zero Pcs or zero Rate asks for confirmation, and "No" leaves without writing.
                // After "Yes" the Pcs check below still applies, so only a zero rate actually gets
                // through. With Pcs 5 and Rate 0 the row is written with a total of 0. With Pcs 0
                // the message below appears instead.
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0.0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0.0)
                {
                    DialogResult dialogResult = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dialogResult != DialogResult.No)
                    {
                    }
                    else
                    {
                        return;
                    }
                }
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0.0)
                {
                    MessageBox.Show("Pcs. Must be greater then zero");
                }
                else
                {
                    // Column 0 receives the row index itself here, not index plus one as in
                    // FillItemGV.
                    dataGridView1[0, num].Value = num;
                    dataGridView1[1, num].Value = alstCustomer.SelId;
                    dataGridView1[2, num].Value = alstItem.SelGroupId.ToString();
                    dataGridView1[3, num].Value = alstItem.SelGroup.ToString();
                    dataGridView1[4, num].Value = alstItem.SelId.ToString();
                    dataGridView1[5, num].Value = alstItem.SelText.ToString();
                    dataGridView1[6, num].Value = txtItemRemarks.Text.ToString();
                    dataGridView1[7, num].Value = txtPcs.Text.ToString();
                    dataGridView1[10, num].Value = "I";
                    // Pcs is stored three times: as text in column 7 and as a double in columns 28
                    // and 33.
                    dataGridView1[28, num].Value = double.Parse(txtPcs.Text.ToString());
                    dataGridView1[31, num].Value = "P";
                    dataGridView1[33, num].Value = double.Parse(txtPcs.Text.ToString());
                    dataGridView1[34, num].Value = double.Parse(txtRate.Text);
                    double num2 = Convert.ToDouble(txtPcs.Text);
                    double num3 = Convert.ToDouble(txtRate.Text);
                    // The amount is pieces times rate. Pcs 4 and Rate 12.5 put "50" into column
                    // 35.
                    double num4 = num2 * num3;
                    dataGridView1[35, num].Value = num4.ToString();
                    // The summary boxes read columns 28 and 35 from the last grid row, not from
                    // row num, so they show the edited values only when num is that last row.
                    txtP.Text = dataGridView1[28, rowCount - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, rowCount - 1].Value.ToString();
                    // Setting Flag back to "N" and restoring the button caption makes the next
                    // AddItem call take the add path.
                    Flag = "N";
                    btnAdd.Text = "&Add";
                }
            }
            catch (Exception ex)
            {
                // The message joins the form's Name, the failing method's name taken by
                // reflection, and the exception text and source. It is shown to the user and
                // written to the exception log, and execution continues without rethrowing.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Entry point for the add or update button. It checks that an item is chosen, then hands
        /// off by Flag: "N" goes to SetAddItemNew and "E" goes to SetAddItemEdit.
        /// </summary>
        public void AddItem(long Id)
        {
            try
            {
                // A blank item shows the message and leaves the method before the add or edit
                // path.
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item...");
                    return;
                }
                // In any other SaveFlag (such as "View"), or with a Flag other than "N" or "E",
                // the call does nothing.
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Resets only the item entry fields and puts focus on the group combo so the next line
        /// starts from the group. The header fields, including txtRemarks, are left alone.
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Adds a new item line or rewrites the selected one in the 0-to-10 column layout. The
        /// columns hold the serial, group value and text, item id and name, design id and name,
        /// pcs, rate, amount and remarks. The SaveFlag "New" and "Edit" blocks are separate ifs,
        /// but SaveFlag is not changed inside, so at most one of them runs.
        /// </summary>
        public void FillItemGV(long Id)
        {
            try
            {
                int num = 0;
                if (SaveFlag == "New")
                {
                    // In New mode a missing item shows the message and skips the rest. No row is
                    // touched.
                    if (alstItem.SelText == "")
                    {
                        MessageBox.Show("Please Select Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        alstItem.Focus();
                    }
                    else
                    {
                        if (Flag == "N")
                        {
                            int rowCount = dataGridView1.Rows.Count;
                            num = 0;
                            while (num < rowCount)
                            {
                                // The duplicate check compares each row's column 3 with the
                                // selected item id, and a row holding a blank or non-numeric value
                                // there never counts as a match. The check only runs when
                                // adding (Flag "N"), so editing a row to an item that is already
                                // in the grid is not caught.
                                int num2;
                                if (int.TryParse(Convert.ToString(dataGridView1[3, num].Value), out num2) && num2 == alstItem.SelId)
                                {
                                    MessageBox.Show("Item Already Exist..", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    return;
                                }
                                num++;
                            }
                            if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0.0)
                            {
                                MessageBox.Show("Pcs. Must be greater then zero", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            }
                            else
                            {
                                // num is the row count before adding. A grid with 23 or more rows
                                // refuses the add, so the add that takes the grid from 22 to 23
                                // rows is the last one accepted.
                                num = dataGridView1.Rows.Count;
                                if (num > 22)
                                {
                                    MessageBox.Show("Record Can Not Be Added");
                                }
                                else
                                {
                                    // The new row is expected to land at index num, the old count,
                                    // and its serial is num + 1. With 4 rows the new row is index
                                    // 4 with serial 5.
                                    dataGridView1.Rows.Add();
                                    dataGridView1[0, num].Value = num + 1;
                                    // A null group selection makes the .Value access throw after
                                    // Rows.Add has already run. That leaves a row holding only its
                                    // serial.
                                    Weldano.AmisysItem amisysItem = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                                    dataGridView1[1, num].Value = amisysItem.Value.ToString();
                                    dataGridView1[2, num].Value = amisysItem.Text.ToString();
                                    dataGridView1[3, num].Value = alstItem.SelId;
                                    dataGridView1[4, num].Value = alstItem.SelText;
                                    dataGridView1[5, num].Value = alstDesign.SelId;
                                    dataGridView1[6, num].Value = alstDesign.SelText;
                                    dataGridView1[7, num].Value = Convert.ToDouble(txtPcs.Text.ToString());
                                    dataGridView1[8, num].Value = Convert.ToDouble(txtRate.Text);
                                    double num3 = Convert.ToDouble(txtPcs.Text);
                                    double num4 = Convert.ToDouble(txtRate.Text);
                                    // The amount in column 9 is pieces times rate. Pcs 10 and Rate
                                    // 7.5 give 75.
                                    double num5 = num3 * num4;
                                    dataGridView1[9, num].Value = num5;
                                    dataGridView1[10, num].Value = txtRemarks.Text;
                                }
                            }
                        }
                        else if (Flag == "E")
                        {
                            if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0.0)
                            {
                                MessageBox.Show("Pcs. Must be greater then zero");
                            }
                            else
                            {
                                // The edited row is found from the serial in column 0 of the
                                // current row, minus one. Serial 5 means row index 4. This relies
                                // on the serials matching row positions.
                                num = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                                num--;
                                if (num > 22)
                                {
                                    MessageBox.Show("Record Can Not Be Added");
                                }
                                else
                                {
                                    dataGridView1[0, num].Value = num + 1;
                                    Weldano.AmisysItem amisysItem2 = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                                    dataGridView1[1, num].Value = amisysItem2.Value.ToString();
                                    dataGridView1[2, num].Value = amisysItem2.Text.ToString();
                                    dataGridView1[3, num].Value = alstItem.SelId;
                                    dataGridView1[4, num].Value = alstItem.SelText;
                                    dataGridView1[5, num].Value = alstDesign.SelId;
                                    dataGridView1[6, num].Value = alstDesign.SelText;
                                    dataGridView1[7, num].Value = txtPcs.Text.ToString();
                                    dataGridView1[8, num].Value = Convert.ToDouble(txtRate.Text);
                                    double num3 = Convert.ToDouble(txtPcs.Text);
                                    double num4 = Convert.ToDouble(txtRate.Text);
                                    double num5 = num3 * num4;
                                    dataGridView1[9, num].Value = num5;
                                    dataGridView1[10, num].Value = txtRemarks.Text;
                                    // Setting Flag back to "N" makes the next call an add again.
                                    Flag = "N";
                                }
                            }
                        }
                    }
                }
                // Same add and edit logic as the New block. The add here stores column 7 as text
                // and writes no remarks into column 10.
                if (SaveFlag == "Edit")
                {
                    if (Flag == "N")
                    {
                        int rowCount2 = dataGridView1.Rows.Count;
                        num = 0;
                        while (num < rowCount2)
                        {
                            int num6;
                            if (int.TryParse(Convert.ToString(dataGridView1[3, num].Value), out num6) && num6 == alstItem.SelId)
                            {
                                MessageBox.Show("Item Already Exist..");
                                return;
                            }
                            num++;
                        }
                        // The Pcs test runs only after the duplicate scan, so a duplicate item is
                        // reported even when Pcs is also invalid.
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0.0)
                        {
                            MessageBox.Show("Pcs Must be greater then zero");
                        }
                        else
                        {
                            num = dataGridView1.Rows.Count;
                            if (num > 22)
                            {
                                MessageBox.Show("Record Can Not Be Added");
                            }
                            else
                            {
                                dataGridView1.Rows.Add();
                                dataGridView1[0, num].Value = num + 1;
                                Weldano.AmisysItem amisysItem3 = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                                dataGridView1[1, num].Value = amisysItem3.Value.ToString();
                                dataGridView1[2, num].Value = amisysItem3.Text.ToString();
                                dataGridView1[3, num].Value = alstItem.SelId;
                                dataGridView1[4, num].Value = alstItem.SelText;
                                dataGridView1[5, num].Value = alstDesign.SelId;
                                dataGridView1[6, num].Value = alstDesign.SelText;
                                dataGridView1[7, num].Value = txtPcs.Text.ToString();
                                dataGridView1[8, num].Value = Convert.ToDouble(txtRate.Text);
                                double num3 = Convert.ToDouble(txtPcs.Text);
                                double num4 = Convert.ToDouble(txtRate.Text);
                                double num5 = num3 * num4;
                                dataGridView1[9, num].Value = num5;
                            }
                        }
                    }
                    else if (Flag == "E")
                    {
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0.0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                        }
                        else
                        {
                            // As in the New block, the row index comes from the current row's
                            // serial minus one.
                            num = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                            num--;
                            if (num > 22)
                            {
                                MessageBox.Show("Record Can Not Be Added");
                            }
                            else
                            {
                                dataGridView1[0, num].Value = num + 1;
                                Weldano.AmisysItem amisysItem4 = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                                dataGridView1[1, num].Value = amisysItem4.Value.ToString();
                                dataGridView1[2, num].Value = amisysItem4.Text.ToString();
                                dataGridView1[3, num].Value = alstItem.SelId;
                                dataGridView1[4, num].Value = alstItem.SelText;
                                dataGridView1[5, num].Value = alstDesign.SelId;
                                dataGridView1[6, num].Value = alstDesign.SelText;
                                dataGridView1[7, num].Value = txtPcs.Text.ToString();
                                dataGridView1[8, num].Value = Convert.ToDouble(txtRate.Text);
                                double num3 = Convert.ToDouble(txtPcs.Text);
                                double num4 = Convert.ToDouble(txtRate.Text);
                                double num5 = num3 * num4;
                                dataGridView1[9, num].Value = num5;
                                dataGridView1[10, num].Value = txtRemarks.Text;
                                Flag = "N";
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Loads the grid's current row back into the entry controls for editing. It takes the
        /// design id and name from columns 6 and 7, pcs from column 28 and rate from column 34.
        /// </summary>
        public void Fill_Trandata(long Id, int ItemId, int GrpId, int DesginId)
        {
            try
            {
                if (SaveFlag == "New")
                {
                    ABM6_Challan.Defination.Challan challan = new ABM6_Challan.Defination.Challan();
                    ABM6_Challan.ChallanTransaction challanTransaction = new ABM6_Challan.ChallanTransaction();
                    ABM6_Item.Item item = new ABM6_Item.Item();
                    string selText = alstItem.SelText;
                    string text = cmbGroup.Text;
                    // A null CurrentRow or a null cell value throws here. The controls set before
                    // the failure keep their new values.
                    alstDesign.SelId = int.Parse(dataGridView1[6, dataGridView1.CurrentRow.Index].Value.ToString());
                    alstDesign.SelText = dataGridView1[7, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
                    // Item remarks come from column 21 only in New mode. The other branch leaves
                    // txtItemRemarks unchanged.
                    txtItemRemarks.Text = dataGridView1[21, dataGridView1.CurrentRow.Index].Value.ToString();
                }
                else
                {
                    // Outside New mode the item and group are looked up again through
                    // Program.ObjItemDL. The item comes from ItemId and the group from Id, and
                    // their names refill alstItem and cmbGroup.
                    ABM6_Challan.Defination.PChallan pChallan = new ABM6_Challan.Defination.PChallan();
                    ABM6_Challan.ChallanTransaction challanTransaction2 = new ABM6_Challan.ChallanTransaction();
                    ABM6_Item.Item item2 = new ABM6_Item.Item();
                    item2 = Program.ObjItemDL.ReadItem(ItemId);
                    alstItem.SelText = item2.Name__IM_ItemName;
                    alstItem.SelId = Convert.ToInt32(item2.Id__IM_ItemId);
                    ABM6_Item.ItemGroup itemGroup = new ABM6_Item.ItemGroup();
                    itemGroup = Program.ObjItemDL.ReadGrpItem(Id);
                    cmbGroup.Text = itemGroup.Name__IM_ItemName.ToString();
                    alstDesign.SelId = int.Parse(dataGridView1[6, dataGridView1.CurrentRow.Index].Value.ToString());
                    alstDesign.SelText = dataGridView1[7, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills the header from the first challan in the list and gathers every challan's number
        /// into txtChallanNo. It then builds the item grid from all the challans and shows the
        /// summary values from the last grid row.
        /// </summary>
        public void Fill_ControlsForInvoice(ref List<ABM6_Challan.Defination.Challan> ObjChallan)
        {
            try
            {
                int count = ObjChallan.Count;
                string text = "";
                // Customer, prefix, invoice numbers, LR, dates, agent and remarks all come from
                // ObjChallan[0]. The other challans contribute only their numbers and their item
                // lines.
                txtid.Text = ObjChallan[0].Id__IM_Id.ToString();
                alstCustomer.SelId = int.Parse(ObjChallan[0].CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjChallan[0].CustName.ToString();
                txtPrefix.Text = ObjChallan[0].Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjChallan[0].InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjChallan[0].InvoiceNumber__IM_InvoiceNo.ToString();
                for (int i = 0; i < count; i++)
                {
                    text = text + ObjChallan[i].ChallanNo__IM_ChallanNo.ToString() + ",";
                }
                // The joined challan list reaches the box without its trailing comma: with
                // challans 12 and 15 the text is "12,15," and the box shows "12,15". An empty
                // ObjChallan list throws at ObjChallan[0] before this point, and the catch below
                // reports it.
                txtChallanNo.Text = text.TrimEnd(',');
                txtLrNo.Text = ObjChallan[0].LRNo__IM_LRNo.ToString();
                dtpChallanDate.Value = ObjChallan[0].ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjChallan[0].LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(ObjChallan[0].AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjChallan[0].AgentName.ToString();
                txtRemarks.Text = ObjChallan[0].Remarks1__IM_Remarks1;
                // The grid is rebuilt before the summary boxes are read, so the boxes below see
                // the inserted lines.
                Fill_TransactionINvoice(ObjChallan);
                int rowCount = dataGridView1.Rows.Count;
                // After the inserts, the last row is whatever row was last before them, because
                // inserted lines push existing rows down. It is the last inserted line only when
                // the grid held a single row.
                txtP.Text = dataGridView1[28, rowCount - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, rowCount - 1].Value.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Rebuilds the grid from challan item details. It performs two lookups per line: the item
        /// by its id, then its group by the item's group number. Each line fills columns 0 to 7, 10
        /// and 28 to 35.
        /// </summary>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            try
            {
                int num = ObjlstChallanTran.Count;
                int num2 = 0;
                // num4 is the grid row of the current item line. It keeps counting across
                // challans, so each challan's lines follow the previous challan's.
                int num4 = 0;
                // AddColumns runs first. The first insert at index 1 needs at least one row
                // already present, otherwise Rows.Insert throws and nothing is filled.
                AddColumns();
                while (num2 < num)
                {
                    int num3 = 0;
                    while (num3 < ObjlstChallanTran[num2].ItemDetail.Count)
                    {
                        // Each item line is inserted at index num4, which starts at 1, so row 0
                        // stays ahead of the inserted lines. Numbering continues across all the
                        // challans in the list.
                        num4++;
                        // Each index is at most the current row count, so every insert is valid
                        // once the first one succeeds. Two challans with 2 and 3 lines fill rows 1
                        // to 5 with serials 1 to 5.
                        dataGridView1.Rows.Insert(num4, 1);
                        dataGridView1[0, num4].Value = num4;
                        int itemid = Convert.ToInt32(ObjlstChallanTran[num2].ItemDetail[num3].ItemId__IT_ItemId.ToString());
                        ABM6_Item.Item item = Program.ObjItemDL.ReadItem(itemid);
                        // The group number comes from the item record, not from the challan line.
                        // The group name shown in column 3 therefore follows the item master.
                        int groupno1__IM_GrpNo = Convert.ToInt32(item.GroupNo__IM_GrpNo.ToString());
                        ABM6_Item.ItemGroup itemGroup = Program.ObjItemDL.ReadGrpItem(groupno1__IM_GrpNo);
                        // Column 1 is always "1" and column 10 always "I" for lines loaded from
                        // challans.
                        dataGridView1[1, num4].Value = "1";
                        dataGridView1[2, num4].Value = groupno1__IM_GrpNo;
                        dataGridView1[3, num4].Value = itemGroup.Name__IM_ItemName;
                        dataGridView1[4, num4].Value = ObjlstChallanTran[num2].ItemDetail[num3].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, num4].Value = ObjlstChallanTran[num2].ItemDetail[num3].ItemName.ToString();
                        dataGridView1[10, num4].Value = "I";
                        dataGridView1[6, num4].Value = ObjlstChallanTran[num2].ItemDetail[num3].Desc1__IT_Desc1;
                        dataGridView1[7, num4].Value = ObjlstChallanTran[num2].ItemDetail[num3].Desc2__IT_Desc2;
                        // Quantities are stored as doubles, while rate and subtotal are copied as
                        // text. A failure partway leaves the lines inserted so far in the grid.
                        dataGridView1[32, num4].Value = Convert.ToDouble(ObjlstChallanTran[num2].ItemDetail[num3].StockQty__IT_StockQty.ToString());
                        dataGridView1[33, num4].Value = Convert.ToDouble(ObjlstChallanTran[num2].ItemDetail[num3].InvQty__IT_InvQty.ToString());
                        dataGridView1[28, num4].Value = Convert.ToDouble(ObjlstChallanTran[num2].ItemDetail[num3].Pcs__IT_Pcs.ToString());
                        dataGridView1[29, num4].Value = Convert.ToDouble(ObjlstChallanTran[num2].ItemDetail[num3].Mtrs__IT_Mtrs.ToString());
                        dataGridView1[34, num4].Value = ObjlstChallanTran[num2].ItemDetail[num3].Rate__IT_Rate.ToString();
                        dataGridView1[35, num4].Value = ObjlstChallanTran[num2].ItemDetail[num3].SubTotal__IT_SubTotal.ToString();
                        num3++;
                    }
                    num2++;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Loads a saved jobwork by Id into the shared ObjInvoice field and copies its header into
        /// the controls. It then fills the grid and charges, locks the work area in View mode and
        /// sets the header caption.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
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
                int i = 0;
                // Every item in the sales combo is compared with the stored sales account id,
                // without breaking out, so the last matching item's text is the one selected.
                while (i < cmbsales.Items.Count)
                {
                    Weldano.AmisysItem amisysItem = new Weldano.AmisysItem();
                    amisysItem = (Weldano.AmisysItem)cmbsales.Items[i];
                    if (amisysItem.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        cmbsales.Text = amisysItem.Text;
                    }
                    i++;
                }
                Suffix = ObjInvoice.Suffix__IM_Suffix.ToString();
                // Any value other than "Cash" is shown as a credit purchase.
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Purchase";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Purchase";
                }
                int j;
                // Each pass selects an item by setting its text and then compares the selected
                // value with OrderId. If nothing matches, the selection is cleared. The cast
                // throws on an empty selection, which happens when the text does not resolve to an
                // item.
                for (j = 0; j < cmbTDS.Items.Count; j++)
                {
                    cmbTDS.Text = cmbTDS.Items[j].ToString();
                    if (ObjInvoice.OrderId__IM_OrderId.ToString() == ((Weldano.AmisysItem)cmbTDS.SelectedItem).Value.ToString())
                    {
                        break;
                    }
                }
                // j reaches the item count only when no TDS item matched, and then the selection
                // is cleared instead of leaving the last tried item selected.
                if (j == cmbTDS.Items.Count)
                {
                    cmbTDS.SelectedIndex = -1;
                }
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                // Fillgv and FillSetChargesAndTotal run only after the header is filled.
                Fillgv(Id);
                FillSetChargesAndTotal();
                // Only "View" disables the work group box. "New" and "Edit" both leave it enabled.
                if (SaveFlag == "View")
                {
                    gbWork.Enabled = false;
                }
                else
                {
                    gbWork.Enabled = true;
                }
                // Only "P1" and "P2" are named. Every other suffix, including an empty one, gets
                // the process 3 caption.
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
                // The received amount is revealed only when it is positive. Otherwise the label
                // and box keep whatever visibility they already had.
                if (ObjInvoice.ReceivedAmount > 0.0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }
                // The stored bill amount is assigned last, so it replaces any total that the grid
                // and charge filling wrote into txtTotal.
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Resets the form for a fresh entry. ClearFormControls runs first, then the fields are
        /// blanked explicitly, the sales, TDS and group combos are reloaded, and the fixed combo
        /// choices are rebuilt.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                Weldano.AmiTheme.ClearFormControls(this);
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
                // The combos are reloaded after the general clear, so their lists and first
                // selections survive it.
                fill_comboSales();
                fill_comboTDS();
                Fill_ComboItemGrp();
                // Index 0 sets the defaults, so a cleared form starts as "Credit Purchase" and
                // "PCS".
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Purchase");
                cmbCashCredit.Items.Add("Cash Purchase");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reloads the TDS combo from the accounts in the configured TDS group.
        /// Fill_ControlsWithData later matches OrderId against the value of each of these items.
        /// </summary>
        public void fill_comboTDS()
        {
            try
            {
                cmbTDS.Items.Clear();
                string text = "0";
                // The initial "0" is always overwritten by the configured group number before the
                // lookup.
                text = Program.oGlobal.GrpTdsGroup.ToString();
                List<ABM6_Account.Account> list = new List<ABM6_Account.Account>();
                list = Program.ObjAccountDL.ReadAllAccountByGroupNo(text, "", "", "");
                if (list.Count > 0)
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        // Each account becomes an AmisysItem built from its name, id, first
                        // contact person and 0.0. The list shows the item's ToString text, which
                        // Fill_ControlsWithData sets as the combo text to select it.
                        cmbTDS.Items.Add(new Weldano.AmisysItem(list[i].Name__AM_AccName.ToString(), list[i].Id__AM_AccId, list[i].AccDetails.ContactPerson1__AD_CtPerson1, 0.0));
                    }
                    // The first account is preselected. An empty account list leaves the combo
                    // empty, with nothing selected.
                    cmbTDS.Text = cmbTDS.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
