/*
 * Shows one grid row per solution reported on type-'C' complaints in a date range, optionally
 * filtered by status. It reads the rows through Cust_CompDL.ReadAllSolution. FillGv runs on load
 * and on Filter, and clears the grid each time. Each row pairs the solution's own fields with
 * those of its complaint, which are read through CustComp.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Complaint.DataLayer;
using ABM6_Complaint.Defination;

namespace ABM_6.Forms.Complaint
{
    /// <summary>
    /// Lists the solutions reported on complaints (type 'C') allocated in a period, with the
    /// complaint, customer, engineer and status, through Cust_CompDL.ReadAllSolution.
    /// </summary>
    public partial class frmSolutionList : Form
    {
        Cust_CompDL ObjCompDL = new Cust_CompDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Public, and read by FillGv, so a caller can set another type before the form loads.
        /// </summary>
        public char SType = 'C';

        public frmSolutionList()
        {
            InitializeComponent();
        }

        private void frmSolutionList_Load(object sender, EventArgs e)
        {
            CancelButton = btnCancel;
            BackColor = Program.FormBackColor;
            // The range runs from the program-wide FromDate to today.
            dtpFrom.Value = Program.FromDate;
            dtpTo.Value = DateTime.Now.Date;
            cmbStatus.SelectedIndex = 0;
            FillGv();
        }

        public void FillGv()
        {
            dgvList.Rows.Clear();
            // "All" at index 0 sends an empty status; any other item, such as "Close", is sent as
            // shown.
            string Status = cmbStatus.SelectedIndex > 0 ? cmbStatus.Text : "";
            // The To date gets " 23:59:59" appended so entries timed during the last day are
            // included.
            List<Solution_Master> Lst = ObjCompDL.ReadAllSolution(0, 0, 0, "", Status,
                dtpFrom.Value.ToString("yyyy-MM-dd"), dtpTo.Value.ToString("yyyy-MM-dd") + " 23:59:59", SType, ref dgvList);
            // A null list leaves the grid as just cleared.
            if (Lst == null)
                return;
            for (int i = 0; i < Lst.Count; i++)
            {
                int r = dgvList.Rows.Add();
                dgvList["colCompNo", r].Value = Lst[i].CustComp.CompNo__CM_CompNo;
                dgvList["colCompDate", r].Value = Lst[i].CustComp.Date__CM_Date.ToString("dd/MM/yyyy");
                dgvList["colCustomer", r].Value = Lst[i].CustComp.Custname;
                // CompReport is where ReadAllComplain keeps the solution's comment, so this column
                // shows the solution's report.
                dgvList["colReport", r].Value = Lst[i].CustComp.CompReport__CM_CompReport;
                dgvList["colReportNo", r].Value = Lst[i].ReportNo__SL_ReportNo;
                // The allocated date is shown as dd/MM/yyyy, the same format as the complaint
                // date.
                dgvList["colAllocateDate", r].Value = Lst[i].AllocateDate__SL_AllocateDate.ToString("dd/MM/yyyy");
                dgvList["colEngineer", r].Value = Lst[i].EngName;
                dgvList["colTaskDone", r].Value = Lst[i].TaskDone__SL_TaskDone;
                dgvList["colStatus", r].Value = Lst[i].MasterStatus__SL_MasterStatus;
            }
        }

        private void btnFilter_Click(object sender, EventArgs e)
        {
            FillGv();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
