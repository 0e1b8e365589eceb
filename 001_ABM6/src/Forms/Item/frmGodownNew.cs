/*
 * One entry form both adds and edits godowns. Fill_ControlsWithData reads a row into objRead and
 * switches the form to Edit. Set_DataObject then copies the id, MacId and RecId from objRead,
 * together with the trimmed text of each box, into the object passed to ObjGodownDL.Save.
 * Validate_Entry requires a name and asks the data layer about duplicates, passing GodownId along
 * with the name. After a save, an edited godown closes the form, while a new one clears it for the
 * next entry.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Item;
using Weldano;

namespace ABM_6.Forms.Item
{
    /// <summary>
    /// The godown entry (Master > Godown > Godown New): a godown_master row with its name, display
    /// name, code, address, city, state, pin and description, saved through GodownMasterDL.Save.
    /// SaveFlag "New" or "Edit"; GodownId the godown edited.
    /// </summary>
    public partial class frmGodownNew : Form
    {
        string LogMessage;
        public string SaveFlag = "New";
        public long GodownId = 0;
        /// <summary>
        /// Keeps the row last read so that Set_DataObject can carry its id, MacId and RecId; it is
        /// null in the New state.
        /// </summary>
        GodownMaster objRead;
        GodownMasterDL ObjGodownDL = new GodownMasterDL(Program.MyCmp2, Program.oGlobal);

        public frmGodownNew()
        {
            InitializeComponent();
        }

        private void frmGodownNew_Load(object sender, EventArgs e)
        {
            AmiTheme2016.ApplyTheme(this);
            // Load clears only in the New state, so a form filled for editing before it loads
            // keeps its values.
            if (SaveFlag == "New")
            {
                Clear_Controls();
            }
        }

        private void frmGodownNew_Activated(object sender, EventArgs e)
        {
            txtName.Focus();
        }

        public void Clear_Controls()
        {
            SaveFlag = "New";
            GodownId = 0;
            // With objRead null, Set_DataObject skips copying the stored ids.
            objRead = null;
            foreach (TextBox t in new TextBox[] { txtName, txtAlias, txtCode, txtAddress1, txtAddress2, txtCity, txtState, txtPin, txtDesc })
            {
                t.Text = "";
            }
            txtName.Focus();
        }

        /// <summary>Shows godown Id for editing.</summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                // If Read throws, the catch below reports the error and SaveFlag and GodownId keep
                // their previous values.
                objRead = ObjGodownDL.Read(Id);
                SaveFlag = "Edit";
                GodownId = Id;
                txtName.Text = objRead.Name__GM_Name;
                txtAlias.Text = objRead.Alias__GM_Alias;
                txtCode.Text = objRead.Code__GM_Code;
                txtAddress1.Text = objRead.Address1__GM_Address1;
                txtAddress2.Text = objRead.Address2__GM_Address2;
                txtCity.Text = objRead.city__GM_city;
                txtState.Text = objRead.State__GM_State;
                txtPin.Text = objRead.Pin__GM_Pin;
                txtDesc.Text = objRead.Description__GM_Desc;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public bool Validate_Entry()
        {
            if (txtName.Text.Trim() == "")
            {
                MessageBox.Show("Please Enter Godown Name", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtName.Focus();
                return false;
            }
            // This check runs only with a non-empty name; GodownId is 0 for a new godown.
            if (ObjGodownDL.IsDuplicate_GodownName(txtName.Text.Trim(), GodownId))
            {
                MessageBox.Show("Godown Name Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtName.Focus();
                return false;
            }
            return true;
        }

        public GodownMaster Set_DataObject()
        {
            GodownMaster obj = new GodownMaster();
            obj.SaveFlag = SaveFlag;
            // Both conditions are needed: in Edit without objRead, the ids keep their defaults and
            // no WhereCondition is set.
            if (SaveFlag == "Edit" && objRead != null)
            {
                obj.Id__GM_Id = objRead.Id__GM_Id;
                obj.MacId__GM_MacId = objRead.MacId__GM_MacId;
                obj.RecordId__GM_RecId = objRead.RecordId__GM_RecId;
                // For a godown read with id 12, this gives "GM_Id = 12".
                obj.WhereCondition = "GM_Id = " + obj.Id__GM_Id;
            }
            // The user id is set on every save, whether the godown is new or edited.
            obj.UserId__GM_UserId = Program.UserId;
            obj.Name__GM_Name = txtName.Text.Trim();
            // An empty display name falls back to the name: Name "Main" with Alias "" saves Alias
            // "Main".
            obj.Alias__GM_Alias = txtAlias.Text.Trim() == "" ? txtName.Text.Trim() : txtAlias.Text.Trim();
            obj.Code__GM_Code = txtCode.Text.Trim();
            obj.Address1__GM_Address1 = txtAddress1.Text.Trim();
            obj.Address2__GM_Address2 = txtAddress2.Text.Trim();
            obj.city__GM_city = txtCity.Text.Trim();
            obj.State__GM_State = txtState.Text.Trim();
            obj.Pin__GM_Pin = txtPin.Text.Trim();
            obj.Description__GM_Desc = txtDesc.Text.Trim();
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
                ObjGodownDL.Save(Set_DataObject());
                LogMessage = "Record Saved Successfully";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                // SaveFlag still holds the value used for the save, because only Clear_Controls
                // resets it.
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
