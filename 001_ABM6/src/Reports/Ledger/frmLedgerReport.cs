using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace ABM_6.Reports.Ledger
{
    /// <summary>
    /// The ledger of one account (AccountId, AccuntName), opened from the trial balance, the
    /// profit and loss account and the balance sheet: the opening balance on the first day of the
    /// period, every voucher of the account in the period with the running balance, the totals and
    /// the closing balance; from the menu the account is picked on the screen. Print writes the
    /// ledger into the report table for this machine and opens it in the report viewer.
    /// </summary>
    public partial class frmLedgerReport : Form
    {
        public int AccountId;
        public string AccuntName = "";

        string LogMessage = "";
        ABM6_Reports.DataLayer.LedgerDL ObjLedgerDL = new ABM6_Reports.DataLayer.LedgerDL(Program.MyCmp2, Program.oGlobal);

        public frmLedgerReport()
        {
            InitializeComponent();
        }

        private void frmLedgerReport_Load(object sender, EventArgs e)
        {
            try
            {
                Weldano.AmiTheme2016.ApplyTheme(this);
                this.CancelButton = btnCancel;
                lblHeader.Text = AccuntName;
                this.Text = "Ledger : " + AccuntName;
                AlstAccName.SelText = AccuntName;
                AlstAccName.SelId = AccountId;
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Ledger  Without BalAmt");
                cmbPrintList.Items.Add("Ledger  With BalAmt");
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();
                amPeriod.Period = "DATEWISE";
                amPeriod.FromDate = Program.FromDate;
                amPeriod.ToDate = Program.ToDate;
                AddColumns();
                FillGV();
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
            dataGridView1.Columns.Add("Date", "Date");
            dataGridView1.Columns.Add("VchNo", "Vch No");
            dataGridView1.Columns.Add("Type", "Type");
            dataGridView1.Columns.Add("Remarks", "Remarks");
            dataGridView1.Columns.Add("Debit", "Debit");
            dataGridView1.Columns.Add("Credit", "Credit");
            dataGridView1.Columns.Add("Balance", "Balance");
            dataGridView1.Columns["Remarks"].Width = 250;
        }

        /// <summary>
        /// One row for the opening balance, one per voucher with the balance after it, then the
        /// total of both sides (the opening included) and the closing balance. The balance is kept
        /// as an amount with its side, D or C.
        /// </summary>
        public void FillGV()
        {
            dataGridView1.Rows.Clear();
            DateTime FromDate = amPeriod.FromDate;
            DateTime ToDate = amPeriod.ToDate;
            string Sign = "D", AccName = "", AccAlias = "", PanNo = "";
            double Balance = Math.Round(ObjLedgerDL.GetOpeninBalance_Ledger(AccountId, FromDate, ref Sign, "", ref AccName, ref AccAlias, ref PanNo), 2);
            if (Sign != "C")
            {
                Sign = "D";
            }
            double TotalDr = Sign == "D" ? Balance : 0;
            double TotalCr = Sign == "C" ? Balance : 0;
            dataGridView1.Rows.Add(FromDate.ToString("dd/MM/yyyy"), "", "", "--OpeningBalance--", TotalDr, TotalCr, Balance + "  " + Sign);

            List<ABM6_Voucher.Voucher> lst = ObjLedgerDL.ReadAllVoucherLdgrNew(AccountId, FromDate.ToString("yyyy-MM-dd"), ToDate.ToString("yyyy-MM-dd"), "D", "", "");
            foreach (ABM6_Voucher.Voucher vch in lst)
            {
                double Debit = vch.AmountSign__V_Sign == "D" ? vch.Amount__V_Amt : 0;
                double Credit = vch.AmountSign__V_Sign == "C" ? vch.Amount__V_Amt : 0;
                TotalDr += Debit;
                TotalCr += Credit;
                Balance = Sign == "D" ? Balance + Debit - Credit : Balance + Credit - Debit;
                if (Balance < 0)
                {
                    Sign = Sign == "D" ? "C" : "D";
                    Balance = -Balance;
                }
                Balance = Math.Round(Balance, 2);
                dataGridView1.Rows.Add(vch.VoucherDate__V_Date.ToString("dd/MM/yyyy"), vch.VoucherNo__V_VoucherNo, vch.VoucherType__V_Type,
                    vch.Remarks__V_Remarks, Math.Round(Debit, 2), Math.Round(Credit, 2), Balance + "  " + Sign);
            }
            dataGridView1.Rows.Add("", "", "", "--Total--", Math.Round(TotalDr, 2), Math.Round(TotalCr, 2), "");
            dataGridView1.Rows.Add(ToDate.ToString("dd/MM/yyyy"), "", "", "--ClosingBalance--", "", "", Balance + "  " + Sign);
        }

        /// <summary>
        /// The account picker lists the accounts of every group; opened from the menu no account
        /// is handed, and the one picked there is the ledger shown.
        /// </summary>
        private void AlstAccName_ShowList()
        {
            AlstAccName.strSectionName = "UserAccountList12";
            AlstAccName.objCmp = Program.MyCmp2;
            AlstAccName.ShownAll = "T";
        }

        private void AlstAccName_SelIndexChanged()
        {
            try
            {
                if (AlstAccName.SelId == AccountId)
                    return;
                AccountId = AlstAccName.SelId;
                AccuntName = AlstAccName.SelText;
                lblHeader.Text = AccuntName;
                this.Text = "Ledger : " + AccuntName;
                FillGV();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnShow_Click(object sender, EventArgs e)
        {
            try
            {
                FillGV();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The ledger rows go into this machine's report table, which the report reads by the
        /// machine id handed to it as its first parameter.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                ObjLedgerDL.Delete_rpt_ledgerList(Program.oGlobal.MacId);
                ObjLedgerDL.Insert_InTo_RptLedger_FromGroupSummory(AccountId + ",", amPeriod.FromDate, amPeriod.ToDate, false, "F");

                ABM_6.Reports.Master.rptViewerCustomer rptviewer = new ABM_6.Reports.Master.rptViewerCustomer();
                rptviewer.ReportName = cmbPrintList.Text == "Ledger  With BalAmt" ? "rptGLedgerBal.rpt" : "rptGLedger.rpt";
                rptviewer.ReportPath = Program.oGlobal.RptPath;
                rptviewer.ParameterFieldCount = 3;
                rptviewer.item[0] = Program.oGlobal.MacId.ToString();
                rptviewer.MdiParent = this.MdiParent;
                rptviewer.Show();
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
