/*
 * Loads branches, consignee/consignor accounts, haste accounts and fixed choice lists into the
 * combos, then either shows a fresh order number (new) or copies a stored order onto the controls
 * through Fill_ControlsWithData (edit or view). Edits to packages, weight, rate or rate type rerun
 * Calculate to refresh the total. Save checks the four account selections, recalculates, copies
 * every control back into ObjOrder and hands it to Save_LROrder. SaveFlag and GvId must be set by
 * the caller before the form loads, since Load, Fill_ControlsWithData and Save all branch on them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Weldano;
using IxveRix.Defination;

namespace ABM_6.Forms.Transaction
{
    /// <summary>
    /// The LR order (a booking of a load before its LR is made, order_master type "O"): branch,
    /// consignee, consignor, haste, stations, truck, LR type, packages and weight, and the freight
    /// (rate: fixed, x weight or x packages). Saved through OrderDL.Save_LROrder and read back
    /// through Read_Challan_OrderLR, the read the LR entry takes an order from.
    /// </summary>
    public partial class frmLROrderEntryNew : Form
    {
        /// <summary>
        /// Holds the text that is shown and logged, both for errors and for the success message.
        /// </summary>
        string LogMessage;
        /// <summary>
        /// "New" fetches a number on load and starts a fresh Order on save; "Edit" saves with a
        /// where condition on GvId; "View" disables Save.
        /// </summary>
        public string SaveFlag = "New";
        public string Flag = "N";
        /// <summary>
        /// Id of the order being edited; replaced by whatever Save_LROrder returns.
        /// </summary>
        public long GvId;
        /// <summary>
        /// In edit mode this keeps the order that was read, so fields the form never touches go
        /// back to Save_LROrder as they were read.
        /// </summary>
        IxveRix.Defination.Order ObjOrder = new IxveRix.Defination.Order();
        IxveRix.DataLayer.OrderDL ObjOrderDL = new IxveRix.DataLayer.OrderDL(Program.MyCmp2, Program.oGlobal);
        ABM6_Account.DataLayer.BranchDL ObjBranchDL = new ABM6_Account.DataLayer.BranchDL(Program.MyCmp2, Program.oGlobal);

        public frmLROrderEntryNew()
        {
            InitializeComponent();
        }

        private void frmLROrderEntryNew_Load(object sender, EventArgs e)
        {
            try
            {
                AmiTheme2016.ApplyTheme(this);
                this.CancelButton = btnCancel;
                Fill_Combos();
                if (SaveFlag == "New")
                {
                    // Only a preview: Save asks GetInvNo again rather than reading this box.
                    txtOrderNo.Text = ObjOrderDL.GetInvNo().ToString();
                }
            }
            catch (Exception ex)
            {
                // The form stays open after an error; the message names the form and the method.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_Combos()
        {
            // Called from both Load and Fill_ControlsWithData; once the branch list is bound, the
            // second call returns here so no list is added twice.
            if (cmbSales.Items.Count > 0) { return; }
            DataTable dtInfo = new DataTable();
            ObjBranchDL.ReadAll_DataTable(ref dtInfo, Program.oGlobal.BranchId);
            cmbSales.DisplayMember = "BM_AccName";
            cmbSales.ValueMember = "BM_AccId";
            cmbSales.DataSource = dtInfo;

            // Customer and supplier group numbers joined with a comma; the same item objects go
            // into both the consignee and the consignor list.
            string GrpNo = Program.oGlobal.GrpCustomer.ToString() + "," + Program.oGlobal.GrpSupplier.ToString();
            List<AmisysItem> lstAccount = Program.ObjAccountDL.GetAccountListByGroupNo(GrpNo);
            if (lstAccount != null)
            {
                foreach (AmisysItem item in lstAccount)
                {
                    cmbCustomer.Items.Add(item);
                    cmbConsignor.Items.Add(item);
                }
            }
            List<ABM6_Account.Account> lstHaste = Program.ObjAccountDL.comboHaste();
            if (lstHaste != null)
            {
                foreach (ABM6_Account.Account acc in lstHaste)
                {
                    // Wrapped as AmisysItem so Pick_Item and Chosen can cast every haste entry.
                    cmbHaste.Items.Add(new AmisysItem(acc.Name__AM_AccName, acc.Id__AM_AccId));
                }
            }
            cmbCashCredit.Items.AddRange(new object[] { "Credit Sale", "Cash Sale" });
            cmbCashCredit.SelectedIndex = 0;
            cmbLRType.Items.AddRange(new object[] { "To Pay", "Paid", "TBB" });
            cmbLRType.SelectedIndex = 0;
            cmbWeightType.Items.AddRange(new object[] { "KG", "MT" });
            cmbWeightType.SelectedIndex = 0;
            // These strings must match what Calculate compares, including the "Packgaes" spelling.
            // Setting SelectedIndex fires Amount_Changed, so the total starts as "0" while the
            // rate box is empty.
            cmbPCSMtrs.Items.AddRange(new object[] { "Fixed", "Rate * Weight", "Rate * Packgaes" });
            cmbPCSMtrs.SelectedIndex = 0;
        }

        /// <summary>
        /// Scans every item and casts it to AmisysItem; without a match the selection is left as it
        /// was, and with duplicates the last match wins.
        /// </summary>
        private static void Pick_Item(ComboBox cmb, long Value)
        {
            for (int i = 0; i < cmb.Items.Count; i++)
            {
                if (((AmisysItem)cmb.Items[i]).Value == Value)
                {
                    cmb.SelectedIndex = i;
                }
            }
        }

        /// <summary>
        /// 0 means nothing selected, which Save treats as a missing account.
        /// </summary>
        private static long Chosen(ComboBox cmb)
        {
            return cmb.SelectedItem == null ? 0 : ((AmisysItem)cmb.SelectedItem).Value;
        }

        /// <summary>
        /// A failed parse leaves 0, so "", " " or "abc" all count as 0.
        /// </summary>
        private static double ToDouble(string Text)
        {
            double value;
            double.TryParse(Text.Trim(), out value);
            return value;
        }

        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                Fill_Combos();
                GvId = Id;
                // Everything below is taken from this one read.
                ObjOrder = ObjOrderDL.Read_Challan_OrderLR(Id);
                txtOrderNo.Text = ObjOrder.InvNo__IM_InvNo.ToString();
                dtpDate.Value = ObjOrder.Date__IM_Date;
                // The branch list is data-bound, so the branch is chosen by value rather than
                // through Pick_Item.
                cmbSales.SelectedValue = Convert.ToDecimal(ObjOrder.SalesAccId__IM_SalesAccId);
                Pick_Item(cmbCustomer, ObjOrder.CustomerId__IM_CustId);
                Pick_Item(cmbConsignor, ObjOrder.Customer2Id__IM_Cust2Id);
                Pick_Item(cmbHaste, ObjOrder.HasteId__IM_HasteId);
                // The reverse of the mapping in Save: "Cash" shows "Cash Sale", any other stored
                // value "Credit Sale".
                cmbCashCredit.Text = ObjOrder.CashCredit__IM_CashCredit == "Cash" ? "Cash Sale" : "Credit Sale";
                txtFromStation.Text = ObjOrder.From__IM_From;
                txtToStation.Text = ObjOrder.To__IM_To;
                txtTruckType.Text = ObjOrder.vehicleType__IM_vehicleType;
                // Capacity is kept in the packing-charges field, and the three notes hold LR type,
                // rate type and weight type; setting Text selects the matching list entry.
                txtCapacity.Text = ObjOrder.PackinCharges__IM_PackingCharges.ToString();
                cmbLRType.Text = ObjOrder.Note1__IM_Note1;
                cmbPCSMtrs.Text = ObjOrder.Note2__IM_Note2;
                cmbWeightType.Text = ObjOrder.Note3__IM_Note3;
                txtPcs.Text = ObjOrder.Pcs__IM_Pcs.ToString();
                txtMtrs.Text = ObjOrder.Mtrs__IM_Mtrs.ToString();
                txtRate.Text = ObjOrder.Charges01Amt__IM_Charges01Amt.ToString();
                txtTotal.Text = ObjOrder.BillAmt__IM_BillAmt.ToString();
                txtRemarks.Text = ObjOrder.Remarks1__IM_Remarks1;
                if (SaveFlag == "View")
                {
                    btnSave.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>The freight, as the LR entry works it out: "Fixed" takes the rate, "Rate *
        /// Packgaes" multiplies it by the packages, anything else by the weight.</summary>
        public void Calculate()
        {
            double dblRate = ToDouble(txtRate.Text), dblAmt;
            if (cmbPCSMtrs.Text == "Fixed")
            {
                dblAmt = dblRate;
            }
            else if (cmbPCSMtrs.Text == "Rate * Packgaes")
            {
                dblAmt = dblRate * ToDouble(txtPcs.Text);
            }
            else
            {
                dblAmt = dblRate * ToDouble(txtMtrs.Text);
            }
            // Rounded to two places away from zero; rate 2.5 with rate type "Rate * Packgaes" and
            // 3 packages gives "7.5".
            txtTotal.Text = Math.Round(dblAmt, 2, MidpointRounding.AwayFromZero).ToString();
        }

        private void Amount_Changed(object sender, EventArgs e)
        {
            Calculate();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The branch is checked by bound value, the other three by AmisysItem value.
                if (cmbSales.SelectedValue == null || Chosen(cmbCustomer) == 0 || Chosen(cmbConsignor) == 0 || Chosen(cmbHaste) == 0)
                {
                    MessageBox.Show("Please select the branch, consignee, consignor and haste.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Recomputed so the saved total follows the current inputs even after
                // Fill_ControlsWithData put back a stored total.
                Calculate();
                if (SaveFlag == "New")
                {
                    // A new order gets its number at save time; edits keep the number they were
                    // read with.
                    ObjOrder = new IxveRix.Defination.Order();
                    ObjOrder.InvNo__IM_InvNo = ObjOrderDL.GetInvNo();
                }
                ObjOrder.SaveFlag = SaveFlag;
                // "O" marks this row in order_master as an LR order.
                ObjOrder.Type__IM_Type = "O";
                ObjOrder.Year__IM_Year = Program.MyCmp2.CurrentYear;
                ObjOrder.UserId__IM_UserId = Program.UserId;
                // The same number goes into all three number fields, as text in two of them.
                ObjOrder.InvoiceNumber__IM_InvoiceNo = ObjOrder.InvNo__IM_InvNo.ToString();
                ObjOrder.StrInvNo__IM_StrInvNo = ObjOrder.InvNo__IM_InvNo.ToString();
                ObjOrder.Date__IM_Date = dtpDate.Value.Date;
                ObjOrder.Time__IM_Time = DateTime.Now;
                ObjOrder.SalesAccId__IM_SalesAccId = Convert.ToInt32(cmbSales.SelectedValue);
                ObjOrder.CustomerId__IM_CustId = (int)Chosen(cmbCustomer);
                ObjOrder.Customer2Id__IM_Cust2Id = Chosen(cmbConsignor);
                ObjOrder.HasteId__IM_HasteId = (int)Chosen(cmbHaste);
                ObjOrder.CashCredit__IM_CashCredit = cmbCashCredit.Text == "Cash Sale" ? "Cash" : "Credit";
                ObjOrder.From__IM_From = txtFromStation.Text.Trim();
                ObjOrder.To__IM_To = txtToStation.Text.Trim();
                ObjOrder.vehicleType__IM_vehicleType = txtTruckType.Text.Trim();
                ObjOrder.PackinCharges__IM_PackingCharges = ToDouble(txtCapacity.Text);
                ObjOrder.Note1__IM_Note1 = cmbLRType.Text;
                ObjOrder.Note2__IM_Note2 = cmbPCSMtrs.Text;
                ObjOrder.Note3__IM_Note3 = cmbWeightType.Text;
                ObjOrder.Pcs__IM_Pcs = ToDouble(txtPcs.Text);
                ObjOrder.Mtrs__IM_Mtrs = ToDouble(txtMtrs.Text);
                ObjOrder.Charges01Amt__IM_Charges01Amt = ToDouble(txtRate.Text);
                ObjOrder.BillAmt__IM_BillAmt = ToDouble(txtTotal.Text);
                ObjOrder.Remarks1__IM_Remarks1 = txtRemarks.Text.Trim();
                // An order from this form carries no item lines, so an empty list is sent instead
                // of null.
                if (ObjOrder.InvoiceItemDetail == null)
                {
                    ObjOrder.InvoiceItemDetail = new List<OrderTransaction>();
                }
                if (SaveFlag == "Edit")
                {
                    // Only edits name the row to update; a new order has no where condition.
                    ObjOrder.WhereCondition = "IM_Id = " + GvId;
                }
                // The form closes only on a positive id; otherwise it stays open with no message.
                GvId = ObjOrderDL.Save_LROrder(ObjOrder);
                if (GvId > 0)
                {
                    LogMessage = "Record Saved Successfully.";
                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Also bound to Esc through CancelButton in Load.
            this.Close();
        }
    }
}
