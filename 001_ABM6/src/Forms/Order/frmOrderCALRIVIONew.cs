/*
 * Windows Forms screen that gathers one order's header details, vehicle, route, dates and two
 * parallel sets of weight, rate, freight, advance, balance and detention figures, then saves them
 * through OrderDL. A save click runs Validate_Entry, then Set_DataObject to copy the controls into
 * the shared objOrder, then SaveOrder_CALRIVIO, and on success Clear_Controls to reset the screen.
 * SaveFlag ("New" or "Edit") steers all three steps, and AccId carries the id returned by the
 * save. Set_DataObject handles its own errors, so it reports back through blnSetDataOk, and the
 * caller must check that flag before saving.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using IxveRix.Defination;
using IxveRix.DataLayer;
using Weldano;
using ObbeNix;
using ABM6_Voucher.Defination;
using ABM6_Voucher.DataLayer;

namespace ABM_6.Forms.Order
{
    public partial class frmOrderCALRIVIONew : Form
    {
        #region "Global Declaration"
        /// <summary>
        /// Shared text buffer: each branch writes its message here, then shows it and writes it to
        /// the log.
        /// </summary>
        string LogMessage;
        /// <summary>
        /// Receives the id returned by SaveOrder_CALRIVIO; btnSave_Click treats a value above 0 as
        /// success. The current value is also passed to both duplicate checks in Validate_Entry.
        /// </summary>
        public long AccId = 0;
        /// <summary>
        /// Set back to false by Clear_Controls each time the form is reset.
        /// </summary>
        public bool blnFillGv = false;
        /// <summary>
        /// Either "New" or "Edit". btnSave_Click, Clear_Controls and Set_DataObject branch on it;
        /// any other value makes a save click validate and then do nothing.
        /// </summary>
        public string SaveFlag = "New";
        public string SaveFlagA = "New";
        /// <summary>
        /// The single order object that Set_DataObject fills and SaveOrder_CALRIVIO receives.
        /// Clear_Controls replaces it with a fresh instance so values from one order do not carry
        /// into the next.
        /// </summary>
        IxveRix.Defination.Order objOrder = new IxveRix.Defination.Order();
        /// <summary>
        /// Reset to "F" by Clear_Controls.
        /// </summary>
        public string DeleteFlag = "F";
        /// <summary>
        /// Supplies the next entry number, the invoice number text, the duplicate checks and the
        /// save itself.
        /// </summary>
        IxveRix.DataLayer.OrderDL ObjOrderDL = new IxveRix.DataLayer.OrderDL(Program.MyCmp2, Program.oGlobal);
        public string strType = "";
        ABM6_Item.DistanceMasterDL ObjDistanceMasterDL = new ABM6_Item.DistanceMasterDL(Program.MyCmp2, Program.oGlobal);
        ABM6_Voucher.DataLayer.AdvanceVoucherDL objAVoucherDL = new ABM6_Voucher.DataLayer.AdvanceVoucherDL(Program.MyCmp2, Program.oGlobal);
        ABM6_Voucher.vouchersAdvance ObjAvouchers = new ABM6_Voucher.vouchersAdvance();
        DataTable dt = new DataTable();
        public string Dateflag = "F";
        ABM6_Voucher.Defination.Filter ObjInvoiceFilter = new ABM6_Voucher.Defination.Filter();
        long VoucherId = 0;
        /// <summary>
        /// Set to true only when Set_DataObject has copied every control without an exception;
        /// btnSave_Click does not save while it is false.
        /// </summary>
        bool blnSetDataOk = false;
        #endregion

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.TextBox txtPanNo;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cmbOutSide;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.DateTimePicker dtpLrDate;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.TextBox txtLrNo;
        /// <summary>
        /// Entry number: must be non-empty, must not be "0", must parse as an Int32 and must not
        /// already exist. In New mode Clear_Controls fills it from GetInvNo.
        /// </summary>
        private System.Windows.Forms.TextBox txtInvNo;
        private System.Windows.Forms.TextBox txtInvoiceNo;
        private System.Windows.Forms.TextBox txtSuffix;
        private System.Windows.Forms.TextBox txtPrefix;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.DateTimePicker dtpOrderDate;
        /// <summary>
        /// Order number: must be non-blank after trimming, and Validate_Entry parses it as an Int32
        /// for its duplicate check.
        /// </summary>
        private System.Windows.Forms.TextBox txtOrderNo;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label29;
        private ObbeNix.ObbeNixGrid alstAgent;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtFromCity;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtToCity;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtRatio;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cmbPCSMtrs;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox txtRate;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtWeight;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtDetantion;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtTFreight;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox txtpFreight;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtComm;
        private System.Windows.Forms.TextBox txtPBal;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox txtTAdvance;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox txtPAdvance;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtTBal;
        private System.Windows.Forms.Label label24;
        private ObbeNix.ObbeNixGrid alstcustomerNew;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label25;
        /// <summary>
        /// A vehicle must be chosen before a save; its SelText and SelId become the transport name
        /// and id on the order.
        /// </summary>
        private TeldeRia.TeldeRia alstvehicleNo;
        /// <summary>
        /// The one-way/two-way choice is stored as Courier "1" for one-way and "2" otherwise.
        /// </summary>
        private System.Windows.Forms.RadioButton rdTwoWay;
        private System.Windows.Forms.RadioButton rdOneWay;
        private System.Windows.Forms.DateTimePicker dtpToDate;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.DateTimePicker dtpFromdate;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtFDeteBorder;
        private System.Windows.Forms.TextBox txtFDeteUnLoading;
        private System.Windows.Forms.TextBox txtFDeteLoading;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.TextBox txtTDeteBorder;
        private System.Windows.Forms.TextBox txtTDeteUnLoading;
        private System.Windows.Forms.TextBox txtTDeteLoading;
        private System.Windows.Forms.TextBox txtTDetantion;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.TextBox txtTime;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.TextBox txtPartyTotal;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.TextBox txtLorryTotal;
        private System.Windows.Forms.TextBox txtRatioT;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.ComboBox cmbRateTypeT;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.TextBox txtWeightT;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.TextBox txtRateT;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.TextBox txtRTOReamrksT;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.TextBox txtRTOReamrksP;
        private System.Windows.Forms.Label label44;
        private ObbeNix.ObbeNixGrid alstDriverName;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.TextBox txtOdsT;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.TextBox txtOdsP;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.TextBox txtFinalTTotal;
        private System.Windows.Forms.TextBox txtFinalPTotal;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.DateTimePicker dtpChqDate1;
        private System.Windows.Forms.DateTimePicker dtpAdvDate;
        private System.Windows.Forms.TextBox txtRcptNo;
        private System.Windows.Forms.TextBox txtRcptNumber;
        private System.Windows.Forms.Label label66;
        private System.Windows.Forms.Label label67;
        private System.Windows.Forms.TextBox txtOwner;
        private System.Windows.Forms.Button btnCancel1;
        private System.Windows.Forms.Button btnSave1;
        private System.Windows.Forms.GroupBox gbWork1;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnDelete;
        /// <summary>
        /// Each row's V_Id, apart from the final row, is joined into the order's comma-separated
        /// ChallanIds.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridView2;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.ComboBox cmbTypeOfAdvance;
        private System.Windows.Forms.GroupBox GrpBank;
        private System.Windows.Forms.Label label61;
        private System.Windows.Forms.Label label62;
        private System.Windows.Forms.TextBox txtBranch;
        private System.Windows.Forms.TextBox txtDrawnOn;
        private System.Windows.Forms.Label label63;
        private System.Windows.Forms.Label label64;
        private System.Windows.Forms.DateTimePicker dtpChqDate;
        private System.Windows.Forms.TextBox txtchqNo;
        private System.Windows.Forms.ComboBox cmbPymtType;
        private System.Windows.Forms.TextBox txtAdvanceRemark;
        private System.Windows.Forms.Label label65;
        private System.Windows.Forms.TextBox txtAmt;
        private System.Windows.Forms.Label label68;
        private System.Windows.Forms.Label lblAccName;
        private System.Windows.Forms.Label label69;
        private ObbeNix.ObbeNix alstExpense;
        /// <summary>
        /// These three radio buttons become AgentCommPer 1 (consignor), 2 (consignee) or 3
        /// (transporter).
        /// </summary>
        private System.Windows.Forms.RadioButton rdTransporter;
        private System.Windows.Forms.RadioButton rdConsignee;
        private System.Windows.Forms.RadioButton rdConsignor;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.TextBox txtQtyT;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.TextBox txtQty;
        private System.Windows.Forms.TextBox txtKM;
        private System.Windows.Forms.Label label60;

        public frmOrderCALRIVIONew()
        {
            InitializeComponent();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Start and End log lines bracket the save; any early return from a failed
                // validation or failed data copy skips the End line.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   " + "Start.");
                // Validate_Entry shows its own warning and moves focus, so the handler just stops
                // here.
                if (!Validate_Entry()) return;

                if (SaveFlag == "New")
                {
                    this.Set_DataObject();
                    // Set_DataObject catches its own exceptions, for example a non-numeric amount.
                    // Without this check a half-filled objOrder would be saved.
                    if (!blnSetDataOk) return;
                    objOrder.SaveFlag = "New";
                    // An empty WhereCondition marks an insert; the Edit branch instead passes a
                    // condition on IM_Id.
                    objOrder.WhereCondition = "";
                    objOrder.Year__IM_Year = Program.CurrentYear;
                    AccId = ObjOrderDL.SaveOrder_CALRIVIO(objOrder);

                    if (AccId > 0)
                    {
                        LogMessage = "Record Saved Successfully ";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                    else
                    {
                        LogMessage = "Record Not Saved ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                    // Clearing runs only after a successful save. Because SaveFlag is still
                    // "New", Clear_Controls fetches the next entry number for the following order.
                    if (AccId > 0)
                    {
                        Clear_Controls();
                    }
                    // Focus returns to the entry number box whether or not the save worked.
                    txtInvNo.Focus();

                }
                else if (SaveFlag == "Edit")
                {
                    this.Set_DataObject();
                    if (!blnSetDataOk) return;
                    objOrder.SaveFlag = "Edit";
                    // Set_DataObject never assigns Id__IM_Id, so the condition uses the id
                    // objOrder already held before this save.
                    objOrder.WhereCondition = "IM_Id=" + objOrder.Id__IM_Id;
                    AccId = ObjOrderDL.SaveOrder_CALRIVIO(objOrder);

                    if (AccId > 0)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                    // In Edit mode Clear_Controls does not fetch a new entry number, because
                    // SaveFlag is "Edit". The form then closes after a successful update.
                    if (AccId > 0)
                    {
                        Clear_Controls();
                        // After a successful update the form closes, so it handles one edit per
                        // opening.
                        this.Close();
                    }
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   " + "End.");
            }
            catch (Exception ex)
            {
                // Any exception that escapes the save path is shown to the user and written to the
                // exception log, not rethrown.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        public void Clear_Controls()
        {
            try
            {
                // The shared theme helper runs first; the specific resets that follow then put the
                // combos, dates and lookups into their default state.
                Weldano.AmiTheme2016.ClearFormControls(this);
                DeleteFlag = "F";
                // Each combo is emptied before its items are added, so repeated calls do not pile
                // up duplicate entries. The first item in each becomes the default text.
                cmbOutSide.Items.Clear();
                cmbOutSide.Items.Add("Self");
                cmbOutSide.Items.Add("Outside");
                cmbOutSide.Text = "Self";

                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("FIXED");
                cmbPCSMtrs.Items.Add("PER WEIGHT");
                cmbPCSMtrs.Text = "FIXED";

                cmbRateTypeT.Items.Clear();
                cmbRateTypeT.Items.Add("FIXED");
                cmbRateTypeT.Items.Add("PER WEIGHT");
                cmbRateTypeT.Text = "FIXED";

                // All date pickers start at the current date and time; Set_DataObject later keeps
                // only the date part.
                dtpDate.Value = DateTime.Now;
                dtpFromdate.Value = DateTime.Now;
                dtpToDate.Value = DateTime.Now;
                dtpLrDate.Value = DateTime.Now;
                dtpOrderDate.Value = DateTime.Now;
                dtpDate.Value = DateTime.Now;

                // Only a new order needs a fresh number. For example, if GetInvNo returns 42,
                // txtInvNo shows "42" and GetInvoiceNumber(42) supplies the text for txtInvoiceNo.
                if (SaveFlag == "New")
                {
                    txtInvNo.Text = Convert.ToString(ObjOrderDL.GetInvNo());
                    int InvNo = Convert.ToInt32(txtInvNo.Text.ToString());
                    txtInvoiceNo.Text = ObjOrderDL.GetInvoiceNumber(InvNo);
                }

                // One-way is the default, so an untouched form saves Courier "1".
                rdOneWay.Checked = true;
                alstAgent.Clear();
                alstDriverName.Clear();
                // The vehicle lookup's id is set to 0 explicitly as well as cleared, so a later
                // save without a new pick does not reuse the previous vehicle id.
                alstvehicleNo.SelId = 0;
                alstvehicleNo.Clear();
                alstcustomerNew.Clear();
                txtOwner.Text = "";

                // A fresh object matters because Set_DataObject skips empty numeric boxes; without
                // it the last order's amounts would stay on the object and be saved again.
                objOrder = new IxveRix.Defination.Order();
                blnFillGv = false;
                // Clear_Controls_Advance runs last, after the order object has been replaced.
                Clear_Controls_Advance();
            }
            catch (Exception ex)
            {
                // A failure during the reset is reported and logged, and the rest of the reset is
                // skipped.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Set_DataObject()
        {
            try
            {
                // The flag is cleared first, so an exception anywhere below leaves it false and
                // btnSave_Click will not save.
                blnSetDataOk = false;
                if (SaveFlag == "New")
                {
                    // The entry date is stamped only for new orders; in Edit mode objOrder keeps
                    // the entry date it already held. The modified date is stamped on every save.
                    objOrder.EntryDate__IM_EntryDate = DateTime.Now;
                }
                objOrder.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                objOrder.UserId__IM_UserId = Program.UserId;
                objOrder.Year__IM_Year = Program.CurrentYear;
                // Suffix is always stored as an empty string; txtSuffix is not read.
                objOrder.Suffix__IM_Suffix = "";
                objOrder.Prefix__IM_Prefix = txtPrefix.Text;
                // Int32.Parse throws on text that is not a whole number; Validate_Entry has
                // already parsed this same text once.
                objOrder.InvNo__IM_InvNo = Int32.Parse(txtInvNo.Text);
                objOrder.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                objOrder.OrderNo__IM_OrderNo = txtOrderNo.Text;
                objOrder.LRNo__IM_LRNo = txtLrNo.Text;

                objOrder.ChallanId__IM_ChallanIds = "";
                string strids = "";

                // The loop stops one short of Rows.Count, so the final row is left out. With V_Id
                // values 5 and 8 followed by a final row, strids becomes "5,8," and the trailing
                // comma is cut off below, giving "5,8".
                for (int i = 0; i < dataGridView2.Rows.Count - 1; i++)
                {
                    strids = strids + dataGridView2["V_Id", i].Value.ToString() + ",";
                }
                // With no qualifying rows strids stays empty and ChallanIds keeps the "" set
                // above.
                if (strids.Length > 0)
                {
                    objOrder.ChallanId__IM_ChallanIds = strids.Substring(0, strids.Length - 1);
                }

                objOrder.CustomerId__IM_CustId = alstcustomerNew.SelId;
                objOrder.AgentId__IM_AgentId = alstAgent.SelId;

                if (SaveFlag == "New")
                {
                    objOrder.EntryDate__IM_EntryDate = DateTime.Now;
                }
                objOrder.ModifiedDate__IM_ModifiedDate = DateTime.Now;

                // Taking .Date drops the time of day without any text round trip, so the stored
                // day and month do not depend on the culture. The same is used for the order, LR,
                // from and to dates.
                objOrder.Date__IM_Date = dtpDate.Value.Date;
                objOrder.OrderDate__IM_OrderDate = dtpOrderDate.Value.Date;
                objOrder.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                // The outside/self choice, owner name and PAN text go into the three note fields.
                objOrder.Note1__IM_Note1 = cmbOutSide.Text.ToString();
                objOrder.Note2__IM_Note2 = txtOwner.Text.ToString();
                objOrder.Note3__IM_Note3 = txtPanNo.Text.ToString();
                objOrder.From__IM_From = txtFromCity.Text.ToString();
                objOrder.DeliveryAt__IM_DeliveryAt = txtToCity.Text.ToString();
                // Both the vehicle's text and its id are stored; the id is 0 after Clear_Controls
                // when nothing has been picked.
                objOrder.TransportName__IM_Transport = alstvehicleNo.SelText;
                objOrder.TransportId__IM_TransportId = alstvehicleNo.SelId;
                objOrder.Remarks1__IM_Remarks1 = txtRemarks.Text.ToString();
                // The two rate-type combos ("FIXED" or "PER WEIGHT") are stored as text in
                // Remarks2 and Remarks3.
                objOrder.Remarks2__IM_Remarks2 = cmbPCSMtrs.Text.ToString();
                objOrder.Remarks3__IM_Remarks3 = cmbRateTypeT.Text.ToString();
                if (SaveFlag == "New")
                {
                    // A new order starts with DeliveryPaidFlag "F"; in Edit mode the flag already
                    // on objOrder is kept.
                    objOrder.DeliveryPaidFlag__IM_DeliveryPaidFlag = "F";
                }
                if (txtWeight.Text.Length > 0)
                {
                    objOrder.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(txtWeight.Text.ToString());
                }
                if (txtQty.Text.Length > 0)
                {
                    objOrder.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(txtQty.Text.ToString());
                }
                if (txtRate.Text.Length > 0)
                {
                    objOrder.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(txtRate.Text.ToString());
                }
                // txtPartyTotal is stored in Tax05Amt, while the other boxes in this group go into
                // TotalAmt and Charges fields.
                if (txtPartyTotal.Text.Length > 0)
                {
                    objOrder.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(txtPartyTotal.Text.ToString());
                }
                if (txtRatio.Text.Length > 0)
                {
                    objOrder.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(txtRatio.Text.ToString());
                }
                if (txtOdsP.Text.Length > 0)
                {
                    objOrder.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(txtOdsP.Text.ToString());
                }
                if (txtpFreight.Text.Length > 0)
                {
                    objOrder.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(txtpFreight.Text.ToString());
                }
                if (txtTFreight.Text.Length > 0)
                {
                    objOrder.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(txtTFreight.Text.ToString());
                }
                if (txtPAdvance.Text.Length > 0)
                {
                    objOrder.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(txtPAdvance.Text.ToString());
                }
                if (txtTAdvance.Text.Length > 0)
                {
                    objOrder.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(txtTAdvance.Text.ToString());
                }
                if (txtPBal.Text.Length > 0)
                {
                    objOrder.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(txtPBal.Text.ToString());
                }
                if (txtComm.Text.Length > 0)
                {
                    objOrder.CommAmt__IM_CommAmt = Convert.ToDouble(txtComm.Text.ToString());
                }
                if (txtTBal.Text.Length > 0)
                {
                    objOrder.BillAmt__IM_BillAmt = Convert.ToDouble(txtTBal.Text.ToString());
                }
                // Any state other than one-way checked, including two-way, is stored as "2".
                if (rdOneWay.Checked == true)
                {
                    objOrder.Courier__IM_Courier = "1";
                }
                else
                {
                    objOrder.Courier__IM_Courier = "2";
                }

                // The three detention boxes starting with F and txtDetantion go to Charges06 to
                // Charges09; the matching T boxes go to Charges11 to Charges14.
                if (txtFDeteLoading.Text.Length > 0)
                {
                    objOrder.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(txtFDeteLoading.Text.ToString());
                }
                if (txtFDeteUnLoading.Text.Length > 0)
                {
                    objOrder.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(txtFDeteUnLoading.Text.ToString());
                }
                if (txtFDeteBorder.Text.Length > 0)
                {
                    objOrder.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(txtFDeteBorder.Text.ToString());
                }
                if (txtDetantion.Text.Length > 0)
                {
                    objOrder.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(txtDetantion.Text.ToString());
                }
                if (txtTDeteLoading.Text.Length > 0)
                {
                    objOrder.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(txtTDeteLoading.Text.ToString());
                }
                if (txtTDeteUnLoading.Text.Length > 0)
                {
                    objOrder.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(txtTDeteUnLoading.Text.ToString());
                }
                if (txtTDeteBorder.Text.Length > 0)
                {
                    objOrder.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(txtTDeteBorder.Text.ToString());
                }
                if (txtTDetantion.Text.Length > 0)
                {
                    objOrder.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(txtTDetantion.Text.ToString());
                }
                // The T-side weight, quantity, rate, total and ratio go into Tax07, Tax06, Tax08,
                // Tax09 and Tax10, and txtOdsT goes into Charges05.
                if (txtWeightT.Text.Length > 0)
                {
                    objOrder.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(txtWeightT.Text.ToString());
                }
                if (txtQtyT.Text.Length > 0)
                {
                    objOrder.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(txtQtyT.Text.ToString());
                }
                if (txtRateT.Text.Length > 0)
                {
                    objOrder.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(txtRateT.Text.ToString());
                }
                if (txtLorryTotal.Text.Length > 0)
                {
                    objOrder.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(txtLorryTotal.Text.ToString());
                }
                if (txtRatioT.Text.Length > 0)
                {
                    objOrder.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(txtRatioT.Text.ToString());
                }
                if (txtOdsT.Text.Length > 0)
                {
                    objOrder.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(txtOdsT.Text.ToString());
                }
                // The time box must hold a whole number; Convert.ToInt32 throws on "2.5", which
                // fails the whole copy.
                if (txtTime.Text.Length > 0)
                {
                    objOrder.PymtDays__IM_PymtDays = Convert.ToInt32(txtTime.Text.ToString());
                }
              
                objOrder.FormDate__IM_FormDate = dtpFromdate.Value.Date;
                objOrder.DeliverDate__IM_DeliverDate = dtpToDate.Value.Date;
                // The driver lookup's selected id is stored as the sub-agent id.
                objOrder.SubAgentId__IM_SubAgentId = alstDriverName.SelId;
                // The P and T RTO remark boxes are stored in SuppAdd and CustAdd.
                objOrder.SuppAdd__IM_SuppAdd = txtRTOReamrksP.Text.ToString();
                objOrder.CustomerAdd__IM_CustAdd = txtRTOReamrksT.Text.ToString();           
              
                // If none of the three radio buttons is checked, AgentCommPer keeps whatever value
                // objOrder already had.
                if (rdConsignor.Checked)
                {
                    objOrder.AgentCommPer__IM_AgentCommPer = 1;
                }
                else if (rdConsignee.Checked)
                {
                    objOrder.AgentCommPer__IM_AgentCommPer = 2;
                }
                else if (rdTransporter.Checked)
                {
                    objOrder.AgentCommPer__IM_AgentCommPer = 3;
                }
                // Reached only after every assignment above has succeeded.
                blnSetDataOk = true;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   " + "End.");
            }

            catch (Exception ex)
            {
                // The error is shown and logged here and not rethrown, so the caller learns of it
                // only through blnSetDataOk.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Checks run in a fixed order and stop at the first failure, which shows a warning,
        /// focuses the offending control and returns false. The two duplicate checks go to the
        /// database, so they run only after the cheaper checks on the text boxes have passed.
        /// </summary>
        private bool Validate_Entry()
        {
            try
            {
                Boolean blnTrue = true;
                // The check uses the lookup's display text, not its id.
                if (alstvehicleNo.SelText.Length == 0)
                {
                    MessageBox.Show("Enter vehicle No", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstvehicleNo.Focus();
                    blnTrue = false;
                    return blnTrue;
                }
                // "0" is refused as well as an empty box.
                if (txtInvNo.Text.Length == 0 || txtInvNo.Text.ToString() == "0")
                {
                    MessageBox.Show("This Enter EntryNo", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    blnTrue = false;
                    return blnTrue;
                }
                if (txtOrderNo.Text.Trim().Length == 0)
                {
                    MessageBox.Show("This Enter OrderNo", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtOrderNo.Focus();
                    blnTrue = false;
                    return blnTrue;
                }
                Boolean blnDuplicate;
                // The entry number is parsed and checked together with the current AccId; a match
                // ends validation before the order number is looked at.
                blnDuplicate = ObjOrderDL.IsDuplicate_InvoiceNo("O", "", Int32.Parse(txtInvNo.Text.ToString()), AccId);
                if (blnDuplicate)
                {
                    MessageBox.Show("This Entry No is Already exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    blnTrue = false;
                    return blnTrue;

                }
                // The order number is parsed as an Int32 here, so text such as "A12" throws. The
                // catch below then reports the error and returns false, which blocks the save.
                blnDuplicate = ObjOrderDL.IsDuplicate_OrderNo("O", "", Int32.Parse(txtOrderNo.Text.ToString()), AccId);
                if (blnDuplicate)
                {
                    MessageBox.Show("This Order No is Already exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtOrderNo.Focus();
                    blnTrue = false;
                    return blnTrue;
                }
               

                return blnTrue;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Any exception during validation counts as a failed validation, so the save does
                // not go ahead.
                return false;
            }
        }       
    }
}
