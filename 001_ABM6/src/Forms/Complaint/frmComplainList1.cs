/*
 * Fills a grid with complaints of type 'C' in a date range, optionally filtered by status, and
 * lets the user delete or edit the selected complaint, or add a solution to it. FillGv is the one
 * refresh path: load, Filter, Delete and the closing of an edit form all call it, and it clears
 * the grid first each time. The colId cell of the current row carries the complaint Id that
 * Delete, Edit and Solution read. Forms opened from here take this form's MDI parent.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Complaint.DataLayer;
using ABM6_Complaint.Defination;

namespace ABM_6.Forms.Complaint
{
    /// <summary>
    /// Lists the complaints (type 'C') registered in a period with their customer, report,
    /// engineer and status, through Cust_CompDL.ReadAllComplain; a complaint can be edited, deleted
    /// and given a solution, which Complaint > Solution List lists.
    /// </summary>
    public partial class frmComplainList1 : Form
    {
        Cust_CompDL ObjCompDL = new Cust_CompDL(Program.MyCmp2, Program.oGlobal);

        public frmComplainList1()
        {
            InitializeComponent();
        }

        private void frmComplainList1_Load(object sender, EventArgs e)
        {
            CancelButton = btnCancel;
            BackColor = Program.FormBackColor;
            // The range starts at the program-wide FromDate and ends today.
            dtpFrom.Value = Program.FromDate;
            dtpTo.Value = DateTime.Now.Date;
            // Index 0 is the first status item, which FillGv turns into an empty status, so the
            // first load is unfiltered by status.
            cmbStatus.SelectedIndex = 0;
            FillGv();
        }

        public void FillGv()
        {
            dgvList.Rows.Clear();
            // Index 0 sends an empty status; any other choice sends the item's text as shown.
            string Status = cmbStatus.SelectedIndex > 0 ? cmbStatus.Text : "";
            // The To date gets " 23:59:59" appended so complaints timed later on the last day
            // still fall inside the range, while the From date starts at midnight.
            List<Cust_Comp> Lst = ObjCompDL.ReadAllComplain(0, 0, 0, 0, 0, Status,
                dtpFrom.Value.ToString("yyyy-MM-dd"), dtpTo.Value.ToString("yyyy-MM-dd") + " 23:59:59", 'C', "", "", "", "");
            // A null list leaves the grid empty, as it was just cleared.
            if (Lst == null)
                return;
            for (int i = 0; i < Lst.Count; i++)
            {
                // Rows.Add returns the new row's index, which addresses each cell by column name.
                int r = dgvList.Rows.Add();
                dgvList["colId", r].Value = Lst[i].Id__CM_Id;
                dgvList["colCompNo", r].Value = Lst[i].CompNo__CM_CompNo;
                dgvList["colDate", r].Value = Lst[i].Date__CM_Date.ToString("dd/MM/yyyy");
                dgvList["colCustomer", r].Value = Lst[i].Custname;
                dgvList["colReport", r].Value = Lst[i].Extra1__cm_Extra1; // the complaint's own report: ReadAllComplain keeps the solution's comment in CompReport
                dgvList["colReportBy", r].Value = Lst[i].ReportBy__CM_ReportBy;
                dgvList["colMobNo", r].Value = Lst[i].MobNo__CM_MobNo;
                dgvList["colEngineer", r].Value = Lst[i].EnggName;
                dgvList["colPriority", r].Value = Lst[i].Priority__CM_Priority;
                dgvList["colStatus", r].Value = Lst[i].Status__CM_Status;
                dgvList["colRemarks", r].Value = Lst[i].Remarks__CM_Remarks;
            }
        }

        private void btnFilter_Click(object sender, EventArgs e)
        {
            FillGv();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // An empty grid has no current row, so nothing happens.
            if (dgvList.CurrentRow == null)
                return;
            if (MessageBox.Show("Are You sure want to delete this Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            ObjCompDL.Delete(Convert.ToInt64(dgvList["colId", dgvList.CurrentRow.Index].Value));
            MessageBox.Show("Record Deleted Successfully");
            // Refills the grid so the deleted row disappears.
            FillGv();
        }

        /// <summary>Opens the selected complaint in Complaint New to edit it.</summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (dgvList.CurrentRow == null)
                return;
            frmComplaintNew frm = new frmComplaintNew { SaveFlag = "Edit", EditId = Convert.ToInt64(dgvList["colId", dgvList.CurrentRow.Index].Value) };
            frm.MdiParent = MdiParent;
            // The IsDisposed check stops the refresh when this list was closed before the edit
            // form.
            frm.FormClosed += (s, a) => { if (!IsDisposed) FillGv(); };
            frm.Show();
        }

        /// <summary>Adds a solution to the selected complaint on the status screen Inquiry List's Solution opens, under the complaint type.</summary>
        private void btnSolution_Click(object sender, EventArgs e)
        {
            if (dgvList.CurrentRow == null)
                return;
            long Id = Convert.ToInt64(dgvList["colId", dgvList.CurrentRow.Index].Value);
            // The engineer comes from reading the complaint again; a null result gives engineer 0.
            var frm = new ABM_6.Forms.InquiryNew.frmInquirystatusNew { CompId = Id, EId = ObjCompDL.ReadComplain(Id, 'C')?.EnggId__CM_EnggId ?? 0, SType = "C", SaveFlag = "New" };
            frm.MdiParent = MdiParent;
            frm.Show();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
