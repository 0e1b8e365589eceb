/*
 * Loads ObjPersonDetail into the fields when the form opens and writes the fields back on Save.
 * After the form closes, the caller reads SaveFlag, ClearAllFlag and ObjPersonDetail to learn the
 * outcome, and Cancel leaves all three as they were. The field grid is built in code rather than
 * laid out by hand: Add_Field puts each caption and its control into the two-column table, in call
 * order.
 */
using System;
using System.Windows.Forms;
using ABM6_Account.Defination;

namespace ABM_6.Forms.Account
{
    /// <summary>
    /// The details of one contact person of an account (the slot CtFlag, "1" to "10"): address,
    /// phones, mail and dates. ObjPersonDetail comes in with the slot's stored detail, or null,
    /// and after Save holds the detail entered, flagged with the slot. SaveFlag is "Save" after
    /// Save or Clear All; ClearAllFlag is "T" after Clear All, which empties the slot.
    /// </summary>
    public partial class frmPersonDetail : Form
    {
        /// <summary>
        /// Load reads this once, for the header, and Save stamps it into the detail, so it must be
        /// set before the form is shown.
        /// </summary>
        public string CtFlag = "";
        /// <summary>
        /// Stays "" unless Save or Clear All runs, so a caller that still finds "" knows the form
        /// was cancelled or closed from its title bar.
        /// </summary>
        public string SaveFlag = "";
        public string ClearAllFlag = "F";
        public PersonDetail ObjPersonDetail;
        private string LogMessage;

        public frmPersonDetail()
        {
            InitializeComponent();
        }

        private void frmPersonDetail_Load(object sender, EventArgs e)
        {
            try
            {
                // The header is set before the null check so that a new, empty slot still shows
                // its slot name.
                lblHeader.Text = "Contact Person " + CtFlag;
                // With no stored detail, every field keeps its empty default.
                if (ObjPersonDetail == null)
                    return;
                txtAddress1.Text = ObjPersonDetail.Address1__PD_Address1;
                txtAddress2.Text = ObjPersonDetail.Address2__PD_Address2;
                txtAddress3.Text = ObjPersonDetail.Address3__PD_Address3;
                txtArea.Text = ObjPersonDetail.Area__PD_Area;
                txtCity.Text = ObjPersonDetail.City__PD_City;
                txtPin.Text = ObjPersonDetail.Pin__PD_Pin;
                txtState.Text = ObjPersonDetail.State__PD_State;
                txtPrintingAddress.Text = ObjPersonDetail.PrintingAddress__PD_PrintingAddress;
                txtPhoneO1.Text = ObjPersonDetail.Phone_O1__PD_Phone_O1;
                txtPhoneO2.Text = ObjPersonDetail.Phone_O2__PD_Phone_O2;
                txtPhoneR.Text = ObjPersonDetail.Phone_R__PD_Phone_R;
                txtMobile1.Text = ObjPersonDetail.Mobile1__PD_Mobile1;
                txtMobile2.Text = ObjPersonDetail.Mobile2__PD_Mobile2;
                txtFax.Text = ObjPersonDetail.Fax__PD_Fax;
                txtEmail.Text = ObjPersonDetail.Email__PD_Email;
                cmbGender.Text = ObjPersonDetail.Gender__PD_Gender;
                txtExtra1.Text = ObjPersonDetail.Extra1__PD_Extra1;
                txtExtra2.Text = ObjPersonDetail.Extra2__PD_Extra2;
                // An unset date stays DateTime.MinValue, which the pickers cannot show.
                if (ObjPersonDetail.BirthDate__PD_BirthDate > dtpBirthDate.MinDate)
                    dtpBirthDate.Value = ObjPersonDetail.BirthDate__PD_BirthDate;
                if (ObjPersonDetail.AnniversaryDate__PD_AnniversaryDate > dtpAnniversaryDate.MinDate)
                    dtpAnniversaryDate.Value = ObjPersonDetail.AnniversaryDate__PD_AnniversaryDate;
            }
            catch (Exception ex)
            {
                // The error is shown and logged, and the form stays open with whatever fields were
                // filled before the failure.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // When the caller passed an object in, Save writes into that same object rather than a
            // new one.
            if (ObjPersonDetail == null)
                ObjPersonDetail = new PersonDetail();
            ObjPersonDetail.Flag__PD_Flag = CtFlag;
            ObjPersonDetail.Address1__PD_Address1 = txtAddress1.Text;
            ObjPersonDetail.Address2__PD_Address2 = txtAddress2.Text;
            ObjPersonDetail.Address3__PD_Address3 = txtAddress3.Text;
            ObjPersonDetail.Area__PD_Area = txtArea.Text;
            ObjPersonDetail.City__PD_City = txtCity.Text;
            ObjPersonDetail.Pin__PD_Pin = txtPin.Text;
            ObjPersonDetail.State__PD_State = txtState.Text;
            ObjPersonDetail.PrintingAddress__PD_PrintingAddress = txtPrintingAddress.Text;
            ObjPersonDetail.Phone_O1__PD_Phone_O1 = txtPhoneO1.Text;
            ObjPersonDetail.Phone_O2__PD_Phone_O2 = txtPhoneO2.Text;
            ObjPersonDetail.Phone_R__PD_Phone_R = txtPhoneR.Text;
            ObjPersonDetail.Mobile1__PD_Mobile1 = txtMobile1.Text;
            ObjPersonDetail.Mobile2__PD_Mobile2 = txtMobile2.Text;
            ObjPersonDetail.Fax__PD_Fax = txtFax.Text;
            ObjPersonDetail.Email__PD_Email = txtEmail.Text;
            ObjPersonDetail.Gender__PD_Gender = cmbGender.Text;
            ObjPersonDetail.Extra1__PD_Extra1 = txtExtra1.Text;
            ObjPersonDetail.Extra2__PD_Extra2 = txtExtra2.Text;
            // .Date drops the time of day, so a value of 14:30 on a given day is stored as
            // midnight of that day. A picker that Load did not set still holds the value it was
            // created with, the current moment, and that date is stored.
            ObjPersonDetail.BirthDate__PD_BirthDate = dtpBirthDate.Value.Date;
            ObjPersonDetail.AnniversaryDate__PD_AnniversaryDate = dtpAnniversaryDate.Value.Date;
            // Save always leaves ClearAllFlag "F", even if the caller passed "T" in, so the two
            // outcomes never both hold.
            ClearAllFlag = "F";
            SaveFlag = "Save";
            Close();
        }

        private void btnClearAll_Click(object sender, EventArgs e)
        {
            // This leaves ObjPersonDetail and the fields untouched. The caller must act on the
            // flag itself.
            ClearAllFlag = "T";
            SaveFlag = "Save";
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // No public field changes, so the caller sees SaveFlag and ClearAllFlag exactly as
            // they were before the form opened.
            Close();
        }

        private System.ComponentModel.IContainer components = null;
        private Label lblHeader;
        private TableLayoutPanel tblFields;
        private TextBox txtAddress1, txtAddress2, txtAddress3, txtArea, txtCity, txtPin, txtState, txtPrintingAddress;
        private TextBox txtPhoneO1, txtPhoneO2, txtPhoneR, txtMobile1, txtMobile2, txtFax, txtEmail, txtExtra1, txtExtra2;
        private ComboBox cmbGender;
        private DateTimePicker dtpBirthDate, dtpAnniversaryDate;
        private Button btnSave, btnClearAll, btnCancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// A two-column TableLayoutPanel fills left to right and then down, so each call adds one
        /// row: the caption goes in the fixed 120-pixel column and the control stretches across the
        /// rest.
        /// </summary>
        private void Add_Field(string strCaption, Control ctl)
        {
            Label lbl = new Label();
            lbl.Text = strCaption;
            lbl.AutoSize = true;
            lbl.Anchor = AnchorStyles.Left;
            ctl.Dock = DockStyle.Fill;
            this.tblFields.Controls.Add(lbl);
            this.tblFields.Controls.Add(ctl);
        }

        private void InitializeComponent()
        {
            this.lblHeader = new Label();
            this.tblFields = new TableLayoutPanel();
            this.txtAddress1 = new TextBox();
            this.txtAddress2 = new TextBox();
            this.txtAddress3 = new TextBox();
            this.txtArea = new TextBox();
            this.txtCity = new TextBox();
            this.txtPin = new TextBox();
            this.txtState = new TextBox();
            this.txtPrintingAddress = new TextBox();
            this.txtPhoneO1 = new TextBox();
            this.txtPhoneO2 = new TextBox();
            this.txtPhoneR = new TextBox();
            this.txtMobile1 = new TextBox();
            this.txtMobile2 = new TextBox();
            this.txtFax = new TextBox();
            this.txtEmail = new TextBox();
            this.txtExtra1 = new TextBox();
            this.txtExtra2 = new TextBox();
            this.cmbGender = new ComboBox();
            this.dtpBirthDate = new DateTimePicker();
            this.dtpAnniversaryDate = new DateTimePicker();
            this.btnSave = new Button();
            this.btnClearAll = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            //
            // lblHeader
            //
            this.lblHeader.Location = new System.Drawing.Point(8, 6);
            this.lblHeader.Size = new System.Drawing.Size(400, 20);
            this.lblHeader.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            //
            // tblFields
            //
            this.tblFields.ColumnCount = 2;
            this.tblFields.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120F));
            this.tblFields.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tblFields.Location = new System.Drawing.Point(8, 30);
            this.tblFields.Size = new System.Drawing.Size(420, 520);
            this.cmbGender.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbGender.Items.AddRange(new object[] { "", "Male", "Female" });
            this.dtpBirthDate.Format = DateTimePickerFormat.Short;
            this.dtpAnniversaryDate.Format = DateTimePickerFormat.Short;
            Add_Field("Address 1", this.txtAddress1);
            Add_Field("Address 2", this.txtAddress2);
            Add_Field("Address 3", this.txtAddress3);
            Add_Field("Area", this.txtArea);
            Add_Field("City", this.txtCity);
            Add_Field("Pin", this.txtPin);
            Add_Field("State", this.txtState);
            Add_Field("Printing Address", this.txtPrintingAddress);
            Add_Field("Phone (O) 1", this.txtPhoneO1);
            Add_Field("Phone (O) 2", this.txtPhoneO2);
            Add_Field("Phone (R)", this.txtPhoneR);
            Add_Field("Mobile 1", this.txtMobile1);
            Add_Field("Mobile 2", this.txtMobile2);
            Add_Field("Fax", this.txtFax);
            Add_Field("Email", this.txtEmail);
            Add_Field("Gender", this.cmbGender);
            Add_Field("Birth Date", this.dtpBirthDate);
            Add_Field("Anniversary", this.dtpAnniversaryDate);
            Add_Field("Extra 1", this.txtExtra1);
            Add_Field("Extra 2", this.txtExtra2);
            //
            // buttons
            //
            this.btnSave.Location = new System.Drawing.Point(176, 558);
            this.btnSave.Size = new System.Drawing.Size(80, 26);
            this.btnSave.Text = "&Save";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.btnClearAll.Location = new System.Drawing.Point(262, 558);
            this.btnClearAll.Size = new System.Drawing.Size(80, 26);
            this.btnClearAll.Text = "Clear &All";
            this.btnClearAll.Click += new EventHandler(this.btnClearAll_Click);
            this.btnCancel.Location = new System.Drawing.Point(348, 558);
            this.btnCancel.Size = new System.Drawing.Size(80, 26);
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            //
            // frmPersonDetail
            //
            this.ClientSize = new System.Drawing.Size(436, 592);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.tblFields);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnClearAll);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "frmPersonDetail";
            this.Text = "Contact Person Detail";
            this.Load += new EventHandler(this.frmPersonDetail_Load);
            this.ResumeLayout(false);
        }
    }
}
