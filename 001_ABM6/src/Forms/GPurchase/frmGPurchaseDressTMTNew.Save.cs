/*
 * Loads a saved purchase invoice into the form, resets the form for a new entry, validates and
 * saves the entry, and copies one item row of the grid back into the item entry controls for
 * editing. Saving runs license date checks, a required party invoice number and two duplicate
 * lookups through ObjPurchaseDL before Set_DataObject runs; the item count and amount checks after
 * it read ObjInvoice, and then Save is called in "New" or "Edit" mode according to SaveFlag. The
 * methods share form state: ObjInvoice, the field GvId, SaveFlag, DirectFlag, blnDateWiseNumber,
 * blnGridChanged, Flag and IntRow. Clear_Controls sets blnDateWiseNumber, which the save reads,
 * and Fill_ControlsWithData sets the ObjInvoice whose Id the edit path writes back. Every method
 * catches its own exceptions, shows them and writes them to the exception log, so no error reaches
 * the caller.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using ClassLibrary1;
using ABM6_Invoice;
using ABM6_Challan;
using ABM6_Reports;
using ABM6_Item.Defination;
using ABM6_Item.DataLayer;
using ABM6_Account.Defination;
using ABM6_Account.DataLayer;
using ABM6_Invoice.DataLayer;
using System.Reflection;
using IxveRix.Defination;
using IxveRix.DataLayer;
using LorraTor;
using ABM_6;
using Microsoft.Office.Interop.Excel;

namespace ABM_6.Forms.GPurchase
{
    public partial class frmGPurchaseDressTMTNew : Form
    {
        //-----------------------------
        //       Methods
        // ============================

        #region  Methods

        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                //******** To Fill Generl Controls
                ObjInvoice = ObjPurchaseDL.Read_Invoice(Id);

                alstcustomerNew.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = ObjInvoice.CustName.ToString();
                // Kept in a field because PurchaseGridCalculate_GST below needs it to round the
                // TDS figure the same way the invoice was saved.
                TDSRoundOffFlag = ObjInvoice.TDSRndFlag__IM_TDSRndFlag;

                dtpEntryDate.Value = ObjInvoice.EntryDate__IM_EntryDate;
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                // The invoice counts as built from challans only when the id list is non-null,
                // non-empty and not "0"; EditDirectFlag is only ever set to "T" here and never
                // cleared.
                if ((ObjInvoice.ChallanId__IM_ChallanIds != null) && (ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "") && (ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "0"))
                {
                    EditDirectFlag = "T";
                }

                cmbtaxtype.SelectedValue = ObjInvoice.TaxTypeId__IM_TaxTypeId;

                cmbInvType.SelectedValue = ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId;
                cmbSales.SelectedValue = ObjInvoice.SalesAccId__IM_SalesAccId;
                // Any stored value other than "Cash" shows as "Credit Purchase", so an unknown or
                // empty value falls back to credit.
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Purchase";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Purchase";
                }

                // CommFlag is a char, and only 'Q' selects quantity-based commission; every other
                // value shows "Rate".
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
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                txtOrderNo.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                txtNoOfBales.Text = ObjInvoice.NoOFBale__IM_NoOfBale.ToString();

                txtPurchaseInvNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo;                
                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                // The LR and order date pickers are set only when the matching number is present,
                // so a blank number leaves the picker's current date untouched.
                if (txtLrNo.Text != "")
                {
                    dtpLrDate.Value = ObjInvoice.LRDate__IM_LRDate;
                }
                if (txtOrderNo.Text != "")
                {
                    dtpOrderDate.Value = ObjInvoice.OrderDate__IM_OrderDate;
                }
                dtpCustRefDate.Value = ObjInvoice.CustRefDate__IM_CustRefDate;

                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();

                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();
                alstHaste.SelId = ObjInvoice.HasteId__IM_HasteId;
                alstHaste.SelText = ObjInvoice.HasteName;

                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                txtTranRemarks.Text = ObjInvoice.Remarks2__IM_Remarks2;
                cmbRegisterd.Text = ObjInvoice.Remarks3__IM_Remarks3;
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                txtAgentComPer.Text = ObjInvoice.AgentCommPer__IM_AgentCommPer.ToString();
                if (ObjInvoice.Category__IM_Category != "")
                {
                    cmbCategory.Text = ObjInvoice.Category__IM_Category.ToString();
                }
                if (ObjInvoice.ReverseCharge__IM_ReverseCharge == "T")
                {
                    chkReverseCharge.Checked = true;
                }
                else
                {
                    chkReverseCharge.Checked = false;
                }
                
                // Selects the TDS combo entry whose Value equals the invoice's OrderId; if no
                // entry matches, the combo text stays as it was.
                for (int i = 0; i < cmbTDS.Items.Count; i++)
                {
                    if (ObjInvoice.OrderId__IM_OrderId.ToString() == ((AmisysItem)cmbTDS.Items[i]).Value.ToString())
                    {
                        cmbTDS.Text = cmbTDS.Items[i].ToString();
                        break;
                    }
                }
                // The order matters: the grid is filled first, then the TCS percent and charges
                // are set, and only then is GST recalculated over the filled grid.
                Fillgv(Id, ObjInvoice);

                set_tcsper();
                
                FillSetChargesAndTotal();
                
                AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked,TDSRoundOffFlag);
                // Marks the grid as changed so it reads as modified right after loading.
                blnGridChanged = true;
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }
                // The total is read from NetAmt in the last grid row, so it must come after the
                // GST recalculation, which brings that row up to date.
                txtTotal.Text = dataGridView1[(int)clmGridVal.NetAmt, dataGridView1.Rows.Count - 1].Value.ToString();
                // Once any amount has been received against this bill, the party can no longer be
                // changed.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    // to disable Customer control in edit mode after received amount is entered
                    alstcustomerNew.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                // The message holds the form name, the failing method, the error text and its
                // source; it is shown to the user and logged, and the method simply ends.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Clear_Controls()
        {
            try
            {
                // Clears the controls through the theme helper first, and then resets the lookups,
                // text boxes and combos that need exact values.
                AmiTheme.ClearFormControls(this);
                // A fresh Purchase object drops the previously loaded invoice, so a later save
                // cannot carry its Id or details over.
                ObjInvoice = new ABM6_Invoice.Defination.Purchase();
                alstcustomerNew.Clear();
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                alstHaste.Clear();
                txtChallanNo.Text = "";
                txtBaleNo.Text = "";
                txtBaleNo.Text = "";
                txtRemarks.Text = "";
                txtTransport.Text = "";
                txtNoOfBales.Text = "";
                txtNoOfBales.Text = "";

                // The combo lists are rebuilt on each clear so repeated clears do not pile up
                // duplicate items; index 0 makes "Credit Purchase" the default.
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Purchase");
                cmbCashCredit.Items.Add("Cash Purchase");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

                cmbRegisterd.Items.Clear();
                cmbRegisterd.Items.Add("Registered");
                cmbRegisterd.Items.Add("UnRegistered");
                cmbRegisterd.Items.Add("Composition");

                // "Registered" becomes the default registration type.
                cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();

                //*******For Number Format
                string strFormate = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseGInvoiceNew", "NumberFormate", "00000");
                if (strFormate.Contains("M") || strFormate.Contains("m") || strFormate.Contains("Y") || strFormate.Contains("y")
                    || strFormate.Contains("D") || strFormate.Contains("d"))
                {
                    // This flag is only ever set true here, so once a date-wise format has been
                    // seen it stays on for the life of the form.
                    blnDateWiseNumber = true;
                }
                fill_combocategory();
                fill_comboTDS();
                Fill_CmbTaxType1();
                Fill_ComboItemGrp();
                // The TCS percent is taken from the global setting, and the TCS combo defaults to
                // "No" (index 1).
                TcsPer = Program.oGlobal.TcsPer;
                cmbtcs.Items.Clear();
                cmbtcs.Items.Add("Yes");
                cmbtcs.Items.Add("No");
                cmbtcs.Text = cmbtcs.Items[1].ToString();

                // The party turnover, discount, closing balance and credit limit figures are reset
                // so values from the previous party do not carry into the next entry.
                lblCustomerTurnover.Text = "0";
                Discount = 0;
                ClosingBal = 0;
                CreaditLimit = 0;
                Clear_GridTextBoxes();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        //-----------------------------
        //     Events
        // ============================
        #region  Events

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The local gvId holds Save's return code and is separate from the field GvId, which
            // the duplicate checks receive.
            long gvId = 0;
            string st = "";
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
                //******** To check Dates Between License Validity

                gvId = 0;
                st = "";
                // Each of the invoice, challan and LR dates must fall inside the license period;
                // the LR date is checked even when no LR number was entered.
                if (MyString.Validate_Date_License(dtpDate.Value, ref st) == false)
                {
                    MessageBox.Show(st, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }

                st = "";
                if (MyString.Validate_Date_License(dtpChallanDate.Value, ref st) == false)
                {
                    MessageBox.Show(st, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpChallanDate.Focus();
                    return;
                }

                st = "";
                if (MyString.Validate_Date_License(dtpLrDate.Value, ref st) == false)
                {
                    MessageBox.Show(st, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpLrDate.Focus();
                    return;
                }

                if (txtPurchaseInvNo.Text == "")
                {
                    MessageBox.Show("Please Enter PurchaseInvoice Number", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    return;
                }

                //******* To check Duplicate Invoice No               

                long CustId = alstcustomerNew.SelId;
                string invoiceNumber = txtPurchaseInvNo.Text.ToString();
                long TaxId = long.Parse(cmbtaxtype.SelectedValue.ToString());

                int Mth = 0;
                int Day = 0;
                // Month and day are sent to the duplicate check only when numbering is date-wise;
                // otherwise both stay 0. An invoice dated 15 March sends Mth 3 and Day 15.
                if (blnDateWiseNumber)
                {
                    Mth = dtpDate.Value.Month;
                    Day = dtpDate.Value.Day;
                }

                // Convert.ToInt32 throws on a blank or non-numeric bill number, and the catch
                // block at the end shows that error.
                int InvNo = Convert.ToInt32(txtInvNo.Text.ToString());

                int SalesAccId = 0;
                // SalesAccId stays 0 when no sales account is selected.
                if (cmbSales.SelectedValue != null) SalesAccId = int.Parse(cmbSales.SelectedValue.ToString());

                bool saleDuplicate;
                // The first duplicate check looks at our own bill number, using the sales account,
                // prefix, suffix, number, tax type and, when numbering is date-wise, the month and
                // day.
                saleDuplicate = ObjPurchaseDL.IsDuplicateInvoiceNum_bySalesAccId_Record(SalesAccId, txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), InvNo, GvId, TaxId, Mth, Day);



                if (saleDuplicate == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }

                bool isDuplicate;

                // The second duplicate check looks at the party's invoice number, using the party,
                // that number, the prefix and the tax type; either check blocks the save.
                isDuplicate = ObjPurchaseDL.IsDuplicate_Record(CustId, invoiceNumber, txtPrefix.Text.ToString(), GvId, TaxId);

                if (isDuplicate == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    return;
                }
                Set_DataObject();

                // A bill needs at least one item detail before it can be saved.
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }

                // A zero bill amount is allowed, but only after the user confirms it.
                if (ObjInvoice.BillAmt__IM_BillAmt == 0)
                {
                    DialogResult result = MessageBox.Show("Do You want to  allow Save Zero BillAmt ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.No) { return; }

                }

                // The bill amount may not be less than the amount already received against it.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Received Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }


                if (SaveFlag == "New")
                {
                    // The party is required only at this point, after the duplicate checks have
                    // already used its SelId.
                    if (alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstcustomerNew.Focus();
                        return;
                    }
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";
                    // A new save sends an empty WhereCondition; the code reads a return of 9 as
                    // "bill number already exists" and any other value above 0 as success.
                    gvId = ObjPurchaseDL.Save(ObjInvoice);
                    if (gvId == 9)
                    {
                        string msg;
                        msg = "Bill No " + InvNo.ToString() + "   Already Exists " + System.Environment.NewLine;
                        // Offers the next number, for example bill 125 is offered as 126.
                        msg = msg + " Do you want to incerement bill no from " + InvNo + " to " + (InvNo + 1).ToString() + " ???";
                        switch (MessageBox.Show(msg, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case DialogResult.No:
                                txtInvNo.Focus();
                                return;

                            case DialogResult.Yes:
                                txtInvNo.Text = (InvNo + 1).ToString();
                                // On Yes, the whole click runs again with the higher number and
                                // repeats every validation; if 126 also returns 9, the user is
                                // asked again about 127.
                                btnSave_Click(sender, e);
                                return;
                        }
                    }
                    if (gvId > 0)
                    {
                        LogMessage = "Record Saved Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        // After a successful new save the form is cleared for the next entry and
                        // stays open.
                        Clear_Controls();
                    }
                    else
                    {
                        LogMessage = "Record Not Saved.";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                else if (SaveFlag == "Edit")
                {
                    if (alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstcustomerNew.Focus();
                        return;
                    }
                    // In edit mode the field GvId takes the loaded invoice's Id, and the
                    // WhereCondition limits the update to that IM_Id.
                    GvId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    gvId = ObjPurchaseDL.Save(ObjInvoice);
                    // In edit mode a 9 only reports the clash; no new number is offered, because
                    // the existing bill keeps its number.
                    if (gvId == 9)
                    {
                        string msg;
                        msg = "Bill No " + InvNo.ToString() + "   Already Exists " + System.Environment.NewLine;
                        MessageBox.Show(msg);
                        txtInvNo.Focus();
                        return;
                    }
                    // An edit counts as successful only when the returned value is greater than 0.
                    if (gvId > 0)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        // A successful edit clears the form and closes it.
                        Clear_Controls();
                        Close();
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }

                // The grid-changed flag is reset after every save attempt that reaches here,
                // whether or not the save succeeded.
                blnGridChanged = false;

                // Only after a successful save is the grid emptied of rows and columns and its
                // columns rebuilt with AddColumns for the next entry.
                if (gvId > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                }

                long recId = gvId;
                // The TDS selection handler is run again so the TDS state matches the form after
                // the save.
                cmbTDS_SelectedIndexChanged(sender, e);
                alstcustomerNew.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
                //*******Close While Direct 
                if (DirectFlag == "T")
                {
                    Close();
                }


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // The close confirmation appears only when the company INI setting
                // Common/CloseWindowProbing is "T", and "T" is used when the setting is missing.
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult result = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.No) { return; }
                }
                Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow oRow = new DataGridViewRow();
                oRow = dataGridView1.CurrentRow;

                // Only rows whose IdentiyType is "I" are loaded into the entry controls;
                // double-clicking any other row, or a row with no type, leaves them unchanged.
                if (dataGridView1[(int)clmGridVal.IdentiyType, oRow.Index].Value != null && dataGridView1[(int)clmGridVal.IdentiyType, oRow.Index].Value.ToString() != "")
                {
                    if (dataGridView1[(int)clmGridVal.IdentiyType, oRow.Index].Value.ToString() == "I")
                    {
                        // IntRow records which grid row is being edited.
                        IntRow = oRow.Index;
                        // The group id and name are given to both the group combo and the item
                        // lookup, so the item lookup searches within the same group.
                        GrpId = int.Parse(dataGridView1[(int)clmGridVal.GroupId, oRow.Index].Value.ToString());

                        string groupName = dataGridView1[(int)clmGridVal.GroupText, oRow.Index].Value.ToString();

                        cmbGroup.Text = groupName.ToString();
                        alstItem.SelGroup = groupName.ToString();
                        alstItem.SelGroupId = GrpId;

                        int ItemId = int.Parse(dataGridView1[(int)clmGridVal.ItemId, oRow.Index].Value.ToString());
                        string ItemName = dataGridView1[(int)clmGridVal.ItemName, oRow.Index].Value.ToString();
                        alstItem.SelText = ItemName.ToString();
                        alstItem.SelId = ItemId;

                        // Optional cells such as design, godown, HSN, discount and the GST columns
                        // fill their controls only when they hold a value; otherwise the control
                        // keeps whatever it showed before.
                        if (dataGridView1[(int)clmGridVal.ItemDesign, oRow.Index].Value != null && dataGridView1[(int)clmGridVal.ItemDesign, oRow.Index].Value.ToString() != "")
                        {
                            txtDesign.Text = dataGridView1[(int)clmGridVal.ItemDesign, oRow.Index].Value.ToString();
                        }

                        int iUnit = 0;
                        if (dataGridView1[(int)clmGridVal.Unit, oRow.Index].Value != null && dataGridView1[(int)clmGridVal.Unit, oRow.Index].Value.ToString() != "")
                        {
                            iUnit = int.Parse(dataGridView1[(int)clmGridVal.Unit, oRow.Index].Value.ToString());
                        }
                        // Selects the unit combo entry whose Value matches the row's unit id; the
                        // loop does not stop at the first match, so the last matching entry wins,
                        // and an empty unit cell searches for 0.
                        for (int i = 0; i < cmbUnit.Items.Count; i++)
                        {
                            AmisysItem selUnt = new AmisysItem();
                            selUnt = (AmisysItem)cmbUnit.Items[i];
                            if (selUnt.Value == iUnit)
                            {
                                cmbUnit.Text = selUnt.Text;
                            }
                        }

                        // Remarks, bale number, pieces, metres and rate are read without a null
                        // check, so an empty cell here raises an error that the catch block
                        // reports.
                        txtItemRemarks.Text = dataGridView1[(int)clmGridVal.Remarks, oRow.Index].Value.ToString();
                        txtTrnasBaleNo.Text = dataGridView1[(int)clmGridVal.BaleNo, oRow.Index].Value.ToString();
                        if (dataGridView1[(int)clmGridVal.GoDown, oRow.Index].Value != null && dataGridView1[(int)clmGridVal.GoDown, oRow.Index].Value.ToString() != "")
                        {
                            cmbGoDown.Text = dataGridView1[(int)clmGridVal.GoDown, oRow.Index].Value.ToString();
                        }
                        txtPcs.Text = dataGridView1[(int)clmGridVal.Pcs, oRow.Index].Value.ToString();

                        txtMtrs.Text = dataGridView1[(int)clmGridVal.Mtrs, oRow.Index].Value.ToString();
                        // The measure flag maps "P" to "PCS" and "K" to "K.G."; any other value
                        // shows "MTRS".
                        if (dataGridView1[(int)clmGridVal.MtrsorPcsFlag, oRow.Index].Value.ToString() == "P")
                        {
                            cmbPCSMtrs.Text = "PCS";
                        }
                        else if (dataGridView1[(int)clmGridVal.MtrsorPcsFlag, oRow.Index].Value.ToString() == "K")
                        {
                            cmbPCSMtrs.Text = "K.G.";
                        }
                        else
                        {
                            cmbPCSMtrs.Text = "MTRS";
                        }
                        
                        txtRate.Text = dataGridView1[(int)clmGridVal.Rate, oRow.Index].Value.ToString();
                        if (dataGridView1[(int)clmGridVal.HSNCodeId, oRow.Index].Value != null && dataGridView1[(int)clmGridVal.HSNCodeId, oRow.Index].Value.ToString() != "")
                        {
                            alstHSNCode.SelId = long.Parse(dataGridView1[(int)clmGridVal.HSNCodeId, oRow.Index].Value.ToString());
                        }
                        if (dataGridView1[(int)clmGridVal.HSNCode, oRow.Index].Value != null && dataGridView1[(int)clmGridVal.HSNCode, oRow.Index].Value.ToString() != "")
                        {
                            alstHSNCode.SelText = dataGridView1[(int)clmGridVal.HSNCode, oRow.Index].Value.ToString();
                        }

                        if (dataGridView1[(int)clmGridVal.DiscPer, oRow.Index].Value != null && dataGridView1[(int)clmGridVal.DiscPer, oRow.Index].Value.ToString() != "")
                        {
                            txtDiscper.Text = dataGridView1[(int)clmGridVal.DiscPer, oRow.Index].Value.ToString();
                        }

                        if (dataGridView1[(int)clmGridVal.GSTCGSTRate, oRow.Index].Value != null && dataGridView1[(int)clmGridVal.GSTCGSTRate, oRow.Index].Value.ToString() != "")
                        {
                            txtcgstper.Text = dataGridView1[(int)clmGridVal.GSTCGSTRate, oRow.Index].Value.ToString();
                        }

                        if (dataGridView1[(int)clmGridVal.GSTSGSTRate, oRow.Index].Value != null && dataGridView1[(int)clmGridVal.GSTSGSTRate, oRow.Index].Value.ToString() != "")
                        {
                            txtsgstper.Text = dataGridView1[(int)clmGridVal.GSTSGSTRate, oRow.Index].Value.ToString();
                        }

                        if (dataGridView1[(int)clmGridVal.GSTIGSTRate, oRow.Index].Value != null && dataGridView1[(int)clmGridVal.GSTIGSTRate, oRow.Index].Value.ToString() != "")
                        {
                            txtIgstPer.Text = dataGridView1[(int)clmGridVal.GSTIGSTRate, oRow.Index].Value.ToString();
                        }

                        if (dataGridView1[(int)clmGridVal.DiscAmt, oRow.Index].Value != null && dataGridView1[(int)clmGridVal.DiscAmt, oRow.Index].Value.ToString() != "")
                        {
                            txtDiscAmt.Text = dataGridView1[(int)clmGridVal.DiscAmt, oRow.Index].Value.ToString();
                        }
                        if (dataGridView1[(int)clmGridVal.TaxableAmt, oRow.Index].Value != null && dataGridView1[(int)clmGridVal.TaxableAmt, oRow.Index].Value.ToString() != "")
                        {
                            txtTaxableAmt.Text = dataGridView1[(int)clmGridVal.TaxableAmt, oRow.Index].Value.ToString();
                        }
                        if (dataGridView1[(int)clmGridVal.GSTCGSTAmount, oRow.Index].Value != null && dataGridView1[(int)clmGridVal.GSTCGSTAmount, oRow.Index].Value.ToString() != "")
                        {
                            txtcgstAmt.Text = dataGridView1[(int)clmGridVal.GSTCGSTAmount, oRow.Index].Value.ToString();
                        }
                        if (dataGridView1[(int)clmGridVal.GSTSGSTAmount, oRow.Index].Value != null && dataGridView1[(int)clmGridVal.GSTSGSTAmount, oRow.Index].Value.ToString() != "")
                        {
                            txtsgstAmt.Text = dataGridView1[(int)clmGridVal.GSTSGSTAmount, oRow.Index].Value.ToString();
                        }
                        if (dataGridView1[(int)clmGridVal.GSTIGSTAmount, oRow.Index].Value != null && dataGridView1[(int)clmGridVal.GSTIGSTAmount, oRow.Index].Value.ToString() != "")
                        {
                            txtigstAmt.Text = dataGridView1[(int)clmGridVal.GSTIGSTAmount, oRow.Index].Value.ToString();
                        }
                        if (dataGridView1[(int)clmGridVal.TotalGST, oRow.Index].Value != null && dataGridView1[(int)clmGridVal.TotalGST, oRow.Index].Value.ToString() != "")
                        {
                            txtTotalGST.Text = dataGridView1[(int)clmGridVal.TotalGST, oRow.Index].Value.ToString();
                        }
                        if (dataGridView1[(int)clmGridVal.NetAmt, oRow.Index].Value != null && dataGridView1[(int)clmGridVal.NetAmt, oRow.Index].Value.ToString() != "")
                        {
                            txtNetAmt.Text = dataGridView1[(int)clmGridVal.NetAmt, oRow.Index].Value.ToString();
                        }

                        // Flag "E" marks the entry controls as holding an existing grid row.
                        Flag = "E";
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

        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // The Add button is relabelled "Edit" before the row is loaded, even for rows that
                // are not item rows and so load nothing.
                btnAdd.Text = "Edit";
                Fill_Controls_From_GridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        private void alstTrasport_Load(object sender, EventArgs e)
        {

        }

        private void txtChallanNo_TextChanged(object sender, EventArgs e)
        {

        }
    }
}
