/*
 * Fills a drop-down with the ledger accounts and a grid with the chosen account's movement, month
 * by month, from Program.FromDate to Program.ToDate. On load the drop-down is built from the
 * ledger data layer and selects the item whose id equals AccountId. The grid is filled at once
 * only when AccountId is above zero; otherwise the user picks an account and presses Show. FillGV
 * reads the opening balance, then asks the data layer for each month's debit and credit totals and
 * carries the balance forward row by row.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Weldano;

namespace ABM_6.Reports.Register
{
    /// <summary>
    /// The month-wise register of one account (AccountId, AcountName): the sales or purchase
    /// register, the cash book or the bank book, as Program.Reportflag names it when the screen
    /// opens. One row for the opening balance of the year, one per month of the year with the
    /// month's debit and credit totals and the balance after it, then the totals (the opening
    /// included) and the closing balance. The balance is kept as an amount with its side, D or C.
    /// </summary>
    public partial class FrmSalesRegister : Form
    {
        /// <summary>
        /// Set by the caller before the form opens; zero or less leaves the grid empty until Show
        /// is pressed.
        /// </summary>
        public int AccountId;
        public string AcountName = "";

        string LogMessage = "";
        ABM6_Reports.DataLayer.LedgerDL ObjLedgerDL = new ABM6_Reports.DataLayer.LedgerDL(Program.MyCmp2, Program.oGlobal);

        public FrmSalesRegister()
        {
            InitializeComponent();
        }

        private void FrmSalesRegister_Load(object sender, EventArgs e)
        {
            try
            {
                AmiTheme2016.ApplyTheme(this);
                this.CancelButton = btnCancel;
                lblHeader.Text = Program.Reportflag;
                this.Text = Program.Reportflag;
                AddColumns();
                cmbAccount.Items.Clear();
                List<ABM6_Account.Account> lst = ObjLedgerDL.aLstAccountLedger("0");
                foreach (ABM6_Account.Account acc in lst)
                {
                    AmisysItem it = new AmisysItem(acc.Name__AM_AccName, acc.Id__AM_AccId);
                    cmbAccount.Items.Add(it);
                    // When no account matches, nothing is selected and Show asks the user to pick
                    // one.
                    if (acc.Id__AM_AccId == AccountId)
                    {
                        cmbAccount.SelectedItem = it;
                    }
                }
                if (AccountId > 0)
                {
                    FillGV();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void AddColumns()
        {
            dataGridView1.Rows.Clear();
            dataGridView1.Columns.Clear();
            dataGridView1.Columns.Add("Month", "Month");
            dataGridView1.Columns.Add("Debit", "Debit");
            dataGridView1.Columns.Add("Credit", "Credit");
            dataGridView1.Columns.Add("Balance", "Balance");
            dataGridView1.Columns["Month"].Width = 200;
        }

        public void FillGV()
        {
            dataGridView1.Rows.Clear();
            lblHeader.Text = Program.Reportflag + " : " + AcountName;
            DateTime FromDate = Program.FromDate;
            DateTime ToDate = Program.ToDate;
            string Sign = "D", AccName = "", AccAlias = "", PanNo = "";
            double Balance = Math.Round(ObjLedgerDL.GetOpeninBalance_Ledger(AccountId, FromDate, ref Sign, "", ref AccName, ref AccAlias, ref PanNo), 2);
            // Any side other than C is treated as debit, so the loop below only sees D or C.
            if (Sign != "C")
            {
                Sign = "D";
            }
            double TotalDr = Sign == "D" ? Balance : 0;
            double TotalCr = Sign == "C" ? Balance : 0;
            dataGridView1.Rows.Add("--OpeningBalance--", TotalDr, TotalCr, Balance + "  " + Sign);

            // Months run from the first of FromDate's month while that first day is on or before
            // ToDate. For example, the 15th of one month to the 10th of the month eleven later
            // gives 12 rows: the first read from the 15th, the last only to the 10th.
            for (DateTime Month = new DateTime(FromDate.Year, FromDate.Month, 1); Month <= ToDate; Month = Month.AddMonths(1))
            {
                DateTime MonthStart = Month < FromDate ? FromDate : Month;
                // The last day of the month is the first day one month on, less one day.
                DateTime MonthEnd = Month.AddMonths(1).AddDays(-1);
                if (MonthEnd > ToDate)
                {
                    MonthEnd = ToDate;
                }
                double Debit = 0, Credit = 0;
                // The data layer takes credit before debit in its ref arguments.
                ObjLedgerDL.ReadAllVoucherLdgrMounthly(AccountId, MonthStart.ToString("yyyy-MM-dd"), MonthEnd.ToString("yyyy-MM-dd"), ref Credit, ref Debit);
                TotalDr += Debit;
                TotalCr += Credit;
                // The balance grows with movement on its own side and shrinks with the other. For
                // example, 100 D with debit 20 and credit 150 gives -30, which flips to 30 C.
                Balance = Sign == "D" ? Balance + Debit - Credit : Balance + Credit - Debit;
                if (Balance < 0)
                {
                    Sign = Sign == "D" ? "C" : "D";
                    Balance = -Balance;
                }
                // The carried balance itself is rounded, so the next month starts from the
                // two-decimal figure.
                Balance = Math.Round(Balance, 2);
                dataGridView1.Rows.Add(Month.ToString("MMMM yyyy"), Math.Round(Debit, 2), Math.Round(Credit, 2), Balance + "  " + Sign);
            }
            // When ToDate falls before the first of FromDate's month, no month rows are added and
            // the closing balance equals the opening one.
            dataGridView1.Rows.Add("--Total--", Math.Round(TotalDr, 2), Math.Round(TotalCr, 2), "");
            dataGridView1.Rows.Add("--ClosingBalance--", "", "", Balance + "  " + Sign);
        }

        private void btnShow_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem it = cmbAccount.SelectedItem as AmisysItem;
                if (it == null)
                {
                    MessageBox.Show("Select Account");
                    return;
                }
                AccountId = (int)it.Value;
                AcountName = it.Text;
                FillGV();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
