/*
 * Handles the advance-payment entry part of the order form and the running freight arithmetic
 * beside it. The freight handlers parse numeric boxes, treating blank or unparsable text as zero,
 * and write rounded results into other boxes. When the handlers are attached to the boxes they are
 * named for, each write starts the next step: quantity × rate feeds the lorry total, Calculate2
 * turns that into transporter freight, and the freight feeds the transporter balance; party total,
 * Calculate, party freight and party balance form the same chain. For advances, the leading digit
 * of the chosen advance type sets strType, the payment-account list and which pickers are enabled;
 * ValidateNew_Advance checks the entry, and Set_DataObject_Advance copies the fields into
 * ObjAvouchers. Clear_Controls_Advance resets the entry for a new "AP" voucher and rebuilds the
 * grid through AddColumns and FillGV_New.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ABM_6.MDI;

using IxveRix;
using IxveRix.Defination;
using IxveRix.DataLayer;

using ABM6_Item;
using ABM6_Item.Defination;
using ABM6_Item.DataLayer;

using ABM6_Voucher;
using ABM6_Voucher.Defination;
using ABM6_Voucher.DataLayer;

using LorraTor;

using ABM6_Reports;

using ABM6_Account;
using ABM6_Account.Defination;
using ABM6_Account.DataLayer;

using Weldano;

using ABM6_Utilites;

namespace ABM_6.Forms.Order
{
    public partial class frmOrderCALRIVIONew : Form
    {
        /// <summary>
        /// Recomputes the lorry total from txtQtyT and txtRateT. Both boxes are read every time, so
        /// the result is the same whichever of the two changed.
        /// </summary>
        private void txtQtyT_TextChanged(object sender, EventArgs e)
        {
            double Amt = 0;
            double Qty = 0;
            double Rate = 0;

            // An empty box, or text that does not parse as a number in the current culture,
            // counts as zero.
            if (txtQtyT.Text.Length > 0)
                double.TryParse(txtQtyT.Text.ToString(), out Qty);


            if (txtRateT.Text.Length > 0)
                double.TryParse(txtRateT.Text.ToString(), out Rate);

            // A blank or unparsable quantity or rate stays 0 here, so the product and the lorry
            // total also come out as 0.
            Amt = Qty * Rate;

            // Midpoints round away from zero, e.g. 10.5 × 12.25 = 128.625 becomes 128.63, where
            // banker's rounding would give 128.62.
            Amt = Math.Round(Amt, 2, MidpointRounding.AwayFromZero);

            // Setting Text raises txtLorryTotal's TextChanged event, so any handler attached to it
            // runs next.
            txtLorryTotal.Text = Amt.ToString();

        }

        /// <summary>
        /// Party-side detention is the sum of the loading, unloading and border detention boxes,
        /// each counting as zero when blank or unparsable.
        /// </summary>
        private void txtFDeteLoading_TextChanged(object sender, EventArgs e)
        {
            double Det = 0;
            double Det1 = 0;
            double Det2 = 0;
            double Det3 = 0;

            if (txtFDeteLoading.Text.Length > 0)
                Double.TryParse(txtFDeteLoading.Text.ToString(), out Det1);
            if (txtFDeteUnLoading.Text.Length > 0)
                Double.TryParse(txtFDeteUnLoading.Text.ToString(), out Det2);
            if (txtFDeteBorder.Text.Length > 0)
                Double.TryParse(txtFDeteBorder.Text.ToString(), out Det3);

            // For example, 1.5 + 2.25 + an empty border box gives 3.75.
            Det = Det1 + Det2 + Det3;

            Det = Math.Round(Det, 2, MidpointRounding.AwayFromZero);

            // Calculate reads this box, so the party freight depends on this result being written
            // first.
            txtDetantion.Text = Det.ToString();
        }

        /// <summary>
        /// Transporter-side twin of the party detention sum, reading the T boxes and writing
        /// txtTDetantion, which Calculate2 reads.
        /// </summary>
        private void txtTDeteLoading_TextChanged(object sender, EventArgs e)
        {
            double Det = 0;
            double Det1 = 0;
            double Det2 = 0;
            double Det3 = 0;

            if (txtTDeteLoading.Text.Length > 0)
                Double.TryParse(txtTDeteLoading.Text.ToString(), out Det1);
            if (txtTDeteUnLoading.Text.Length > 0)
                Double.TryParse(txtTDeteUnLoading.Text.ToString(), out Det2);
            if (txtTDeteBorder.Text.Length > 0)
                Double.TryParse(txtTDeteBorder.Text.ToString(), out Det3);

            Det = Det1 + Det2 + Det3;

            Det = Math.Round(Det, 2, MidpointRounding.AwayFromZero);

            txtTDetantion.Text = Det.ToString();
        }

        /// <summary>
        /// Any change to the party total recomputes the party freight through Calculate.
        /// </summary>
        private void txtPartyTotal_TextChanged(object sender, EventArgs e)
        {
            Calculate();
        }

        /// <summary>
        /// Any change to the lorry total recomputes the transporter freight through Calculate2.
        /// </summary>
        private void txtLorryTotal_TextChanged(object sender, EventArgs e)
        {
            Calculate2();
        }

        /// <summary>
        /// Party balance is freight minus advance. Unlike the freight totals, the difference is
        /// shown without rounding.
        /// </summary>
        private void txtpFreight_TextChanged(object sender, EventArgs e)
        {
            double Bal = 0;
            double pFreight = 0;
            double pAdv = 0;

            if (txtpFreight.Text.Length > 0)
                Double.TryParse(txtpFreight.Text.ToString(), out pFreight);
            if (txtPAdvance.Text.Length > 0)
                Double.TryParse(txtPAdvance.Text.ToString(), out pAdv);

            // For example, freight 5000 and advance 2000 give a balance of 3000.
            Bal = pFreight - pAdv;
            txtPBal.Text = Bal.ToString();
        }

        /// <summary>
        /// Transporter balance is freight minus advance minus commission, with each blank or
        /// unparsable box counting as zero.
        /// </summary>
        private void txtTFreight_TextChanged(object sender, EventArgs e)
        {
            double Bal = 0;
            double pFreight = 0;
            double pAdv = 0;
            double Comm = 0;

            if (txtTFreight.Text.Length > 0)
                Double.TryParse(txtTFreight.Text.ToString(), out pFreight);
            if (txtTAdvance.Text.Length > 0)
                Double.TryParse(txtTAdvance.Text.ToString(), out pAdv);
            if (txtComm.Text.Length > 0)
                Double.TryParse(txtComm.Text.ToString(), out Comm);

            // For example, freight 5000, advance 2000 and commission 150 give 2850.
            Bal = pFreight - pAdv - Comm;
            txtTBal.Text = Bal.ToString();

        }

        /// <summary>
        /// Party freight is the party total plus detention, ratio and ODS amounts. Blank or
        /// unparsable boxes add nothing.
        /// </summary>
        public void Calculate()
        {
            double Amt = 0;
            double Det = 0;
            double Ratio = 0;
            double Ods = 0;

            if (txtRatio.Text.Length > 0)
                Double.TryParse(txtRatio.Text.ToString(), out Ratio);
            if (txtOdsP.Text.Length > 0)
                Double.TryParse(txtOdsP.Text.ToString(), out Ods);

            if (txtDetantion.Text.Length > 0)
                Double.TryParse(txtDetantion.Text.ToString(), out Det);

            if (txtPartyTotal.Text.Length > 0)
                Double.TryParse(txtPartyTotal.Text.ToString(), out Amt);

            // For example, total 1000, detention 3.75, ratio 50 and ODS 20 give 1073.75.
            Amt = Amt + Det + Ratio + Ods;
            // The rounded freight goes into txtpFreight, whose change handler derives the party
            // balance from it.
            txtpFreight.Text = Math.Round(Amt, 2, MidpointRounding.AwayFromZero).ToString();
        }

        /// <summary>
        /// Transporter counterpart of Calculate: lorry total plus transporter detention, ratio and
        /// ODS, rounded to two places with midpoints away from zero.
        /// </summary>
        public void Calculate2()
        {
            double Amt = 0;
            double Det = 0;
            double Ratio = 0;
            double Ods = 0;

            if (txtRatioT.Text.Length > 0)
                Double.TryParse(txtRatioT.Text.ToString(), out Ratio);
            if (txtOdsT.Text.Length > 0)
                Double.TryParse(txtOdsT.Text.ToString(), out Ods);
            if (txtTDetantion.Text.Length > 0)
                Double.TryParse(txtTDetantion.Text.ToString(), out Det);

            if (txtLorryTotal.Text.Length > 0)
                Double.TryParse(txtLorryTotal.Text.ToString(), out Amt);

            Amt = Amt + Det + Ratio + Ods;
            // Writing txtTFreight lets txtTFreight_TextChanged recompute the transporter balance.
            txtTFreight.Text = Math.Round(Amt, 2, MidpointRounding.AwayFromZero).ToString();

        }

        /// <summary>
        /// Places the driver picker at an offset from the gbWork group box and limits it to the
        /// driver account group.
        /// </summary>
        private void alstDriverName_ShowList()
        {
            alstDriverName.X_Axis = gbWork.Location.X + 300;
            alstDriverName.Y_Axis = gbWork.Location.Y + 230;

            alstDriverName.objCmp = Program.MyCmp2;
            alstDriverName.GrpNo = Program.oGlobal.GrpDriver.ToString(); ;
        }

        /// <summary>
        /// Runs the entry checks in a fixed order. The first failing check shows a warning, moves
        /// focus to the offending control and returns false. Later checks are not reached.
        /// </summary>
        private bool ValidateNew_Advance()
        {
            try
            {
                Boolean blnCheckFlag = true;

                // An empty receipt number or exactly "0" is rejected.
                if (txtRcptNo.Text.Length <= 0 || txtRcptNo.Text == "0")
                {
                    MessageBox.Show("Rcpt No Not Valid.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtRcptNo.Focus();
                    return blnCheckFlag = false;
                }
                // Drops the label's last character to build the prompt, e.g. "Driver:" becomes
                // "Driver". An empty label makes Substring throw, and the catch block then returns
                // false.
                string strAcc = lblAccName.Text.Substring(0, lblAccName.Text.Length - 1);
                // The account picker is required only while it is enabled. Advance types 1 and 2
                // disable it, so they skip this check.
                if (alstExpense.SelText == "" && alstExpense.Enabled == true)
                {
                    MessageBox.Show("Please Select " + strAcc, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstExpense.Focus();
                    return blnCheckFlag = false;
                }
                // A vehicle must be chosen with both a display text and a non-zero id.
                if (alstvehicleNo.SelText == "" || alstvehicleNo.SelId == 0)
                {
                    MessageBox.Show("Please Select Trailor No", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstvehicleNo.Focus();
                    return blnCheckFlag = false;
                }


                // The payment account is required only while its combo is enabled, which the
                // advance-type handler controls.
                if (cmbPymtType.Enabled == true && cmbPymtType.Text == "")
                {
                    MessageBox.Show("Please Select PaymentType", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbPymtType.Focus();
                    return blnCheckFlag = false;
                }

                string strV = "";
                // Validate_Date_License reports failure through its return value and fills strV
                // with the message shown to the user.
                if (MyString.Validate_Date_License(dtpDate.Value, ref strV) == false)
                {
                    MessageBox.Show(strV, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus(); return blnCheckFlag = false;
                }

                return blnCheckFlag;
            }
            catch (Exception ex)
            {
                // Any exception is shown to the user and written to the exception log, and the
                // entry is treated as invalid.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }

        /// <summary>
        /// Copies the advance entry from the form controls into ObjAvouchers as an "AP" voucher. It
        /// does not validate anything itself.
        /// </summary>
        public void Set_DataObject_Advance()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                ObjAvouchers.UserId__V_UserId = Program.UserId;
                ObjAvouchers.Year__V_Year = Program.CurrentYear;
                ObjAvouchers.EntryType__V_EntryType = cmbTypeOfAdvance.Text.ToString();

                // int.Parse throws on an empty or non-numeric receipt number. The catch block then
                // reports the error, leaving ObjAvouchers only partly filled.
                ObjAvouchers.VchNo__V_VchNo = int.Parse(txtRcptNo.Text);
                ObjAvouchers.VoucherNo__V_VoucherNo = txtRcptNumber.Text;
                ObjAvouchers.VoucherType__V_Type = "AP";
                // Taking the date part drops the time of day.
                ObjAvouchers.VoucherDate__V_Date = dtpAdvDate.Value.Date;

                ObjAvouchers.Amount__V_Amt = Convert.ToDouble(txtAmt.Text);

                ObjAvouchers.Remarks__V_Remarks = txtAdvanceRemark.Text;
                // These three fields are cleared first. The cheque number then keeps "" unless the
                // box has text, while DrawnOn and Branch are overwritten from their boxes below.
                ObjAvouchers.ChqNo__V_ChqNo = "";
                ObjAvouchers.DrawnOn__V_DrawnOn = "";
                ObjAvouchers.Branch__V_Branch = "";

                if (txtchqNo.Text != null && txtchqNo.Text.ToString() != "")
                    ObjAvouchers.ChqNo__V_ChqNo = txtchqNo.Text.ToString();

                ObjAvouchers.ChqDate__V_ChqDate = dtpChqDate.Value.Date;
                ObjAvouchers.DrawnOn__V_DrawnOn = txtDrawnOn.Text.ToString();
                ObjAvouchers.Branch__V_Branch = txtBranch.Text.ToString();

                // The leading digit of the advance type picks the account. HP card advances ("2")
                // always use the configured default HP card, and every other type uses the
                // picker's selected id.
                if (cmbTypeOfAdvance.Text.Substring(0, 1) == "2")
                {
                    ObjAvouchers.AccountId__V_AccId = Program.oGlobal.DefaultHPCard;
                }
                else
                {
                    ObjAvouchers.AccountId__V_AccId = alstExpense.SelId;
                }
                // The second account is assigned only when the payment combo is enabled and has a
                // selection. Otherwise ObjAvouchers keeps whatever Account2Id it already held.
                if (cmbPymtType.Enabled == true)
                {
                    if (cmbPymtType.SelectedValue != null)
                        ObjAvouchers.Account2Id__V_Acc2Id = long.Parse(cmbPymtType.SelectedValue.ToString());
                }

                // The order link comes from the form's AccId field, the same value FillGV_New
                // filters the grid by.
                ObjAvouchers.OrderId__V_OrderId = AccId;
                ObjAvouchers.From__V_From = txtFromCity.Text.ToString();
                ObjAvouchers.To__V_To = txtToCity.Text.ToString();
                ObjAvouchers.vehicleId__V_vehicleId = alstvehicleNo.SelId;
                ObjAvouchers.AgentId__V_AgentId = alstAgent.SelId;

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the advance-type list. Each entry starts with the digit that the type-change
        /// handler, Set_DataObject_Advance and alstExpense_ShowList branch on.
        /// </summary>
        public void Fill_ComboTypeOfAdvance()
        {
            try
            {
                cmbTypeOfAdvance.Items.Clear();
                cmbTypeOfAdvance.Items.Add("1.OFFICE CASH");
                cmbTypeOfAdvance.Items.Add("2.HP CARD");
                cmbTypeOfAdvance.Items.Add("3.PETROL PUMP DIESEL");
                cmbTypeOfAdvance.Items.Add("4.PETROL PUMP CASH");
                cmbTypeOfAdvance.Items.Add("6.THIRD PARTY ADVANCE");

                // The client advance entry is offered only while the order's cleared flag is not
                // "T".
                if (objOrder.Cleared__IM_Cleared != "T")
                {
                    cmbTypeOfAdvance.Items.Add("7.CLIENT ADVANCE");
                }
                // Selecting the first entry makes Office Cash the default type.
                cmbTypeOfAdvance.Text = cmbTypeOfAdvance.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the advance entry for a new voucher: clears the picker and boxes, sets both dates
        /// to now, fetches the next receipt number and rebuilds the grid columns and type list.
        /// </summary>
        public void Clear_Controls_Advance()
        {
            try
            {
                alstExpense.Clear();
                alstExpense.SelId = 0;
                alstExpense.SelText = "";

                dtpChqDate.Value = DateTime.Now;
                dtpAdvDate.Value = DateTime.Now;

                txtAmt.Text = "";
                txtAdvanceRemark.Text = "";
                txtchqNo.Text = "";
                txtBranch.Text = "";
                txtDrawnOn.Text = "";

                // The next "AP" voucher number is converted to int. Setting it raises txtRcptNo's
                // TextChanged event, so any attached handler refreshes the formatted number.
                txtRcptNo.Text = Convert.ToInt32(objAVoucherDL.GetVchNo("AP")).ToString();

                // Columns must be rebuilt before FillGV_New binds data, because the grid has
                // automatic column generation turned off.
                AddColumns();
                Fill_ComboTypeOfAdvance();
                SaveFlagA = "New";

                gbWork1.Enabled = true;

                // The grid is reloaded only when blnFillGv is set.
                if (blnFillGv == true)
                {
                    FillGV_New();
                }

                cmbPymtType.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Binds the payment-account combo to the accounts of the groups that suit the given
        /// advance-type digit.
        /// </summary>
        public void fill_comboPaymentType_Advance(string Flag)
        {
            try
            {
                // Clearing the old binding first leaves the combo empty for types that get no
                // group list.
                cmbPymtType.DataSource = null;

                string strGrps = "";

                // Flag "5" lists bank and cash accounts. Flags "1", "6", "7" and "8" list cash
                // only. Any other flag, such as "2" or "3", lists nothing.
                if (Flag == "5")
                {
                    strGrps = Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString();
                }
                else if (Flag == "1" || Flag == "6" || Flag == "7" || Flag == "8")
                {
                    strGrps = Program.oGlobal.GrpCash.ToString();
                }

                if (strGrps.Length > 0)
                {
                    DataTable dt = new DataTable();
                    Program.ObjAccountDL.ReadAllAccountByGroupNo_Datatable(0, strGrps, "", "0", ref dt);

                    // Display and value members are set before DataSource, so SelectedValue yields
                    // am_accid once the table is bound.
                    cmbPymtType.DisplayMember = "am_accname";
                    cmbPymtType.ValueMember = "am_accid";

                    cmbPymtType.DataSource = dt;

                    if (dt.Rows.Count > 0)
                    {
                        cmbPymtType.Text = cmbPymtType.Items[0].ToString();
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
        /// Fills the account picker with the accounts of the group that matches strType, as set by
        /// the advance-type handler.
        /// </summary>
        private void alstExpense_ShowList()
        {
            try
            {
                String GrpNo = "";

                if (strType == "2")  //hpcard
                {
                    GrpNo = Program.oGlobal.GrpCard.ToString();
                }
                else if (strType == "3" || strType == "4")
                {
                    GrpNo = Program.oGlobal.GrpPetrolPump.ToString();
                }
                else if (strType == "5")
                {
                    GrpNo = Program.oGlobal.GrpDriver.ToString();
                }
                else if (strType == "6")
                {
                    GrpNo = Program.oGlobal.GrpSupplierExpense.ToString();
                }
                else if (strType == "8")
                {
                    // Party/Broker advances combine two groups into one comma-separated list. Type
                    // "1" or an unknown type leaves GrpNo empty.
                    GrpNo = Program.oGlobal.GrpSupplier.ToString() + "," + Program.oGlobal.GrpAgent;
                }
                else if (strType == "7")
                {
                    GrpNo = Program.oGlobal.GrpCustomer.ToString();
                }

                // The picker is positioned relative to gbWork and given a fixed size.
                alstExpense.X_Axis = gbWork.Location.X + 350;
                alstExpense.Y_Axis = gbWork.Location.Y + 110;
                alstExpense.W_Width = 300;
                alstExpense.H_Height = 350;

                List<ABM6_Account.Account> aList = new List<ABM6_Account.Account>();

                aList = Program.ObjAccountDL.ReadAllAccountByGroupNo(GrpNo, "", "", "");

                List<AmisysItem> aitems = new List<AmisysItem>();

                // Each account becomes a picker item carrying its name as text and its account id
                // as value.
                for (int i = 0; i < aList.Count; i++)
                {
                    aitems.Add(new AmisysItem(aList[i].Name__AM_AccName, aList[i].Id__AM_AccId));
                }

                alstExpense.Items = aitems;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lets through only digits, backspace and at most one decimal point.
        /// </summary>
        private void txtAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Once the text holds a '.', a second one is blocked. For example, "12" accepts
                // '.', giving "12.", and a further '.' is refused.
                if (txtAmt.Text.Contains('.'))
                {
                    if (((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back))
                        e.Handled = true;
                    else
                        e.Handled = false;
                }
                else
                {
                    if (((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back && e.KeyChar != '.'))
                        e.Handled = true;
                    else
                        e.Handled = false;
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
        /// Shows the bank-details group for any selected payment account other than the configured
        /// cash account.
        /// </summary>
        private void cmbPymtType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The group starts hidden, so it stays hidden when nothing is selected.
                GrpBank.Visible = false;

                if (cmbPymtType.SelectedValue != null)
                {
                    // Parsing to long and back normalises the selected id into the same text form
                    // as cashAcc.ToString() before the comparison.
                    String AC = long.Parse(cmbPymtType.SelectedValue.ToString()).ToString();

                    if (Program.oGlobal.cashAcc.ToString() == AC)  //Cash
                    {
                        GrpBank.Visible = false;
                    }
                    else
                    {
                        GrpBank.Visible = true;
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
        /// Rebuilds the advance grid's columns from the "AdvancePaymentNewList" layout.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView2.DataSource = null;
                // Unbinding and removing the columns first keeps repeated calls from stacking
                // columns.
                dataGridView2.Columns.Clear();
                dataGridView2.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                AmiGridView.SetGridViewList("AdvancePaymentNewList", ref dataGridView2, "N");

                dataGridView2.AllowUserToDeleteRows = false;
                // With automatic generation off, binding shows only the layout's columns.
                dataGridView2.AutoGenerateColumns = false;
                // Keeping the new-row line means the grid always has a trailing row, which
                // FillGV_New uses to show the total.
                dataGridView2.AllowUserToAddRows = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads this order's "AP" advances for the selected vehicle into the shared dt table and
        /// binds it to the grid, then shows the amount total on the last row.
        /// </summary>
        public void FillGV_New()
        {
            try
            {
                ObjInvoiceFilter.TransportId = alstvehicleNo.SelId;
                ObjInvoiceFilter.OrderId = AccId;
                ObjInvoiceFilter.Type = "";
                ObjInvoiceFilter.InvType = "AP";

                // ReadALL_Advance fills dt, which stays bound to the grid after this call.
                objAVoucherDL.ReadALL_Advance(ObjInvoiceFilter, ref dt);

                dataGridView2.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView2.DataSource = dt;

                if (dt.Rows.Count > 0)
                {
                    // Sum(V_Amt) is DBNull when every amount is null, and its empty text skips the
                    // write. With amounts 500 and 250, the last row shows 750.
                    if (dt.Compute("Sum(V_Amt)", "") != null && dt.Compute("Sum(V_Amt)", "").ToString() != "")
                        dataGridView2["V_Amt", dataGridView2.Rows.Count - 1].Value = dt.Compute("Sum(V_Amt)", "");
                }

                // The last row is recoloured so the total row stands out from the data rows.
                if (dataGridView2.Rows.Count > 0)
                {
                    dataGridView2.Focus();
                    dataGridView2.Rows[dataGridView2.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                    dataGridView2.Rows[dataGridView2.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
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
        /// Keeps the formatted receipt number in step with the numeric one.
        /// </summary>
        private void txtRcptNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (txtRcptNo.Text != "")
                {
                    // Text that is not a whole number within int range throws here, and the catch
                    // block reports it.
                    int i = Convert.ToInt32(txtRcptNo.Text.ToString());
                    txtRcptNumber.Text = objAVoucherDL.GetVoucherNumber(i);
                }
                else
                {
                    // A blank receipt number blanks the formatted number as well.
                    txtRcptNumber.Text = txtRcptNo.Text.ToString();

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
        /// Allows only digits and backspace in the receipt number.
        /// </summary>
        private void txtRcptNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back))
                    e.Handled = true;
                else
                    e.Handled = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same account-group selection and binding as fill_comboPaymentType_Advance, but a failure
        /// is only logged, with no message box.
        /// </summary>
        public void fill_comboPaymentType(string Flag)
        {
            try
            {
                cmbPymtType.DataSource = null;

                string strGrps = "";

                if (Flag == "5")
                {
                    strGrps = Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString();
                }
                else if (Flag == "1" || Flag == "6" || Flag == "7" || Flag == "8")
                {
                    strGrps = Program.oGlobal.GrpCash.ToString();
                }

                if (strGrps.Length > 0)
                {
                    DataTable dt = new DataTable();
                    Program.ObjAccountDL.ReadAllAccountByGroupNo_Datatable(0, strGrps, "", "0", ref dt);

                    cmbPymtType.DisplayMember = "am_accname";
                    cmbPymtType.ValueMember = "am_accid";

                    cmbPymtType.DataSource = dt;

                    if (dt.Rows.Count > 0)
                    {
                        cmbPymtType.Text = cmbPymtType.Items[0].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Every key that reaches KeyDown opens the "Drawn On" keyword list (keyword list 14). The
        /// chosen entry fills the box, and a Tab moves focus on.
        /// </summary>
        private void txtDrawnOn_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem si;

                frmList c = new frmList();
                c.strKeyCode = "Drawn On";
                c.intKeyNo = 14;

                // Key values 65–90 are the letters A–Z. The pressed letter is passed as the list's
                // starting filter text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    c.InputText = e.KeyCode.ToString();
                }

                List<Keyword> aList = new List<Keyword>();
                aList = Program.ObjKeywordDL.FillList(14);

                List<AmisysItem> aitems = new List<AmisysItem>();

                // Each keyword becomes an item whose text is the keyword value and whose value is
                // its group number.
                for (int i = 0; i < aList.Count; i++)
                {
                    aitems.Add(new AmisysItem(aList[i].KeyValue__Z_KeyValue, aList[i].GrpNo__Z_GrpNo));
                }

                c.Myitems = aitems;
                c.X_Axis = gbWork.Location.X + 475;
                c.Y_Axis = gbWork.Location.Y;
                c.W_Width = 250;
                c.H_Height = 350;

                // The dialog is modal, so the selection is read only after it closes, and the form
                // is then disposed.
                c.ShowDialog();
                si = c.SelItem;
                c.Dispose();

                txtDrawnOn.Text = si.Text;
                // Sending Tab moves focus to the next control once the value is filled.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same picker flow as txtDrawnOn_KeyDown but for branch keywords (list 13), shown further
        /// to the right.
        /// </summary>
        private void txtBranch_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem si;

                frmList c = new frmList();
                c.strKeyCode = "Branch";
                c.intKeyNo = 13;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    c.InputText = e.KeyCode.ToString();
                }

                List<Keyword> aList = new List<Keyword>();
                aList = Program.ObjKeywordDL.FillList(13);

                List<AmisysItem> aitems = new List<AmisysItem>();

                for (int i = 0; i < aList.Count; i++)
                {
                    aitems.Add(new AmisysItem(aList[i].KeyValue__Z_KeyValue, aList[i].GrpNo__Z_GrpNo));
                }

                c.Myitems = aitems;
                c.X_Axis = gbWork.Location.X + 600;
                c.Y_Axis = gbWork.Location.Y;
                c.W_Width = 250;
                c.H_Height = 350;
                c.ShowDialog();

                si = c.SelItem;
                c.Dispose();
                txtBranch.Text = si.Text;

                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Applies the chosen advance type. Its leading digit sets strType, the payment-account
        /// list, which controls are enabled and the account label.
        /// </summary>
        private void cmbTypeOfAdvance_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The previous account choice is cleared and the picker re-enabled before each
                // branch decides otherwise.
                alstExpense.SelId = 0;
                alstExpense.SelText = "";
                alstExpense.Enabled = true;

                // Office Cash pays from a cash account and needs no picker account. The label is
                // left as it was.
                if (cmbTypeOfAdvance.Text.Substring(0, 1) == "1")
                {
                    fill_comboPaymentType("1");
                    cmbPymtType.Enabled = true;
                    alstExpense.Enabled = false;
                    strType = "1";
                }
                else if (cmbTypeOfAdvance.Text.Substring(0, 1) == "2")
                {
                    // HP card advances get no payment list. The picker is disabled and preset to
                    // the default HP card id.
                    fill_comboPaymentType("2");
                    cmbPymtType.Enabled = false;
                    alstExpense.Enabled = false;
                    alstExpense.SelId = int.Parse(Program.oGlobal.DefaultHPCard.ToString());
                    lblAccName.Text = "Card:";
                    strType = "2";
                }
                else if (cmbTypeOfAdvance.Text.Substring(0, 1) == "3")
                {
                    // Types 3 and 4 both pass "3", which lists no payment accounts. The account
                    // comes from the petrol pump group via the picker.
                    fill_comboPaymentType("3");
                    cmbPymtType.Enabled = false;
                    lblAccName.Text = "Petrol Pump:";

                    strType = "3";
                }
                else if (cmbTypeOfAdvance.Text.Substring(0, 1) == "4")
                {
                    fill_comboPaymentType("3");
                    cmbPymtType.Enabled = false;
                    lblAccName.Text = "Petrol Pump:";
                    strType = "4";
                }
                else if (cmbTypeOfAdvance.Text.Substring(0, 1) == "5")
                {
                    // Driver advances may be paid from bank or cash accounts.
                    fill_comboPaymentType("5");
                    cmbPymtType.Enabled = true;
                    lblAccName.Text = "Driver:";
                    strType = "5";
                }
                else if (cmbTypeOfAdvance.Text.Substring(0, 1) == "6")
                {
                    fill_comboPaymentType("6");
                    cmbPymtType.Enabled = true;
                    lblAccName.Text = "Third Party:";
                    strType = "6";
                }
                else if (cmbTypeOfAdvance.Text.Substring(0, 1) == "8")
                {
                    fill_comboPaymentType("8");
                    cmbPymtType.Enabled = true;
                    lblAccName.Text = "Party/Broker:";
                    strType = "8";
                }
                else if (cmbTypeOfAdvance.Text.Substring(0, 1) == "7") //Client Advace
                {
                    fill_comboPaymentType("7");
                    cmbPymtType.Enabled = true;
                    lblAccName.Text = "Client:";
                    strType = "7";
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
        /// Cancels the current advance entry and starts a new one.
        /// </summary>
        private void btnCancel1_Click(object sender, EventArgs e)
        {
            SaveFlagA = "New";

            Clear_Controls_Advance();
            // This reload runs even when blnFillGv is false, so the grid is always refreshed after
            // a cancel.
            FillGV_New();
        }


    }
}
