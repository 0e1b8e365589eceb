/*
 * Loads reminders into a grid, refreshes the grid after a search or a delete, and closes on
 * Cancel. FillGV does all the loading, and Load, Show and Delete each end by calling it. FillGV
 * has no try of its own, so errors it raises during Load or Delete are shown and logged by their
 * catch blocks.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Account.Defination;
using Weldano;

namespace ABM_6.Forms.Utilites
{
    /// <summary>
    /// Reminder List: every reminder, cleared or not (Remind.ReadAll with Flag true), filtered by
    /// a part of the name, the exact Remind text and, when ticked, a period of dates. Delete
    /// removes the reminder of the current row.
    /// </summary>
    public partial class reminderList : Form
    {
        /// <summary>
        /// Holds the text of the last caught error, which is shown to the user and written to the
        /// exception log.
        /// </summary>
        private string LogMessage;
        /// <summary>
        /// One Remind instance serves both the query in FillGV and the delete.
        /// </summary>
        Remind ObjRemind = new Remind(Program.MyCmp2, Program.oGlobal);

        public reminderList()
        {
            InitializeComponent();
        }

        private void reminderList_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = btnCancel;
                // Both pickers start at today, so ticking the date box without changing them
                // limits the list to today.
                dtpFrom.Value = DateTime.Today;
                dtpTo.Value = DateTime.Today;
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
            string strFrom = "", strTo = "";
            if (chkDate.Checked)
            {
                // The range spans whole days, from the first second of the From date to the last
                // second of the To date; when unticked, both strings stay empty.
                strFrom = dtpFrom.Value.ToString("yyyy-MM-dd") + " 00:00:00";
                strTo = dtpTo.Value.ToString("yyyy-MM-dd") + " 23:59:59";
            }
            List<Remind> lstRemind = ObjRemind.ReadAll(true, txtName.Text.Trim(), txtRemind.Text.Trim(), strFrom, strTo);
            // Rows are cleared before the null check, so a null result leaves an empty grid rather
            // than old rows.
            dgRemind.Rows.Clear();
            if (lstRemind == null)
                return;
            // Values are added by position and must follow the grid's column order.
            foreach (Remind ObjR in lstRemind)
                dgRemind.Rows.Add(ObjR.Id__R_Id.ToString(), ObjR.BirthDate__R_BirthDate.ToString("dd/MM/yyyy"), ObjR.Name__R_Name, ObjR.Remind__R_Remind, ObjR.Remarks__R_Remarks, ObjR.Clear__R_Cleared);
        }

        private void btnShow_Click(object sender, EventArgs e)
        {
            FillGV();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgRemind.CurrentRow == null)
                    return;
                // The id is read before the prompt, so a non-numeric cell fails here and is caught
                // below.
                int intId = int.Parse(dgRemind["RId", dgRemind.CurrentRow.Index].Value.ToString());
                if (MessageBox.Show("Are you sure want to delete this reminder ??", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;
                ObjRemind.Delete(intId, true);
                // Reloading removes the deleted reminder from the grid.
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
