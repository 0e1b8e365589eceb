/*
 * The bank filter lists "All" and then the bank accounts, and FillGv loads the grid from the
 * chosen bank and date range. New and Edit open frmBankSlip_New as a child of the same MDI parent,
 * and the list refreshes when that form closes. Delete is refused when Validate_Delete reports a
 * reference. Print stages the slip's rows and then opens the report viewer.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ABM6_Utilites.DateLayer;
using Weldano;

namespace ABM_6.Forms.Utilites
{
    /// <summary>
    /// Lists the bank deposit slips of a period (of one bank, or all banks) through
    /// RecieptMasterDL.ReadAll; a slip is opened in frmBankSlip_New for editing, printed, or deleted
    /// when no reference is made against its receipt vouchers.
    /// </summary>
    public partial class frmBankSlipList : Form
    {
        /// <summary>
        /// One data-access object serves every read, delete and print call on this form.
        /// </summary>
        RecieptMasterDL ObjRecieptDL = new RecieptMasterDL(Program.MyCmp2, Program.oGlobal);

        public frmBankSlipList()
        {
            InitializeComponent();
        }

        private void frmBankSlipList_Load(object sender, EventArgs e)
        {
            CancelButton = btnCancel;
            BackColor = Program.FormBackColor;
            dtpFrom.Value = Program.FromDate;
            dtpTo.Value = DateTime.Now.Date;
            cmbBank.Items.Clear();
            // "All" carries value 0 and sits first, so index 0 asks ReadAll for every bank.
            cmbBank.Items.Add(new AmisysItem("All", 0));
            foreach (AmisysItem item in Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpBank.ToString()))
                cmbBank.Items.Add(item);
            // The index is set before FillGv, so the first load lists all banks.
            cmbBank.SelectedIndex = 0;
            FillGv();
        }

        public void FillGv()
        {
            // A missing selection also falls back to 0, the same as "All".
            long BankId = cmbBank.SelectedItem == null ? 0 : ((AmisysItem)cmbBank.SelectedItem).Value;
            // Both ends of the range are sent as yyyy-MM-dd text, so the time of day is dropped.
            DataTable Dt = ObjRecieptDL.ReadAll(BankId, dtpFrom.Value.ToString("yyyy-MM-dd"), dtpTo.Value.ToString("yyyy-MM-dd"));
            // The rows are cleared before the null check, so a failed read leaves an empty grid
            // rather than stale rows.
            dgvList.Rows.Clear();
            if (Dt == null)
                return;
            foreach (DataRow dr in Dt.Rows)
            {
                int r = dgvList.Rows.Add();
                dgvList["colId", r].Value = dr["RM_Id"].ToString();
                dgvList["colDate", r].Value = Convert.ToDateTime(dr["RM_Date"]).ToString("dd/MM/yyyy");
                dgvList["colBank", r].Value = dr["RM_BankName"].ToString();
                dgvList["colDepositeType", r].Value = dr["RM_DepositeType"].ToString();
                // The amount is shown with two decimals; for example, 1500 becomes "1500.00".
                dgvList["colAmount", r].Value = Convert.ToDouble(dr["RM_TotalAmt"]).ToString("0.00");
                dgvList["colRemarks", r].Value = dr["RM_Remarks"].ToString();
            }
        }

        private void btnFilter_Click(object sender, EventArgs e)
        {
            FillGv();
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            frmBankSlip_New frm = new frmBankSlip_New();
            frm.MdiParent = MdiParent;
            // Refreshing on close makes a newly saved slip show in the list.
            frm.FormClosed += delegate { FillGv(); };
            frm.Show();
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (dgvList.CurrentRow == null)
                return;
            long Id = Convert.ToInt64(dgvList["colId", dgvList.CurrentRow.Index].Value);
            frmBankSlip_New frm = new frmBankSlip_New();
            frm.MdiParent = MdiParent;
            frm.FormClosed += delegate { FillGv(); };
            frm.Show();
            // The slip is filled in after Show, so the new form's Load handler has already run.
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
            // A true result means the slip is referenced, and nothing is deleted.
            if (ObjRecieptDL.Validate_Delete(Id))
            {
                MessageBox.Show("Reference is made against this slip, it cannot be deleted");
                return;
            }
            ObjRecieptDL.Delete(Id);
            MessageBox.Show("Record Deleted Successfully");
            // Reloading drops the deleted slip from the grid.
            FillGv();
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            if (dgvList.CurrentRow == null)
                return;
            Print_Slip(Convert.ToInt64(dgvList["colId", dgvList.CurrentRow.Index].Value));
        }

        /// <summary>Writes the slip's cheques into rpt_bankreceipt for this machine
        /// (RecieptMasterDL.Print) and shows the slip, whose report reads them by the machine id.</summary>
        public void Print_Slip(long Id)
        {
            // Rows staged earlier for this slip are cleared before Print writes the new set.
            ObjRecieptDL.Delete_rpt_invoice(Id);
            ObjRecieptDL.Print(ObjRecieptDL.Read_Print(Id));
            ABM_6.Reports.Master.rptViewerCustomer View = new ABM_6.Reports.Master.rptViewerCustomer();
            View.ReportName = "BankSlip.rpt";
            View.ReportPath = Program.oGlobal.RptPath;
            View.ParameterFieldCount = 1;
            // The report's single parameter is the machine id, which selects only the rows this
            // machine wrote.
            View.item[0] = Program.oGlobal.MacId.ToString();
            View.Show();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
