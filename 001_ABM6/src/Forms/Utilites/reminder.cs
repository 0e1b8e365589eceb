/*
 * Edits the reminders that ReadAll returns with its flag false: each reminder is one editable grid
 * row, and Save rebuilds the whole list from the grid. FillGV loads the grid on Load and again
 * after each save, so the screen always reflects what was stored. btnSave_Click validates each
 * kept row, renumbers the rows, and hands the full list to Remind.Save. Errors in Load or Save are
 * shown in a message box and written to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Account.Defination;
using Weldano;

namespace ABM_6.Forms.Utilites
{
    /// <summary>
    /// Reminder: the reminders not yet cleared (table reminder), one a row: date, name, what to
    /// remind, remarks and a Cleared tick. Save replaces the uncleared reminders by the rows of
    /// the grid (Remind.Save with Flag false), so a row ticked Cleared leaves this screen and stays
    /// in the Reminder List.
    /// </summary>
    public partial class reminder : Form
    {
        /// <summary>
        /// Holds the text of the most recent error, built the same way in Load and Save.
        /// </summary>
        private string LogMessage;
        Remind ObjRemind = new Remind(Program.MyCmp2, Program.oGlobal);

        public reminder()
        {
            InitializeComponent();
        }

        private void reminder_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = btnCancel;
                FillGV();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void FillGV()
        {
            // The list is read before the grid is cleared; a null result leaves the grid empty.
            List<Remind> lstRemind = ObjRemind.ReadAll(false, "", "", "", "");
            dgRemind.Rows.Clear();
            if (lstRemind == null)
                return;
            foreach (Remind ObjR in lstRemind)
                dgRemind.Rows.Add(ObjR.Sr__R_Sr.ToString(), ObjR.BirthDate__R_BirthDate.ToString("dd/MM/yyyy"), ObjR.Name__R_Name, ObjR.Remind__R_Remind, ObjR.Remarks__R_Remarks, ObjR.Clear__R_Cleared);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                List<Remind> lstRemind = new List<Remind>();
                foreach (DataGridViewRow row in dgRemind.Rows)
                {
                    // The grid allows adding rows, so the blank row for new entries at the bottom
                    // is skipped.
                    if (row.IsNewRow)
                        continue;
                    string strName = Convert.ToString(row.Cells["RName"].Value);
                    // Rows with a blank name are dropped without a message, so clearing a row's
                    // name removes that reminder on save.
                    if (strName.Trim() == "")
                        continue;
                    DateTime dtDate;
                    // The date text is parsed with the current culture's rules. One invalid date
                    // stops the whole save, so nothing is written until every kept row has a valid
                    // date.
                    if (!DateTime.TryParse(Convert.ToString(row.Cells["RDate"].Value), out dtDate))
                    {
                        MessageBox.Show("Please Enter Valid Date For " + strName + "...", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dgRemind.CurrentCell = row.Cells["RDate"];
                        return;
                    }
                    Remind ObjR = new Remind(Program.MyCmp2, Program.oGlobal);
                    // Sr is renumbered from the rows that are kept. For example, rows with Sr 1, 2
                    // and 3, where the second has a blank name, are saved as Sr 1 and 2.
                    ObjR.Sr__R_Sr = lstRemind.Count + 1;
                    ObjR.BirthDate__R_BirthDate = dtDate;
                    ObjR.Name__R_Name = strName;
                    ObjR.Remind__R_Remind = Convert.ToString(row.Cells["RRemind"].Value);
                    ObjR.Remarks__R_Remarks = Convert.ToString(row.Cells["RRemarks"].Value);
                    // A cell that was never ticked has a null value and counts as not cleared.
                    ObjR.Clear__R_Cleared = row.Cells["RCleared"].Value != null && Convert.ToBoolean(row.Cells["RCleared"].Value);
                    lstRemind.Add(ObjR);
                }
                ObjRemind.Save(lstRemind, false);
                MessageBox.Show("Reminders Saved...", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Refilling after saving shows the stored result, so rows that ReadAll no longer
                // returns disappear from the grid.
                FillGV();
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
            this.Close();
        }
    }
}
