/*
 * Records a version update given to a client and saves it through VersionDL. Load fills the
 * product list with three fixed entries and the client list from the customer group's accounts. In
 * New mode it then picks the product from the company INI file and shows the next update number.
 * Changing the product reloads the versions of that product and, in New mode, the number.
 * Fill_ControlsWithData shows a stored update, and Save builds a VersionUpdateMaster from the
 * controls and sends it to Save_UpdateVersion; errors in load, fill and save are shown in a
 * message box and written to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Account;
using ABM6_Complaint.DataLayer;
using ABM6_Complaint.Defination;
using ClassLibrary1;
using Weldano;

namespace ABM_6.Forms.Complaint
{
    /// <summary>
    /// Entry of one version update given to a client: the product, the update number (the next
    /// one of the product in the year), the date, the client, the version installed, the backup
    /// date, the engineer, the bug report, what was updated and remarks. SaveFlag "New" adds one;
    /// "Edit" changes the update GvId shown by Fill_ControlsWithData.
    /// </summary>
    public class frmVersionUpdateNew : Form
    {
        public string SaveFlag = "New";
        public string Flag = "";
        public long ItemId = 0;
        public long GvId = 0;
        private string LogMessage;
        private VersionDL ObjVersionDL = new VersionDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Replaced by Fill_ControlsWithData for an edit and by a fresh object on each new save.
        /// </summary>
        private VersionUpdateMaster ObjUpdate = new VersionUpdateMaster();

        public frmVersionUpdateNew()
        {
            InitializeComponent();
        }

        private void frmVersionUpdateNew_Load(object sender, EventArgs e)
        {
            try
            {
                cmbProduct.Items.Clear();
                // Only the item text is used later, since versions and update numbers are read by
                // product name, not by these values.
                cmbProduct.Items.Add(new AmisysItem("ABM-5.2", 1));
                cmbProduct.Items.Add(new AmisysItem("ABM-6.2", 2));
                cmbProduct.Items.Add(new AmisysItem("ASRP", 3));
                cmbClient.Items.Clear();
                List<ABM6_Account.Account> lstClient = ObjVersionDL.Read_ClientName(Program.oGlobal.GrpCustomer.ToString());
                if (lstClient != null)
                {
                    for (int i = 0; i < lstClient.Count; i++)
                    {
                        // Each client shows as "code - name" and carries the account Id, which
                        // Save stores and Select_Item matches.
                        cmbClient.Items.Add(new AmisysItem(lstClient[i].Code__AM_AccCode + " - " + lstClient[i].Name__AM_AccName, lstClient[i].Id__AM_AccId));
                    }
                }
                if (SaveFlag == "New")
                {
                    // With a DropDownList, a text that matches an item selects it and fires
                    // SelectedIndexChanged, which loads that product's versions; a text that
                    // matches no item selects nothing.
                    cmbProduct.Text = INIAccess.INIRead(Program.oGlobal.CompanyIni, "UpdateVersionList", "PName", "ABM-6.2");
                    Show_EntryNo();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbProduct_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The old product's versions are removed, so any version chosen earlier is cleared.
            cmbVersion.Items.Clear();
            List<VersionMaster> lstVersion = ObjVersionDL.Read_VersionName(cmbProduct.Text);
            if (lstVersion != null)
            {
                for (int i = 0; i < lstVersion.Count; i++)
                {
                    cmbVersion.Items.Add(new AmisysItem(lstVersion[i].Version__V_Version, lstVersion[i].Id__V_Id));
                }
            }
            if (SaveFlag == "New")
                Show_EntryNo();
        }

        private void Show_EntryNo()
        {
            // The number is read per product name; the box is read-only, so it only displays the
            // number and Save fetches its own.
            txtVersionNo.Text = ObjVersionDL.Get_EntryNo(cmbProduct.Text).ToString();
        }

        /// <summary>
        /// Every item is checked, so with duplicate values the last match is selected, and with no
        /// match the current selection is left as it was; every item must be an AmisysItem or the
        /// cast throws.
        /// </summary>
        private static void Select_Item(ComboBox cmb, long lngValue)
        {
            for (int i = 0; i < cmb.Items.Count; i++)
            {
                if (((AmisysItem)cmb.Items[i]).Value == lngValue)
                    cmb.SelectedIndex = i;
            }
        }

        /// <summary>
        /// Shows the update Id for editing.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                // This does not set SaveFlag, so the caller sets it to "Edit" for Save to update
                // GvId. The product and client lists are filled only in Load, so the selections
                // below find items only once Load has run.
                ObjUpdate = ObjVersionDL.Read_VersionUpdate(Id);
                if (ObjUpdate == null)
                    return;
                GvId = Id;
                // Selecting the product here reloads cmbVersion, which has to happen before the
                // version is selected below.
                cmbProduct.Text = ObjUpdate.PName__V_PName;
                txtVersionNo.Text = ObjUpdate.VersionNo__V_VersionNo.ToString();
                dtpDate.Value = ObjUpdate.Date__V_Date;
                // A value at or below MinDate is not assigned, since the picker rejects dates
                // under MinDate, and the picker then keeps its current date.
                if (ObjUpdate.BackUpDate__V_BackUpDate > dtpBackUpDate.MinDate)
                    dtpBackUpDate.Value = ObjUpdate.BackUpDate__V_BackUpDate;
                Select_Item(cmbClient, ObjUpdate.ClienId__V_ClienId);
                Select_Item(cmbVersion, ObjUpdate.VersionId__V_VersionId);
                txtEngName.Text = ObjUpdate.EngName__V_EngName;
                txtBugReport.Text = ObjUpdate.BugReport__V_BugReport;
                txtUpdate.Text = ObjUpdate.Update__V_Update;
                txtRemarks.Text = ObjUpdate.Remarks__v_Remarks;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Client and version must be chosen, because their Ids are cast from the selected
                // items below.
                if (cmbClient.SelectedItem == null)
                {
                    MessageBox.Show("Select Client", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbClient.Focus();
                    return;
                }
                if (cmbVersion.SelectedItem == null)
                {
                    MessageBox.Show("Select Version", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbVersion.Focus();
                    return;
                }
                if (SaveFlag == "New")
                {
                    ObjUpdate = new VersionUpdateMaster();
                    ObjUpdate.Year__V_Year = Program.CurrentYear;
                    // A new update takes its number from a fresh Get_EntryNo call at save time,
                    // not from txtVersionNo.
                    ObjUpdate.VersionNo__V_VersionNo = ObjVersionDL.Get_EntryNo(cmbProduct.Text);
                    ObjUpdate.WhereCondition = "";
                }
                else
                {
                    // An edit keeps the object read by Fill_ControlsWithData, so its Year and
                    // number stay as stored.
                    ObjUpdate.Id__V_Id = GvId;
                    ObjUpdate.WhereCondition = "V_Id=" + GvId;
                }
                ObjUpdate.SaveFlag = SaveFlag;
                ObjUpdate.UserId__V_UserId = Program.UserId;
                ObjUpdate.Prefix__V_Prefix = "";
                ObjUpdate.PName__V_PName = cmbProduct.Text;
                // With an empty prefix, the full number is just the number as text, for example 12
                // gives "12".
                ObjUpdate.VersionNumber__V_VersionNumber = ObjUpdate.VersionNo__V_VersionNo.ToString();
                ObjUpdate.Date__V_Date = dtpDate.Value;
                ObjUpdate.BackUpDate__V_BackUpDate = dtpBackUpDate.Value;
                ObjUpdate.ClienId__V_ClienId = ((AmisysItem)cmbClient.SelectedItem).Value;
                ObjUpdate.VersionId__V_VersionId = ((AmisysItem)cmbVersion.SelectedItem).Value;
                ObjUpdate.EngName__V_EngName = txtEngName.Text;
                ObjUpdate.BugReport__V_BugReport = txtBugReport.Text;
                ObjUpdate.Update__V_Update = txtUpdate.Text;
                ObjUpdate.Remarks__v_Remarks = txtRemarks.Text;
                long lngResult = ObjVersionDL.Save_UpdateVersion(ObjUpdate);
                // Only a result above 0 counts as saved, and the outcome is also written to the
                // normal log.
                if (lngResult > 0)
                {
                    LogMessage = SaveFlag == "New" ? "Record Saved Successfully " : "Record Update Successfully.";
                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    if (SaveFlag == "Edit")
                    {
                        SaveFlag = "New";
                        Close();
                        return;
                    }
                    // Product, date, version and backup date stay for the next entry, while the
                    // client must be chosen again and the next number is shown.
                    txtEngName.Text = "";
                    txtBugReport.Text = "";
                    txtUpdate.Text = "";
                    txtRemarks.Text = "";
                    cmbClient.SelectedIndex = -1;
                    Show_EntryNo();
                }
                else
                {
                    LogMessage = "Record Not Saved ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                }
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
            Close();
        }

        private System.ComponentModel.IContainer components = null;
        private TableLayoutPanel tblFields;
        private ComboBox cmbProduct, cmbClient, cmbVersion;
        private TextBox txtVersionNo, txtEngName, txtBugReport, txtUpdate, txtRemarks;
        private DateTimePicker dtpDate, dtpBackUpDate;
        private Button btnSave, btnCancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The table has two columns and places controls in the order they are added, so each label
        /// lands in the left column and its control in the right, one field per row; the order of
        /// calls sets the row order.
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

        /// <summary>
        /// Builds the controls in code; only the product combo's SelectedIndexChanged, the two
        /// button clicks and Load are wired to handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.tblFields = new TableLayoutPanel();
            this.cmbProduct = new ComboBox();
            this.cmbClient = new ComboBox();
            this.cmbVersion = new ComboBox();
            this.txtVersionNo = new TextBox();
            this.txtEngName = new TextBox();
            this.txtBugReport = new TextBox();
            this.txtUpdate = new TextBox();
            this.txtRemarks = new TextBox();
            this.dtpDate = new DateTimePicker();
            this.dtpBackUpDate = new DateTimePicker();
            this.btnSave = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            //
            // tblFields
            //
            this.tblFields.ColumnCount = 2;
            this.tblFields.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110F));
            this.tblFields.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tblFields.Location = new System.Drawing.Point(8, 8);
            this.tblFields.Size = new System.Drawing.Size(460, 300);
            this.cmbProduct.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbProduct.Name = "cmbProduct";
            this.cmbProduct.SelectedIndexChanged += new EventHandler(this.cmbProduct_SelectedIndexChanged);
            this.cmbClient.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbClient.Name = "cmbClient";
            this.cmbVersion.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbVersion.Name = "cmbVersion";
            this.txtVersionNo.ReadOnly = true;
            this.txtVersionNo.Name = "txtVersionNo";
            this.dtpDate.Format = DateTimePickerFormat.Short;
            this.dtpBackUpDate.Format = DateTimePickerFormat.Short;
            this.txtBugReport.Multiline = true;
            this.txtUpdate.Multiline = true;
            Add_Field("Product", this.cmbProduct);
            Add_Field("Update No", this.txtVersionNo);
            Add_Field("Date", this.dtpDate);
            Add_Field("Client", this.cmbClient);
            Add_Field("Version", this.cmbVersion);
            Add_Field("Backup Date", this.dtpBackUpDate);
            Add_Field("Engineer", this.txtEngName);
            Add_Field("Bug Report", this.txtBugReport);
            Add_Field("Update", this.txtUpdate);
            Add_Field("Remarks", this.txtRemarks);
            //
            // btnSave, btnCancel
            //
            this.btnSave.Location = new System.Drawing.Point(302, 316);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(80, 26);
            this.btnSave.Text = "&Save";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.btnCancel.Location = new System.Drawing.Point(388, 316);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 26);
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            //
            // frmVersionUpdateNew
            //
            this.ClientSize = new System.Drawing.Size(476, 350);
            this.Controls.Add(this.tblFields);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.Name = "frmVersionUpdateNew";
            this.Text = "Version Update";
            this.Load += new EventHandler(this.frmVersionUpdateNew_Load);
            this.ResumeLayout(false);
        }
    }
}
