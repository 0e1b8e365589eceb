using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace AmisysPeriodL
{
    /// <summary>
    /// The period picker of the report and list screens. Period is "DATEWISE" (a from and a to
    /// date) or "MONTHWISE" (one month of the open financial year, or all of it). Month is the
    /// calendar month number as text, "0" for all months ("-------All-------" also selects all);
    /// MonthName is the month shown and MonthId its number. FromDate and ToDate give the dates of
    /// the period picked: in a month, its first and last day in the financial year. PeriodChanged
    /// is raised when the period, the month or a date changes.
    /// </summary>
    public class AmisysPeriodL : UserControl
    {
        public delegate void PeriodChangedHandler();
        public event PeriodChangedHandler PeriodChanged;

        private const string AllMonths = "-------All-------";
        // The months of a financial year, April to March.
        private static readonly int[] YearMonths = { 4, 5, 6, 7, 8, 9, 10, 11, 12, 1, 2, 3 };

        private ComboBox cmbPeriod;
        private ComboBox cmbMonth;
        private DateTimePicker dtpFromDate;
        private DateTimePicker dtpToDate;

        public string CountryNode { get; set; }
        public string LanguageNode { get; set; }
        public string CurrentYear { get; set; }
        public string Year { get; set; }
        public DateTime DefaultPeriodBegin { get; set; }
        public DateTime DefaultPeriodEnd { get; set; }
        public string DefaultPeriodMonth { get; set; }
        public DateTime PeriodBegin { get; set; }
        public DateTime PeriodEnd { get; set; }
        public string PeriodMonth { get; set; }
        public int SelectedPeriod { get; set; }
        public bool ReferenceFlag { get; set; }

        public AmisysPeriodL()
        {
            cmbPeriod = new ComboBox();
            cmbPeriod.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbPeriod.Items.AddRange(new object[] { "DATEWISE", "MONTHWISE" });
            cmbPeriod.Location = new Point(0, 8);
            cmbPeriod.Size = new Size(100, 21);

            cmbMonth = new ComboBox();
            cmbMonth.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbMonth.Items.Add(AllMonths);
            foreach (int month in YearMonths)
            {
                cmbMonth.Items.Add(CultureInfo.InvariantCulture.DateTimeFormat.GetMonthName(month));
            }
            cmbMonth.Location = new Point(106, 8);
            cmbMonth.Size = new Size(140, 21);
            cmbMonth.SelectedIndex = 0;

            dtpFromDate = new DateTimePicker();
            dtpFromDate.Format = DateTimePickerFormat.Short;
            dtpFromDate.Location = new Point(106, 8);
            dtpFromDate.Size = new Size(100, 21);

            dtpToDate = new DateTimePicker();
            dtpToDate.Format = DateTimePickerFormat.Short;
            dtpToDate.Location = new Point(212, 8);
            dtpToDate.Size = new Size(100, 21);

            Controls.Add(cmbPeriod);
            Controls.Add(cmbMonth);
            Controls.Add(dtpFromDate);
            Controls.Add(dtpToDate);
            Size = new Size(320, 36);

            Period = "DATEWISE";
            cmbPeriod.SelectedIndexChanged += (s, e) => { Show_Period(); On_PeriodChanged(); };
            cmbMonth.SelectedIndexChanged += (s, e) => On_PeriodChanged();
            dtpFromDate.ValueChanged += (s, e) => On_PeriodChanged();
            dtpToDate.ValueChanged += (s, e) => On_PeriodChanged();
        }

        public string Period
        {
            get { return Convert.ToString(cmbPeriod.SelectedItem); }
            set
            {
                if (cmbPeriod.Items.Contains(value))
                {
                    cmbPeriod.SelectedItem = value;
                }
                Show_Period();
            }
        }

        public string Month
        {
            get { return cmbMonth.SelectedIndex <= 0 ? "0" : YearMonths[cmbMonth.SelectedIndex - 1].ToString(); }
            set
            {
                int month;
                if (int.TryParse(value, out month) && month >= 1 && month <= 12)
                {
                    cmbMonth.SelectedIndex = Array.IndexOf(YearMonths, month) + 1;
                }
                else
                {
                    cmbMonth.SelectedIndex = 0;
                }
            }
        }

        public string MonthName
        {
            get { return cmbMonth.Text; }
        }

        public long MonthId
        {
            get { return long.Parse(Month); }
        }

        public DateTime FromDate
        {
            get
            {
                if (Period != "MONTHWISE")
                {
                    return dtpFromDate.Value.Date;
                }
                if (Month == "0")
                {
                    return ABM_6.Program.FromDate.Date;
                }
                return Month_Start();
            }
            set { dtpFromDate.Value = value; }
        }

        public DateTime ToDate
        {
            get
            {
                if (Period != "MONTHWISE")
                {
                    return dtpToDate.Value.Date;
                }
                if (Month == "0")
                {
                    return ABM_6.Program.ToDate.Date;
                }
                return Month_Start().AddMonths(1).AddDays(-1);
            }
            set { dtpToDate.Value = value; }
        }

        // April to December fall in the financial year's first calendar year, January to March
        // in its second.
        private DateTime Month_Start()
        {
            int month = int.Parse(Month);
            int year = month >= YearMonths[0] ? ABM_6.Program.FromDate.Year : ABM_6.Program.ToDate.Year;
            return new DateTime(year, month, 1);
        }

        private void Show_Period()
        {
            bool monthWise = Period == "MONTHWISE";
            cmbMonth.Visible = monthWise;
            dtpFromDate.Visible = !monthWise;
            dtpToDate.Visible = !monthWise;
        }

        private void On_PeriodChanged()
        {
            if (PeriodChanged != null)
            {
                PeriodChanged();
            }
        }
    }
}
