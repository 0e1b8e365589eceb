/*
 * Edits one keyword value under a keyword group. Load lists the known groups, and
 * Fill_ControlsWithData switches the form to edit mode for one value. On save, Validate_Entry
 * checks the name and group, then Set_DataObject builds the row. Set_DataObject calls Group_Id,
 * which can insert a new group row before the value itself is saved. SaveFlag, KeyId and objRead
 * are shared across these steps and reset by Clear_Controls.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Item;
using Weldano;

namespace ABM_6.Forms.Item
{
    /// <summary>
    /// The keyword entry (opened from the keyword list of Master > KeyWord): a value of a keyword
    /// group (z_keywords, flag "I", Z_GrpNo the group, Z_KeyWord its name, as the pickers' Add
    /// saves it) with its remarks, saved through KeywordDL.Save. A group typed that is not listed
    /// is saved first as a group row (flag "G"). SaveFlag "New" or "Edit"; KeyId the value edited.
    /// </summary>
    public partial class frmKeyWordNew : Form
    {
        string LogMessage;
        public string SaveFlag = "New";
        public long KeyId = 0;
        /// <summary>
        /// The value as read for editing, whose id, MacId and RecId are carried into the saved
        /// object.
        /// </summary>
        Keyword objRead;

        public frmKeyWordNew()
        {
            InitializeComponent();
        }

        private void frmKeyWordNew_Load(object sender, EventArgs e)
        {
            try
            {
                AmiTheme2016.ApplyTheme(this);
                cmbGroup.Items.Clear();
                // Each group is listed by its keyword name with its id as the value. The combo is
                // not a fixed drop-down list, so a new group name can be typed.
                List<Keyword> lstGroup = Program.ObjKeywordDL.comboKeyWrdGrp();
                for (int i = 0; i < lstGroup.Count; i++)
                {
                    cmbGroup.Items.Add(new AmisysItem(lstGroup[i].KeyWord__Z_KeyWord, lstGroup[i].Id__Z_Id));
                }
                if (SaveFlag == "New")
                {
                    Clear_Controls();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The group text is left as it is, so several values can be entered in turn for the same
        /// group.
        /// </summary>
        public void Clear_Controls()
        {
            SaveFlag = "New";
            KeyId = 0;
            objRead = null;
            txtName.Text = "";
            txtRemarks.Text = "";
            txtName.Focus();
        }

        /// <summary>Shows keyword value Id for editing.</summary>
        public void Fill_ControlsWithData(long Id)
        {
            // This method has no catch, so a failed read reaches the caller.
            objRead = Program.ObjKeywordDL.Read(Id);
            SaveFlag = "Edit";
            KeyId = Id;
            // The group is set by its text rather than by selecting an item; Group_Id later
            // matches this text against the listed groups.
            cmbGroup.Text = objRead.KeyWord__Z_KeyWord;
            txtName.Text = objRead.KeyValue__Z_KeyValue;
            txtRemarks.Text = objRead.Remarks__Z_Remarks;
        }

        public bool Validate_Entry()
        {
            if (txtName.Text.Trim() == "")
            {
                MessageBox.Show("Please Enter Name", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtName.Focus();
                return false;
            }
            // The group is checked by text only, so a newly typed group passes this check.
            if (cmbGroup.Text.Trim() == "")
            {
                MessageBox.Show("Please Select Group", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cmbGroup.Focus();
                return false;
            }
            // The duplicate check gets the trimmed name, the group text and KeyId.
            if (Program.ObjKeywordDL.IsDuplicate_Name(txtName.Text.Trim(), cmbGroup.Text.Trim(), KeyId))
            {
                MessageBox.Show("Name Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtName.Focus();
                return false;
            }
            return true;
        }

        /// <summary>The id of the group named in the combo; a group not listed is saved first.</summary>
        long Group_Id()
        {
            // Matching ignores case and trims the typed text, so "colour " matches a listed
            // "Colour".
            foreach (AmisysItem g in cmbGroup.Items)
            {
                if (g.Text.ToUpper() == cmbGroup.Text.Trim().ToUpper())
                {
                    return g.Value;
                }
            }
            // With no match, a group row is saved at once, with the typed name as both its keyword
            // and its value; this row stays even if the later save of the value fails.
            Keyword objGroup = new Keyword();
            objGroup.SaveFlag = "New";
            objGroup.Flag__Z_Flag = "G";
            objGroup.KeyWord__Z_KeyWord = cmbGroup.Text.Trim();
            objGroup.KeyValue__Z_KeyValue = cmbGroup.Text.Trim();
            objGroup.Remarks__Z_Remarks = "";
            objGroup.UserId__Z_UserId = Program.UserId;
            Program.ObjKeywordDL.Save(objGroup);
            // Adding the new group to the combo lets the next save in this session find it instead
            // of inserting it again.
            cmbGroup.Items.Add(new AmisysItem(objGroup.KeyWord__Z_KeyWord, objGroup.Id__Z_Id));
            return objGroup.Id__Z_Id;
        }

        public Keyword Set_DataObject()
        {
            Keyword obj = new Keyword();
            obj.SaveFlag = SaveFlag;
            // Only an edit with a read value carries the stored keys; the WhereCondition names the
            // row by id, e.g. "Z_Id = 7".
            if (SaveFlag == "Edit" && objRead != null)
            {
                obj.Id__Z_Id = objRead.Id__Z_Id;
                obj.MacId__Z_MacId = objRead.MacId__Z_MacId;
                obj.RecId__Z_RecId = objRead.RecId__Z_RecId;
                obj.WhereCondition = "Z_Id = " + obj.Id__Z_Id;
            }
            obj.Flag__Z_Flag = "I";
            // Group_Id runs here, after validation has passed, so any new group row is written
            // only for an entry that will be saved.
            obj.GrpNo__Z_GrpNo = (int)Group_Id();
            obj.KeyWord__Z_KeyWord = cmbGroup.Text.Trim();
            obj.KeyValue__Z_KeyValue = txtName.Text.Trim();
            obj.Remarks__Z_Remarks = txtRemarks.Text.Trim();
            obj.UserId__Z_UserId = Program.UserId;
            return obj;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (!Validate_Entry())
                {
                    return;
                }
                // If this save throws, any group row that Group_Id has just added stays saved, and
                // the form keeps its entries.
                Program.ObjKeywordDL.Save(Set_DataObject());
                LogMessage = "Record Saved Successfully";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                // After an edit the form closes; after a new entry it clears and stays open.
                if (SaveFlag == "Edit")
                {
                    Close();
                }
                else
                {
                    Clear_Controls();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
