/*
 * The two year strings come in through the constructor and appear in the label, and nothing
 * changes until Change is pressed. Change first registers ToYear in the company INI, then adds its
 * financial_year row. It then reads the active, undeleted account ids in ascending order and calls
 * UpdateOP.UpdateopeningClosing for each, advancing the progress bar per account. The INI and
 * table steps both look for an existing entry first, so pressing Change again after a failure does
 * not duplicate them. Each subclass fixes one pair of consecutive years and its own Name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ABM6_Account;
using ClassLibrary1;
using LorraTor;
using MySql.Data.MySqlClient;
using Weldano;

namespace ABM_6.MDI
{
    /// <summary>
    /// The year roll-over: carries the company from the financial year it is logged in
    /// (FromYear) into the next (ToYear). The new year is listed in the company INI (Common
    /// Year / YearN, the list the login offers and the balance rebuild runs through) and in the
    /// financial_year table; then the yearly balances of every account are rebuilt up to the new
    /// year (UpdateOP.UpdateopeningClosing), so each closing is carried into the next opening.
    /// The screens frmYearChanges1819 ... frmYearChanges2526 are this screen for one year each.
    /// </summary>
    public partial class frmYearChanges : Form
    {
        private string LogMessage;
        /// <summary>
        /// Both year fields are set once in the constructor and compared as exact strings against
        /// the INI entries and F_Year, in the form "2024-2025" that the subclasses pass.
        /// </summary>
        public string FromYear;
        public string ToYear;

        public frmYearChanges(string strFromYear, string strToYear)
        {
            FromYear = strFromYear;
            ToYear = strToYear;
            InitializeComponent();
            // This runs after InitializeComponent because the designer sets the label to "Year".
            lblYear.Text = "Change Year From " + FromYear + " To " + ToYear;
        }

        private void frmYearChanges_Load(object sender, EventArgs e)
        {
            try
            {
                AmiTheme2016.ApplyTheme(this);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Adds ToYear as the next YearN of the company INI unless it is listed already.
        /// </summary>
        void Add_Year_INI()
        {
            string CompanyIni = Program.MyCmp2.CompanyINI;
            // A missing Year key reads as "0". A non-numeric value makes int.Parse throw, which
            // reaches the catch in btnChange_Click before anything is written.
            int Count = int.Parse(INIAccess.INIRead(CompanyIni, "Common", "Year", "0"));
            // This scans Year1 through YearCount, and a match returns before any write. For
            // example, with Year=2, Year1=2023-2024 and Year2=2024-2025, adding 2025-2026 writes
            // Year3=2025-2026 and then Year=3.
            for (int i = 1; i <= Count; i++)
            {
                if (INIAccess.INIRead(CompanyIni, "Common", "Year" + i.ToString(), "") == ToYear)
                    return;
            }
            // A company whose INI lists no year yet gets the year it is in as Year1 first.
            if (Count == 0)
            {
                Count = 1;
                INIAccess.INIWrite(CompanyIni, "Common", "Year1", FromYear);
            }
            Count++;
            INIAccess.INIWrite(CompanyIni, "Common", "Year" + Count.ToString(), ToYear);
            // The count is written last, after the new YearN entry exists. With an empty list, the
            // result is Year1=FromYear, Year2=ToYear and Year=2.
            INIAccess.INIWrite(CompanyIni, "Common", "Year", Count.ToString());
        }

        void Add_Year_Table()
        {
            MySqlConnection cn = Program.MyCmp2.ConnectForReader(0);
            // The year is passed as a parameter, and the count(*) result is converted with ToInt64
            // before it is compared with zero.
            MySqlCommand cmd = new MySqlCommand("select count(*) from financial_year where F_Year = @Year", cn);
            cmd.Parameters.AddWithValue("@Year", ToYear);
            if (Convert.ToInt64(cmd.ExecuteScalar()) == 0)
            {
                cmd = new MySqlCommand("insert into financial_year (F_Year) values (@Year)", cn);
                cmd.Parameters.AddWithValue("@Year", ToYear);
                cmd.ExecuteNonQuery();
            }
        }

        List<long> Read_Accounts()
        {
            List<long> lstAccId = new List<long>();
            DataTable dt = new DataTable();
            MySqlConnection cn = Program.MyCmp2.ConnectForReader(0);
            // Only accounts flagged 'A' and not deleted ('T') are rebuilt. The ordering by id
            // keeps the processing order the same from run to run.
            MySqlDataAdapter da = new MySqlDataAdapter("select AM_AccId from account_master where AM_Flag = 'A' and AM_DeleteFlag != 'T' order by AM_AccId", cn);
            da.Fill(dt);
            foreach (DataRow dr in dt.Rows)
                lstAccId.Add(Convert.ToInt64(dr["AM_AccId"]));
            return lstAccId;
        }

        private void btnChange_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~ Change Year " + FromYear + " To " + ToYear + " ~ Start.");
                // The button stays disabled during the run so the messages pumped by DoEvents
                // cannot start a second pass. The finally block turns it back on after success or
                // failure.
                btnChange.Enabled = false;
                Add_Year_INI();
                Add_Year_Table();

                List<long> lstAccId = Read_Accounts();
                AmiDataDL ObjAmiDL = new AmiDataDL(Program.MyCmp2, Program.oGlobal);
                progressBar1.Minimum = 0;
                // With no accounts, the maximum is 0 and the loop does not run, so only the INI
                // and table steps take effect.
                progressBar1.Maximum = lstAccId.Count;
                progressBar1.Value = 0;
                for (int i = 0; i < lstAccId.Count; i++)
                {
                    // The accounts are rebuilt one at a time with a single shared AmiDataDL. An
                    // exception stops the loop, and the accounts already rebuilt keep their new
                    // balances.
                    UpdateOP.UpdateopeningClosing(lstAccId[i], Program.MyCmp2, Program.oGlobal, ObjAmiDL);
                    progressBar1.Value = i + 1;
                    // Pending window messages are processed after each account so the bar repaints
                    // and the window responds during a long run.
                    Application.DoEvents();
                }
                Program.oGlobal.objLog.WriteLog(Name + " ~ Change Year " + FromYear + " To " + ToYear + " ~ End.");
                MessageBox.Show("Year Changed Successfully. Please Login In " + ToYear + " Year");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally
            {
                btnChange.Enabled = true;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }

    public class frmYearChanges1819 : frmYearChanges
    {
        /// <summary>
        /// InitializeComponent runs inside the base constructor and names the form
        /// "frmYearChanges". This body then renames it, so its log lines identify the year screen.
        /// </summary>
        public frmYearChanges1819() : base("2017-2018", "2018-2019") { Name = "frmYearChanges1819"; }
    }

    public class frmYearChanges1920 : frmYearChanges
    {
        public frmYearChanges1920() : base("2018-2019", "2019-2020") { Name = "frmYearChanges1920"; }
    }

    public class frmYearChanges2021 : frmYearChanges
    {
        public frmYearChanges2021() : base("2019-2020", "2020-2021") { Name = "frmYearChanges2021"; }
    }

    public class frmYearChanges2122 : frmYearChanges
    {
        public frmYearChanges2122() : base("2020-2021", "2021-2022") { Name = "frmYearChanges2122"; }
    }

    public class frmYearChanges2223 : frmYearChanges
    {
        public frmYearChanges2223() : base("2021-2022", "2022-2023") { Name = "frmYearChanges2223"; }
    }

    public class frmYearChanges2324 : frmYearChanges
    {
        public frmYearChanges2324() : base("2022-2023", "2023-2024") { Name = "frmYearChanges2324"; }
    }

    public class frmYearChanges2425 : frmYearChanges
    {
        public frmYearChanges2425() : base("2023-2024", "2024-2025") { Name = "frmYearChanges2425"; }
    }

    public class frmYearChanges2526 : frmYearChanges
    {
        public frmYearChanges2526() : base("2024-2025", "2025-2026") { Name = "frmYearChanges2526"; }
    }
}
