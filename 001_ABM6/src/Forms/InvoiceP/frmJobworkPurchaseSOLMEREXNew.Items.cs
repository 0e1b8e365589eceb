/*
 * Handles item entry and loading for a job-work purchase form. It checks the entry controls and
 * writes item rows into dataGridView1. It fills the header controls and the grid from a saved
 * record or from a list of delivery notes, and it loads the entry controls back from the current
 * grid row. Two form fields pick the path: SaveFlag ("New", "Edit" or "View") and Flag ("N"
 * appends a row, "E" overwrites the row being edited). Fill_Controls_From_GridView sets Flag to
 * "E", and the edit branches of FillItemGV set it back to "N" once the row is written. Every
 * method catches its own exceptions, then shows and logs a message built from the form name and
 * the method name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using Weldano;
using ABM6_Reference;
using ABM6_Item;
using IxveRix;
using ABM6_Invoice;
using ABM6_Account;
using LorraTor;
using ABM6_Voucher;
using ABM6_Challan;
using ObbeNix;
using Microsoft.VisualBasic.FileIO;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmJobworkPurchaseSOLMEREXNew : Form
    {
        #region Methods

        #region GridView2 Methods        

        /// <summary>
        /// Runs SetAddItemNew when Flag is "N" or SetAddItemEdit when Flag is "E", but only while
        /// SaveFlag is "New" or "Edit"; any other combination does nothing. The Id argument is not
        /// read. The empty-item message does not return, so the dispatch below still runs after it.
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
                // The message has the form "Err ~ <form name> ~ <method>() : <exception message>
                // Source : <source>". It is shown to the user first and then written through
                // Program.oGlobal.objLog; every other catch block in this form repeats this
                // pattern.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Empties the per-item entry boxes and the item picker so the next line starts blank, then
        /// moves focus to cmbGroup because the group is chosen before the item. The design picker
        /// and the group selection are left as they are.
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

        #endregion

        #region New Gridview Methods


        /// <summary>
        /// Writes the entry controls into dataGridView1 in this column layout: 0 serial, 1 group
        /// value, 2 group text, 3 item id, 4 item name, 5 design id, 6 design name, 7 pcs, 8 rate,
        /// 9 amount (pcs times rate), 10 remarks. SaveFlag picks the New or Edit block, Flag picks
        /// append or overwrite inside it, and any other SaveFlag leaves the grid untouched. The Id
        /// argument is not read.
        /// </summary>
        public void FillItemGV(long Id)
        {
            try
            {
                int I = 0;

                // Only the New block stops on an empty item selection; it warns, puts focus on the
                // item picker and returns before any grid change.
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
                        // Rejects the item if any existing row already holds the same item id in
                        // column 3. A row whose column 3 is null makes Value.ToString() throw,
                        // which ends the call in the catch block.
                        int cnt = dataGridView1.Rows.Count;
                        I = 0;
                        for (; I < cnt; I++)
                        {
                            int iid = (int)int.Parse(dataGridView1[3, I].Value.ToString());

                            if (iid == alstItem.SelId)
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

                        // The count taken before Rows.Add becomes the index of the new row, and
                        // its serial is one more. For example, with 3 rows the new row lands at
                        // index 3 with serial 4. A count of 22 still passes and grows the grid to
                        // 23 rows, while 23 or more rows is refused.
                        I = dataGridView1.Rows.Count;

                        if (Convert.ToInt32(I) > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }

                        else
                        {
                            dataGridView1.Rows.Add();
                            dataGridView1[0, I].Value = I + 1;
                            // The group comes from the combo's selected AmisysItem; with nothing
                            // selected the cast gives null, and reading Value throws into the
                            // catch block.
                            AmisysItem weldanoItem = (AmisysItem)cmbGroup.SelectedItem;

                            dataGridView1[1, I].Value = weldanoItem.Value.ToString();
                            dataGridView1[2, I].Value = weldanoItem.Text.ToString();
                            dataGridView1[3, I].Value = alstItem.SelId;
                            dataGridView1[4, I].Value = alstItem.SelText;
                            dataGridView1[5, I].Value = alstDesign.SelId;
                            dataGridView1[6, I].Value = alstDesign.SelText;
                            dataGridView1[7, I].Value = Convert.ToDouble(txtPcs.Text.ToString());                            
                            dataGridView1[8, I].Value = Convert.ToDouble(txtRate.Text);

                            // The amount is recomputed from the two text boxes, not taken from the
                            // cells just written. For example, 12 pcs at a rate of 45.5 gives 546
                            // in column 9.
                            double I1 = Convert.ToDouble(txtPcs.Text);
                            double I2 = Convert.ToDouble(txtRate.Text);
                            double I3 = I1 * I2;

                            dataGridView1[9, I].Value = I3;
                            // Column 10 takes the header remarks box txtRemarks, not
                            // txtItemRemarks.
                            dataGridView1[10, I].Value = txtRemarks.Text;
                        }
                    }

                    else if (Flag == "E")
                    {
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }

                        // The target row comes from the serial in column 0 of the current row
                        // minus one, so serials must match row positions counted from 1. For
                        // example, serial 5 points at index 4. The >22 guard therefore refuses
                        // serials above 23.
                        I = (int)int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        I = I - 1;

                        if (Convert.ToInt32(I) > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1[0, I].Value = I + 1;
                            AmisysItem weldanoItem = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, I].Value = weldanoItem.Value.ToString();
                            dataGridView1[2, I].Value = weldanoItem.Text.ToString();
                            dataGridView1[3, I].Value = alstItem.SelId;
                            dataGridView1[4, I].Value = alstItem.SelText;                            
                            dataGridView1[5, I].Value = alstDesign.SelId;
                            dataGridView1[6, I].Value = alstDesign.SelText;
                            // In this branch column 7 receives the raw text, while the New-append
                            // branch stores a double in that column.
                            dataGridView1[7, I].Value = txtPcs.Text.ToString();                            
                            dataGridView1[8, I].Value = Convert.ToDouble(txtRate.Text);

                            double I1 = Convert.ToDouble(txtPcs.Text);
                            double I2 = Convert.ToDouble(txtRate.Text);
                            double I3 = I1 * I2;

                            dataGridView1[9, I].Value = I3;
                            dataGridView1[10, I].Value = txtRemarks.Text;
                            // Flag goes back to "N" so the next call appends a row instead of
                            // overwriting this one again.
                            Flag = "N";
                        }
                    }
                }

                // Uses the same append and overwrite rules as the New block, except that it has no
                // empty-item check. SaveFlag is not changed above, so at most one of the two
                // blocks runs per call.
                if (SaveFlag == "Edit")
                {
                    if (Flag == "N")
                    {
                        int cnt = dataGridView1.Rows.Count;
                        I = 0;
                        for (; I < cnt; I++)
                        {
                            int iid = int.Parse(dataGridView1[3, I].Value.ToString());

                            if (iid == alstItem.SelId)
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

                        // As in the New block, the pre-add count is the new row's index, and 23 or
                        // more existing rows blocks the append. This append writes nothing to
                        // column 10.
                        I = dataGridView1.Rows.Count;

                        if (Convert.ToInt32(I) > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }

                        else
                        {
                            dataGridView1.Rows.Add();
                            dataGridView1[0, I].Value = I + 1;
                            AmisysItem weldanoItem = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, I].Value = weldanoItem.Value.ToString();

                            dataGridView1[2, I].Value = weldanoItem.Text.ToString();
                            dataGridView1[3, I].Value = alstItem.SelId;
                            dataGridView1[4, I].Value = alstItem.SelText;
                            dataGridView1[5, I].Value = alstDesign.SelId;
                            dataGridView1[6, I].Value = alstDesign.SelText;
                            dataGridView1[7, I].Value = txtPcs.Text.ToString();                            
                            dataGridView1[8, I].Value = Convert.ToDouble(txtRate.Text);

                            double I1 = Convert.ToDouble(txtPcs.Text);
                            double I2 = Convert.ToDouble(txtRate.Text);
                            double I3 = I1 * I2;

                            dataGridView1[9, I].Value = I3;
                        }
                    }

                    else if (Flag == "E")
                    {
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }

                        // The row being edited is again found from its serial, so serial 1
                        // overwrites row 0.
                        I = (int)int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        I = I - 1;

                        if (Convert.ToInt32(I) > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1[0, I].Value = I + 1;
                            AmisysItem weldanoItem = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, I].Value = weldanoItem.Value.ToString();
                            dataGridView1[2, I].Value = weldanoItem.Text.ToString();
                            dataGridView1[3, I].Value = alstItem.SelId;
                            dataGridView1[4, I].Value = alstItem.SelText;
                            dataGridView1[5, I].Value = alstDesign.SelId;
                            dataGridView1[6, I].Value = alstDesign.SelText;
                            dataGridView1[7, I].Value = txtPcs.Text.ToString();                            
                            dataGridView1[8, I].Value = Convert.ToDouble(txtRate.Text);

                            double i1 = Convert.ToDouble(txtPcs.Text);
                            double i2 = Convert.ToDouble(txtRate.Text);
                            double i3 = i1 * i2;

                            dataGridView1[9, I].Value = i3;
                            dataGridView1[10, I].Value = txtRemarks.Text;
                            // Resetting Flag ends edit mode, so a later call adds a new line.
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
        /// Loads the entry controls from the current grid row using the wide column layout (pcs in
        /// 28, rate in 34). In New mode the item picker and group text already on screen are kept,
        /// and remarks come from column 21. In other modes the item and the group are read by id
        /// through Program.ObjItemDL and pushed into alstItem and cmbGroup. Both paths take the
        /// design id and text from columns 6 and 7. The Id and DesginId arguments are not read.
        /// </summary>
        public void Fill_Trandata(long Id, int ItemId, int GrpId, int DesginId)
        {
            try
            {
                if (SaveFlag == "New")
                {
                    ABM6_Challan.Defination.Challan ObjTrans = new ABM6_Challan.Defination.Challan();
                    ABM6_Challan.ChallanTransaction objChallanTran = new ABM6_Challan.ChallanTransaction();
                    ABM6_Item.Item objItem = new ABM6_Item.Item();

                    string gridItemName = alstItem.SelText;
                    string gridGroupName = cmbGroup.Text;

                    alstDesign.SelId = int.Parse(dataGridView1[6, dataGridView1.CurrentRow.Index].Value.ToString());
                    alstDesign.SelText = dataGridView1[7, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtItemRemarks.Text = dataGridView1[21, dataGridView1.CurrentRow.Index].Value.ToString();
                }
                else
                {
                    ABM6_Challan.Defination.PChallan ObjTrans = new ABM6_Challan.Defination.PChallan();
                    ABM6_Challan.ChallanTransaction objChallanTran = new ABM6_Challan.ChallanTransaction();
                    ABM6_Item.Item objItem = new ABM6_Item.Item();

                    // ReadItem supplies both the item name and the id for the picker, so the
                    // picker shows what the item store returns for ItemId.
                    objItem = Program.ObjItemDL.ReadItem(ItemId);

                    alstItem.SelText = objItem.Name__IM_ItemName;
                    alstItem.SelId = Convert.ToInt32(objItem.Id__IM_ItemId);


                    ABM6_Item.ItemGroup objGroup = new ABM6_Item.ItemGroup();
                    // The group name goes into cmbGroup.Text, so the combo shows it only if a
                    // matching entry exists or the combo accepts free text.
                    objGroup = Program.ObjItemDL.ReadGrpItem(GrpId);

                    cmbGroup.Text = objGroup.Name__IM_ItemName.ToString();

                    alstDesign.SelId = (int)int.Parse(dataGridView1[6, dataGridView1.CurrentRow.Index].Value.ToString());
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
        #endregion

        #region Methods for Invoice

        /// <summary>
        /// Fills the header from the first delivery note in the list. It joins every note's challan
        /// number with commas, for example "101" and "102" become "101,102". It then builds the
        /// grid with Fill_TransactionINvoice and copies pcs and subtotal from the last grid row. An
        /// empty list makes ObjChallan[0] throw, so nothing is filled and the catch block reports
        /// it. The list is passed by ref but is not reassigned here.
        /// </summary>
        public void Fill_ControlsForInvoice(ref List<ABM6_Challan.Defination.Challan> ObjChallan)
        {
            try
            {
                int count = ObjChallan.Count;
                string challanNowithpr = "";

                txtid.Text = ObjChallan[0].Id__IM_Id.ToString();
                alstCustomer.SelId = (int)int.Parse(ObjChallan[0].CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjChallan[0].CustName.ToString();
                txtPrefix.Text = ObjChallan[0].Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjChallan[0].InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjChallan[0].InvoiceNumber__IM_InvoiceNo.ToString();

                int i = 0;
                for (; i < count; i++)
                {
                    challanNowithpr = challanNowithpr + ObjChallan[i].ChallanNo__IM_ChallanNo.ToString() + ",";
                }

                // The loop adds a trailing comma after every number, and TrimEnd removes it.
                txtChallanNo.Text = challanNowithpr.TrimEnd(',');
                txtLrNo.Text = ObjChallan[0].LRNo__IM_LRNo.ToString();

                dtpChallanDate.Value = ObjChallan[0].ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjChallan[0].LRDate__IM_LRDate;
                alstAgent.SelId = (int)int.Parse(ObjChallan[0].AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjChallan[0].AgentName.ToString();

                txtRemarks.Text = ObjChallan[0].Remarks1__IM_Remarks1;

                Fill_TransactionINvoice(ObjChallan);

                // x - 1 is the last row, so these two boxes take whatever that row holds in column
                // 28 (pcs) and column 35 (subtotal). An empty grid gives index -1 and throws.
                int x = dataGridView1.Rows.Count;

                txtP.Text = dataGridView1[28, x - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, x - 1].Value.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds one grid row for each item line of each delivery note. AddColumns runs first
        /// because cells up to column 35 are written. Each line costs two lookups: the item is read
        /// to get its group number, and then the group is read to get its name.
        /// </summary>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            try
            {
                int count = ObjlstChallanTran.Count;
                int itemid;
                int groupid;

                ABM6_Item.ItemGroup objGroup = new ABM6_Item.ItemGroup();
                ABM6_Item.Item objItem = new ABM6_Item.Item();

                AddColumns();
                int RowNo = 0;
                int i = 0;
                for (; i < count; i++)
                {
                    int j = 0;
                    for (; j < ObjlstChallanTran[i].ItemDetail.Count; j++)
                    {

                        // Rows are inserted at RowNo, which keeps counting across the delivery
                        // notes, so a second note's lines follow the first note's lines.
                        RowNo++;
                        // RowNo is incremented before the insert, so the first line goes to index
                        // 1 with serial 1. Rows.Insert throws when the index is past Rows.Count,
                        // so at least one row must already exist at index 0. For example, notes
                        // with 2 and 3 lines fill indices 1 to 5 with serials 1 to 5.
                        dataGridView1.Rows.Insert(RowNo, 1);
                        dataGridView1[0, RowNo].Value = RowNo;

                        itemid = Convert.ToInt32(ObjlstChallanTran[i].ItemDetail[j].ItemId__IT_ItemId.ToString());
                        objItem = Program.ObjItemDL.ReadItem(itemid);

                        groupid = Convert.ToInt32(objItem.GroupNo__IM_GrpNo.ToString());
                        objGroup = Program.ObjItemDL.ReadGrpItem(groupid);

                        
                        // Column 1 gets "1" and column 10 gets "I". Fill_Controls_From_GridView
                        // loads a row only when column 10 is "I" and column 1 has no 'T', so these
                        // values make each loaded line editable.
                        dataGridView1[1, RowNo].Value = "1";
                        dataGridView1[2, RowNo].Value = groupid;
                        dataGridView1[3, RowNo].Value = objGroup.Name__IM_ItemName;
                        dataGridView1[4, RowNo].Value = ObjlstChallanTran[i].ItemDetail[j].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, RowNo].Value = ObjlstChallanTran[i].ItemDetail[j].ItemName.ToString();
                        dataGridView1[10, RowNo].Value = "I";

                        dataGridView1[6, RowNo].Value = ObjlstChallanTran[i].ItemDetail[j].Desc1__IT_Desc1;
                        dataGridView1[7, RowNo].Value = ObjlstChallanTran[i].ItemDetail[j].Desc2__IT_Desc2;
                        // Quantities go in as doubles, while rate and subtotal below are stored as
                        // their string forms.
                        dataGridView1[32, RowNo].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].StockQty__IT_StockQty.ToString());
                        dataGridView1[33, RowNo].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].InvQty__IT_InvQty.ToString());
                        dataGridView1[28, RowNo].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].Pcs__IT_Pcs.ToString());
                        dataGridView1[29, RowNo].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].Mtrs__IT_Mtrs.ToString());

                        dataGridView1[34, RowNo].Value = ObjlstChallanTran[i].ItemDetail[j].Rate__IT_Rate.ToString();
                        dataGridView1[35, RowNo].Value = ObjlstChallanTran[i].ItemDetail[j].SubTotal__IT_SubTotal.ToString();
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
        #endregion

        #region Methods for combo Filling
        /// <summary>
        /// Reads the saved job-work record for Id into the ObjInvoice field and copies its header
        /// values into the form controls. It then loads the grid with Fillgv and the charges with
        /// FillSetChargesAndTotal. It also sets the lock state, the heading text and the
        /// received-amount display. The bill total is written last, so the stored BillAmt is the
        /// total shown no matter what the charge calculation put in txtTotal.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                ObjInvoice = ObjPurchaseDL.Read_Jobwork((long)Id);

                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();

                alstCustomer.SelId = (int)int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjInvoice.CustName.ToString();

                alstSupp.SelId = (int)ObjInvoice.SuppId__IM_SuppId;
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

                alstAgent.SelId = (int)int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();

                txtNoOfBale.Text = ObjInvoice.NoOFBale__IM_NoOfBale.ToString();
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();

                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();

                // Every sales-account entry is checked with no break, so the last entry whose
                // Value equals the stored SalesAccId wins. If none matches, cmbsales keeps its
                // current text.
                int j = 0;
                for (; j < cmbsales.Items.Count; j++)
                {
                    AmisysItem item = new AmisysItem();
                    item = (AmisysItem)cmbsales.Items[j];

                    if (item.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        cmbsales.Text = item.Text;
                    }
                }

                Suffix = ObjInvoice.Suffix__IM_Suffix.ToString();
                // Only the exact value "Cash" shows "Cash Purchase"; any other stored value, null
                // included, shows "Credit Purchase". These are the two entries that Clear_Controls
                // puts in the combo.
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Purchase";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Purchase";
                }

                // Selects each TDS entry in turn by setting Text, then compares the selected
                // item's Value with the stored OrderId and stops at the first match. If nothing
                // matches, the loop ends with the last entry selected. An empty combo skips the
                // loop.
                int P = 0;
                for (; P < cmbTDS.Items.Count; P++)
                {
                    cmbTDS.Text = cmbTDS.Items[P].ToString();
                    if (ObjInvoice.OrderId__IM_OrderId.ToString() == ((AmisysItem)cmbTDS.SelectedItem).Value.ToString())
                    {
                        break;
                    }
                }
 
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();

                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;

                // The grid is filled before charges and totals are worked out, so the charge step
                // sees the loaded rows.
                Fillgv(Id);

                FillSetChargesAndTotal();
                // "View" mode disables the work group box so the loaded record cannot be edited;
                // every other mode enables it.
                if (SaveFlag == "View")
                {
                    gbWork.Enabled = false;
                }
                else
                {
                    gbWork.Enabled = true;
                }
               
                // Suffix "P1" and "P2" get their own headings; any other suffix, empty included,
                // gets the process 3 heading.
                if (ObjInvoice.Suffix__IM_Suffix=="P1")
                {
                    lblHeader.Text = "ADD NEW JOB WORK FOR PROCESS 1";
                }
                else if(ObjInvoice.Suffix__IM_Suffix=="P2")
                {
                    lblHeader.Text = "ADD NEW JOB WORK FOR PROCESS 2";
                }
                else
                {
                    lblHeader.Text = "ADD NEW JOB WORK FOR PROCESS 3";
                }

                // The received amount is shown only when it is above zero. This method never hides
                // these controls, so they stay in whatever visibility state they already had when
                // the amount is zero.
                if (ObjInvoice.ReceivedAmount>0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }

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
        /// Resets the form for a new entry. AmiTheme.ClearFormControls runs first, and then the
        /// pickers and text boxes are cleared one by one. The sales, TDS and item-group combos are
        /// refilled from their data sources. The Cash/Credit and PCS/MTRS lists are rebuilt, with
        /// their first entries ("Credit Purchase" and "PCS") selected.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                AmiTheme.ClearFormControls(this);
                
                alstCustomer.Clear();
                
                // The agent is reset by setting SelId to 0 and SelText to empty, instead of
                // calling Clear as the other pickers do.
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

                fill_comboSales();
                fill_comboTDS();
                Fill_ComboItemGrp();
                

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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the TDS combo with the accounts under the group number held in
        /// Program.oGlobal.GrpTdsGroup. Each account is added as an AmisysItem built from its name,
        /// account id, first contact person and 0, and the first entry is selected. When the group
        /// has no accounts the combo is left empty and nothing is selected. Fill_ControlsWithData
        /// later matches these items' Value against the record's OrderId.
        /// </summary>
        public void fill_comboTDS()
        {
            try
            {
                cmbTDS.Items.Clear();

                // The "0" default is replaced at once by the global TDS group number before the
                // lookup.
                string strTDS = "0";
                strTDS = Program.oGlobal.GrpTdsGroup.ToString();
                List<ABM6_Account.Account> lstAccount = new List<ABM6_Account.Account>();
                lstAccount = Program.ObjAccountDL.ReadAllAccountByGroupNo(strTDS.ToString(), "", "", "");
                if (lstAccount.Count > 0)
                {
                    int i = 0;
                    for (; i < lstAccount.Count; i++)
                    {
                        cmbTDS.Items.Add(new AmisysItem(lstAccount[i].Name__AM_AccName.ToString(), lstAccount[i].Id__AM_AccId, lstAccount[i].AccDetails.ContactPerson1__AD_CtPerson1, 0));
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



        #endregion       

        #region Gridview Event Methods        

        /// <summary>
        /// Copies the current grid row back into the entry controls and sets Flag to "E", so the
        /// next FillItemGV call overwrites this row instead of adding one. A row is loaded only
        /// when column 10 holds "I" and column 1 has no 'T'; any other row leaves the controls and
        /// Flag unchanged. IntRow, GvId and GrpId are kept in form fields for later use.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;

                if (dataGridView1[10, row.Index].Value != null && dataGridView1[10, row.Index].Value.ToString() != "")
                {
                    // A null in column 1 makes ToString throw, which ends the call in the catch
                    // block.
                    if (!dataGridView1[1, row.Index].Value.ToString().Contains('T'))
                    {
                        if (dataGridView1[10, row.Index].Value.ToString() == "I")
                        {
                            IntRow = (int)row.Index;
                            // GvId is parsed from column 1. Rows built by Fill_TransactionINvoice
                            // hold "1" there, so each of them gives a GvId of 1.
                            GvId = Convert.ToInt64(dataGridView1[1, row.Index].Value.ToString());
                            GrpId = int.Parse(dataGridView1[2, row.Index].Value.ToString());
                            string grname = dataGridView1[3, row.Index].Value.ToString();
                            cmbGroup.Text = grname.ToString();
                            alstItem.SelGroup = grname.ToString();
                            alstItem.SelGroupId = GrpId;

                            int ItemId = int.Parse(dataGridView1[4, row.Index].Value.ToString());
                            string ItemName = dataGridView1[5, row.Index].Value.ToString();
                            alstItem.SelText = ItemName.ToString();
                            alstItem.SelId = ItemId;

                            txtItemRemarks.Text = dataGridView1[6, row.Index].Value.ToString();
                            txtPcs.Text = dataGridView1[7, row.Index].Value.ToString();
                            
                            txtDamagedPcs.Text = dataGridView1[8, row.Index].Value.ToString();
                            txtFaint.Text = dataGridView1[9, row.Index].Value.ToString();
                            txtRate.Text = dataGridView1[34, row.Index].Value.ToString();

                            // Pcs and rate are only appended to LogMessage here and not written to
                            // the log; the next caught error replaces the whole string.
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
        /// Handles a user row deletion, which is raised before the row is actually removed.
        /// Answering No cancels the deletion and keeps the row visible. Answering Yes lets the
        /// deletion go ahead. When blnGridChanged is set, the grid recalculation is queued with
        /// BeginInvoke so it runs after the row has left the grid rather than counting the row
        /// still being deleted.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                switch (MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        if (blnGridChanged == true)
                        {
                            this.BeginInvoke(new MethodInvoker(() => AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F")));
                        }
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

        #endregion

        #endregion
    }
}
