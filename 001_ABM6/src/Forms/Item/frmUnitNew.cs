/*
 * Lets the user add, edit and delete unit rows through Program.ObjUnitMasterDL, with a grid of
 * every unit under the entry boxes. Load themes the form, resets the boxes and fills the grid.
 * Edit or a double-click loads the current row and switches the form to Edit mode. Save checks the
 * entry, builds a UnitMaster from the boxes, then clears the boxes and refills the grid. Delete
 * does the same clear and refill. SaveFlag, UnitId and objRead together hold the mode, and
 * Clear_Controls is the one place that puts them back to New.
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
    /// The unit master (Master > Unit): a unit_master row with its code (the name the bills show),
    /// name and remarks, saved through UnitMasterDL.Save, and below it the list of the units
    /// (UnitMasterDL.ReadAll) with Edit and Delete (UnitMasterDL.Delete, refused while an item
    /// uses the unit, Validate_UnitDelete). SaveFlag "New" or "Edit"; UnitId the unit edited.
    /// </summary>
    public partial class frmUnitNew : Form
    {
        string LogMessage;
        /// <summary>
        /// Copied into every UnitMaster that Set_DataObject builds, so it decides whether Save gets
        /// a new or an edited row.
        /// </summary>
        public string SaveFlag = "New";
        public long UnitId = 0;
        /// <summary>
        /// The row as last read for editing. It is kept so its Id, MacId, RecId and UserId go back
        /// unchanged on save. It is null in New mode.
        /// </summary>
        UnitMaster objRead;

        public frmUnitNew()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The menu keeps this screen to show it again while it has a Name: once closed (and
        /// disposed) it is let go, so the next menu click makes a new one.
        /// </summary>
        private void frmUnitNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (Program.frmZUnitNew == this)
            {
                Program.frmZUnitNew = null;
            }
        }

        private void frmUnitNew_Load(object sender, EventArgs e)
        {
            AmiTheme2016.ApplyTheme(this);
            // Clear_Controls runs before FillGv, so the form always opens in New mode.
            Clear_Controls();
            FillGv();
        }

        private void frmUnitNew_Activated(object sender, EventArgs e)
        {
            // Runs on every activation, so switching back to this form puts the cursor in the Unit
            // box again.
            txtCode.Focus();
        }

        public void Clear_Controls()
        {
            // Runs after each save and delete, so the next Save makes a new row unless Edit is
            // pressed again.
            SaveFlag = "New";
            UnitId = 0;
            objRead = null;
            txtCode.Text = "";
            txtName.Text = "";
            txtRemarks.Text = "";
            txtCode.Focus();
        }

        public void FillGv()
        {
            try
            {
                // The rows are cleared first, so refilling after a save or delete does not repeat
                // units.
                dataGridView1.Rows.Clear();
                List<UnitMaster> lstUnit = Program.ObjUnitMasterDL.ReadAll();
                for (int i = 0; i < lstUnit.Count; i++)
                {
                    // Sr.No is only the 1-based position in this list. The hidden UM_Id column
                    // carries the real id that Edit and Delete read.
                    dataGridView1.Rows.Add(lstUnit[i].UnitID__UM_Id, i + 1, lstUnit[i].UnitCode__UM_UnitCode, lstUnit[i].Unit__UM_Unit, lstUnit[i].Remarks__UM_Remarks);
                }
            }
            catch (Exception ex)
            {
                // With this form's Name the log line reads like "Err ~ frmUnitNew ~  FillGv()  :
                // message Source : source".
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>Shows unit Id for editing.</summary>
        public void Fill_ControlsWithData(long Id)
        {
            // Not in a try block: an exception here reaches the Edit click or double-click that
            // called it.
            objRead = Program.ObjUnitMasterDL.Read(Id);
            SaveFlag = "Edit";
            UnitId = Id;
            txtCode.Text = objRead.UnitCode__UM_UnitCode;
            txtName.Text = objRead.Unit__UM_Unit;
            txtRemarks.Text = objRead.Remarks__UM_Remarks;
        }

        public bool Validate_Entry()
        {
            // Trimming first means a box holding only spaces is rejected like an empty one.
            if (txtCode.Text.Trim() == "")
            {
                MessageBox.Show("Please Enter Unit", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtCode.Focus();
                return false;
            }
            // UnitId is passed along with the trimmed code. It is 0 in New mode and the edited
            // unit's id in Edit mode.
            if (Program.ObjUnitMasterDL.IsDuplicate_UnitCode(txtCode.Text.Trim(), UnitId))
            {
                MessageBox.Show("Unit Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtCode.Focus();
                return false;
            }
            return true;
        }

        public UnitMaster Set_DataObject()
        {
            UnitMaster obj = new UnitMaster();
            obj.SaveFlag = SaveFlag;
            // Without a row read for editing, none of the identifying fields are copied and no
            // WhereCondition is set.
            if (SaveFlag == "Edit" && objRead != null)
            {
                obj.UnitID__UM_Id = objRead.UnitID__UM_Id;
                obj.MacId__UM_MacId = objRead.MacId__UM_MacId;
                obj.RecId__UM_RecId = objRead.RecId__UM_RecId;
                obj.UserId__UM_UserId = objRead.UserId__UM_UserId;
                // For unit id 5 this gives "UM_Id = 5".
                obj.WhereCondition = "UM_Id = " + obj.UnitID__UM_Id;
            }
            obj.UnitCode__UM_UnitCode = txtCode.Text.Trim();
            // A blank name takes the code instead. For example, code "KG" with an empty name saves
            // "KG" as both.
            obj.Unit__UM_Unit = txtName.Text.Trim() == "" ? txtCode.Text.Trim() : txtName.Text.Trim();
            obj.Remarks__UM_Remarks = txtRemarks.Text.Trim();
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
                // Set_DataObject runs only after Validate_Entry passes, so the trimmed code it
                // reads is non-empty.
                Program.ObjUnitMasterDL.Save(Set_DataObject());
                LogMessage = "Record Saved Successfully";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                Clear_Controls();
                FillGv();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>The unit id of the current row; 0 with no row.</summary>
        long Get_CurrentId()
        {
            if (dataGridView1.CurrentRow == null)
            {
                return 0;
            }
            // The hidden column is read by its name, so reordering the grid columns does not
            // change which id is read.
            return Convert.ToInt64(dataGridView1["UM_Id", dataGridView1.CurrentRow.Index].Value);
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            long Id = Get_CurrentId();
            if (Id == 0)
            {
                MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            Fill_ControlsWithData(Id);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                long Id = Get_CurrentId();
                if (Id == 0)
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // A true result means the unit may not be deleted, and the user is not asked to
                // confirm.
                if (Program.ObjUnitMasterDL.Validate_UnitDelete(Id))
                {
                    MessageBox.Show("Sorry... This Record Can Not Be Deleted", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The user confirms only after the in-use check has passed. Choosing No leaves the
                // boxes and the grid as they were.
                if (MessageBox.Show("Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
                Program.ObjUnitMasterDL.Delete(Id);
                MessageBox.Show("Record Deleted Successfully.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                Clear_Controls();
                FillGv();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for the column header, so double-clicking a header does not start an
            // edit.
            if (e.RowIndex >= 0)
            {
                btnEdit_Click(sender, e);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
