using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Complaint.DataLayer;
using ABM6_Complaint.Defination;

namespace ABM_6.Forms.Complaint
{
    /// <summary>
    /// Lists the versions of a product released in a period (VersionDL.ReadALL_Version). A version
    /// opens in frmVersionNew for editing; one that clients were already updated to is not deleted.
    /// </summary>
    public partial class frmVersionList : Form
    {
        VersionDL ObjVersionDL = new VersionDL(Program.MyCmp2, Program.oGlobal);

        public frmVersionList()
        {
            InitializeComponent();
        }

        private void frmVersionList_Load(object sender, EventArgs e)
        {
            CancelButton = btnCancel;
            BackColor = Program.FormBackColor;
            dtpFrom.Value = Program.FromDate;
            dtpTo.Value = DateTime.Now.Date;
            cmbProduct.Text = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "UpdateVersionList", "PName", "ABM-6.2");
            FillGv();
        }

        public void FillGv()
        {
            dgvList.Rows.Clear();
            List<VersionMaster> Lst = ObjVersionDL.ReadALL_Version("", "", dtpFrom.Value.ToString("yyyy-MM-dd"), dtpTo.Value.ToString("yyyy-MM-dd"), "0", cmbProduct.Text);
            if (Lst == null)
                return;
            for (int i = 0; i < Lst.Count; i++)
            {
                int r = dgvList.Rows.Add();
                dgvList["colId", r].Value = Lst[i].Id__V_Id;
                dgvList["colSrNo", r].Value = Lst[i].SrNo__V_SrNo;
                dgvList["colVersionNumber", r].Value = Lst[i].VersionNumber__V_VersionNumber;
                dgvList["colVersion", r].Value = Lst[i].Version__V_Version;
                dgvList["colVDate", r].Value = Lst[i].VDate__V_VDate.ToString("dd/MM/yyyy");
                dgvList["colBugReport", r].Value = Lst[i].BugReport__V_BugReport;
                dgvList["colUpdate", r].Value = Lst[i].Update__V_Update;
                dgvList["colRemarks", r].Value = Lst[i].Remarks__V_Remarks;
            }
        }

        private void btnFilter_Click(object sender, EventArgs e)
        {
            FillGv();
        }

        private void cmbProduct_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (dgvList.Columns.Count > 0)
                FillGv();
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (dgvList.CurrentRow == null)
                return;
            long Id = Convert.ToInt64(dgvList["colId", dgvList.CurrentRow.Index].Value);
            frmVersionNew frm = new frmVersionNew();
            frm.MdiParent = MdiParent;
            frm.FormClosed += delegate { FillGv(); };
            frm.Show();
            frm.Fill_ControlsWithData(Id);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (dgvList.CurrentRow == null)
                return;
            if (MessageBox.Show("Are You sure want to delete this Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            Delete_Record(Convert.ToInt64(dgvList["colId", dgvList.CurrentRow.Index].Value));
        }

        public void Delete_Record(long Id)
        {
            if (ObjVersionDL.Validate_Delete(Id))
            {
                MessageBox.Show("Clients are updated to this version, it cannot be deleted");
                return;
            }
            ObjVersionDL.Delete_Version(Id);
            MessageBox.Show("Record Deleted Successfully");
            FillGv();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
