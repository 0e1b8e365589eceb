/*
 * Draws a column chart of one customer's or supplier's sales, sales returns and net sales across
 * the financial year, either month by month or quarter by quarter, and can send the chart image to
 * a report for printing. Choosing a period builds parallel arrays of start and end dates.
 * ViewChart then rebuilds the chart's areas, series and legends, reads sales and return totals for
 * those date ranges from the ledger data layer, subtracts them into net sales and binds all three
 * to month or quarter labels. FilterFlag holds back redraws until the load handler has filled
 * every combo box, so selection events raised during setup only prepare dates. Printing stores the
 * rendered PNG through the chart data object and then opens a report viewer.
 */
#region "Using"
using System;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using Weldano;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using ABM_6.Reports.Master;
using ObbeNix;
using ABM6_Voucher;
using System.Windows.Forms.DataVisualization.Charting;
using ABM6_Reports.DataLayer;
using ABM6_Reports.Defination;
#endregion
namespace ABM_6.Reports.FinalAccounts
{
    public partial class frmAgencychart : Form
    {
        #region "Varibles"
        /// <summary>
        /// Ledger data layer used by both read methods to fetch per-period voucher totals for the
        /// selected party.
        /// </summary>
        ABM6_Reports.DataLayer.LedgerDL ObjLedgerDL = new LedgerDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Sales totals, one per date range. ReadSalesData sets this to null when its read fails,
        /// and ViewChart checks for null to stop before binding.
        /// </summary>
        double[] SalesData;
        /// <summary>
        /// Sales minus returns at each position, filled by ReadNetSalesData.
        /// </summary>
        double[] NetSales;
        /// <summary>
        /// Fromdate and Todate are parallel arrays of "yyyy-MM-dd" strings, 12 entries for Monthly
        /// and 4 otherwise. They are rebuilt on every period change and passed unchanged to both
        /// data reads.
        /// </summary>
        string[] Fromdate;
        string[] Todate;
        /// <summary>
        /// Starts with four zeroed entries. Each successful ReadSalesReturnData replaces the whole
        /// array with one sized to the returned list.
        /// </summary>
        double[] SalesReturnData = new double[4];
        /// <summary>
        /// Shared by every catch block in the form: the error text is built here, then shown and
        /// written to the exception log.
        /// </summary>
        String LogMessage = "";
        /// <summary>
        /// "F" while the load handler is filling the combo boxes and "T" afterwards. Only "T" lets
        /// the period, view-type and party handlers call ViewChart.
        /// </summary>
        String FilterFlag = "F";
        /// <summary>
        /// Receives the chart image bytes when printing; btnprint_Click deletes its stored data
        /// before saving the new image.
        /// </summary>
        ABM6_Reports.Defination.chart ObjChart = new ABM6_Reports.Defination.chart(Program.MyCmp2, Program.oGlobal);
        InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
        #endregion

        public frmAgencychart()
        {
            InitializeComponent();
        }

        #region "Form Load"
        /// <summary>
        /// Fills the combo boxes in an order that lets their change events run without drawing the
        /// chart, then enables redraws and attaches the print menu.
        /// </summary>
        private void frmAccountchart_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                //For Selecting And Changing color Panels
                Weldano.AmiTheme2016.ApplyTheme(this);

                // Lets the Esc key trigger the Cancel button, which closes the form.
                CancelButton = btnCancel;

                FillChartTypeP();

                // Clearing first keeps the two entries from being added twice. The selected text
                // is passed to the data reads as the party type and also picks the account group
                // offered by the party list.
                CmbType.Items.Clear();
                CmbType.Items.Add("Customer");
                CmbType.Items.Add("Supplier");
                CmbType.Text = CmbType.Items[0].ToString();

                // This runs before FillPeriod, so the view-type change it raises finds cmbPeriod
                // empty and returns at once.
                FillViewChart();
                // Selecting Monthly raises cmbPeriod_SelectedIndexChanged, which builds the twelve
                // date ranges. FilterFlag is still "F" at that point, so no chart is drawn.
                FillPeriod();
                // Set only after both lists are filled. The first chart therefore appears on the
                // next period, view or party change.
                FilterFlag = "T";

                // The shared context menu is emptied and rebuilt with just a Print entry, so
                // entries added by other forms do not remain on it, and it is then attached to the
                // chart.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print, new EventHandler(btnprint_Click));
                chart1.ContextMenuStrip = Program.oGlobal.CMenuStrip;

                cmbPeriod.Focus();
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "Buttons Methods"
        #region "Button Cancel"
        /// <summary>
        /// Closing raises FormClosed, whose handler resets the shared selection ids.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "Read  Sales Data"
        /// <summary>
        /// Reads one voucher per date range with an empty type flag and copies each Amount__V_Amt
        /// into SalesData in list order. ViewChart pairs position i with the i-th period label, so
        /// the list order is what lines values up with months or quarters.
        /// </summary>
        public void ReadSalesData()
        {
            try
            {
                List<Voucher> _vchlst = new List<Voucher>();

                // SelId is the party picked in the list; the designer starts it at 0.
                _vchlst = ObjLedgerDL.Read_Account_ForChart(alstCustParty.SelId, CmbType.Text, Fromdate, Todate,"");

                SalesData = new double[_vchlst.Count];
                for (int i = 0; i < _vchlst.Count; i++)
                {
                    SalesData[i] = _vchlst[i].Amount__V_Amt;
                }
            }
            catch (Exception exc)
            {
                // Null here is the signal that makes ViewChart return before binding any points.
                SalesData = null;
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region "Read Sales Return Data"
        /// <summary>
        /// Same read as ReadSalesData but with the "SR" flag. On failure it does not clear the
        /// array, so the values from the previous successful read stay in place.
        /// </summary>
        public void ReadSalesReturnData()
        {
            try
            {
                List<Voucher> _vchlst = new List<Voucher>();

                _vchlst = ObjLedgerDL.Read_Account_ForChart(alstCustParty.SelId, CmbType.Text, Fromdate, Todate,"SR");

                SalesReturnData = new double[_vchlst.Count];
                for (int i = 0; i < _vchlst.Count; i++)
                {
                    SalesReturnData[i] = _vchlst[i].Amount__V_Amt;
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region "Read Net Sales Data"
        /// <summary>
        /// Subtracts returns from sales position by position, for example 500 in sales and 120 in
        /// returns give 380.
        /// </summary>
        public void ReadNetSalesData()
        {
            try
            {
                // The loop length comes from the returns array, and SalesData is indexed at the
                // same positions. Both reads are therefore expected to return lists at least as
                // long as the returns list; an index error lands in the catch block.
                NetSales = new double[SalesReturnData.Length];
                for (int i = 0; i < SalesReturnData.Length; i++)
                {
                    double salesdata = Convert.ToDouble(SalesData[i].ToString());
                    double salesreturndata = Convert.ToDouble(SalesReturnData[i].ToString());
                    NetSales[i] = salesdata-salesreturndata;
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region "Fill ChartType P"
        /// <summary>
        /// Portrait is stored with value 0 and Landscape with 1. The print handler compares only
        /// the Text to pick the report file. Items are appended without clearing, and the load
        /// handler calls this once.
        /// </summary>
        public void FillChartTypeP()
        {
            try
            {
                cmbChartTypeP.Items.Add(new Weldano.AmisysItem("Portrait", 0));
                cmbChartTypeP.Items.Add(new Weldano.AmisysItem("Landscape", 1));

                // Setting Text on a drop-down list selects the item whose text matches, so this
                // selects Portrait.
                cmbChartTypeP.Text = cmbChartTypeP.Items[0].ToString();

            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region "Fill View Chart"
        /// <summary>
        /// Offers 2D and 3D views; ViewChart enables 3D for any text other than "2D".
        /// </summary>
        public void FillViewChart()
        {
            try
            {
                cmbViewType.Items.Add(new Weldano.AmisysItem("2D", 0));
                cmbViewType.Items.Add(new Weldano.AmisysItem("3D", 1));

                // Makes 3D the default by selecting the second item.
                cmbViewType.Text = cmbViewType.Items[1].ToString();

            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region "Fill Period"
        /// <summary>
        /// The stored values 1 and 2 go unused by the handlers, which compare only the Text.
        /// </summary>
        public void FillPeriod()
        {
            try
            {
                cmbPeriod.Items.Add(new Weldano.AmisysItem("Monthly", 1));
                cmbPeriod.Items.Add(new Weldano.AmisysItem("Quoterly", 2));
                // Selecting Monthly raises the period change event, and that event is how the
                // first set of date ranges gets built.
                cmbPeriod.Text = cmbPeriod.Items[0].ToString();

            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region "chart View Type SelectedIndexChanged"
        /// <summary>
        /// Redraws with the new 2D/3D setting. The empty-period guard covers the load sequence,
        /// where the view type is filled before any period exists.
        /// </summary>
        private void cmbViewType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmbPeriod.Text == "")
                {
                    return;
                }

                if (FilterFlag == "T")
                {
                    ViewChart();
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region "ComboBox SelectedIndexChanged Method"
        /// <summary>
        /// Splits the current financial year text into two calendar years and fills Fromdate and
        /// Todate with whole-month or whole-quarter ranges starting in April, then redraws if
        /// loading has finished.
        /// </summary>
        private void cmbPeriod_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The text before the first hyphen gives the year used for April through December,
                // and the text after it the year used for January through March. Without a hyphen,
                // IndexOf returns -1 and Substring throws, which the catch block reports.
                string year = Program.CurrentYear;
                string Period1 = "";
                string Period2 = "";
                int pos = year.IndexOf("-");
                Period1 = year.Substring(0, pos);
                Period2 = year.Substring(pos + 1);

                // Any text other than "Monthly" takes the quarterly branch.
                if (cmbPeriod.Text == "Monthly")
                {
                    Fromdate = new string[12];
                    Todate = new string[12];
                    
                    #region Set From Date And To Date Formate
                    Fromdate[0] = Period1 + "-04-01";
                    // Each end date is the start plus one month minus one day. April 1 becomes May
                    // 1 and then April 30; February 1 becomes March 1 and then the 28th or 29th,
                    // depending on whether that year is a leap year.
                    DateTime newd = Convert.ToDateTime(Period1 + "-04-01");
                    newd = newd.AddMonths(1);
                    newd = newd.AddDays(-1);
                    Todate[0] = newd.ToString("yyyy-MM-dd");

                    Fromdate[1] = Period1 + "-05-01";
                    newd= Convert.ToDateTime(Period1 + "-05-01");
                    newd = newd.AddMonths(1);
                    newd = newd.AddDays(-1);
                    Todate[1] = newd.ToString("yyyy-MM-dd");

                    Fromdate[2] = Period1 + "-06-01";
                    newd = Convert.ToDateTime(Period1 + "-06-01");
                    newd = newd.AddMonths(1);
                    newd = newd.AddDays(-1);
                    Todate[2] = newd.ToString("yyyy-MM-dd");

                    Fromdate[3] = Period1 + "-07-01";
                    newd = Convert.ToDateTime(Period1 + "-07-01");
                    newd = newd.AddMonths(1);
                    newd = newd.AddDays(-1);
                    Todate[3] = newd.ToString("yyyy-MM-dd");

                    Fromdate[4] = Period1 + "-08-01";
                    newd = Convert.ToDateTime(Period1 + "-08-01");
                    newd = newd.AddMonths(1);
                    newd = newd.AddDays(-1);
                    Todate[4] = newd.ToString("yyyy-MM-dd");

                    Fromdate[5] = Period1 + "-09-01";
                    newd = Convert.ToDateTime(Period1 + "-09-01");
                    newd = newd.AddMonths(1);
                    newd = newd.AddDays(-1);
                    Todate[5] = newd.ToString("yyyy-MM-dd");


                    Fromdate[6] = Period1 + "-10-01";
                    newd = Convert.ToDateTime(Period1 + "-10-01");
                    newd = newd.AddMonths(1);
                    newd = newd.AddDays(-1);
                    Todate[6] = newd.ToString("yyyy-MM-dd");

                    Fromdate[7] = Period1 + "-11-01";
                    newd = Convert.ToDateTime(Period1 + "-11-01");
                    newd = newd.AddMonths(1);
                    newd = newd.AddDays(-1);
                    Todate[7] = newd.ToString("yyyy-MM-dd");

                    Fromdate[8] = Period1 + "-12-01";
                    newd = Convert.ToDateTime(Period1 + "-12-01");
                    newd = newd.AddMonths(1);
                    newd = newd.AddDays(-1);
                    Todate[8] = newd.ToString("yyyy-MM-dd");

                    // From January onward the second year is used, so the twelve ranges run April
                    // to March without a gap.
                    Fromdate[9] = Period2 + "-01-01";
                    newd = Convert.ToDateTime(Period2 + "-01-01");
                    newd = newd.AddMonths(1);
                    newd = newd.AddDays(-1);
                    Todate[9] = newd.ToString("yyyy-MM-dd");

                    Fromdate[10] = Period2 + "-02-01";
                    newd = Convert.ToDateTime(Period2 + "-02-01");
                    newd = newd.AddMonths(1);
                    newd = newd.AddDays(-1);
                    Todate[10] = newd.ToString("yyyy-MM-dd");

                    Fromdate[11] = Period2 + "-03-01";
                    newd = Convert.ToDateTime(Period2 + "-03-01");
                    newd = newd.AddMonths(1);
                    newd = newd.AddDays(-1);
                    Todate[11] = newd.ToString("yyyy-MM-dd");

                    #endregion

                }
                else
                {
                    // Four ranges, each ending at its start plus three months minus a day: April 1
                    // to June 30, July 1 to September 30, October 1 to December 31 and January 1
                    // to March 31.
                    Fromdate = new string[4];
                    Todate = new string[4];
                    #region Set From Date And To Date Formate

                    Fromdate[0] = Period1 + "-04-01";
                    DateTime newd = Convert.ToDateTime(Period1 + "-04-01");
                    newd = newd.AddMonths(3);
                    newd = newd.AddDays(-1);
                    Todate[0] = newd.ToString("yyyy-MM-dd");

                    Fromdate[1] = Period1 + "-07-01";
                    newd = Convert.ToDateTime(Period1 + "-07-01");
                    newd = newd.AddMonths(3);
                    newd = newd.AddDays(-1);
                    Todate[1] = newd.ToString("yyyy-MM-dd");

                    Fromdate[2] = Period1 + "-10-01";
                    newd = Convert.ToDateTime(Period1 + "-10-01");
                    newd = newd.AddMonths(3);
                    newd = newd.AddDays(-1);
                    Todate[2] = newd.ToString("yyyy-MM-dd");

                    Fromdate[3] = Period2 + "-01-01";
                    newd = Convert.ToDateTime(Period2 + "-01-01");
                    newd = newd.AddMonths(3);
                    newd = newd.AddDays(-1);
                    Todate[3] = newd.ToString("yyyy-MM-dd");

                    #endregion
                }
                // Only redraws after the load handler has set FilterFlag to "T".
                if (FilterFlag == "T")
                {
                    ViewChart();
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        #endregion

        private void cmbSubGroupName_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        #region"ViewChartData"
        /// <summary>
        /// Rebuilds the whole chart on each call: it clears and recreates the area, three series
        /// and three legends, styles them, reads fresh data for the current date ranges and binds
        /// it to period labels. If the sales read fails it stops before binding, leaving empty
        /// series.
        /// </summary>
        public void ViewChart()
        {
            try
            {
                // Clearing removes the designer's ChartArea1, Legend1 and Series1, so indexes 0 to
                // 2 below refer only to the objects created here. The area is named "Area", and
                // the 3D switch later looks it up by that name.
                chart1.ChartAreas.Clear();
                chart1.Legends.Clear();
                chart1.Series.Clear();
                chart1.ChartAreas.Add("Area");

                chart1.ChartAreas[0].AxisX.Title = "MONTH";
                chart1.ChartAreas[0].AxisX.TitleFont = new Font("Verdana", 10, FontStyle.Bold);
                chart1.ChartAreas[0].AxisX.LabelStyle.Font = new Font("Verdana", 10, FontStyle.Regular);

                chart1.ChartAreas[0].AxisX.LabelStyle.ForeColor = Color.LightGreen;
                
                chart1.ChartAreas[0].AxisY.Title = "PROGRESS";
                chart1.ChartAreas[0].AxisY.TitleFont = new Font("Verdana", 10, FontStyle.Bold);
                chart1.ChartAreas[0].AxisY.LabelStyle.Font = new Font("Verdana", 10, FontStyle.Regular);

                // This is overridden a few lines down by the colour read from the INI file.
                chart1.BackColor = Color.LightGreen;

                chart1.Series.Add("Sales");
                chart1.Series.Add("Sales Return");
                chart1.Series.Add("net Sales");

                chart1.Legends.Add("Sales");
                chart1.Legends.Add("Sales Return");
                chart1.Legends.Add("Net Sales");

                chart1.Legends[0].BorderWidth = 1;
                chart1.Legends[1].BorderWidth = 1;
                chart1.Legends[2].BorderWidth = 1;
                chart1.Legends[0].Font = new Font("Microsoft Sans Serif", 8f, FontStyle.Bold);
                chart1.Legends[1].Font = new Font("Microsoft Sans Serif", 8f, FontStyle.Bold);
                chart1.Legends[2].Font = new Font("Microsoft Sans Serif", 8f, FontStyle.Bold);

                string Colorpathini = Program.ColorsINI;
                // Reads the "BackColor" key of the "Form" section and parses it as an integer ARGB
                // value. A missing or non-numeric value throws here, leaving the chart with
                // styling but no data.
                chart1.BackColor = Color.FromArgb(Int32.Parse(ClassLibrary1.INIAccess.INIRead(Colorpathini, "Form", "BackColor")));

                // With automatic positioning off, these values are percentages of the chart. The
                // area fills the full height and the left 85% of the width, leaving a strip on the
                // right.
                chart1.ChartAreas[0].Position.Auto = false;
                chart1.ChartAreas[0].Position.Height = 100.0F;
                chart1.ChartAreas[0].Position.Width = 85.0F;
                chart1.ChartAreas[0].Position.X = 0.0F;
                chart1.ChartAreas[0].Position.Y = 0.0F;

                if(cmbViewType.Text=="2D")
                {
                    chart1.ChartAreas["Area"].Area3DStyle.Enable3D = false;
                }
                else
                {
                    chart1.ChartAreas["Area"].Area3DStyle.Enable3D = true;
                }

                // All three series use the same column type, so they sit side by side at each
                // period.
                chart1.Series[0].ChartType = SeriesChartType.RangeColumn;
                chart1.Series[1].ChartType = SeriesChartType.RangeColumn;
                chart1.Series[2].ChartType = SeriesChartType.RangeColumn;
                chart1.Series[0]["LabelStyle"] = "Outside";
                chart1.Series[1]["LabelStyle"] = "Outside";
                chart1.Series[2]["LabelStyle"] = "Outside";

                // The series are renamed after creation; the code below addresses them only by
                // index, so the names matter only where the chart displays them.
                chart1.Series[0].Name = "Sales";
                chart1.Series[1].Name = "Sales Return";
                chart1.Series[2].Name = "NetSales";

                // Set series colors
                chart1.Series[0].Color = System.Drawing.Color.FromArgb(74, 202, 114);
                chart1.Series[1].Color = System.Drawing.Color.FromArgb(243, 92, 25);

                chart1.Series[2].Color = System.Drawing.Color.FromArgb(145, 223, 169);

                chart1.ChartAreas[0].AxisX.IntervalOffset = chart1.ChartAreas[0].AxisX.Maximum;


                // The labels follow the same order as Fromdate, April first, so label i pairs with
                // the value read for date range i. The count is 12 or 4 to match the branch taken
                // in the period handler.
                string[] ArrayCatgory = new string[4];

                if (cmbPeriod.Text == "Monthly")
                {
                    ArrayCatgory = new string[12];
                    ArrayCatgory[0] = "Apr";
                    ArrayCatgory[1] = "may";
                    ArrayCatgory[2] = "june";
                    ArrayCatgory[3] = "july";
                    ArrayCatgory[4] = "Aug";
                    ArrayCatgory[5] = "Sep";
                    ArrayCatgory[6] = "Oct";
                    ArrayCatgory[7] = "Nov";
                    ArrayCatgory[8] = "Dec";
                    ArrayCatgory[9] = "jan";
                    ArrayCatgory[10] = "feb";
                    ArrayCatgory[11] = "mar";
                }
                else
                {
                    ArrayCatgory = new string[4];
                    ArrayCatgory[0] = "apr-june";
                    ArrayCatgory[1] = "july-Sep";
                    ArrayCatgory[2] = "Oct-dec";
                    ArrayCatgory[3] = "jan-mar";
                }
                //get Sales Data 
                ReadSalesData();
                // Only a failed sales read stops the redraw. A failed return read keeps the
                // earlier returns array, and net sales are still computed from it.
                if (SalesData == null)
                {
                    return;
                }
                ReadSalesReturnData();

                // Must run after both reads because it subtracts one array from the other.
                ReadNetSalesData();

                // The labels become the X values and each data array supplies the Y values,
                // matched by position.
                chart1.Series[0].Points.DataBindXY(ArrayCatgory, new IEnumerable[] { SalesData });
                chart1.Series[1].Points.DataBindXY(ArrayCatgory, new IEnumerable[] { SalesReturnData });
                chart1.Series[2].Points.DataBindXY(ArrayCatgory, new IEnumerable[] { NetSales });

                chart1.Series[0].LabelForeColor = Color.Black;
                chart1.Series[1].LabelForeColor = Color.Black;
                chart1.Series[2].LabelForeColor = Color.Black;

                chart1.Series[0].Font = new Font("Microsoft Sans Serif", 9, FontStyle.Bold);
                chart1.Series[1].Font = new Font("Microsoft Sans Serif", 9, FontStyle.Bold);
                chart1.Series[2].Font = new Font("Microsoft Sans Serif", 9, FontStyle.Bold);

                // Turns the value labels vertical so they fit above narrow columns.
                chart1.Series[0].LabelAngle = -90;
                chart1.Series[1].LabelAngle = -90;
                chart1.Series[2].LabelAngle = -90;

                // Only the Sales series gets a tooltip.
                chart1.Series[0].ToolTip = "Sales";
                chart1.Series[0].MarkerSize = 20;
                chart1.Series[1].MarkerSize = 20;
                chart1.Series[2].MarkerSize = 20;
                chart1.Series[0].IsValueShownAsLabel = true;
                chart1.Series[1].IsValueShownAsLabel = true;
                chart1.Series[2].IsValueShownAsLabel = true;

                chart1.Series[0].BorderColor = Color.Black;
                chart1.Series[1].BorderColor = Color.Black;
                chart1.Series[2].BorderColor = Color.Black;

                chart1.Series[0].BorderDashStyle = ChartDashStyle.Solid;
                chart1.Series[1].BorderDashStyle = ChartDashStyle.Solid;
                chart1.Series[2].BorderDashStyle = ChartDashStyle.Solid;

                chart1.Series[0].BorderWidth = 1;
                chart1.Series[1].BorderWidth = 1;
                chart1.Series[2].BorderWidth = 1;

            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        private void btnRecords_Click(object sender, EventArgs e)
        {
            try
            {
                Filter_ByDate_wise();

                SetWidth();
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void SetWidth()
        {
        }
        public void Filter_ByDate_wise()
        {
            try
            {
                if (cmbPeriod.Text == "DATEWISE")
                {
                }
                else if (cmbPeriod.Text == "Monthly")
                {
                }
                else if (cmbPeriod.Text == "Weekly")
                {
                }
                else if (cmbPeriod.Text == "Quoterly")
                {
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void rdoSales_Click(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void rdoPurchase_Click(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Renders the current chart to a PNG, stores its bytes through the chart data object and
        /// opens the chart report in the chosen orientation.
        /// </summary>
        private void btnprint_Click(object sender, EventArgs e)
        {
            try
            {

                // Clears the previously stored image so the report shows only the chart being
                // printed now.
                ObjChart.Delete();
                // The same file in the application folder is overwritten on every print.
                string strPath = AppDomain.CurrentDomain.BaseDirectory + "mychart.png";
                chart1.SaveImage(strPath, System.Windows.Forms.DataVisualization.Charting.ChartImageFormat.Png);
                byte[] Buffer = null;

                FileStream fsFile = new FileStream(strPath, FileMode.Open, FileAccess.Read);
                BinaryReader reader = new BinaryReader(fsFile);
                // Reads the whole file in one call; the length is cast to int for ReadBytes.
                Buffer = reader.ReadBytes((int)fsFile.Length);
                reader.Close();
                fsFile.Close();
                ObjChart.Save(Buffer);

                string RptName = "chart.rpt";
                // Portrait uses "chart.rpt"; any other selection uses "chartL.rpt".
                if (cmbChartTypeP.Text == "Portrait")
                {
                    RptName = "chart.rpt";
                }
                else
                {
                    RptName = "chartL.rpt";
                }


                // The viewer gets the report name, the report folder from the global settings and
                // a parameter count of three. Only the first parameter is set here, to "1".
                rptViewerCustomer view = new rptViewerCustomer();
                view.ReportName = RptName.ToString();
                view.ReportPath = Program.oGlobal.RptPath;
                view.ParameterFieldCount = 3;
                view.item[0] = "1";
                view.Show();

            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the global selected customer, item, supplier and agent ids to 0, so another form
        /// opened afterwards does not pick up a selection left from this one.
        /// </summary>
        private void frmAccountchart_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0 ;
        }

        private void cmbChartType_SelectedIndexChanged_1(object sender, EventArgs e)
        {

        }
        #endregion
        #region "List Method"
        #region "Customer/Supplier List"

        /// <summary>
        /// Runs before the party list pops up. It places the list 300 pixels right of and 100
        /// pixels below the chart group box's position, sizes it 500 by 350, and picks the customer
        /// or supplier account group from CmbType. Changing CmbType alone does not redraw; the new
        /// type takes effect on the next redraw.
        /// </summary>
        void alstCustParty_ShowList()
        {
            alstCustParty.X_Axis = gbWork1.Location.X + 300;
            alstCustParty.Y_Axis = gbWork1.Location.Y + 100;
            alstCustParty.W_Width = 500;
            alstCustParty.H_Height = 350;
            alstCustParty.MainPartyFlag = "Y";
            alstCustParty.MainPartyId = 0;
            alstCustParty.objCmp = Program.MyCmp2;
            if (CmbType.Text == "Customer")
            {
                alstCustParty.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            else
            {
                alstCustParty.GrpNo = Program.oGlobal.GrpSupplier.ToString();
            }
        }

        /// <summary>
        /// After a party is picked, redraws the chart for its SelId, under the same empty-period
        /// and FilterFlag guards as the combo box handlers.
        /// </summary>
        void alstCustParty_SelIndexChanged()
        {
            if (cmbPeriod.Text == "")
            {
                return;
            }
            if (FilterFlag == "T")
            {
                ViewChart();
            }
        }
        #endregion
        #endregion
    }
}
