/*
 * Loads a stored purchase into the form's controls and item grid, resets the form for a new entry,
 * and saves or updates a purchase after a chain of checks. Fill_ControlsWithData reads a record by
 * id into the shared ObjInvoice field, copies its fields into the header controls, then rebuilds
 * and recalculates the grid. Clear_Controls replaces ObjInvoice with a blank Purchase and refills
 * the fixed combo lists. btnSave_Click validates the header, builds ObjInvoice through
 * Set_DataObject, and passes it to Save_BELLEVIO, with SaveFlag choosing between New and Edit.
 * Double-clicking a grid row copies that item row back into the entry controls and sets Flag to E
 * so the row can be edited.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using Weldano;
using ObbeNix;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM6_Item.Defination;
using DataGridView = System.Windows.Forms.DataGridView;
using ComboBox = System.Windows.Forms.ComboBox;
using DataGridViewCell = System.Windows.Forms.DataGridViewCell;
using TextBox = System.Windows.Forms.TextBox;

namespace ABM_6.Forms.GPurchase
{
    public partial class frmGPurchaseBELLEVIONew : Form
    {
        #region Method

        /// <summary>
        /// Fills the header from the purchase with the given id, then rebuilds the grid for that
        /// record. Totals are read from the last grid row at the end, so the grid must hold at
        /// least one row when the calculation finishes. Otherwise the index i1 - 1 fails and the
        /// catch shows the error.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // ObjInvoice is the form-level record that Fillgv, Set_DataObject and the save
                // handler all work on. It is replaced here, so the form no longer works on the
                // previous object.
                ObjInvoice = ObjPurchaseDL.Read_Purchase(Id);
                // The customer id is converted through its string form and parsed as an int. A
                // value outside int range makes int.Parse throw, which lands in the catch with a
                // message box.
                alstcustomerNew.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = ObjInvoice.CustName.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;

                // A challan link counts only when the stored id text is not null, not empty and
                // not "0". For example, "0" leaves EditDirectFlag at whatever value it already
                // had, while "12" sets it to T.
                if (ObjInvoice.ChallanId__IM_ChallanIds != null && (ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "" && ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "0"))
                {
                    EditDirectFlag = "T";
                }

                cmbtaxtype.SelectedValue = ObjInvoice.TaxTypeId__IM_TaxTypeId;
                cmbInvType.SelectedValue = ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId;
                cmbSales.SelectedValue = ObjInvoice.SalesAccId__IM_SalesAccId;

                // Checks every rate-list entry and shows the text of one whose Value equals the
                // stored rate list id. The loop does not stop at a match, so if several entries
                // share the id the last one wins. If none match, the combo text is left as it was.
                for (int i = 0; i < cmbratelist.Items.Count; i++)
                {
                    Weldano.AmisysItem InvItem = new Weldano.AmisysItem();
                    InvItem = (Weldano.AmisysItem)cmbratelist.Items[i];
                    if (InvItem.Value == ObjInvoice.RateListId__IM_RateListId)
                    {
                        cmbratelist.Text = InvItem.Text;
                    }
                }

                // Only the exact stored string Cash maps to Cash Purchase. Any other value,
                // including null or empty, shows Credit Purchase.
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Purchase";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Purchase";
                }
                // strChallanId keeps the raw challan id string in a form field, apart from the
                // EditDirectFlag test above.
                strChallanId = ObjInvoice.ChallanId__IM_ChallanIds;
                // Each ToString call here throws if the stored value is null. That stops the rest
                // of the load and reports through the catch, and the controls after the failing
                // one keep their previous contents.
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                txtPurchaseInvNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo.ToString();

                // The challan date is always copied, whether or not a challan number is present.
                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;


                // The LR date is copied only when an LR number exists. A record with an empty LR
                // number leaves dtpLrDate at its current value instead of the stored date.
                if (txtLrNo.Text != "")
                {
                    dtpLrDate.Value = ObjInvoice.LRDate__IM_LRDate;
                }
                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();
                // Haste id and name are assigned directly, without the int.Parse round trip used
                // for customer and agent.
                alstHaste.SelId = ObjInvoice.HasteId__IM_HasteId;
                alstHaste.SelText = ObjInvoice.HasteName;
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                // cmbRegisterd is set from Remarks3, and its text is passed to the GST calculation
                // below, so this control must be filled before that call.
                cmbRegisterd.Text= ObjInvoice.Remarks3__IM_Remarks3;
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                txtAgentComPer.Text = ObjInvoice.AgentCommPer__IM_AgentCommPer.ToString();

                // Only the exact string T checks reverse charge; anything else unchecks it.
                if (ObjInvoice.ReverseCharge__IM_ReverseCharge == "T")
                {
                    chkReverseCharge.Checked = true;
                }
                else
                {
                    chkReverseCharge.Checked = false; 
                }

                // CommFlag is compared as a char: Q selects Qty, and every other value selects
                // Rate.
                if (ObjInvoice.CommFlag__IM_CommFlag == 'Q')
                {
                    cmbComm.Text = "Qty";
                }
                else
                {
                    cmbComm.Text = "Rate";
                    
                }

                // Order matters here. Fillgv fills the grid, and blnGridChanged stays false from
                // then until the GST calculation has run, after which it is set true. set_tcsper
                // and FillSetChargesAndTotal run before that calculation, which takes the grid by
                // ref along with the registration text and reverse-charge state set above.
                Fillgv(Id, ObjInvoice);
                blnGridChanged = false;
                set_tcsper();
                FillSetChargesAndTotal();

                AmiGridView.PurchaseGridCalculate_GST_BELLEVIO(ref dataGridView1, cmbRegisterd.Text,chkReverseCharge.Checked, "");

                blnGridChanged = true;




                // A positive received amount shows the received-amount label and box. A zero or
                // negative amount leaves their visibility as it was.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }
                // The last grid row is read for the totals. Column 28, the column
                // Fill_Controls_From_GridView shows as Pcs, goes into txtP, and column 55, shown
                // there as net amount, goes into txtTotal. With an empty grid, i1 - 1 is -1 and
                // the indexer throws.
                int i1 = dataGridView1.Rows.Count;

                txtP.Text = dataGridView1[28, i1 - 1].Value.ToString();
                txtTotal.Text = dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();

                // Once any amount has been received, the customer selector is disabled for this
                // purchase.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    alstcustomerNew.Enabled = false;
                }

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // Errors are shown and written to the exception log, and the form keeps whatever
                // controls were already filled before the failure.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the form to a blank purchase. It clears controls through
        /// AmiTheme.ClearFormControls, replaces ObjInvoice with a new Purchase, and rebuilds the
        /// combo lists so each starts at its default choice: Credit Purchase, Rate, TCS No and
        /// Registered.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                AmiTheme.ClearFormControls(this);

                // A fresh Purchase object means nothing from the record loaded or saved before is
                // carried into the next save.
                ObjInvoice = new ABM6_Invoice.Defination.Purchase();
                alstcustomerNew.Clear();
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                alstHaste.Clear();
                txtChallanNo.Text = "";
                txtRemarks.Text = "";
                // The list is cleared before items are added, so repeated calls do not duplicate
                // entries. Index 0 makes Credit Purchase the default.
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Purchase");
                cmbCashCredit.Items.Add("Cash Purchase");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

                // The tax type, item group and rate list combos are refilled by their loaders
                // before the fixed lists below are built.
                Fill_CmbTaxType1();
                Fill_ComboItemGrp();
                fill_comboRateList();
                cmbComm.Items.Clear();
                cmbComm.Items.Add("Rate");
                cmbComm.Items.Add("Qty");
                cmbComm.Text = cmbComm.Items[0].ToString();
                // The TCS percentage restarts from the global setting each time the form is
                // cleared.
                TcsPer = Program.oGlobal.TcsPer;
                cmbtcs.Items.Clear();
                cmbtcs.Items.Add("Yes");
                cmbtcs.Items.Add("No");
                // Index 1 is No, so TCS starts switched off.
                cmbtcs.Text = cmbtcs.Items[1].ToString();
                lblCustomerTurnover.Text = "0";

                cmbRegisterd.Items.Clear();
                cmbRegisterd.Items.Add("Registered");
                cmbRegisterd.Items.Add("UnRegistered");
                cmbRegisterd.Items.Add("Composition");
                // Registered, at index 0, is the default. Fill_ControlsWithData overwrites this
                // text from the stored record when an existing purchase is loaded.
                cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();



            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Runs its checks in a fixed order, and each failed check stops the save with a message
        /// and usually moves focus to a field. The order is: date check, supplier reference
        /// present, duplicate supplier reference, duplicate bill number, customer chosen, at least
        /// one item, zero bill confirmation, and received amount not above the bill. Only after all
        /// of these does SaveFlag choose the New or Edit branch.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
                long Id = 0;
                string strSatus = "";
                // Validate_Date_License fills strSatus with the text shown when it rejects the
                // date.
                if (!LorraTor.MyString.Validate_Date_License(dtpDate.Value, ref strSatus))
                {
                    MessageBox.Show(strSatus, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpDate.Focus();
                    return;
                }
                long CustomerId = alstcustomerNew.SelId;
                // A tax type must be selected. With SelectedValue null, ToString throws and the
                // catch reports it.
                long TaxtypeId = long.Parse(cmbtaxtype.SelectedValue.ToString());
                string PurchaseNo = txtPurchaseInvNo.Text.ToString();
                // An empty supplier reference stops the save before any database check, since that
                // reference is part of the duplicate test below.
                if (txtPurchaseInvNo.Text == "")
                {
                    MessageBox.Show("Please enter SupplierRefNumber", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtPurchaseInvNo.Focus();
                    return;
                }
                // The duplicate test uses customer, supplier reference, prefix, GvId and tax type.
                // In Edit mode, GvId is set from the record id only further down, after this check
                // has already run.
                bool isDuplicate = ObjPurchaseDL.IsDuplicate_Record(CustomerId, PurchaseNo, txtPrefix.Text.ToString(), GvId, TaxtypeId);
                if (isDuplicate)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtInvNo.Focus();
                    return;
                }
                var objBillNum = new List<ABM6_Invoice.Defination.Invoice>();
                // intValidateNum keeps the bill number as typed so the retry prompt can offer the
                // next number. Text that is not a whole number throws here, and the catch shows
                // the error.
                int intValidateNum = int.Parse(txtInvNo.Text.ToString());

                // A second duplicate test checks the bill number itself, together with prefix,
                // suffix, GvId and tax type. The two trailing zeros are passed as they stand.
                isDuplicate = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text, txtSuffix.Text, int.Parse(txtInvNo.Text.ToString()), GvId, TaxtypeId, 0, 0);
                if (isDuplicate)
                {
                    MessageBox.Show("Record No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtInvNo.Focus();
                    return;
                }

                // The customer check comes after both database checks, so those checks have
                // already run with whatever SelId the selector held.
                if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstcustomerNew.Focus();
                    return;
                }

                // Set_DataObject copies the form into ObjInvoice. The item-count and amount checks
                // below read that object, so they must follow this call.
                Set_DataObject();


                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtBarCode.Focus();
                    return;
                }
                // A zero bill goes ahead only if the user answers Yes.
                if (ObjInvoice.BillAmt__IM_BillAmt == 0)
                {
                    DialogResult dialogResult = MessageBox.Show("Do You want to  allow Save Zero BillAmt ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dialogResult == DialogResult.No)
                    {
                        return;
                    }
                }
                // Saving is refused when the bill is less than the amount already received, and
                // equal amounts pass. For example, a bill of 500 with 500 received passes, while a
                // bill of 400 with 500 received stops.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Received Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // A SaveFlag other than New or Edit skips both branches. Id then stays 0, so the
                // grid is kept and only Get_InvNo runs below.
                if (SaveFlag == "New")
                {
                    if (alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        alstcustomerNew.Focus();
                        return;
                    }
                    ObjInvoice.SaveFlag = "New";
                    // New mode sends an empty WhereCondition, while Edit mode below sends one
                    // naming the record's IM_Id.
                    ObjInvoice.WhereCondition = "";
                    Id = ObjPurchaseDL.Save_BELLEVIO(ObjInvoice);

                    // Save_BELLEVIO returning 9 is taken here to mean the bill number is already taken.
                    // Answering Yes adds one to the number and runs the whole click handler again,
                    // with every check. For example, if 25 is taken, the retry tries 26, and if
                    // that returns 9 too it asks about 27. Each retry nests one call deeper.
                    if (Id == 9)
                    {
                        strSatus = "Bill No " + intValidateNum.ToString() + "   Already Exists " + Environment.NewLine;
                        strSatus = strSatus + " Do you want to incerement bill no from " + intValidateNum.ToString() + " to " + (intValidateNum + 1).ToString() + " ???";

                        DialogResult dialoadResult = MessageBox.Show(strSatus, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        switch (dialoadResult)
                        {
                            case DialogResult.No:
                                txtInvNo.Focus();
                                return;
                            case DialogResult.Yes:
                                // The retry reads the bill number back from txtInvNo, so changing
                                // this text is what carries the new number into the next attempt.
                                txtInvNo.Text = (intValidateNum + 1).ToString();
                                btnSave_Click(sender, e);
                                return;
                        }
                    }
                    // Any other positive id counts as saved. The form is cleared for the next
                    // entry but stays open, unlike the Edit branch.
                    if (Id > 0)
                    {
                        LogMessage = "Record Saved Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                    }
                    else
                    {
                        // A zero or negative result leaves the form filled, so the user can
                        // correct it and try again.
                        LogMessage = "Record Not Saved.";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                else if (SaveFlag == "Edit")
                {
                    if (alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        alstcustomerNew.Focus();
                        return;
                    }
                    // GvId is taken from the loaded record before saving, so later duplicate
                    // checks on this form pass this record's id.
                    GvId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    Id = ObjPurchaseDL.Save_BELLEVIO(ObjInvoice);

                    // In Edit mode a result of 9 is only reported. There is no offer to move to
                    // the next number.
                    if (Id == 9)
                    {
                        strSatus = "Bill No " + intValidateNum.ToString() + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show(strSatus);
                        txtInvNo.Focus();
                        return;
                    }
                    // An update counts as done for any result above 0. Otherwise the form stays
                    // open with its data.
                    if (Id > 0)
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
                    }

                }
                // blnGridChanged is cleared after every save attempt that reaches this point,
                // whether it succeeded or not.
                blnGridChanged = false;
                // After a successful save the grid is rebuilt from scratch. Rows and columns are
                // removed, and AddColumns recreates the layout that the index-based reads in this
                // form depend on.
                if (Id > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                }


                // Get_InvNo is called on every path that reaches here, including a failed save.
                Get_InvNo();
                alstcustomerNew.Focus();
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // Any exception in the checks or the save ends the handler here. The form keeps
                // its data, and the error is shown and logged.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Asks for confirmation only when the company INI value CloseWindowProbing under Common
        /// reads T. The call passes T as its last argument. Answering No keeps the form open.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult dialogResult = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dialogResult == DialogResult.No)
                    {
                        return;
                    }
                }
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Keeps the invoice number and challan number boxes in step with the typed bill number.
        /// For example, typing 25 sets the challan box to 25 and the invoice box to
        /// GetInvoiceNumber(25). An empty box counts as 0.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int intInvNo = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    // Text that is not a number, or is out of int range, makes Convert.ToInt32
                    // throw. The catch then reports it, and both dependent boxes stay unchanged.
                    intInvNo = Convert.ToInt32(txtInvNo.Text);
                }
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(intInvNo);
                txtChallanNo.Text = intInvNo.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies the current grid row back into the item entry controls so it can be changed. Only
        /// rows whose column 10 is I, and whose column 1 text has no T, are loaded. Other rows,
        /// including those with an empty column 10, leave the controls and Flag untouched.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow Dr = new DataGridViewRow();
                // CurrentRow is null when no cell is current. In that case Dr.Index throws and the
                // catch reports it.
                Dr = dataGridView1.CurrentRow;

                if (dataGridView1[10, Dr.Index].Value != null && dataGridView1[10, Dr.Index].Value.ToString() != "")
                {
                    // Column 1 is read without a null check, so a null there throws. Any text
                    // containing the letter T skips the row.
                    if (!dataGridView1[1, Dr.Index].Value.ToString().Contains('T'))
                    {
                        if (dataGridView1[10, Dr.Index].Value.ToString() == "I")
                        {
                            // IntRow is set before any field is copied, so it changes even if a
                            // later read fails.
                            IntRow = Dr.Index;
                            txtBarCode.Text = dataGridView1[3, Dr.Index].Value.ToString();
                            int ProcId = int.Parse(dataGridView1[4, Dr.Index].Value.ToString());
                            string ProcName = dataGridView1[5, Dr.Index].Value.ToString();
                            alstItem.SelText = ProcName.ToString();
                            alstItem.SelId = ProcId;

                            // Column 16 picks the rate mode radio button: R for rate, T for total,
                            // N for net amount. Anything else, null included, falls through to GST
                            // rate.
                            if (dataGridView1[16, Dr.Index].Value != null && (dataGridView1[16, Dr.Index].Value.ToString() == "R"))
                            {
                                rdRate.Checked = true; 
                            }
                            else if (dataGridView1[16, Dr.Index].Value != null && (dataGridView1[16, Dr.Index].Value.ToString() == "T"))
                            {
                                rdTotal.Checked = true;
                            }
                            else if (dataGridView1[16, Dr.Index].Value != null && (dataGridView1[16, Dr.Index].Value.ToString() == "N"))
                            {
                                rdNetAmt.Checked = true;
                            }
                            else
                            {
                                rdGSTRate.Checked = true;
                            }

                            // Columns 6, 12, 15, 40 and 42 onward are copied only when non-empty,
                            // so their boxes otherwise keep earlier values. Columns 7, 8, 9, 13,
                            // 23, 24, 28, 34, 46, 48 and 50 are read without that guard and throw
                            // if null.
                            if (dataGridView1[6, Dr.Index].Value != null && dataGridView1[6, Dr.Index].Value.ToString() != "")
                            {
                                txtSrNo.Text = dataGridView1[6, Dr.Index].Value.ToString();
                            }
                            txtGodown.Text = dataGridView1[7, Dr.Index].Value.ToString();
                            txtIPacking.Text = dataGridView1[8, Dr.Index].Value.ToString();
                            txtMrp.Text = dataGridView1[9, Dr.Index].Value.ToString();
                            txtRateNetAmt.Text = dataGridView1[13, Dr.Index].Value.ToString();
                            txtColor.Text = dataGridView1[23, Dr.Index].Value.ToString();
                            txtOffer.Text = dataGridView1[24, Dr.Index].Value.ToString();

                            if (dataGridView1[12, Dr.Index].Value != null && dataGridView1[12, Dr.Index].Value.ToString() != "")
                            {
                                // The HSN id in column 12 must parse as a long. Its display text
                                // comes from column 11.
                                alstHSNCode.SelId = long.Parse(dataGridView1[12, Dr.Index].Value.ToString());
                                alstHSNCode.SelText = dataGridView1[11, Dr.Index].Value.ToString();
                            }
                            if (dataGridView1[15, Dr.Index].Value != null && dataGridView1[15, Dr.Index].Value.ToString() != "")
                            {
                                txtCessType.Text = dataGridView1[15, Dr.Index].Value.ToString();
                            }


                            txtPcs.Text = dataGridView1[28, Dr.Index].Value.ToString();
                            txtRate.Text = dataGridView1[34, Dr.Index].Value.ToString();


                            if (dataGridView1[40, Dr.Index].Value != null && dataGridView1[40, Dr.Index].Value.ToString() != "")
                            {
                                txtDiscper.Text = dataGridView1[40, Dr.Index].Value.ToString();
                            }

                            txtcgstper.Text = dataGridView1[46, Dr.Index].Value.ToString();
                            txtsgstper.Text = dataGridView1[48, Dr.Index].Value.ToString();
                            txtIgstPer.Text = dataGridView1[50, Dr.Index].Value.ToString();


                            if (dataGridView1[42, Dr.Index].Value != null && dataGridView1[42, Dr.Index].Value.ToString() != "")
                            {
                                txtDiscAmt.Text = dataGridView1[42, Dr.Index].Value.ToString();
                            }


                            if (dataGridView1[47, Dr.Index].Value != null && dataGridView1[47, Dr.Index].Value.ToString() != "")
                            {
                                txtcgstAmt.Text = dataGridView1[47, Dr.Index].Value.ToString();
                            }
                            if (dataGridView1[49, Dr.Index].Value != null && dataGridView1[49, Dr.Index].Value.ToString() != "")
                            {
                                txtsgstAmt.Text = dataGridView1[49, Dr.Index].Value.ToString();
                            }
                            if (dataGridView1[51, Dr.Index].Value != null && dataGridView1[51, Dr.Index].Value.ToString() != "")
                            {
                                txtigstAmt.Text = dataGridView1[51, Dr.Index].Value.ToString();
                            }
                            if (dataGridView1[52, Dr.Index].Value != null && dataGridView1[52, Dr.Index].Value.ToString() != "")
                            {
                                txtTotalGST.Text = dataGridView1[52, Dr.Index].Value.ToString();
                            }
                            if (dataGridView1[53, Dr.Index].Value != null && dataGridView1[53, Dr.Index].Value.ToString() != "")
                            {
                                txtCessPer.Text = dataGridView1[53, Dr.Index].Value.ToString();
                            }
                            if (dataGridView1[54, Dr.Index].Value != null && dataGridView1[54, Dr.Index].Value.ToString() != "")
                            {
                                txtCessAmt.Text = dataGridView1[54, Dr.Index].Value.ToString();
                            }
                            if (dataGridView1[55, Dr.Index].Value != null && dataGridView1[55, Dr.Index].Value.ToString() != "")
                            {
                                txtNetAmt.Text = dataGridView1[55, Dr.Index].Value.ToString();
                            }
                            // Flag E is set only after every field has been copied, so a failure
                            // partway leaves Flag as it was.
                            Flag = "E";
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

        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // The Add button reads Edit before the row is loaded, so its caption changes even
                // when the row is skipped or fails to load.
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
