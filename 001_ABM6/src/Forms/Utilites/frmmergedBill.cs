using System;
using System.Windows.Forms;
using Weldano;

namespace ABM_6.Forms.Utilites
{
    /// <summary>
    /// Merges one account into another of the same kind (customer, supplier, worker or agent):
    /// the bills, challans, vouchers and references of the first are moved to the second and both
    /// balances worked out again (AccountDL.MergeBill_All), in this company or, ticked, in every
    /// company too.
    /// </summary>
    public partial class frmmergedBill : Form
    {
        public frmmergedBill()
        {
            InitializeComponent();
        }

        private void frmmergedBill_Load(object sender, EventArgs e)
        {
            CancelButton = btnCancel;
            BackColor = Program.FormBackColor;
            if (cmbAccType.SelectedIndex < 0)
                cmbAccType.SelectedIndex = 0;
        }

        private long Group_Of(string AccType)
        {
            switch (AccType)
            {
                case "Customer": return Program.oGlobal.GrpCustomer;
                case "Supplier": return Program.oGlobal.GrpSupplier;
                case "Worker": return Program.oGlobal.GrpWorker;
                default: return Program.oGlobal.GrpAgent;
            }
        }

        private void cmbAccType_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmbFromAccount.Items.Clear();
            cmbToAccount.Items.Clear();
            foreach (AmisysItem item in Program.ObjAccountDL.GetAccountListByGroupNo(Group_Of(cmbAccType.Text).ToString()))
            {
                cmbFromAccount.Items.Add(item);
                cmbToAccount.Items.Add(item);
            }
        }

        private void btnMerge_Click(object sender, EventArgs e)
        {
            if (cmbFromAccount.SelectedItem == null || cmbToAccount.SelectedItem == null)
            {
                MessageBox.Show("Please select both accounts");
                return;
            }
            if (MessageBox.Show("Merge " + cmbFromAccount.Text + " into " + cmbToAccount.Text + " ?", "Merge", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            Merge();
        }

        /// <summary>Merges the first chosen account into the second; 1 when done.</summary>
        public int Merge()
        {
            AmisysItem From = (AmisysItem)cmbFromAccount.SelectedItem;
            AmisysItem To = (AmisysItem)cmbToAccount.SelectedItem;
            if (From.Value == To.Value)
            {
                MessageBox.Show("Please select two different accounts");
                return 0;
            }
            int Result = Program.ObjAccountDL.MergeBill_All(From.Value, To.Value, cmbAccType.Text, chkAllCompany.Checked ? "Y" : "N");
            if (Result == 1)
                MessageBox.Show("Accounts Merged Successfully");
            return Result;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
