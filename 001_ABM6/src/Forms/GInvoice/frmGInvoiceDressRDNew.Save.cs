/*
 * Handles adding items, clearing, loading, saving, printing and cancelling on a GST invoice entry
 * form. All of these share form-level state such as ObjInvoice, SaveFlag, GvId, Flag, DirectFlag
 * and the item grid. Loading reads an invoice by id, copies its header fields into controls, fills
 * the grid and recalculates totals. Saving checks dates, invoice number uniqueness, item count,
 * amounts and customer around a call to Set_DataObject, then passes ObjInvoice to the data layer.
 * After a successful save the form is reset through Clear_Controls, which calls
 * Clear_GridTextBoxes, the grid columns are rebuilt, and a report may be printed. Stock
 * validation, default unit, focus target and print mode are read from the company INI file each
 * time they are needed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using ABM_6.Reports.Master;
using Weldano;
using ABM_6.Forms.Invoice;
using ClassLibrary1;
using LorraTor;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressRDNew : Form
    {
        /// <summary>
        /// Adds the current entry line to the invoice through SetAddItemNew. When Flag is "N" and
        /// the INI key ItemStockValidate is "T", it first refuses items whose stock quantity is
        /// zero or negative. Afterwards it moves focus according to the AddItemFocus setting.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtStockQty.Text.ToString().Trim() == "")
                { txtStockQty.Text = "0"; }

                // The setting is read on every click, so an INI change applies without reopening
                // the form. The default "F" leaves stock validation off.
                string StockValidate = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemStockValidate", "F");
                // Stock is checked only when Flag equals "N". Any other Flag value goes straight
                // to adding the item.
                if (Flag == "N")
                { 
                if (StockValidate == "T")
                {
                    // Example: a stock of "0" or "-2.5" fails the check and "0.01" passes. A
                    // non-numeric entry throws a FormatException, which the catch below reports
                    // and logs, and no item is added.
                    if (Convert.ToDouble(txtStockQty.Text.ToString()) <= 0)
                    {
                        MessageBox.Show("Stock is Less Than Zero.You can not Add this Item.", " ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstItem.Focus();
                        return;
                    }
                }
                 }

                // Reached only after the stock check passes or is skipped.
                SetAddItemNew();

                // "Item" focuses the item list and "Barcode" leaves focus where it is. Any other
                // value, including the default "Group", focuses the group combo.
                string AddItemFocus = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "AddItemFocus", "Group");
                if (AddItemFocus == "Item")
                {
                    alstItem.Focus();
                }
                else if (AddItemFocus == "Barcode")
                {
                }
                else
                {
                    cmbGroup.Focus();
                }
            }
            catch (Exception ex)
            {
                // Every handler here uses this error pattern. The message names the form and the
                // current method, is shown to the user and is written to the exception log. The
                // exception is not rethrown, so the form stays open.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Resets the line-entry controls for the next item and sets IntRow back to -1. The
        /// discount and RD boxes are refilled from the form fields Discount and RdRate rather than
        /// blanked.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                IntRow = -1;

                txtPcs.Text = "";

                alstItem.Clear();
                txtTrnasBaleNo.Text = "";
                txtRate.Text = "";
                txtItemRemarks.Text = "";
                txtDesign.Text = "";
                txtMtrs.Text = "";
                // Discount and RdRate are carried forward, not cleared. Clear_Controls zeroes both
                // before calling this method, so after a full reset these boxes show "0".
                txtDiscper.Text = Discount.ToString();
                txtRD.Text = RdRate.ToString();
                txtcgstper.Text = "";
                txtsgstper.Text = "";
                txtIgstPer.Text = "";
                txtRate1.Text = "";
                alstHSNCode.SelId = 0; alstHSNCode.SelText = "";
                // The unit list is rebuilt on each call, so it holds exactly PCS and MTRS.
                // DefaultUnit "P", the default, selects PCS; any other value selects MTRS.
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
                string PCSMtrsOption = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "DefaultUnit", "P");
                if (PCSMtrsOption == "P")
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                }
                else
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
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
        /// Loads the invoice with the given id into ObjInvoice through Read_Invoice(Id, "I") and
        /// copies each header field into its control. It then fills the grid, sets the TCS rate,
        /// sets charges and totals, and recalculates GST on the grid.
        /// </summary>
        public void Fill_ControlsWithData(Int64 Id)
        {
            try
            {
                // ObjInvoice is replaced here, so a later save in edit mode starts from this
                // loaded object.
                ObjInvoice = Program.ObjInvoiceDL.Read_Invoice(Id, "I");

                // int.Parse on the stringified id throws if the value does not fit an int. The
                // catch then stops the remaining field filling, which leaves the form partly
                // loaded.
                alstcustomerNew.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = ObjInvoice.CustName.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                // EditDirectFlag becomes "T" only when challan ids are present and are neither
                // empty nor "0". Otherwise it keeps whatever value it had before.
                if (ObjInvoice.ChallanId__IM_ChallanIds != null)
                {
                    if (ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "" && ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "0")
                    {
                        EditDirectFlag = "T";
                    }
                }
                cmbtaxtype.SelectedValue = ObjInvoice.TaxTypeId__IM_TaxTypeId;
                cmbInvType.SelectedValue = ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId;
                cmbSales.SelectedValue = ObjInvoice.SalesAccId__IM_SalesAccId;
                // Scans the rate list combo for an item whose Value equals the stored rate list id
                // and selects it by Text. If none matches, the combo text is left unchanged; if
                // several match, the last one wins.
                for (int i = 0; i < cmbratelist.Items.Count; i++)
                {
                    AmisysItem Item = new AmisysItem();
                    Item = (AmisysItem)cmbratelist.Items[i];
                    if (Item.Value == ObjInvoice.RateListId__IM_RateListId)
                    {
                        cmbratelist.Text = Item.Text;
                    }
                }

                // Only the exact string "Cash" maps to "Cash Sale". Any other stored value shows
                // "Credit Sale".
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    
                    cmbCashCredit.Text = "Cash Sale";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Sale";
                }




                strChallanId = ObjInvoice.ChallanId__IM_ChallanIds;
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                txtOrderNo.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                txtNoOfBales.Text = ObjInvoice.NoOFBale__IM_NoOfBale.ToString();
                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                // LR and order dates are copied only when their numbers are non-empty. For
                // invoices without them, the date pickers keep their current values.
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
                alstHaste.SelId = ObjInvoice.HasteId__IM_HasteId; alstHaste.SelText = ObjInvoice.HasteName;
                txtStrInvNo.Text = ObjInvoice.StrInvNo__IM_StrInvNo.ToString();
                alstTransport.SelId = int.Parse(ObjInvoice.TransportId__IM_TransportId.ToString());
                alstTransport.SelText = ObjInvoice.TransportName.ToString();
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                txtDeliveryBy.Text = ObjInvoice.DeliverdBy__IM_DeliverdBy.ToString();
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                txtAgentComPer.Text = ObjInvoice.AgentCommPer__IM_AgentCommPer.ToString();
                cmbRegisterd.Text = ObjInvoice.Remarks3__IM_Remarks3;
                chkIsIGST.Checked = ObjInvoice.IsExportIGST__IM_IsExportIGST;
                txtEwayBillNo.Text = ObjInvoice.EwayBillNo__IM_EwayBillNo.ToString();

                // Order matters here: grid rows first, then the TCS rate, then charges and totals,
                // then GST recalculation. The total read from the grid below therefore reflects
                // all of these steps.
                Fillgv(Id, ObjInvoice);
                set_tcsper();
                FillSetChargesAndTotal();
                AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                // Set to true after loading; btnSave_Click sets it back to false.
                blnGridChanged = true;
                // A positive received amount reveals the received-amount box and, further down,
                // locks the customer selector. btnSave_Click also refuses to save when the bill
                // amount is below this received amount.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }
                // The invoice total is read from column index 55 of the last grid row. If the grid
                // has no rows, the index is -1 and the indexer throws, which the catch reports.
                txtTotal.Text = dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    alstcustomerNew.Enabled = false;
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
        /// Resets the whole form for a fresh invoice. It clears controls through AmiTheme, replaces
        /// ObjInvoice with a new empty invoice, and resets lookups and combos to their defaults. It
        /// zeroes the customer-derived Discount, ClosingBal, CreaditLimit and RdRate, then clears
        /// the item entry line. btnSave_Click calls it after a successful save.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                // Generic control clearing runs first. The explicit resets below then restore
                // specific defaults, such as one bale and the first combo entries.
                AmiTheme.ClearFormControls(this);
                ObjInvoice = new ABM6_Invoice.Defination.Invoice();
                alstcustomerNew.Clear();

                alstAgent.SelId = 0; alstAgent.SelText = "";
                alstHaste.Clear();
                alstTransport.SelId = 0; alstTransport.SelText = "";
                txtChallanNo.Text = "";
                txtBaleNo.Text = "";
                txtBaleNo.Text = "";
                txtRemarks.Text = "";
                txtTransport.Text = "";
                
                txtNoOfBales.Text = "";
                
                
                txtNoOfBales.Text = "";

                // "Credit Sale" is added first, so a cleared form defaults to credit.
                // Fill_ControlsWithData later sets this combo by its text.
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Sale");
                cmbCashCredit.Items.Add("Cash Sale");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                BlockCustomerMaster = "";
                txtNoOfBales.Text = "1";
                // These fields must be zeroed before Clear_GridTextBoxes runs, because that method
                // copies Discount and RdRate into the discount and RD boxes.
                Discount = 0; ClosingBal = 0; CreaditLimit = 0; RdRate = 0;
                Clear_GridTextBoxes();
                Fill_CmbTaxType1();
                // A new invoice number is fetched only when the number box is empty after
                // clearing. If the box still holds text, that number is kept.
                if (txtInvNo.Text == "")
                    Get_InvNo();

                cmbRegisterd.Items.Clear();
                cmbRegisterd.Items.Add("Registered");
                cmbRegisterd.Items.Add("UnRegistered");
                cmbRegisterd.Items.Add("Composition");
                cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();

                // TCS defaults to the global percentage, and the TCS combo is set to "No", which
                // is index 1.
                TcsPer = Program.oGlobal.TcsPer;
                cmbtcs.Items.Clear();
                cmbtcs.Items.Add("Yes");
                cmbtcs.Items.Add("No");
                cmbtcs.Text = cmbtcs.Items[1].ToString();
                lblCustomerTurnover.Text = "0";

                chkIsIGST.Checked = false;

                // The suffix is read from the key formed by "Suffix" plus Program.MyYear, so each
                // MyYear value has its own key. A missing key yields an empty suffix.
                txtSuffix.Text = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Suffix" + Program.MyYear, "");
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Checks the input and saves ObjInvoice as a new record or an update, depending on
        /// SaveFlag. It clears the form on success and may then offer printing. Each failed check
        /// shows a message, focuses the relevant control and returns before the data layer's Save
        /// is called.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
                // Status starts as "T" and becomes "F" when a save fails. Further down, it decides
                // whether printing is offered.
                Int64 result = 0; string Status = "T"; string Mess = "";

                // The three dates are checked in turn. Mess is reset between calls so one
                // failure's text is not carried into the next check.
                if (MyString.Validate_Date_License(dtpDate.Value, ref Mess) == false)
                {
                    MessageBox.Show(Mess, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }

                Mess = "";
                if (MyString.Validate_Date_License(dtpChallanDate.Value, ref Mess) == false)
                {
                    MessageBox.Show(Mess, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpChallanDate.Focus();
                    return;
                }

                Mess = "";
                // The LR date is checked even when no LR number is entered.
                if (MyString.Validate_Date_License(dtpLrDate.Value, ref Mess) == false)
                {
                    MessageBox.Show(Mess, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpLrDate.Focus();
                    return;
                }

                List<ABM6_Invoice.Defination.Invoice> lstInvoice = new List<ABM6_Invoice.Defination.Invoice>();
                // int.Parse throws on an empty or non-numeric invoice number. The catch then
                // reports it and nothing is saved.
                int InvNo = int.Parse(txtInvNo.Text.ToString());

                // In edit mode, GvId is refreshed from ObjInvoice only later, in the Edit branch.
                // This check therefore sees whatever GvId held beforehand.
                bool Dupl = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo_GST(txtPrefix.Text, txtSuffix.Text, int.Parse(txtInvNo.Text.ToString()), GvId);
                if (Dupl == true)
                {
                    MessageBox.Show("Record No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }

                // Set_DataObject runs before the item-count and amount checks, which read
                // InvoiceItemDetail, BillAmt and ReceivedAmount from ObjInvoice.
                Set_DataObject();

                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }

                // A zero bill amount needs confirmation. Any answer other than No continues with
                // the save.
                if (ObjInvoice.BillAmt__IM_BillAmt == 0)
                {
                    DialogResult MyDialogResult = MessageBox.Show("Do You want to  allow Save Zero BillAmt ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (MyDialogResult != DialogResult.No) { }
                    else { return; }
                }
                // Example: a bill of 1000 with 1200 received is refused, while a bill of 1200 with
                // 1000 received passes.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Received Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The customer check comes after Set_DataObject, so ObjInvoice has already been
                // set up even when this check returns early.
                if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstcustomerNew.Focus();
                    return;
                }



                // A SaveFlag other than "New" or "Edit" skips both branches, leaving result at 0
                // and Status at "T".
                if (SaveFlag == "New")
                {
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";
                    result = Program.ObjInvoiceDL.Save(ObjInvoice);
                        // A result of 9 is treated as a duplicate bill number. Answering Yes
                        // raises the number by one and calls btnSave_Click again, so 105 becomes
                        // 106 and every check runs again. Repeated collisions repeat the prompt.
                        if (result == 9)
                        {
                            string StrMessage = "Bill No " + InvNo.ToString() + "   Already Exists " + Environment.NewLine;
                            DialogResult myDialogResult = MessageBox.Show(StrMessage + " Do you want to incerement bill no from " + InvNo.ToString() + " to " + (InvNo + 1).ToString() + " ???", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            switch (myDialogResult)
                            {
                                case DialogResult.No:
                                    txtInvNo.Focus();
                                    return;
                                case DialogResult.Yes:
                                    txtInvNo.Text = (InvNo + 1).ToString();
                                    btnSave_Click(sender, e);
                                    return;
                            }
                        }
                        // For new records, any positive result counts as success. LastId below
                        // takes this value as the id passed to printing.
                        if (result > 0)
                        {
                            LogMessage = "Record Saved Successfully.";
                            MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            Program.oGlobal.objLog.WriteLog(LogMessage);
                            // When BlockCustomerMaster is "A", the customer's account status is
                            // updated with "F" after the save.
                            if (BlockCustomerMaster == "A")
                            {
                                Program.ObjAccountDL.account_statusupdate_forblacklist(alstcustomerNew.SelId, "F");
                            }
                            Clear_Controls();
                        }
                        else
                        {
                            LogMessage = "Record Not Saved.";
                            MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            Program.oGlobal.objLog.WriteLog(LogMessage);
                            Status = "F";
                        }
                }
                else if (SaveFlag == "Edit")
                {
                    // GvId is taken from the loaded invoice id, and the update's WhereCondition
                    // targets that same IM_Id.
                    GvId = System.Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                        ObjInvoice.SaveFlag = "Edit";
                        ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                        result = Program.ObjInvoiceDL.Save(ObjInvoice);

                        if (result == 9)
                        {
                            string StrMessage = "Bill No " + InvNo.ToString() + "   Already Exists " + Environment.NewLine;
                            MessageBox.Show(StrMessage);
                            txtInvNo.Focus();
                            return;
                        }

                        // An update counts as successful only when result is greater than 1; a
                        // result of 0 or 1 is reported as not updated. On success the form is
                        // cleared and then closed.
                        if (result > 1)
                        {
                            LogMessage = "Record Update Successfully.";
                            MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            Program.oGlobal.objLog.WriteLog(LogMessage);

                            Clear_Controls();
                            Close();
                        }
                        else
                        {
                            LogMessage = "Record is not Updated ";
                            MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            Program.oGlobal.objLog.WriteLog(LogMessage);
                            Status = "F";
                        }
                }

                // Reached after both successful and failed saves from either branch.
                blnGridChanged = false;

                // The grid is emptied and its columns are rebuilt through AddColumns only when
                // result is positive.
                if (result > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                }

                alstcustomerNew.Focus();

                long LastId = result;
                DialogResult myDialogResult1;
                // "Challan" prints a delivery challan. Any other value, including the default
                // "InvoiceD", prints the invoice.
                string PrintType = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "InvoiceD");
                // After a successful save, the INI value decides whether printing is offered.
                // "F", the default, skips it.
                if (Status != "F")
                    Status = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "F");

                // Printing is offered only if the save did not fail and PrintFlag is not "F".
                if (Status != "F")
                {
                    myDialogResult1 = MessageBox.Show("Do You want to Print Invoice ? ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (myDialogResult1 != DialogResult.No) { }
                    else
                    {
                        // Declining to print closes the form when DirectFlag is "T"; otherwise
                        // focus returns to the customer selector.
                        if (DirectFlag == "T")
                        {
                            Close();
                        }
                        alstcustomerNew.Focus();
                        return;
                    }
                    if (PrintType == "Challan")
                    {
                        // The save result is passed as the id string. The Flag value "Challan"
                        // selects the delivery challan header in Print_DelivaryChallan_Double.
                        Print_DelivaryChallan_Double(LastId.ToString(), PrintType);
                    }
                    else
                    {
                        Print_Invoice1(LastId.ToString());
                    }
                }
                else
                {
                    alstcustomerNew.Focus();
                }

                if (Status == "F")
                {
                    alstcustomerNew.Focus();
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
                // With DirectFlag "T", the form closes whenever the method reaches this point,
                // whether or not printing was chosen.
                if (DirectFlag == "T")
                {
                    Close();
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
        /// Shows a dialog to choose invoice types and report names. It then opens one report
        /// viewer, or two when the dialog returns two different report names. Each viewer gets the
        /// same parameters: header visibility, the saved ids, the dialog's ids, the MaxCounter1
        /// counter, company name, GST number, fixed state values and the charges group. There is no
        /// try/catch here, so exceptions reach the caller's catch.
        /// </summary>
        public void Print_Invoice1(string StrRefIds)
        {
            int DMFactor = dataGridView1.Rows.Count - 1;
            string DefaultReport = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "DefaultrReport", "Invoice");
            string PrintFinalType = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");

            frmInvoiceMultiTypeNew frm = new frmInvoiceMultiTypeNew();
            frm.SectionName = "DBSalesGInvoiceList";
            // DefaultrReport "Invoice", the default, sends "0"; any other value sends its last
            // character, so "Invoice2" sends "2". An empty value makes Substring throw.
            if (DefaultReport == "Invoice")
            {
                frm.InvoiceFlag = "0";
            }
            else
            {
                frm.InvoiceFlag = DefaultReport.Substring(DefaultReport.Length - 1);
            }
            frm.ShowDialog();
            string[] InvoiceType = frm.item;
            string Ids = frm.Ids;
            string[] ReportNameInvoice = frm.ReportNameInvoice;
            // If the dialog returns no invoice types, the method returns without printing.
            if (InvoiceType.Length == 0)
            {
                return;
            }
            int i = InvoiceType.Length;
            string HeadVisible = "N";
            // HeadVisible is "Y" only when the with-address box is ticked.
            if (ChkWithAddress.Checked)
            {
                HeadVisible = "Y";
            }
            else
            {
                HeadVisible = "N";
            }

            rptViewer frm1 = new rptViewer();
            frm1.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
            string strReport = ReportNameInvoice[0].ToString() + ".rpt";
            // With two report names, the second is compared with the first. Names "A" and "B" open
            // two viewers, while "A" and "A" open one, so the same report is not shown twice.
            if (ReportNameInvoice.Length > 1)
            {
                strReport = ReportNameInvoice[1].ToString() + ".rpt";
            }

            if (strReport == frm1.ReportName)
            {
                frm1.ReportPath = Program.oGlobal.RptPath;
                // When print preview is not ticked, each viewer gets DirectPrint "T".
                if (!chkPrintPreview.Checked)
                {
                    frm1.DirectPrint = "T";
                }
                // MaxCounter1 defaults to "20" and is passed to the report as the DMFactor
                // parameter.
                string DMFACTOR12 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                List<AmisysItem> ItemList = new List<AmisysItem>();
                ItemList.Add(new AmisysItem("HeaderVisible", 0, HeadVisible, 0));
                ItemList.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
                ItemList.Add(new AmisysItem("strIds2", 0, Ids, 0));
                ItemList.Add(new AmisysItem("DMFactor", 0, DMFACTOR12, 0));
                ItemList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                ItemList.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                // State and StateCode are fixed literal values passed to every invoice report.
                ItemList.Add(new AmisysItem("State", 0, "Gujarat", 0));
                ItemList.Add(new AmisysItem("StateCode", 0, "24", 0));
                ItemList.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                frm1.ParameterList = ItemList;
                frm1.Show();
            }
            else
            {
                frm1.ReportPath = Program.oGlobal.RptPath;
                if (!chkPrintPreview.Checked)
                {
                    frm1.DirectPrint = "T";
                }
                string DMFACTOR12 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                List<AmisysItem> ItemList = new List<AmisysItem>();
                ItemList.Add(new AmisysItem("HeaderVisible", 0, HeadVisible, 0));
                ItemList.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
                ItemList.Add(new AmisysItem("strIds2", 0, Ids, 0));
                ItemList.Add(new AmisysItem("DMFactor", 0, DMFACTOR12, 0));
                ItemList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                ItemList.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                ItemList.Add(new AmisysItem("State", 0, "Gujarat", 0));
                ItemList.Add(new AmisysItem("StateCode", 0, "24", 0));
                ItemList.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                frm1.ParameterList = ItemList;
                frm1.Show();

                // The second viewer uses ReportNameInvoice[1] with a parameter list identical to
                // the first.
                frm1 = new rptViewer();
                frm1.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                frm1.ReportPath = Program.oGlobal.RptPath;
                if (!chkPrintPreview.Checked)
                {
                    frm1.DirectPrint = "T";
                }
                 DMFACTOR12 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                 ItemList = new List<AmisysItem>();
                ItemList.Add(new AmisysItem("HeaderVisible", 0, HeadVisible, 0));
                ItemList.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
                ItemList.Add(new AmisysItem("strIds2", 0, Ids, 0));
                ItemList.Add(new AmisysItem("DMFactor", 0, DMFACTOR12, 0));
                ItemList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                ItemList.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                ItemList.Add(new AmisysItem("State", 0, "Gujarat", 0));
                ItemList.Add(new AmisysItem("StateCode", 0, "24", 0));
                ItemList.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                frm1.ParameterList = ItemList;
                frm1.Show();
            }
        }

        /// <summary>
        /// Opens one report viewer for a challan-style report, and Flag picks both the report file
        /// and the header text. "Challan" and "Transport" use the delivery challan header, and
        /// "Challan-Double" switches to the double report. Any other value keeps the default report
        /// with the packing slip header. No exception handling is done here.
        /// </summary>
        public void Print_DelivaryChallan_Double(string StrRefIds, string Flag)
        {
            string HeadVisible = "N";

            if (ChkWithAddress.Checked)
            {
                HeadVisible = "Y";
            }
            else
            {
                HeadVisible = "N";
            }

            string Header = "D E L I V E R Y  C H A L L A N";

            rptViewer frm = new rptViewer();
            frm.ReportName = "rptDeliveryChallanReport.Rpt";

            if (Flag == "Challan" || Flag == "Transport")
            {
                Header = "D E L I V E R Y  C H A L L A N";

            }
            else if (Flag == "Challan-Double")
            {
                frm.ReportName = "DeliveryChallanReportDouble.Rpt";
                Header = "D E L I V E R Y  C H A L L A N";

            }
            else
            {
                Header = "P A C K I N G   S L I P";
            }

            frm.ReportPath = Program.oGlobal.RptPath;
            // The Transport report name is set after the header branch, so it replaces the default
            // report and keeps the delivery challan header.
            if (Flag == "Transport")
            {
                frm.ReportName = "rptTransportCopy.Rpt";
            }


            if (!chkPrintPreview.Checked)
            {
                frm.DirectPrint = "T";
            }

            // The counter comes from the ChallanList section, not from the invoice list section
            // used by Print_Invoice1.
            string DMFACTOR12 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");

            List<AmisysItem> ItemList = new List<AmisysItem>();
            ItemList.Add(new AmisysItem("HeaderVisible", 0, HeadVisible, 0));
            ItemList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            ItemList.Add(new AmisysItem("DMFactor", 0, DMFACTOR12, 0));
            ItemList.Add(new AmisysItem("Header", 0, Header, 0));
            ItemList.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));

            frm.ParameterList = ItemList;
            frm.Show();
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // When CloseWindowProbing is "T", the default, the user must confirm and any
                // answer other than No closes the form. Any other INI value closes the form
                // without asking.
                if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult myDialogResult = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (myDialogResult != DialogResult.No) { }
                    else { return; }
                }
                Close();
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
