// The members of the size-grid GST purchase bill frmGPurchaseRESNew that no piece holds. Its
// Set_DataObject fills an ABM6_Invoice.Defination.Purchase, as the built GST purchase entries do;
// its load, save (PurchaseDL.Save_ZENVATEC; its sales twin frmGInvoiceRESNew saves through
// InvoiceDL.Save_ZENVATEC), clearing, reopening and charge totals are those of its closest twin
// frmGPurchaseZENVATECNew, whose controls it shares; its size grid (section PurchaseGInvoiceNewRES)
// and line add those of its twins frmGPRRESNew / frmGInvoiceRESNew.
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using ClassLibrary1;
using LorraTor;
using Weldano;
using IxveRix.Defination;

namespace ABM_6.Forms.GPurchase
{
    public partial class frmGPurchaseRESNew : Form
    {
        // The charge columns its FillSetChargesAndTotal / ReversSetChargesPerc write, as its twins number them.
        enum EnumDGVP { IgnoreInTotal = 0, GLCode = 2, Desc1 = 3, Perc = 5, ActCode = 31, Desc2 = 34, Total = 55 }

        /// <summary>
        /// Runs when the form is first shown, before it becomes active. It only themes the form and
        /// puts focus on the customer list; grid and field setup waits for the Activated handler.
        /// Any exception is shown to the user and written to the exception log, and the form stays
        /// open.
        /// </summary>
        private void frmGPurchaseRESNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                alstcustomerNew.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Set on the first activation so that frmGPurchaseRESNew_Activated does its setup only
        /// once. WinForms raises Activated each time the form regains focus, so without this guard
        /// every return to the form would rebuild the grid and clear the fields, losing a bill in
        /// progress.
        /// </summary>
        private bool blnActivatedDone;

        /// <summary>
        /// Does the form's real setup the first time it is activated. It themes the form, applies
        /// the user's rights, binds Esc to btnCancel, builds the grid, clears the header for a new
        /// bill, and warns when no sales account exists. Any exception is shown and written to the
        /// exception log.
        /// </summary>
        private void frmGPurchaseRESNew_Activated(object sender, EventArgs e)
        {
            try
            {
                if (blnActivatedDone) return;
                blnActivatedDone = true;
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // Esc now clicks btnCancel, which may ask for confirmation before the form closes.
                CancelButton = btnCancel;
                AddColumns();
                Clear_Controls();
                // An empty sales-account combo only draws this warning. Setup goes on and the form
                // stays usable.
                if (cmbSales.Items.Count == 0)
                {
                    MessageBox.Show("Create Account of Sales (GST and TAX Invoice)");
                }
                alstcustomerNew.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception en)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + en.Message + " Source : " + en.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the grid from the layout section PurchaseGInvoiceNewRES through
        /// SetGridViewInvoice, so any lines already in the grid are dropped. The shown callers use
        /// it on first activation and after a save that returned an id. blnGridChanged is held
        /// false while rows change, so Delete_RowFrom_ItemGridView skips its recalculation. The
        /// flag is set true again only if every step succeeds, so an exception leaves it false.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.CellSelect;
                dataGridView1.AllowUserToAddRows = false;
                AmiGridView.SetGridViewInvoice("PurchaseGInvoiceNewRES", "InvoiceChargesId", ref dataGridView1);
                // The cleared tick is the last column; row 0 stays hidden and the round off row
                // gets its tick, as the built GST entries lay theirs out.
                dataGridView1.Columns.Add(Ochk);
                dataGridView1.Rows[0].Visible = false;
                DataGridViewCheckBoxCell checkBoxCell = new DataGridViewCheckBoxCell();
                // The row second from the end gets a ticked checkbox in column 0.
                // SetChargesAndTotal reads that same cell at Count-2 as the rounding flag, so a
                // tick gives RndFlag "T". These indexes need at least two rows from
                // SetGridViewInvoice; with fewer, the index throws and the catch shows the error.
                dataGridView1.Rows[dataGridView1.Rows.Count - 2].Cells[0] = checkBoxCell;
                dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;
                // This width applies to the column just added, since Add appends it last.
                dataGridView1.Columns[dataGridView1.Columns.Count - 1].Width = 20;
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the header for a new bill. ObjInvoice is replaced by a fresh Purchase, so nothing
        /// from a previous or reopened bill reaches the next save. The three combos are refilled,
        /// so each falls back to its first entry. dataGridView1 is not touched here; only
        /// AddColumns removes the grid lines. The closing call to Clear_GridTextBoxes also empties
        /// the line-entry boxes and the pending size list.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                AmiTheme.ClearFormControls(this);
                ObjInvoice = new ABM6_Invoice.Defination.Purchase();
                alstcustomerNew.Clear();
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                alstHaste.Clear();
                // GvId goes back to 0, the value the duplicate checks in btnSave_Click receive for
                // a bill that has never been saved.
                GvId = 0;
                txtChallanNo.Text = "";
                txtBaleNo.Text = "";
                txtRemarks.Text = "";
                txtTransport.Text = "";
                txtNoOfBales.Text = "";
                // Refilling and then taking Items[0] makes "Credit Purchase" the default.
                // Fill_ControlsWithData maps a stored "Cash" back to "Cash Purchase" and any other
                // stored value to credit.
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Purchase");
                cmbCashCredit.Items.Add("Cash Purchase");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                // The text of cmbRegisterd is passed to PurchaseGridCalculate_BefoteDisc_GST in
                // every recalculation, and it is stored in and reloaded from Remarks3. The default
                // "Registered" therefore drives the tax calculation of a new bill until the user
                // changes it.
                cmbRegisterd.Items.Clear();
                cmbRegisterd.Items.Add("Registered");
                cmbRegisterd.Items.Add("UnRegistered");
                cmbRegisterd.Items.Add("Composition");
                cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();
                // The number format comes from the company INI section PurchaseGInvoiceNew, with
                // "00000" as default. A day, month or year letter in either case marks the
                // numbering as date-wise, and btnSave_Click then passes the bill date's month and
                // day to the duplicate-number check. With the default no letter matches, and this
                // method sets the flag only to true.
                string strInvFormat = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseGInvoiceNew", "NumberFormate", "00000");
                if (strInvFormat.Contains("M") || strInvFormat.Contains("m") || strInvFormat.Contains("Y") ||
                    strInvFormat.Contains("y") || strInvFormat.Contains("D") || strInvFormat.Contains("d"))
                {
                    blnDateWiseNumber = true;
                }
                Fill_CmbTaxType1();
                Fill_ComboItemGrp();
                Discount = 0;
                Clear_GridTextBoxes();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Checks run in a fixed order, and each failure focuses the control concerned and returns
        /// before anything is saved. The order is the three dates against the licence, the
        /// supplier's bill number, the two duplicate checks, and then Set_DataObject, whose true
        /// result aborts the save. The item-count and bill-amount checks read ObjInvoice, so they
        /// follow it. Any exception, such as non-numeric txtInvNo text in Convert.ToInt32, ends the
        /// save through the catch with the message shown and logged.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
                long id = 0;
                string strMsg = "";
                if (MyString.Validate_Date_License(dtpDate.Value, ref strMsg) == false)
                {
                    MessageBox.Show(strMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }
                // strMsg is emptied before each licence check, so each message starts from empty
                // text.
                strMsg = "";
                if (MyString.Validate_Date_License(dtpChallanDate.Value, ref strMsg) == false)
                {
                    MessageBox.Show(strMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpChallanDate.Focus();
                    return;
                }
                strMsg = "";
                if (MyString.Validate_Date_License(dtpLrDate.Value, ref strMsg) == false)
                {
                    MessageBox.Show(strMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpLrDate.Focus();
                    return;
                }
                if (txtPurchaseInvNo.Text == "")
                {
                    MessageBox.Show("Please Enter PurchaseInvoice Number", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    return;
                }
                // SelectedValue is parsed as a long. A combo with no selection makes ToString
                // throw, which ends the save through the catch.
                long taxtype = long.Parse(cmbtaxtype.SelectedValue.ToString());
                int day = 0;
                int mnth = 0;
                // Month and day stay 0 unless numbering is date-wise. With date-wise numbering, a
                // bill dated 5 March sends month 3 and day 5 to the duplicate check.
                if (blnDateWiseNumber)
                {
                    mnth = dtpDate.Value.Month;
                    day = dtpDate.Value.Day;
                }
                // The first check tests the bill's own number, built from prefix, suffix and
                // txtInvNo. The second tests the supplier's bill number for the selected customer.
                // Both receive GvId, which is 0 for a new bill and the record id once a bill has
                // been reopened, and both receive the tax type.
                if (ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(),
                    Convert.ToInt32(txtInvNo.Text.ToString()), GvId, taxtype, mnth, day))
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }
                if (ObjPurchaseDL.IsDuplicate_Record(alstcustomerNew.SelId, txtPurchaseInvNo.Text.ToString(), txtPrefix.Text.ToString(), GvId, taxtype))
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    return;
                }
                if (Set_DataObject()) return;
                // A bill with no item lines is refused, and focus goes to the group combo so that
                // entry starts there.
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }
                if (ObjInvoice.BillAmt__IM_BillAmt == 0)
                {
                    if (MessageBox.Show("Do You want to  allow Save Zero BillAmt ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        return;
                }
                // A received amount above the bill amount is refused outright, for example 1000
                // received on a bill of 900; equal amounts pass.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Received Amount is greter then Bill Amount.",
                        "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // This check tests the selected text, not the id, and it runs only after
                // ObjInvoice has been filled.
                if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstcustomerNew.Focus();
                    return;
                }
                // SaveFlag is not changed in this method. A value other than New or Edit saves
                // nothing and leaves id at 0, so the grid is not rebuilt below.
                if (SaveFlag == "New")
                {
                    ObjInvoice.SaveFlag = "New";
                    // The mode and where condition travel on the object itself. An empty condition
                    // goes with a new bill, and "IM_Id=" plus the record id goes with an edit.
                    ObjInvoice.WhereCondition = "";
                    id = ObjPurchaseDL.Save_ZENVATEC(ObjInvoice);
                    // A result of 9 is taken as a clash on the bill number, and it is tested
                    // before the success test, so 9 never counts as a saved id here. On Yes, the
                    // number rises by one and the whole handler runs again, repeating every check.
                    // For example, if bill 41 exists the retry tries 42; if 42 also exists, the
                    // question comes again for 42 to 43. The return after the recursive call keeps
                    // this run from reaching the code below.
                    if (id == 9)
                    {
                        string sMessage = "Bill No " + Convert.ToInt32(txtInvNo.Text).ToString() + "   Already Exists " + Environment.NewLine;
                        sMessage = sMessage + " Do you want to incerement bill no from " + Convert.ToInt32(txtInvNo.Text).ToString() + " to " + (Convert.ToInt32(txtInvNo.Text) + 1).ToString() + " ???";
                        if (MessageBox.Show(sMessage, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            txtInvNo.Focus();
                            return;
                        }
                        txtInvNo.Text = (Convert.ToInt32(txtInvNo.Text) + 1).ToString();
                        btnSave_Click(sender, e);
                        return;
                    }
                    // A new bill counts as saved for any result above 0 other than 9. The form is
                    // then cleared for the next bill and stays open.
                    if (id > 0)
                    {
                        LogMessage = "Record Saved Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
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
                    // GvId is taken from the loaded invoice id before saving, and the where
                    // condition limits the update to that one record.
                    GvId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    id = ObjPurchaseDL.Save_ZENVATEC(ObjInvoice);
                    // In edit mode a number clash is not retried; the user must change txtInvNo
                    // and save again.
                    if (id == 9)
                    {
                        MessageBox.Show("Bill No " + Convert.ToInt32(txtInvNo.Text).ToString() + "   Already Exists " + Environment.NewLine);
                        txtInvNo.Focus();
                        return;
                    }
                    // An update counts as done only for a result above 1, unlike the new branch's
                    // test of above 0. After clearing, the form closes.
                    if (id > 1)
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
                // Only a save that returned a positive id rebuilds the grid through AddColumns.
                // The IsDisposed test skips the rebuild when the edit branch's Close has disposed
                // the form. After a failed save, blnGridChanged stays false, so row deletions skip
                // their recalculation until SetAddItemNew sets the flag again.
                blnGridChanged = false;
                if (id > 0 && !IsDisposed)
                {
                    AddColumns();
                }
                alstcustomerNew.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing asks first only when Common/CloseWindowProbing in the company INI is "T",
            // which is also the result when the key is absent. Any other value closes the form at
            // once.
            if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
            {
                if (MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;
            }
            this.Close();
        }

        /// <summary>
        /// Reopens a saved bill. Read_Invoice loads ObjInvoice, and its fields are copied into the
        /// header controls. Fillgv then writes the grid, and GvId is set so that a later save's
        /// duplicate checks receive this id. FillSetChargesAndTotal writes the charge rows, and the
        /// grid is recalculated with the loaded registration type and reverse charge. An exception
        /// part-way leaves the controls partly filled and shows the error.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                ObjInvoice = ObjPurchaseDL.Read_Invoice(Id);
                // int.Parse of the id's text throws for a value outside the int range, which ends
                // the fill through the catch.
                alstcustomerNew.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = ObjInvoice.CustName.ToString();
                // These two fields keep the customer as it was when the bill was opened, even if
                // the user picks another one later.
                EditCustId = alstcustomerNew.SelId;
                EditCustName = alstcustomerNew.SelText;
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                cmbtaxtype.SelectedValue = ObjInvoice.TaxTypeId__IM_TaxTypeId;
                cmbInvType.SelectedValue = ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId;
                cmbSales.SelectedValue = ObjInvoice.SalesAccId__IM_SalesAccId;
                cmbCashCredit.Text = ObjInvoice.CashCredit__IM_CashCredit == "Cash" ? "Cash Purchase" : "Credit Purchase";
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtStrInvNo.Text = ObjInvoice.StrInvNo__IM_StrInvNo;
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                txtOrderNo.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                txtNoOfBales.Text = ObjInvoice.NoOFBale__IM_NoOfBale.ToString();
                txtPurchaseInvNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo;
                dtpCustRefDate.Value = ObjInvoice.CustRefDate__IM_CustRefDate;
                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                // The LR and order dates are taken from the record only when their numbers are
                // non-empty. Otherwise the pickers keep whatever value they already held.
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
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                txtTransportDetail.Text = ObjInvoice.PackedBy__IM_PackedBy;
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                // The registration type is stored in Remarks3 and put back as the combo's text.
                // Clear_Controls fills the combo with Registered, UnRegistered and Composition.
                cmbRegisterd.Text = ObjInvoice.Remarks3__IM_Remarks3;
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                txtAgentComPer.Text = ObjInvoice.AgentCommPer__IM_AgentCommPer.ToString();
                // Reverse charge is stored as "T"; any other stored value leaves the box
                // unchecked.
                chkReverseCharge.Checked = ObjInvoice.ReverseCharge__IM_ReverseCharge == "T";
                Fillgv(Id, ObjInvoice.OrderId__IM_OrderId);
                GvId = Id;
                FillSetChargesAndTotal();
                // The recalculation reads cmbRegisterd and chkReverseCharge, so it must follow the
                // header fill above to use the loaded values.
                AmiGridView.PurchaseGridCalculate_BefoteDisc_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");
                blnGridChanged = true;
                // Once any amount has been received against the bill, the supplier list is
                // disabled so that the party cannot be changed.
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
        /// Asks for confirmation when the grid reports a row deletion that can be cancelled. On Yes
        /// the deletion goes ahead, and the GST totals are recalculated only while blnGridChanged
        /// is set. On No, the deletion is cancelled, so the row stays, and it is made visible
        /// again.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                switch (MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        if (blnGridChanged)
                        {
                            AmiGridView.PurchaseGridCalculate_BefoteDisc_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");
                        }
                        break;
                    case DialogResult.No:
                        e.Cancel = true;
                        e.Row.Visible = true;
                        break;
                }
            }
            catch (Exception en)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + en.Message + " Source : " + en.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Refills the group filter from ComboItemGroup, with "--ALL--" (id 0) at the top, and
        /// selects the global default group. If the default group id is non-zero and matches none
        /// of the groups, this method selects nothing.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                #region Call Function
                List<ABM6_Item.ItemGroup> lstItem = new List<ABM6_Item.ItemGroup>();
                lstItem = Program.ObjItemDL.ComboItemGroup();

                cmbGroup.Items.Clear();
                cmbGroup.Items.Add(new Weldano.AmisysItem("--ALL--", 0));
                if (lstItem.Count > 0)
                {
                    for (int i = 0; i < lstItem.Count; i++)
                    {
                        cmbGroup.Items.Add(new Weldano.AmisysItem(lstItem[i].Name__IM_ItemName.ToString(), lstItem[i].Id__IM_ItemId));
                        // The Items index is i + 1 because "--ALL--" sits at index 0 ahead of the
                        // groups.
                        if (lstItem[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }
                    }
                    // With no default group, "--ALL--" is selected. If the list is empty, the
                    // combo keeps only "--ALL--" and its text is not set.
                    if (Program.oGlobal.ItemGroup == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                    }

                }
                #endregion
            }
            catch (Exception ex)
            {
                #region Catch Block
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                #endregion
            }
        }

        /// <summary>
        /// Renumbers column 0 of the item rows after lines are added, since inserting rows shifts
        /// the rows below. Every row's column 10 must be non-null. At the first null, ToString
        /// throws, the loop stops there and the catch shows the error, leaving later rows
        /// unnumbered. Summary rows are visited too, but they get a number only if their column 10
        /// holds "I".
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                #region Call Function
                long I_TotalRowCount;
                int i;
                I_TotalRowCount = dataGridView1.Rows.Count;
                for (i = 0; i < I_TotalRowCount; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        // The serial number is the grid index itself. Because of the hidden row 0,
                        // this numbers items from 1 only while every row before them is an "I"
                        // row.
                        dataGridView1[0, i].Value = i;
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                #region Catch Block
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                #endregion
            }
        }

        /// <summary>
        /// Sums a pieces line's sizes (7-9, 11-21) into its pieces (27, 28), times the colours of
        /// the line (24), as the ZENVATEC sales order does. Lines without sizes keep their pieces.
        /// </summary>
        public void Grid_Calculation()
        {
            int[] sizes = { 7, 8, 9, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21 };
            try
            {
                // The last row is skipped. Only item rows (column 10 "I") counted in pieces
                // (column 31 "P") are changed, so metre and kilo lines keep the quantities typed
                // for them.
                for (int r = 0; r < dataGridView1.Rows.Count - 1; r++)
                {
                    if (dataGridView1[10, r].Value == null || dataGridView1[10, r].Value.ToString() != "I") continue;
                    if (dataGridView1[31, r].Value == null || dataGridView1[31, r].Value.ToString() != "P") continue;
                    double total = 0;
                    bool sized = false;
                    foreach (int c in sizes)
                    {
                        if (dataGridView1[c, r].Value != null && dataGridView1[c, r].Value.ToString().Trim() != "")
                        {
                            // Non-numeric size text throws, and the empty catch then silently
                            // stops the pass, so rows before it are updated and rows after it are
                            // not. A cell holding 0 counts as given. A line that Set_Line wrote
                            // from a colour therefore counts as sized even when all its sizes are
                            // 0, and its pieces become 0.
                            total += Convert.ToDouble(dataGridView1[c, r].Value.ToString());
                            sized = true;
                        }
                    }
                    if (!sized) continue;
                    // For sizes S=2, M=3, L=5 and colour ids "4,9", column 27 gets 10 and column
                    // 28 gets 20. Ids with no comma, or an empty cell, count as one colour.
                    int len = 1;
                    string colours = Convert.ToString(dataGridView1[24, r].Value);
                    if (colours.Contains(","))
                    {
                        len = colours.Split(',').Length;
                    }
                    dataGridView1[27, r].Value = total;
                    dataGridView1[28, r].Value = Math.Round(total * len, 2);
                }
            }
            catch (Exception)
            {
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                if (alstItem.SelId == 0)
                {
                    MessageBox.Show("Enter Item", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstItem.Focus();
                    return;
                }
                if (txtmtrs.Text.ToString() == "")
                {
                    txtmtrs.Text = "0";
                }
                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }
                if (cmbPCSMtrs.Text == "PCS")
                {
                    // For PCS, a zero piece count is allowed only for items in the global GST
                    // charges group, comparing the group ids as text. MTRS and KG both need
                    // non-zero metres.
                    if (Convert.ToDouble(txtPcs.Text.ToString()) == 0 && alstItem.SelGroupId.ToString() != Program.oGlobal.GSTChargesGroup.ToString())
                    {
                        MessageBox.Show("Add Pcs");
                        txtPcs.Focus();
                        return;
                    }
                }
                else if (Convert.ToDouble(txtmtrs.Text.ToString()) == 0)
                {
                    MessageBox.Show("Add Mtrs");
                    txtmtrs.Focus();
                    return;
                }
                SetAddItemNew();
                // Where focus goes after adding comes from the Invoice section's AddItemFocus key.
                // "Item" focuses the item list and "Barcode" the barcode box. The default, and any
                // other value, focuses the group combo.
                string s = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "AddItemFocus", "Group");
                if (s == "Item")
                {
                    alstItem.Focus();
                }
                else if (s == "Barcode")
                {
                    txtBarCode.Focus();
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
        /// Writes the entered item into the grid: one line per colour of the size list (or one
        /// line when no sizes were given), each size in its column. When the customer's rate list
        /// prices the item by size groups, a colour gives one line per rate row whose sizes it
        /// holds, at that row's rate. Flag "E" writes the first line over the line being edited.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                if (alstItem.SelId == 0)
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstItem.Focus();
                    return;
                }
                // An empty rate becomes "0", which then raises the zero-rate question. This prompt
                // looks only at txtRate, even when the rate list later supplies the rates.
                if (txtRate.Text.ToString() == "")
                {
                    txtRate.Text = "0";
                }
                if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult drd = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (drd == DialogResult.No)
                    {
                        txtRate.Focus();
                        return;
                    }
                }
                // For a new line, the insert position is one past the count of item rows, so with
                // two item rows in the grid intAdd is 3. For an edit, it is the row being edited,
                // IntRow.
                int intAdd = 1;
                if (Flag == "N")
                {
                    for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                    {
                        if (dataGridView1[10, i].Value != null && dataGridView1[10, i].Value.ToString() == "I")
                        {
                            intAdd = intAdd + 1;
                        }
                    }
                }
                else
                {
                    intAdd = IntRow;
                }
                // blnGridChanged is held false while lines are written, so handlers that check it
                // skip recalculating. It is set back to true just before the final recalculation.
                blnGridChanged = false;
                DataTable dtRate = new DataTable();
                // The rate type comes from the SalesInvoiceNew section, default "1", even on this
                // purchase form. The rate list is looked up for the chosen customer and item.
                string ItemRateType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemRateType", "1");
                dtRate = Program.ObjRateListDL.ReadItem_Rate(alstcustomerNew.SelId, alstItem.SelId, "", ItemRateType);
                // Rate-list lines are used only when the list has more than one row and the size
                // dialog left at least one colour. Otherwise each colour, or the single
                // placeholder, gets one line at txtRate.
                bool rowadd = dtRate.Rows.Count > 1 && lstInvoiceTran.Count > 0;

                List<OrderTransaction> colours = lstInvoiceTran;
                if (colours.Count == 0)
                {
                    // A single null placeholder makes the loop write exactly one line with no
                    // sizes. That line takes its colour and colour ids from the text boxes.
                    colours = new List<OrderTransaction> { null };
                }
                for (int j = 0; j < colours.Count; j++)
                {
                    if (rowadd)
                    {
                        // Rate rows "S,M" at 300 and "L,XL" at 350, with a colour holding M=2 and
                        // XL=1, give two lines. One is at 300 with only S and M filled, the other
                        // at 350 with only L and XL. A colour holding no size of any rate row adds
                        // no line at all.
                        for (int Ri = 0; Ri < dtRate.Rows.Count; Ri++)
                        {
                            List<string> rowSizes = new List<string>();
                            if (dtRate.Rows[Ri]["Size"] != null && dtRate.Rows[Ri]["Size"].ToString() != "")
                            {
                                // Sizes are split on commas without trimming, and Size_Qty
                                // compares exactly, so " M" or "m" matches no size.
                                rowSizes.AddRange(dtRate.Rows[Ri]["Size"].ToString().Split(','));
                            }
                            bool size_exist = false;
                            foreach (string sz in rowSizes)
                            {
                                if (Size_Qty(colours[j], sz) > 0)
                                {
                                    size_exist = true;
                                }
                            }
                            if (!size_exist) continue;
                            double Rate = 0;
                            // An empty PRate gives a rate of 0 without any prompt.
                            if (dtRate.Rows[Ri]["PRate"] != null && dtRate.Rows[Ri]["PRate"].ToString() != "")
                            {
                                Rate = Convert.ToDouble(dtRate.Rows[Ri]["PRate"].ToString());
                            }
                            // intAdd rises after each line, so the lines of one add sit in
                            // consecutive rows, colour by colour and, within a colour, rate row by
                            // rate row.
                            Set_Line(intAdd, colours[j], rowSizes, Rate);
                            intAdd++;
                        }
                    }
                    else
                    {
                        Set_Line(intAdd, colours[j], null, double.Parse(txtRate.Text));
                        intAdd++;
                    }
                }
                // Flag, the button caption and the size list go back to add mode, so the next add
                // starts fresh. Clear_GridTextBoxes must come after every Set_Line, because
                // Set_Line reads the boxes. Grid_Calculation runs before the GST recalculation, so
                // the recalculation sees the summed pieces.
                Flag = "N";
                btnAdd.Text = "&Add";
                lstInvoiceTran = new List<OrderTransaction>();
                Fill_SequenceNo();
                Clear_GridTextBoxes();
                Grid_Calculation();
                blnGridChanged = true;
                AmiGridView.PurchaseGridCalculate_BefoteDisc_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        // The size codes of the rate list and the size dialog, with their grid columns.
        static readonly string[] SizeCodes = { "XS", "S", "M", "L", "XL", "2XL", "3XL", "4XL", "5XL", "6XL", "7XL", "8XL", "9XL", "10XL" };
        /// <summary>
        /// Both arrays must keep the same length and order. Set_Line writes SizeCodes[k] to column
        /// SizeColumns[k], and these columns are the ones Grid_Calculation sums.
        /// </summary>
        static readonly int[] SizeColumns = { 7, 8, 9, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21 };

        /// <summary>
        /// Returns a colour's quantity for a size code, matching the code exactly and by case; any
        /// other code gives 0. A null colour makes the property read throw. SetAddItemNew calls it
        /// only in rate-list mode, where the null placeholder is never used.
        /// </summary>
        static double Size_Qty(OrderTransaction t, string code)
        {
            switch (code)
            {
                case "XS": return t.XS__IT_XS;
                case "S": return t.S__IT_S;
                case "M": return t.M__IT_M;
                case "L": return t.L__IT_L;
                case "XL": return t.XL__IT_XL;
                case "2XL": return t.TwoXL__IT_2XL;
                case "3XL": return t.ThreeXL__IT_3XL;
                case "4XL": return t.FourXL__IT_4XL;
                case "5XL": return t.FiveXL__IT_5XL;
                case "6XL": return t.SixXL__IT_6XL;
                case "7XL": return t.SevenXL__IT_7XL;
                case "8XL": return t.EightXL__IT_8XL;
                case "9XL": return t.NineXL__IT_9XL;
                case "10XL": return t.TenXL__IT_10XL;
            }
            return 0;
        }

        /// <summary>
        /// Writes one line at row r (inserted unless a line is being edited): the item and boxes,
        /// the colour's sizes (only those of rowSizes when given), and the rate.
        /// </summary>
        void Set_Line(int r, OrderTransaction colour, List<string> rowSizes, double rate)
        {
            // In add mode a row is inserted at r and the rows below move down; in edit mode row r
            // is overwritten. Flag is then set to "N", so when one add writes several lines, only
            // the first replaces the edited line and the rest are inserted after it. For example,
            // editing row 4 with two colours overwrites row 4 and inserts row 5.
            if (Flag == "N")
            {
                dataGridView1.Rows.Insert(r, 1);
            }
            Flag = "N";
            // Column 0 takes r for now; Fill_SequenceNo renumbers once all lines are in.
            dataGridView1[0, r].Value = r;
            dataGridView1[1, r].Value = 0;
            dataGridView1[2, r].Value = txtBarCode.Text.ToString();
            dataGridView1[3, r].Value = alstItem.SelGroup.ToString();
            dataGridView1[4, r].Value = alstItem.SelId;
            dataGridView1[5, r].Value = alstItem.SelText;
            dataGridView1[6, r].Value = txtDesign.Text.ToString();
            dataGridView1[10, r].Value = "I";
            // Every size cell is cleared first, so an overwritten line keeps none of its old
            // sizes. With a colour, sizes outside rowSizes are written as 0. For rowSizes "S,M"
            // and a colour with S=2 and L=4, column S gets 2, M gets the colour's M and L gets 0.
            // Without a colour the cells stay null, and Grid_Calculation then leaves the typed
            // pieces alone.
            for (int k = 0; k < SizeCodes.Length; k++)
            {
                dataGridView1[SizeColumns[k], r].Value = null;
                if (colour != null)
                {
                    dataGridView1[SizeColumns[k], r].Value = (rowSizes == null || rowSizes.Contains(SizeCodes[k])) ? Size_Qty(colour, SizeCodes[k]) : 0;
                }
            }
            // The colour name and ids come from the size dialog's entry when it has them, and from
            // the text boxes otherwise. Grid_Calculation counts colours from column 24.
            dataGridView1[22, r].Value = colour != null && colour.Color__IT_Color != null ? colour.Color__IT_Color : txtColor.Text.ToString();
            dataGridView1[24, r].Value = colour != null && colour.ColorIds__IT_ColorIds != null ? colour.ColorIds__IT_ColorIds : txtColorId.Text.ToString();
            // The unit text maps to "M" for MTRS, "K" for KG, and "P" for anything else, including
            // PCS.
            if (cmbPCSMtrs.Text == "MTRS")
            {
                dataGridView1[31, r].Value = "M";
            }
            else if (cmbPCSMtrs.Text == "KG")
            {
                dataGridView1[31, r].Value = "K";
            }
            else
            {
                dataGridView1[31, r].Value = "P";
            }
            // Both piece columns start with the typed pieces. For a "P" line with sizes,
            // Grid_Calculation overwrites them later.
            dataGridView1[27, r].Value = txtPcs.Text.ToString();
            dataGridView1[28, r].Value = txtPcs.Text.ToString();
            dataGridView1[29, r].Value = txtmtrs.Text.ToString();
            // Column 33 takes the pieces for a "P" line and the metres otherwise.
            dataGridView1[33, r].Value = dataGridView1[31, r].Value.ToString() == "P" ? txtPcs.Text.ToString() : txtmtrs.Text.ToString();
            dataGridView1[34, r].Value = rate;
            dataGridView1[36, r].Value = txtMRP.Text.ToString();
            dataGridView1[37, r].Value = txtItemDecPer.Text.ToString();
            string s = txtDiscper.Text.ToString();
            dataGridView1[40, r].Value = s;
            // Column 40 keeps the discount as typed, and column 41 keeps the same text without %
            // and =. So "5%" gives "5" and "=200" gives "200".
            dataGridView1[41, r].Value = s.Replace("%", string.Empty).Replace("=", string.Empty).Trim();
            dataGridView1[43, r].Value = alstHSNCode.SelId.ToString();
            dataGridView1[44, r].Value = alstHSNCode.SelText;
            dataGridView1[46, r].Value = txtcgstper.Text.ToString();
            dataGridView1[48, r].Value = txtsgstper.Text.ToString();
            dataGridView1[50, r].Value = txtIgstPer.Text.ToString();
            // Setting the current cell scrolls the grid to the line just written.
            dataGridView1.CurrentCell = dataGridView1[0, r];
        }

        /// <summary>
        /// Empties the line-entry boxes after each add and on clearing. It refills the unit combo
        /// with PCS, MTRS and KG and selects PCS. It also drops the pending size list, so the next
        /// add made without the size dialog writes one plain line. frmflag and blnsizeflag are
        /// reset as well.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                alstItem.SelId = 0;
                alstItem.SelText = "";
                txtColor.Text = "";
                txtColorId.Text = "";
                txtBarCode.Text = "";
                txtDesign.Text = "";
                txtPcs.Text = "";
                txtmtrs.Text = "";
                txtRate.Text = "";
                txtRate1.Text = "";
                txtMRP.Text = "";
                txtItemDecPer.Text = "";
                txtDiscper.Text = "";
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
                cmbPCSMtrs.Items.Add("KG");
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                txtmtrs.Enabled = true;
                alstHSNCode.SelId = 0;
                alstHSNCode.SelText = "";
                txtcgstper.Text = "";
                txtsgstper.Text = "";
                txtIgstPer.Text = "";
                lstInvoiceTran = new List<OrderTransaction>();
                frmflag = false;
                blnsizeflag = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// Copies the fixed summary block at the foot of dataGridView1 onto ObjInvoice. Rows are
        /// counted back from the end, so the block must always be the last 33 rows. Row Count-33
        /// holds the item totals, rows Count-32 to Count-3 hold the charge, tax and subtotal lines,
        /// and the last two rows hold the round-off and the bill amount. Column 55 holds each row's
        /// amount and column 3 its description.
        /// </summary>
        private void SetChargesAndTotal()
        {
            // Any exception stops the copy at that point. Fields assigned before it keep their new
            // values, and fields after it, including the posting accounts at the end, keep
            // whatever ObjInvoice held before.
            try
            {
                // Rounding defaults to on. It changes only when the round-off row's column 0 holds
                // text.
                ObjInvoice.RndFlag__IM_RndFlag = "T";


                // This is the cell that AddColumns turned into a ticked checkbox, so a new bill
                // starts with rounding on.
                if (dataGridView1[0, dataGridView1.Rows.Count - 2].Value != null && dataGridView1[0, dataGridView1.Rows.Count - 2].Value.ToString() != "")
                {
                    Boolean IschkRndValue;
                    // Convert.ToBoolean accepts only "True" or "False" in any case. Other text
                    // throws and ends the copy through the catch block.
                    IschkRndValue = Convert.ToBoolean(dataGridView1[0, dataGridView1.Rows.Count - 2].Value.ToString());
                    if (IschkRndValue == true)
                    {
                        ObjInvoice.RndFlag__IM_RndFlag = "T";
                    }
                    else
                    {
                        ObjInvoice.RndFlag__IM_RndFlag = "F";
                    }
                }

                // Each item total is copied only when its cell has text. An empty cell leaves the
                // invoice's previous value in place rather than resetting it to zero.
                if (dataGridView1[28, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[28, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.Pcs__IM_Pcs = Convert.ToDouble(dataGridView1[28, dataGridView1.Rows.Count - 33].Value.ToString());
                }

                if (dataGridView1[29, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[29, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.Mtrs__IM_Mtrs = Convert.ToDouble(dataGridView1[29, dataGridView1.Rows.Count - 33].Value.ToString());
                }

                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.GTotalAmt01__IM_GTotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                }

                if (dataGridView1[42, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[42, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.GDiscAmt__IM_GDiscAmt = Convert.ToDouble(dataGridView1[42, dataGridView1.Rows.Count - 33].Value.ToString());
                }

                if (dataGridView1[45, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[45, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.GTaxable__IM_GTaxable = Convert.ToDouble(dataGridView1[45, dataGridView1.Rows.Count - 33].Value.ToString());
                }

                if (dataGridView1[47, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[47, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.GCGST__IM_GCGST = Convert.ToDouble(dataGridView1[47, dataGridView1.Rows.Count - 33].Value.ToString());
                }

                if (dataGridView1[49, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[49, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.GSGST__IM_GSGST = Convert.ToDouble(dataGridView1[49, dataGridView1.Rows.Count - 33].Value.ToString());
                }

                if (dataGridView1[51, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[51, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.GIGST__IM_GIGST = Convert.ToDouble(dataGridView1[51, dataGridView1.Rows.Count - 33].Value.ToString());
                }

                // The combined GST is summed after all three parts are read. Each part may still
                // hold an earlier value if its cell was empty. For example, 90 CGST + 90 SGST + 0
                // IGST gives 180.
                ObjInvoice.GST__IM_GST = ObjInvoice.GCGST__IM_GCGST + ObjInvoice.GSGST__IM_GSGST + ObjInvoice.GIGST__IM_GIGST;

                // The net amount is read from the same cell as TotalAmt01 just below.
                if (dataGridView1[55, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.GNetAmt__IM_GNetAmt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString());
                }

                if (dataGridView1[55, dataGridView1.Rows.Count - 33].Value == null || dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString() == "")
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString());
                }

                // Charge and tax lines follow a fixed order: charges 1-5, subtotal 2, taxes 1-5,
                // subtotal 3, charges 6-10, subtotal 4, taxes 6-10, subtotal 5, charges 11-15,
                // subtotal 6. Moving any row in the grid shifts every field after it.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // SetChargesPerc handles its own errors: a failure there shows its message and
                // stores null in the Perc field without stopping this copy.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                // As with charges 2-5, a null amount here is mapped to 0.
                ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[55, dataGridView1.Rows.Count - 32].Value == null ? 0 : Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 32].Value.ToString());
                // Descriptions are read with ToString and no null check. A null in column 3 of any
                // charge or tax row throws and stops the copy at that row.
                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
                if (dataGridView1[55, dataGridView1.Rows.Count - 31].Value == null)
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 31].Value.ToString());
                }

                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);
                if (dataGridView1[55, dataGridView1.Rows.Count - 30].Value == null)
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 30].Value.ToString());
                }

                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);

                if (dataGridView1[55, dataGridView1.Rows.Count - 29].Value == null)
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 29].Value.ToString());
                }

                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);

                if (dataGridView1[55, dataGridView1.Rows.Count - 28].Value == null)
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 28].Value.ToString());
                }

                // Subtotal rows are read without a null check and must always hold a number.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 27].Value.ToString());
                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);

                if (dataGridView1[55, dataGridView1.Rows.Count - 26].Value == null)
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 26].Value.ToString());
                }

                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);

                if (dataGridView1[55, dataGridView1.Rows.Count - 25].Value == null)
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 25].Value.ToString());
                }

                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);

                if (dataGridView1[55, dataGridView1.Rows.Count - 24].Value == null)
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 24].Value.ToString());
                }

                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                // From tax 4 onward every amount is read without a null check, so these cells must
                // never be null.
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 23].Value.ToString());
                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 22].Value.ToString());
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 21].Value.ToString());
                ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, dataGridView1.Rows.Count - 20].Value.ToString();
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count - 20);
                ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 20].Value.ToString());
                ObjInvoice.Charges07Desc__IM_Charges07Desc = dataGridView1[3, dataGridView1.Rows.Count - 19].Value.ToString();
                ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc(dataGridView1.Rows.Count - 19);
                ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 19].Value.ToString());
                ObjInvoice.Charges08Desc__IM_Charges08Desc = dataGridView1[3, dataGridView1.Rows.Count - 18].Value.ToString();
                ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc(dataGridView1.Rows.Count - 18);
                ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 18].Value.ToString());
                ObjInvoice.Charges09Desc__IM_Charges09Desc = dataGridView1[3, dataGridView1.Rows.Count - 17].Value.ToString();
                ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc(dataGridView1.Rows.Count - 17);
                ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 17].Value.ToString());
                ObjInvoice.Charges10Desc__IM_Charges10Desc = dataGridView1[3, dataGridView1.Rows.Count - 16].Value.ToString();
                ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc(dataGridView1.Rows.Count - 16);
                ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 16].Value.ToString());
                ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 15].Value.ToString());
                ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[3, dataGridView1.Rows.Count - 14].Value.ToString();
                ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc(dataGridView1.Rows.Count - 14);
                ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 14].Value.ToString());
                ObjInvoice.tax07Desc__IM_Tax07Desc = dataGridView1[3, dataGridView1.Rows.Count - 13].Value.ToString();
                ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc(dataGridView1.Rows.Count - 13);
                ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 13].Value.ToString());
                ObjInvoice.tax08Desc__IM_Tax08Desc = dataGridView1[3, dataGridView1.Rows.Count - 12].Value.ToString();
                ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc(dataGridView1.Rows.Count - 12);
                ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 12].Value.ToString());
                ObjInvoice.tax09Desc__IM_Tax09Desc = dataGridView1[3, dataGridView1.Rows.Count - 11].Value.ToString();
                ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc(dataGridView1.Rows.Count - 11);
                ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 11].Value.ToString());
                ObjInvoice.tax10Desc__IM_Tax10Desc = dataGridView1[3, dataGridView1.Rows.Count - 10].Value.ToString();
                ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc(dataGridView1.Rows.Count - 10);
                ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 10].Value.ToString());
                ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 9].Value.ToString());
                ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView1[3, dataGridView1.Rows.Count - 8].Value.ToString();
                ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc(dataGridView1.Rows.Count - 8);
                ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 8].Value.ToString());
                ObjInvoice.Charges12Desc__IM_Charges12Desc = dataGridView1[3, dataGridView1.Rows.Count - 7].Value.ToString();
                ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc(dataGridView1.Rows.Count - 7);
                ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 7].Value.ToString());
                ObjInvoice.Charges13Desc__IM_Charges13Desc = dataGridView1[3, dataGridView1.Rows.Count - 6].Value.ToString();
                ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc(dataGridView1.Rows.Count - 6);
                ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 6].Value.ToString());
                ObjInvoice.Charges14Desc__IM_Charges14Desc = dataGridView1[3, dataGridView1.Rows.Count - 5].Value.ToString();
                ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc(dataGridView1.Rows.Count - 5);
                ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 5].Value.ToString());
                ObjInvoice.Charges15Desc__IM_Charges15Desc = dataGridView1[3, dataGridView1.Rows.Count - 4].Value.ToString();
                ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc(dataGridView1.Rows.Count - 4);
                ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 4].Value.ToString());
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 3].Value.ToString());
                // The round-off amount comes from the same row whose column 0 set the rounding
                // flag above.
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 2].Value.ToString());
                // The last row's amount becomes BillAmt__IM_BillAmt, the field btnSave_Click tests
                // for zero and against the received amount.
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString());

                // Posting accounts come from global purchase settings, not from the grid. They are
                // assigned only if every read above succeeded.
                ObjInvoice.Charges11AccId__IM_Charges11AccId = Program.oGlobal.TCSAcc_P;
                // Only charge 11, taxes 7 to 10 and the round-off get an account here. The other
                // charge and tax rows are given none by this method.
                ObjInvoice.Tax07AccId__IM_Tax07AccId = Program.oGlobal.CESSAcc_P;
                ObjInvoice.Tax08AccId__IM_Tax08AccId = Program.oGlobal.CGSTAcc_P;
                ObjInvoice.Tax09AccId__IM_Tax09AccId = Program.oGlobal.SGSTAcc_P;
                ObjInvoice.Tax10AccId__IM_Tax10AccId = Program.oGlobal.IGSTAcc_P;
                ObjInvoice.RndOffAccId__IM_RndOffAccId = Program.oGlobal.RoundOffPurchase;
            }
            catch (Exception ex)
            {
                // The error is both shown to the user and written to the exception log. Execution
                // continues with the invoice partly filled.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Builds the comma-joined text "Type,Value,Rate,ExpDesc,ExpType" for one summary row. It
        /// returns null if any step throws.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {

            try
            {
                // Column 31 must be non-null, or the method returns null.
                string Type = dataGridView1[31, intRow].Value.ToString();
                double Value;
                // A null value in column 5 is treated as 0. Non-numeric text throws.
                if (dataGridView1[5, intRow].Value == null)
                {
                    Value = 0;
                }
                else
                {
                    Value = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }

                double Rate;
                string Unit;
                // Column 34 holds the rate, with an optional trailing operator symbol.
                if (dataGridView1[34, intRow].Value == null)
                {
                    Unit = "";
                    Rate = 0;
                }
                else
                {
                    // A non-null cell is taken as text; the branches below split it into symbol
                    // and number.
                    Unit = dataGridView1[34, intRow].Value.ToString();
                }
                string ExpType;
                // Column 2 must be non-null. Its text is placed into the result unescaped, so a
                // comma inside it adds an extra field to the joined string.
                string ExpDesc = dataGridView1[2, intRow].Value.ToString();
                // Every branch below sets ExpType, so this blank never reaches the result. Rate is
                // likewise reset to 0 before the branches, which replaces the value set in the
                // null case.
                ExpType = " ";
                Rate = 0;
                // With two or more characters, a trailing *, x, X, % or = is split off as ExpType
                // and the rest is parsed as the rate. For example, "18%" gives "%" and 18, and
                // "2.5x" gives "x" and 2.5. Any other ending, such as "12", gives "#" and 12.
                if (Unit.Length > 1)
                {
                    string LastChar;
                    LastChar = Unit.Substring(Unit.Length - 1, 1);
                    if (LastChar == "*" | LastChar == "x" | LastChar == "X" | LastChar == "%" | LastChar == "=")
                    {
                        ExpType = LastChar;
                        // A symbol with nothing numeric before it, such as "a%", makes
                        // double.Parse throw, and the method returns null.
                        Rate = double.Parse(Unit.Substring(0, Unit.Length - 1));
                    }
                    else
                    {
                        ExpType = "#";
                        Rate = double.Parse(Unit.ToString());
                    }
                }
                else if (Unit.Length == 1)
                {
                    // A one-character value is parsed as a plain number, so "5" gives 5 with "#".
                    // A lone "%" throws, and the method returns null.
                    Rate = double.Parse(Unit);
                    ExpType = "#";
                }
                else
                {
                    Rate = 0;
                    ExpType = "#";
                }

                // Value and Rate are formatted with the current culture. Under a culture that uses
                // a decimal comma, 2.5 becomes "2,5", which adds an extra field to this
                // comma-separated string. As an example, Type "P", Value 1000, Rate 18,
                // description "Freight" and ExpType "%" give "P,1000,18,Freight,%".
                string GetValueRate = Type + "," + Value + "," + Rate + "," + ExpDesc + "," + ExpType;

                return GetValueRate;
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Callers receive null in place of the rate text after an error has been shown and
                // logged.
                return null;
            }
        }
    }
}
