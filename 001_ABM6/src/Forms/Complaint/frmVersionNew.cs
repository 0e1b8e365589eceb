/*
 * Shows a new or stored version record and saves it through VersionDL. For a new record, Load
 * takes the product from the company INI file. Show_Numbers then fetches the next serial and
 * version numbers, and fetches them again whenever the product or prefix changes.
 * Fill_ControlsWithData switches the form to Edit mode and loads the stored record, which stops
 * Show_Numbers from replacing the stored numbers. Saving checks the version text and that the
 * version and serial number are not already taken, then either clears the entry fields for the
 * next new version or closes after an edit.
 */
using System;
using System.Windows.Forms;
using ABM6_Complaint.DataLayer;
using ABM6_Complaint.Defination;

namespace ABM_6.Forms.Complaint
{
    /// <summary>
    /// A released version of a product (version_master): product, prefix, serial number, the
    /// version name and release date, and what it brings (bug report, update, structure change,
    /// technical detail, remarks). New versions are numbered per product, prefix and month by
    /// VersionDL; frmVersionList opens a saved version here for editing.
    /// </summary>
    public partial class frmVersionNew : Form
    {
        VersionDL ObjVersionDL = new VersionDL(Program.MyCmp2, Program.oGlobal);
        public string SaveFlag = "New";
        public long GvId = 0;
        VersionMaster ObjEdit;

        public frmVersionNew()
        {
            InitializeComponent();
        }

        private void frmVersionNew_Load(object sender, EventArgs e)
        {
            CancelButton = btnCancel;
            BackColor = Program.FormBackColor;
            // The INI value is used only when no product is selected yet, with "ABM-6.2" as the
            // fallback when the key is missing.
            if (cmbProduct.SelectedIndex < 0)
                cmbProduct.Text = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "UpdateVersionList", "PName", "ABM-6.2");
            Show_Numbers();
        }

        /// <summary>The next serial number and version number of a new version.</summary>
        private void Show_Numbers()
        {
            // Edited records keep their stored numbers, and only new records get fresh ones.
            if (SaveFlag != "New")
                return;
            txtSrNo.Text = ObjVersionDL.GetSrNo(txtPrefix.Text, cmbProduct.Text).ToString();
            // The version number depends on prefix, product and the month of dtpDate, so the
            // number shown belongs to the month of the chosen date.
            txtVersionNo.Text = ObjVersionDL.GetVersionNo(1, dtpDate.Value.Month, txtPrefix.Text, cmbProduct.Text).ToString();
        }

        private void cmbProduct_SelectedIndexChanged(object sender, EventArgs e)
        {
            Show_Numbers();
        }

        private void txtPrefix_Leave(object sender, EventArgs e)
        {
            Show_Numbers();
        }

        public void Fill_ControlsWithData(long Id)
        {
            ObjEdit = ObjVersionDL.Read_Version(Id);
            if (ObjEdit == null)
                return;
            // SaveFlag is set before the controls are filled, so if setting the product raises
            // SelectedIndexChanged, Show_Numbers returns at once and the stored numbers below
            // stay.
            SaveFlag = "Edit";
            GvId = Id;
            cmbProduct.Text = ObjEdit.PName__V_PName;
            txtPrefix.Text = ObjEdit.Prefix__V_Prefix;
            txtSrNo.Text = ObjEdit.SrNo__V_SrNo.ToString();
            txtVersionNo.Text = ObjEdit.VersionNo__V_VersionNo.ToString();
            dtpDate.Value = ObjEdit.Date__V_Date;
            txtVersion.Text = ObjEdit.Version__V_Version;
            dtpVDate.Value = ObjEdit.VDate__V_VDate;
            txtBugReport.Text = ObjEdit.BugReport__V_BugReport;
            txtUpdate.Text = ObjEdit.Update__V_Update;
            txtStructureChange.Text = ObjEdit.StructureChange__V_StructureChange;
            txtTechnicleDetail.Text = ObjEdit.TechnicleDetail__V_TechnicleDetail;
            txtRemarks.Text = ObjEdit.Remarks__V_Remarks;
            chkCommon.Checked = ObjEdit.Common__V_Common;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (txtVersion.Text.Trim() == "")
            {
                MessageBox.Show("Please enter the version");
                txtVersion.Focus();
                return;
            }
            // A true result blocks the save with the duplicate message; the trimmed version name
            // is checked together with the product and GvId, which is 0 for a new record.
            if (ObjVersionDL.Validate_VersionNo(txtVersion.Text.Trim(), GvId, cmbProduct.Text))
            {
                MessageBox.Show("This version already exists");
                txtVersion.Focus();
                return;
            }
            int SrNo, VersionNo;
            // TryParse leaves 0 when the text is not a whole number, so a blank serial box is
            // checked and saved as 0.
            int.TryParse(txtSrNo.Text, out SrNo);
            int.TryParse(txtVersionNo.Text, out VersionNo);
            if (ObjVersionDL.Validate_SrNo(SrNo.ToString(), GvId, cmbProduct.Text))
            {
                MessageBox.Show("This serial number already exists");
                txtSrNo.Focus();
                return;
            }
            // An edit reuses the loaded object, so Year, ClientId, Clear and ManualClear keep
            // their stored values, while a new record gets the defaults set below.
            VersionMaster Obj = SaveFlag == "Edit" && ObjEdit != null ? ObjEdit : new VersionMaster();
            Obj.SaveFlag = SaveFlag;
            if (SaveFlag == "Edit")
            {
                Obj.WhereCondition = "V_Id=" + GvId;
            }
            else
            {
                Obj.WhereCondition = "";
                Obj.Year__V_Year = Program.CurrentYear;
                Obj.ClientId__V_ClientId = "0";
                Obj.Clear__V_Clear = "F";
                Obj.ManualClear__V_ManualClear = "F";
            }
            Obj.UserId__V_UserId = Program.UserId;
            Obj.PName__V_PName = cmbProduct.Text;
            Obj.Prefix__V_Prefix = txtPrefix.Text;
            Obj.SrNo__V_SrNo = SrNo;
            Obj.VersionNo__V_VersionNo = VersionNo;
            // The full number joins prefix and number, for example prefix "V" and number 7 give
            // "V7".
            Obj.VersionNumber__V_VersionNumber = txtPrefix.Text + VersionNo;
            Obj.Date__V_Date = dtpDate.Value.Date;
            Obj.Version__V_Version = txtVersion.Text.Trim();
            Obj.VDate__V_VDate = dtpVDate.Value.Date;
            Obj.VTime__V_Time = DateTime.Now.ToString("HH:mm");
            Obj.BugReport__V_BugReport = txtBugReport.Text;
            Obj.Update__V_Update = txtUpdate.Text;
            Obj.StructureChange__V_StructureChange = txtStructureChange.Text;
            Obj.TechnicleDetail__V_TechnicleDetail = txtTechnicleDetail.Text;
            Obj.Remarks__V_Remarks = txtRemarks.Text;
            Obj.Common__V_Common = chkCommon.Checked;
            long Id = ObjVersionDL.Save(Obj);
            // Only a result above 0 counts as saved.
            if (Id > 0)
            {
                MessageBox.Show(SaveFlag == "New" ? "Record Saved Successfully" : "Record Update Successfully.");
                if (SaveFlag == "Edit")
                {
                    Close();
                    return;
                }
                // Product, prefix and dates stay, so the next version continues the same series
                // and Show_Numbers fetches its numbers.
                txtVersion.Text = "";
                txtBugReport.Text = "";
                txtUpdate.Text = "";
                txtStructureChange.Text = "";
                txtTechnicleDetail.Text = "";
                txtRemarks.Text = "";
                Show_Numbers();
            }
            else
            {
                MessageBox.Show("Record not saved");
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
