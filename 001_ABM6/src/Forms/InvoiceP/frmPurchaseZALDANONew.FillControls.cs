/*
 * Moves purchase invoice data between the header controls, the item entry boxes and the item grid
 * dataGridView1. The grid is addressed by fixed column numbers: 10 holds "I" on item rows, 28 pcs,
 * 29 meters, 31 the unit code P or M, 32 quantity in that unit, 34 rate and 35 amount. Editing a
 * line is a sequence over shared fields: Fill_Controls_From_GridView copies a row into the boxes
 * and sets IntRow and Flag to "E", then AddItem passes control to SetAddItemEdit, which writes the
 * boxes back into that row and returns Flag to "N". A stored purchase loads through
 * Fill_ControlsWithData, and challans load through Fill_ControlsForInvoice and
 * Fill_TransactionINvoice. Every method catches its own exceptions, shows the message and writes
 * it to the exception log instead of letting it propagate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using ClassLibrary1;
using ABM6_Invoice;
using ABM6_Challan;
using ABM6_Challan.Defination;
using ABM6_Item;
using ObbeNix;
using ABM6_Invoice.Defination;
using ABM6_Invoice.DataLayer;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseZALDANONew : Form
    {
        #region Functions

        /// <summary>
        /// Writes the entry boxes back into grid row IntRow, the row chosen earlier by
        /// Fill_Controls_From_GridView, and recomputes that row's amount as quantity in the chosen
        /// unit times rate.
        /// </summary>
        public void SetAddItemEdit()
        {
            try
            {
                
                // IntRow is -1 after Clear_GridTextBoxes, so with no row chosen the grid indexer
                // below throws and the catch block reports it; len is used only to read the last
                // row afterwards.
                int r = IntRow;
                int len = dataGridView1.Rows.Count;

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

                DialogResult dResult;
                
                // In meters mode a zero or negative meter quantity or rate needs confirmation;
                // choosing No sets Flag back to "N" and leaves the row untouched, so the next
                // AddItem adds a new line instead of editing.
                if (cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS") 
                {
                    if (Convert.ToDouble(txtMeterQty.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                    {
                        dResult = MessageBox.Show("Do You want to allow Zero Meters ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dResult == DialogResult.Yes)
                        {
                        }
                        else
                        {
                            Flag = "N";                           
                            return;
                        }
                    }
                }
                else
                {
                    // In pieces mode the same confirmation applies to a zero or negative pcs count
                    // or rate.
                    if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                    {
                        dResult = MessageBox.Show("Do You want to allow Zero Pcs ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dResult == DialogResult.Yes)
                        {
                        }
                        else
                        {
                            Flag = "N";                           
                            return;
                        }
                    }
                }

                // After either confirmation, the row is written only when pcs is above zero,
                // whichever unit is selected; this return leaves Flag at "E" and the button
                // caption unchanged.
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                {
                    MessageBox.Show("Pcs. Must be greater then zero");
                    return;
                }

                // Columns 2 to 7 take group, item and design ids and texts from the pickers,
                // column 0 takes the row index as its serial number and column 1 the customer id.
                dataGridView1[2, r].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, r].Value = alstItem.SelGroup.ToString();
                dataGridView1[0, r].Value = r;
                dataGridView1[1, r].Value = alstCustomer.SelId;

                dataGridView1[4, r].Value = alstItem.SelId.ToString();
                dataGridView1[5, r].Value = alstItem.SelText.ToString();

                dataGridView1[6, r].Value = alstDesign.SelId;
                dataGridView1[7, r].Value = alstDesign.SelText;
                // "I" marks the row as an item line, which is what Fill_Controls_From_GridView and
                // Fill_SequenceNo test for.
                dataGridView1[10, r].Value = "I";
                dataGridView1[11, r].Value = txtColour.Text;
                dataGridView1[23, r].Value = txtTrnasBaleNo.Text.ToString();
                dataGridView1[24, r].Value = txtItemRemarks.Text.ToString();                                             
                dataGridView1[28, r].Value = txtPcs.Text.ToString();
                dataGridView1[29, r].Value = txtMeterQty.Text.ToString();

                // The unit is stored as a one-letter code, P for PCS and any other selection as M,
                // and Fill_Controls_From_GridView maps it back to the combo text.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, r].Value = "P";
                }
                else
                {
                    dataGridView1[31, r].Value = "M";
                }


                // Column 32 holds the quantity in the selected unit, while column 33 always
                // receives pcs and column 29 meters.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[32, r].Value = txtPcs.Text.ToString();
                }
                else
                {
                    dataGridView1[32, r].Value = txtMeterQty.Text.ToString();
                }

                dataGridView1[33, r].Value = txtPcs.Text.ToString();
                dataGridView1[29, r].Value = txtMeterQty.Text.ToString();
                dataGridView1[34, r].Value = txtRate.Text.ToString();
                double tpcs = 0d;
                // Example: PCS with pcs 10 and rate 25 gives amount 250; MTRS with meters 40.5 and
                // rate 12 gives 486.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    tpcs = Convert.ToDouble(txtPcs.Text);
                    double treat = Convert.ToDouble(txtRate.Text);
                    double Tot = tpcs * treat;
                    dataGridView1[35, r].Value = Tot.ToString();
                }
                else
                {
                    // If the meter box were empty, tpcs would stay 0 and the amount would be 0.
                    if (txtMeterQty.Text != null && txtMeterQty.Text.ToString() != "")
                    {
                        tpcs = Convert.ToDouble(txtMeterQty.Text);
                    }                    
                    double treat = Convert.ToDouble(txtRate.Text);
                    double Tot = tpcs * treat;
                    dataGridView1[35, r].Value = Tot.ToString();
                }

                // The pcs and amount boxes are taken from the grid's last row, not from the row
                // just edited.
                txtP.Text = dataGridView1[28, len - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, len - 1].Value.ToString();

                // Resetting Flag to "N" and the caption to "&Add" ends edit mode, so the next
                // AddItem call adds a new line; the ampersand gives the button an Alt+A shortcut.
                Flag = "N";
                btnAdd.Text = "&Add";
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Dispatches the Add button: with SaveFlag "New" or "Edit", Flag "N" adds a line and Flag
        /// "E" rewrites the row under edit; any other SaveFlag value or Flag value does nothing.
        /// </summary>
        public void AddItem(long Id)
        {
            try
            {
                // A blank item raises the message and stops here, so no add or edit runs.
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item...");
                    return;
                }

                if (SaveFlag == "New" || SaveFlag == "Edit")
                {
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
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        ///<summary>
        ///This function is used to Remove all data after saving invoice from TextBoxes.
        ///</summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                // Empties only the item entry boxes and item picker; header controls and grid rows
                // are kept.
                txtTrnasBaleNo.Text = "";
                txtPcs.Text = "";
                alstItem.Clear();
                txtMeterQty.Text = "";
                txtRate.Text = "";
                txtItemRemarks.Text = "";
                txtColour.Text = "";               
                cmbGroup.Focus();
                // The unit list is rebuilt and always reset to Items[1], "MTRS", without reading
                // the configured default that Clear_Controls uses.
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString(); 
                txtBarCode.Text = "";
                // IntRow of -1 means no grid row is under edit.
                IntRow = -1;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary> Add Chellan Detail with Invoice
        ///This function is used to fill the invoice controls and gridview from the selected Challans.
        /// </summary>
        /// <param name="ObjChallan">List of selected Challans.</param>
        public void Fill_ControlsForInvoice(ref List<ABM6_Challan.Defination.Challan> ObjChallan)
        {
            try
            {
                // Header values all come from the first challan in the list, so an empty list
                // throws at ObjChallan[0] and is reported by the catch block.
                int cnt = ObjChallan.Count;
                string strChallancon = "";
                txtid.Text = ObjChallan[0].Id__IM_Id.ToString();
                alstCustomer.SelId = int.Parse(ObjChallan[0].CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjChallan[0].CustName.ToString();
                    
                txtPrefix.Text = ObjChallan[0].Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjChallan[0].InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjChallan[0].InvoiceNumber__IM_InvoiceNo.ToString();
                // Only the challan numbers are gathered from every challan; for numbers 12 and 15
                // the box shows "12,15" once the trailing comma is trimmed.
                for (int i = 0; i < cnt; i++)
                {
                    strChallancon += ObjChallan[i].ChallanNo__IM_ChallanNo.ToString() + ",";
                }
                txtChallanNo.Text = strChallancon.TrimEnd(',');
                txtLrNo.Text = ObjChallan[0].LRNo__IM_LRNo.ToString();
                dtpChallanDate.Value = ObjChallan[0].ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjChallan[0].LRDate__IM_LRDate;
                
                alstAgent.SelId = int.Parse(ObjChallan[0].AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjChallan[0].AgentName.ToString();
                txtRemarks.Text = ObjChallan[0].Remarks1__IM_Remarks1;

                // Grid rows must be built before the next lines read the last row's pcs and amount
                // cells.
                Fill_TransactionINvoice (ObjChallan);

                int r = dataGridView1.Rows.Count;
                txtP.Text = dataGridView1[28, r - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, r - 1].Value.ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the grid columns, then adds one row per item detail of every challan, looking
        /// up each item's group by reading the item and then its group.
        /// </summary>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            try
            {
                int TempItemId;
                int TempItemGrpId;
                // intRowNo starts at 0 and is incremented before each insert, so item rows occupy
                // indexes 1 upward; two challans with 2 and 3 items fill rows 1 to 5.
                int intRowNo = 0;

                int cnt = ObjlstChallanTran.Count;
                ItemGroup ObjItemGroup = new ItemGroup();
                ABM6_Item.Item ItmList = new ABM6_Item.Item();

                AddColumns();
                for (int i = 0; i < cnt; i++)
                {
                    for (int j = 0; j < ObjlstChallanTran[i].ItemDetail.Count; j++)
                    {
                        intRowNo++;
                        
                        // The row position runs on across challans, so each challan's items are
                        // inserted after those of the challans before it.
                        dataGridView1.Rows.Insert(intRowNo, 1);

                        // The serial number in column 0 equals the row index, the same rule
                        // Fill_SequenceNo applies.
                        dataGridView1[0, intRowNo].Value = intRowNo;

                        // Each detail costs two reads, one for the item and one for its group, to
                        // fill the group id and name.
                        TempItemId = Convert.ToInt32(ObjlstChallanTran[i].ItemDetail[j].ItemId__IT_ItemId.ToString());
                        ItmList = Program.ObjItemDL.ReadItem(TempItemId);
                        TempItemGrpId = Convert.ToInt32(ItmList.GroupNo__IM_GrpNo.ToString());
                        ObjItemGroup = Program.ObjItemDL.ReadGrpItem(TempItemGrpId);

                        // Column 1 is set to the fixed text "1" on these rows.
                        dataGridView1[1, intRowNo].Value = "1";
                        dataGridView1[2, intRowNo].Value = TempItemGrpId;
                        dataGridView1[3, intRowNo].Value = ObjItemGroup.Name__IM_ItemName;

                        dataGridView1[4, intRowNo].Value = ObjlstChallanTran[i].ItemDetail[j].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, intRowNo].Value = ObjlstChallanTran[i].ItemDetail[j].ItemName.ToString();

                        dataGridView1[10, intRowNo].Value = "I";

                        // Columns 6 and 7 receive the detail's two description fields here, where
                        // SetAddItemEdit puts the design id and text.
                        dataGridView1[6, intRowNo].Value = ObjlstChallanTran[i].ItemDetail[j].Desc1__IT_Desc1;
                        dataGridView1[7, intRowNo].Value = ObjlstChallanTran[i].ItemDetail[j].Desc2__IT_Desc2;
                        // Stock and invoice quantities go to columns 32 and 33, pcs and meters to
                        // 28 and 29, and rate and stored subtotal to 34 and 35 unchanged.
                        dataGridView1[32, intRowNo].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].StockQty__IT_StockQty.ToString());
                        dataGridView1[33, intRowNo].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].InvQty__IT_InvQty.ToString());

                        dataGridView1[28, intRowNo].Value = Convert.ToDouble( ObjlstChallanTran[i].ItemDetail[j].Pcs__IT_Pcs.ToString());
                        dataGridView1[29, intRowNo].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].Mtrs__IT_Mtrs.ToString());

                        dataGridView1[34, intRowNo].Value = ObjlstChallanTran[i].ItemDetail[j].Rate__IT_Rate.ToString();
                        dataGridView1[35, intRowNo].Value = ObjlstChallanTran[i].ItemDetail[j].SubTotal__IT_SubTotal.ToString();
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
        /// Loads a stored purchase by Id into the header controls and grid, then applies the
        /// View-mode lock and the stored bill total.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                // The record is kept in ObjInvoice, which the loops below and later code on the
                // form read.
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

                AmisysItem Amisysitem;
                // Each combo is matched by scanning its AmisysItem entries for the stored id; the
                // loop does not stop at a match, so the last matching entry wins and no match
                // leaves the combo text unchanged.
                for (int i = 0; i < cmbtaxtype.Items.Count; i++)
                {
                    Amisysitem = new AmisysItem();
                    // Every entry must be an AmisysItem, or the cast throws and the rest of the
                    // load is skipped.
                    Amisysitem = (AmisysItem)cmbtaxtype.Items[i];
                    if (Amisysitem.Value == ObjInvoice.TaxTypeId__IM_TaxTypeId)
                    {
                        cmbtaxtype.Text = Amisysitem.Text;
                    }
                }

                for (int i = 0; i < cmbInvType.Items.Count; i++)
                {
                    Amisysitem = new AmisysItem();
                    Amisysitem = (AmisysItem)cmbInvType.Items[i];
                    if (Amisysitem.Value == ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId)
                    {
                        cmbInvType.Text = Amisysitem.Text;
                    }
                }

                for (int i = 0; i < cmbsales.Items.Count; i++)
                {
                    Amisysitem = new AmisysItem();
                    Amisysitem = (AmisysItem)cmbsales.Items[i];
                    if (Amisysitem.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        cmbsales.Text = Amisysitem.Text;
                    }
                }
                for (int i = 0; i < cmbTax1.Items.Count; i++)
                {
                    Amisysitem = new AmisysItem();
                    Amisysitem = (AmisysItem)cmbTax1.Items[i];
                    if (Amisysitem.Value == ObjInvoice.Tax1AccId__IM_Tax1AccId)
                    {
                        cmbTax1.Text = Amisysitem.Text;
                    }
                }
                for (int i = 0; i < cmbTax2.Items.Count; i++)
                {
                    Amisysitem = new AmisysItem();
                    Amisysitem = (AmisysItem)cmbTax2.Items[i];
                    if (Amisysitem.Value == ObjInvoice.Tax2AccId__IM_Tax2AccId)
                    {
                        cmbTax2.Text = Amisysitem.Text;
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

               
                // Only the exact stored value "Cash" selects "Cash Purchase"; any other value
                // selects "Credit Purchase".
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Purchase";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Purchase";
                }
                // A purchase that holds challan ids locks the customer picker.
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

                // The received amount is shown only when above zero; this method never hides those
                // controls.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }
                // Set last, so the box shows the stored bill amount after the grid and charge
                // fills above.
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
        /// Resets the whole form for a new entry: clears every control, refills the tax and item
        /// group combos, and restores the default unit, purchase type and item.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                // Fields after the general clear are reset one by one, and the agent picker gets
                // an id of 0 and empty text.
                AmiTheme.ClearFormControls(this);
                alstCustomer.Clear();
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                txtChallanNo.Text = "";
                txtBaleNo.Text = "";
                txtRemarks.Text = "";
                txtTransport.Text ="";
                txtDeliveryAt.Text = "";
                txtLrNo.Text = "";
                txtPurchaseInvNo.Text = "";
                Fill_CmbTaxType();
                Fill_ComboItemGrp();
               
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
                // The default unit is read from section PurchaseInvoiceNew, key DefaultUnit, with
                // "M" when absent; only "P" selects PCS and any other value selects MTRS.
                string strDefault = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "DefaultUnit", "M");
                if (strDefault == "P")
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString(); 
                }
                else
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
                }

                //borrow case 
                cmbCashCredit.Items.Clear();
                // "Credit Purchase" is added first and selected, so a new entry defaults to
                // credit.
                cmbCashCredit.Items.Add("Credit Purchase");
                cmbCashCredit.Items.Add("Cash Purchase");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();


                // Only "T" under key DefaultPurchaseItem preloads the configured item with pcs and
                // meters of 1; the missing-key default "F" leaves the item empty.
                string strDefaultItems = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "DefaultPurchaseItem", "F");
                if (strDefaultItems == "T")
                {
                    alstItem.SelId = int.Parse(Program.oGlobal.DefaultPurchaseItem.ToString());
                    alstItem.SelText = Program.ObjItemDL.GetItemName(alstItem.SelId);
                    txtPcs.Text = "1";
                    txtMeterQty.Text = "1";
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
        /// Copies the grid's current row into the entry boxes and puts the form in edit mode for
        /// that row, but only for item rows.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow curRow = new DataGridViewRow();
                // With no current row curRow is null and the first index access throws into the
                // catch block.
                curRow = dataGridView1.CurrentRow;

                // A row qualifies only when column 10 is filled, column 1 does not contain "T" and
                // column 10 is "I".
                if (dataGridView1[10, curRow.Index].Value != null && dataGridView1[10, curRow.Index].Value.ToString() != "")
                {

                    if (!dataGridView1[1, curRow.Index].Value.ToString().Contains("T"))
                    {
                        if (dataGridView1[10, curRow.Index].Value.ToString() == "I") 
                        {
                            // IntRow and the Flag set at the end tell SetAddItemEdit which row to
                            // overwrite.
                            IntRow = curRow.Index;

                            GrpId = int.Parse(dataGridView1[2, curRow.Index].Value.ToString());
                            string str = dataGridView1[3, curRow.Index].Value.ToString();
                            cmbGroup.Text = str.ToString();
                            alstItem.SelGroup = str.ToString();
                            alstItem.SelGroupId = GrpId;

                            int id;
                            id = int.Parse(dataGridView1[4, curRow.Index].Value.ToString());
                            string text = dataGridView1[5, curRow.Index].Value.ToString();
                            alstItem.SelText = text.ToString();
                            alstItem.SelId = id; 

                            // The barcode is copied only when present; otherwise txtBarCode keeps
                            // its previous text.
                            if (dataGridView1[9, curRow.Index].Value != null && dataGridView1[9, curRow.Index].Value.ToString() != "")
                            {
                                txtBarCode.Text = dataGridView1[9, curRow.Index].Value.ToString();
                            }

                            txtColour.Text = dataGridView1[11, curRow.Index].Value.ToString();

                            txtTrnasBaleNo.Text = dataGridView1[23, curRow.Index].Value.ToString();
                            txtItemRemarks.Text = dataGridView1[24, curRow.Index].Value.ToString();                         
                            txtPcs.Text = dataGridView1[28, curRow.Index].Value.ToString();
                            txtMeterQty.Text = dataGridView1[29, curRow.Index].Value.ToString();
                            string strPCSMtrs = dataGridView1[31, curRow.Index].Value.ToString();

                            // Any code other than "P" shows as MTRS.
                            if (strPCSMtrs == "P")
                            {
                                cmbPCSMtrs.Text = "PCS";
                            }
                            else
                            {
                                cmbPCSMtrs.Text = "MTRS";
                            }
                            txtRate.Text = dataGridView1[34, curRow.Index].Value.ToString();

                            // The quantities are appended to LogMessage, so they travel with any
                            // later error text built from it.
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

        #region " Delete record and Chellan((From GridView & + From challan) "
        

        /// <summary>
        /// Answers a row-delete request. Yes lets the delete go ahead and, once the row is gone,
        /// recalculates the grid when blnGridChanged is set. No cancels it and makes the row
        /// visible again.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {

                switch (MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:                          

                        // BeginInvoke defers the recalculation until the delete event has returned
                        // and the grid has removed the row, so the totals leave it out.
                        this.BeginInvoke((MethodInvoker)delegate
                        {
                            if (blnGridChanged)
                            {
                                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                            }
                        });
                        break;
                    case DialogResult.No:
                        // Cancelling keeps the row in the grid.
                        e.Cancel = true;
                        if (e.Cancel)
                        {
                            e.Row.Visible = true;
                        }
                        break;
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        /// <summary>
        ///This function is used Fill Serial No.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                // Gives each item row its grid index as serial number; column 10 values "I", "X",
                // "I" give serials 0 and 2 and leave the middle row's column 0 unchanged.
                long ln = dataGridView1.Rows.Count;
                for (int i = 0; i < ln; i++)
                {
                    // A row with an empty column 10 throws here and stops renumbering for the rows
                    // after it.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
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
            try
            {
                // Moves input focus to the item picker.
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
        /// Splits strPerc into five comma-separated fields (type, serial number, charge, account id
        /// and sign) and writes them into row intRow.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string str = "";
                str = strPerc;
                // Each step cuts off the field before the next comma and keeps the rest;
                // "B,3,12.5,101,+" gives type "B", serial 3, charge "12.5", account "101" and sign
                // "+".
                string strType = str.Substring(0, str.IndexOf(','));

                str = str.Substring(str.IndexOf(',') + 1, str.Length - strType.Length - 1);
                string strSrNo = str.Substring(0, str.IndexOf(','));

                str = str.Substring(str.IndexOf(',') + 1, str.Length - strSrNo.Length - 1);

                // The serial number must parse as a number, and fewer than five fields make
                // IndexOf return -1 so Substring throws; both cases end in the catch block.
                double id = Convert.ToDouble(strSrNo);
                string strCharges = str.Substring(0, str.IndexOf(','));

                str = str.Substring(str.IndexOf(',') + 1, str.Length - strCharges.Length - 1);
                string strAccId = str.Substring(0, str.IndexOf(','));

                str = str.Substring(str.IndexOf(',') + 1, str.Length - strAccId.Length - 1);
                // Whatever follows the fourth comma, including any further commas, becomes the
                // sign field.
                string plusMinus = str;

                dataGridView1[31, intRow].Value = strType; // CostAddOn Type Peice/Box/Bale/Cartoons
                dataGridView1[5, intRow].Value = id.ToString();
                dataGridView1[34, intRow].Value = strCharges;
                dataGridView1[2, intRow].Value = strAccId;
                // "#" means no sign, so the charge is stored as it is; any other sign is appended,
                // so the example stores "12.5+" in column 34.
                if (plusMinus == "#")
                {
                    dataGridView1[34, intRow].Value = strCharges;
                }
                else
                {
                    dataGridView1[34, intRow].Value = strCharges + plusMinus;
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
    }
}
