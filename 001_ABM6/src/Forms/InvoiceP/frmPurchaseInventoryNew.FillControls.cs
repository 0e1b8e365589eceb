/*
 * This partial form class moves line-item data between the entry controls and dataGridView1, fills
 * the invoice header and grid either from a list of delivery notes (Challan) or from a saved
 * purchase read through ObjPurchaseDL, and resets the form. AddItem chooses the write path from
 * SaveFlag and Flag: Fill_Controls_From_GridView loads a picked grid row, records it in IntRow and
 * sets Flag to "E", so the next AddItem overwrites that row through SetAddItemEdit and sets Flag
 * back to "N". The methods share fixed grid column indexes, for example 10 for the row type, 28
 * for pieces, 29 for metres, 34 for rate and 35 for amount. Each method wraps its body in a try
 * block whose catch shows the error and writes it to the exception log instead of passing it to
 * the caller.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.OleDb;
using ABM6_Invoice.DataLayer;
using ABM6_Reference;
using IxveRix.DataLayer;
using ABM6_Invoice.Defination;
using IxveRix.Defination;
using ABM6_Item.DataLayer;
using ABM6_Item;
using ABM6_Account.DataLayer;
using ABM6_Account;
using ABM6_Challan.DataLayer;
using ABM6_Challan.Defination;
using ABM6_Invoice;
using ABM6_Utilites;


namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseInventoryNew : Form
    {
        /// <summary>
        /// Writes the entry controls back into the existing grid row at IntRow, so IntRow must
        /// already point at a valid row (Fill_Controls_From_GridView sets it). It overwrites the
        /// cells, computes the amount, updates the totals boxes and returns the form to add mode.
        /// </summary>
        public void SetAddItemEdit()
        {
            try
            {
                int intRow = this.IntRow;
                // The row count is taken before any cell is written; it is used at the end to read
                // the grid's last row.
                int y = this.dataGridView1.Rows.Count;

                // These values come from the item and customer lists' current selection. If one of
                // them throws, for example a null SelGroup, the cells already written stay changed
                // and the catch runs with Flag still "E".
                this.dataGridView1[2, intRow].Value = this.alstItem.SelGroupId.ToString();
                this.dataGridView1[3, intRow].Value = this.alstItem.SelGroup.ToString();
                this.dataGridView1[1, intRow].Value = this.alstCustomer.SelId;
                this.dataGridView1[4, intRow].Value = this.alstItem.SelId.ToString();
                this.dataGridView1[5, intRow].Value = this.alstItem.SelText.ToString();
                this.dataGridView1[7, intRow].Value = txtCategory.Text;
                // Column 10 set to "I" marks an item row; Fill_Controls_From_GridView and
                // Fill_SequenceNo act only on rows that carry this marker.
                this.dataGridView1[10, intRow].Value = "I";
                this.dataGridView1[8, intRow].Value = txtRollNo.Text;
                this.dataGridView1[9, intRow].Value = this.txtMeterQty.Text.ToString();
                this.dataGridView1[11, intRow].Value = txtTotalPcs.Text.ToString();
                this.dataGridView1[12, intRow].Value = this.txtPcs.Text.ToString();
                this.dataGridView1[13, intRow].Value = txtOZ.Text.ToString();
                this.dataGridView1[14, intRow].Value = TxtTraWidth.Text.ToString();
                this.dataGridView1[16, intRow].Value = this.txtnetwt.Text.ToString();
                this.dataGridView1[17, intRow].Value = this.txtGrosswt.Text.ToString();
                this.dataGridView1[18, intRow].Value = this.txtshade1.Text.ToString();
                this.dataGridView1[19, intRow].Value = this.dtpPackDate.Value.ToShortDateString(); 
                this.dataGridView1[20, intRow].Value = this.txtshade.Text;

                this.dataGridView1[28, intRow].Value = this.txtPcs.Text.ToString();
                this.dataGridView1[29, intRow].Value = this.txtMeterQty.Text.ToString();                
                // Column 31 receives "M" here; ReversSetChargesPerc writes its parsed calculation
                // type into the same column.
                this.dataGridView1[31, intRow].Value = "M";
                dataGridView1[32, intRow].Value = this.txtMeterQty.Text.ToString();
                dataGridView1[33, intRow].Value = this.txtPcs.Text.ToString();
                dataGridView1[29, intRow].Value = this.txtMeterQty.Text.ToString();
                dataGridView1[34, intRow].Value = txtRate.Text.ToString();
                Double Meter = 0;
                Double Rate = 0;

                if (this.txtMeterQty.Text != null && this.txtMeterQty.Text.ToString() != "")
                {
                    Meter = Convert.ToDouble(this.txtMeterQty.Text);

                }
                if (this.txtRate.Text != null && this.txtRate.Text.ToString() != "")
                {
                    Rate = Convert.ToDouble(this.txtRate.Text);

                }

                // The amount is metres times rate, for example 12.5 × 40 = 500, stored in column
                // 35 as the text "500".
                double Amount = Meter * Rate ;
                dataGridView1[35, intRow].Value = Amount.ToString();

                // txtP and txtTotal take columns 28 and 35 of the grid's last row, not of intRow.
                // If either of those cells is null, ToString throws and the catch runs before Flag
                // is reset, so the form stays in edit mode.
                this.txtP.Text = this.dataGridView1[28, (y - 1)].Value.ToString();
                this.txtTotal.Text = this.dataGridView1[35, (y - 1)].Value.ToString();
                // Flag "N" makes the next AddItem call SetAddItemNew instead of overwriting this
                // row again.
                this.Flag = "N";
                btnAdd.Text = "&Add";
                // These are the fields Fill_Controls_From_GridView disables when an edited row has
                // "T" in column 15, so they are unlocked for the next entry.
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

        /// <summary>
        /// Checks that an item is chosen, then writes the entry only when SaveFlag is "New" or
        /// "Edit". Any other SaveFlag, such as "View", or a Flag other than "N" or "E", returns
        /// without changing the grid.
        /// </summary>
        public void AddItem(long Id)
        {
            try
            {
                // An empty item shows a message and stops the add, so no row is written.
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item...");
                    return;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        /// <summary>
        /// Blanks the line-entry boxes but puts back the item and category held in OldItemId,
        /// OldItemName and OldCategory, so the previous item stays selected for the next line.
        /// txtRate and dtpPackDate are not reset, and focus moves to the roll number box.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {     
                this.txtPcs.Text = "";
                this.txtMeterQty.Text = "";
                this.txtItemRemarks.Text = "";
                this.txtRollNo.Text = "";
                this.txtTotalPcs.Text = "";
                this.txtnetwt.Text = "";
                this.txtGrosswt.Text = "";
                this.txtshade1.Text = "";
                this.txtshade.Text = "";
                this.alstItem.SelId = OldItemId;
                this.alstItem.SelText = OldItemName;
                this.txtCategory.Text = OldCategory;
                this.txtOZ.Text = "";
                this.TxtTraWidth.Text = "";
                this.txtRollNo.Focus();
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }       

        /// <summary>
        /// Fills the header from the first delivery note in the list, joins the note numbers of all
        /// entries into txtChallanNo, builds the grid rows through Fill_TransactionINvoice, then
        /// shows the last grid row's pieces and amount. The list is taken by ref but is not
        /// reassigned here.
        /// </summary>
        public void Fill_ControlsForInvoice(ref List<ABM6_Challan.Defination.Challan> ObjChallan)
        {
            try
            {
                int intCount = ObjChallan.Count;
                string strChallanNo = "";
                txtid.Text = ObjChallan[0].Id__IM_Id.ToString();
                // int.Parse on the ToString text means the customer id must fit in an int,
                // otherwise the parse throws and the rest of the header is not filled.
                alstCustomer.SelId = int.Parse(ObjChallan[0].CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjChallan[0].CustName.ToString();
                txtPrefix.Text = ObjChallan[0].Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjChallan[0].InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjChallan[0].InvoiceNumber__IM_InvoiceNo.ToString();

                for (int i = 0; i < intCount; i++)
                {
                    strChallanNo = strChallanNo + ObjChallan[i].ChallanNo__IM_ChallanNo.ToString() + ",";
                }
                // The joined note numbers go into the text box without the trailing comma, so
                // "12,15," shows as "12,15". An empty list fails earlier, at index 0 above.
                txtChallanNo.Text = strChallanNo.TrimEnd(',');
                txtLrNo.Text = ObjChallan[0].LRNo__IM_LRNo.ToString();

                dtpChallanDate.Value = ObjChallan[0].ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjChallan[0].LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(ObjChallan[0].AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjChallan[0].AgentName.ToString();
                txtRemarks.Text = ObjChallan[0].Remarks1__IM_Remarks1;
                // The grid must be filled before the totals below are read, because they come from
                // its last row.
                Fill_TransactionINvoice(ObjChallan);
                int intCount1 = this.dataGridView1.Rows.Count;

                // With an empty grid, intCount1 - 1 is -1, the indexer throws and the catch shows
                // the error after the header fields are already set.
                this.txtP.Text = this.dataGridView1[28, (intCount1 - 1)].Value.ToString();
                this.txtTotal.Text = this.dataGridView1[35, (intCount1 - 1)].Value.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        /// <summary>
        /// Calls AddColumns, then inserts one grid row for each item detail of each delivery note.
        /// Every row needs two lookups through Program.ObjItemDL: the item, to get its group
        /// number, and the group, to get its name. Quantities, rate and subtotal are copied from
        /// the detail, not recalculated.
        /// </summary>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            try
            {
                int intCount = ObjlstChallanTran.Count;
                int ItemId;
                int GrpId;
                ItemGroup ObjGroup = new ItemGroup();
                ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                AddColumns();
                // RowNo is incremented before the first insert, so two notes with 2 and 3 detail
                // lines fill rows 1 to 5. Inserting at index 1 needs the grid to hold at least one
                // row already; otherwise Rows.Insert throws and the catch ends the fill.
                int RowNo = 0;
                for (int i = 0; i < intCount; i++)
                {
                    for (int j = 0; j < ObjlstChallanTran[i].ItemDetail.Count; j++)
                    {
                        // Each detail row is inserted at RowNo, which counts on across the delivery
                        // notes, so index 0 stays above the items and a later note's lines follow
                        // the earlier ones.
                        RowNo++;
                        dataGridView1.Rows.Insert(RowNo, 1);
                        // Columns 0 and 24 both get the row's position, the same numbering
                        // Fill_SequenceNo later gives item rows.
                        dataGridView1[0, RowNo].Value = RowNo;
                        dataGridView1[24, RowNo].Value = RowNo;
                        ItemId = Convert.ToInt32(ObjlstChallanTran[i].ItemDetail[j].ItemId__IT_ItemId.ToString());
                        // ReadItem supplies the group number, and ReadGrpItem then supplies the
                        // group name shown in column 3.
                        ObjItem = Program.ObjItemDL.ReadItem(ItemId);
                        GrpId = Convert.ToInt32(ObjItem.GroupNo__IM_GrpNo.ToString());
                        ObjGroup = Program.ObjItemDL.ReadGrpItem(GrpId);

                        dataGridView1[1, RowNo].Value = "1";
                        dataGridView1[2, RowNo].Value = GrpId;
                        dataGridView1[3, RowNo].Value = ObjGroup.Name__IM_ItemName;
                        dataGridView1[4, RowNo].Value = ObjlstChallanTran[i].ItemDetail[j].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, RowNo].Value = ObjlstChallanTran[i].ItemDetail[j].ItemName.ToString();
                        dataGridView1[10, RowNo].Value = "I";
                        dataGridView1[6, RowNo].Value = ObjlstChallanTran[i].ItemDetail[j].Desc1__IT_Desc1;
                        dataGridView1[7, RowNo].Value = ObjlstChallanTran[i].ItemDetail[j].Desc2__IT_Desc2;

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
        
        /// <summary>
        /// Reads the purchase with the given Id into the ObjInvoice field and copies it into the
        /// header controls. It then fills the grid with Fillgv and the charges with
        /// FillSetChargesAndTotal, sets the form's editability from SaveFlag, and finally shows the
        /// saved bill amount.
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
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjInvoice.LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                // Every sales account entry is compared with the saved account id. When none
                // matches, cmbsales keeps its current text; when several match, the last one is
                // shown.
                for (int i = 0; i < cmbsales.Items.Count; i++)
               {
                     Weldano.AmisysItem ObjWeldanoItem  =  new Weldano.AmisysItem();
                     ObjWeldanoItem = (Weldano.AmisysItem)cmbsales.Items[i];
                     if (ObjWeldanoItem.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                     {
                        cmbsales.Text = ObjWeldanoItem.Text;
                     }
                }

                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                // The loaded prefix is also stored in Edit_Prefix on the invoice object.
                ObjInvoice.Edit_Prefix = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix;
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();

                strChallanId = ObjInvoice.ChallanId__IM_ChallanIds;

                 // Only the exact value "Cash" shows "Cash Purchase"; any other value, null
                 // included, shows "Credit Purchase".
                 if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                       cmbCashCredit.Text = "Cash Purchase";
                }
                else
                {
                        cmbCashCredit.Text = "Credit Purchase";
                    }
                
                    // A purchase with linked delivery note ids locks the customer list. A null
                    // strChallanId also passes this test, because null differs from "".
                    if (strChallanId != "")
                    {
                        alstCustomer.Enabled = false;
                    }
                                
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                txtweight.Text = ObjInvoice.Weight__IM_Weight;
                txtwidth.Text = ObjInvoice.Freight__IM_Freight; 
                // Grid and charges are filled before txtTotal is set further down, so the total
                // box ends up showing the stored bill amount and not whatever these calls put
                // there.
                Fillgv(Id);
                FillSetChargesAndTotal();
                // "View" disables the work area and the save button; any other SaveFlag enables
                // both.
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
                // The received amount is made visible only when it is above zero; this method
                // never hides the label or box again.
                if (ObjInvoice.ReceivedAmount > 0.00)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();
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
        /// Resets the whole form for a new entry. It rebuilds the cash or credit list and selects
        /// the configured default purchase item along with its group.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                Weldano.AmiTheme.ClearFormControls(this);

                // After this reset the Old* values are empty, so Clear_GridTextBoxes would restore
                // item 0 and an empty name unless they are set again elsewhere.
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
                cmbCashCredit.Items.Clear();
               
                    // "Credit Purchase" is added first, so selecting Items[0] below makes credit
                    // the default.
                    cmbCashCredit.Items.Add("Credit Purchase");
                    cmbCashCredit.Items.Add("Cash Purchase");
                
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                alstItem.Clear();
                txtCategory.Text="";
                // grp and grpname are filled by the ref arguments of Get_GroupName_ItemName, which
                // also returns the item name.
                long grp=0;
                string grpname="";
                // Int32.Parse on the ToString text throws for a default item id or group number
                // outside the int range, and the catch then leaves the item list partly set.
                alstItem.SelId = Int32.Parse(Program.oGlobal.DefaultPurchaseItem.ToString());
                alstItem.SelText = Program.ObjItemDL.Get_GroupName_ItemName (Program.oGlobal.DefaultPurchaseItem,ref grp,ref grpname);
                alstItem.SelGroupId = Int32.Parse(grp.ToString());
                alstItem.SelGroup = grpname;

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
        /// Loads the grid's current row into the entry controls, but only for rows whose column 10
        /// is "I". It records the row in IntRow and sets Flag to "E" so that the next AddItem
        /// overwrites it. In Edit mode, "T" in column 15 locks the roll, category, item, group and
        /// metre fields.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow dgr = new DataGridViewRow();
                // When no row is current, CurrentRow is null and dgr.Index throws, which the catch
                // reports.
                dgr = this.dataGridView1.CurrentRow;
                if (this.dataGridView1[10, dgr.Index].Value != null && this.dataGridView1[10, dgr.Index].Value.ToString() != "")
                {
                    if (this.dataGridView1[10, dgr.Index].Value.ToString() == "I")
                    {
                        IntRow = dgr.Index;
                        GrpId = int.Parse(this.dataGridView1[2, (dgr.Index)].Value.ToString());
                        string GrpName = this.dataGridView1[3, (dgr.Index)].Value.ToString();
                        this.cmbGroup.Text = GrpName.ToString();
                        this.alstItem.SelGroup = GrpName.ToString();
                        this.alstItem.SelGroupId = GrpId;
                        int id = int.Parse(this.dataGridView1[4, (dgr.Index)].Value.ToString());
                        string name = this.dataGridView1[5, (dgr.Index)].Value.ToString();
                        this.alstItem.SelText = name.ToString();
                        this.alstItem.SelId = id;
                        // The lock on column 15 is applied only when SaveFlag is "Edit"; in other
                        // modes the fields keep whatever enabled state they had.
                        if (SaveFlag == "Edit")
                        {
                            string strSqlItem;
                            if (this.dataGridView1[15, (dgr.Index)].Value != null && this.dataGridView1[15, (dgr.Index)].Value.ToString() != "")
                            {
                                strSqlItem = this.dataGridView1[15, (dgr.Index)].Value.ToString();
                                if (strSqlItem == "T")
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

                        // The optional columns are copied only when they hold text, so an empty
                        // cell leaves the box showing its previous value. Total pieces is the
                        // exception: it is cleared.
                        if (this.dataGridView1[8, (dgr.Index)].Value != null && this.dataGridView1[8, (dgr.Index)].Value.ToString() != "")
                        {
                            this.txtRollNo.Text = this.dataGridView1[8, (dgr.Index)].Value.ToString();
                        }
                        if (this.dataGridView1[7, (dgr.Index)].Value != null && this.dataGridView1[7, (dgr.Index)].Value.ToString() != "")
                        {
                            this.txtCategory.Text = this.dataGridView1[7, (dgr.Index)].Value.ToString();
                        }
                       
                        if (this.dataGridView1[13, (dgr.Index)].Value != null && this.dataGridView1[13, (dgr.Index)].Value.ToString() != "")
                        {
                            this.txtOZ.Text = this.dataGridView1[13, (dgr.Index)].Value.ToString();
                        }
                        if (this.dataGridView1[14, (dgr.Index)].Value != null && this.dataGridView1[14, (dgr.Index)].Value.ToString() != "")
                        {
                            this.TxtTraWidth.Text = this.dataGridView1[14, (dgr.Index)].Value.ToString();
                        }
                        if (this.dataGridView1[11, (dgr.Index)].Value != null && this.dataGridView1[11, (dgr.Index)].Value.ToString() != "")
                        {
                            this.txtTotalPcs.Text = this.dataGridView1[11, (dgr.Index)].Value.ToString();
                        }
                        else
                        {
                            this.txtTotalPcs.Text = "";
                        }
                       
                        if (this.dataGridView1[16, (dgr.Index)].Value != null && this.dataGridView1[16, (dgr.Index)].Value.ToString() != "")
                        {
                            this.txtnetwt.Text = this.dataGridView1[16, (dgr.Index)].Value.ToString();
                        }
                        if (this.dataGridView1[17, (dgr.Index)].Value != null && this.dataGridView1[17, (dgr.Index)].Value.ToString() != "")
                        {
                            this.txtGrosswt.Text = this.dataGridView1[17, (dgr.Index)].Value.ToString();
                        }
                        if (this.dataGridView1[18, (dgr.Index)].Value != null && this.dataGridView1[18, (dgr.Index)].Value.ToString() != "")
                        {
                            this.txtshade1.Text = this.dataGridView1[18, (dgr.Index)].Value.ToString();
                        }
                        // The pack date is converted only when column 19 holds a value; otherwise
                        // the date picker keeps its current value.
                        if (this.dataGridView1[19, (dgr.Index)].Value != null && this.dataGridView1[19, (dgr.Index)].Value.ToString() != "")
                        {
                            this.dtpPackDate.Value = Convert.ToDateTime(this.dataGridView1[19, (dgr.Index)].Value.ToString());
                        }
                        if (this.dataGridView1[20, (dgr.Index)].Value != null && this.dataGridView1[20, (dgr.Index)].Value.ToString() != "")
                        {
                            this.txtshade.Text = this.dataGridView1[20, (dgr.Index)].Value.ToString();
                        }
                        // Pieces, metres and rate are read without a null check; a null in any of
                        // them throws and Flag keeps its previous value.
                        this.txtPcs.Text = this.dataGridView1[28, (dgr.Index)].Value.ToString();
                        this.txtMeterQty.Text = this.dataGridView1[29, (dgr.Index)].Value.ToString();
                        this.txtRate.Text = this.dataGridView1[34, (dgr.Index)].Value.ToString();
                        // This text is appended to the same LogMessage field the catch blocks
                        // overwrite, so it builds up across calls until an error replaces it.
                        LogMessage = LogMessage + " Pcs : " + this.txtPcs.Text.ToString() + " Rate : " + this.txtRate.Text.ToString();
                      
                        // Flag is set last, so edit mode starts only after every read above has
                        // worked.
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
        /// Handles a row-deleting event by asking for confirmation. Yes lets the deletion go ahead;
        /// BeginInvoke queues the recalculation, so it runs after this handler returns and the grid
        /// has removed the row. No cancels the event and sets the row visible again.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, System.Windows.Forms.DataGridViewRowCancelEventArgs e)
        {
            try
            {
                switch (MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        // On Yes the row removal goes ahead, and the totals are recalculated once
                        // the row has left the grid, only if the grid was marked as changed.
                        if (blnGridChanged)
                        {
                            this.BeginInvoke(new MethodInvoker(() => Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F")));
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

        /// <summary>
        /// Numbers each item row with its grid index in columns 0 and 24. Rows of another type keep
        /// their numbers and leave gaps: with a non-item row at index 1, the item rows at 0 and 2
        /// get 0 and 2. A null in column 10 throws and stops the loop, so later rows are left
        /// unnumbered.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long intRowCount = dataGridView1.Rows.Count;
               
                for (int i = 0; i < intRowCount; i++)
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

        /// <summary>
        /// Moves the keyboard focus to the item list.
        /// </summary>
        public void Focus_Function()
        {
            try
            {
                this.alstItem.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        /// <summary>
        /// Splits a comma-separated string into calculation type, numeric value, column, amount
        /// type and a final field. It then writes them into columns 31, 5, 34 and 2 of the given
        /// row. For example "P,5,A,B,#" gives "P", 5, "A" and "B", and column 34 ends as "A". A
        /// string with fewer than four commas makes IndexOf return -1, so Substring throws and the
        /// catch reports it.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string strTempPerc = "";
                strTempPerc = strPerc;

                string strCalType = strTempPerc.Substring(0, strTempPerc.IndexOf(','));
                // The length passed here is everything after the first comma, so each step drops
                // one field from the front of strTempPerc.
                strTempPerc = strTempPerc.Substring(strTempPerc.IndexOf(',') + 1, strTempPerc.Length - strCalType.Length - 1);

                string strValue = strTempPerc.Substring(0, strTempPerc.IndexOf(','));
                strTempPerc = strTempPerc.Substring(strTempPerc.IndexOf(',') + 1, strTempPerc.Length - strValue.Length - 1);
                double val = Convert.ToDouble(strValue);

                string strColumn = strTempPerc.Substring(0, strTempPerc.IndexOf(','));
                strTempPerc = strTempPerc.Substring(strTempPerc.IndexOf(',') + 1, strTempPerc.Length - strColumn.Length - 1);

                string strTempCalcType = "";
                string strColumnAmountType = strTempPerc.Substring(0, strTempPerc.IndexOf(','));
                strTempPerc = strTempPerc.Substring(strTempPerc.IndexOf(',') + 1, strTempPerc.Length - strColumnAmountType.Length - 1);

                // The last field keeps any further commas, so "P,5,A,B,C,D" leaves "C,D" here.
                strTempCalcType = strTempPerc;

                dataGridView1[31, intRow].Value = strCalType;
                // The value is written through double.ToString, so "5.0" in the string is stored
                // as "5".
                dataGridView1[5, intRow].Value = val.ToString();
                dataGridView1[34, intRow].Value = strColumn;
                dataGridView1[2, intRow].Value = strColumnAmountType;
                // "#" means no suffix, so column 34 holds the column alone. Any other last field
                // is appended to it: a last field of "X" with column "A" gives "AX".
                if (strTempCalcType == "#")
                {
                    dataGridView1[34, intRow].Value = strColumn;
                }
                else
                {
                    dataGridView1[34, intRow].Value = strColumn + strTempCalcType;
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
