/*
 * A Windows Forms screen for entering and editing advance payment vouchers of type "AP". On its
 * first activation it applies theme and user rights. It then resets the fields, takes the next
 * "AP" number from the voucher data layer and loads the bank and cash accounts into the
 * payment-type list. Typing a number builds the display voucher number. Save runs these steps in
 * order: field checks, an amount check, a number-in-use check, copying the controls into the
 * shared ObjAvouchers object, and then Save_MDS in "New" or "Edit" mode. Fill_ControlsWithData
 * loads the record named by ExpenseId and keeps its ids in ObjAvouchers so an Edit save targets
 * the same row. Because first activation overwrites the number, account and dates, a load has to
 * come after it for those values to stay.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LorraTor;
using Weldano;
using ABM6_Voucher.Defination;
using ABM6_Voucher.DataLayer;
using ABM6_Voucher;
using ABM6_Item;
using IxveRix;

namespace ABM_6.Forms.Voucher
{
    public class frmAdvancePymtMDSNew : Form
    {
        private IContainer components = null;

        public string strType = "";
        /// <summary>
        /// Holds "New", "Edit" or "View". btnSave_Click saves only for "New" or "Edit"; any other
        /// value skips the data-layer call but still clears the form. Fill_ControlsWithData
        /// disables editing only for "View".
        /// </summary>
        public string SaveFlag = "New";

        /// <summary>
        /// Data layer used for next-number lookup, display-number building, number-in-use checks,
        /// record reads and saves.
        /// </summary>
        AdvanceVoucherDL objAVoucherDL = new AdvanceVoucherDL(Program.MyCmp2, Program.oGlobal);
        public string Dateflag = "F";
        /// <summary>
        /// A single instance reused across every save. Set_DataObject overwrites most fields each
        /// time. MacId, Id and RecId are set only by Fill_ControlsWithData, and Account2Id keeps
        /// its old value when the payment combo is disabled or has no selection.
        /// </summary>
        vouchersAdvance ObjAvouchers = new vouchersAdvance();
        private Label label11;
        private TextBox txtAmt;
        private Label label5;
        private Label label9;
        private GroupBox gbMain;
        private GroupBox gbWork;
        private Panel pnlFooter;
        private Button btnCancel;
        private Button btnSave;
        private TextBox txtRcptNo;
        private TextBox txtRcptNumber;
        private Label lblAccName;
        private Label label1;
        private TextBox txtRemarks;
        private Label label2;
        private GroupBox GrpBank;
        private Label label6;
        private ComboBox cmbPymtType;
        private TextBox txtchqNo;
        private DateTimePicker dtpChqDate;
        private Label label16;
        private TextBox txtBranch;
        private TextBox txtDrawnOn;
        private Label label14;
        private Label label4;
        private Label label10;
        private TextBox txtRefNo;
        private DateTimePicker dtpDate;
        DataTable dt = new DataTable();
        Panel pnlHeader;
        Label lblHeader;
        private CheckBox chkPrintPreview;
        /// <summary>
        /// Account picker: SelId becomes the voucher's account id, and an empty SelText fails
        /// validation while the picker is enabled.
        /// </summary>
        private ObbeNix.ObbeNixGrid alstExpense;
        IxveRix.DataLayer.OrderDL ObjOrderDL = new IxveRix.DataLayer.OrderDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Id of the record to load in Fill_ControlsWithData; it is also passed to Validate_RcptNo
        /// during save.
        /// </summary>
        public long ExpenseId = 0;
        /// <summary>
        /// Shared text buffer for the last success or error message, shown to the user and written
        /// to the log.
        /// </summary>
        private string LogMessage;
        /// <summary>
        /// Set false at the start of Set_DataObject and true only after every field is copied.
        /// Set_DataObject swallows its own exceptions, so this flag is the only way btnSave_Click
        /// learns the copy failed.
        /// </summary>
        private bool IsDataObjectSet;
        /// <summary>
        /// Guard for the Activated handler, so its one-time setup does not repeat each time the
        /// form regains focus.
        /// </summary>
        private bool IsActivatedOnce;

        public frmAdvancePymtMDSNew()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the control tree and wires the handlers. The amount and remarks boxes trim on
        /// Leave, the amount and receipt-number boxes filter keys, and the receipt number rebuilds
        /// the display number on every change. The payment combo toggles the cheque group, and the
        /// Drawn On and Branch boxes open pick lists on any key. MaxLength 5 on txtRcptNo caps the
        /// number at 99999, which keeps the later int parsing in range.
        /// </summary>
        private void InitializeComponent()
        {
            this.label11 = new Label();
            this.txtAmt = new TextBox();
            this.label5 = new Label();
            this.label9 = new Label();
            this.gbMain = new GroupBox();
            this.pnlFooter = new Panel();
            this.btnCancel = new Button();
            this.chkPrintPreview = new CheckBox();
            this.btnSave = new Button();
            this.pnlHeader = new Panel();
            this.lblHeader = new Label();
            this.gbWork = new GroupBox();
            this.alstExpense = new ObbeNix.ObbeNixGrid();
            this.label10 = new Label();
            this.txtRefNo = new TextBox();
            this.GrpBank = new GroupBox();
            this.label6 = new Label();
            this.label16 = new Label();
            this.txtBranch = new TextBox();
            this.txtDrawnOn = new TextBox();
            this.label14 = new Label();
            this.label4 = new Label();
            this.dtpChqDate = new DateTimePicker();
            this.txtchqNo = new TextBox();
            this.dtpDate = new DateTimePicker();
            this.cmbPymtType = new ComboBox();
            this.txtRemarks = new TextBox();
            this.label2 = new Label();
            this.txtRcptNo = new TextBox();
            this.txtRcptNumber = new TextBox();
            this.lblAccName = new Label();
            this.label1 = new Label();
            this.gbMain.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.gbWork.SuspendLayout();
            this.GrpBank.SuspendLayout();
            this.SuspendLayout();
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.label11.ForeColor = Color.Purple;
            this.label11.Location = new Point(294, 46);
            this.label11.Name = "label11";
            this.label11.Size = new Size(61, 17);
            this.label11.TabIndex = 0;
            this.label11.Text = "EntryNo:";
            // 
            // txtAmt
            // 
            this.txtAmt.Location = new Point(361, 167);
            this.txtAmt.Name = "txtAmt";
            this.txtAmt.Size = new Size(295, 24);
            this.txtAmt.TabIndex = 7;
            this.txtAmt.TextAlign = HorizontalAlignment.Right;
            this.txtAmt.Leave += new EventHandler(this.txtAmt_Leave);
            this.txtAmt.KeyPress += new KeyPressEventHandler(this.txtAmt_KeyPress);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.label5.ForeColor = Color.Purple;
            this.label5.Location = new Point(280, 76);
            this.label5.Name = "label5";
            this.label5.Size = new Size(75, 17);
            this.label5.TabIndex = 2;
            this.label5.Text = "Entry Date:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.label9.ForeColor = Color.Purple;
            this.label9.Location = new Point(295, 169);
            this.label9.Name = "label9";
            this.label9.Size = new Size(60, 17);
            this.label9.TabIndex = 11;
            this.label9.Text = "Amount:";
            // 
            // gbMain
            // 
            this.gbMain.Controls.Add(this.pnlFooter);
            this.gbMain.Controls.Add(this.pnlHeader);
            this.gbMain.Controls.Add(this.gbWork);
            this.gbMain.Location = new Point(0, 0);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new Size(1036, 669);
            this.gbMain.TabIndex = 0;
            this.gbMain.TabStop = false;
            // 
            // pnlFooter
            // 
            this.pnlFooter.BorderStyle = BorderStyle.Fixed3D;
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Controls.Add(this.chkPrintPreview);
            this.pnlFooter.Controls.Add(this.btnSave);
            this.pnlFooter.Location = new Point(6, 624);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new Size(1030, 43);
            this.pnlFooter.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = Color.Purple;
            this.btnCancel.Location = new Point(520, 7);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(95, 27);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // chkPrintPreview
            // 
            this.chkPrintPreview.AutoSize = true;
            this.chkPrintPreview.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.chkPrintPreview.Location = new Point(298, 15);
            this.chkPrintPreview.Name = "chkPrintPreview";
            this.chkPrintPreview.Size = new Size(104, 21);
            this.chkPrintPreview.TabIndex = 9;
            this.chkPrintPreview.Text = "Print Preview";
            this.chkPrintPreview.UseVisualStyleBackColor = true;
            // 
            // btnSave
            // 
            this.btnSave.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.ForeColor = Color.Purple;
            this.btnSave.Location = new Point(420, 7);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(95, 27);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // pnlHeader
            // 
            this.pnlHeader.BorderStyle = BorderStyle.FixedSingle;
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Location = new Point(6, 13);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new Size(1010, 25);
            this.pnlHeader.TabIndex = 19;
            // 
            // lblHeader
            // 
            this.lblHeader.BackColor = Color.Turquoise;
            this.lblHeader.BorderStyle = BorderStyle.Fixed3D;
            this.lblHeader.Font = new Font("Microsoft Sans Serif", 17F, FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.ForeColor = SystemColors.ControlLightLight;
            this.lblHeader.Location = new Point(382, 6);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new Size(248, 45);
            this.lblHeader.TabIndex = 2;
            this.lblHeader.Text = "ADVANCE PAYMENT NEW";
            this.lblHeader.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // gbWork
            // 
            this.gbWork.Controls.Add(this.alstExpense);
            this.gbWork.Controls.Add(this.label10);
            this.gbWork.Controls.Add(this.txtRefNo);
            this.gbWork.Controls.Add(this.GrpBank);
            this.gbWork.Controls.Add(this.dtpDate);
            this.gbWork.Controls.Add(this.cmbPymtType);
            this.gbWork.Controls.Add(this.txtRemarks);
            this.gbWork.Controls.Add(this.label2);
            this.gbWork.Controls.Add(this.txtRcptNo);
            this.gbWork.Controls.Add(this.txtRcptNumber);
            this.gbWork.Controls.Add(this.label11);
            this.gbWork.Controls.Add(this.txtAmt);
            this.gbWork.Controls.Add(this.label5);
            this.gbWork.Controls.Add(this.label9);
            this.gbWork.Controls.Add(this.lblAccName);
            this.gbWork.Controls.Add(this.label1);
            this.gbWork.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.gbWork.ForeColor = Color.Maroon;
            this.gbWork.Location = new Point(6, 44);
            this.gbWork.Name = "gbWork";
            this.gbWork.Size = new Size(1010, 560);
            this.gbWork.TabIndex = 0;
            this.gbWork.TabStop = false;
            // 
            // alstExpense
            // 
            this.alstExpense.Location = new Point(361, 134);
            this.alstExpense.Name = "alstExpense";
            this.alstExpense.SelId = 0;
            this.alstExpense.SelText = "";
            this.alstExpense.Size = new Size(295, 22);
            this.alstExpense.TabIndex = 6;
            this.alstExpense.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstExpense_ShowList);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.label10.ForeColor = Color.Purple;
            this.label10.Location = new Point(264, 197);
            this.label10.Name = "label10";
            this.label10.Size = new Size(91, 17);
            this.label10.TabIndex = 38;
            this.label10.Text = "reference No:";
            // 
            // txtRefNo
            // 
            this.txtRefNo.Location = new Point(361, 197);
            this.txtRefNo.Multiline = true;
            this.txtRefNo.Name = "txtRefNo";
            this.txtRefNo.Size = new Size(295, 23);
            this.txtRefNo.TabIndex = 8;
            // 
            // GrpBank
            // 
            this.GrpBank.Controls.Add(this.label6);
            this.GrpBank.Controls.Add(this.label16);
            this.GrpBank.Controls.Add(this.txtBranch);
            this.GrpBank.Controls.Add(this.txtDrawnOn);
            this.GrpBank.Controls.Add(this.label14);
            this.GrpBank.Controls.Add(this.label4);
            this.GrpBank.Controls.Add(this.dtpChqDate);
            this.GrpBank.Controls.Add(this.txtchqNo);
            this.GrpBank.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.GrpBank.ForeColor = Color.IndianRed;
            this.GrpBank.Location = new Point(672, 99);
            this.GrpBank.Name = "GrpBank";
            this.GrpBank.Size = new Size(285, 151);
            this.GrpBank.TabIndex = 10;
            this.GrpBank.TabStop = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.label6.Location = new Point(2, 55);
            this.label6.Name = "label6";
            this.label6.Size = new Size(66, 17);
            this.label6.TabIndex = 2;
            this.label6.Text = "Chq Date:";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.label16.ForeColor = Color.Purple;
            this.label16.Location = new Point(2, 24);
            this.label16.Name = "label16";
            this.label16.Size = new Size(77, 17);
            this.label16.TabIndex = 0;
            this.label16.Text = "Cheque No:";
            // 
            // txtBranch
            // 
            this.txtBranch.Location = new Point(82, 112);
            this.txtBranch.Name = "txtBranch";
            this.txtBranch.Size = new Size(196, 24);
            this.txtBranch.TabIndex = 3;
            this.txtBranch.KeyDown += new KeyEventHandler(this.txtBranch_KeyDown);
            // 
            // txtDrawnOn
            // 
            this.txtDrawnOn.Location = new Point(82, 82);
            this.txtDrawnOn.Name = "txtDrawnOn";
            this.txtDrawnOn.Size = new Size(196, 24);
            this.txtDrawnOn.TabIndex = 2;
            this.txtDrawnOn.KeyDown += new KeyEventHandler(this.txtDrawnOn_KeyDown);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.label14.ForeColor = Color.Purple;
            this.label14.Location = new Point(2, 85);
            this.label14.Name = "label14";
            this.label14.Size = new Size(71, 17);
            this.label14.TabIndex = 4;
            this.label14.Text = "Drawn On:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.label4.ForeColor = Color.Purple;
            this.label4.Location = new Point(2, 115);
            this.label4.Name = "label4";
            this.label4.Size = new Size(54, 17);
            this.label4.TabIndex = 6;
            this.label4.Text = "Branch:";
            // 
            // dtpChqDate
            // 
            this.dtpChqDate.Checked = false;
            this.dtpChqDate.CustomFormat = "dd/MM/yyyy";
            this.dtpChqDate.Format = DateTimePickerFormat.Custom;
            this.dtpChqDate.Location = new Point(82, 52);
            this.dtpChqDate.Name = "dtpChqDate";
            this.dtpChqDate.Size = new Size(196, 24);
            this.dtpChqDate.TabIndex = 1;
            // 
            // txtchqNo
            // 
            this.txtchqNo.Location = new Point(82, 22);
            this.txtchqNo.Name = "txtchqNo";
            this.txtchqNo.Size = new Size(196, 24);
            this.txtchqNo.TabIndex = 0;
            // 
            // dtpDate
            // 
            this.dtpDate.Checked = false;
            this.dtpDate.CustomFormat = "dd/MM/yyyy - dddd";
            this.dtpDate.Format = DateTimePickerFormat.Custom;
            this.dtpDate.Location = new Point(361, 73);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new Size(295, 24);
            this.dtpDate.TabIndex = 3;
            // 
            // cmbPymtType
            // 
            this.cmbPymtType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPymtType.FormattingEnabled = true;
            this.cmbPymtType.Location = new Point(361, 103);
            this.cmbPymtType.Name = "cmbPymtType";
            this.cmbPymtType.Size = new Size(295, 23);
            this.cmbPymtType.TabIndex = 5;
            this.cmbPymtType.SelectedIndexChanged += new EventHandler(this.cmbPymtType_SelectedIndexChanged);
            // 
            // txtRemarks
            // 
            this.txtRemarks.Location = new Point(361, 226);
            this.txtRemarks.Multiline = true;
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Size = new Size(295, 52);
            this.txtRemarks.TabIndex = 9;
            this.txtRemarks.Leave += new EventHandler(this.txtRemarks_Leave);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.label2.ForeColor = Color.Purple;
            this.label2.Location = new Point(298, 228);
            this.label2.Name = "label2";
            this.label2.Size = new Size(57, 17);
            this.label2.TabIndex = 30;
            this.label2.Text = "Remark:";
            // 
            // txtRcptNo
            // 
            this.txtRcptNo.Location = new Point(361, 43);
            this.txtRcptNo.MaxLength = 5;
            this.txtRcptNo.Name = "txtRcptNo";
            this.txtRcptNo.Size = new Size(55, 24);
            this.txtRcptNo.TabIndex = 1;
            this.txtRcptNo.TextChanged += new EventHandler(this.txtRcptNo_TextChanged);
            this.txtRcptNo.KeyPress += new KeyPressEventHandler(this.txtRcptNo_KeyPress);
            // 
            // txtRcptNumber
            // 
            this.txtRcptNumber.Location = new Point(418, 43);
            this.txtRcptNumber.Name = "txtRcptNumber";
            this.txtRcptNumber.Size = new Size(82, 24);
            this.txtRcptNumber.TabIndex = 4;
            // 
            // lblAccName
            // 
            this.lblAccName.AutoSize = true;
            this.lblAccName.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.lblAccName.ForeColor = Color.Purple;
            this.lblAccName.Location = new Point(306, 139);
            this.lblAccName.Name = "lblAccName";
            this.lblAccName.Size = new Size(49, 17);
            this.lblAccName.TabIndex = 2;
            this.lblAccName.Text = " Name:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.label1.ForeColor = Color.Purple;
            this.label1.Location = new Point(259, 107);
            this.label1.Name = "label1";
            this.label1.Size = new Size(96, 17);
            this.label1.TabIndex = 4;
            this.label1.Text = "Payment Type:";
            // 
            // frmAdvancePymtMDSNew
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.ClientSize = new Size(1019, 672);
            this.Controls.Add(this.gbMain);
            this.Name = "frmAdvancePymtMDSNew";
            this.Text = "frmAdvancePymtMDSNew";
            this.WindowState = FormWindowState.Maximized;
            this.Load += new EventHandler(this.frmAdvancePymtMDSNew_Load);
            this.Activated += new EventHandler(this.frmAdvancePymtMDSNew_Activated);
            this.FormClosed += new FormClosedEventHandler(this.frmAdvancePymtMDSNew_FormClosed);
            this.KeyPress += new KeyPressEventHandler(this.frmAdvancePymtMDSNew_KeyPress);
            this.gbMain.ResumeLayout(false);
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.pnlHeader.ResumeLayout(false);
            this.gbWork.ResumeLayout(false);
            this.gbWork.PerformLayout();
            this.GrpBank.ResumeLayout(false);
            this.GrpBank.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Runs the checks in a fixed order and stops at the first failure. Each failure shows a
        /// warning, focuses the offending control and returns false; true comes back only when all
        /// checks pass.
        /// </summary>
        bool ValidateNew()
        {
            try
            {

                bool IsValid = true;
                // Rejects an empty receipt number or exactly "0"; digits-only entry is enforced by
                // txtRcptNo_KeyPress.
                if (txtRcptNo.Text.Length <= 0 || txtRcptNo.Text == "0")
                {
                    MessageBox.Show("Rcpt No Not Valid.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtRcptNo.Focus();
                    return IsValid = false;
                }

                // Drops the last character of the label text for the prompt. With " Name:" this
                // gives " Name", so the message reads "Please Select  Name". An empty label makes
                // Substring throw, which lands in the catch and returns false.
                String title = lblAccName.Text.Substring(0, lblAccName.Text.Length - 1);

                // The account is required only while the picker is enabled; user-rights handling
                // may disable it.
                if (alstExpense.SelText == "" && alstExpense.Enabled)
                {
                    MessageBox.Show("Please Select " + title, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstExpense.Focus();
                    return IsValid = false;
                }

                if (cmbPymtType.Enabled && cmbPymtType.Text == "")
                {
                    MessageBox.Show("Please Select PaymentType", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbPymtType.Focus();
                    return IsValid = false;
                }

                string ss = "";

                // Date check against the licence. A false return shows whatever text the call put
                // into ss.
                if (!MyString.Validate_Date_License(this.dtpDate.Value, ref ss))
                {
                    MessageBox.Show(ss, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return IsValid = false;
                }
                return IsValid;
            }
            catch (Exception ex)
            {
                // Any exception counts as a failed validation, so btnSave_Click stops without
                // saving.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }
        #region Save
        /// <summary>
        /// Save sequence: validation, amount above zero, number not in use, Set_DataObject, then
        /// Save_MDS. "New" then clears the form for the next entry, while "Edit" closes the form
        /// after saving.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
            {
                try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
                Int64 intRetVal = 0;
                if (!ValidateNew())
                        return;

                    if (txtAmt.Text.Length > 0)
                    {
                        if (Convert.ToDouble(txtAmt.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Amount must be greater than zero...");
                            txtAmt.Focus();
                            return;
                        }
                    }
                    else
                    {
                        MessageBox.Show("Amount must be greater than zero...");
                        txtAmt.Focus();
                        return;
                    }
                    int numberVoucherNo = 0;
                    // ValidateNew has already rejected an empty number, and the key filter plus
                    // MaxLength keep it to at most five digits, so int.Parse stays within range.
                    numberVoucherNo = int.Parse(txtRcptNo.Text.ToString());

                    // A false return is treated as the number being taken, and the save stops with
                    // focus back on the number box.
                    bool Isexist = objAVoucherDL.Validate_RcptNo(numberVoucherNo, ExpenseId, "AP");

                    if (Isexist == false)
                    {
                        MessageBox.Show(" Voucher No Already Exist........ ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtRcptNo.Focus();
                        return;
                    }


                    // The copy into ObjAvouchers runs only after all checks pass, so a failed
                    // check leaves the previous object contents untouched.
                    Set_DataObject();
                    if (!IsDataObjectSet)
                        return;

                    if (SaveFlag == "New")
                    {
                        // For "New" the save falls through to Clear_Controls below, which fetches
                        // the next "AP" number.
                        ObjAvouchers.SaveFlag = SaveFlag;
                        intRetVal = objAVoucherDL.Save_MDS(ObjAvouchers);
                        LogMessage = "Record Saved Successfully ";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                    else if (SaveFlag == "Edit")
                    {
                        ObjAvouchers.SaveFlag = SaveFlag;
                        // Targets the row whose V_Id Fill_ControlsWithData stored in ObjAvouchers.
                        ObjAvouchers.WhereCondition = "  V_Id=" + ObjAvouchers.ID__V_Id;
                        intRetVal = objAVoucherDL.Save_MDS(ObjAvouchers);
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        // Returns right after closing so Clear_Controls does not run on a form
                        // that is shutting down.
                        this.Close();
                        return;
                    }
                    Clear_Controls();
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
        /// Copies the screen values into ObjAvouchers. Entry type "E" and voucher type "AP" are
        /// fixed, the user and year come from Program, and the rest comes from the controls. Any
        /// exception leaves IsDataObjectSet false.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                IsDataObjectSet = false;
                ObjAvouchers.UserId__V_UserId = Program.UserId;
                ObjAvouchers.Year__V_Year = Program.CurrentYear;
                ObjAvouchers.EntryType__V_EntryType = "E";
                // Throws on empty or non-numeric text, which leaves IsDataObjectSet false and
                // stops the save.
                ObjAvouchers.VchNo__V_VchNo = int.Parse(txtRcptNo.Text);
                ObjAvouchers.VoucherNo__V_VoucherNo = txtRcptNumber.Text;
                ObjAvouchers.VoucherType__V_Type = "AP";
                // Taking the date part keeps only the date and drops the time of day.
                ObjAvouchers.VoucherDate__V_Date = dtpDate.Value.Date;
                ObjAvouchers.Amount__V_Amt = Convert.ToDouble(txtAmt.Text);
                ObjAvouchers.Remarks__V_Remarks = txtRemarks.Text;
                // Cheque fields start blank. Only the cheque number stays blank when its box is
                // empty; Drawn On and Branch are overwritten from their boxes just below either
                // way.
                ObjAvouchers.ChqNo__V_ChqNo = "";
                ObjAvouchers.DrawnOn__V_DrawnOn = "";
                ObjAvouchers.Branch__V_Branch = "";
                if (txtchqNo.Text != null && txtchqNo.Text.ToString() != "")
                {
                    ObjAvouchers.ChqNo__V_ChqNo = txtchqNo.Text.ToString();
                }
                // The cheque date is stored whether or not a cheque number was given, including
                // for cash payments.
                ObjAvouchers.ChqDate__V_ChqDate = dtpChqDate.Value.Date;
                ObjAvouchers.DrawnOn__V_DrawnOn = txtDrawnOn.Text.ToString();
                ObjAvouchers.Branch__V_Branch = txtBranch.Text.ToString();
                // The picker's SelId is cast to long for the account id; 0 means nothing was
                // picked.
                ObjAvouchers.AccountId__V_AccId =(long)alstExpense.SelId;
                // The second account is set only when the combo is enabled and has a value;
                // otherwise the value from an earlier save or load stays in the object.
                if (cmbPymtType.Enabled)
                {
                    if (cmbPymtType.SelectedValue != null)
                    {
                        ObjAvouchers.Account2Id__V_Acc2Id = Int64.Parse(cmbPymtType.SelectedValue.ToString());
                    }
                }
                ObjAvouchers.RefNo__V_RefNo = txtRefNo.Text;
                IsDataObjectSet = true;

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #endregion

        #region Clear Controls

        /// <summary>
        /// Resets the form for a new entry. Setting txtRcptNo.Text fires txtRcptNo_TextChanged,
        /// which fills txtRcptNumber from the fresh number. The payment combo is reloaded last so
        /// its first-item selection also sets the cheque group visibility.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                AmiTheme2016.ClearFormControls(this);
                alstExpense.Clear();
                alstExpense.SelId = 0;
                alstExpense.SelText = "";
                dtpChqDate.Value = DateTime.Now;
                dtpDate.Value = DateTime.Now;
                dtpDate.Focus();
                // The next number comes back from the data layer and is normalised through
                // Convert.ToInt32; for example, a result of 17 becomes the text "17".
                txtRcptNo.Text = Convert.ToInt32(objAVoucherDL.GetVchNo("AP")).ToString();
                
                fill_comboPaymentType();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion


        /// <summary>
        /// Rebinds the payment combo to the accounts of the bank and cash groups, shown by
        /// am_accname with am_accid as the value. For example, groups 3 and 7 produce the filter
        /// text "3,7".
        /// </summary>
        public void fill_comboPaymentType()
        {
            try
            {
                // Drops the old binding before the table is re-read, so the combo shows no stale
                // rows if the read throws.
                cmbPymtType.DataSource = null;
                string grpbank = "";
                grpbank = Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString();
                if (grpbank.Length > 0)
                {


                    DataTable dtt = new DataTable();

                    Program.ObjAccountDL.ReadAllAccountByGroupNo_Datatable(0, grpbank, "", "0", ref dtt);
                    cmbPymtType.DisplayMember = "am_accname";
                    cmbPymtType.ValueMember = "am_accid";
                    cmbPymtType.DataSource = dtt;

                    if (dtt.Rows.Count > 0)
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
        /// Applies the theme and user rights when the form loads; first activation applies both
        /// again before resetting the fields.
        /// </summary>
        private void frmAdvancePymtMDSNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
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
        /// Reads the voucher whose id is ExpenseId and copies the first row into the controls and
        /// into ObjAvouchers. If no row comes back, dt.Rows[0] throws and the catch reports it,
        /// leaving the fields unchanged.
        /// </summary>
        public void Fill_ControlsWithData()
        {
            try
            {
                DataTable dt = new DataTable();
                Filter filter = new Filter();
                filter.EditId = ExpenseId;
                objAVoucherDL.ReadALL_Advance_MDS(filter, ref dt);

                // These three ids are written only here. An Edit save builds its V_Id condition
                // from ID__V_Id.
                ObjAvouchers.MacId__V_MacId = int.Parse(dt.Rows[0]["V_MacId"].ToString());
                ObjAvouchers.ID__V_Id = long.Parse(dt.Rows[0]["V_Id"].ToString());
                ObjAvouchers.RecordId__V_RecId = long.Parse(dt.Rows[0]["V_RecId"].ToString());
                // Setting the number fires TextChanged, which rebuilds txtRcptNumber. The next
                // line then replaces it with the stored voucher number, so these two lines must
                // stay in this order.
                txtRcptNo.Text = dt.Rows[0]["V_VchNo"].ToString();
                txtRcptNumber.Text = dt.Rows[0]["V_VoucherNo"].ToString();
                dtpDate.Value = Convert.ToDateTime(dt.Rows[0]["V_Date"].ToString());
                alstExpense.SelId = Convert.ToInt32(dt.Rows[0]["V_AccId"].ToString());
                alstExpense.SelText = dt.Rows[0]["AccName"].ToString();
                if (dt.Rows[0]["Acc2Name"] != null)
                {
                    cmbPymtType.Text = dt.Rows[0]["Acc2Name"].ToString();
                }
                txtAmt.Text = dt.Rows[0]["V_Amt"].ToString();
                txtRemarks.Text = dt.Rows[0]["V_Remarks"].ToString();
                txtRefNo.Text = dt.Rows[0]["V_RefNo"].ToString();
                txtchqNo.Text = dt.Rows[0]["V_ChqNo"].ToString();
                // The cheque date is loaded only when there is a cheque number and the stored date
                // text is not the default-date literal; otherwise the picker keeps its current
                // value.
                if (txtchqNo.Text != "")
                {
                    if (dt.Rows[0]["V_ChqDate"] != null)
                    {
                        if (dt.Rows[0]["V_ChqDate"].ToString() != "01/01/0001")
                        {
                            dtpChqDate.Value = Convert.ToDateTime(dt.Rows[0]["V_ChqDate"].ToString());
                        }
                    }

                }
                txtBranch.Text = dt.Rows[0]["V_Branch"].ToString();
                txtDrawnOn.Text = dt.Rows[0]["V_DrawnOn"].ToString();

                // "View" locks the whole work group and the Save button; every other flag value
                // unlocks both.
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
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        /// <summary>
        /// Escape makes btnCancel the form's CancelButton. Enter (char 13) is turned into a Tab key
        /// press so focus moves to the next control.
        /// </summary>
        private void frmAdvancePymtMDSNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)27)
                {
                    this.CancelButton = btnCancel;
                }
                if (e.KeyChar == (char)13)
                {
                    SendKeys.Send("{TAB}");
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
        /// Trims spaces from both ends of the amount before Save reads it.
        /// </summary>
        private void txtAmt_Leave(object sender, EventArgs e)
        {
            try
            {
                string s = txtAmt.Text;
                s = s.TrimStart();
                s = s.TrimEnd();
                txtAmt.Text = s;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Trims spaces from both ends of the remarks before Set_DataObject copies them.
        /// </summary>
        private void txtRemarks_Leave(object sender, EventArgs e)
        {
            try
            {
                string s = txtRemarks.Text;
                s = s.TrimStart();
                s = s.TrimEnd();
                txtRemarks.Text = s;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }



        /// <summary>
        /// Allows only digits, Backspace (char 8) and a single decimal point. The check looks at
        /// the whole text, so once "12." is typed another '.' is blocked, while '5' is allowed and
        /// gives "12.5".
        /// </summary>
        private void txtAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (this.txtAmt.Text.Contains('.'))
                {
                    if (!(e.KeyChar >= '0' && e.KeyChar <= '9') && !(e.KeyChar == (char)8))
                        e.Handled = true;
                    else
                        e.Handled = false;
                }

                else
                {
                    if (!(e.KeyChar >= '0' && e.KeyChar <= '9') && !(e.KeyChar == (char)8) && !(e.KeyChar == '.'))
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
        /// Runs only the first time the form gains focus. It applies the theme
        /// and user rights, resets the fields, fetches the next "AP" number and reloads the payment
        /// accounts.
        /// </summary>
        private void frmAdvancePymtMDSNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // Activated also fires when the form regains focus, for example after a pick-list
                // dialog closes. Without this guard, Clear_Controls would wipe the entry each
                // time.
                if (IsActivatedOnce)
                    return;
                IsActivatedOnce = true;
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.dtpDate.Focus();
                this.CancelButton = this.btnCancel;
                dtpDate.Value = DateTime.Now;
                dtpDate.Focus();
                this.WindowState = FormWindowState.Maximized;
                Clear_Controls();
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
        /// Hides the cheque group first, then shows it only when the selected account id differs
        /// from the cash account. For example, with cash account 5, picking 5 hides the group and
        /// picking 12 shows it.
        /// </summary>
        private void cmbPymtType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                GrpBank.Visible = false;
                if (cmbPymtType.SelectedValue != null)
                {
                    string accountid = Int64.Parse(cmbPymtType.SelectedValue.ToString()).ToString();
                    if (Program.oGlobal.cashAcc.ToString() == accountid)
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
        /// Runs on every change to the number. Non-empty text is converted to an int and passed to
        /// GetVoucherNumber to build the display number; empty text clears the display number.
        /// </summary>
        private void txtRcptNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (txtRcptNo.Text != "")
                {
                    int no = Convert.ToInt32(txtRcptNo.Text.ToString());
                    txtRcptNumber.Text = objAVoucherDL.GetVoucherNumber(no);

                }
                else
                {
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
        /// Any key opens a pick list built from the keyword list stored under 14. Letter keys A to
        /// Z (key values 65 to 90) pass the key name as the starting search text. The picked item's
        /// text fills the box, and a Tab press moves focus on. If SelItem is null, reading
        /// item.Text throws and the catch reports it.
        /// </summary>
        private void txtDrawnOn_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem item;
                MDI.frmList frm = new MDI.frmList();
                frm.strKeyCode = "Drawn On";
                frm.intKeyNo = 14;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }
                List<Keyword> lstMaster = new List<Keyword>();
                List<AmisysItem> mlist = new List<AmisysItem>();
                lstMaster = Program.ObjKeywordDL.FillList(14);

                for (int i = 0; i < lstMaster.Count; i++)
                {
                    mlist.Add(new AmisysItem(lstMaster[i].KeyValue__Z_KeyValue, lstMaster[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = mlist;


                // Places the pick list relative to the work group, with a fixed 250 by 350 size.
                frm.X_Axis = gbWork.Location.X + 475;
                frm.Y_Axis = gbWork.Location.Y;
                frm.W_Width = 250;
                frm.H_Height = 350;
                frm.ShowDialog();

                item = frm.SelItem;
                frm.Dispose();
                txtDrawnOn.Text = item.Text;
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
        /// Same pick-list flow as Drawn On, but using the keyword list stored under 13 and a
        /// different horizontal offset.
        /// </summary>
        private void txtBranch_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem item;
                MDI.frmList frm = new MDI.frmList();
                frm.strKeyCode = "Branch";
                frm.intKeyNo = 13;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }
                List<Keyword> lstMaster = new List<Keyword>();
                List<AmisysItem> mlist = new List<AmisysItem>();
                lstMaster = Program.ObjKeywordDL.FillList(13);

                for (int i = 0; i < lstMaster.Count; i++)
                {
                    mlist.Add(new AmisysItem(lstMaster[i].KeyValue__Z_KeyValue, lstMaster[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = mlist;


                frm.X_Axis = gbWork.Location.X + 600;
                frm.Y_Axis = gbWork.Location.Y;
                frm.W_Width = 250;
                frm.H_Height = 350;
                frm.ShowDialog();

                item = frm.SelItem;
                frm.Dispose();
                txtBranch.Text = item.Text;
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
        /// Allows only digits and Backspace. Together with MaxLength 5 this keeps int.Parse and
        /// Convert.ToInt32 on the number within range.
        /// </summary>
        private void txtRcptNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (!(e.KeyChar >= '0' && e.KeyChar <= '9') && !(e.KeyChar == (char)8))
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
        /// Sets the popup position and company object just before the account list opens.
        /// </summary>
        private void alstExpense_ShowList()
        {
            alstExpense.X_Axis = this.gbWork.Location.X + 125;
            alstExpense.Y_Axis = this.gbWork.Location.Y + 90;
            alstExpense.objCmp = Program.MyCmp2;
        }

        /// <summary>
        /// Resets the shared selected ids in Program.oGlobal. It also stores a fresh form instance,
        /// so the next opening starts with IsActivatedOnce false and runs the first-activation
        /// setup again.
        /// </summary>
        private void frmAdvancePymtMDSNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZAdvancePaymentNew = new frmAdvancePymtMDSNew();
        }
    }
}
