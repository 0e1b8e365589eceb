using System;
using System.Data;
using System.Windows.Forms;
using ABM6_Voucher.Defination;

namespace ABM_6.Forms.Utilites
{
    /// <summary>
    /// The history of the e-way bill and e-invoice calls the program made (ewayaapi_manager, the
    /// access-token rows left out): filtered by entry date, status (1 done, 0 failed) and type,
    /// through InvoiceDL.Read_Ewayhistory.
    /// </summary>
    public partial class frmEwayManager : Form
    {
        public frmEwayManager()
        {
            InitializeComponent();
        }

        private void frmEwayManager_Load(object sender, EventArgs e)
        {
            CancelButton = btnCancel;
            BackColor = Program.FormBackColor;
            dtpFrom.Value = DateTime.Now.Date.AddDays(-30);
            dtpTo.Value = DateTime.Now.Date;
            cmbStatus.SelectedIndex = 0;
            FillGv();
        }

        public void FillGv()
        {
            Filter ObjFilter = new Filter();
            ObjFilter.FromDate = dtpFrom.Value.Date;
            ObjFilter.ToDate = dtpTo.Value.Date;
            // "A" lists every status; the others are the stored e_status values.
            ObjFilter.PaidType = cmbStatus.SelectedIndex == 1 ? "1" : cmbStatus.SelectedIndex == 2 ? "0" : "A";
            ObjFilter.Type = txtType.Text.Trim();
            DataTable Dt = Program.ObjInvoiceDL.Read_Ewayhistory(ObjFilter);
            dgvList.DataSource = Dt;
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
