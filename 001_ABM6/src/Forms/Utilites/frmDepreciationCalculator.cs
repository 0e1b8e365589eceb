using System;
using System.Windows.Forms;
using Weldano;

namespace ABM_6.Forms.Utilites
{
    /// <summary>
    /// Works out the depreciation of the fixed-asset accounts for a period: for each account the
    /// debits and credits of the period (VoucherDL.ReadCreditDebit_DepreciationCalc) give the
    /// balance, the rate typed against it gives the depreciation, and the balance less the
    /// depreciation is the closing value.
    /// </summary>
    public partial class frmDepreciationCalculator : Form
    {
        public frmDepreciationCalculator()
        {
            InitializeComponent();
        }

        private void frmDepreciationCalculator_Load(object sender, EventArgs e)
        {
            CancelButton = btnCancel;
            BackColor = Program.FormBackColor;
            dtpFrom.Value = Program.FromDate;
            dtpTo.Value = Program.ToDate;
            dgvList.Rows.Clear();
            foreach (AmisysItem item in Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpFixedAssets.ToString()))
            {
                int r = dgvList.Rows.Add();
                dgvList["colAccId", r].Value = item.Value;
                dgvList["colAccount", r].Value = item.Text;
                dgvList["colRate", r].Value = "0";
            }
        }

        /// <summary>Depreciation of one balance at the rate per cent.</summary>
        public static double Depreciation(double Balance, double Rate)
        {
            return Math.Round(Balance * Rate / 100, 2);
        }

        private void btnCalculate_Click(object sender, EventArgs e)
        {
            double TotalDep = 0;
            for (int i = 0; i < dgvList.Rows.Count; i++)
            {
                double Debit = 0, Rate;
                long AccId = Convert.ToInt64(dgvList["colAccId", i].Value);
                double Credit = Program.ObjVoucherDL.ReadCreditDebit_DepreciationCalc(ref Debit, AccId, dtpFrom.Value.Date, dtpTo.Value.Date);
                double.TryParse(Convert.ToString(dgvList["colRate", i].Value), out Rate);
                double Balance = Debit - Credit;
                double Dep = Depreciation(Balance, Rate);
                dgvList["colDebit", i].Value = Debit.ToString("0.00");
                dgvList["colCredit", i].Value = Credit.ToString("0.00");
                dgvList["colBalance", i].Value = Balance.ToString("0.00");
                dgvList["colDepreciation", i].Value = Dep.ToString("0.00");
                dgvList["colClosing", i].Value = (Balance - Dep).ToString("0.00");
                TotalDep += Dep;
            }
            lblTotal.Text = TotalDep.ToString("0.00");
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
