/*
 * Validates and adds item lines to a purchase bill grid, loads delivery notes or a saved bill into
 * the form, resets it, and saves the bill with its duplicate checks and optional print. Lines go
 * in through btnAdd_Click and AddItem, after which Clear_GridTextBoxes empties the entry fields.
 * On save, Set_DataObject turns the grid into ObjInvoice before ObjPurchaseDL.Save writes it.
 * SaveFlag ("New" or "Edit") picks the insert or update path, GvId goes to every duplicate check,
 * and ObjInvoice is shared by loading, clearing and saving. Every method catches its own
 * exceptions, shows them and writes them to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Account.Defination;
using ABM6_Account.DataLayer;
using ABM6_Challan;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using LorraTor;
using IxveRix.Defination;
using IxveRix.DataLayer;
using ABM6_Reference.DataLayer;
using ABM6_Reports;
using Weldano;
using ObbeNix;
using ClassLibrary1;

namespace ABM_6.Forms.GPurchase
{
    public partial class frmGPurchaseVALRALINNew : Form
    {
        /// <summary>
        /// Validates the entry fields, refuses a repeated case and cut number for the same item,
        /// then adds or updates the grid row and clears the entry fields.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // The required fields are checked in order: item, case number, cut number, then
                // quantity. The first empty one shows a warning, takes focus and ends the add, so
                // no row reaches the grid until all four are filled.
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.alstItem.Focus();
                    return;
                }

                if (txtRollNo.Text == "")
                {
                    MessageBox.Show("Please Enter CaseNo", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtRollNo.Focus();
                    return;
                }

                if (txtCategory.Text == "")
                {
                    MessageBox.Show("Please Enter Cut No", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtCategory.Focus();
                    return;
                }

                // A quantity of exactly "0" is refused, but text such as "0.0" or "00" passes this
                // check.
                if (txtMeterQty.Text.ToString() == "" || txtMeterQty.Text.ToString() == "0")
                {
                    MessageBox.Show("Please enter Qty", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtMeterQty.Focus();
                    return;
                }

                // message stays empty unless a duplicate is found in the grid or in the stored
                // records; only the value "T" blocks the add.
                String message = "";
                //Duplication Check
                Int32 i1 = dataGridView1.Rows.Count;
                AmisysItem oGroupItem = (AmisysItem)cmbGroup.SelectedItem;
                // A null value in column 10, 8, 4 or 6 of a scanned row makes ToString throw, and
                // the catch at the end of this method shows and logs it.
                for (int i = 0; i < i1; i++)
                {
                    // Only rows marked "I" in column 10 are item rows; other rows (such as totals)
                    // are skipped by the duplicate check.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        // While editing, the row being edited is skipped so it is not counted as a
                        // duplicate of itself.
                        if (Flag == "E" && i == IntRow)
                            continue;
                        // A row is a duplicate only when case number (column 8), item id (column
                        // 4) and cut number (column 6) all match the entry being added.
                        if (dataGridView1[8, i].Value.ToString() == txtRollNo.Text)
                            if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())
                                if (dataGridView1[6, i].Value.ToString() == txtCategory.Text.ToString())
                                {
                                    message = "T";
                                    // The first match is enough to refuse the entry, so the scan
                                    // stops there.
                                    break;
                                }
                    }
                }

                bool IsDuplicate;
                // The grid check covers unsaved rows only; this call also checks stored records
                // for the same case, item, cut number and godown, passing GvId.
                IsDuplicate = ObjPurchaseDL.IsDuplicateCaseNo_VALRALIN(txtRollNo.Text.ToString(), Convert.ToInt64(alstItem.SelId), txtCategory.Text.ToString(), cmbGodwon.Text.ToString(), this.GvId);

                if (IsDuplicate)
                {
                    message = "T";
                }

                // Either source, the grid or the stored records, sets message to "T", and the item
                // is refused.
                if (message.ToString() == "T")
                {
                    MessageBox.Show("Case No Alredy Exits.You Can Not Add This Item.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtRollNo.Focus();
                    return;
                }

                Int64 ItemSelId;
                // End Of Duplication Check

                if ((SaveFlag == "New"))
                {
                    // For a new bill AddItem receives 0, and the entry fields are cleared only
                    // after the row has been written.
                    AddItem(0);
                    Clear_GridTextBoxes();
                }
                else if (SaveFlag == "Edit")
                {
                    // In Edit mode txtid holds the bill id that Fill_ControlsWithData filled from
                    // Id__IM_Id, and the form field ItemId takes that value for AddItem. An empty
                    // txtid makes Convert.ToInt64 throw, which is caught below.
                    ItemId = Convert.ToInt64(txtid.Text);
                    ItemSelId = alstItem.SelId;
                    AddItem((ItemId));
                    Clear_GridTextBoxes();
                }

                // If SaveFlag is neither "New" nor "Edit", the checks still run, but no row is
                // added and the entry fields keep their text.
                cmbGroup.Focus();
            }
            catch (Exception Ex)
            {
                // Every catch in this file builds the same text, "Err ~ form ~ method() : message
                // Source : source", shows it and writes it to the exception log. The method then
                // ends without rethrowing, so the caller carries on.
                LogMessage = "Err ~ " + this.Name + " ~  " + (MethodBase.GetCurrentMethod().Name) + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the line-entry fields after each add; the discount field goes back to the value
        /// of Discount instead of being emptied.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                txtMeterQty.Text = "";
                // Emptying the item picker means the next add fails its first check until an item
                // is chosen again.
                alstItem.Clear();
                txtRate.Text = "";
                // The HSN picker is reset through both its id and its text, and the three GST
                // percent fields are emptied for the next line.
                txtRollNo.Text = ""; txtBox.Text = ""; txtCategory.Text = ""; txtDiscper.Text = Discount.ToString(); txtcgstper.Text = ""; txtsgstper.Text = ""; txtIgstPer.Text = ""; alstHSNCode.SelId = 0; alstHSNCode.SelText = "";
                // Units are read again from the store after every add, so the unit choice always
                // falls back to the first unit.
                Fill_ComboUnit();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + (MethodBase.GetCurrentMethod().Name) + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads the unit list and selects the first unit; if no units exist the combo is left
        /// empty.
        /// </summary>
        public void Fill_ComboUnit()
        {
            try
            {
                List<ABM6_Item.UnitMaster> lstUnit = new List<ABM6_Item.UnitMaster>();
                // The list from ReadAll replaces the empty list created on the line before.
                lstUnit = Program.ObjUnitMasterDL.ReadAll();
                cmbUnit.Items.Clear();

                // The count check protects the Items[0] access below, which would throw on an
                // empty list.
                if (lstUnit.Count > 0)
                {
                    for (int i = 0; i < lstUnit.Count; i++)
                    {
                        // Each entry is built from the unit's name and its UnitID__UM_Id, so the
                        // combo shows the name and keeps the id with it.
                        cmbUnit.Items.Add(new AmisysItem((lstUnit[i].Unit__UM_Unit.ToString()), (lstUnit[i].UnitID__UM_Id)));
                    }
                    cmbUnit.Text = cmbUnit.Items[0].ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + (MethodBase.GetCurrentMethod().Name) + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies the item lines of each loaded delivery note into the grid, looking up each item's
        /// group for columns 2 and 3.
        /// </summary>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            try
            {
                int ItemId;
                int GroupId;
                // Both objects are replaced for every row by the reads inside the loop.
                ABM6_Item.ItemGroup objGroup = new ABM6_Item.ItemGroup();
                ABM6_Item.Item objItem = new ABM6_Item.Item();

                Int32 j1 = ObjlstChallanTran.Count;
                // The grid is rebuilt once; RowNo counts the rows across all delivery notes, so
                // each note's rows follow those of the one before.
                AddColumns();
                int RowNo = 0;
                for (int j = 0; j < j1; j++)
                {
                    // Each note is cast to baseChallan to reach its ItemDetail. A note that is not
                    // a baseChallan gives null here, the access throws, and the catch below
                    // handles it.
                    for (int i = 0; i < (ObjlstChallanTran[j] as baseChallan).ItemDetail.Count; i++)
                    {
                        RowNo++;
                        // One row is inserted at index RowNo, starting from 1, so the lines of all
                        // notes follow one another. For example, two notes with 2 and 3 lines fill
                        // rows 1 to 5, numbered 1 to 5 in column 0.
                        dataGridView1.Rows.Insert(RowNo, 1);
                        dataGridView1[0, RowNo].Value = RowNo;
                        // The item id goes through a string into an int, reads the item to find
                        // its group number, and the group record then supplies the name shown in
                        // column 3.
                        ItemId = Convert.ToInt32((ObjlstChallanTran[j] as baseChallan).ItemDetail[i].ItemId__IT_ItemId.ToString());
                        objItem = Program.ObjItemDL.ReadItem(ItemId);
                        GroupId = Convert.ToInt32((objItem as ABM6_Item.baseItem).GroupNo__IM_GrpNo.ToString());
                        objGroup = Program.ObjItemDL.ReadGrpItem(GroupId);
                        // Column 1 is set to "1" for every row copied from a delivery note.
                        dataGridView1[1, RowNo].Value = "1";
                        dataGridView1[2, RowNo].Value = GroupId;
                        dataGridView1[3, RowNo].Value = (objGroup as ABM6_Item.baseItem).Name__IM_ItemName;
                        dataGridView1[4, RowNo].Value = (ObjlstChallanTran[j] as baseChallan).ItemDetail[i].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, RowNo].Value = (ObjlstChallanTran[j] as baseChallan).ItemDetail[i].ItemName.ToString();
                        // The "I" marker makes these rows item rows, so btnAdd_Click's duplicate
                        // scan also checks them.
                        dataGridView1[10, RowNo].Value = "I";
                        dataGridView1[6, RowNo].Value = (ObjlstChallanTran[j] as baseChallan).ItemDetail[i].Desc1__IT_Desc1;
                        dataGridView1[7, RowNo].Value = (ObjlstChallanTran[j] as baseChallan).ItemDetail[i].Desc2__IT_Desc2;
                        // Stock quantity, invoice quantity, pieces and metres are stored as
                        // doubles in columns 32, 33, 28 and 29, while rate and subtotal in columns
                        // 34 and 35 stay as strings.
                        dataGridView1[32, RowNo].Value = Convert.ToDouble((ObjlstChallanTran[j] as baseChallan).ItemDetail[i].StockQty__IT_StockQty.ToString());
                        dataGridView1[33, RowNo].Value = Convert.ToDouble((ObjlstChallanTran[j] as baseChallan).ItemDetail[i].InvQty__IT_InvQty.ToString());
                        dataGridView1[28, RowNo].Value = Convert.ToDouble((ObjlstChallanTran[j] as baseChallan).ItemDetail[i].Pcs__IT_Pcs.ToString());
                        dataGridView1[29, RowNo].Value = Convert.ToDouble((ObjlstChallanTran[j] as baseChallan).ItemDetail[i].Mtrs__IT_Mtrs.ToString());
                        dataGridView1[34, RowNo].Value = (ObjlstChallanTran[j] as baseChallan).ItemDetail[i].Rate__IT_Rate.ToString();
                        dataGridView1[35, RowNo].Value = (ObjlstChallanTran[j] as baseChallan).ItemDetail[i].SubTotal__IT_SubTotal.ToString();
                    }
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + (MethodBase.GetCurrentMethod().Name) + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads a saved bill by id into the header fields and grid, then recalculates GST and
        /// totals from the grid.
        /// </summary>
        public void Fill_ControlsWithData(Int64 Id)
        {
            try
            {
                // The bill read here becomes the form's ObjInvoice, and every field below is taken
                // from it through a cast to BaseInvoice.
                ObjInvoice = ObjPurchaseDL.Read_Invoice(Id);

                txtid.Text = Convert.ToInt64((ObjInvoice as BaseInvoice).Id__IM_Id).ToString();
                // The customer id passes through a string into int.Parse, so a value outside the
                // int range throws and is caught below.
                alstcustomerNew.SelId = int.Parse((ObjInvoice as BaseInvoice).CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = (ObjInvoice as BaseInvoice).CustName.ToString();
                dtpDate.Value = (ObjInvoice as BaseInvoice).Date__IM_Date;
                // A bill that carries delivery-note ids sets EditDirectFlag to "T".
                if ((ObjInvoice as BaseInvoice).ChallanId__IM_ChallanIds != null && (ObjInvoice as BaseInvoice).ChallanId__IM_ChallanIds.ToString() != "")
                {
                    // EditDirectFlag is only ever set to "T" here and is not reset in this method,
                    // so a bill without delivery-note ids leaves it with its earlier value.
                    EditDirectFlag = "T";
                }

                cmbtaxtype.SelectedValue = (ObjInvoice as BaseInvoice).TaxTypeId__IM_TaxTypeId;
                cmbInvType.SelectedValue = (ObjInvoice as BaseInvoice).InvoiceTypeId__IM_InvoiceTypeId;
                cmbSales.SelectedValue = (ObjInvoice as BaseInvoice).SalesAccId__IM_SalesAccId;

                // Any stored value other than "Cash" is shown as a credit purchase.
                if ((ObjInvoice as BaseInvoice).CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Purchase";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Purchase";
                }
                // strChallanId keeps the stored delivery-note id text as it is, which may be null
                // or empty.
                this.strChallanId = (ObjInvoice as BaseInvoice).ChallanId__IM_ChallanIds;
                txtPrefix.Text = (ObjInvoice as BaseInvoice).Prefix__IM_Prefix.ToString();
                txtInvNo.Text = (ObjInvoice as BaseInvoice).InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = (ObjInvoice as BaseInvoice).InvoiceNumber__IM_InvoiceNo.ToString();
                txtChallanNo.Text = (ObjInvoice as BaseInvoice).ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = (ObjInvoice as BaseInvoice).LRNo__IM_LRNo.ToString();
                txtOrderNo.Text = (ObjInvoice as BaseInvoice).OrderNo__IM_OrderNo.ToString();
                txtBaleNo.Text = (ObjInvoice as BaseInvoice).BaleNo__IM_BaleNo.ToString();
                txtNoOfBales.Text = (ObjInvoice as BaseInvoice).NoOFBale__IM_NoOfBale.ToString();
                txtPurchaseInvNo.Text = (ObjInvoice as BaseInvoice).CustRefNo__IM_CustRefNo;
                dtpChallanDate.Value = (ObjInvoice as BaseInvoice).ChallanDate__IM_ChallanDate;
                alstAgent.SelId = (ObjInvoice as BaseInvoice).AgentId__IM_AgentId;
                alstAgent.SelText = (ObjInvoice as BaseInvoice).AgentName.ToString();

                txtSuffix.Text = (ObjInvoice as BaseInvoice).Suffix__IM_Suffix.ToString();
                alstHaste.SelId = (ObjInvoice as BaseInvoice).HasteId__IM_HasteId;
                alstHaste.SelText = (ObjInvoice as BaseInvoice).HasteName;
                txtTransport.Text = (ObjInvoice as BaseInvoice).TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = (ObjInvoice as BaseInvoice).DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = (ObjInvoice as BaseInvoice).Remarks1__IM_Remarks1;
                txtTranRemarks.Text = (ObjInvoice as BaseInvoice).Remarks2__IM_Remarks2;
                // The registration type comes from the third remarks field, and this combo's text
                // is passed to the GST calculation further down.
                cmbRegisterd.Text = (ObjInvoice as BaseInvoice).Remarks3__IM_Remarks3;
                if ((ObjInvoice as BaseInvoice).ReverseCharge__IM_ReverseCharge == "T")
                {
                    chkReverseCharge.Checked = true;
                }
                else
                {
                    chkReverseCharge.Checked = false;
                }

                // Payment days and the two commission percentages are shown as the text of their
                // stored numbers.
                txtpymtdays.Text = (ObjInvoice as BaseInvoice).PymtDays__IM_PymtDays.ToString();
                txtAgentComPer.Text = (ObjInvoice as BaseInvoice).AgentCommPer__IM_AgentCommPer.ToString();
                txtNetPer.Text = (ObjInvoice as BaseInvoice).CommPer__IM_CommPer.ToString();
                

                if ((ObjInvoice as BaseInvoice).ReverseCharge__IM_ReverseCharge == "T")
                {
                    chkReverseCharge.Checked = true;
                }
                else
                {
                    chkReverseCharge.Checked = false;
                }
                // Order matters: the grid and charges are filled before the GST calculation, and
                // the total is read afterwards from column 55 of the last grid row.
                Fillgv(Id, ObjInvoice);
                FillSetChargesAndTotal();
                // The grid is passed by reference with the registration type and the
                // reverse-charge state, so the calculation can write its results back into the
                // grid's cells.
                AmiGridView.PurchaseGridCalculate_GST(ref this.dataGridView1, this.cmbRegisterd.Text, this.chkReverseCharge.Checked, "");
                // The grid is marked as changed once the loaded bill has been recalculated.
                blnGridChanged = true;
                // The received-amount fields are shown only when something has already been
                // received against the bill.
                if ((ObjInvoice as BaseInvoice).ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = (ObjInvoice as BaseInvoice).ReceivedAmount.ToString();
                }
                // If the grid has no rows, the index Rows.Count - 1 is -1 and the read throws,
                // which the catch below handles.
                txtTotal.Text = dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + (MethodBase.GetCurrentMethod().Name) + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the whole form for a new bill and rebuilds the fixed option lists, selecting the
        /// first entry of each.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                // The generic control reset runs first. A fresh Purchase object then replaces
                // ObjInvoice, so the next save starts from an empty bill instead of the one last
                // loaded.
                AmiTheme.ClearFormControls(this);
                ObjInvoice = new ABM6_Invoice.Defination.Purchase();
                alstcustomerNew.Clear();
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                this.alstHaste.Clear();
                txtChallanNo.Text = "";
                txtBaleNo.Text = "";
                txtBaleNo.Text = "";
                txtRemarks.Text = "";
                txtTransport.Text = "";
                txtNoOfBales.Text = "";
                // The tax-type list is rebuilt as part of every reset.
                Fill_CmbTaxType1();

                txtNoOfBales.Text = "";

                // Each fixed list is emptied before its entries are added, so repeated resets do
                // not duplicate them. Credit Purchase comes first and is therefore the default.
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Purchase");
                cmbCashCredit.Items.Add("Cash Purchase");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                txtPurchaseInvNo.Text = "";


                // Number of bales defaults to 1 for a new bill.
                txtNoOfBales.Text = "1";
                txtCity.Text = "";
                // The godown defaults to "Shop", and this combo's text is passed to the
                // stored-record duplicate check when a line is added.
                cmbGodwon.Items.Clear();
                cmbGodwon.Items.Add("Shop");
                cmbGodwon.Items.Add("Godown");
                cmbGodwon.Text = cmbGodwon.Items[0].ToString();
                // Registration type defaults to "Registered", the first entry.
                cmbRegisterd.Items.Clear();
                cmbRegisterd.Items.Add("Registered");
                cmbRegisterd.Items.Add("UnRegistered");
                cmbRegisterd.Items.Add("Composition");
                cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();

                // The line-entry fields are reset last, which also reloads the unit list.
                Clear_GridTextBoxes();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + (MethodBase.GetCurrentMethod().Name) + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Validates the header, checks for duplicate bill numbers and supplier invoice numbers,
        /// saves or updates, then offers to print.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The start log records the SaveFlag, so the log shows whether this attempt is an
                // insert or an update.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + (MethodBase.GetCurrentMethod().Name) + "() ~   Start.  SaveFlag : " + SaveFlag);

                // Id stays 0 when SaveFlag is neither "New" nor "Edit", so the grid-rebuild step
                // further down is skipped.
                Int64 Id = 0;
                string message = "T";

                if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.alstcustomerNew.Focus();
                    return;
                }
                string result = "";
                // Each date is checked against the licence only when its picker is visible and
                // enabled.
                if (dtpDate.Visible && dtpDate.Enabled)
                {
                    // Validate_Date_License returns false and puts the reason into result, which
                    // becomes the warning text.
                    if (!MyString.Validate_Date_License(dtpDate.Value, ref result))
                    {
                        MessageBox.Show(result, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dtpDate.Focus();
                        return;
                    }
                }

                // result is emptied before each date check so that an earlier message is not
                // carried over.
                result = "";
                if (dtpOrderDate.Visible && dtpOrderDate.Enabled)
                {
                    if (!MyString.Validate_Date_License(dtpOrderDate.Value, ref result))
                    {
                        MessageBox.Show(result, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dtpOrderDate.Focus();
                        return;
                    }
                }

                result = "";
                if (dtpLrDate.Visible && dtpLrDate.Enabled)
                {
                    if (!MyString.Validate_Date_License(dtpLrDate.Value, ref result))
                    {
                        MessageBox.Show(result, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dtpLrDate.Focus();
                        return;
                    }
                }



                List<ABM6_Invoice.Defination.Invoice> ObjlstInvoice = new List<ABM6_Invoice.Defination.Invoice>();

                // int.Parse throws on an empty or non-numeric bill number; the catch below then
                // shows and logs the error.
                int InvoiceNo = int.Parse(txtInvNo.Text.ToString());
                // The bill number is checked for the same prefix and suffix, with GvId passed
                // along. A clash stops the save before anything is built or written.
                bool IsDuplicate = ObjPurchaseDL.IsDuplicate_InvoiceNo(txtPrefix.Text, txtSuffix.Text, int.Parse(txtInvNo.Text.ToString()), this.GvId);
                if (IsDuplicate == true)
                {
                    MessageBox.Show("Record No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }
                if(txtPurchaseInvNo.Text=="")
                {
                    MessageBox.Show("Please Enter PurchaseInvoice Number", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    return;
                }
                // Int64.Parse throws when no tax type is selected, because SelectedValue is then
                // null; the catch below shows and logs it.
                Int64 TaxTypeId = Int64.Parse(cmbtaxtype.SelectedValue.ToString());
                // The supplier's invoice number must be unique per customer, prefix and tax type.
                IsDuplicate = ObjPurchaseDL.IsDuplicate_Record(alstcustomerNew.SelId, txtPurchaseInvNo.Text, txtPrefix.Text.ToString(), this.GvId, TaxTypeId);
                if (IsDuplicate == true)
                {
                    MessageBox.Show("Purchase Inv No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    return;
                }
                // Set_DataObject builds the item details from the grid, so the empty-bill check
                // must come after it.
                Set_DataObject();
                if (this.ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.cmbGroup.Focus();
                    return;
                }

                // The bill amount may not be less than the amount already received.
                if ((this.ObjInvoice as BaseInvoice).BillAmt__IM_BillAmt < (this.ObjInvoice as BaseInvoice).ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + System.Environment.NewLine + " Received Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (SaveFlag == "New")
                {
                    if (alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.alstcustomerNew.Focus();
                        return;
                    }
                    (this.ObjInvoice as AmiData).SaveFlag = "New";
                    (this.ObjInvoice as AmiData).WhereCondition = "";

                    // An insert is requested with an empty WhereCondition; the value Save returns
                    // decides the path below.
                    Id = ObjPurchaseDL.Save(this.ObjInvoice as BaseInvoice);

                    // A return value of 9 from Save is treated as a bill-number clash.
                    if (Id == 9)
                    {
                        result = "Bill No " + InvoiceNo + "   Already Exists " + System.Environment.NewLine;
                        result = result + " Do you want to incerement bill no from " + InvoiceNo + " to " + (InvoiceNo + 1) + " ???";


                        // On Yes the bill number is raised by one and the save starts again; each
                        // further clash asks again.
                        switch (MessageBox.Show(result, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case DialogResult.No:
                                this.txtInvNo.Focus();
                                return;
                            case DialogResult.Yes:
                                // For example, if bill 25 clashes and the user answers Yes, the
                                // text becomes 26 and btnSave_Click runs from the start, repeating
                                // every check. The outer call then returns at once, so its
                                // remaining steps do not run twice.
                                txtInvNo.Text = (InvoiceNo + 1).ToString();
                                btnSave_Click(sender, e);
                                return;
                        }
                    }


                    // Any other positive id counts as a successful insert, and the form is reset
                    // for the next bill.
                    if (Id > 0)
                    {
                        LogMessage = "Record Saved Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                    }
                    else
                    {
                        LogMessage = "Record Not Saved.";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        message = "F";
                    }
                }
                else if (SaveFlag == "Edit")
                {
                    if (alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.alstcustomerNew.Focus();
                        return;
                    }
                    // The form field ItemId takes the bill id of the record being updated.
                    ItemId = Convert.ToInt64((this.ObjInvoice as BaseInvoice).Id__IM_Id.ToString());
                    (this.ObjInvoice as AmiData).SaveFlag = "Edit";
                    (this.ObjInvoice as AmiData).WhereCondition = "IM_Id=" + (this.ObjInvoice as BaseInvoice).Id__IM_Id ;
                    // The WhereCondition "IM_Id=" plus the bill id identifies the row that Save
                    // should update.
                    Id = ObjPurchaseDL.Save(this.ObjInvoice as BaseInvoice);

                    // In Edit mode a bill-number clash is only reported. No increment is offered,
                    // unlike the new-bill path.
                    if (Id == 9)
                    {
                        result = "Bill No " + InvoiceNo + "   Already Exists " + System.Environment.NewLine;
                        MessageBox.Show(result);
                        this.txtInvNo.Focus();
                        return;
                    }

                    // An update counts as successful only when Save returns more than 1.
                    if (Id > 1)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                        // After a successful update the form is cleared and closed.
                        this.Close();
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        message = "F";
                    }
                }
                // When the form was opened directly it closes after the save attempt, whatever the
                // result.
                if (DirectFlag == "T")
                {
                    // Close does not end this method, so the grid rebuild, Get_InvNo and the print
                    // question below still run.
                    this.Close();
                }

                // The changed flag is cleared after every save attempt that gets this far, whether
                // it succeeded or not.
                blnGridChanged = false;
                // The grid columns are rebuilt only after a save that returned a positive id.
                if (Id > 0)
                {
                    // Rows are cleared before columns, and AddColumns then lays the grid out again
                    // for the next bill.
                    this.dataGridView1.Rows.Clear();
                    this.dataGridView1.Columns.Clear();
                    AddColumns();
                }
                // Get_InvNo runs after every save attempt that gets this far, including a failed
                // one.
                Get_InvNo();
                this.alstcustomerNew.Focus();
                long SavedInvNo = Id;
                string PrintConfirm = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseGInvoiceNew", "PrintFlag", "InvoiceD");
                message = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseGInvoiceNew", "PrintFlag", "F");
                // The print question appears only when the PrintFlag setting in the company INI is
                // not "F"; it defaults to "F".
                if (message != "F")
                {
                    switch (MessageBox.Show("Do You want to Print Invoice ", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            {
                                // Yes leaves the switch and goes on to printing, which uses the
                                // value Save returned.
                                break;
                            }
                        case DialogResult.No:
                            {
                                // On No the form closes if it was opened directly, and the method
                                // ends without printing.
                                if (DirectFlag == "T")
                                {
                                    this.Close();
                                }
                                this.alstcustomerNew.Focus();
                                return;
                            }
                    }
                    // Id is whatever ObjPurchaseDL.Save returned, passed on as text.
                    Print_Invoice1(Id.ToString());
                }
                else
                {
                    this.alstcustomerNew.Focus();
                }
                // message now holds the INI print flag, not the save result.
                if (message == "F")
                {
                    this.alstcustomerNew.Focus();
                }
                // The end log is written only when the method reaches this point without returning
                // early or throwing.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + (MethodBase.GetCurrentMethod().Name) + "() ~   End.");
            }
            catch (Exception Ex)
            {
                // A failure at any step shows and logs the error, leaving the form as that step
                // found it.
                LogMessage = "Err ~ " + this.Name + " ~  " + (MethodBase.GetCurrentMethod().Name) + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
