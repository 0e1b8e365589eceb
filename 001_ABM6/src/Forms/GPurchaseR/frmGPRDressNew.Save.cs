/*
 * Handles the line-item and save workflow of a purchase return form that keeps its items in a
 * DataGridView. SetAddItemNew checks the item entry fields, then writes them into a new or
 * existing grid row and recalculates GST across the grid. Clear_Controls and Clear_GridTextBoxes
 * reset the header and entry fields, with defaults read from the company INI file, and
 * Fill_ControlsWithData loads a stored invoice for editing. btnSave_Click validates the header,
 * rejects duplicate invoice numbers, builds the data object through Set_DataObject and saves it in
 * New or Edit mode. Shared form fields such as Flag, IntRow, SaveFlag, blnGridChanged and
 * ObjInvoice connect these steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using LorraTor;
using ABM6_Utilites;
using Weldano;
using ClassLibrary1;

namespace ABM_6.Forms.GPurchaseR
{
    public partial class frmGPRDressNew : Form
    {
        /// <summary>
        /// Adds or updates one grid row from the entry controls. When Flag is "N" it inserts a new
        /// row, and otherwise it overwrites the row at IntRow. Each check that fails returns early
        /// and leaves the grid unchanged. After the write it recalculates the grid, copies the last
        /// row's Pcs and NetAmt into txtP and txtTotal, and clears the entry fields for the next
        /// item.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                // A SelId of 0 means no item is chosen in the list control, so nothing can be
                // added.
                if (alstItem.SelId == 0)
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstItem.Focus();
                    return;
                }

                // The unit combo decides which quantity box is checked: MTRS (compared
                // case-insensitively) checks txtMtrs, and any other text checks txtPcs.
                if (cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                {
                    if (((txtMtrs.Text == "")) || ((Convert.ToDouble(txtMtrs.Text.ToString()) <= 0)))
                    {
                        DialogResult dr = MessageBox.Show("Do You want to allow Zero Value In Mtrs ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dr != DialogResult.No)
                        {
                        }
                        else
                        {
                            txtMtrs.Focus();
                            return;
                        }
                    }
                }
                else
                {
                    if (((txtPcs.Text == "")) || ((Convert.ToDouble(txtPcs.Text.ToString()) <= 0)))
                    {
                        DialogResult dr = MessageBox.Show("Do You want to allow Zero Value In PCS ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dr != DialogResult.No) { }
                        else
                        {
                            txtPcs.Focus();
                            return;
                        }
                    }
                }
                // The rate gets the same rule as the quantity: an empty or non-positive rate is
                // allowed only if the user answers Yes.
                if (((txtRate.Text == "")) || ((Convert.ToDouble(txtRate.Text.ToString()) <= 0)))
                {
                    DialogResult dr = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr != DialogResult.No) { }
                    else
                    {
                        txtRate.Focus();
                        return;
                    }
                }
                // The duplicate-item prompt is on unless the company INI sets DuplicateItemWarning
                // to a value other than "T"; the default is "T".
                string DupItemWarn = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseGInvoiceNew", "DuplicateItemWarning", "T");

                int intRowCount = 1;
                string Flag_AlreadyExist;
                Flag_AlreadyExist = "";
                int upto;
                upto = dataGridView1.Rows.Count;
                // Scans rows 0 through Count minus 35 for another row with status "I" and the same
                // item id. The row being edited (IntRow) is skipped, so re-saving an existing row
                // does not match itself. With fewer than 35 rows the loop body never runs and no
                // duplicate is found.
                for (int i = 0; i <= upto - 35; i++)
                {
                    // The code reads cells with Value.ToString() directly, so a null cell in these
                    // columns throws and ends up in the catch block.
                    if ((dataGridView1[ClsPur_DataGridConstant.Col_10_RecStatus, i].Value.ToString() == "I") && (i != IntRow))
                    {
                        if (dataGridView1[ClsPur_DataGridConstant.Col_4_ItemId, i].Value.ToString() == alstItem.SelId.ToString())
                        {
                            Flag_AlreadyExist = "T";
                        }
                    }
                }
                // The duplicate question is asked only when the INI setting is "T" and the scan
                // found a match.
                if (DupItemWarn.ToString() == "T")
                {
                    if (Flag_AlreadyExist.ToString() == "T")
                    {
                        DialogResult dr = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dr != DialogResult.No) { }
                        else
                        {
                            alstItem.Focus();
                            return;
                        }
                    }
                }
                // blnGridChanged stays false while the row is written and the grid recalculated,
                // and it is set back to true afterwards. Any code that reads it sees false during
                // this span.
                blnGridChanged = false;
                // In new-row mode the insert position is one more than the number of rows already
                // marked "I". For example, with three "I" rows intRowCount becomes 4, and one row
                // is inserted at index 4.
                if (Flag == "N")
                {
                    for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                    {
                        if (dataGridView1[ClsPur_DataGridConstant.Col_10_RecStatus, i].Value.ToString() == "I")
                        {
                            intRowCount += 1;
                        }
                    }
                    dataGridView1.Rows.Insert(intRowCount, 1);
                }
                else
                {
                    // In edit mode the row chosen earlier through IntRow is reused, and its cells
                    // are overwritten in place.
                    intRowCount = IntRow;
                }
                // The serial number cell is set to the row index itself, so the new row in the
                // example above shows 4.
                dataGridView1[ClsPur_DataGridConstant.Col_0_SNo, intRowCount].Value = intRowCount;
                dataGridView1[ClsPur_DataGridConstant.Col_1_Id_Pk, intRowCount].Value = 0;
                dataGridView1[ClsPur_DataGridConstant.Col_2_ItemGroupId, intRowCount].Value = alstItem.SelGroupId.ToString();
                dataGridView1[ClsPur_DataGridConstant.Col_3_ItemGroup, intRowCount].Value = alstItem.SelGroup.ToString();
                dataGridView1[ClsPur_DataGridConstant.Col_4_ItemId, intRowCount].Value = alstItem.SelId;
                dataGridView1[ClsPur_DataGridConstant.Col_5_Item, intRowCount].Value = alstItem.SelText;
                dataGridView1[ClsPur_DataGridConstant.Col_7_Design, intRowCount].Value = txtDesign.Text;
                dataGridView1[ClsPur_DataGridConstant.Col_21_Remarks, intRowCount].Value = txtItemRemarks.Text;
                dataGridView1[ClsPur_DataGridConstant.Col_23_BaleNo, intRowCount].Value = txtTrnasBaleNo.Text;
                dataGridView1[ClsPur_DataGridConstant.Col_24_GoDown, intRowCount].Value = cmbGoDown.Text;
                dataGridView1[ClsPur_DataGridConstant.Col_10_RecStatus, intRowCount].Value = "I";
                dataGridView1[ClsPur_DataGridConstant.Col_28_Pcs, intRowCount].Value = txtPcs.Text.ToString();
                dataGridView1[ClsPur_DataGridConstant.Col_29_Mtr, intRowCount].Value = txtMtrs.Text.ToString();

                // This is an exact, case-sensitive comparison: only the text "PCS" stores "P", and
                // any other unit text stores "M".
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[ClsPur_DataGridConstant.Col_31_PMChk, intRowCount].Value = "P";
                }
                else
                {
                    dataGridView1[ClsPur_DataGridConstant.Col_31_PMChk, intRowCount].Value = "M";
                }
                dataGridView1[ClsPur_DataGridConstant.Col_33_AccQty, intRowCount].Value = txtPcs.Text.ToString();
                dataGridView1[ClsPur_DataGridConstant.Col_34_Rate, intRowCount].Value = txtRate.Text;
                dataGridView1[ClsPur_DataGridConstant.Col_35_Amt, intRowCount].Value = txtTotal1.Text.ToString();
                dataGridView1[ClsPur_DataGridConstant.Col_11_HSNCode, intRowCount].Value = alstHSNCode.SelText;
                dataGridView1[ClsPur_DataGridConstant.Col_12_HSNCodeId, intRowCount].Value = alstHSNCode.SelId;

                string stDiscPer;
                // The discount text is stored twice: as typed in Col_40, and with "%" and "="
                // removed and trimmed in Col_41 for calculation. For example, "=10 %" becomes
                // "10".
                stDiscPer = txtDiscper.Text.ToString();
                dataGridView1[ClsPur_DataGridConstant.Col_40_DiscPer, intRowCount].Value = stDiscPer.ToString();
                stDiscPer = stDiscPer.Replace("%", string.Empty);
                stDiscPer = stDiscPer.Replace("=", string.Empty);
                dataGridView1[ClsPur_DataGridConstant.Col_41_DiscPerCal, intRowCount].Value = stDiscPer.Trim();
                dataGridView1[ClsPur_DataGridConstant.Col_42_DiscAmt, intRowCount].Value = txtDiscAmt.Text.ToString();
                dataGridView1[ClsPur_DataGridConstant.Col_45_TaxableAmt, intRowCount].Value = txtTaxableAmt.Text.ToString();
                dataGridView1[ClsPur_DataGridConstant.Col_46_CGSTPer, intRowCount].Value = txtcgstper.Text.ToString();
                dataGridView1[ClsPur_DataGridConstant.Col_47_CGSTAmt, intRowCount].Value = txtcgstAmt.Text.ToString();
                dataGridView1[ClsPur_DataGridConstant.Col_48_SGSTPer, intRowCount].Value = txtsgstper.Text.ToString();
                dataGridView1[ClsPur_DataGridConstant.Col_49_SGSTAmt, intRowCount].Value = txtsgstAmt.Text.ToString();
                dataGridView1[ClsPur_DataGridConstant.Col_50_IGSTPer, intRowCount].Value = txtIgstPer.Text.ToString();
                dataGridView1[ClsPur_DataGridConstant.Col_51_IGSTAmt, intRowCount].Value = txtigstAmt.Text.ToString();
                dataGridView1[ClsPur_DataGridConstant.Col_52_TaxAmt, intRowCount].Value = txtTotalGST.Text.ToString();
                dataGridView1[ClsPur_DataGridConstant.Col_55_NetAmt, intRowCount].Value = txtNetAmt.Text.ToString();
                dataGridView1[ClsPur_DataGridConstant.Col_56_Trators_Gst, intRowCount].Value = true;

                // The current cell is moved to the written row before the grid-wide GST
                // recalculation runs.
                dataGridView1.CurrentCell = dataGridView1[0, intRowCount];
                // Recalculates the grid's tax columns. It uses the registration type and
                // reverse-charge state, so these header controls must already hold their final
                // values.
                AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");
                blnGridChanged = true;
                // Pcs and NetAmt are read from the last grid row after recalculation. That cell
                // must hold a non-null value, or ToString throws.
                txtP.Text = dataGridView1[ClsPur_DataGridConstant.Col_28_Pcs, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[ClsPur_DataGridConstant.Col_55_NetAmt, dataGridView1.Rows.Count - 1].Value.ToString();
                // Resets the form to new-row mode and restores the Add caption.
                // Clear_GridTextBoxes then sets IntRow back to -1.
                Flag = "N";
                btnAdd.Text = "&Add";
                Clear_GridTextBoxes();

            }
            catch (Exception ex)
            {
                // Every method here logs errors in the same way: it builds one message from the
                // form name, the method name, the exception message and its source, shows it to
                // the user and writes it to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs SetAddItemNew and then moves focus as set by the INI key AddItemFocus.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {

            try
            {
                SetAddItemNew();
                string txUp;
                // "Item" focuses the item list and "Barcode" leaves focus where it is. Any other
                // value, including the default "Group", focuses the group combo.
                txUp = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "AddItemFocus", "Group");
                if (txUp == "Item")
                {
                    alstItem.Focus();
                }
                else if (txUp == "Barcode")
                {

                }
                else
                {
                    cmbGroup.Focus();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Resets the item entry controls for the next row and rebuilds the unit combo. It also
        /// refreshes the unit and godown combos through Fill_ComboUnit and Fill_ComboGodown.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {

                // IntRow is set to -1 so that no grid row is marked as being edited after a clear.
                IntRow = -1;
                txtPcs.Text = "";
                alstItem.Clear();
                txtTrnasBaleNo.Text = "";
                txtRate.Text = "";
                txtItemRemarks.Text = "";
                txtDesign.Text = "";
                txtMtrs.Text = "";
                // The discount box starts with the form's Discount field rather than empty.
                // Clear_Controls sets Discount to 0 first, so after a full clear it shows "0".
                txtDiscper.Text = Discount.ToString();
                txtcgstper.Text = "";
                txtsgstper.Text = "";
                txtIgstPer.Text = "";
                alstHSNCode.SelId = 0;
                alstHSNCode.SelText = "";
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
                string Defualtval;
                // DefaultUnit "P" (the default) selects PCS at index 0. Any other value selects
                // MTRS at index 1.
                Defualtval = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseGInvoiceNew", "DefaultUnit", "P");
                if (Defualtval == "P")
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                }
                else
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
                }
                Fill_ComboUnit();
                Fill_ComboGodown();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Loads the stored invoice with the given Id into the header controls, then fills the grid
        /// and charges and recalculates GST. It sets cmbRegisterd and chkReverseCharge before the
        /// recalculation because that calculation reads both.
        /// </summary>
        public void Fill_ControlsWithData(Int64 Id)
        {
            try
            {
                // ObjInvoice is replaced here, so a later save in Edit mode works from this loaded
                // object.
                ObjInvoice = ObjPurchaseDL.Read_Invoice(Id);
                // The ids are parsed with int.Parse on their text, so a value outside int range
                // throws and is reported by the catch.
                alstcustomerNew.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = ObjInvoice.CustName.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;

                // EditDirectFlag becomes "T" only when the stored challan ids are non-null,
                // non-empty and not "0". Otherwise the field keeps whatever value it already had.
                if ((ObjInvoice.ChallanId__IM_ChallanIds != null) && (ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "") && (ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "0"))
                {
                    EditDirectFlag = "T";
                }
                // Voucher type defaults to "Purchase" and is replaced by the stored payment
                // remarks when those are non-empty.
                cmbVoucherType.Text = "Purchase";
                if ((ObjInvoice.PaymentRemarks__IM_PaymentRemarks != null) && (ObjInvoice.PaymentRemarks__IM_PaymentRemarks != ""))
                {
                    cmbVoucherType.Text = ObjInvoice.PaymentRemarks__IM_PaymentRemarks;
                }
                cmbtaxtype.SelectedValue = ObjInvoice.TaxTypeId__IM_TaxTypeId;
                cmbInvType.SelectedValue = ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId;
                cmbSales.SelectedValue = ObjInvoice.SalesAccId__IM_SalesAccId;
                // Only the stored value "Cash" maps to "Cash Purchase"; any other value shows
                // "Credit Purchase".
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Purchase";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Purchase";
                }
                // Only the commission flag 'Q' shows "Qty"; any other character shows "Rate".
                if (ObjInvoice.CommFlag__IM_CommFlag == 'Q')
                {
                    cmbComm.Text = "Qty";
                }
                else
                {
                    cmbComm.Text = "Rate";
                }
                strChallanId = ObjInvoice.ChallanId__IM_ChallanIds;



                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtSuffix1.Text = ObjInvoice.AddInStock__IM_AddInStock.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                txtOrderNo.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                txtNoOfBales.Text = ObjInvoice.NoOFBale__IM_NoOfBale.ToString();
                txtPurchaseInvNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo;
                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                // The LR and order dates are copied only when their numbers are non-empty, so a
                // blank number leaves the picker on its current date.
                if (txtLrNo.Text != "")
                {
                    dtpLrDate.Value = ObjInvoice.LRDate__IM_LRDate;
                }
                if (txtOrderNo.Text != "")
                {
                    dtpOrderDate.Value = ObjInvoice.OrderDate__IM_OrderDate;
                }
                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();
                alstHaste.SelId = ObjInvoice.HasteId__IM_HasteId;
                alstHaste.SelText = ObjInvoice.HasteName;
                alstTransport.SelId = int.Parse(ObjInvoice.TransportId__IM_TransportId.ToString());
                alstTransport.SelText = ObjInvoice.TransportName.ToString();
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                txtTranRemarks.Text = ObjInvoice.Remarks2__IM_Remarks2;
                cmbRegisterd.Text = ObjInvoice.Remarks3__IM_Remarks3;
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                txtAgentComPer.Text = ObjInvoice.AgentCommPer__IM_AgentCommPer.ToString();
                txtDocNo.Text = ObjInvoice.Note3__IM_Note3;
                txtRefNo.Text = ObjInvoice.OtherRef__IM_OtherRef;
                // Reverse charge is checked only when the stored value is exactly "T".
                if (ObjInvoice.ReverseCharge__IM_ReverseCharge == "T")
                {
                    chkReverseCharge.Checked = true;
                }
                else
                {
                    chkReverseCharge.Checked = false;
                }
                // blnGridChanged is lowered after Fillgv and raised again once the charges and the
                // GST recalculation are done.
                Fillgv(Id, ObjInvoice);
                blnGridChanged = false;
                FillSetChargesAndTotal();
                AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");
                blnGridChanged = true;
                // The header total is taken from the last grid row's NetAmt after recalculation,
                // as in SetAddItemNew.
                txtTotal.Text = dataGridView1[ClsPur_DataGridConstant.Col_55_NetAmt, dataGridView1.Rows.Count - 1].Value.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Resets the whole form for a new purchase return. It clears the controls, creates a fresh
        /// Purchase object and rebuilds the fixed combo lists with their first defaults. It also
        /// reads the numbering format and zeroes the customer-related fields before clearing the
        /// item entry controls.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                blnGridChanged = false;
                // AmiTheme.ClearFormControls runs first, and the explicit assignments below then
                // set the values this form needs after that generic clear.
                AmiTheme.ClearFormControls(this);
                ObjInvoice = new Purchase();
                alstcustomerNew.Clear();
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                alstHaste.Clear();
                txtChallanNo.Text = "";
                txtBaleNo.Text = "";
                txtBaleNo.Text = "";
                txtRemarks.Text = "";
                alstTransport.SelId = 0;
                alstTransport.SelText = "";
                txtTransport.Text = "";
                txtNoOfBales.Text = "";
                txtNoOfBales.Text = "";
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Purchase");
                cmbCashCredit.Items.Add("Cash Purchase");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                cmbRegisterd.Items.Clear();
                cmbRegisterd.Items.Add("Registered");
                cmbRegisterd.Items.Add("UnRegistered");
                cmbRegisterd.Items.Add("Composition");
                cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();
                txtSuffix.Text = "PR";
                txtNoOfBales.Text = "1";



                string strInvNoFormat;
                // If the NumberFormate setting contains M, Y or D in either case,
                // blnDateWiseNumber is raised. btnSave_Click then passes the invoice date's month
                // and day to the duplicate check instead of zeros. The default "00000" contains
                // none of these letters.
                strInvNoFormat = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseGInvoiceNew", "NumberFormate", "00000");
                if (((strInvNoFormat.Contains("M")) || (strInvNoFormat.Contains("m")) || (strInvNoFormat.Contains("Y")) || (strInvNoFormat.Contains("y")) || (strInvNoFormat.Contains("D")) || (strInvNoFormat.Contains("d"))))
                {
                    blnDateWiseNumber = true;
                }
                Fill_cmbVchType();
                Fill_ComboItemGrp();

                // The TCS percentage comes from the global settings, and the TCS combo defaults to
                // "No" (index 1).
                TcsPer = Program.oGlobal.TcsPer;
                cmbtcs.Items.Clear();
                cmbtcs.Items.Add("Yes");
                cmbtcs.Items.Add("No");
                cmbtcs.Text = cmbtcs.Items[1].ToString();
                lblCustomerTurnover.Text = "0";
                // These fields are zeroed before Clear_GridTextBoxes because that method copies
                // Discount into the discount box.
                Discount = 0;
                ClosingBal = 0;
                CreaditLimit = 0;
                Clear_GridTextBoxes();
            }
            catch (Exception ex)
            {
                // Unlike the other handlers, this catch only writes the exception log and shows no
                // message box.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills the voucher type combo with "Purchase" and "Expense" and selects "Purchase".
        /// </summary>
        public void Fill_cmbVchType()
        {
            cmbVoucherType.Items.Clear();
            cmbVoucherType.Items.Add("Purchase");
            cmbVoucherType.Items.Add("Expense");
            cmbVoucherType.Text = "Purchase";
        }

        /// <summary>
        /// Validates the header and saves the purchase return, either as a new record or as an
        /// update when SaveFlag is "Edit". On a save result of 9 in New mode it can raise the
        /// invoice number by one and run the whole handler again. After any non-error path that
        /// gets past validation it clears the form and, on success, rebuilds both grids.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            long Invoice_Id;
            string strLicenseMsg;

            List<ABM6_Invoice.Defination.Invoice> LstInvoiceAll;
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);

                // A sales account (shown as the purchase return account) must be selected before
                // any other check runs.
                if (cmbSales.Text == "")
                {
                    MessageBox.Show("You Can not Save this Record. Please Set Variable - Purchase Return Account ", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstcustomerNew.Focus();
                    return;
                }
                if (txtInvNo.Text == "")
                {
                    MessageBox.Show("Please Enter PurchaseInvoice Number", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }
                Invoice_Id = 0;

                strLicenseMsg = "";
                // Each of the three dates (invoice, challan, LR) must pass the license date check.
                // The first failure shows the message that the check returned and focuses that
                // picker.
                if (!MyString.Validate_Date_License(dtpDate.Value, ref strLicenseMsg))
                {
                    MessageBox.Show(strLicenseMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }
                strLicenseMsg = "";
                if (!MyString.Validate_Date_License(dtpChallanDate.Value, ref strLicenseMsg))
                {
                    MessageBox.Show(strLicenseMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpChallanDate.Focus();
                    return;
                }
                strLicenseMsg = "";
                if (!MyString.Validate_Date_License(dtpLrDate.Value, ref strLicenseMsg))
                {
                    MessageBox.Show(strLicenseMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpLrDate.Focus();
                    return;
                }

                LstInvoiceAll = new List<ABM6_Invoice.Defination.Invoice>(); ;


                if (txtInvNo.Text == "")
                {
                    MessageBox.Show("Enter InvNO ", "Meassge", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }

                // The supplier id and bill number are read but not passed on below. The tax type's
                // selected value is parsed as a long and passed to the duplicate check.
                Int64 stCustomerIDCck = alstcustomerNew.SelId;
                string stBillNoCck = txtPurchaseInvNo.Text.ToString();
                Int64 stCashBankIDCck = long.Parse(cmbtaxtype.SelectedValue.ToString());

                int stMonth;
                int stDay;
                stMonth = 0;
                stDay = 0;
                // Month and day stay 0 unless numbering is date-wise, so the duplicate check then
                // compares by invoice number alone within the other keys.
                if ((blnDateWiseNumber))
                {
                    stMonth = dtpDate.Value.Month;
                    stDay = dtpDate.Value.Day;
                }


                int intInvNO;
                // Convert.ToInt32 throws on non-numeric or out-of-range text, and the catch then
                // shows the error.
                intInvNO = Convert.ToInt32(txtInvNo.Text.ToString());

                bool blnDupli;

                int stSalehAccID;
                stSalehAccID = 0;
                // With no sales account selected, 0 is passed as the account id.
                if (cmbSales.SelectedValue != null) stSalehAccID = int.Parse(cmbSales.SelectedValue.ToString());

                // GvId is passed along with the number parts, presumably so the record being
                // edited does not count as its own duplicate.
                blnDupli = ObjPurchaseDL.IsDuplicateInvoiceNum_bySalesAccId_Record(
                    stSalehAccID,
                    txtPrefix.Text.ToString(),
                    txtSuffix.Text.ToString(),
                    intInvNO,
                    GvId,
                    stCashBankIDCck,
                    stMonth,
                    stDay
                  );

                if (blnDupli == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }


                if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstcustomerNew.Focus();
                    return;
                }
                // Set_DataObject fills ObjInvoice from the controls and the grid. The item count
                // and bill amount checks below rely on it having run.
                Set_DataObject();

                if ((ObjInvoice.InvoiceItemDetail.Count == 0))
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }

                // A zero bill amount is saved only if the user answers Yes.
                if (ObjInvoice.BillAmt__IM_BillAmt == 0)
                {
                    DialogResult blnZero = MessageBox.Show("Do You want to  allow Save Zero BillAmt ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (blnZero != DialogResult.No) { }
                    else
                    {
                        return;
                    }
                }

                // Any SaveFlag other than "New" or "Edit" skips both branches, leaves Invoice_Id
                // at 0 and falls through to the clearing steps.
                if ((SaveFlag == "New"))
                {
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";
                    Invoice_Id = ObjPurchaseDL.Save_PurchaseReturn(ObjInvoice, ObjreferenceMLst);

                    // In New mode a return value of 9 is treated as a bill-number clash. The user
                    // can accept the next number, for example 120 becomes 121.
                    if ((Invoice_Id == 9))
                    {
                        String ss;
                        ss = "Bill No " + intInvNO.ToString() + "   Already Exists " + System.Environment.NewLine + " Do you want to incerement bill no from " + intInvNO.ToString() + " to " + (intInvNO + 1).ToString() + " ???";
                        switch (MessageBox.Show(ss, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case DialogResult.No:
                                txtInvNo.Focus();
                                return;
                            case DialogResult.Yes:
                                txtInvNo.Text = (intInvNO + 1).ToString();
                                // The handler calls itself with the raised number, repeating every
                                // validation and the duplicate check, then returns so this call
                                // does nothing more.
                                btnSave_Click(sender, e);
                                return;

                        }
                    }

                    if (Invoice_Id > 0)
                    {
                        LogMessage = "Record Succesfully Saved ";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);

                    }
                    else
                    {
                        LogMessage = "Record Not Saved ";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                else if ((SaveFlag == "Edit"))
                {
                    ObjInvoice.SaveFlag = "Edit";
                    // The update targets the row whose IM_Id matches the loaded invoice's id.
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    // Set_DataObject runs a second time here, after SaveFlag and WhereCondition
                    // are set on ObjInvoice.
                    Set_DataObject();
                    Invoice_Id = ObjPurchaseDL.Save_PurchaseReturn(ObjInvoice, ObjreferenceMLst);

                    // In Edit mode a clash is only reported; the number is not raised.
                    if ((Invoice_Id == 9))
                    {
                        String ss;
                        ss = "Bill No " + intInvNO.ToString() + "   Already Exists " + System.Environment.NewLine;
                        MessageBox.Show(ss);
                        txtInvNo.Focus();
                        return;
                    }

                    if (Invoice_Id > 0)
                    {
                        LogMessage = "Record Update Successfully";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        // There is no return after Close(), so execution continues to the clearing
                        // steps below.
                        Close();
                    }
                    else
                    {
                        LogMessage = "Record are Not Updated.";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }

                }

                blnGridChanged = false;
                // The form is cleared after every save attempt that got this far, whether it
                // succeeded or not.
                Clear_Controls();

                // Only after a successful save are both grids emptied of rows and columns and
                // rebuilt through AddColumns and Set_DataGridView.
                if (Invoice_Id > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    DataGridView2.Rows.Clear();
                    DataGridView2.Columns.Clear();

                    AddColumns();
                    blnGridChanged = false;
                    Set_DataGridView();
                }

                alstcustomerNew.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~  End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Closes the form and asks for confirmation first when the INI key CloseWindowProbing is
        /// "T", which is the default.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Any value other than "T" closes without asking. Answering No keeps the form
                // open.
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult dr = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr != DialogResult.No) { }
                    else { return; }
                }
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
