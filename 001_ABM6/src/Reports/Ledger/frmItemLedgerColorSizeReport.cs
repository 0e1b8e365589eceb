/*
 * Lists a stock ledger in a grid for the item, colour, size and branch that the caller sets on the
 * public fields before showing the form. Load puts those values in the header and title, sets the
 * period control to date-wise from Program.FromDate to Program.ToDate, builds the columns once
 * with AddColumns and fills them with FillGV. The Show button reruns FillGV on whatever dates the
 * period control then holds. FillGV carries a running balance from the opening quantity, so rows
 * appear in the order LedgerDL returns them. Errors in load and Show are shown and logged, not
 * rethrown.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace ABM_6.Reports.Ledger
{
    /// <summary>
    /// The stock ledger of one item in one colour, size and godown (AccountId, AccuntName, ColorIds, ColorName, ItemSize, Branch), opened from the colour and size stock summaries: the opening quantity on the first day of the period, every stock entry of the
    /// period with the balance after it ('+' entries inward, '-' entries outward), the totals
    /// (the opening included) and the closing quantity.
    /// </summary>
    public partial class frmItemLedgerColorSizeReport : Form
    {
        /// <summary>
        /// These fields are set by the caller before the form loads. The form only reads them, to
        /// pick both the opening quantity and the entries.
        /// </summary>
        public int AccountId;
        public string AccuntName = "";
        /// <summary>
        /// When this is zero, FillGV sends an empty colour text to the entry query; the opening
        /// query always gets the number as it is.
        /// </summary>
        public int ColorIds = 0;
        public string ColorName = "";
        public string ItemSize = "";
        public string Branch = "";

        string LogMessage = "";
        ABM6_Reports.DataLayer.LedgerDL ObjLedgerDL = new ABM6_Reports.DataLayer.LedgerDL(Program.MyCmp2, Program.oGlobal);

        public frmItemLedgerColorSizeReport()
        {
            InitializeComponent();
        }

        private void frmItemLedgerColorSizeReport_Load(object sender, EventArgs e)
        {
            try
            {
                Weldano.AmiTheme2016.ApplyTheme(this);
                this.CancelButton = btnCancel;
                lblHeader.Text = AccuntName + "  " + ColorName + "  " + ItemSize + "  " + Branch;
                this.Text = "Item Ledger : " + AccuntName;
                // FillGV reads only the control's FromDate and ToDate, starting from the program's
                // dates set here.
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
            // Rows are cleared before columns. This runs only on load; Show refills the rows and
            // keeps the columns.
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
            DateTime FromDate = amPeriod.FromDate;
            DateTime ToDate = amPeriod.ToDate;
            // Opening quantity at FromDate for the same item, colour, size and branch, rounded to
            // two places. It is the starting point of the running balance.
            double Balance = Math.Round(ObjLedgerDL.GetOpeninItem_New(AccountId, FromDate, ColorIds, ItemSize, Branch), 2);
            // A positive opening counts as inward and a negative one as outward, by its absolute
            // value. An opening of -5 gives TotalIn 0 and TotalOut 5; zero adds nothing to either
            // total.
            double TotalIn = Balance >= 0 ? Balance : 0;
            double TotalOut = Balance < 0 ? -Balance : 0;
            dataGridView1.Rows.Add(FromDate.ToString("dd/MM/yyyy"), "", "", "--OpeningBalance--", "", "", TotalIn, TotalOut, Balance);

            // The colour goes as text only when an id is set; the size and branch are always sent,
            // and the zero and the other empty strings are passed unchanged.
            List<ABM6_Voucher.Defination.StockMaster> lst = ObjLedgerDL.ReadAllStockLdgrNew(AccountId, 0, FromDate.ToString("yyyy-MM-dd"), ToDate.ToString("yyyy-MM-dd"), "", "", Branch, "", ColorIds > 0 ? ColorIds.ToString() : "", ItemSize);
            foreach (ABM6_Voucher.Defination.StockMaster stk in lst)
            {
                // Only the '+' and '-' signs count. An entry with any other sign shows 0 in both
                // columns and leaves the balance unchanged.
                double Inward = stk.QtySign__S_QtySign == '+' ? stk.Qty__S_Qty : 0;
                double Outward = stk.QtySign__S_QtySign == '-' ? stk.Qty__S_Qty : 0;
                TotalIn += Inward;
                TotalOut += Outward;
                // The balance is rounded to two places at each step. An opening of 10 followed by
                // +4 and -2.5 gives balances of 14 and then 11.5.
                Balance = Math.Round(Balance + Inward - Outward, 2);
                dataGridView1.Rows.Add(stk.Date__S_Date.ToString("dd/MM/yyyy"), stk.BillNo__S_BillNo, stk.VoucherType__S_VoucherType, stk.AccName,
                    stk.Color__S_Color, stk.Size__S_Size, Inward, Outward, Balance);
            }
            // The totals include the opening, so inward minus outward equals the closing balance
            // up to rounding. In the example above, inward is 14, outward is 2.5 and the closing
            // balance is 11.5.
            dataGridView1.Rows.Add("", "", "", "--Total--", "", "", Math.Round(TotalIn, 2), Math.Round(TotalOut, 2), "");
            // The closing row is dated at the period end and carries only the last running
            // balance.
            dataGridView1.Rows.Add(ToDate.ToString("dd/MM/yyyy"), "", "", "--ClosingBalance--", "", "", "", "", Balance);
        }

        /// <summary>
        /// Refills the rows for the dates now in the period control, without rebuilding the
        /// columns.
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
