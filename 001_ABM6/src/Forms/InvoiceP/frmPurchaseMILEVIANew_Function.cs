/*
 * Loads, edits and clears the purchase form: its header controls and its item grid, dataGridView1.
 * Item lines move between the entry controls and grid rows. FillItemGV appends a row or overwrites
 * one, chosen by SaveFlag and Flag. Fill_Controls_From_GridView loads a grid row into the controls
 * and sets Flag to "E", so the next FillItemGV call overwrites instead of appending.
 * Fill_ControlsWithData reads a saved purchase by id, while Fill_ControlsForInvoice and
 * Fill_TransactionINvoice build the form from a list of challans. Each method catches its own
 * exceptions, shows the message and logs it, instead of rethrowing to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseMILEVIANew : Form
    {
        #region Block : Method : Clear_GridTextBoxes
        /// <summary>
        /// Resets the item-entry controls so a new line can be typed. It blanks quantity, rate, cut
        /// and remark boxes, clears the item picker, refills the unit combo and moves focus to the
        /// group combo.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                txtTraRemarks.Text = "";
                txtCut.Text = "";
                txtPcs.Text = "";
                alstItem.Clear();
                txtMeterQty.Text = "";
                txtRate.Text = "";
                txtItemRemarks.Text = "";
                // The unit list is rebuilt rather than appended to, so repeated calls keep exactly
                // two entries, PCS and KG.
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("KG");
                // Items[1] makes KG the default unit after every reset.
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
                cmbGroup.Focus();
                // IntRow -1 drops the row index that Fill_Controls_From_GridView records when it
                // loads a row for editing.
                IntRow = -1;
            }
            catch (Exception ex)
            {
                // The message has the shape "Err ~ <form name> ~  <method>()  :   <error> Source :
                // <source>"; it is shown in a box and written to the exception log. Every catch
                // block below follows the same pattern.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Block : Method : FillItemGV
        /// <summary>
        /// Validates the entry controls and writes one item line into dataGridView1. SaveFlag "New"
        /// or "Edit" picks the outer branch, and Flag "N" appends while "E" overwrites the row
        /// under the cursor; any other pair of values leaves the grid untouched. Row values come
        /// from cmbGroup, alstItem, alstDesign, txtPcs, txtRate and txtRemarks. Id is not read.
        /// </summary>
        public void FillItemGV(long Id)
        {
            try
            {
                int intRows = 0;
                // The New and Edit branches differ only in small ways. Only New checks that an
                // item is chosen, and only the New append stores Pcs in column 7 as a double; the
                // other three paths store the text.
                if (SaveFlag == "New")
                {
                    // An empty SelText means no item was picked, and the method returns before the
                    // grid is touched.
                    if ((alstItem.SelText == ""))
                    {
                        MessageBox.Show("Please Select Item", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                        alstItem.Focus();
                        return;
                    }
                    if ((Flag == "N"))
                    {
                        // Duplicate check: the scan stops at the first row whose column 3 equals
                        // the selected item id, so the same item cannot be appended twice. A row
                        // whose column 3 is empty or not numeric throws, and the catch reports it.
                        int intCnt = dataGridView1.Rows.Count;
                        intRows = 0;

                        for (; intRows < intCnt; intRows++)
                        {
                            int blnIsChanged = int.Parse((dataGridView1[3, intRows].Value).ToString());
                            if ((blnIsChanged == alstItem.SelId))
                            {
                                MessageBox.Show("Item Already Exist..", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                                return;
                            }
                        }
                        if ((Convert.ToDouble(txtPcs.Text.ToString()) <= 0))
                        {
                            MessageBox.Show("Pcs. Must be greater then zero", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                            return;
                        }
                        // The row count before the add is the new row's index. With 23 or more
                        // rows already present (count above 22), nothing is added.
                        intRows = dataGridView1.Rows.Count;
                        if (intRows > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1.Rows.Add();
                            // Column 0 holds a 1-based serial: a grid of 5 rows adds index 5 with
                            // serial 6.
                            dataGridView1[0, intRows].Value = intRows + 1;
                            Weldano.AmisysItem ObjAm;
                            ObjAm = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                            // Columns 1 and 2 take the Value and Text of the Weldano.AmisysItem
                            // selected in cmbGroup.
                            dataGridView1[1, intRows].Value = ObjAm.Value.ToString();
                            dataGridView1[2, intRows].Value = ObjAm.Text.ToString();
                            dataGridView1[3, intRows].Value = alstItem.SelId.ToString();
                            dataGridView1[4, intRows].Value = alstItem.SelText.ToString();
                            dataGridView1[5, intRows].Value = alstDesign.SelId;
                            dataGridView1[6, intRows].Value = alstDesign.SelText;
                            dataGridView1[7, intRows].Value = Convert.ToDouble(txtPcs.Text.ToString());
                            dataGridView1[8, intRows].Value = Convert.ToDouble(txtRate.Text);

                            // The amount is pcs times rate, recomputed from the text boxes: 12 pcs
                            // at 45.5 puts 546 in column 9.
                            double Pcs = Convert.ToDouble(txtPcs.Text);
                            double Rate = Convert.ToDouble(txtRate.Text);
                            double dblWithoutRate = Pcs * Rate;


                            dataGridView1[9, intRows].Value = dblWithoutRate;
                            dataGridView1[10, intRows].Value = txtRemarks.Text;

                        }
                    }
                    else if ((Flag == "E"))
                    {
                        if ((Convert.ToDouble(txtPcs.Text.ToString()) <= 0))
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }
                        // The target row comes from the serial in column 0 of the current row,
                        // minus one. For example, serial 4 overwrites index 3.
                        intRows = int.Parse((dataGridView1[0, dataGridView1.CurrentRow.Index].Value).ToString());
                        intRows = intRows - 1;
                        // An index above 22 is refused with the same message as an add, although
                        // no row is created on this path.
                        if (intRows > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            // The serial is rewritten from the index, which keeps column 0 equal
                            // to index plus one.
                            dataGridView1[0, intRows].Value = intRows + 1;
                            Weldano.AmisysItem ObjAm;
                            ObjAm = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, intRows].Value = ObjAm.Value.ToString();
                            dataGridView1[2, intRows].Value = ObjAm.Text.ToString();
                            dataGridView1[3, intRows].Value = alstItem.SelId.ToString();
                            dataGridView1[4, intRows].Value = alstItem.SelText.ToString();
                            dataGridView1[5, intRows].Value = alstDesign.SelId;
                            dataGridView1[6, intRows].Value = alstDesign.SelText;
                            dataGridView1[7, intRows].Value = txtPcs.Text.ToString();
                            dataGridView1[8, intRows].Value = Convert.ToDouble(txtRate.Text);

                            double Pcs = Convert.ToDouble(txtPcs.Text);
                            double Rate = Convert.ToDouble(txtRate.Text);
                            double dblWithoutRate = Pcs * Rate;

                            dataGridView1[9, intRows].Value = dblWithoutRate;
                            dataGridView1[10, intRows].Value = txtRemarks.Text;

                            // Flag returns to "N" only after a successful overwrite, so the next
                            // call appends. An early return above leaves edit mode on.
                            Flag = "N";
                        }
                    }
                }
                // This is a separate if rather than an else-if, but nothing above changes
                // SaveFlag, so at most one of the two branches runs.
                if ((SaveFlag == "Edit"))
                {
                    if ((Flag == "N"))
                    {
                        // Same duplicate scan as the New branch. Here no empty-item check runs
                        // before it.
                        int intCnt = dataGridView1.Rows.Count;
                        intRows = 0;
                        for (; intRows < intCnt; intRows++)
                        {
                            int blnIsChanged = int.Parse((dataGridView1[3, intRows].Value).ToString());
                            if ((blnIsChanged == alstItem.SelId))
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
                        intRows = dataGridView1.Rows.Count;
                        if (intRows > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1.Rows.Add();
                            dataGridView1[0, intRows].Value = intRows + 1;
                            Weldano.AmisysItem ObjAm;
                            ObjAm = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, intRows].Value = ObjAm.Value.ToString();
                            dataGridView1[2, intRows].Value = ObjAm.Text.ToString();
                            dataGridView1[3, intRows].Value = alstItem.SelId.ToString();
                            dataGridView1[4, intRows].Value = alstItem.SelText.ToString();
                            dataGridView1[5, intRows].Value = alstDesign.SelId;
                            dataGridView1[6, intRows].Value = alstDesign.SelText;
                            dataGridView1[7, intRows].Value = txtPcs.Text.ToString();
                            dataGridView1[8, intRows].Value = Convert.ToDouble(txtRate.Text);

                            double Pcs = Convert.ToDouble(txtPcs.Text);
                            double Rate = Convert.ToDouble(txtRate.Text);
                            double dblWithoutRate = Pcs * Rate;


                            dataGridView1[9, intRows].Value = dblWithoutRate;
                            dataGridView1[10, intRows].Value = txtRemarks.Text;
                        }
                    }
                    else if ((Flag == "E"))
                    {
                        if ((Convert.ToDouble(txtPcs.Text.ToString()) <= 0))
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }
                        intRows = int.Parse((dataGridView1[0, dataGridView1.CurrentRow.Index].Value).ToString());
                        intRows = intRows - 1;
                        if (intRows > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1[0, intRows].Value = intRows + 1;
                            Weldano.AmisysItem ObjAm;
                            ObjAm = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, intRows].Value = ObjAm.Value.ToString();
                            dataGridView1[2, intRows].Value = ObjAm.Text.ToString();
                            // Unlike the other write paths, item id and name go in without
                            // ToString. The duplicate scan still works because it parses the
                            // cell's ToString().
                            dataGridView1[3, intRows].Value = alstItem.SelId;
                            dataGridView1[4, intRows].Value = alstItem.SelText;
                            dataGridView1[5, intRows].Value = alstDesign.SelId;
                            dataGridView1[6, intRows].Value = alstDesign.SelText;
                            dataGridView1[7, intRows].Value = txtPcs.Text.ToString();
                            dataGridView1[8, intRows].Value = Convert.ToDouble(txtRate.Text);

                            double Pcs = Convert.ToDouble(txtPcs.Text);
                            double Rate = Convert.ToDouble(txtRate.Text);
                            double dblWithoutRate = Pcs * Rate;

                            dataGridView1[9, intRows].Value = dblWithoutRate;
                            dataGridView1[10, intRows].Value = txtRemarks.Text;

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
        #endregion
        #region Block : Method : Fill_Trandata
        /// <summary>
        /// Loads the grid's current row back into the entry controls. For SaveFlag "New" it reads
        /// design, pcs, rate and item remarks from the row. Otherwise it first fetches the item and
        /// group records by ItemId and GrpId through Program.ObjItemDL and shows them, then reads
        /// design, pcs, transaction remarks and rate. A null current row or cell throws into the
        /// catch.
        /// </summary>
        public void Fill_Trandata(long Id, int ItemId, int GrpId, int DesginId)
        {
            try
            {
                if ((SaveFlag == "New"))
                {
                    ABM6_Challan.Defination.Challan ObjPurchase = new ABM6_Challan.Defination.Challan();
                    ABM6_Challan.ChallanTransaction ObjTran = new ABM6_Challan.ChallanTransaction();
                    ABM6_Item.Item ObjItemDL = new ABM6_Item.Item();
                    string strItemName = alstItem.SelText;
                    string strgrpName = cmbGroup.Text;
                    // Columns 6 and 7 are where Fill_TransactionINvoice puts Desc1 and Desc2.
                    // int.Parse needs column 6 to hold a number.
                    alstDesign.SelId = int.Parse(dataGridView1[6, dataGridView1.CurrentRow.Index].Value.ToString());
                    alstDesign.SelText = dataGridView1[7, dataGridView1.CurrentRow.Index].Value.ToString();

                    // Columns 28 and 34 are the pcs and rate positions that
                    // Fill_TransactionINvoice fills.
                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
                    // In New mode column 21 feeds txtItemRemarks, while the other branch reads
                    // column 23 into txtTraRemarks.
                    txtItemRemarks.Text = dataGridView1[21, dataGridView1.CurrentRow.Index].Value.ToString();
                }
                else
                {
                    ABM6_Challan.Defination.PChallan ObjPurchase = new ABM6_Challan.Defination.PChallan();
                    ABM6_Challan.ChallanTransaction ObjTran = new ABM6_Challan.ChallanTransaction();
                    ABM6_Item.Item ObjItemDL = new ABM6_Item.Item();
                    // The item comes from the item store by ItemId rather than from the grid, and
                    // its stored name and id fill the item picker.
                    ObjItemDL = Program.ObjItemDL.ReadItem(ItemId);
                    alstItem.SelText = ObjItemDL.Name__IM_ItemName;
                    alstItem.SelId = Convert.ToInt32(ObjItemDL.Id__IM_ItemId);

                    ABM6_Item.ItemGroup ObjItemGrp = new ABM6_Item.ItemGroup();
                    // The group record's Name__IM_ItemName becomes the text of cmbGroup.
                    ObjItemGrp = Program.ObjItemDL.ReadGrpItem(GrpId);
                    cmbGroup.Text = ObjItemGrp.Name__IM_ItemName.ToString();

                    alstDesign.SelId = int.Parse(dataGridView1[6, dataGridView1.CurrentRow.Index].Value.ToString());
                    alstDesign.SelText = dataGridView1[7, dataGridView1.CurrentRow.Index].Value.ToString();

                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtTraRemarks.Text = dataGridView1[23, dataGridView1.CurrentRow.Index].Value.ToString();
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
        #endregion
        #region Block : Method : Fill_ControlsForInvoice
        /// <summary>
        /// Fills the header from the first challan and the grid from all of them. Id, customer,
        /// invoice number parts, LR number and dates, agent and remarks come only from
        /// ObjChallan[0], while every challan contributes its number to txtChallanNo. An empty list
        /// makes the [0] index throw into the catch before anything is filled.
        /// </summary>
        public void Fill_ControlsForInvoice(ref List<ABM6_Challan.Defination.Challan> ObjChallan)
        {
            try
            {
                int intChallanCount = ObjChallan.Count;
                string strChallanNo = "";
                txtid.Text = ObjChallan[0].Id__IM_Id.ToString();
                alstCustomer.SelId = int.Parse(ObjChallan[0].CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjChallan[0].CustName.ToString();
                txtPrefix.Text = ObjChallan[0].Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjChallan[0].InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjChallan[0].InvoiceNumber__IM_InvoiceNo.ToString();

                int intChallanCnt = 0;
                // Each challan number is followed by a comma, so challans 12 and 15 give "12,15,"
                // with a trailing comma.
                for (; intChallanCnt < intChallanCount; intChallanCnt++)
                {
                    strChallanNo = strChallanNo + ObjChallan[intChallanCnt].ChallanNo__IM_ChallanNo.ToString() + ",";
                }
                txtChallanNo.Text = strChallanNo.ToString();
                txtLrNo.Text = ObjChallan[0].LRNo__IM_LRNo.ToString();
                dtpChallanDate.Value = ObjChallan[0].ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjChallan[0].LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(ObjChallan[0].AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjChallan[0].AgentName.ToString();
                txtRemarks.Text = ObjChallan[0].Remarks1__IM_Remarks1;
                // This must run before the next lines, which read the grid it builds.
                Fill_TransactionINvoice(ObjChallan);
                // i - 1 is the last row's index, and its pcs (column 28) and subtotal (column 35)
                // are copied out. An empty grid gives -1 and the indexer throws into the catch.
                int i = dataGridView1.Rows.Count;
                txtP.Text = dataGridView1[28, i - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, i - 1].Value.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Block : Method : Fill_TransactionINvoice
        /// <summary>
        /// Inserts one grid row per item detail, across all challans. Rows go in below row 0 in
        /// challan order, numbered from 1 across the challans.
        /// </summary>
        public void Fill_TransactionINvoice(System.Collections.Generic.List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            try
            {
                int grpId, ItemId;
                ABM6_Item.ItemGroup ObjItemGrp = new ABM6_Item.ItemGroup();
                ABM6_Item.Item ObjItemDl = new ABM6_Item.Item();
                int intCnt = ObjlstChallanTran.Count;
                int intChallanCount = 0;
                // The grid is rebuilt once; RowNo counts the item rows across all challans, so
                // each challan's items follow those of the one before.
                AddColumns();
                int RowNo = 0;
                for (; intChallanCount < intCnt; intChallanCount++)
                {
                    int intTransactionCnt = 0;
                    for (; intTransactionCnt < ObjlstChallanTran[intChallanCount].ItemDetail.Count; intTransactionCnt++)
                    {

                        // Rows.Insert(RowNo, 1) needs RowNo to be at most the current row count,
                        // so the grid AddColumns leaves must already hold row 0. The serial here
                        // equals the row index, whereas FillItemGV stores index plus one.
                        RowNo++;
                        dataGridView1.Rows.Insert(RowNo, 1);
                        dataGridView1[0, RowNo].Value = RowNo;
                        // The item id is converted through ToString and Convert.ToInt32. It drives
                        // two lookups per line: ReadItem for the group number, then ReadGrpItem
                        // for the group name.
                        ItemId = Convert.ToInt32(ObjlstChallanTran[intChallanCount].ItemDetail[intTransactionCnt].ItemId__IT_ItemId.ToString());

                        ObjItemDl = Program.ObjItemDL.ReadItem(ItemId);
                        grpId = Convert.ToInt32(ObjItemDl.GroupNo__IM_GrpNo.ToString());
                        ObjItemGrp = Program.ObjItemDL.ReadGrpItem(grpId);



                        // Column 1 is "1" on every inserted row. Fill_Controls_From_GridView skips
                        // rows whose column 1 contains 'T', so these rows stay editable.
                        dataGridView1[1, RowNo].Value = "1";
                        dataGridView1[2, RowNo].Value = grpId;
                        dataGridView1[3, RowNo].Value = ObjItemGrp.Name__IM_ItemName;
                        dataGridView1[4, RowNo].Value = ObjlstChallanTran[intChallanCount].ItemDetail[intTransactionCnt].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, RowNo].Value = ObjlstChallanTran[intChallanCount].ItemDetail[intTransactionCnt].ItemName.ToString();
                        // Column 10 "I" marks an item row. Fill_Controls_From_GridView and
                        // Fill_SequenceNo act only on rows with this mark.
                        dataGridView1[10, RowNo].Value = "I";
                        dataGridView1[6, RowNo].Value = ObjlstChallanTran[intChallanCount].ItemDetail[intTransactionCnt].Desc1__IT_Desc1;
                        dataGridView1[7, RowNo].Value = ObjlstChallanTran[intChallanCount].ItemDetail[intTransactionCnt].Desc2__IT_Desc2;

                        dataGridView1[32, RowNo].Value = Convert.ToDouble(ObjlstChallanTran[intChallanCount].ItemDetail[intTransactionCnt].StockQty__IT_StockQty.ToString());
                        dataGridView1[33, RowNo].Value = Convert.ToDouble(ObjlstChallanTran[intChallanCount].ItemDetail[intTransactionCnt].InvQty__IT_InvQty.ToString());
                        dataGridView1[28, RowNo].Value = Convert.ToDouble(ObjlstChallanTran[intChallanCount].ItemDetail[intTransactionCnt].Pcs__IT_Pcs.ToString());
                        dataGridView1[29, RowNo].Value = Convert.ToDouble(ObjlstChallanTran[intChallanCount].ItemDetail[intTransactionCnt].Mtrs__IT_Mtrs.ToString());
                        dataGridView1[34, RowNo].Value = ObjlstChallanTran[intChallanCount].ItemDetail[intTransactionCnt].Rate__IT_Rate.ToString();
                        dataGridView1[35, RowNo].Value = ObjlstChallanTran[intChallanCount].ItemDetail[intTransactionCnt].SubTotal__IT_SubTotal.ToString();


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
        #endregion
        #region Block : Method : Fill_ControlsWithData
        /// <summary>
        /// Reads one saved purchase by Id into the ObjInvoice field and copies its header values
        /// into the form. It then fills the grid with Fillgv(Id) and the charges and totals with
        /// FillSetChargesAndTotal. SaveFlag "View" disables gbWork and the save button, and any
        /// other value enables them.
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
                txtPurchaseInvNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo;
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjInvoice.LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                int itr = 0;
                // Linear search of cmbsales for the entry whose Value matches the saved sales
                // account id. The loop does not break, so when several entries match the last
                // one's text wins, and with no match cmbsales keeps its current text.
                for (; itr < cmbsales.Items.Count; itr++)
                {
                    Weldano.AmisysItem ObjAm = new Weldano.AmisysItem();
                    ObjAm = (Weldano.AmisysItem)cmbsales.Items[itr];
                    if (ObjAm.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        cmbsales.Text = ObjAm.Text;
                    }
                }

                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix;
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                strChallanId = ObjInvoice.ChallanId__IM_ChallanIds;
                // Only the exact string "Cash" shows Cash Purchase; any other value, including
                // empty, shows Credit Purchase.
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Purchase";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Purchase";
                }
                // A purchase linked to challans gets a fixed customer by disabling the picker. A
                // null strChallanId also counts as not empty here, and nothing in this method
                // re-enables the picker.
                if (strChallanId != "")
                {
                    alstCustomer.Enabled = false;
                }
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();

                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;

                // The grid is filled before charges and totals are set.
                Fillgv(Id);
                FillSetChargesAndTotal();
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
                // The received-amount controls are made visible only for a positive amount.
                // Nothing here hides them for zero, so visibility left on by an earlier load stays
                // on.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }
                // txtTotal is set after FillSetChargesAndTotal, so the stored BillAmt is the value
                // that shows last.
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Block : Method : Clear_Controls
        /// <summary>
        /// Resets the whole form for a new entry. It does a general clear with
        /// Weldano.AmiTheme.ClearFormControls, then blanks the pickers and text boxes explicitly.
        /// It reloads the sales and item-group combos and rebuilds the unit list (default KG) and
        /// the cash/credit list (default Credit Purchase).
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                Weldano.AmiTheme.ClearFormControls(this);
                alstCustomer.Clear();
                // The agent is reset through SelId 0 and empty text, while the customer picker
                // uses Clear().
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

                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("KG");
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Purchase");
                cmbCashCredit.Items.Add("Cash Purchase");
                // Items[0] makes Credit Purchase the default, matching the non-"Cash" mapping in
                // Fill_ControlsWithData.
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();



                // The default purchase item is preselected only when the PurchaseInvoiceNew /
                // DefaultPurchaseItem read from the company INI returns exactly "T". The
                // comparison is case-sensitive.
                if ("T" == ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "DefaultPurchaseItem", "F"))
                {
                    // Program.oGlobal.DefaultPurchaseItem becomes an id through ToString and
                    // int.Parse, and its name comes from GetItemName. Pcs and meter quantity then
                    // start at 1.
                    alstItem.SelId = int.Parse(Program.oGlobal.DefaultPurchaseItem.ToString());
                    alstItem.SelText = Program.ObjItemDL.GetItemName(alstItem.SelId);
                    txtPcs.Text = "1";
                    txtMeterQty.Text = "1";
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Block : Method : Fill_Controls_From_GridView
        /// <summary>
        /// Loads the current grid row into the entry controls and enters edit mode. Only a row is
        /// taken whose column 10 is "I" and whose column 1 lacks 'T'; any other row leaves the
        /// controls and Flag unchanged. On a match it stores the row index in IntRow and fills the
        /// group and item pickers, cut, pcs, meter quantity, unit and rate.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            DataGridViewRow ObjRow;
            try
            {
                ObjRow = new DataGridViewRow();
                // With no current row, CurrentRow is null and ObjRow.Index throws into the catch.
                ObjRow = dataGridView1.CurrentRow;
                // Null is tested before ToString, so a row without a mark is skipped instead of
                // throwing.
                if (dataGridView1[10, ObjRow.Index].Value != null && dataGridView1[10, ObjRow.Index].Value.ToString() != "")
                {
                    // Column 1 has no null test, so a null there throws into the catch.
                    if (!(dataGridView1[1, ObjRow.Index].Value.ToString().Contains('T')))
                    {
                        if (dataGridView1[10, ObjRow.Index].Value.ToString() == "I")
                        {
                            IntRow = ObjRow.Index;
                            GrpId = int.Parse(dataGridView1[2, ObjRow.Index].Value.ToString());
                            string strGroupName = dataGridView1[3, ObjRow.Index].Value.ToString();

                            cmbGroup.Text = strGroupName.ToString();
                            // The group name and id also go to the item picker's SelGroup and
                            // SelGroupId.
                            alstItem.SelGroup = strGroupName.ToString();
                            alstItem.SelGroupId = GrpId;

                            int ItemId = int.Parse(dataGridView1[4, ObjRow.Index].Value.ToString());
                            string strItemName = dataGridView1[5, ObjRow.Index].Value.ToString();
                            alstItem.SelText = strItemName.ToString();
                            alstItem.SelId = ItemId;

                            txtTraRemarks.Text = dataGridView1[23, ObjRow.Index].Value.ToString();
                            txtCut.Text = dataGridView1[26, ObjRow.Index].Value.ToString();
                            txtPcs.Text = dataGridView1[28, ObjRow.Index].Value.ToString();
                            txtMeterQty.Text = dataGridView1[29, ObjRow.Index].Value.ToString();
                            // Column 31 holds the unit code: "P" shows PCS, and any other value
                            // shows KG.
                            string strPcsMtr = dataGridView1[31, ObjRow.Index].Value.ToString();
                            if (strPcsMtr == "P")
                            {
                                cmbPCSMtrs.Text = "PCS";
                            }
                            else
                            {
                                cmbPCSMtrs.Text = "KG";
                            }
                            txtRate.Text = dataGridView1[34, ObjRow.Index].Value.ToString();
                            // The pcs and rate text is added to the LogMessage field, which every
                            // catch block overwrites.
                            LogMessage = LogMessage + " Pcs : " + txtPcs.Text.ToString() + " Rate : " + txtRate.Text.ToString();

                            // Flag is set last, so if any read above throws, edit mode is not
                            // entered.
                            Flag = "E";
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
        #endregion
        #region Block : Method : Delete_RowFrom_ItemGridView
        /// <summary>
        /// Has the signature of a DataGridView row-deleting handler and asks the user to confirm.
        /// Yes lets the deletion go ahead, and runs Weldano.AmiGridView.InvoiceGridCalculate on the
        /// grid only when blnGridChanged is true. No cancels the deletion and keeps the row shown.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {

                DialogResult result1 = MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                switch (result1)
                {

                    //If I Press Yes 
                    case DialogResult.Yes:
                        if (blnGridChanged == true)
                        {
                            Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                        }
                        break;

                    //If I Press No 
                    case DialogResult.No:
                        // Setting e.Cancel keeps the row. The following test is always true, so
                        // the row is also made visible.
                        e.Cancel = true;
                        if (e.Cancel == true)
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
        #endregion
        #region Block : Method : Fill_SequenceNo()
        /// <summary>
        /// Renumbers item rows by giving each row whose column 10 is "I" its own index as the
        /// serial in column 0. With row 0 unmarked and rows 1 to 3 marked, the items read 1, 2, 3.
        /// Unmarked rows keep their value but still take an index, so serials skip past them. A
        /// null column 10 throws and stops the renumbering at that row.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long IntRows = dataGridView1.Rows.Count;
                for (int BalRow = 0; BalRow < IntRows; BalRow++)
                {

                    if (dataGridView1[10, BalRow].Value.ToString() == "I")
                    {
                        dataGridView1[0, BalRow].Value = BalRow;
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
        #endregion
        /// <summary>
        /// Moves input focus to the item picker.
        /// </summary>
        public void Focus_Function()
        {
            try
            {
                alstItem.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #region Method : Reverse Calculation of Rate based on Item Set Charges
        /// <summary>
        /// Splits strPerc on its first four commas into unit code, meter value, rate and group id,
        /// keeps the rest, and writes them into row intRow. Example: "P,2.5,100,7,#" puts "P" in
        /// column 31, "2.5" in column 5, "100" in column 34 and "7" in column 2. With fewer than
        /// four commas, IndexOf returns -1 and Substring throws into the catch.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {

                string strTempPerc = "";
                strTempPerc = strPerc;
                string strPcsMtr = strTempPerc.Substring(0, strTempPerc.IndexOf(','));
                // Each step cuts off the leading field and its comma. The remainder's length is
                // the current length minus the field length minus one, e.g. 13 - 1 - 1 = 11 leaves
                // "2.5,100,7,#".
                strTempPerc = strTempPerc.Substring(strTempPerc.IndexOf(',') + 1, strTempPerc.Length - strPcsMtr.Length - 1);
                string strMeter = strTempPerc.Substring(0, strTempPerc.IndexOf(','));
                strTempPerc = strTempPerc.Substring(strTempPerc.IndexOf(',') + 1, strTempPerc.Length - strMeter.Length - 1);
                double dblMtr = Convert.ToDouble(strMeter);
                string strRate = strTempPerc.Substring(0, strTempPerc.IndexOf(','));
                strTempPerc = strTempPerc.Substring(strTempPerc.IndexOf(',') + 1, strTempPerc.Length - strRate.Length - 1);
                string strGroupName = strTempPerc.Substring(0, strTempPerc.IndexOf(','));
                strTempPerc = strTempPerc.Substring(strTempPerc.IndexOf(',') + 1, strTempPerc.Length - strGroupName.Length - 1);
                string x;

                x = strTempPerc;
                dataGridView1[31, intRow].Value = strPcsMtr; // PCS MTR
                dataGridView1[5, intRow].Value = dblMtr.ToString(); // Meter Per PCS
                dataGridView1[34, intRow].Value = strRate; //Rate
                dataGridView1[2, intRow].Value = strGroupName; //Groupid

                // The final rate depends on the remainder after the fourth comma: "#" keeps the
                // plain rate, and anything else is appended as text, so "%" turns "100" into
                // "100%".
                if (x == "#")
                {
                    dataGridView1[34, intRow].Value = strRate;
                }
                else
                {
                    dataGridView1[34, intRow].Value = strRate + x;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}
