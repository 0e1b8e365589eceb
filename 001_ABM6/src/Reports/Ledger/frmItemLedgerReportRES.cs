/*
 * Shows a stock ledger grid for one item over the period handed in through the public fields. Load
 * copies Period and Month to the period control when Period is given, and otherwise uses date-wise
 * mode. It takes the passed dates, or the program's dates when a field is left at
 * DateTime.MinValue. AddColumns builds the columns once, and FillGV fills them with the opening
 * quantity from LedgerDL, each entry from ReadAllStockLdgrNew_RES with a running balance, a totals
 * row and a closing row. The Show button reruns FillGV; errors in load and Show are shown and
 * logged.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace ABM_6.Reports.Ledger
{
    /// <summary>
    /// The stock ledger of one item (AccountId, AccuntName) over every colour, opened from the RES stock summary on the period it shows (Period, Month, FromDate, ToDate): the opening quantity on the first day of the period, every stock entry of the
    /// period with the balance after it ('+' entries inward, '-' entries outward), the totals
    /// (the opening included) and the closing quantity.
    /// </summary>
    public partial class frmItemLedgerReportRES : Form
    {
        public int AccountId;
        public string AccuntName = "";
        /// <summary>
        /// An empty Period and Month mean no period was handed over, and Load falls back to
        /// date-wise mode.
        /// </summary>
        public string Month = "";
        public string Period = "";
        /// <summary>
        /// DateTime.MinValue marks "not set". FillGV overwrites both dates with the control's
        /// dates, so after the first fill they hold the period shown, not the caller's values.
        /// </summary>
        public DateTime FromDate = DateTime.MinValue;
        public DateTime ToDate = DateTime.MinValue;

        string LogMessage = "";
        ABM6_Reports.DataLayer.LedgerDL ObjLedgerDL = new ABM6_Reports.DataLayer.LedgerDL(Program.MyCmp2, Program.oGlobal);

        public frmItemLedgerReportRES()
        {
            InitializeComponent();
        }

        private void frmItemLedgerReportRES_Load(object sender, EventArgs e)
        {
            try
            {
                Weldano.AmiTheme2016.ApplyTheme(this);
                this.CancelButton = btnCancel;
                lblHeader.Text = AccuntName;
                this.Text = "Item Ledger : " + AccuntName;
                // The ledger opens on the period the summary showed.
                if (Period != "")
                {
                    // Month is applied only together with a non-empty Period.
                    amPeriod.Period = Period;
                    amPeriod.Month = Month;
                }
                else
                {
                    amPeriod.Period = "DATEWISE";
                }
                // Each date falls back on its own, so a caller can pass only one of them.
                amPeriod.FromDate = FromDate == DateTime.MinValue ? Program.FromDate : FromDate;
                amPeriod.ToDate = ToDate == DateTime.MinValue ? Program.ToDate : ToDate;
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
            // Rows are cleared before columns; this runs only on load, so Show keeps the columns.
            dataGridView1.Rows.Clear();
            dataGridView1.Columns.Clear();
            dataGridView1.Columns.Add("Date", "Date");
            dataGridView1.Columns.Add("BillNo", "Bill No");
            dataGridView1.Columns.Add("Type", "Type");
            dataGridView1.Columns.Add("Particulars", "Particulars");
            dataGridView1.Columns.Add("Color", "Color");
            dataGridView1.Columns.Add("Size", "Size");
            dataGridView1.Columns.Add("Inward", "Inward");
            dataGridView1.Columns.Add("Outward", "Outward");
            dataGridView1.Columns.Add("Balance", "Balance");
            dataGridView1.Columns["Particulars"].Width = 220;
        }

        public void FillGV()
        {
            dataGridView1.Rows.Clear();
            // Written back to the public fields, so the fields follow the period control after
            // each Show.
            FromDate = amPeriod.FromDate;
            ToDate = amPeriod.ToDate;
            // Opening quantity at FromDate, queried with colour 0 and empty size and branch, and
            // rounded to two places to start the running balance.
            double Balance = Math.Round(ObjLedgerDL.GetOpeninItem_New(AccountId, FromDate, 0, "", ""), 2);
            // The opening is split by sign. An opening of 3 gives 3 inward and 0 outward; -3 gives
            // 0 inward and 3 outward.
            double TotalIn = Balance >= 0 ? Balance : 0;
            double TotalOut = Balance < 0 ? -Balance : 0;
            dataGridView1.Rows.Add(FromDate.ToString("dd/MM/yyyy"), "", "", "--OpeningBalance--", "", "", TotalIn, TotalOut, Balance);

            // Dates are sent as yyyy-MM-dd text. Entries are used in the order returned, because
            // the balance runs from row to row.
            List<ABM6_Voucher.Defination.StockMaster> lst = ObjLedgerDL.ReadAllStockLdgrNew_RES(AccountId, FromDate.ToString("yyyy-MM-dd"), ToDate.ToString("yyyy-MM-dd"), "");
            foreach (ABM6_Voucher.Defination.StockMaster stk in lst)
            {
                // An entry whose sign is neither '+' nor '-' adds nothing to either column.
                double Inward = stk.QtySign__S_QtySign == '+' ? stk.Qty__S_Qty : 0;
                double Outward = stk.QtySign__S_QtySign == '-' ? stk.Qty__S_Qty : 0;
                TotalIn += Inward;
                TotalOut += Outward;
                // With an opening of 0 followed by +12 and -5, the balances are 12 and then 7.
                Balance = Math.Round(Balance + Inward - Outward, 2);
                dataGridView1.Rows.Add(stk.Date__S_Date.ToString("dd/MM/yyyy"), stk.BillNo__S_BillNo, stk.VoucherType__S_VoucherType, stk.AccName,
                    stk.Color__S_Color, stk.Size__S_Size, Inward, Outward, Balance);
            }
            // The totals include the opening, so inward minus outward matches the closing balance
            // up to rounding; in the example above, 12 - 5 = 7.
            dataGridView1.Rows.Add("", "", "", "--Total--", "", "", Math.Round(TotalIn, 2), Math.Round(TotalOut, 2), "");
            // The closing row is dated at the period end and shows only the last running balance.
            dataGridView1.Rows.Add(ToDate.ToString("dd/MM/yyyy"), "", "", "--ClosingBalance--", "", "", "", "", Balance);
        }

        /// <summary>
        /// Reads the control's current dates each time it is clicked; FillGV's errors are caught
        /// here.
        /// </summary>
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

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
