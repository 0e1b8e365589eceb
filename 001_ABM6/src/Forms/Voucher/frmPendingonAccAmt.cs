/*
 * Fills a grid with the on-account payments that match the supplier and customer Ids the caller
 * sets before the form loads. The chosen row's Id comes back through EditId. Load calls FillGV,
 * which copies each row of the Read_onAccount table into six grid columns in a fixed order.
 * Double-click and Ok both go through Select_CurrentRow, which reads column 0 back as a long and
 * closes the form; the caller then reads EditId.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ABM6_Voucher.DataLayer;

namespace ABM_6.Forms.Voucher
{
    /// <summary>
    /// Lists the payments of the chosen supplier / customer that still carry an on-account
    /// amount (PYMTAgencyDL.Read_onAccount). Double-clicking one (or Ok) hands its voucher Id
    /// back in EditId, for the payment screen to open it for editing; Cancel leaves EditId 0.
    /// </summary>
    public partial class frmPendingonAccAmt : Form
    {
        /// <summary>
        /// Load reads these two Ids, so the caller must set them before the form is shown; both go
        /// together to Read_onAccount.
        /// </summary>
        public long suppid = 0;
        public long custid = 0;
        public long EditId = 0;
        private string LogMessage;
        PYMTAgencyDL ObjPYMTAgencyDL = new PYMTAgencyDL(Program.MyCmp2, Program.oGlobal);

        public frmPendingonAccAmt()
        {
            InitializeComponent();
        }

        private void frmPendingonAccAmt_Load(object sender, EventArgs e)
        {
            try
            {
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
            // Clearing first keeps a repeated call from adding the same payments twice.
            dataGridView1.Rows.Clear();
            DataTable dt = ObjPYMTAgencyDL.Read_onAccount(suppid, custid);
            // A null table leaves the grid empty and shows no message.
            if (dt == null)
            {
                return;
            }
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                int index = dataGridView1.Rows.Add();
                // Column 0 must hold V_Id, because Select_CurrentRow reads that cell back as the
                // voucher Id.
                dataGridView1[0, index].Value = dt.Rows[i]["V_Id"];
                dataGridView1[1, index].Value = dt.Rows[i]["V_VoucherNo"];
                dataGridView1[2, index].Value = Convert.ToDateTime(dt.Rows[i]["V_Date"]).ToString("dd/MM/yyyy");
                dataGridView1[3, index].Value = dt.Rows[i]["V_Amt"];
                dataGridView1[4, index].Value = dt.Rows[i]["V_onAccAmt"];
                dataGridView1[5, index].Value = dt.Rows[i]["onAccAmt"];
            }
        }

        private void Select_CurrentRow()
        {
            // With no current row or an empty Id cell the form stays open and EditId keeps its
            // value.
            if (dataGridView1.CurrentRow == null || dataGridView1.CurrentRow.Cells[0].Value == null)
            {
                return;
            }
            EditId = Convert.ToInt64(dataGridView1.CurrentRow.Cells[0].Value.ToString());
            this.Close();
        }

        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            Select_CurrentRow();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            Select_CurrentRow();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Setting 0 lets the caller tell a cancel from a pick.
            EditId = 0;
            this.Close();
        }
    }
}
