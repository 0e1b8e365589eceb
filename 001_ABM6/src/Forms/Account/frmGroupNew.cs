/*
 * Adds, edits or shows one account group. Load fills the under-group list, and a caller sets AccId
 * and SaveFlag and may then call Fill_ControlsWithData to show a stored group. Save checks the
 * entry with Validate_Entry, copies the controls into ObjGroup and hands it to the account data
 * layer, whose returned id tells success. Errors in each handler are shown and written to the
 * exception log, not thrown.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Account;
using LorraTor;
using Weldano;

namespace ABM_6.Forms.Account
{
    /// <summary>
    /// Entry of an account group (AM_Flag 'G'): its name, code, display name, the group it is
    /// under and remarks. SaveFlag "New" adds one; "Edit" and "View" show the group AccId (through
    /// Fill_ControlsWithData), "View" without Save.
    /// </summary>
    public partial class frmGroupNew : Form
    {
        /// <summary>
        /// With "New", Save builds a fresh group. Any other value updates the row with AccId, and
        /// Fill_ControlsWithData disables the entry for "View".
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Zero for a new group. It is also passed to the duplicate check and is the group
        /// Fill_UnderGroup leaves out of the list.
        /// </summary>
        public long AccId = 0;
        /// <summary>
        /// Passed by ref to the duplicate-name check and reset to "F" by ClearControls.
        /// </summary>
        private string DeleteFlag = "F";
        private string LogMessage;
        /// <summary>
        /// Holds the group read by Fill_ControlsWithData, so an edit saves over that object; a new
        /// save replaces it.
        /// </summary>
        private AccountGroup ObjGroup = new AccountGroup();

        public frmGroupNew()
        {
            InitializeComponent();
        }

        private void frmGroupNew_Load(object sender, EventArgs e)
        {
            try
            {
                Fill_UnderGroup();
                // Only a new entry is cleared here. For Edit and View the caller fills the
                // controls through Fill_ControlsWithData.
                if (SaveFlag == "New")
                    ClearControls();
            }
            catch (Exception ex)
            {
                // The message names the form and the failing method, e.g. "Err ~ frmGroupNew ~
                // frmGroupNew_Load()  :   " followed by the exception text and source.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void Fill_UnderGroup()
        {
            cmbUnderGrp.Items.Clear();
            List<AccountGroup> lstGrp = Program.ObjAccountDL.comboUnderGrp();
            // A null list leaves the combo empty, which Validate_Entry then reports as no under
            // group selected.
            if (lstGrp == null)
                return;
            for (int i = 0; i < lstGrp.Count; i++)
            {
                // The group itself is left out, so it cannot be chosen as the group it sits under.
                // This holds only if AccId is set before Load runs.
                if (lstGrp[i].Id__AM_AccId != AccId)
                    cmbUnderGrp.Items.Add(new AmisysItem(lstGrp[i].Name__AM_AccName, lstGrp[i].Id__AM_AccId));
            }
        }

        /// <summary>
        /// Shows the group AccId; in "View" the entry cannot be changed or saved.
        /// </summary>
        public void Fill_ControlsWithData()
        {
            try
            {
                // Refills only when empty, since the Load handler has normally filled it already.
                if (cmbUnderGrp.Items.Count == 0)
                    Fill_UnderGroup();
                ObjGroup = Program.ObjAccountDL.ReadGrp(AccId);
                // An unknown AccId leaves the controls as they were.
                if (ObjGroup == null)
                    return;
                txtGroupName.Text = ObjGroup.Name__AM_AccName;
                txtGroupCode.Text = ObjGroup.Code__AM_AccCode;
                txtDisplayName.Text = ObjGroup.DisplayName__AM_AccAlias;
                txtRemarks.Text = ObjGroup.Remarks__AM_Remarks;
                for (int i = 0; i < cmbUnderGrp.Items.Count; i++)
                {
                    // Selects the item whose Value is the stored parent group number. If none
                    // matches, the selection is left unchanged.
                    if (((AmisysItem)cmbUnderGrp.Items[i]).Value == ObjGroup.GroupNo__AM_GrpNo)
                        cmbUnderGrp.SelectedIndex = i;
                }
                // Only "View" disables the group box and Save; New and Edit keep them enabled.
                gbWork.Enabled = SaveFlag != "View";
                btnSave.Enabled = SaveFlag != "View";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        bool Validate_Entry()
        {
            if (txtGroupName.Text.Trim() == "")
            {
                MessageBox.Show("Enter Group Name", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtGroupName.Focus();
                return false;
            }
            if (cmbUnderGrp.SelectedItem == null)
            {
                MessageBox.Show("Select Under Group", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cmbUnderGrp.Focus();
                return false;
            }
            // The trimmed name goes through MyString.txtTb first. AccId and the flag "G" go with
            // it, and the call may change DeleteFlag.
            if (Program.ObjAccountDL.IsDuplicate_GroupName(MyString.txtTb(txtGroupName.Text.Trim()), AccId, "G", ref DeleteFlag))
            {
                MessageBox.Show("Group Name Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtGroupName.Focus();
                return false;
            }
            return true;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (!Validate_Entry())
                    return;
                // Only a new group gets an entry date and year, and its WhereCondition stays
                // empty.
                if (SaveFlag == "New")
                {
                    ObjGroup = new AccountGroup();
                    ObjGroup.EntryDate__AM_EntryDate = DateTime.Now;
                    ObjGroup.Year__AM_Year = Program.CurrentYear;
                    ObjGroup.WhereCondition = "";
                }
                else
                {
                    ObjGroup.Flag__AM_Flag = "G";
                    ObjGroup.Id__AM_AccId = AccId;
                    // For example, AccId 25 gives "AM_AccId=25", the condition Save is handed for
                    // the update.
                    ObjGroup.WhereCondition = "AM_AccId=" + AccId;
                }
                ObjGroup.SaveFlag = SaveFlag;
                ObjGroup.ModifiedDate__AM_ModifiedDate = DateTime.Now;
                ObjGroup.UserId__AM_UserId = Program.UserId;
                ObjGroup.Name__AM_AccName = txtGroupName.Text.Trim();
                ObjGroup.Code__AM_AccCode = txtGroupCode.Text.Trim();
                // A blank display name takes the group name, so "Cash" with no alias is saved with
                // alias "Cash".
                ObjGroup.DisplayName__AM_AccAlias = txtDisplayName.Text.Trim() == "" ? txtGroupName.Text.Trim() : txtDisplayName.Text.Trim();
                ObjGroup.Remarks__AM_Remarks = txtRemarks.Text;
                // Validate_Entry has already required a selected item, so this cast always has an
                // AmisysItem to read.
                ObjGroup.GroupNo__AM_GrpNo = ((AmisysItem)cmbUnderGrp.SelectedItem).Value;
                long lngId = Program.ObjAccountDL.Save(ObjGroup);
                // A positive id means the save went through; zero or less is reported as not
                // saved.
                if (lngId > 0)
                {
                    LogMessage = SaveFlag == "New" ? "Record Saved Successfully " : "Record Update Successfully.";
                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    // An edit closes the form after saving. A new entry stays open, cleared for
                    // the next group.
                    if (SaveFlag == "Edit")
                    {
                        Close();
                        return;
                    }
                    ClearControls();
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

        public void ClearControls()
        {
            txtGroupName.Text = "";
            txtGroupCode.Text = "";
            txtDisplayName.Text = "";
            txtRemarks.Text = "";
            cmbUnderGrp.SelectedIndex = -1;
            // Resets the flag the duplicate check fills, so the next entry starts from "F".
            DeleteFlag = "F";
            txtGroupName.Focus();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private System.ComponentModel.IContainer components = null;
        private GroupBox gbWork;
        private Label lblGroupName, lblGroupCode, lblDisplayName, lblUnderGrp, lblRemarks;
        private TextBox txtGroupName, txtGroupCode, txtDisplayName, txtRemarks;
        private ComboBox cmbUnderGrp;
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
        /// Lays out the controls and wires Save, Cancel and Load. cmbUnderGrp is a drop-down list,
        /// so only listed groups can be chosen.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbWork = new GroupBox();
            this.lblGroupName = new Label();
            this.lblGroupCode = new Label();
            this.lblDisplayName = new Label();
            this.lblUnderGrp = new Label();
            this.lblRemarks = new Label();
            this.txtGroupName = new TextBox();
            this.txtGroupCode = new TextBox();
            this.txtDisplayName = new TextBox();
            this.txtRemarks = new TextBox();
            this.cmbUnderGrp = new ComboBox();
            this.btnSave = new Button();
            this.btnCancel = new Button();
            this.gbWork.SuspendLayout();
            this.SuspendLayout();
            //
            // gbWork
            //
            this.gbWork.Controls.Add(this.lblGroupName);
            this.gbWork.Controls.Add(this.txtGroupName);
            this.gbWork.Controls.Add(this.lblGroupCode);
            this.gbWork.Controls.Add(this.txtGroupCode);
            this.gbWork.Controls.Add(this.lblDisplayName);
            this.gbWork.Controls.Add(this.txtDisplayName);
            this.gbWork.Controls.Add(this.lblUnderGrp);
            this.gbWork.Controls.Add(this.cmbUnderGrp);
            this.gbWork.Controls.Add(this.lblRemarks);
            this.gbWork.Controls.Add(this.txtRemarks);
            this.gbWork.Location = new System.Drawing.Point(12, 8);
            this.gbWork.Size = new System.Drawing.Size(440, 190);
            this.gbWork.Text = "Group";
            this.lblGroupName.Location = new System.Drawing.Point(12, 26);
            this.lblGroupName.Size = new System.Drawing.Size(110, 20);
            this.lblGroupName.Text = "Group Name";
            this.txtGroupName.Location = new System.Drawing.Point(128, 24);
            this.txtGroupName.Name = "txtGroupName";
            this.txtGroupName.Size = new System.Drawing.Size(296, 20);
            this.txtGroupName.TabIndex = 0;
            this.lblGroupCode.Location = new System.Drawing.Point(12, 56);
            this.lblGroupCode.Size = new System.Drawing.Size(110, 20);
            this.lblGroupCode.Text = "Group Code";
            this.txtGroupCode.Location = new System.Drawing.Point(128, 54);
            this.txtGroupCode.Name = "txtGroupCode";
            this.txtGroupCode.Size = new System.Drawing.Size(120, 20);
            this.txtGroupCode.TabIndex = 1;
            this.lblDisplayName.Location = new System.Drawing.Point(12, 86);
            this.lblDisplayName.Size = new System.Drawing.Size(110, 20);
            this.lblDisplayName.Text = "Display Name";
            this.txtDisplayName.Location = new System.Drawing.Point(128, 84);
            this.txtDisplayName.Name = "txtDisplayName";
            this.txtDisplayName.Size = new System.Drawing.Size(296, 20);
            this.txtDisplayName.TabIndex = 2;
            this.lblUnderGrp.Location = new System.Drawing.Point(12, 116);
            this.lblUnderGrp.Size = new System.Drawing.Size(110, 20);
            this.lblUnderGrp.Text = "Under Group";
            this.cmbUnderGrp.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbUnderGrp.Location = new System.Drawing.Point(128, 114);
            this.cmbUnderGrp.Name = "cmbUnderGrp";
            this.cmbUnderGrp.Size = new System.Drawing.Size(296, 21);
            this.cmbUnderGrp.TabIndex = 3;
            this.lblRemarks.Location = new System.Drawing.Point(12, 146);
            this.lblRemarks.Size = new System.Drawing.Size(110, 20);
            this.lblRemarks.Text = "Remarks";
            this.txtRemarks.Location = new System.Drawing.Point(128, 144);
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Size = new System.Drawing.Size(296, 20);
            this.txtRemarks.TabIndex = 4;
            //
            // btnSave, btnCancel
            //
            this.btnSave.Location = new System.Drawing.Point(286, 206);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(80, 26);
            this.btnSave.TabIndex = 5;
            this.btnSave.Text = "&Save";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.btnCancel.Location = new System.Drawing.Point(372, 206);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 26);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            //
            // frmGroupNew
            //
            this.ClientSize = new System.Drawing.Size(466, 242);
            this.Controls.Add(this.gbWork);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.Name = "frmGroupNew";
            this.Text = "Group New";
            this.Load += new EventHandler(this.frmGroupNew_Load);
            this.gbWork.ResumeLayout(false);
            this.gbWork.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
