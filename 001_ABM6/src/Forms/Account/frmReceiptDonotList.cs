using System;
using System.Data;
using System.Windows.Forms;
using Weldano;

namespace ABM_6.Forms.Account
{
    /// <summary>
    /// Donation receipt list: the receip_master rows through AccountDL.ReadAllReceipt_DataTable,
    /// filtered by donor name, city and amount range; New and Edit open frmReceiptDonationNew,
    /// Delete goes through AccountDL.Delete_Receipt.
    /// </summary>
    public partial class frmReceiptDonotList : Form
    {
        public long GvId;
        string LogMessage;
        DataTable dt;

        public frmReceiptDonotList()
        {
            InitializeComponent();
        }

        private void frmReceiptDonotList_Load(object sender, EventArgs e)
        {
            try
            {
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                FillGV();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmReceiptDonotList_Activated(object sender, EventArgs e)
        {
            FillGV();
        }

        /// <summary>Reads the receipts that match the filters; an empty amount box means no bound.</summary>
        public void FillGV()
        {
            try
            {
                double FromAmt = -1, ToAmt = -1;
                if (txtFromAmt.Text.Trim() != "") FromAmt = double.Parse(txtFromAmt.Text);
                if (txtToAmt.Text.Trim() != "") ToAmt = double.Parse(txtToAmt.Text);
                dt = new DataTable();
                Program.ObjAccountDL.ReadAllReceipt_DataTable(ref dt, txtName.Text.Trim(), txtCity.Text.Trim(), FromAmt, ToAmt, 0);
                dataGridView1.DataSource = dt;
                double Total = 0;
                foreach (DataRow r in dt.Rows)
                {
                    if (r["R_Amont"] != DBNull.Value) Total += Convert.ToDouble(r["R_Amont"]);
                }
                txtTotal.Text = Total.ToString("0.00");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnShow_Click(object sender, EventArgs e)
        {
            FillGV();
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            frmReceiptDonationNew frm = new frmReceiptDonationNew();
            frm.MdiParent = this.MdiParent;
            frm.Show();
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.CurrentRow == null) { return; }
                GvId = long.Parse(dataGridView1["R_Id", dataGridView1.CurrentRow.Index].Value.ToString());
                frmReceiptDonationNew frm = new frmReceiptDonationNew();
                frm.SaveFlag = "Edit";
                frm.ReceiptId = GvId;
                frm.MdiParent = this.MdiParent;
                frm.Show();
                frm.Fill_ControlsWithData();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.CurrentRow == null) { return; }
                GvId = long.Parse(dataGridView1["R_Id", dataGridView1.CurrentRow.Index].Value.ToString());
                if (MessageBox.Show("Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    Program.ObjAccountDL.Delete_Receipt(GvId);
                    FillGV();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
