/*
 * Shows a two-sided balance sheet in a read-only grid for the period picked in cmbMonth, then
 * prints it through a report viewer or exports it as tab-separated text. Picking an entry sets
 * Sdate and Edate, and fillGVNew reads group totals with their accounts into LstSetting and lays
 * them out with debit amounts in columns 1 to 6 and credit amounts in columns 7 to 12, each side
 * moving down with its own row cursor. Below the groups it inserts five rows that hold an opening
 * difference line, a net profit or loss line for years other than the first, and a totals row at
 * the bottom. AssLiab_CheckedChanged redraws the same cached LstSetting, swapping the sides and
 * header texts when unchecked, and btnPrint_Click turns every row but the last into report records
 * that each carry the last row's totals.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ABM_6.Reports.Master;
using ABM6_Account;
using ABM6_Account.Defination;
using ABM6_Reports.DataLayer;
using ABM6_Reports.Defination;
using Weldano;
using ClassLibrary1;

#endregion

namespace ABM_6.Reports.FinalAccounts
{
    public partial class frmLastBalanceSheet : Form
    {
        #region Global Declaration

        /// <summary>
        /// Holds the text of the last caught error; each catch block builds it from the type name,
        /// method name, message and source, shows it in a message box and writes it to the
        /// exception log.
        /// </summary>
        private string LogMessage = "";
        /// <summary>
        /// Start and end of the selected period as year-month-day text, set by
        /// cmbMonth_SelectedIndexChanged and passed to the ledger reads in fillGVNew; both stay
        /// empty when the selected entry matches no month.
        /// </summary>
        private string Sdate = "";
        private string Edate = "";
        /// <summary>
        /// Created along with the form, so Program.MyCmp2 and Program.oGlobal must already be set
        /// up when the constructor runs; the ledger reads in fillGVNew and AssLiab_CheckedChanged
        /// and the report-table delete in btnPrint_Click all go through this object.
        /// </summary>
        private readonly LedgerDL ObjLedgerDL = new LedgerDL(Program.MyCmp2, Program.oGlobal);
        private string Year = DateTime.Now.Year.ToString();

        /// <summary>
        /// Group rows returned for the period by fillGVNew; AssLiab_CheckedChanged redraws from
        /// this cached list without reading the database again, so a toggle always shows the data
        /// of the last fill.
        /// </summary>
        private List<SettingFA> LstSetting = new List<SettingFA>();
        /// <summary>
        /// Receives the lists from the trading and profit-and-loss reads in the non-first-year
        /// branch of fillGVNew; each call replaces the list, and the grid is built from the ref
        /// totals of those calls rather than from this list.
        /// </summary>
        private List<SettingFA> LstStng = new List<SettingFA>();

        #endregion

        public frmLastBalanceSheet()
        {
            // Builds the controls and wires the Load, KeyDown and FormClosed handlers as well as
            // the button, combo, radio button and grid handlers.
            InitializeComponent();
        }

        #region Event Section

        /// <summary>
        /// Runs once when the form loads. The grid columns are set up first, before the month combo
        /// is filled, because the fill code writes to columns 1 to 12 by number and would fail on a
        /// grid without them.
        /// </summary>
        private void frmLastBalanceSheet_Load(object sender, EventArgs e)
        {
            try
            {
                // Start and end markers in the form log bracket the load; when any step throws,
                // the end marker is skipped and the catch writes the exception log instead.
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AddColumn();
                Weldano.AmiTheme2016.ApplyTheme(this);
                Fill_MonthCombo();
                // The context menu strip is shared through Program.oGlobal, so it is cleared and
                // refilled here; any items another form put on it are removed while this form uses
                // it.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Print", Properties.Resources.Print, btnPrint_Click);
                // Right-clicking the grid offers Print, which runs the same handler as btnPrint.
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                cmbMonth.Focus();
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // Every handler in this form uses this message format, Err ~ type ~ method() :
                // message Source : source; the error is shown and logged, and the form stays open.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills cmbMonth with its single entry and selects it. Year1 and Year2 are split from
        /// Program.CurrentYear at the "-" in the same way cmbMonth_SelectedIndexChanged does it; if
        /// the value has no "-", IndexOf gives -1, Substring(0, -1) throws, and the catch reports
        /// the error before the item is added.
        /// </summary>
        public void Fill_MonthCombo()
        {
            try
            {
                //11-06-2014
                string Year = Program.CurrentYear;
                string Year1;
                string Year2;
                int idx = Year.IndexOf("-");
                Year1 = Year.Substring(0, idx);
                Year2 = Year.Substring(idx + 1);
                // With this as the only entry, the selection handler sees "--" as the first two
                // characters, matches no month branch and leaves Sdate and Edate empty, so
                // fillGVNew passes empty dates to the ledger reads.
                cmbMonth.Items.Add("--- All Month ---");
                // Setting Text on a DropDownList combo selects the item whose text matches, here
                // index 0.
                cmbMonth.Text = cmbMonth.Items[0].ToString(); //11-06-2014
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prepares dataGridView1 from the grid layout stored under the name Balancesheet. The
        /// fill, toggle and print code address columns 1 to 12 by number, so that layout must
        /// provide at least thirteen columns in the order those methods expect, or every fill ends
        /// in the catch.
        /// </summary>
        public void AddColumn()
        {
            try
            {
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("Balancesheet", ref dataGridView1);
                // Row headers are hidden after the layout is applied, so the setting holds
                // whatever SetGridViewList set before.
                dataGridView1.RowHeadersVisible = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Closes the form on Escape; KeyPreview is on, so the key reaches this handler even while
        /// the grid or the combo has focus.
        /// </summary>
        private void frmLastBalanceSheet_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Escape)
                {
                    Close();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Closing raises FormClosed, which resets the shared selections and replaces the
                // stored form instance.
                Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Turns the selected entry into a one-month period inside the financial year
        /// Program.CurrentYear, which is two years joined by "-", and then rebuilds the grid.
        /// Months 4 to 12 take the first year and months 1 to 3 the second: for CurrentYear "A-B",
        /// month 4 gives A-04-01 to A-04-30 and month 1 gives B-01-01 to B-01-31.
        /// </summary>
        private void cmbMonth_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                string SelectMonth = cmbMonth.Text.ToString();
                // Only the first two characters decide the month, so single-digit months are
                // matched with a trailing space, as "4 ", and two-digit months as "10" to "12";
                // text shorter than two characters makes Substring throw, and the catch reports it
                // without a rebuild.
                SelectMonth = SelectMonth.Substring(0, 2);
                // Both dates are cleared first, so an entry that matches no branch leaves them
                // empty instead of keeping the previous month's period.
                Sdate = "";
                Edate = "";
                string Year = Program.CurrentYear;
                string Year1;
                string Year2;
                // A CurrentYear without "-" makes IndexOf return -1 and the next Substring throw,
                // so the grid is not rebuilt.
                int idx = Year.IndexOf("-");
                Year1 = Year.Substring(0, idx);
                Year2 = Year.Substring(idx + 1);

                if (SelectMonth == "4 ")
                {
                    Sdate = Year1 + "-04" + "-" + "01";
                    Edate = Year1 + "-04" + "-" + "30";
                }
                if (SelectMonth == "5 ")
                {
                    Sdate = Year1 + "-05" + "-" + "01";
                    Edate = Year1 + "-05" + "-" + "31";
                }
                if (SelectMonth == "6 ")
                {
                    Sdate = Year1 + "-06" + "-" + "01";
                    Edate = Year1 + "-06" + "-" + "30";
                }
                if (SelectMonth == "7 ")
                {
                    Sdate = Year1 + "-07" + "-" + "01";
                    Edate = Year1 + "-07" + "-" + "31";
                }
                if (SelectMonth == "8 ")
                {
                    Sdate = Year1 + "-08" + "-" + "01";
                    Edate = Year1 + "-08" + "-" + "31";
                }
                if (SelectMonth == "9 ")
                {
                    Sdate = Year1 + "-09" + "-" + "01";
                    Edate = Year1 + "-09" + "-" + "30";
                }
                if (SelectMonth == "10")
                {
                    Sdate = Year1 + "-10" + "-" + "01";
                    Edate = Year1 + "-10" + "-" + "31";
                }
                if (SelectMonth == "11")
                {
                    Sdate = Year1 + "-11" + "-" + "01";
                    Edate = Year1 + "-11" + "-" + "30";
                }
                if (SelectMonth == "12")
                {
                    Sdate = Year1 + "-12" + "-" + "01";
                    Edate = Year1 + "-12" + "-" + "31";
                }
                // January to March fall in the second year of the range, so these three branches
                // take Year2.
                if (SelectMonth == "1 ")
                {
                    Sdate = Year2 + "-01" + "-" + "01";
                    Edate = Year2 + "-01" + "-" + "31";
                }
                if (SelectMonth == "2 ")
                {
                    Sdate = Year2 + "-02" + "-" + "01";
                    Edate = Year2 + "-02" + "-" + "28";
                }
                if (SelectMonth == "3 ")
                {
                    Sdate = Year2 + "-03" + "-" + "01";
                    Edate = Year2 + "-03" + "-" + "31";
                }
                // Runs even when no branch matched, in which case the ledger reads receive empty
                // dates.
                fillGVNew(); //12-12-2015
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region 08-12-2015  New Code

        //27-04-2015
        public void fillGVNew()
        {
            // Rebuilds the grid for Sdate and Edate. Two cursors, DRIndex for the left side in
            // columns 1 to 6 and CRIndex for the right side in columns 7 to 12, move down
            // independently, so a left group and a right group can share a row; each side keeps
            // its own running total, TotDAmt and TotCAmt, which feed the rows added at the bottom.
            try
            {
                // If the button was unchecked, setting it raises AssLiab_CheckedChanged, which
                // redraws from the previous LstSetting before this method clears the grid and
                // fills it again; if it is already checked, no event is raised.
                AssLiab.Checked = true; //18-08-2015
                double TotDAmt = 0;
                double TotCAmt = 0;
                // Clearing drops the rows of the previous run together with their per-cell colours
                // before the new layout is written.
                dataGridView1.Rows.Clear();
                //03-01-2016
                LstSetting = ObjLedgerDL.ReadAmtForLastBalanceSheetNewD(Sdate, Edate, Program.CurrentYear);

                // Count is taken once; both passes walk the same list from index DRIndex2, which
                // stays 0.
                int Count = LstSetting.Count;
                int DRIndex = 0;
                int CRIndex = 0;
                int DRIndex2 = 0;

                // 15-04-2016                
                for (int i = DRIndex2; i < Count; i++)
                {
                    //02-12-2015 To Removing Renaming Net Loss--Net Profit on Column
                    if (LstSetting[i].Type__T_Type == "A")
                    {
                        // First pass, left side: asset groups with a positive debit amount. Each
                        // group row gets its name, id, rounded amount, level and type, then its
                        // accounts with sign D and a positive opening are listed beneath it,
                        // indented, with the rounded opening and the sign as text in column 3.
                        if (LstSetting[i].DebitAmt > 0)
                        {
                            // Adds a row when DRIndex is at or past the last row; rows added by
                            // either side serve both, since both cursors index the same rows.
                            if (!(DRIndex + 1 < dataGridView1.Rows.Count))
                            {
                                dataGridView1.Rows.Add();
                            }
                            dataGridView1[1, DRIndex].Value = LstSetting[i].GrpDisplayName__T_GrpDisplayName;
                            dataGridView1[2, DRIndex].Value = LstSetting[i].GrpId__T_GrpId;
                            dataGridView1.Rows[DRIndex].Cells[1].Style.ForeColor = Color.Green;
                            dataGridView1.Rows[DRIndex].Cells[4].Style.ForeColor = Color.Green;
                            dataGridView1.Rows[DRIndex].Cells[1].Style.BackColor = Color.LightSkyBlue; //10-10-2015
                            dataGridView1.Rows[DRIndex].Cells[3].Style.BackColor = Color.LightSkyBlue; //10-10-2015
                            dataGridView1.Rows[DRIndex].Cells[4].Style.BackColor = Color.LightSkyBlue; //10-10-2015
                            dataGridView1[4, DRIndex].Value = Math.Round(LstSetting[i].DebitAmt, 2);
                            // The raw amount is added and the sum rounded after each group,
                            // whereas the liability blocks add an amount that is already rounded.
                            TotDAmt += LstSetting[i].DebitAmt;
                            TotDAmt = Math.Round(TotDAmt, 2);
                            dataGridView1[5, DRIndex].Value = LstSetting[i].Level__T_Level;
                            dataGridView1[6, DRIndex].Value = LstSetting[i].Type__T_Type;

                            int j = 0;
                            int CRectr = 0;
                            for (j = 0; j < LstSetting[i].Account.Count; j++)
                            {
                                if ((((baseAccount)LstSetting[i].Account[j]).OpeningSign__AM_OpeningSign == "D") && (((baseAccount)LstSetting[i].Account[j]).Opening__AM_Opening > 0))
                                {
                                    // An account row sits one below the previous one, at DRIndex +
                                    // CRectr + 1, so the check looks one row further than the
                                    // group check.
                                    if (!(DRIndex + CRectr + 2 < dataGridView1.Rows.Count))
                                    {
                                        dataGridView1.Rows.Add();
                                    }
                                    // The leading spaces indent account names under their group
                                    // name in the same column.
                                    dataGridView1[1, DRIndex + CRectr + 1].Value = "       " + ((baseAccount)LstSetting[i].Account[j]).Name__AM_AccName;
                                    dataGridView1[2, DRIndex + CRectr + 1].Value = ((baseAccount)LstSetting[i].Account[j]).Id__AM_AccId;

                                    dataGridView1[3, DRIndex + CRectr + 1].Value = (Math.Round(((baseAccount)LstSetting[i].Account[j]).Opening__AM_Opening, 2)) + "   " + ((baseAccount)LstSetting[i].Account[j]).OpeningSign__AM_OpeningSign;
                                    CRectr++;
                                }
                            }
                            // The cursor skips over the group row and its account rows: a group at
                            // row 0 with two matching accounts fills rows 0 to 2 and moves DRIndex
                            // to 3. Accounts with the other sign or an opening of zero or less
                            // take no row.
                            DRIndex = DRIndex + CRectr + 1;

                        }

                    }
                    if (LstSetting[i].Type__T_Type == "L")
                    {
                        // Right side of the first pass: liability groups with a positive credit
                        // amount, with their accounts of sign C and a positive opening beneath,
                        // coloured red on light steel blue.
                        if (LstSetting[i].CreditAmt > 0)
                        {
                            if (!(CRIndex + 1 < dataGridView1.Rows.Count))
                            {
                                dataGridView1.Rows.Add();
                            }

                            dataGridView1[7, CRIndex].Value = LstSetting[i].GrpDisplayName__T_GrpDisplayName;
                            dataGridView1[8, CRIndex].Value = LstSetting[i].GrpId__T_GrpId;
                            dataGridView1.Rows[CRIndex].Cells[7].Style.ForeColor = Color.Red;
                            dataGridView1.Rows[CRIndex].Cells[10].Style.ForeColor = Color.Red;
                            dataGridView1.Rows[CRIndex].Cells[7].Style.BackColor = Color.LightSteelBlue; //10-10-2015
                            dataGridView1.Rows[CRIndex].Cells[9].Style.BackColor = Color.LightSteelBlue; //10-10-2015
                            dataGridView1.Rows[CRIndex].Cells[10].Style.BackColor = Color.LightSteelBlue; //10-10-2015
                            dataGridView1[10, CRIndex].Value = Math.Round(LstSetting[i].CreditAmt, 2);
                            TotCAmt += Math.Round(LstSetting[i].CreditAmt, 2);
                            TotCAmt = Math.Round(TotCAmt, 2);
                            dataGridView1[11, CRIndex].Value = LstSetting[i].Level__T_Level;
                            dataGridView1[12, CRIndex].Value = LstSetting[i].Type__T_Type;
                            int j1 = 0;
                            int CRectr = 0;
                            for (j1 = 0; j1 < LstSetting[i].Account.Count; j1++)
                            {
                                if ((((baseAccount)LstSetting[i].Account[j1]).OpeningSign__AM_OpeningSign == "C") && (((baseAccount)LstSetting[i].Account[j1]).Opening__AM_Opening > 0))
                                {
                                    if (!(CRIndex + CRectr + 2 < dataGridView1.Rows.Count))
                                    {
                                        dataGridView1.Rows.Add();
                                    }
                                    dataGridView1[7, CRIndex + CRectr + 1].Value = "      " + ((baseAccount)LstSetting[i].Account[j1]).Name__AM_AccName;
                                    dataGridView1[8, CRIndex + CRectr + 1].Value = ((baseAccount)LstSetting[i].Account[j1]).Id__AM_AccId;
                                    dataGridView1[9, CRIndex + CRectr + 1].Value = (Math.Round(((baseAccount)LstSetting[i].Account[j1]).Opening__AM_Opening, 2)) + "   " + ((baseAccount)LstSetting[i].Account[j1]).OpeningSign__AM_OpeningSign;
                                    CRectr++;
                                }
                            }
                            // Same cursor rule as on the left: the right cursor passes the group
                            // row and each account row it listed.
                            CRIndex = CRIndex + CRectr + 1;

                        }
                    }
                }

                // 15-04-2016                
                for (int i = DRIndex2; i < Count; i++)
                {
                    //02-12-2015 To Removing Renaming Net Loss--Net Profit on Column

                    #region Liability Debit

                    if (LstSetting[i].Type__T_Type == "L")
                    {
                        // The second pass continues each side below the first: liability groups
                        // with a positive debit amount follow all the asset debit blocks on the
                        // left, and asset groups with a positive credit amount follow the
                        // liability credit blocks on the right. Running this in a separate loop
                        // keeps each side grouped by type instead of interleaved in list order.
                        if (LstSetting[i].DebitAmt > 0)
                        {
                            if (!(DRIndex + 1 < dataGridView1.Rows.Count))
                            {
                                dataGridView1.Rows.Add();
                            }
                            dataGridView1[1, DRIndex].Value = LstSetting[i].GrpDisplayName__T_GrpDisplayName;
                            dataGridView1[2, DRIndex].Value = LstSetting[i].GrpId__T_GrpId;
                            dataGridView1.Rows[DRIndex].Cells[1].Style.ForeColor = Color.Green;
                            dataGridView1.Rows[DRIndex].Cells[4].Style.ForeColor = Color.Green;
                            dataGridView1.Rows[DRIndex].Cells[1].Style.BackColor = Color.LightSkyBlue; //10-10-2015
                            dataGridView1.Rows[DRIndex].Cells[3].Style.BackColor = Color.LightSkyBlue; //10-10-2015
                            dataGridView1.Rows[DRIndex].Cells[4].Style.BackColor = Color.LightSkyBlue; //10-10-2015
                            dataGridView1[4, DRIndex].Value = Math.Round(LstSetting[i].DebitAmt, 2);
                            // This total takes the rounded amount and is rounded again only in the
                            // closing steps below.
                            TotDAmt += Math.Round(LstSetting[i].DebitAmt, 2);
                            dataGridView1[5, DRIndex].Value = LstSetting[i].Level__T_Level;
                            dataGridView1[6, DRIndex].Value = LstSetting[i].Type__T_Type;

                            int j = 0;
                            int CRectr = 0;
                            for (j = 0; j < LstSetting[i].Account.Count; j++)
                            {
                                if ((((baseAccount)LstSetting[i].Account[j]).OpeningSign__AM_OpeningSign == "D") && (((baseAccount)LstSetting[i].Account[j]).Opening__AM_Opening > 0))
                                {
                                    if (!(DRIndex + CRectr + 2 < dataGridView1.Rows.Count))
                                    {
                                        dataGridView1.Rows.Add();
                                    }
                                    dataGridView1[1, DRIndex + CRectr + 1].Value = "       " + ((baseAccount)LstSetting[i].Account[j]).Name__AM_AccName;
                                    dataGridView1[2, DRIndex + CRectr + 1].Value = ((baseAccount)LstSetting[i].Account[j]).Id__AM_AccId;
                                    dataGridView1[3, DRIndex + CRectr + 1].Value = (Math.Round(((baseAccount)LstSetting[i].Account[j]).Opening__AM_Opening, 2)) + "   " + ((baseAccount)LstSetting[i].Account[j]).OpeningSign__AM_OpeningSign;

                                    CRectr++;
                                }
                            }
                            DRIndex = DRIndex + CRectr + 1;

                        }
                    }

                    #endregion

                    #region Assets Credit

                    if (LstSetting[i].Type__T_Type == "A")
                    {
                        // A group with both amounts positive is shown twice, once on each side,
                        // because the passes test the debit and credit amounts separately.
                        if (LstSetting[i].CreditAmt > 0)
                        {
                            if (!(CRIndex + 1 < dataGridView1.Rows.Count))
                            {
                                dataGridView1.Rows.Add();

                            }

                            dataGridView1[7, CRIndex].Value = LstSetting[i].GrpDisplayName__T_GrpDisplayName;
                            dataGridView1[8, CRIndex].Value = LstSetting[i].GrpId__T_GrpId;
                            dataGridView1.Rows[CRIndex].Cells[7].Style.ForeColor = Color.Red;
                            dataGridView1.Rows[CRIndex].Cells[10].Style.ForeColor = Color.Red;
                            dataGridView1.Rows[CRIndex].Cells[7].Style.BackColor = Color.LightSteelBlue; //10-10-2015
                            dataGridView1.Rows[CRIndex].Cells[9].Style.BackColor = Color.LightSteelBlue; //10-10-2015
                            dataGridView1.Rows[CRIndex].Cells[10].Style.BackColor = Color.LightSteelBlue; //10-10-2015
                            dataGridView1[10, CRIndex].Value = Math.Round(LstSetting[i].CreditAmt, 2);
                            TotCAmt += LstSetting[i].CreditAmt;
                            TotCAmt = Math.Round(TotCAmt, 2);
                            dataGridView1[11, CRIndex].Value = LstSetting[i].Level__T_Level;
                            dataGridView1[12, CRIndex].Value = LstSetting[i].Type__T_Type;
                            int j1 = 0;
                            int CRectr = 0;
                            for (j1 = 0; j1 < LstSetting[i].Account.Count; j1++)
                            {
                                if ((((baseAccount)LstSetting[i].Account[j1]).OpeningSign__AM_OpeningSign == "C") && (((baseAccount)LstSetting[i].Account[j1]).Opening__AM_Opening > 0))
                                {
                                    if (!(CRIndex + CRectr + 2 < dataGridView1.Rows.Count))
                                    {
                                        dataGridView1.Rows.Add();
                                    }
                                    dataGridView1[7, CRIndex + CRectr + 1].Value = "      " + ((baseAccount)LstSetting[i].Account[j1]).Name__AM_AccName;
                                    dataGridView1[8, CRIndex + CRectr + 1].Value = ((baseAccount)LstSetting[i].Account[j1]).Id__AM_AccId;
                                    dataGridView1[9, CRIndex + CRectr + 1].Value = (Math.Round(((baseAccount)LstSetting[i].Account[j1]).Opening__AM_Opening, 2)) + "   " + ((baseAccount)LstSetting[i].Account[j1]).OpeningSign__AM_OpeningSign;
                                    CRectr++;

                                }
                            }
                            CRIndex = CRIndex + CRectr + 1;

                        }
                    }

                    #endregion
                }

                #region 12-08-2015

                //12-07-2015
                int GrandTotalIndex = dataGridView1.Rows.Count;
                // Five blank rows go in before the current last row. With N rows counted above,
                // the new rows are N-1 to N+3 and the old last row moves to N+4; row N+1 takes the
                // opening difference, N+2 the net profit or loss and N+4, now the last row, the
                // totals, which btnPrint_Click reads from the last row.
                dataGridView1.Rows.Insert(GrandTotalIndex - 1, 5); //-1 FOR AVIODS LAST ROW BROWN COLOUR

                //03-08-2015
                string FYear = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year1", "2015-2016");
                // When CurrentYear equals the Year1 entry in the Common section of the company INI
                // file, the period is taken as the first year: only the gap between the two sides
                // is shown, with no profit or loss row.
                if (FYear == Program.CurrentYear)
                {
                    // The gap goes on the larger side, and then both totals show the smaller sum:
                    // debit 1000 against credit 800 writes 200 as the difference on the left and
                    // 800 in both total cells.
                    if (TotDAmt > TotCAmt)
                    {
                        //03-08-2015 For 1st Yr CLosing Bal
                        TotDAmt = TotDAmt - TotCAmt;
                        if (Math.Round(TotDAmt, 2) > 0)
                        {
                            dataGridView1[4, GrandTotalIndex + 1].Value = Math.Round(TotDAmt, 2);
                            dataGridView1[1, GrandTotalIndex + 1].Value = "Difference in opening Bal"; //03-08-2015
                        }
                        else
                        {
                            dataGridView1[1, GrandTotalIndex + 1].Value = ""; //03-08-2015
                            dataGridView1[4, GrandTotalIndex + 1].Value = ""; //03-08-2015
                        }
                        TotDAmt = TotCAmt;
                        TotDAmt = Math.Round(TotDAmt, 2);
                    }
                    else
                    {
                        //03-08-2015 For 1st Yr CLosing Bal
                        TotCAmt = TotCAmt - TotDAmt;
                        // Equal totals also land in this branch; the gap is then 0, so both cells
                        // are set to empty strings and the totals stay equal.
                        if (Math.Round(TotCAmt, 2) > 0)
                        {
                            dataGridView1[7, GrandTotalIndex + 1].Value = "Difference in opening Bal"; //03-08-2015
                            dataGridView1[10, GrandTotalIndex + 1].Value = Math.Round(TotCAmt, 2);
                        }
                        else
                        {
                            dataGridView1[7, GrandTotalIndex + 1].Value = "";//03-08-2015
                            dataGridView1[10, GrandTotalIndex + 1].Value = "";//03-08-2015
                        }
                        TotCAmt = TotDAmt;
                        TotCAmt = Math.Round(TotCAmt, 2); //12-07-2015
                    }
                }
                else  //06-08-2015
                {

                    string FYear1 = "";
                    int StartDt = 0;
                    // FYear1 is the year range that ends with the first year of CurrentYear: a
                    // CurrentYear beginning 1234 gives StartDt 1234 and FYear1 "1233-1234". The
                    // first four characters must be digits, or int.Parse throws and the catch ends
                    // the fill.
                    StartDt = int.Parse(Program.CurrentYear.Substring(0, 4));
                    FYear1 = (StartDt - 1).ToString() + "-" + StartDt.ToString();

                    double ProfitNLossDamt = 0;
                    double ProfitNLossCamt = 0;
                    string IsPLExists = ""; //28-08-2015
                    // The returned amount AccOpBal1 and the sign placed in IsPLExists both feed
                    // the profit or loss figure worked out below.
                    double AccOpBal1 = ObjLedgerDL.Check_ProfitandLossEntry(Program.oGlobal.PLAccountId, ref IsPLExists, FYear1);//28-08-2015
                    // Both reads get the same two ref totals, for the Sdate to Edate period of
                    // FYear1; the second call also replaces LstStng.
                    LstStng = ObjLedgerDL.ReadAmtForTradingNew(Sdate, Edate, ref ProfitNLossCamt, ref ProfitNLossDamt, FYear1); //02-12-2015
                    LstStng = ObjLedgerDL.ReadAmtForProfitLossNew(Sdate, Edate, ref ProfitNLossCamt, ref ProfitNLossDamt, FYear1); //02-12-2015

                    double ClosingBalAmt = 0; //07-08-2015
                    string ClosingBalType = ""; //07-08-2015
                    string OpeningBalType = ""; //07-08-2015
                    // The returned amount adjusts the credit total by ClosingBalType, and the ref
                    // amount ClosingBalAmt adjusts the debit total by OpeningBalType: sign D adds,
                    // any other value subtracts.
                    double ClosingBalamt1 = ObjLedgerDL.GetOpeningClosingStock(ref ClosingBalAmt, ref ClosingBalType,
                                                                               ref OpeningBalType, FYear1);
                    if (ClosingBalType == "D")
                    {
                        ProfitNLossCamt = ProfitNLossCamt + ClosingBalamt1;
                    }
                    else
                    {
                        ProfitNLossCamt = ProfitNLossCamt - ClosingBalamt1;
                    }

                    if (OpeningBalType == "D")
                    {
                        ProfitNLossDamt = ProfitNLossDamt + ClosingBalAmt;
                    }
                    else
                    {
                        ProfitNLossDamt = ProfitNLossDamt - ClosingBalAmt;
                    }
                    double amt1 = 0;
                    // The larger of the two totals decides where the figure goes. Debit 900
                    // against credit 600 with IsPLExists "C" and AccOpBal1 50 gives 900 - 600 + 50
                    // = 350, written on the right at row N+2 and added to the right total; any
                    // other sign gives 900 - 600 - 50 = 250.
                    if (ProfitNLossDamt > ProfitNLossCamt)
                    {
                        if (IsPLExists == "C")
                        {
                            amt1 = ProfitNLossDamt - ProfitNLossCamt + AccOpBal1; //28-08-2015
                        }
                        else
                        {
                            amt1 = ProfitNLossDamt - ProfitNLossCamt - AccOpBal1; //28-08-2015
                        }

                        amt1 = Math.Round(amt1, 2);
                        // The amount is written even when it is zero or negative; only a positive
                        // amount gets its label.
                        dataGridView1[10, GrandTotalIndex + 2].Value = amt1;
                        TotCAmt = TotCAmt + amt1;
                        if (amt1 > 0)
                        {
                            dataGridView1[7, GrandTotalIndex + 2].Value = "NET PROFIT";
                        }
                    }
                    else
                    {
                        // Otherwise the figure goes on the left at row N+2 and into the left
                        // total, with AccOpBal1 subtracted for sign "C" and added for any other
                        // sign, the reverse of the branch above.
                        if (IsPLExists == "C")
                        {
                            amt1 = ProfitNLossCamt - ProfitNLossDamt - AccOpBal1; //28-08-2015
                        }
                        else
                        {
                            amt1 = ProfitNLossCamt - ProfitNLossDamt + AccOpBal1; //28-08-2015
                        }

                        amt1 = Math.Round(amt1, 2);
                        dataGridView1[4, GrandTotalIndex + 2].Value = amt1;
                        TotDAmt = TotDAmt + amt1;
                        if (amt1 > 0)
                        {
                            dataGridView1[1, GrandTotalIndex + 2].Value = "NET LOSS";
                        }
                    }
                    string OpeningBalDrCr = "";
                    // The opening difference for FYear1 is placed by its sign: a "C" value is
                    // shown and added on the left, any other sign on the right, and a value that
                    // is not positive blanks both cells of row N+1 on that side.
                    double OpnBalLastYear = ObjLedgerDL.GetOpeningBalanceforLastBalSheet(ref OpeningBalDrCr, FYear1);

                    if (OpeningBalDrCr == "C")
                    {
                        if (OpnBalLastYear > 0)
                        {

                            dataGridView1[1, GrandTotalIndex + 1].Value = "Difference in opening Bal"; //03-08-2015 Credit
                            dataGridView1[4, GrandTotalIndex + 1].Value = Math.Round(OpnBalLastYear, 2);//12-07-2015

                            TotDAmt = TotDAmt + OpnBalLastYear;
                        }
                        else
                        {
                            dataGridView1[1, GrandTotalIndex + 1].Value = ""; //03-08-2015 Credit
                            dataGridView1[4, GrandTotalIndex + 1].Value = ""; //03-08-2015 Credit
                        }
                    }
                    else
                    {
                        if (OpnBalLastYear > 0)
                        {
                            dataGridView1[7, GrandTotalIndex + 1].Value = "Difference in opening Bal"; //03-08-2015 Debit
                            dataGridView1[10, GrandTotalIndex + 1].Value = Math.Round(OpnBalLastYear, 2);
                            TotCAmt = TotCAmt + OpnBalLastYear;
                        }
                        else
                        {
                            dataGridView1[7, GrandTotalIndex + 1].Value = ""; //03-08-2015 Debit
                            dataGridView1[10, GrandTotalIndex + 1].Value = ""; //03-08-2015 Debit
                        }
                    }

                }

                // Totals are rounded once more before display, since some pieces added in the
                // branches above, such as the opening difference, were added unrounded.
                TotCAmt = Math.Round(TotCAmt, 2);
                TotDAmt = Math.Round(TotDAmt, 2);
                dataGridView1[1, GrandTotalIndex + 4].Value = "---TOTAL AMOUNT---";
                dataGridView1[7, GrandTotalIndex + 4].Value = "---TOTAL AMOUNT---";
                dataGridView1[4, GrandTotalIndex + 4].Value = Math.Round(TotDAmt, 2);
                dataGridView1[10, GrandTotalIndex + 4].Value = Math.Round(TotCAmt, 2);

                #endregion

                //15-05-2015
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor =
                    Program.GridViewLastRorBackColor;
                // The last row, which holds the totals after the insert above, takes the colours
                // set in Program for a grid's last row.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor =
                    Program.GridViewLastRorForeColor;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        /// <summary>
        /// Wired to CellContentClick with an empty body, so clicks on cell content do nothing.
        /// </summary>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Wired to SelectionChanged with an empty body; selecting rows has no effect on the form.
        /// </summary>
        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Wired to the month label's Click with an empty body.
        /// </summary>
        private void label1_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Redraws the grid from the cached LstSetting with no database read for the rows. Checked
        /// keeps the layout of fillGVNew, debit amounts on the left and credit amounts on the
        /// right; unchecked puts credit amounts, with their C accounts, on the left and debit
        /// amounts, with their D accounts, on the right, liability groups first on the left and
        /// asset groups first on the right.
        /// </summary>
        private void AssLiab_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Only the header texts of columns 1 and 7 change; columns 1 to 6 remain the left
                // side in both states.
                if (!AssLiab.Checked)
                {
                    dataGridView1.Columns[1].HeaderText = "Liabilities";
                    dataGridView1.Columns[7].HeaderText = "Assets";
                }

                if (AssLiab.Checked)
                {
                    dataGridView1.Columns[7].HeaderText = "Liabilities";
                    dataGridView1.Columns[1].HeaderText = "Assets";
                }
                double TotDAmt = 0;
                double TotCAmt = 0;
                int Count = LstSetting.Count;
                int DRIndex = 0;
                int CRIndex = 0;
                int DRIndex2 = 0;

                #region Declaration

                // All rows are cleared before the redraw, so no row from the other layout is left
                // behind.
                dataGridView1.Rows.Clear();

                for (int i = DRIndex2; i < Count; i++)
                {
                    // _ValueFirst and _ValueSecond are the types drawn first on the left and on
                    // the right, _ValueSecond1 and _ValueFirst1 the account signs listed under
                    // left and right groups, and _ValueFirst2 and _ValueSecond2 the left and right
                    // amounts; they are set for each group so one block of code serves both
                    // states.
                    string _ValueFirst = "A";
                    string _ValueSecond = "L";
                    string _ValueFirst1 = "C";
                    string _ValueSecond1 = "D";
                    double _ValueFirst2 = LstSetting[i].DebitAmt;
                    double _ValueSecond2 = LstSetting[i].CreditAmt;
                    // 25-03-2016
                    if (!AssLiab.Checked)
                    {
                        _ValueFirst = "L";
                        _ValueSecond = "A";
                        _ValueFirst1 = "D";
                        _ValueSecond1 = "C";
                        _ValueFirst2 = LstSetting[i].CreditAmt;
                        _ValueSecond2 = LstSetting[i].DebitAmt;
                    }
                    // Amounts are rounded before the positive tests, so an amount below 0.005
                    // takes no row here, while fillGVNew, which tests the raw value, shows it as
                    // 0.
                    _ValueFirst2 = Math.Round(_ValueFirst2, 2);
                    _ValueSecond2 = Math.Round(_ValueSecond2, 2);

                    #endregion

                    //02-12-2015 To Removing Renaming Net Loss--Net Profit on Column
                    if (LstSetting[i].Type__T_Type == _ValueFirst)
                    {
                        if (_ValueFirst2 > 0)
                        {
                            if (!(DRIndex + 1 < dataGridView1.Rows.Count))
                            {
                                dataGridView1.Rows.Add();
                            }
                            dataGridView1[1, DRIndex].Value = LstSetting[i].GrpDisplayName__T_GrpDisplayName;
                            dataGridView1[2, DRIndex].Value = LstSetting[i].GrpId__T_GrpId;
                            dataGridView1.Rows[DRIndex].Cells[1].Style.ForeColor = Color.Green;
                            dataGridView1.Rows[DRIndex].Cells[4].Style.ForeColor = Color.Green;
                            dataGridView1.Rows[DRIndex].Cells[1].Style.BackColor = Color.LightSkyBlue; //10-10-2015
                            dataGridView1.Rows[DRIndex].Cells[3].Style.BackColor = Color.LightSkyBlue; //10-10-2015
                            dataGridView1.Rows[DRIndex].Cells[4].Style.BackColor = Color.LightSkyBlue; //10-10-2015
                            dataGridView1[4, DRIndex].Value = Math.Round(_ValueFirst2, 2);
                            TotDAmt += Math.Round(_ValueFirst2, 2);
                            TotDAmt = Math.Round(TotDAmt, 2);
                            dataGridView1[5, DRIndex].Value = LstSetting[i].Level__T_Level;
                            dataGridView1[6, DRIndex].Value = LstSetting[i].Type__T_Type;

                            int j = 0;
                            int CRectr = 0;
                            for (j = 0; j < LstSetting[i].Account.Count; j++)
                            {
                                if ((((baseAccount)LstSetting[i].Account[j]).OpeningSign__AM_OpeningSign == _ValueSecond1) && (((baseAccount)LstSetting[i].Account[j]).Opening__AM_Opening > 0))
                                {
                                    if (!(DRIndex + CRectr + 2 < dataGridView1.Rows.Count))
                                    {
                                        dataGridView1.Rows.Add();
                                    }
                                    dataGridView1[1, DRIndex + CRectr + 1].Value = "       " + ((baseAccount)LstSetting[i].Account[j]).Name__AM_AccName;
                                    dataGridView1[2, DRIndex + CRectr + 1].Value = ((baseAccount)LstSetting[i].Account[j]).Id__AM_AccId;

                                    // Unlike fillGVNew, the account opening is written here
                                    // without rounding.
                                    dataGridView1[3, DRIndex + CRectr + 1].Value = (((baseAccount)LstSetting[i].Account[j]).Opening__AM_Opening) + "   " + ((baseAccount)LstSetting[i].Account[j]).OpeningSign__AM_OpeningSign;
                                    CRectr++;
                                }
                            }
                            DRIndex = DRIndex + CRectr + 1;

                        }
                    }
                    if (LstSetting[i].Type__T_Type == _ValueSecond)
                    {
                        if (_ValueSecond2 > 0)
                        {
                            if (!(CRIndex + 1 < dataGridView1.Rows.Count))
                            {
                                dataGridView1.Rows.Add();
                            }

                            dataGridView1[7, CRIndex].Value = LstSetting[i].GrpDisplayName__T_GrpDisplayName;
                            dataGridView1[8, CRIndex].Value = LstSetting[i].GrpId__T_GrpId;
                            dataGridView1.Rows[CRIndex].Cells[7].Style.ForeColor = Color.Red;
                            dataGridView1.Rows[CRIndex].Cells[10].Style.ForeColor = Color.Red;
                            dataGridView1.Rows[CRIndex].Cells[7].Style.BackColor = Color.LightSteelBlue; //10-10-2015
                            dataGridView1.Rows[CRIndex].Cells[9].Style.BackColor = Color.LightSteelBlue; //10-10-2015
                            dataGridView1.Rows[CRIndex].Cells[10].Style.BackColor = Color.LightSteelBlue; //10-10-2015
                            dataGridView1[10, CRIndex].Value = Math.Round(_ValueSecond2, 2);
                            TotCAmt += Math.Round(_ValueSecond2, 2);
                            TotCAmt = Math.Round(TotCAmt, 2);
                            dataGridView1[11, CRIndex].Value = LstSetting[i].Level__T_Level;
                            dataGridView1[12, CRIndex].Value = LstSetting[i].Type__T_Type;
                            int j1 = 0;
                            int CRectr = 0;
                            for (j1 = 0; j1 < LstSetting[i].Account.Count; j1++)
                            {
                                if ((((baseAccount)LstSetting[i].Account[j1]).OpeningSign__AM_OpeningSign == _ValueFirst1) && (((baseAccount)LstSetting[i].Account[j1]).Opening__AM_Opening > 0))
                                {
                                    if (!(CRIndex + CRectr + 2 < dataGridView1.Rows.Count))
                                    {
                                        dataGridView1.Rows.Add();
                                    }
                                    dataGridView1[7, CRIndex + CRectr + 1].Value = "      " + ((baseAccount)LstSetting[i].Account[j1]).Name__AM_AccName;
                                    dataGridView1[8, CRIndex + CRectr + 1].Value = ((baseAccount)LstSetting[i].Account[j1]).Id__AM_AccId;
                                    dataGridView1[9, CRIndex + CRectr + 1].Value = (((baseAccount)LstSetting[i].Account[j1]).Opening__AM_Opening) + "   " + ((baseAccount)LstSetting[i].Account[j1]).OpeningSign__AM_OpeningSign;
                                    CRectr++;
                                }
                            }
                            CRIndex = CRIndex + CRectr + 1;

                        }
                    }
                }

                // 15-04-2016                
                for (int i = DRIndex2; i < Count; i++)
                {
                    //02-12-2015 To Removing Renaming Net Loss--Net Profit on Column

                    #region Liability Debit

                    string _ValueFirst = "A";
                    // The same role variables are set again for the second pass, since the first
                    // loop's copies are scoped to that loop.
                    string _ValueSecond = "L";
                    string _ValueFirst1 = "C";
                    string _ValueSecond1 = "D";
                    double _ValueFirst2 = LstSetting[i].DebitAmt;
                    double _ValueSecond2 = LstSetting[i].CreditAmt;
                    // 25-03-2016
                    if (!AssLiab.Checked)
                    {
                        _ValueFirst = "L";
                        _ValueSecond = "A";
                        _ValueFirst1 = "D";
                        _ValueSecond1 = "C";
                        _ValueFirst2 = LstSetting[i].CreditAmt;
                        _ValueSecond2 = LstSetting[i].DebitAmt;
                    }
                    _ValueFirst2 = Math.Round(_ValueFirst2, 2);
                    _ValueSecond2 = Math.Round(_ValueSecond2, 2);

                    // Second pass with the types reversed: groups of type _ValueSecond with a left
                    // amount continue the left column, and groups of type _ValueFirst with a right
                    // amount continue the right column, each below the blocks of the first pass.
                    if (LstSetting[i].Type__T_Type == _ValueSecond)
                    {
                        if (_ValueFirst2 > 0)
                        {
                            if (!(DRIndex + 1 < dataGridView1.Rows.Count))
                            {
                                dataGridView1.Rows.Add();
                            }
                            dataGridView1[1, DRIndex].Value = LstSetting[i].GrpDisplayName__T_GrpDisplayName;
                            dataGridView1[2, DRIndex].Value = LstSetting[i].GrpId__T_GrpId;
                            dataGridView1.Rows[DRIndex].Cells[1].Style.ForeColor = Color.Green;
                            dataGridView1.Rows[DRIndex].Cells[4].Style.ForeColor = Color.Green;
                            dataGridView1.Rows[DRIndex].Cells[1].Style.BackColor = Color.LightSkyBlue; //10-10-2015
                            dataGridView1.Rows[DRIndex].Cells[3].Style.BackColor = Color.LightSkyBlue; //10-10-2015
                            dataGridView1.Rows[DRIndex].Cells[4].Style.BackColor = Color.LightSkyBlue; //10-10-2015
                            dataGridView1[4, DRIndex].Value = Math.Round(_ValueFirst2, 2);
                            TotDAmt += Math.Round(_ValueFirst2, 2);
                            TotDAmt = Math.Round(TotDAmt, 2);
                            dataGridView1[5, DRIndex].Value = LstSetting[i].Level__T_Level;
                            dataGridView1[6, DRIndex].Value = LstSetting[i].Type__T_Type;

                            int j = 0;
                            int CRectr = 0;
                            for (j = 0; j < LstSetting[i].Account.Count; j++)
                            {
                                if ((((baseAccount)LstSetting[i].Account[j]).OpeningSign__AM_OpeningSign == _ValueSecond1) && (((baseAccount)LstSetting[i].Account[j]).Opening__AM_Opening > 0))
                                {
                                    if (!(DRIndex + CRectr + 2 < dataGridView1.Rows.Count))
                                    {
                                        dataGridView1.Rows.Add();
                                    }
                                    dataGridView1[1, DRIndex + CRectr + 1].Value = "       " + ((baseAccount)LstSetting[i].Account[j]).Name__AM_AccName;
                                    dataGridView1[2, DRIndex + CRectr + 1].Value = ((baseAccount)LstSetting[i].Account[j]).Id__AM_AccId;
                                    dataGridView1[3, DRIndex + CRectr + 1].Value = (((baseAccount)LstSetting[i].Account[j]).Opening__AM_Opening) + "   " + ((baseAccount)LstSetting[i].Account[j]).OpeningSign__AM_OpeningSign;

                                    CRectr++;
                                }
                            }
                            DRIndex = DRIndex + CRectr + 1;

                        }
                    }

                    #endregion

                    #region Assets Credit

                    if (LstSetting[i].Type__T_Type == _ValueFirst)
                    {
                        if (_ValueSecond2 > 0)
                        {
                            if (!(CRIndex + 1 < dataGridView1.Rows.Count))
                            {
                                dataGridView1.Rows.Add();

                            }

                            dataGridView1[7, CRIndex].Value = LstSetting[i].GrpDisplayName__T_GrpDisplayName;
                            dataGridView1[8, CRIndex].Value = LstSetting[i].GrpId__T_GrpId;
                            dataGridView1.Rows[CRIndex].Cells[7].Style.ForeColor = Color.Red;
                            dataGridView1.Rows[CRIndex].Cells[10].Style.ForeColor = Color.Red;
                            dataGridView1.Rows[CRIndex].Cells[7].Style.BackColor = Color.LightSteelBlue; //10-10-2015
                            dataGridView1.Rows[CRIndex].Cells[9].Style.BackColor = Color.LightSteelBlue; //10-10-2015
                            dataGridView1.Rows[CRIndex].Cells[10].Style.BackColor = Color.LightSteelBlue; //10-10-2015
                            dataGridView1[10, CRIndex].Value = Math.Round(_ValueSecond2, 2);
                            TotCAmt += _ValueSecond2;
                            TotCAmt = Math.Round(TotCAmt, 2);
                            dataGridView1[11, CRIndex].Value = LstSetting[i].Level__T_Level;
                            dataGridView1[12, CRIndex].Value = LstSetting[i].Type__T_Type;
                            int j1 = 0;
                            int CRectr = 0;
                            for (j1 = 0; j1 < LstSetting[i].Account.Count; j1++)
                            {
                                if ((((baseAccount)LstSetting[i].Account[j1]).OpeningSign__AM_OpeningSign == _ValueFirst1) && (((baseAccount)LstSetting[i].Account[j1]).Opening__AM_Opening > 0))
                                {
                                    if (!(CRIndex + CRectr + 2 < dataGridView1.Rows.Count))
                                    {
                                        dataGridView1.Rows.Add();
                                    }
                                    dataGridView1[7, CRIndex + CRectr + 1].Value = "      " + ((baseAccount)LstSetting[i].Account[j1]).Name__AM_AccName;
                                    dataGridView1[8, CRIndex + CRectr + 1].Value = ((baseAccount)LstSetting[i].Account[j1]).Id__AM_AccId;
                                    dataGridView1[9, CRIndex + CRectr + 1].Value = (((baseAccount)LstSetting[i].Account[j1]).Opening__AM_Opening) + "   " + ((baseAccount)LstSetting[i].Account[j1]).OpeningSign__AM_OpeningSign;
                                    CRectr++;

                                }
                            }
                            CRIndex = CRIndex + CRectr + 1;

                        }
                    }

                    #endregion
                }

                #region 12-08-2015

                //12-07-2015
                int GrandTotalIndex = dataGridView1.Rows.Count;
                // Same five-row insert as in fillGVNew, with the opening difference in row N+1 and
                // the totals in row N+4; row N+2, where fillGVNew puts the profit or loss, is left
                // empty by this redraw.
                dataGridView1.Rows.Insert(GrandTotalIndex - 1, 5); //-1 FOR AVIODS LAST ROW BROWN COLOUR



                string OpeningBalDrCr = "";
                double OpnBalLastYear = ObjLedgerDL.GetOpeningBalanceforBalSheet(ref OpeningBalDrCr);
                // No first-year check is made here: the gap always goes on the larger side and
                // both totals then show the smaller sum, as in the first-year branch of fillGVNew.
                // With equal sums the else branch writes a difference of 0 on the right, together
                // with its label.
                if (AssLiab.Checked)
                {
                    if (TotDAmt > TotCAmt)
                    {
                        //03-08-2015 For 1st Yr CLosing Bal
                        dataGridView1[1, GrandTotalIndex + 1].Value = "Difference in opening Bal"; //03-08-2015

                        TotDAmt = TotDAmt - TotCAmt;
                        dataGridView1[4, GrandTotalIndex + 1].Value = Math.Round(TotDAmt, 2);

                        TotDAmt = TotCAmt;
                        TotDAmt = Math.Round(TotDAmt, 2);



                    }
                    else
                    {
                        //03-08-2015 For 1st Yr CLosing Bal
                        dataGridView1[7, GrandTotalIndex + 1].Value = "Difference in opening Bal";//03-08-2015
                        TotCAmt = TotCAmt - TotDAmt;
                        dataGridView1[10, GrandTotalIndex + 1].Value = Math.Round(TotCAmt, 2);

                        TotCAmt = TotDAmt;
                        TotCAmt = Math.Round(TotCAmt, 2); //12-07-2015

                    }
                    dataGridView1[1, GrandTotalIndex + 4].Value = "---TOTAL AMOUNT---";
                    dataGridView1[7, GrandTotalIndex + 4].Value = "---TOTAL AMOUNT---";
                    dataGridView1[4, GrandTotalIndex + 4].Value = Math.Round(TotDAmt, 2);
                    dataGridView1[10, GrandTotalIndex + 4].Value = Math.Round(TotCAmt, 2);
                }
                else
                {
                    //06-08-2015


                    if (TotDAmt > TotCAmt)
                    {
                        //03-08-2015 For 1st Yr CLosing Bal
                        dataGridView1[1, GrandTotalIndex + 1].Value = "Difference in opening Bal"; //03-08-2015
                        TotDAmt = TotDAmt - TotCAmt;
                        dataGridView1[4, GrandTotalIndex + 1].Value = Math.Round(TotDAmt, 2);

                        TotDAmt = TotCAmt;
                        TotDAmt = Math.Round(TotDAmt, 2);



                    }
                    else
                    {
                        //03-08-2015 For 1st Yr CLosing Bal
                        dataGridView1[7, GrandTotalIndex + 1].Value = "Difference in opening Bal";//03-08-2015
                        TotCAmt = TotCAmt - TotDAmt;
                        dataGridView1[10, GrandTotalIndex + 1].Value = Math.Round(TotCAmt, 2);

                        TotCAmt = TotDAmt;
                        TotCAmt = Math.Round(TotCAmt, 2); //12-07-2015


                    }
                    dataGridView1[1, GrandTotalIndex + 4].Value = "---TOTAL AMOUNT---";
                    dataGridView1[7, GrandTotalIndex + 4].Value = "---TOTAL AMOUNT---";
                    // Both totals are equal after the branch above, so writing them crosswise
                    // shows the same numbers in columns 4 and 10.
                    dataGridView1[10, GrandTotalIndex + 4].Value = Math.Round(TotDAmt, 2);
                    dataGridView1[4, GrandTotalIndex + 4].Value = Math.Round(TotCAmt, 2);
                }
                #endregion
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Print Option

        /// <summary>
        /// Each print first calls Delete_rpt_finalaccounts for Program.oGlobal.MacId, then builds
        /// one record per grid row except the last, numbered from 1 in both Id and SrNo, saves
        /// them, and opens rptBalanceSheet.rpt in the viewer.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                ObjLedgerDL.Delete_rpt_finalaccounts(Program.oGlobal.MacId);
                List<RptFinalAccounts> Ltp = new List<RptFinalAccounts>();
                int rowCnt = dataGridView1.Rows.Count;//12-07-2015            
                // The last row is left out of the records because it holds the totals, which each
                // record carries in its balance fields instead.
                for (int i = 0; i < rowCnt - 1; i++)//12-07-2015
                {
                    RptFinalAccounts OD = new RptFinalAccounts(Program.MyCmp2, Program.oGlobal);
                    OD.Id__T_Id = i + 1;
                    OD.MacId__T_MacId = Program.oGlobal.MacId;
                    OD.SrNo__T_SrNo = i + 1;
                    OD.Visible__T_Visible = 'Y';
                    // A null cell leaves the matching record field unset, so blank halves of a row
                    // still produce a record.
                    if (dataGridView1[1, i].Value != null)
                    {
                        OD.PrtDebitName__T_PrtDebitName = dataGridView1[1, i].Value.ToString();
                    }
                    if (dataGridView1[2, i].Value != null)
                    {
                        // Id, level and type cells must hold parseable text. A blank string in
                        // columns 2, 5 or 6 throws here and aborts the print through the catch.
                        // Columns 4 and 10 to 12 are checked for "" first, because the difference
                        // cells can be set to "".
                        OD.PrtDebiitId__T_PrtDebiitId = Convert.ToInt64(dataGridView1[2, i].Value.ToString());
                    }
                    if (dataGridView1[3, i].Value != null)
                    {
                        // Columns 3 and 9 hold the account opening and its sign as one text value,
                        // so they are copied as strings without conversion.
                        OD.PrtDebitAmt__T_PrtDebitAmt = dataGridView1[3, i].Value.ToString();
                    }
                    if ((dataGridView1[4, i].Value != null) && (dataGridView1[4, i].Value.ToString() != ""))
                    {
                        OD.PrtDebitTotalAmt__T_PrtDebitTotalAmt = Convert.ToDouble(dataGridView1[4, i].Value.ToString());
                    }

                    if (dataGridView1[5, i].Value != null)
                    {
                        OD.PrtDLevel__T_PrtDLevel = int.Parse(dataGridView1[5, i].Value.ToString());
                    }
                    if (dataGridView1[6, i].Value != null)
                    {
                        OD.PrtDType__T_PrtDType = Convert.ToChar(dataGridView1[6, i].Value.ToString());
                    }


                    if (dataGridView1[7, i].Value != null)
                    {
                        OD.PrtCreditName__T_PrtCreditName = dataGridView1[7, i].Value.ToString();
                    }
                    if (dataGridView1[8, i].Value != null)
                    {
                        OD.PrtCreditId__T_PrtCreditId = Convert.ToInt64(dataGridView1[8, i].Value.ToString());
                    }
                    if (dataGridView1[9, i].Value != null)
                    {
                        OD.PrtCreditAmt__T_PrtCreditAmt = dataGridView1[9, i].Value.ToString();
                    }
                    if ((dataGridView1[10, i].Value != null) && (dataGridView1[10, i].Value.ToString() != ""))
                    {
                        OD.PrtCreditTotalAmt__T_PrtCreditTotalAmt = Convert.ToDouble(dataGridView1[10, i].Value.ToString());
                    }
                    if ((dataGridView1[11, i].Value != null) && (dataGridView1[11, i].Value.ToString() != ""))
                    {
                        OD.PrtCLevel__T_PrtCLevel = int.Parse(dataGridView1[11, i].Value.ToString());
                    }
                    if ((dataGridView1[12, i].Value != null) && (dataGridView1[12, i].Value.ToString() != ""))
                    {
                        OD.PrtCType__T_PrtCType = Convert.ToChar(dataGridView1[12, i].Value.ToString());
                    }

                    // The debit balance is read from column 4 and the credit balance from column
                    // 10 of the last row.
                    OD.DebitBal__T_DebitBal = Convert.ToDouble(dataGridView1[4, rowCnt - 1].Value.ToString());//12-07-2015
                    OD.CreditBal__T_CreditBal = Convert.ToDouble(dataGridView1[10, rowCnt - 1].Value.ToString());//12-07-2015
                    //18-08-2015
                    if (AssLiab.Checked)
                    {
                        // Extra1 and Extra2 carry the captions of the left and right sides, in
                        // step with the header texts set in AssLiab_CheckedChanged.
                        OD.Extra1__T_Extra1 = "Assests";
                        OD.Extra2__T_Extra2 = "Liabilities";
                    }
                    else
                    {
                        OD.Extra1__T_Extra1 = "Liabilities";
                        OD.Extra2__T_Extra2 = "Assests";
                    }

                    Ltp.Add(OD);
                }
                //12-07-2015

                RptFinalAccounts obj = new RptFinalAccounts(Program.MyCmp2, Program.oGlobal);
                // The records are saved in one call after the loop, so a conversion error in any
                // row ends in the catch before anything is saved, after the delete has already
                // run.
                obj.SaveIntoRptFinalAccounts(Ltp);
                string Report = "rptBalanceSheet.rpt";

                rptViewerCustomer frm = new rptViewerCustomer();
                frm.ReportName = Report.ToString();
                frm.ReportPath = Program.oGlobal.RptPath;
                // ParameterFieldCount is 3, while only item[0] is filled here, with the machine id
                // as text.
                frm.ParameterFieldCount = 3;
                frm.item[0] = Program.oGlobal.MacId.ToString();
                // The viewer opens modeless through Show, so this form stays usable while the
                // report is displayed.
                frm.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        #endregion

        private void txtSerch_Leave(object sender, EventArgs e)
        {
        }

        private void frmLastBalanceSheet_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clears the selected customer, item, supplier and agent ids held in Program.oGlobal,
            // which other code reads as the current selection.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // Puts a fresh instance into Program.frmZBalanceSheetLastYear, so the next opening of
            // the form through that field starts from an instance that has not been closed.
            Program.frmZBalanceSheetLastYear = new frmLastBalanceSheet();
        }

        private void btnExcel_Click(object sender, EventArgs e)
        {
            // The export runs only when the grid has rows; otherwise the click does nothing.
            if (dataGridView1.Rows.Count > 0)
            {
                try
                {
                    SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                    string path = "";

                    if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        path = saveFileDialog1.FileName;
                    }
                    else
                    {
                        // Cancelling the dialog ends the export before any file is created.
                        return;
                    }
                    // Writes tab-separated plain text, one grid row per line, into a file named
                    // with the chosen name followed by ".xls".
                    System.IO.StreamWriter excel = new System.IO.StreamWriter(path + ".xls");
                    // Only visible columns are written, header texts upper-cased and each followed
                    // by a tab, so header and data columns line up.
                    for (int j = 0; j < dataGridView1.Columns.Count; j++)
                        if (dataGridView1.Columns[j].Visible == true)
                            excel.Write(dataGridView1.Columns[j].HeaderText.ToString().ToUpper() + "\t");

                    excel.WriteLine();
                    // Every row is written, including the totals row and the blank rows inserted
                    // above it.
                    for (int j = 0; j < dataGridView1.Rows.Count; j++)
                    {
                        for (int k = 0; k < dataGridView1.Columns.Count; k++)
                        {
                            if (dataGridView1.Columns[k].Visible == true)
                            {
                                if (dataGridView1[k, j].Value != null)
                                {
                                    excel.Write(Convert.ToString(dataGridView1[k, j].Value) + "\t");
                                }
                                else
                                {
                                    // A null cell still writes its tab, which keeps the later
                                    // cells in their columns.
                                    excel.Write("\t");
                                }
                            }
                        }
                        excel.WriteLine();
                    }
                    // The file is closed only after all rows are written; if writing throws, the
                    // catch shows the message in place of the success box.
                    excel.Close();
                    MessageBox.Show(@"Data Exported Successfully");
                }
                catch (Exception ex1)
                {
                    MessageBox.Show(ex1.Message);
                }
            }
        }
    }
}
