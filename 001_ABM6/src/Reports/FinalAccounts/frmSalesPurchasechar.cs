/*
 * Draws a chart of sales against purchases for the current financial year. On load the form fills
 * the period list with Monthly and Quarterly, selects Monthly and calls ViewChart. The Show button
 * calls ViewChart again with whatever period and chart type are selected. ViewChart gets its
 * category labels from Read_ChartData, which first has FillPeriod set the shared Fromdate and
 * Todate arrays and then passes those arrays to LedgerDL for both totals. Errors during load or
 * drawing are shown in a message box and written to the exception log, not rethrown.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using ABM6_Reports.DataLayer;

namespace ABM_6.Reports.FinalAccounts
{
    /// <summary>
    /// Sales and purchase chart of the current financial year, month by month or quarter by
    /// quarter: the credits to the sales group's accounts against the debits to the purchase
    /// group's accounts, each period summed by LedgerDL.ReadSales_ForChart. The main window opens
    /// it from the chart menu for every company type but "Agency" (which gets frmAgencychart).
    /// </summary>
    public partial class frmSalesPurchasechar : Form
    {
        /// <summary>
        /// Built once per form from the program's company and global objects; both chart queries go
        /// through it.
        /// </summary>
        LedgerDL ObjLedgerDL = new LedgerDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Filled by Read_ChartData from the query results and bound to the chart by position
        /// against the labels FillPeriod returns.
        /// </summary>
        public double[] SalesData;
        public double[] PurchaseData;
        /// <summary>
        /// Rebuilt by FillPeriod on every draw, so the dates always match the period selected at
        /// that moment.
        /// </summary>
        public string[] Fromdate;
        public string[] Todate;
        String LogMessage = "";

        public frmSalesPurchasechar()
        {
            InitializeComponent();
        }

        private void frmSalesPurchasechar_Load(object sender, EventArgs e)
        {
            try
            {
                Weldano.AmiTheme2016.ApplyTheme(this);
                // Escape now clicks btnCancel, which closes the form.
                CancelButton = btnCancel;
                cmbPeriod.Items.Clear();
                cmbPeriod.Items.Add("Monthly");
                cmbPeriod.Items.Add("Quarterly");
                // Setting Text on a DropDownList selects the matching item, so the first
                // FillPeriod sees Monthly.
                cmbPeriod.Text = cmbPeriod.Items[0].ToString();
                ViewChart();
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets Fromdate / Todate ("yyyy-MM-dd") to the months or quarters of the financial year
        /// Program.CurrentYear ("2024-2025": April 2024 to March 2025) and returns their labels.
        /// </summary>
        public string[] FillPeriod()
        {
            string year = Program.CurrentYear;
            // The text before the first '-' is parsed as the starting year. If there is no '-' or
            // no leading number, an exception is thrown and ViewChart's catch shows and logs it.
            int pos = year.IndexOf("-");
            int Year1 = int.Parse(year.Substring(0, pos));
            // Any text other than Quarterly gives one-month periods, so Count is 12 or 4.
            int Months = (cmbPeriod.Text == "Quarterly") ? 3 : 1;
            int Count = 12 / Months;
            Fromdate = new string[Count];
            Todate = new string[Count];
            string[] Category = new string[Count];
            DateTime Start = new DateTime(Year1, 4, 1);
            for (int i = 0; i < Count; i++)
            {
                DateTime From = Start.AddMonths(i * Months);
                // This is the last day of the period. For the second quarter of 2024, From is 1
                // Jul 2024 and To is 1 Oct 2024 minus one day, which is 30 Sep 2024.
                DateTime To = From.AddMonths(Months).AddDays(-1);
                Fromdate[i] = From.ToString("yyyy-MM-dd");
                Todate[i] = To.ToString("yyyy-MM-dd");
                // Monthly labels are the month abbreviation and year in the current culture, such
                // as Apr 2024. Quarters are labelled Q1 to Q4, counted from April.
                Category[i] = (Months == 1) ? From.ToString("MMM yyyy") : "Q" + (i + 1);
            }
            return Category;
        }

        /// <summary>Reads the sales and purchase totals of each period into SalesData / PurchaseData.</summary>
        public string[] Read_ChartData()
        {
            string[] Category = FillPeriod();
            // The two queries differ only in the account group and the side passed: 'C' for sales
            // and 'D' for purchases. Both use the date arrays FillPeriod has just set.
            var Sales = ObjLedgerDL.ReadSales_ForChart(Program.oGlobal.GrpSales, "C", Fromdate, Todate);
            var Purchase = ObjLedgerDL.ReadSales_ForChart(Program.oGlobal.GrpPurchase, "D", Fromdate, Todate);
            // The value arrays are sized by what each query returns, not by the number of periods.
            SalesData = new double[Sales.Count];
            for (int i = 0; i < Sales.Count; i++)
            {
                SalesData[i] = Sales[i].Amount__V_Amt;
            }
            PurchaseData = new double[Purchase.Count];
            for (int i = 0; i < Purchase.Count; i++)
            {
                PurchaseData[i] = Purchase[i].Amount__V_Amt;
            }
            return Category;
        }

        public void ViewChart()
        {
            try
            {
                string[] Category = Read_ChartData();

                // The chart area and legend are added only on the first draw; later draws reuse
                // them and replace only the series.
                if (chart1.ChartAreas.Count == 0)
                {
                    chart1.ChartAreas.Add(new ChartArea("ChartArea1"));
                    chart1.Legends.Add(new Legend("Legend1"));
                }
                // Clearing and re-adding leaves exactly two series, so index 0 is Sales and index
                // 1 is Purchase below.
                chart1.Series.Clear();
                chart1.Series.Add("Sales");
                chart1.Series.Add("Purchase");
                // Any chart type text other than Line draws columns.
                SeriesChartType Type = (cmbChartType.Text == "Line") ? SeriesChartType.Line : SeriesChartType.Column;
                for (int i = 0; i < 2; i++)
                {
                    chart1.Series[i].ChartType = Type;
                    chart1.Series[i].IsValueShownAsLabel = true;
                }
                // DataBindXY pairs each label with the value at the same position.
                chart1.Series[0].Points.DataBindXY(Category, new IEnumerable[] { SalesData });
                chart1.Series[1].Points.DataBindXY(Category, new IEnumerable[] { PurchaseData });
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Redraws with the current selections; ViewChart catches and logs its own errors.
        /// </summary>
        private void btnShow_Click(object sender, EventArgs e)
        {
            ViewChart();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
