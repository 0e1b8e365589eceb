/*
 * Lets a user give a branch a serial-number range and remove such ranges. On load, the branch list
 * and the allocation grid are filled from their data layers. Save checks the type, branch and
 * range, asks SRAllocationDL whether the range clashes, then stores a new SRallocationMaster and
 * refreshes the grid. Delete refuses when SRAllocationDL.Validate_Delete reports the range in use,
 * asks for confirmation, deletes and refreshes. Each handler catches its exceptions, shows the
 * message and writes it to the exception log.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ABM6_Account;
using ABM6_Account.DataLayer;
using Weldano;

namespace ABM_6.Forms
{
    /// <summary>
    /// SR Allocation: gives a branch a book of serial numbers (From No to To No) of one type (LR,
    /// MF or INVOICE), saved in z_srallocation_master through SRAllocationDL; the LR, MF and
    /// invoice entries accept only numbers inside an allocation of their branch
    /// (SRAllocationDL.Validate_SRNo). The grid lists the allocations made.
    /// </summary>
    public partial class frmSRAllocationNew : Form
    {
        private string LogMessage;
        /// <summary>
        /// Both data layers are built on the program's shared connection and global objects when
        /// the form is created.
        /// </summary>
        SRAllocationDL ObjSRAllocationDL = new SRAllocationDL(Program.MyCmp2, Program.oGlobal);
        BranchDL ObjBranchDL = new BranchDL(Program.MyCmp2, Program.oGlobal);

        public frmSRAllocationNew()
        {
            InitializeComponent();
        }

        private void frmSRAllocationNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = btnCancel;
                // Filling the branches gives cmbBranch the BM_AccId values that btnSave_Click
                // parses as the branch id.
                Fill_Branch();
                FillGV();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_Branch()
        {
            DataTable dt = new DataTable();
            ObjBranchDL.ReadAll_DataTable(ref dt, 0);
            cmbBranch.DisplayMember = "BM_AccName";
            cmbBranch.ValueMember = "BM_AccId";
            // DataSource is set after DisplayMember and ValueMember, so the combo binds with those
            // columns from the start.
            cmbBranch.DataSource = dt;
        }

        public void FillGV()
        {
            DataTable dt = new DataTable();
            ObjSRAllocationDL.ReadAll_DataTable(ref dt);
            dataGridView1.DataSource = dt;
            // Only the listed columns are shown, and each header drops "M_": "M_BookNo" shows as
            // "BookNo", while "Branch" stays as it is. M_Id stays in the grid hidden, because
            // btnDelete_Click reads it.
            foreach (DataGridViewColumn col in dataGridView1.Columns)
            {
                col.Visible = col.Name == "Branch" || col.Name == "M_Type" || col.Name == "M_BookNo" || col.Name == "M_BookDate"
                    || col.Name == "M_FromNo" || col.Name == "M_ToNo" || col.Name == "M_Remarks";
                col.HeaderText = col.Name.Replace("M_", "");
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                long lngFromNo, lngToNo;
                // cmbType is a DropDownList, so its Text is empty only while no item is chosen.
                if (cmbType.Text == "")
                {
                    MessageBox.Show("Please Select Type...", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbType.Focus();
                    return;
                }
                if (cmbBranch.SelectedValue == null)
                {
                    MessageBox.Show("Please Select Branch...", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbBranch.Focus();
                    return;
                }
                // The checks stop at the first failure, so To No is parsed only when From No
                // parses. From 101 and To 150 pass, From 150 and To 101 fail, and From 101 and To
                // 101 pass as a single number.
                if (!long.TryParse(txtFromNo.Text, out lngFromNo) || !long.TryParse(txtToNo.Text, out lngToNo) || lngFromNo <= 0 || lngToNo < lngFromNo)
                {
                    MessageBox.Show("Please Enter Valid From No and To No...", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtFromNo.Focus();
                    return;
                }
                int intBranchId = int.Parse(cmbBranch.SelectedValue.ToString());
                // The range is refused if IsDuplicate_No reports a clash or Validate_SRNo rejects
                // either end for this type and branch. Validate_SRNo takes an int, so each long is
                // cast first.
                if (ObjSRAllocationDL.IsDuplicate_No(lngFromNo, lngToNo, cmbType.Text, 0)
                    || !ObjSRAllocationDL.Validate_SRNo((int)lngFromNo, cmbType.Text, intBranchId)
                    || !ObjSRAllocationDL.Validate_SRNo((int)lngToNo, cmbType.Text, intBranchId))
                {
                    MessageBox.Show("These Numbers Are Already Allocated...", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtFromNo.Focus();
                    return;
                }

                SRallocationMaster ObjSR = new SRallocationMaster();
                ObjSR.SaveFlag = "New";
                ObjSR.UserId__M_UserId = Program.UserId;
                ObjSR.Year__M_Year = Program.CurrentYear;
                ObjSR.Type__M_Type = cmbType.Text;
                ObjSR.BranchId__M_BranchId = intBranchId;
                ObjSR.BookNo__M_BookNo = txtBookNo.Text;
                ObjSR.BookDate__M_BookDate = dtpBookDate.Value.Date;
                ObjSR.FromNo__M_FromNo = lngFromNo;
                ObjSR.ToNo__M_ToNo = lngToNo;
                // The current number starts at the first number of the book.
                ObjSR.Current__M_Current = lngFromNo;
                ObjSR.Remarks__M_Remarks = txtRemarks.Text;
                ObjSRAllocationDL.Save(ObjSR);

                MessageBox.Show("Allocation Saved...", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Clear_Controls();
                FillGV();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // Without a selected row, Delete does nothing.
                if (dataGridView1.CurrentRow == null)
                    return;
                long lngId = long.Parse(dataGridView1["M_Id", dataGridView1.CurrentRow.Index].Value.ToString());
                // A true result means numbers of this allocation are in use, so the row is kept
                // and no confirmation is asked.
                if (ObjSRAllocationDL.Validate_Delete(lngId))
                {
                    MessageBox.Show("Numbers Of This Allocation Are In Use, It Can Not Be Deleted...", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (MessageBox.Show("Are you sure want to delete this allocation ??", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;
                ObjSRAllocationDL.Delete(lngId);
                FillGV();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Clear_Controls()
        {
            txtBookNo.Text = "";
            txtFromNo.Text = "";
            txtToNo.Text = "";
            txtRemarks.Text = "";
            // Type and branch keep their selection, so the next book for the same branch needs
            // only the new numbers.
            dtpBookDate.Value = DateTime.Today;
            cmbType.Focus();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
