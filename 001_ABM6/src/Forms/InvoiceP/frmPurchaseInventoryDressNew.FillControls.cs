/*
 * Moves purchase line items between the entry controls and the grid dataGridView1, and fills the
 * form header from a stored purchase or from a list of challans. AddItem checks that an item is
 * chosen, then uses Flag to pick a path: with "N" it inserts a new row after the existing item
 * rows, and with "E" it overwrites the row whose index Fill_Controls_From_GridView stored in
 * IntRow. Fill_Controls_From_GridView does the reverse: it loads the current grid row into the
 * controls and sets Flag to "E", so the next add edits that row. Column 10 holds "I" on item rows,
 * and the add, edit and fill paths copy columns 28 and 35 of the last grid row into txtP and
 * txtTotal. Every method catches its own exceptions, shows the message and writes it to the
 * exception log.
 */
using System;
using System.Collections.Generic;
using Weldano;
using System.Net.Mail;
using System.Windows.Forms;
using CrystalDecisions.Windows.Forms;
using CrystalDecisions.Shared;
using System.Drawing.Printing;
using LorraTor;
using ABM6_Item;
using ABM6_Account;
using ABM6_Challan;
using ABM6_Challan.Defination;
using ABM6_Invoice;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseInventoryDressNew : Form
    {

        /// <summary>
        /// Builds one new item row from the entry controls. The insert index starts at 1 and grows
        /// by one for each row whose column 10 is "I". With two item rows, ContRowCount becomes 3,
        /// so the row goes in at index 3 and gets the number 3 in columns 0 and 24. If any row has
        /// a null in column 10, ToString throws and the catch runs before anything is inserted.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
               
                Int32 cnt;
                Int32 ContRowCount = 1;
                Int32 intItemGroupFreqNo;

                // This count is taken before the insert. After the insert it is the index of the
                // new last row: with 4 rows before, the grid has 5 and index 4 is the last one.
                intItemGroupFreqNo = dataGridView1.Rows.Count;
                for (cnt = 0; cnt <= dataGridView1.Rows.Count - 1; cnt++)
                {
                    if (dataGridView1[10, cnt].Value.ToString() == "I")
                    {
                        ContRowCount++;
                    }

                }
                // Rows.Insert throws if ContRowCount is greater than the row count. This can only
                // happen when non-item rows are fewer than one.
                dataGridView1.Rows.Insert(ContRowCount, 1);
                dataGridView1[0, ContRowCount].Value = ContRowCount;
                dataGridView1[24, ContRowCount].Value = ContRowCount;
                dataGridView1[1, ContRowCount].Value = alstCustomer.SelId;
                dataGridView1[2, ContRowCount].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, ContRowCount].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, ContRowCount].Value = alstItem.SelId;
                dataGridView1[5, ContRowCount].Value = alstItem.SelText;
                dataGridView1[7, ContRowCount].Value = txtCategory.Text;
                dataGridView1[10, ContRowCount].Value = "I";
                dataGridView1[8, ContRowCount].Value = txtRollNo.Text;
                dataGridView1[9, ContRowCount].Value = txtMeterQty.Text.ToString();
                dataGridView1[11, ContRowCount].Value = txtTotalPcs.Text.ToString();
                dataGridView1[12, ContRowCount].Value = txtPcs.Text.ToString();
                dataGridView1[13, ContRowCount].Value = txtOZ.Text.ToString();
                dataGridView1[14, ContRowCount].Value = TxtTraWidth.Text.ToString(); ;
                // New rows get "F" in column 15. Fill_Controls_From_GridView locks the roll,
                // category, item, group and meter fields only when this column is "T" in Edit
                // mode, so rows added here stay fully editable.
                dataGridView1[15, ContRowCount].Value = "F";
                dataGridView1[16, ContRowCount].Value = txtnetwt.Text.ToString();
                dataGridView1[17, ContRowCount].Value = txtGrosswt.Text.ToString();
                dataGridView1[18, ContRowCount].Value = txtshade1.Text.ToString();
                dataGridView1[19, ContRowCount].Value = dtpPackDate.Value.ToShortDateString();
                dataGridView1[20, ContRowCount].Value = txtshade.Text;
                // Pieces also go to columns 12 and 33, and meters to columns 9, 29 and 32.
                // Fill_Controls_From_GridView reads pieces, meters and rate back from columns 28,
                // 29 and 34.
                dataGridView1[28, ContRowCount].Value = txtPcs.Text.ToString();
                dataGridView1[29, ContRowCount].Value = txtMeterQty.Text.ToString();
                dataGridView1[31, ContRowCount].Value = "M";
                dataGridView1[32, ContRowCount].Value = txtMeterQty.Text.ToString();
                dataGridView1[33, ContRowCount].Value = txtPcs.Text.ToString();
                // This conversion works on the raw rate text. An empty or non-numeric rate throws
                // here and lands in the catch, after the row has already been inserted and partly
                // filled.
                dataGridView1[34, ContRowCount].Value = Convert.ToDouble(txtRate.Text.ToString());
                // The line amount is meters times rate, with a blank field counted as zero. For
                // example, 12.5 meters at rate 40 gives 500, which is stored as text in column 35.
                // A non-numeric value still throws and goes to the catch.
                Double nullpasval = 0;
                Double nullpasval1 = 0;
                if (txtMeterQty.Text != null && txtMeterQty.Text.ToString() != "")
                    nullpasval = Convert.ToDouble(txtMeterQty.Text);

                if (txtRate.Text != null && txtRate.Text.ToString() != "")
                    nullpasval1 = Convert.ToDouble(txtRate.Text);

                Double rate = nullpasval * nullpasval1;
                dataGridView1[35, ContRowCount].Value = rate.ToString();

                    // The current cell moves first to the last row and then to the new row, so the
                    // new row ends up current.
                    dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.Rows.Count - 1];
                    dataGridView1.CurrentCell = dataGridView1[0, ContRowCount];
                   
                    
                    // Reads the running values from the last row, the index saved before the
                    // insert, not from the row just added.
                    txtP.Text = dataGridView1[28, intItemGroupFreqNo].Value.ToString();
                    txtTotal.Text = dataGridView1[35, intItemGroupFreqNo].Value.ToString();
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Overwrites the grid row at IntRow with the entry controls. IntRow is set when
        /// Fill_Controls_From_GridView loads a row. Columns 0, 15 and 24 are left alone, so the row
        /// keeps its number and its lock flag. The rate goes in as text without conversion, and the
        /// amount is recomputed as meters times rate.
        /// </summary>
        public void SetAddItemEdit()
        {
            try 
            {
                Int32 CurrntRow;
                Int32 intItemGroupFreqNo;
                CurrntRow = IntRow;
                // No row is added here, so Count minus one, used below, is the index of the last
                // grid row.
                intItemGroupFreqNo = dataGridView1.Rows.Count;
                dataGridView1[2, CurrntRow].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, CurrntRow].Value = alstItem.SelGroup.ToString();
                dataGridView1[1, CurrntRow].Value = alstCustomer.SelId;
                dataGridView1[4, CurrntRow].Value = alstItem.SelId.ToString();
                dataGridView1[5, CurrntRow].Value = alstItem.SelText.ToString();
                dataGridView1[7, CurrntRow].Value = txtCategory.Text;
                dataGridView1[10, CurrntRow].Value = "I";
                dataGridView1[8, CurrntRow].Value = txtRollNo.Text;
                dataGridView1[9, CurrntRow].Value = txtMeterQty.Text.ToString();
                dataGridView1[11, CurrntRow].Value = txtTotalPcs.Text.ToString();
                dataGridView1[12, CurrntRow].Value = txtPcs.Text.ToString();
                dataGridView1[13, CurrntRow].Value = txtOZ.Text.ToString();
                dataGridView1[14, CurrntRow].Value = TxtTraWidth.Text.ToString();
                dataGridView1[16, CurrntRow].Value = txtnetwt.Text.ToString();
                dataGridView1[17, CurrntRow].Value = txtGrosswt.Text.ToString();
                dataGridView1[18, CurrntRow].Value = txtshade1.Text.ToString();
                dataGridView1[19, CurrntRow].Value = dtpPackDate.Value.ToShortDateString();
                dataGridView1[20, CurrntRow].Value = txtshade.Text;
                dataGridView1[28, CurrntRow].Value = txtPcs.Text.ToString();
                dataGridView1[29, CurrntRow].Value = txtMeterQty.Text.ToString();
                dataGridView1[31, CurrntRow].Value = "M";
                dataGridView1[32, CurrntRow].Value = txtMeterQty.Text.ToString();
                dataGridView1[33, CurrntRow].Value = txtPcs.Text.ToString();
                dataGridView1[29, CurrntRow].Value = txtMeterQty.Text.ToString();
                dataGridView1[34, CurrntRow].Value = txtRate.Text.ToString();

                  // Same amount rule as a new row: blank meters or rate count as zero. For
                  // example, 8 × 25 gives 200 in column 35.
                  Double nullpasval = 0;
                Double nullpasval1 = 0;
                if (txtMeterQty.Text != null && txtMeterQty.Text.ToString() != "")
                    nullpasval = Convert.ToDouble(txtMeterQty.Text);

                if (txtRate.Text != null && txtRate.Text.ToString() != "")
                    nullpasval1 = Convert.ToDouble(txtRate.Text);

                Double rate = nullpasval * nullpasval1;
                dataGridView1[35, CurrntRow].Value = rate.ToString(); 

                    // Unlike the new-row path, this reads the last row through Count − 1, because
                    // the count was taken without an insert.
                    txtP.Text = dataGridView1[28, intItemGroupFreqNo - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, intItemGroupFreqNo - 1].Value.ToString();
                
                // Resetting Flag to "N" makes the next AddItem insert a new row. Button text and
                // field enabling go back to the add state, which undoes any lock that
                // Fill_Controls_From_GridView applied for a "T" row.
                Flag = "N";
                btnAdd.Text = "&Add";
                txtRollNo.Enabled = true;
                txtCategory.Enabled = true;
                alstItem.Enabled = true;
                cmbGroup.Enabled = true;
                txtMeterQty.Enabled = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        //this function will Add new Item to Inventory Grid 
        public void AddItem(Int64 Id)
        {
            try
            {
                // An empty item shows a message and stops the add, so no line is written.
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item...");
                    return;
                }

                // Only the "New" and "Edit" save modes write to the grid. Any other mode, or a
                // Flag that is neither "N" nor "E", leaves the grid unchanged and shows no
                // message.
                if(SaveFlag == "New" || SaveFlag == "Edit")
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

        //This Function will Clear TextBNoxes used for Adding Item; 
        public void Clear_GridTextBoxes()
        {
            // Blanks the per-line entry fields. The item, its id and the category are reset to
            // OldItemId, OldItemName and OldCategory, not emptied, so the next line starts with
            // those values. Focus then goes to the roll number field.
            try
            {
                txtPcs.Text = "";
                txtMeterQty.Text = "";
                txtItemRemarks.Text = "";
                txtRollNo.Text = "";
                txtTotalPcs.Text = "";
                txtnetwt.Text = "";
                txtGrosswt.Text = "";
                txtshade1.Text = "";
                txtshade.Text = "";
                alstItem.SelId = OldItemId;
                alstItem.SelText = OldItemName;
                txtCategory.Text = OldCategory;
                txtOZ.Text = "";
                TxtTraWidth.Text = "";
                txtRollNo.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the header from the first challan in the list and joins every challan number. For
        /// example, "12" and "15" become "12,15," and then "12,15" after TrimEnd. An empty list
        /// makes ObjChallan[0] throw, which goes to the catch. The list reference is passed on and
        /// never reassigned.
        /// </summary>
        public void Fill_ControlsForInvoice(ref List<ABM6_Challan.Defination.Challan> ObjChallan)
        {
            try
            {
                int cnt = ObjChallan.Count;
                string strChallan = "";
                txtid.Text = ObjChallan[0].Id__IM_Id.ToString();
                alstCustomer.SelId = int.Parse(ObjChallan[0].CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjChallan[0].CustName.ToString();

                txtPrefix.Text = ObjChallan[0].Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjChallan[0].InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjChallan[0].InvoiceNumber__IM_InvoiceNo.ToString();
                for (int i = 0; i < cnt; i++)
                {
                    strChallan = strChallan + ObjChallan[i].ChallanNo__IM_ChallanNo.ToString() + ",";
                }
                txtChallanNo.Text = strChallan.TrimEnd(',');
                txtLrNo.Text = ObjChallan[0].LRNo__IM_LRNo.ToString();
                dtpChallanDate.Value = ObjChallan[0].ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjChallan[0].LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(ObjChallan[0].AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjChallan[0].AgentName.ToString();
                txtRemarks.Text = ObjChallan[0].Remarks1__IM_Remarks1;
                // The grid rows must be built before the lines below read columns 28 and 35 of the
                // last row. With no grid rows, RwCount − 1 is −1 and the indexer throws.
                Fill_TransactionINvoice(ObjChallan);
                Int32 RwCount = dataGridView1.Rows.Count;
                txtP.Text = dataGridView1[28, RwCount - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, RwCount - 1].Value.ToString();
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds grid rows from every item of every challan, after calling AddColumns. RowNo is
        /// incremented before each insert, so the first row lands at index 1. Numbering runs across
        /// all challans: two challans with 2 and 3 items give rows 1 to 5.
        /// </summary>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            Int32 ItemId;
            Int32 ItemGrpId;
            try
            {
                Int32 cnt = ObjlstChallanTran.Count;
                ItemGroup itmGrp = new ItemGroup();
                ABM6_Item.Item itm = new ABM6_Item.Item();

                AddColumns();
                int RowNo = 0;
                for (int j = 0; j < cnt; j++)
                {

                    for (int i = 0; i < ObjlstChallanTran[j].ItemDetail.Count; i++)
                    {
                        RowNo++;
                        dataGridView1.Rows.Insert(RowNo, 1);
                        dataGridView1[0, RowNo].Value = RowNo;
                        dataGridView1[24, RowNo].Value = RowNo;
                        // Each item needs two lookups. ReadItem gives the item's group number, and
                        // ReadGrpItem turns that number into the group name shown in column 3.
                        ItemId = Convert.ToInt32(ObjlstChallanTran[j].ItemDetail[i].ItemId__IT_ItemId.ToString());
                        itm = Program.ObjItemDL.ReadItem(ItemId);
                        ItemGrpId = Convert.ToInt32(itm.GroupNo__IM_GrpNo.ToString());
                        itmGrp = Program.ObjItemDL.ReadGrpItem(ItemGrpId);
                        //For Grp Id
                        dataGridView1[1, RowNo].Value = "1";
                        //For Item Grp Id
                        dataGridView1[2, RowNo].Value = ItemGrpId;
                        //For Item Grp Name
                        dataGridView1[3, RowNo].Value =itmGrp.Name__IM_ItemName;
                        //For Item Id
                        dataGridView1[4, RowNo].Value = ObjlstChallanTran[j].ItemDetail[i].ItemId__IT_ItemId.ToString();
                        //For Item Name
                        dataGridView1[5, RowNo].Value = ObjlstChallanTran[j].ItemDetail[i].ItemName.ToString();
                        dataGridView1[10, RowNo].Value = "I";
                        dataGridView1[6, RowNo].Value = ObjlstChallanTran[j].ItemDetail[i].Desc1__IT_Desc1;
                        dataGridView1[7, RowNo].Value = ObjlstChallanTran[j].ItemDetail[i].Desc2__IT_Desc2;
                        // Stock quantity, invoice quantity, pieces and meters are stored as
                        // doubles. Rate and subtotal are copied as text from the challan and not
                        // recomputed.
                        dataGridView1[32, RowNo].Value = Convert.ToDouble(ObjlstChallanTran[j].ItemDetail[i].StockQty__IT_StockQty.ToString());
                        dataGridView1[33, RowNo].Value = Convert.ToDouble(ObjlstChallanTran[j].ItemDetail[i].InvQty__IT_InvQty.ToString());
                        dataGridView1[28, RowNo].Value = Convert.ToDouble(ObjlstChallanTran[j].ItemDetail[i].Pcs__IT_Pcs.ToString());
                        dataGridView1[29, RowNo].Value = Convert.ToDouble(ObjlstChallanTran[j].ItemDetail[i].Mtrs__IT_Mtrs.ToString());
                        dataGridView1[34, RowNo].Value = ObjlstChallanTran[j].ItemDetail[i].Rate__IT_Rate.ToString();
                        // Column 15 stays unset on these rows. In Edit mode,
                        // Fill_Controls_From_GridView skips the lock check for them and leaves the
                        // fields' enabled state as it was.
                        dataGridView1[35, RowNo].Value = ObjlstChallanTran[j].ItemDetail[i].SubTotal__IT_SubTotal.ToString();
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
        /// Reads the purchase with the given id into ObjInvoice and copies its header fields into
        /// the controls. Fillgv then builds the grid, and FillSetChargesAndTotal runs after it. The
        /// total text box is finally set from the stored bill amount. The order matters: the bill
        /// amount is written last, so it replaces any total the earlier steps wrote into txtTotal.
        /// </summary>
        public void Fill_ControlsWithData(Int64 Id)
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
                txtBaleNo.Text= ObjInvoice.BaleNo__IM_BaleNo.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjInvoice.LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();


                // Finds the sales account by comparing each combo entry's Value with the stored
                // account id. If nothing matches, the combo text is unchanged. If several entries
                // match, the last one wins because the loop does not stop.
                for (int i = 0; i < cmbsales.Items.Count; i++)
                {
                    AmisysItem item = new AmisysItem();

                    item = (AmisysItem)cmbsales.Items[i];

                    if (item.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        cmbsales.Text = item.Text;
                    }
                }
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                // Keeps the loaded prefix in Edit_Prefix, separate from the prefix text box, which
                // the user can change.
                ObjInvoice.Edit_Prefix = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix;
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                strChallanId = ObjInvoice.ChallanId__IM_ChallanIds;
                // Only the exact value "Cash" selects the cash entry. Any other stored value shows
                // "Credit Purchase".
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Purchase";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Purchase";
                }

                // A purchase with linked challan ids keeps its customer fixed, so the customer
                // picker is disabled. An empty id string leaves it as it was.
                if (strChallanId != "")
                {
                    alstCustomer.Enabled = false;
                }
                txtTransport.Text = ObjInvoice.TransportName.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                txtweight.Text = ObjInvoice.Weight__IM_Weight;
                txtwidth.Text = ObjInvoice.Freight__IM_Freight;
                Fillgv(Id);
                FillSetChargesAndTotal();
                // "View" mode disables the work area and the save button. Every other mode enables
                // both again, so a form reused after a view becomes editable.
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
                // The received amount row is made visible only for a positive amount. With zero or
                // less the visibility is not touched here.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();
                // The rate box is reset to "0" after loading, so an item added right away without
                // a rate does not hit the unguarded rate conversion in SetAddItemNew.
                txtRate.Text = "0";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the whole form for a new purchase. It first calls AmiTheme.ClearFormControls,
        /// then sets the fields listed here explicitly, then loads the default purchase item.
        /// Clearing OldItemId, OldItemName and OldCategory means Clear_GridTextBoxes blanks the
        /// item until new values are stored there.
        /// </summary>
        public void Clear_Controls()
        {

            try
            {

                AmiTheme.ClearFormControls(this);
                OldCategory = "";
                OldItemId = 0;
                OldItemName = "";
                alstCustomer.Clear();
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                txtChallanNo.Text = "";
                txtBaleNo.Text = "";
                txtRemarks.Text = "";
                txtTransport.Text = "";
                txtLrNo.Text = "";
                txtPurchaseInvNo.Text = "";
                txtweight.Text = "";
                txtwidth.Text = "";

                // The cash/credit list is rebuilt each time, so "Credit Purchase" is always at
                // index 0 and is the default.
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Purchase");
                cmbCashCredit.Items.Add("Cash Purchase");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

                alstItem.Clear();
                txtCategory.Text = "";
                long lngGrpId = 0;
                String strGrp = "";
                // The default item id comes from the global settings. Get_GroupName_ItemName
                // returns the item name and fills the group id and group name through its ref
                // arguments. int.Parse throws for an id outside the Int32 range, which goes to the
                // catch.
                alstItem.SelId = int.Parse(Program.oGlobal.DefaultPurchaseItem.ToString());
                alstItem.SelText = Program.ObjItemDL.Get_GroupName_ItemName(Program.oGlobal.DefaultPurchaseItem, ref lngGrpId, ref strGrp);
                alstItem.SelGroupId = int.Parse(lngGrpId.ToString());
                alstItem.SelGroup = strGrp;
                txtRate.Text = "0";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the current grid row into the entry controls so it can be edited. This happens
        /// only for rows whose column 10 is "I"; rows with a null or empty marker do nothing.
        /// IntRow stores the row index, and Flag is set to "E", so the next AddItem goes through
        /// SetAddItemEdit and overwrites this same row.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            //'========  'This Function will fill Item data in controls
            DataGridViewRow dataGridViewRow;
            String GrpName;
            Int32 ItemId;
            string ItemName;
            string RowFlag;
            try
            {
                dataGridViewRow = new DataGridViewRow();
                // With no current row, CurrentRow is null and the next line throws, which goes to
                // the catch.
                dataGridViewRow = dataGridView1.CurrentRow;
                if (dataGridView1[10, dataGridViewRow.Index].Value != null && dataGridView1[10, dataGridViewRow.Index].Value.ToString() != "")
                {
                    if (dataGridView1[10, dataGridViewRow.Index].Value.ToString() == "I")
                    {

                        IntRow = dataGridViewRow.Index;
                        GrpId = int.Parse(dataGridView1[2, dataGridViewRow.Index].Value.ToString());
                        GrpName = dataGridView1[3, dataGridViewRow.Index].Value.ToString();
                        cmbGroup.Text = GrpName.ToString();
                        alstItem.SelGroup = GrpName.ToString();
                        alstItem.SelGroupId = GrpId;
                        ItemId = int.Parse(dataGridView1[4, dataGridViewRow.Index].Value.ToString());
                        ItemName = dataGridView1[5, dataGridViewRow.Index].Value.ToString();
                        alstItem.SelText = ItemName.ToString();
                        alstItem.SelId = ItemId;
                        // In Edit mode, "T" in column 15 locks the roll, category, item, group and
                        // meter fields, while any other non-empty value unlocks them. An empty
                        // column 15 leaves them unchanged.
                        if (SaveFlag == "Edit")
                        {
                            if (dataGridView1[15, dataGridViewRow.Index].Value != null && dataGridView1[15, dataGridViewRow.Index].Value.ToString() != "")
                            {
                                RowFlag = dataGridView1[15, dataGridViewRow.Index].Value.ToString();
                                if (RowFlag == "T")
                                {
                                    txtRollNo.Enabled = false;
                                    txtCategory.Enabled = false;
                                    alstItem.Enabled = false;
                                    cmbGroup.Enabled = false;
                                    txtMeterQty.Enabled = false;
                                }
                                else
                                {
                                    txtRollNo.Enabled = true;
                                    txtCategory.Enabled = true;
                                    alstItem.Enabled = true;
                                    cmbGroup.Enabled = true;
                                    txtMeterQty.Enabled = true;
                                }
                            }
                        }
                        // Optional columns are copied only when they hold text, so an empty cell
                        // leaves the control showing its previous value. Total pieces is the
                        // exception: it is blanked when empty.
                        if (dataGridView1[8, dataGridViewRow.Index].Value != null && dataGridView1[8, dataGridViewRow.Index].Value.ToString() != "")
                        {
                            txtRollNo.Text = dataGridView1[8, dataGridViewRow.Index].Value.ToString();
                        }

                        if (dataGridView1[7, dataGridViewRow.Index].Value != null && dataGridView1[7, dataGridViewRow.Index].Value.ToString() != "")
                        {
                            txtCategory.Text = dataGridView1[7, dataGridViewRow.Index].Value.ToString();
                        }
                        if (dataGridView1[13, dataGridViewRow.Index].Value != null && dataGridView1[13, dataGridViewRow.Index].Value.ToString() != "")
                        {
                            txtOZ.Text = dataGridView1[13, dataGridViewRow.Index].Value.ToString();
                        }
                        if (dataGridView1[14, dataGridViewRow.Index].Value != null && dataGridView1[14, dataGridViewRow.Index].Value.ToString() != "")
                        {
                            TxtTraWidth.Text = dataGridView1[14, dataGridViewRow.Index].Value.ToString();
                        }
                        if (dataGridView1[11, dataGridViewRow.Index].Value != null && dataGridView1[11, dataGridViewRow.Index].Value.ToString() != "")
                        {
                            txtTotalPcs.Text = dataGridView1[11, dataGridViewRow.Index].Value.ToString();
                        }
                        else
                        {
                            txtTotalPcs.Text = "";
                        }
                        if (dataGridView1[16, dataGridViewRow.Index].Value != null && dataGridView1[16, dataGridViewRow.Index].Value.ToString() != "")
                        {
                            txtnetwt.Text = dataGridView1[16, dataGridViewRow.Index].Value.ToString();
                        }
                        if (dataGridView1[17, dataGridViewRow.Index].Value != null && dataGridView1[17, dataGridViewRow.Index].Value.ToString() != "")
                        {
                            txtGrosswt.Text = dataGridView1[17, dataGridViewRow.Index].Value.ToString();
                        }
                        if (dataGridView1[18, dataGridViewRow.Index].Value != null && dataGridView1[18, dataGridViewRow.Index].Value.ToString() != "")
                        {
                            txtshade1.Text = dataGridView1[18, dataGridViewRow.Index].Value.ToString();
                        }

                        if (dataGridView1[19, dataGridViewRow.Index].Value != null && dataGridView1[19, dataGridViewRow.Index].Value.ToString() != "")
                        {
                            // Convert.ToDateTime uses the current culture. It reads back the short
                            // date string SetAddItemNew wrote, which round-trips only under the
                            // same culture settings.
                            dtpPackDate.Value = Convert.ToDateTime(dataGridView1[19, dataGridViewRow.Index].Value.ToString());
                        }
                        
                        if (dataGridView1[20, dataGridViewRow.Index].Value != null && dataGridView1[20, dataGridViewRow.Index].Value.ToString() != "")
                        {
                            txtshade.Text = dataGridView1[20, dataGridViewRow.Index].Value.ToString();
                        }

                        // Pieces, meters and rate are read with no null check, so a null in column
                        // 28, 29 or 34 throws and Flag stays unchanged.
                        txtPcs.Text = dataGridView1[28, dataGridViewRow.Index].Value.ToString();
                        txtMeterQty.Text = dataGridView1[29, dataGridViewRow.Index].Value.ToString();
                        txtRate.Text = dataGridView1[34, dataGridViewRow.Index].Value.ToString();
                        LogMessage = LogMessage + " Pcs : " + txtPcs.Text.ToString() +" Rate : "+txtRate.Text.ToString();
                        Flag = "E";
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
        /// Handles a row about to be deleted. DataGridViewRowCancelEventArgs lets the handler stop
        /// the deletion through e.Cancel.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            //'===========  'This Function will Delete Row from Inventory Grid
            try
            {

                // Only Yes and No can come back. No cancels the row deletion, and Yes recalculates
                // totals, once the row has left the grid, only when blnGridChanged is set.
                switch (MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        
                        if (blnGridChanged == true)
                        {
                            // BeginInvoke queues the recalculation, so it runs after this handler
                            // returns and the grid has removed the row.
                            this.BeginInvoke(new MethodInvoker(() => AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F")));
                        }
                       break;

                    case DialogResult.No:
                        // Cancelling keeps the row, and the row is then made visible.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Numbers each item row with its own grid index in columns 0 and 24. Non-item rows keep
        /// their values and leave gaps in the numbering: item rows at indexes 1, 2 and 4 get 1, 2
        /// and 4. A null in column 10 throws and stops the loop, leaving the later rows unnumbered.
        /// </summary>
        public void Fill_SequenceNo()
        {
            //'============== 'This Function will Fill SequenceNumber as per Order in DataGridView for Item
            try
            {
                long cnt = dataGridView1.Rows.Count;
                for (int i = 0; i < cnt; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
                        dataGridView1[24, i].Value = i;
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

        public void Focus_Function()
        {
            //'===========  'This Function will set Focus on Item TextBox
            try
            {
                alstItem.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes one charge row back into the grid from its packed text.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, String strPerc)
        {
            //'==================  'This Function will set Charges which will not Calculate on Grid
            try
            {
                // Splits strPerc as the four comma-separated fields SetChargesPerc writes followed
                // by a trailing remainder, e.g. "3,2,150,7,#" gives ASecID "3", sequence "2",
                // amount "150", Sugh1 "7" and Sugh "#". Each step cuts off one field and its comma,
                // so fewer than four commas makes IndexOf return -1 and Substring throws, which
                // lands in the catch.
                String strTemp1 = "";
                strTemp1 = strPerc;

                //''A-Sec ID
                String strASecID = strTemp1.Substring(0, strTemp1.IndexOf(','));
                // The length argument equals what follows the first comma. For "3,2,150,7,#"
                // (length 11), the cut keeps 11 − 1 − 1 = 9 characters, "2,150,7,#", and the next
                // steps repeat this on the shorter string.
                strTemp1 = strTemp1.Substring(strTemp1.IndexOf(',') + 1, strTemp1.Length - strASecID.Length - 1);

                //' For Sequence No
                String strSequenceNo = strTemp1.Substring(0, strTemp1.IndexOf(','));
                strTemp1 = strTemp1.Substring(strTemp1.IndexOf(',') + 1, strTemp1.Length - strSequenceNo.Length - 1);
                // The sequence number goes through a double before it is written, so for example
                // "02" is stored as "2". Non-numeric text throws and goes to the catch.
                double douASecSequenceNo = Convert.ToDouble(strSequenceNo);

                //' For Amount
                String strAmount = strTemp1.Substring(0, strTemp1.IndexOf(','));
                strTemp1 = strTemp1.Substring(strTemp1.IndexOf(',') + 1, strTemp1.Length - strAmount.Length - 1);

                //'Sugh
                String strSugh;
                String strSugh1 = strTemp1.Substring(0, strTemp1.IndexOf(','));
                strTemp1 = strTemp1.Substring(strTemp1.IndexOf(',') + 1, strTemp1.Length - strSugh1.Length - 1);
                strSugh = strTemp1;

                // The four fields go to columns 31, 5, 34 and 2, which overwrites whatever those
                // cells held in this row.
                dataGridView1[31, intRow].Value = strASecID;
                dataGridView1[5, intRow].Value = douASecSequenceNo.ToString();
                dataGridView1[34, intRow].Value = strAmount;
               dataGridView1[2, intRow].Value = strSugh1;

                // A remainder of "#" means the amount stands alone. Any other remainder is
                // appended as text: amount "150" with remainder "X" stores "150X" in column 34.
                if (strSugh == "#")
                {
                    dataGridView1[34, intRow].Value = strAmount;
                }
                else
                {
                    dataGridView1[34, intRow].Value = (strAmount + strSugh);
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
