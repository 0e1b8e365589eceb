/*
 * Shows the accounts of one group in a grid and opens the entry screen to add, edit or view them.
 * Load fills the group combo, and selecting an entry there raises SelectedIndexChanged, which
 * calls FillGv. Activated reloads the grid on every return to the form. FillGv always ends the
 * grid with a total row, and Get_CurrentId relies on that row being last, so Edit, View and Delete
 * see it as "no selection". Read_Groups, TypeFlag and Open_Entry are virtual, so a derived list
 * can supply its own groups, flag and entry screen while reusing the grid, filter and delete
 * steps.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Account;
using Weldano;

namespace ABM_6.Forms.Account
{
    /// <summary>
    /// The account list: the accounts of the group picked in cmbUnderGrp (all groups with
    /// "--All--"), filtered by name and city, read through AccountDL.ReadAllAccountNew. New, Edit
    /// and View open the account entry screen; Delete removes an account no voucher uses. The
    /// agent, salesman and transport lists are this list over their own groups and entry screens.
    /// </summary>
    public partial class frmAccountList : Form
    {
        /// <summary>
        /// Shared text buffer, overwritten by each handler with an error line or a status message
        /// before it is shown and logged.
        /// </summary>
        string LogMessage;
        /// <summary>The group selected when the list opens; 0 selects the first entry.</summary>
        public long GrpNo = 0;
        /// <summary>
        /// Id last taken from the grid by Edit, View or Delete; it is 0 when the current row is the
        /// total row or there is none.
        /// </summary>
        public long GvId = 0;

        public frmAccountList()
        {
            InitializeComponent();
        }

        /// <summary>The groups the list offers, as AmisysItem(name, group id).</summary>
        protected virtual List<AmisysItem> Read_Groups()
        {
            List<AmisysItem> lstGroups = new List<AmisysItem>();
            // The "--All--" entry with value 0 goes first, so the default GrpNo of 0 selects it,
            // and FillGv then passes group 0 to the read.
            lstGroups.Add(new AmisysItem("--All--", 0));
            List<AccountGroup> lstGroup = Program.ObjAccountDL.ReadAllUnderGroup("");
            for (int i = 0; i < lstGroup.Count; i++)
            {
                lstGroups.Add(new AmisysItem(lstGroup[i].Name__AM_AccName, lstGroup[i].Id__AM_AccId));
            }
            return lstGroups;
        }

        /// <summary>The Program.FormTypeFlag of this list (the main window's dialog shortcuts read it).</summary>
        protected virtual string TypeFlag
        {
            get { return "A"; }
        }

        /// <summary>Opens the entry screen for a new account (Id 0) or to edit or view account Id.</summary>
        protected virtual void Open_Entry(long Id, string SaveFlag)
        {
            frmAccountNew frm = new frmAccountNew();
            frm.SaveFlag = SaveFlag;
            frm.AccId = Id;
            frm.MdiParent = MdiParent;
            frm.Show();
            // Only existing accounts are loaded. The call comes after Show, so the entry screen's
            // Load handler has already run when its controls are filled.
            if (Id > 0)
            {
                frm.Fill_ControlsWithData(Id);
            }
        }

        public void Fill_GroupCombo()
        {
            try
            {
                cmbUnderGrp.Items.Clear();
                List<AmisysItem> lstGroups = Read_Groups();
                // Stays 0 when no group value equals GrpNo, so the first entry is selected. If
                // several entries match, the last one wins.
                int intIndex = 0;
                for (int i = 0; i < lstGroups.Count; i++)
                {
                    if (lstGroups[i].Value == GrpNo)
                    {
                        intIndex = i;
                    }
                    cmbUnderGrp.Items.Add(lstGroups[i]);
                }
                if (cmbUnderGrp.Items.Count > 0)
                {
                    // Setting SelectedIndex raises cmbUnderGrp_SelectedIndexChanged, which runs
                    // FillGv, so the grid is filled as a side effect of this line.
                    cmbUnderGrp.SelectedIndex = intIndex;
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
        /// Reloads the grid; the last row holds the total of the openings (debit less credit).
        /// </summary>
        public void FillGv()
        {
            try
            {
                dataGridView1.Rows.Clear();
                // With an empty or just cleared combo there is no group to read, so the grid is
                // left empty, without a total row.
                if (cmbUnderGrp.SelectedItem == null)
                {
                    return;
                }
                long lngGrpNo = ((AmisysItem)cmbUnderGrp.SelectedItem).Value;
                // The group id and the trimmed name and city texts are the only filters taken from
                // the screen; the other arguments are fixed.
                List<ABM6_Account.Account> lstAcc = Program.ObjAccountDL.ReadAllAccountNew("", lngGrpNo, txtName.Text.Trim(), txtCity.Text.Trim(), 0, "");
                double dblTotal = 0;
                for (int i = 0; i < lstAcc.Count; i++)
                {
                    dataGridView1.Rows.Add();
                    // This id cell is what Get_CurrentId reads back for Edit, View and Delete.
                    dataGridView1["AM_AccId", i].Value = lstAcc[i].Id__AM_AccId;
                    dataGridView1["SrNo", i].Value = i + 1;
                    dataGridView1["AM_AccCode", i].Value = lstAcc[i].Code__AM_AccCode;
                    dataGridView1["AM_AccName", i].Value = lstAcc[i].Name__AM_AccName;
                    dataGridView1["AM_AccAlias", i].Value = lstAcc[i].DisplayName__AM_AccAlias;
                    dataGridView1["GrpName", i].Value = lstAcc[i].GroupName;
                    dataGridView1["AD_City", i].Value = lstAcc[i].AccDetails.City__AD_City;
                    dataGridView1["AD_Mobile1", i].Value = lstAcc[i].AccDetails.Mobile1__AD_Mobile1;
                    dataGridView1["AB_Opening", i].Value = lstAcc[i].Opening__AM_Opening.ToString("0.00");
                    dataGridView1["AB_OpeningSign", i].Value = lstAcc[i].OpeningSign__AM_OpeningSign;
                    // Only the sign "C" counts as credit; any other value adds as debit. Example:
                    // 500 D and 200 C give 500 - 200 = 300, shown as "300.00" D; 200 D and 500 C
                    // give -300, shown as "300.00" C.
                    if (lstAcc[i].OpeningSign__AM_OpeningSign == "C")
                        dblTotal = dblTotal - lstAcc[i].Opening__AM_Opening;
                    else
                        dblTotal = dblTotal + lstAcc[i].Opening__AM_Opening;
                }
                // The total row is added even when no account matched, and then shows 0.00 with
                // sign D. Because it is always the last row, Get_CurrentId can tell it apart by
                // index.
                int intLast = dataGridView1.Rows.Add();
                dataGridView1["AM_AccName", intLast].Value = "Total";
                dataGridView1["AB_Opening", intLast].Value = Math.Abs(dblTotal).ToString("0.00");
                dataGridView1["AB_OpeningSign", intLast].Value = dblTotal < 0 ? "C" : "D";
                dataGridView1.Rows[intLast].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[intLast].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>The account id of the current row; 0 on the total row or with no row.</summary>
        public long Get_CurrentId()
        {
            // A current row on the last index is the total row, which has no id, so it yields 0
            // like having no row at all.
            if (dataGridView1.CurrentRow == null || dataGridView1.CurrentRow.Index == dataGridView1.Rows.Count - 1)
            {
                return 0;
            }
            return Convert.ToInt64(dataGridView1["AM_AccId", dataGridView1.CurrentRow.Index].Value);
        }

        private void frmAccountList_Load(object sender, EventArgs e)
        {
            try
            {
                // The theme and the user's rights are applied before the groups are loaded, and
                // loading the groups starts the first grid fill.
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Fill_GroupCombo();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>Each return to the list (after an entry screen closes) reloads it.</summary>
        private void frmAccountList_Activated(object sender, EventArgs e)
        {
            // Set on each activation, so the main window's shortcuts act on whichever list is in
            // front.
            Program.FormTypeFlag = TypeFlag;
            // With btnCancel as the cancel button, Escape triggers btnCancel_Click and closes the
            // list.
            CancelButton = btnCancel;
            // Activated also fires when the form is first shown, so together with the combo
            // selection the grid may be filled twice on opening.
            FillGv();
        }

        private void cmbUnderGrp_SelectedIndexChanged(object sender, EventArgs e)
        {
            FillGv();
        }

        private void btnFilter_Click(object sender, EventArgs e)
        {
            FillGv();
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            try
            {
                Open_Entry(0, "New");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                GvId = Get_CurrentId();
                if (GvId == 0)
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId);
                Open_Entry(GvId, "Edit");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnView_Click(object sender, EventArgs e)
        {
            try
            {
                GvId = Get_CurrentId();
                if (GvId == 0)
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                Open_Entry(GvId, "View");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Deletes the current row's account after asking, unless a voucher or bill uses it.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                GvId = Get_CurrentId();
                if (GvId == 0)
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // The use check comes before the confirmation, so the user is not asked about an
                // account that cannot be deleted.
                if (!Program.ObjAccountDL.ValidateUnusedAccoumt(GvId))
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                if (MessageBox.Show("Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                    // The name is read while the row still exists, before Delete runs and before
                    // FillGv rebuilds the grid.
                    string AccName = Convert.ToString(dataGridView1["AM_AccName", dataGridView1.CurrentRow.Index].Value).Trim();
                    Program.ObjAccountDL.Delete(GvId, "A");
                    // An employee's attendance copy (kept under its name by Employee New) goes with it.
                    ABM6_Attendence.DataLayer.EmpDL ObjEmpDL = new ABM6_Attendence.DataLayer.EmpDL(Program.MyCmp2, Program.oGlobal);
                    // ReadAll narrows the list by name, and Find then keeps only an exact match of
                    // the trimmed name. Only the first exact match is deleted.
                    ABM6_Attendence.Defination.Employee ObjEmp = ObjEmpDL.ReadAll(AccName).Find(x => x.Name__em_name == AccName);
                    if (ObjEmp != null)
                    {
                        ObjEmpDL.delete(ObjEmp.Id__em_id);
                    }
                    LogMessage = "Record Deleted Successfully.";
                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    // The reload removes the deleted row and recomputes the total.
                    FillGv();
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

        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A header double-click has RowIndex -1 and is ignored. A double-click on the total
            // row reaches btnEdit_Click, which answers "Please select one record."
            if (e.RowIndex >= 0)
            {
                btnEdit_Click(sender, e);
            }
        }
    }
}
