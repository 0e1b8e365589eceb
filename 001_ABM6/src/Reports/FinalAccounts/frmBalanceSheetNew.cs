/*
 * Builds a two-sided balance sheet in one grid for a chosen month or the whole financial year, and
 * lets the user print it, export it or open an account's ledger from it. Loading builds the
 * columns and combos and then calls fillGVNew. FilterFlag stays "F" until that first fill, so
 * combo events raised during setup only set Sdate and Edate. Later changes to month, format, side
 * order or the group-wise box redraw through fillGVNew, the two Groupby methods or
 * AssLiab_CheckedChanged. These share one LedgerDL instance, the cached group list in LstSetting
 * and the Profit and Loss fields. Print and Show Ledger read back fixed column positions and cell
 * colours, so those must stay in step with the fill methods.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using ABM6_Account.Defination;
using ABM6_Account;
using ABM6_Reports.Defination;
using ABM6_Reports.DataLayer;


namespace ABM_6.Reports.FinalAccounts
{
    public partial class frmBalanceSheetNew : Form
    {
        #region VairDeclaration
        /// <summary>
        /// Every catch block rebuilds this from the form's type name, the failing method's name and
        /// the exception's message and source, then shows it and writes it to the exception log.
        /// </summary>
        string LogMessage = "";
        /// <summary>
        /// Created together with the form from the global company and settings objects. Every fill
        /// method and Print use this one instance for their reads and for clearing and saving
        /// report rows.
        /// </summary>
        LedgerDL ObjLedgerDL = new LedgerDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Start of the reporting range as a yyyy-MM-dd string. Only cmbMonth_SelectedIndexChanged
        /// sets it. The fills pass it to LedgerDL, and Print parses it back with Convert.ToDateTime
        /// to print the range.
        /// </summary>
        private string Sdate = "";
        /// <summary>
        /// End of the range in the same format. Fill_MonthCombo selects the first month item, which
        /// raises the month handler and sets both ends before fillGVNew first runs at load.
        /// </summary>
        private string Edate = "";
        string Year = System.DateTime.Now.Year.ToString();
        /// <summary>
        /// Filled by reference from the trading and profit-and-loss reads and then adjusted for
        /// stock in each full fill. AssLiab_CheckedChanged reuses the values left here without
        /// reading them again, so it shows the net figure of the last fill.
        /// </summary>
        private double Profit = 0;
        /// <summary>
        /// Comparing the two fields picks the side. Profit greater than Loss gives a net profit
        /// row. Anything else, equality included, gives a net loss row.
        /// </summary>
        private double Loss = 0;
        /// <summary>
        /// Holds "F" while the form loads and "T" once the first fill is done. The month and format
        /// handlers fill the grid only when it is "T", so combo values set during load cause no
        /// extra queries or draws.
        /// </summary>
        private string FilterFlag = "F";


        /// <summary>
        /// Group rows returned by ReadAmtForBalanceSheetNewD_280117. Each has a type ("A" or "L"),
        /// debit and credit amounts, level, display name, id and an Account list. Each fill
        /// replaces the list. AssLiab_CheckedChanged redraws from it without a new read, so it
        /// reflects the last fill's dates and format.
        /// </summary>
        List<SettingFA> LstSetting = new List<SettingFA>();
        List<SettingFA> LstStng = new List<SettingFA>();
        #endregion

        /// <summary>
        /// Only builds the controls. Data loading waits for the Load event, and the designer wires
        /// every handler used below.
        /// </summary>
        public frmBalanceSheetNew()
        {
            InitializeComponent();
        }
        private void frmBalanceSheetNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // Columns must exist before the combos are filled. Setting cmbFormat.Text raises
                // the format handler, which may hide or resize columns by index.
                AddColumn();
                Weldano.AmiTheme2016.ApplyTheme(this);
                // Selecting the first month item raises cmbMonth_SelectedIndexChanged, which sets
                // Sdate and Edate to the whole year. FilterFlag is still "F", so no fill happens
                // yet.
                Fill_MonthCombo();
                Fill_PrintCombo();
                // The form compares these format strings literally in many places, so the item
                // texts "Formate1" and "Formate2" must stay exactly as written here.
                cmbFormat.Items.Add("Formate1");
                cmbFormat.Items.Add("Formate2");
                // Setting the text raises cmbFormat_SelectedIndexChanged. It unticks group-wise,
                // ticks AssLiab and, for Formate1, runs AddColumn a second time. It skips the fill
                // because FilterFlag is still "F".
                cmbFormat.Text = "Formate1";
                #region Context Menu
                // The context menu is one global strip. It is emptied and refilled with this
                // form's handlers each time the form loads. Its entries call the same handlers as
                // the buttons, so menu and buttons behave alike.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("Copy", ABM_6.Properties.Resources.Copy, CopyDataGridData_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Show Ledger", null, btnShowLedger_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Excel Report", null, btnExcel_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print, btnPrint_Click);
                
                // With the strip attached to the grid, right-click works on the row and cell that
                // Show Ledger reads as current.
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                #endregion
                // The first draw always uses the normal layout, the whole-year range set during
                // Fill_MonthCombo and the Formate1 columns.
                fillGVNew();
                // Set only after the first fill, so from here on month and format changes redraw
                // the grid.
                FilterFlag = "T";
                cmbMonth.Focus();
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                // If a setup step throws, the later steps do not run. FilterFlag then stays "F",
                // and month or format changes no longer redraw the grid.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        /// <summary>
        /// Lists the twelve months of a financial year that starts in April, after an all-months
        /// entry. Each item begins with its month number padded to two characters ("4 " or "10").
        /// That prefix is the only part cmbMonth_SelectedIndexChanged reads, so the text after it
        /// can change freely.
        /// </summary>
        public void Fill_MonthCombo()
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // Program.CurrentYear must hold two years joined by a hyphen. The part before the
                // first hyphen labels April to December and the part after it labels January to
                // March. Without a hyphen, IndexOf gives -1 and Substring throws, so the catch
                // shows the message and leaves the combo empty.
                string CurrentYear = Program.CurrentYear;
                string FromYear, ToYear;
                int Start = CurrentYear.IndexOf("-");
                FromYear = CurrentYear.Substring(0, Start);
                ToYear = CurrentYear.Substring(Start + 1);
                // Index 0 has no month number. Its first two characters are "--", which match no
                // month case and keep the whole-year range.
                cmbMonth.Items.Add("--- All Month ---");
                cmbMonth.Items.Add("4 . April - " + FromYear);
                cmbMonth.Items.Add("5 . May - " + FromYear);
                cmbMonth.Items.Add("6 . june - " + FromYear);
                cmbMonth.Items.Add("7 . july - " + FromYear);
                cmbMonth.Items.Add("8 . August - " + FromYear);
                cmbMonth.Items.Add("9 . September - " + FromYear);
                cmbMonth.Items.Add("10. Octomber - " + FromYear);
                cmbMonth.Items.Add("11. November - " + FromYear);
                cmbMonth.Items.Add("12. December - " + FromYear);
                cmbMonth.Items.Add("1 . Jan - " + ToYear);
                cmbMonth.Items.Add("2 . Feb - " + ToYear);
                cmbMonth.Items.Add("3 . March - " + ToYear);
                cmbMonth.Text = cmbMonth.Items[0].ToString();
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Adds the two print entries and selects the first, so the drop-down list never starts
        /// blank.
        /// </summary>
        public void Fill_PrintCombo()
        {
            try
            {
                cmbPrint.Items.Add("BalanceSheet");
                cmbPrint.Items.Add("BalanceSheet1");
                cmbPrint.Text = cmbPrint.Items[0].ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Rebuilds the grid's columns from the shared "Balancesheet" column list. The rest of the
        /// form writes and reads fixed indexes. Columns 1 to 6 hold the left side's name, id,
        /// account amount, group amount, level and type, and columns 7 to 12 hold the right side in
        /// the same order. The list must therefore keep at least 13 columns in that order.
        /// </summary>
        public void AddColumn()
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // The columns are recreated here, so the hiding and widths that Formate2 applied
                // to the old column objects are lost. For that reason the format handler calls
                // this method when switching back to Formate1.
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                Weldano.AmiGridView.SetGridViewList("Balancesheet", ref dataGridView1);
                dataGridView1.RowHeadersVisible = false;
                // Set after the helper runs, so this value wins over the designer's single
                // selection and over anything the helper sets.
                dataGridView1.MultiSelect = true;
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// The designer sets KeyPreview, so Escape closes the form even while the grid or a combo
        /// has focus.
        /// </summary>
        private void frmBalanceSheetNew_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Escape)
                {
                    Close();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Closing raises FormClosed, which clears the global selections and stores a fresh
        /// instance of the form.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Turns the chosen month into Sdate and Edate. Once loading is done, it redraws the grid
        /// in the mode the group-wise box selects. The side order is not passed on: fillGVNew
        /// always draws assets on the left, while the group-wise path follows AssLiab.
        /// </summary>
        private void cmbMonth_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // An empty text has fewer than two characters and makes Substring throw. The catch
                // reports it and leaves the previous dates in place.
                string Month = cmbMonth.Text.ToString();
                // The first two characters carry the month. They are "4 " to "9 " with a trailing
                // space, "10" to "12", and "1 " to "3 ". For the all-months item they are "--".
                Month = Month.Substring(0, 2);
                string CurrentYear = Program.CurrentYear;
                string FromYear, ToYear;
                // Same split as Fill_MonthCombo: FromYear is the text before the first hyphen and
                // ToYear the text after it.
                int Start = CurrentYear.IndexOf("-");
                FromYear = CurrentYear.Substring(0, Start);
                ToYear = CurrentYear.Substring(Start + 1);
                // The default is the whole financial year, from April 1 of FromYear to March 31 of
                // ToYear. It stays when no month case below matches, as for the all-months entry.
                Sdate = FromYear + "-04-01";
                Edate = ToYear + "-03-31";

                #region Define Date Range
                // Each case overwrites both ends with one calendar month. At most one case matches
                // because Month holds a single value. April to December use FromYear and January
                // to March use ToYear, so with CurrentYear "X-Y" the "1 ." item gives Y-01-01 to
                // Y-01-31.
                if (Month == "4 ")
                {
                    Sdate = FromYear + "-04-01";
                    Edate = FromYear + "-04-30";
                }
                if (Month == "5 ")
                {
                    Sdate = FromYear + "-05-01";
                    Edate = FromYear + "-05-31";
                }
                if (Month == "6 ")
                {
                    Sdate = FromYear + "-06-01";
                    Edate = FromYear + "-06-30";
                }
                if (Month == "7 ")
                {
                    Sdate = FromYear + "-07-01";
                    Edate = FromYear + "-07-31";
                }
                if (Month == "8 ")
                {
                    Sdate = FromYear + "-08-01";
                    Edate = FromYear + "-08-31";
                }
                if (Month == "9 ")
                {
                    Sdate = FromYear + "-09-01";
                    Edate = FromYear + "-09-30";
                }
                // The two-digit months need no trailing space, which is why their item labels have
                // no space before the dot.
                if (Month == "10")
                {
                    Sdate = FromYear + "-10-01";
                    Edate = FromYear + "-10-31";
                }
                if (Month == "11")
                {
                    Sdate = FromYear + "-11-01";
                    Edate = FromYear + "-11-30";
                }
                if (Month == "12")
                {
                    Sdate = FromYear + "-12-01";
                    Edate = FromYear + "-12-31";
                }
                if (Month == "1 ")
                {
                    Sdate = ToYear + "-01-01";
                    Edate = ToYear + "-01-31";
                }
                if (Month == "2 ")
                {
                    Sdate = ToYear + "-02-01";
                    // February ends on the 28th, or on the 29th in a leap year.
                    Edate = ToYear + "-02-" + DateTime.DaysInMonth(Convert.ToInt32(ToYear), 2).ToString("00");
                }
                if (Month == "3 ")
                {
                    Sdate = ToYear + "-03-01";
                    Edate = ToYear + "-03-31";
                }
                #endregion

                // Queries run only after load. With the group-wise box ticked, the redraw goes
                // through fillGVNew_GroupWise. Otherwise it goes through fillGVNew, which also
                // resets AssLiab to checked.
                if (FilterFlag == "T")
                {
                    if (ChkGroupWise.Checked == true)
                    {
                        fillGVNew_GroupWise();
                    }
                    else
                    {
                        fillGVNew();
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region Normal balance Sheet
        /// <summary>
        /// Draws the normal balance sheet from a fresh read of the groups for Sdate, Edate and the
        /// chosen format. Two passes place debit balances on the left and credit balances on the
        /// right, each group followed by its indented accounts. Five extra rows then hold the
        /// opening difference, the net profit or loss and the totals. Left-side figures add up in
        /// TotalAsstest and right-side figures in TotalLiab.
        /// </summary>
        public void fillGVNew()
        {
            try
            {
                // Forces assets-left order. If AssLiab was off, this change first raises
                // AssLiab_CheckedChanged, which renames the headers and redraws from the previous
                // LstSetting. This method then clears the rows and redraws from new data.
                AssLiab.Checked = true;
                double TotalAsstest = 0;
                double TotalLiab = 0;
                // FormatType is "2" only when the text is Formate2 and "1" for any other text. It
                // goes to the read together with the date range.
                string FormatType = "1";
                if (cmbFormat.Text == "Formate2")
                {
                    FormatType = "2";
                }
                // Replaces the cached group list. AssLiab_CheckedChanged later redraws from this
                // same list.
                LstSetting = ObjLedgerDL.ReadAmtForBalanceSheetNewD_280117(Sdate, Edate, FormatType);

                #region DataLoad
                // Only the rows are cleared. The columns, with any Formate2 hiding and widths,
                // stay as they are.
                dataGridView1.Rows.Clear();
                int LstCount = LstSetting.Count;
                // r is the next free row on the left side (columns 1 to 6) and s the next free row
                // on the right side (columns 7 to 12). Both sides fill the same grid rows
                // independently, so the grid grows to the length of the longer side.
                int r = 0;
                int s = 0;

                #region Asstest
                // First pass: asset groups with a debit amount go left and liability groups with a
                // credit amount go right. The second pass adds the reverse cases after them, so
                // each side lists its own type first. A group with both amounts above zero appears
                // on both sides. Amounts of zero or less are skipped, and so are their accounts.
                for (int i = 0; i < LstCount; i++)
                {
                    if (LstSetting[i].Type__T_Type == "A")
                    {
                        if (LstSetting[i].DebitAmt > 0)
                        {
                            // Adds a row only when none exists below row r. Since r never gets
                            // ahead of the row count, row r exists before its cells are written.
                            // Rows the other side has already added are reused.
                            if (!(r + 1 < dataGridView1.Rows.Count)) dataGridView1.Rows.Add();
                            // Group rows carry the display name and the group id. Show Ledger
                            // reads the id in column 2, but the green text set next makes it skip
                            // group rows.
                            dataGridView1[1, r].Value = LstSetting[i].GrpDisplayName__T_GrpDisplayName;
                            dataGridView1[2, r].Value = LstSetting[i].GrpId__T_GrpId;
                            // These colours are read back later. Green or red text on column 1
                            // marks a group row that Show Ledger ignores. The LightSkyBlue back
                            // colour on column 3 makes Print give the row level 1.
                            dataGridView1.Rows[r].Cells[1].Style.ForeColor = System.Drawing.Color.Green;
                            dataGridView1.Rows[r].Cells[4].Style.ForeColor = System.Drawing.Color.Green;
                            dataGridView1.Rows[r].Cells[1].Style.BackColor = System.Drawing.Color.LightSkyBlue;
                            dataGridView1.Rows[r].Cells[3].Style.BackColor = System.Drawing.Color.LightSkyBlue;
                            dataGridView1.Rows[r].Cells[4].Style.BackColor = System.Drawing.Color.LightSkyBlue;
                            // In Formate2 the group amount is not written, because that format
                            // hides column 4. The amount still goes into the total.
                            if (cmbFormat.Text == "Formate1")
                            {
                                dataGridView1[4, r].Value =Math.Round(LstSetting[i].DebitAmt,2) ;
                            }
                            // Each amount is rounded to two places before it is added, and the
                            // running total is rounded again. For amounts 100.456 and 200.1, the
                            // total becomes 100.46 and then 300.56.
                            TotalAsstest += Math.Round(LstSetting[i].DebitAmt, 2);
                            TotalAsstest = Math.Round(TotalAsstest, 2);
                            // Level and type go to columns 5 and 6. Print copies the type from
                            // column 6 as a single character.
                            dataGridView1[5, r].Value = LstSetting[i].Level__T_Level;
                            dataGridView1[6, r].Value = LstSetting[i].Type__T_Type;
                            #region SubLedger
                            // Lists the group's accounts whose opening sign is "D" and whose
                            // opening amount is above zero, in the rows directly below the group.
                            // c counts them so that r can skip past them afterwards.
                            int c = 0;
                            int p = 0;
                            p = 0;
                            for (; p < LstSetting[i].Account.Count; p++)
                            {
                                if ((LstSetting[i].Account[p].OpeningSign__AM_OpeningSign == "D") && (LstSetting[i].Account[p].Opening__AM_Opening > 0))
                                {
                                    // Applies the same growth rule as the group row, this time to
                                    // the target row r + c + 1.
                                    if (!(r + c + 2 < dataGridView1.Rows.Count)) dataGridView1.Rows.Add();
                                    // The leading spaces indent account names under their group.
                                    // Show Ledger trims them before passing the name to the ledger
                                    // form.
                                    dataGridView1[1, r + c + 1].Value = "       " + LstSetting[i].Account[p].Name__AM_AccName;
                                    dataGridView1[2, r + c + 1].Value = LstSetting[i].Account[p].Id__AM_AccId;
                                    // An account id of 0 gets a plain rounded number and a
                                    // LightGreen back colour, and Print treats that colour as
                                    // marking a total. Other accounts get text such as "125.5
                                    // D", which is the amount followed by its sign.
                                    if (LstSetting[i].Account[p].Id__AM_AccId == 0)
                                    {
                                        dataGridView1[3, r + c + 1].Value = Math.Round(LstSetting[i].Account[p].Opening__AM_Opening,2);
                                        dataGridView1[3, r + c + 1].Style.BackColor = System.Drawing.Color.LightGreen;
                                    }
                                    else
                                    {
                                        dataGridView1[3, r + c + 1].Value = Math.Round(LstSetting[i].Account[p].Opening__AM_Opening,2) + "   " + LstSetting[i].Account[p].OpeningSign__AM_OpeningSign;
                                    }
                                    c++;
                                }
                            }
                            #endregion
                            // Moves r past the group row and its c account rows. A group with
                            // three listed accounts advances r by 4.
                            r = r + c + 1;
                        }
                    }
                    // Liability groups with a credit amount fill columns 7 to 12 at row s, with
                    // red text and LightSteelBlue backs. Their listed accounts are those whose
                    // opening sign is "C".
                    if (LstSetting[i].Type__T_Type == "L")
                    {
                        if (LstSetting[i].CreditAmt > 0)
                        {
                            if (!(s + 1 < dataGridView1.Rows.Count)) dataGridView1.Rows.Add();
                            dataGridView1[7, s].Value = LstSetting[i].GrpDisplayName__T_GrpDisplayName;
                            dataGridView1[8, s].Value = LstSetting[i].GrpId__T_GrpId;
                            dataGridView1.Rows[s].Cells[7].Style.ForeColor = System.Drawing.Color.Red;
                            dataGridView1.Rows[s].Cells[10].Style.ForeColor = System.Drawing.Color.Red;
                            dataGridView1.Rows[s].Cells[7].Style.BackColor = System.Drawing.Color.LightSteelBlue;
                            dataGridView1.Rows[s].Cells[9].Style.BackColor = System.Drawing.Color.LightSteelBlue;
                            dataGridView1.Rows[s].Cells[10].Style.BackColor = System.Drawing.Color.LightSteelBlue;
                            if (cmbFormat.Text == "Formate1")
                            {
                                dataGridView1[10, s].Value = Math.Round(LstSetting[i].CreditAmt,2);
                            }
                            TotalLiab += Math.Round(LstSetting[i].CreditAmt, 2);
                            TotalLiab = Math.Round(TotalLiab, 2);
                            dataGridView1[11, s].Value = LstSetting[i].Level__T_Level;
                            dataGridView1[12, s].Value = LstSetting[i].Type__T_Type;
                            #region SubLedger
                            int c = 0;
                            int p = 0;
                            for (p = 0; p < LstSetting[i].Account.Count; p++)
                            {
                                if ((LstSetting[i].Account[p].OpeningSign__AM_OpeningSign == "C") && (LstSetting[i].Account[p].Opening__AM_Opening > 0))
                                {
                                    if (!(s + c + 2 < dataGridView1.Rows.Count)) dataGridView1.Rows.Add();
                                    dataGridView1[7, s + c + 1].Value = "      " + LstSetting[i].Account[p].Name__AM_AccName;
                                    dataGridView1[8, s + c + 1].Value = LstSetting[i].Account[p].Id__AM_AccId;
                                    if (LstSetting[i].Account[p].Id__AM_AccId == 0)
                                    {
                                        dataGridView1[9, s + c + 1].Value = Math.Round(LstSetting[i].Account[p].Opening__AM_Opening,2);
                                        dataGridView1[9, s + c + 1].Style.BackColor = System.Drawing.Color.LightGreen;
                                    }
                                    else
                                    {
                                        dataGridView1[9, s + c + 1].Value = Math.Round(LstSetting[i].Account[p].Opening__AM_Opening,2) + "   " + LstSetting[i].Account[p].OpeningSign__AM_OpeningSign;
                                    }
                                    c++;
                                }
                            }
                            #endregion
                            // s advances the same way as r: by one plus the number of account rows
                            // listed.
                            s = s + c + 1;
                        }
                    }
                }
                #endregion
                #region Liabstit
                // Second pass: liability groups with a debit amount join the left side and asset
                // groups with a credit amount join the right side. They continue from the r and s
                // reached in the first pass and use the colours and account rules of the side they
                // land on.
                for (int i = 0; i < LstCount; i++)
                {

                    if (LstSetting[i].Type__T_Type == "L")
                    {
                        if (LstSetting[i].DebitAmt > 0)
                        {
                            if (!(r + 1 < dataGridView1.Rows.Count)) dataGridView1.Rows.Add();
                            dataGridView1[1, r].Value = LstSetting[i].GrpDisplayName__T_GrpDisplayName;
                            dataGridView1[2, r].Value = LstSetting[i].GrpId__T_GrpId;
                            dataGridView1.Rows[r].Cells[1].Style.ForeColor = System.Drawing.Color.Green;
                            dataGridView1.Rows[r].Cells[4].Style.ForeColor = System.Drawing.Color.Green;
                            dataGridView1.Rows[r].Cells[1].Style.BackColor = System.Drawing.Color.LightSkyBlue;
                            dataGridView1.Rows[r].Cells[3].Style.BackColor = System.Drawing.Color.LightSkyBlue;
                            dataGridView1.Rows[r].Cells[4].Style.BackColor = System.Drawing.Color.LightSkyBlue;
                            if (cmbFormat.Text == "Formate1")
                            {
                                dataGridView1[4, r].Value = Math.Round(LstSetting[i].DebitAmt,2);
                            }
                            TotalAsstest += Math.Round(LstSetting[i].DebitAmt, 2);
                            TotalAsstest = Math.Round(TotalAsstest, 2);
                            dataGridView1[5, r].Value = LstSetting[i].Level__T_Level;
                            dataGridView1[6, r].Value = LstSetting[i].Type__T_Type;
                            #region SubLedger
                            int c = 0;
                            int p = 0;
                            for (p = 0; p < LstSetting[i].Account.Count; p++)
                            {
                                // Accounts are chosen by side, not by group type, so a liability
                                // group shown on the left lists its "D" accounts.
                                if ((LstSetting[i].Account[p].OpeningSign__AM_OpeningSign == "D") && (LstSetting[i].Account[p].Opening__AM_Opening > 0))
                                {
                                    if (!(r + c + 2 < dataGridView1.Rows.Count)) dataGridView1.Rows.Add();
                                    dataGridView1[1, r + c + 1].Value = "       " + LstSetting[i].Account[p].Name__AM_AccName;
                                    dataGridView1[2, r + c + 1].Value = LstSetting[i].Account[p].Id__AM_AccId;
                                    if (LstSetting[i].Account[p].Id__AM_AccId == 0)
                                    {
                                        dataGridView1[3, r + c + 1].Value = Math.Round(LstSetting[i].Account[p].Opening__AM_Opening,2);
                                        dataGridView1[3, r + c + 1].Style.BackColor = System.Drawing.Color.LightGreen;
                                    }
                                    else
                                    {
                                        dataGridView1[3, r + c + 1].Value = Math.Round(LstSetting[i].Account[p].Opening__AM_Opening,2) + "   " + LstSetting[i].Account[p].OpeningSign__AM_OpeningSign;
                                    }
                                    c++;
                                }
                            }
                            #endregion
                            r = r + c + 1;
                        }
                    }
                    if (LstSetting[i].Type__T_Type == "A")
                    {
                        if (LstSetting[i].CreditAmt > 0)
                        {
                            if (!(s + 1 < dataGridView1.Rows.Count)) dataGridView1.Rows.Add();
                            dataGridView1[7, s].Value = LstSetting[i].GrpDisplayName__T_GrpDisplayName;
                            dataGridView1[8, s].Value = LstSetting[i].GrpId__T_GrpId;
                            dataGridView1.Rows[s].Cells[7].Style.ForeColor = System.Drawing.Color.Red;
                            dataGridView1.Rows[s].Cells[10].Style.ForeColor = System.Drawing.Color.Red;
                            dataGridView1.Rows[s].Cells[7].Style.BackColor = System.Drawing.Color.LightSteelBlue;
                            dataGridView1.Rows[s].Cells[9].Style.BackColor = System.Drawing.Color.LightSteelBlue;
                            dataGridView1.Rows[s].Cells[10].Style.BackColor = System.Drawing.Color.LightSteelBlue;
                            if (cmbFormat.Text == "Formate1")
                            {
                                dataGridView1[10, s].Value = Math.Round(LstSetting[i].CreditAmt,2);
                            }
                            TotalLiab += Math.Round(LstSetting[i].CreditAmt, 2);
                            TotalLiab = Math.Round(TotalLiab, 2);
                            dataGridView1[11, s].Value = LstSetting[i].Level__T_Level;
                            dataGridView1[12, s].Value = LstSetting[i].Type__T_Type;
                            #region SubLedger
                            int c = 0;
                            int p = 0;
                            for (p = 0; p < LstSetting[i].Account.Count; p++)
                            {
                                if ((LstSetting[i].Account[p].OpeningSign__AM_OpeningSign == "C") && (LstSetting[i].Account[p].Opening__AM_Opening > 0))
                                {
                                    if (!(s + c + 2 < dataGridView1.Rows.Count)) dataGridView1.Rows.Add();
                                    dataGridView1[7, s + c + 1].Value = "      " + LstSetting[i].Account[p].Name__AM_AccName;
                                    dataGridView1[8, s + c + 1].Value = LstSetting[i].Account[p].Id__AM_AccId;
                                    if (LstSetting[i].Account[p].Id__AM_AccId == 0)
                                    {
                                        dataGridView1[9, s + c + 1].Value = Math.Round(LstSetting[i].Account[p].Opening__AM_Opening,2);
                                        dataGridView1[9, s + c + 1].Style.BackColor = System.Drawing.Color.LightGreen;
                                    }
                                    else
                                    {
                                        dataGridView1[9, s + c + 1].Value = Math.Round(LstSetting[i].Account[p].Opening__AM_Opening,2) + "   " + LstSetting[i].Account[p].OpeningSign__AM_OpeningSign;
                                    }
                                    c++;
                                }
                            }
                            #endregion
                            s = s + c + 1;
                        }
                    }
                }
                #endregion

                #endregion

                //Method 2
                int Count = dataGridView1.Rows.Count;
                // Inserting five rows before the last row moves that row to index Count + 4, where
                // the totals are written. Rows Count + 1 and Count + 2 among the new ones receive
                // the opening difference and the net profit or loss; the others stay blank as
                // spacing. With Count 20, for example, the totals land on row 24.
                dataGridView1.Rows.Insert(Count - 1, 5);
                // Both fields are reset, then filled through the ref arguments of the reads below.
                // The figures therefore always come from the current Sdate and Edate.
                Profit = 0; Loss = 0;
                double Diff_Amt = 0;
                string DAmt_Sign = "";
                // Reads an amount and its sign for the account whose id is held in
                // Program.oGlobal.PLAccountId. The sign decides below whether this amount widens
                // or narrows the net figure.
                Diff_Amt = ObjLedgerDL.Check_ProfitandLossEntry(Program.oGlobal.PLAccountId, ref DAmt_Sign, Program.CurrentYear);
                // Both reads receive Loss and Profit by reference. The net figure uses whatever
                // values the second read leaves in them.
                LstStng = ObjLedgerDL.ReadAmtForTradingNew(Sdate, Edate, ref Loss, ref Profit, Program.CurrentYear);
                LstStng = ObjLedgerDL.ReadAmtForProfitLossNew(Sdate, Edate, ref Loss, ref Profit, Program.CurrentYear);

                double aOpening = 0;
                string aSign = "";
                string aSign1 = "";
                // The closing stock comes back as the result and the opening stock through
                // aOpening. aSign decides how the closing figure moves Loss, and aSign1 how the
                // opening figure moves Profit. "D" adds and any other sign subtracts.
                double aClosing = ObjLedgerDL.GetOpeningClosingStock(ref aOpening, ref aSign, ref aSign1, Program.CurrentYear);
                if (aSign == "D")
                {
                    Loss = Loss + aClosing;
                }
                else
                {
                    Loss = Loss - aClosing;
                }
                if (aSign1 == "D")
                {
                    Profit = Profit + aOpening;
                }
                else
                {
                    Profit = Profit - aOpening;
                }
                double netAmt = 0;
                // Profit above Loss puts the difference on the right. For Profit 500, Loss 300 and
                // Diff_Amt 50 signed "C", netAmt is 250. With any other sign it is 150.
                if (Profit > Loss)
                {
                    if (DAmt_Sign == "C")
                    {
                        netAmt = Profit - Loss + Diff_Amt;
                    }
                    else
                    {
                        netAmt = Profit - Loss - Diff_Amt;
                    }
                    netAmt = Math.Round(netAmt, 2);
                    // Formate1 shows the figure in the group-amount column 10. Formate2 shows it
                    // in column 9, the only right-hand amount column that format leaves visible.
                    if (cmbFormat.Text == "Formate1")
                    {
                        dataGridView1[10, Count + 2].Value = netAmt;
                    }
                    else
                    {
                        dataGridView1[9, Count + 2].Value = netAmt;
                    }
                    TotalLiab = TotalLiab + netAmt;
                    // The caption appears only for a positive figure. A zero or negative amount is
                    // still written and added, just without a caption.
                    if (netAmt > 0)
                    {
                        dataGridView1[7, Count + 2].Value = "NET PROFIT";
                    }
                }
                else
                {
                    // Here Diff_Amt works the other way round, so a "C" sign reduces the loss.
                    // With Profit and Loss both 300 and Diff_Amt 50 signed "C", netAmt is -50. It
                    // is written on the left without a caption and lowers TotalAsstest.
                    if (DAmt_Sign == "C")
                    {
                        netAmt = Loss - Profit - Diff_Amt;
                    }
                    else
                    {
                        netAmt = Loss - Profit + Diff_Amt;
                    }
                    netAmt = Math.Round(netAmt, 2);
                    if (cmbFormat.Text == "Formate1")
                    {
                        dataGridView1[4, Count + 2].Value = netAmt;
                    }
                    else
                    {
                        dataGridView1[3, Count + 2].Value = netAmt;
                    }
                    TotalAsstest = TotalAsstest + netAmt;
                    if (netAmt > 0)
                    {
                        dataGridView1[1, Count + 2].Value = "NET LOSS";
                    }
                }
                //Diff in opening
                string DAmt_OB = "";
                // Reads the opening balance difference and its side. A "C" sign puts it on the
                // left and into TotalAsstest; any other sign, an empty one included, puts it on
                // the right and into TotalLiab. Only a positive amount is shown and added.
                // Otherwise the row's cells are set to empty strings.
                double DiffinOB = ObjLedgerDL.GetOpeningBalanceforBalSheet(ref DAmt_OB);
                if (DAmt_OB == "C")
                {
                    if (DiffinOB > 0)
                    {
                        dataGridView1[1, Count + 1].Value = "Difference in opening Bal";
                        if (cmbFormat.Text == "Formate1")
                        {
                            dataGridView1[4, Count + 1].Value = Math.Round(DiffinOB, 2);
                        }
                        else
                        {
                            dataGridView1[3, Count + 1].Value = Math.Round(DiffinOB, 2);
                        }
                        // The difference is added unrounded. The total is rounded when it is
                        // written to the totals row.
                        TotalAsstest = TotalAsstest + DiffinOB;
                    }
                    else
                    {
                        dataGridView1[1, Count + 1].Value = "";
                        dataGridView1[4, Count + 1].Value = "";
                        dataGridView1[3, Count + 1].Value = "";
                    }
                }
                else
                {
                    if (DiffinOB > 0)
                    {
                        dataGridView1[7, Count + 1].Value = "Difference in opening Bal";
                        if (cmbFormat.Text == "Formate1")
                        {
                            dataGridView1[10, Count + 1].Value = Math.Round(DiffinOB, 2);
                        }
                        else
                        {
                            dataGridView1[9, Count + 1].Value = Math.Round(DiffinOB, 2);
                        }
                        TotalLiab = TotalLiab + DiffinOB;
                    }
                    else
                    {
                        dataGridView1[7, Count + 1].Value = "";
                        dataGridView1[10, Count + 1].Value = "";
                        dataGridView1[9, Count + 1].Value = "";
                    }
                }

                // Both labels share row Count + 4. The amounts go to the group columns in Formate1
                // and to the account-amount columns in Formate2, which are the same columns Print
                // reads the balances from.
                dataGridView1[1, Count + 4].Value = "---TOTAL AMOUNT---";
                dataGridView1[7, Count + 4].Value = "---TOTAL AMOUNT---";
                if (cmbFormat.Text == "Formate1")
                {
                    dataGridView1[4, Count + 4].Value = Math.Round(TotalAsstest, 2);
                    dataGridView1[10, Count + 4].Value = Math.Round(TotalLiab, 2);
                }
                else
                {
                    dataGridView1[3, Count + 4].Value = Math.Round(TotalAsstest, 2);
                    dataGridView1[9, Count + 4].Value = Math.Round(TotalLiab, 2);
                }
                // Colours the final row, which now holds the totals, with the application's
                // last-row colours.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception Ex)
            {
                // A failure leaves the grid as far as the drawing got, and the rows already
                // written stay visible.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Group Wise balance Sheet
        /// <summary>
        /// The group-wise variants show only group rows, without accounts. Neither layout method
        /// has its own error handler, so this wrapper catches exceptions for both.
        /// </summary>
        public void fillGVNew_GroupWise()
        {
            try
            {
                // AssLiab picks the side order. LiabAss has no handler of its own. Both radios
                // share groupBox1, so checking LiabAss clears AssLiab.
                if (AssLiab.Checked)
                {
                    Groupby_AssestLiblities();
                }
                else
                {
                    Groupby_LiblitiesAssest();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region Groupby_AssestLiblities
        /// <summary>
        /// Group-only version of fillGVNew with assets on the left. It always reads with format "1"
        /// and writes group amounts to columns 4 and 10. While the group-wise box is ticked the
        /// format is always Formate1, because any format change unticks the box. Exceptions pass to
        /// the caller's catch.
        /// </summary>
        public void Groupby_AssestLiblities()
        {
            #region DataLoad
            double TotalAsstest = 0;
            double TotalLiab = 0;
            dataGridView1.Rows.Clear();
            string FormatType = "1";
            // FormatType is fixed at "1" here, and cmbFormat is not consulted.
            LstSetting = ObjLedgerDL.ReadAmtForBalanceSheetNewD_280117(Sdate, Edate, FormatType);
            int LstCount = LstSetting.Count;
            int r = 0;
            int s = 0;


            #region Asstest
            for (int i = 0; i < LstCount; i++)
            {
                if (LstSetting[i].Type__T_Type == "A")
                {
                    if (LstSetting[i].DebitAmt > 0)
                    {
                        if (!(r + 1 < dataGridView1.Rows.Count)) dataGridView1.Rows.Add();
                        dataGridView1[1, r].Value = LstSetting[i].GrpDisplayName__T_GrpDisplayName;
                        dataGridView1[2, r].Value = LstSetting[i].GrpId__T_GrpId;
                        dataGridView1.Rows[r].Cells[1].Style.ForeColor = System.Drawing.Color.Green;
                        dataGridView1.Rows[r].Cells[4].Style.ForeColor = System.Drawing.Color.Green;
                        dataGridView1.Rows[r].Cells[1].Style.BackColor = System.Drawing.Color.LightSkyBlue;
                        dataGridView1.Rows[r].Cells[3].Style.BackColor = System.Drawing.Color.LightSkyBlue;
                        dataGridView1.Rows[r].Cells[4].Style.BackColor = System.Drawing.Color.LightSkyBlue;
                        dataGridView1[4, r].Value = Math.Round(LstSetting[i].DebitAmt,2);
                        // The raw amount is added and only the running total is rounded. fillGVNew
                        // instead rounds each amount before adding it.
                        TotalAsstest += LstSetting[i].DebitAmt;
                        TotalAsstest = Math.Round(TotalAsstest, 2);
                        dataGridView1[5, r].Value = LstSetting[i].Level__T_Level;
                        dataGridView1[6, r].Value = LstSetting[i].Type__T_Type;
                        // c stays 0 because no account rows are listed, so r advances by exactly
                        // one row per group.
                        int c = 0;
                        r = r + c + 1;
                    }
                }
                // Liability groups with a credit amount go right at row s, with the same colours
                // fillGVNew uses for that side.
                if (LstSetting[i].Type__T_Type == "L")
                {
                    if (LstSetting[i].CreditAmt > 0)
                    {
                        if (!(s + 1 < dataGridView1.Rows.Count)) dataGridView1.Rows.Add();
                        dataGridView1[7, s].Value = LstSetting[i].GrpDisplayName__T_GrpDisplayName;
                        dataGridView1[8, s].Value = LstSetting[i].GrpId__T_GrpId;
                        dataGridView1.Rows[s].Cells[7].Style.ForeColor = System.Drawing.Color.Red;
                        dataGridView1.Rows[s].Cells[10].Style.ForeColor = System.Drawing.Color.Red;
                        dataGridView1.Rows[s].Cells[7].Style.BackColor = System.Drawing.Color.LightSteelBlue;
                        dataGridView1.Rows[s].Cells[9].Style.BackColor = System.Drawing.Color.LightSteelBlue;
                        dataGridView1.Rows[s].Cells[10].Style.BackColor = System.Drawing.Color.LightSteelBlue;
                        dataGridView1[10, s].Value = Math.Round(LstSetting[i].CreditAmt,2);
                        TotalLiab += LstSetting[i].CreditAmt;
                        TotalLiab = Math.Round(TotalLiab, 2);
                        dataGridView1[11, s].Value = LstSetting[i].Level__T_Level;
                        dataGridView1[12, s].Value = LstSetting[i].Type__T_Type;
                        int c = 0;
                        s = s + c + 1;
                    }
                }
            }
            #endregion
            #region Liabstit
            // Second pass, as in fillGVNew: liability groups holding a debit amount go left and
            // asset groups holding a credit amount go right, after the first-pass rows.
            for (int i = 0; i < LstCount; i++)
            {

                if (LstSetting[i].Type__T_Type == "L")
                {
                    if (LstSetting[i].DebitAmt > 0)
                    {
                        if (!(r + 1 < dataGridView1.Rows.Count)) dataGridView1.Rows.Add();
                        dataGridView1[1, r].Value = LstSetting[i].GrpDisplayName__T_GrpDisplayName;
                        dataGridView1[2, r].Value = LstSetting[i].GrpId__T_GrpId;
                        dataGridView1.Rows[r].Cells[1].Style.ForeColor = System.Drawing.Color.Green;
                        dataGridView1.Rows[r].Cells[4].Style.ForeColor = System.Drawing.Color.Green;
                        dataGridView1.Rows[r].Cells[1].Style.BackColor = System.Drawing.Color.LightSkyBlue;
                        dataGridView1.Rows[r].Cells[3].Style.BackColor = System.Drawing.Color.LightSkyBlue;
                        dataGridView1.Rows[r].Cells[4].Style.BackColor = System.Drawing.Color.LightSkyBlue;
                        dataGridView1[4, r].Value = Math.Round(LstSetting[i].DebitAmt,2);
                        TotalAsstest += LstSetting[i].DebitAmt;
                        TotalAsstest = Math.Round(TotalAsstest, 2);
                        dataGridView1[5, r].Value = LstSetting[i].Level__T_Level;
                        dataGridView1[6, r].Value = LstSetting[i].Type__T_Type;
                        int c = 0;
                        r = r + c + 1;
                    }
                }
                if (LstSetting[i].Type__T_Type == "A")
                {
                    if (LstSetting[i].CreditAmt > 0)
                    {
                        if (!(s + 1 < dataGridView1.Rows.Count)) dataGridView1.Rows.Add();
                        dataGridView1[7, s].Value = LstSetting[i].GrpDisplayName__T_GrpDisplayName;
                        dataGridView1[8, s].Value = LstSetting[i].GrpId__T_GrpId;
                        dataGridView1.Rows[s].Cells[7].Style.ForeColor = System.Drawing.Color.Red;
                        dataGridView1.Rows[s].Cells[10].Style.ForeColor = System.Drawing.Color.Red;
                        dataGridView1.Rows[s].Cells[7].Style.BackColor = System.Drawing.Color.LightSteelBlue;
                        dataGridView1.Rows[s].Cells[9].Style.BackColor = System.Drawing.Color.LightSteelBlue;
                        dataGridView1.Rows[s].Cells[10].Style.BackColor = System.Drawing.Color.LightSteelBlue;
                        dataGridView1[10, s].Value = Math.Round(LstSetting[i].CreditAmt,2);
                        TotalLiab += LstSetting[i].CreditAmt;
                        TotalLiab = Math.Round(TotalLiab, 2);
                        dataGridView1[11, s].Value = LstSetting[i].Level__T_Level;
                        dataGridView1[12, s].Value = LstSetting[i].Type__T_Type;
                        int c = 0;
                        s = s + c + 1;
                    }
                }
            }
            #endregion

            #endregion

            //Method 2
            int Count = dataGridView1.Rows.Count;
            // Same five-row insert as fillGVNew: the opening difference goes to Count + 1, the net
            // figure to Count + 2 and the totals to Count + 4 on the final row.
            dataGridView1.Rows.Insert(Count - 1, 5);
            // Profit and Loss are read again and adjusted for stock exactly as in fillGVNew, and
            // the fields keep the result.
            Profit = 0; Loss = 0;
            double Diff_Amt = 0;
            string DAmt_Sign = "";
            Diff_Amt = ObjLedgerDL.Check_ProfitandLossEntry(Program.oGlobal.PLAccountId, ref DAmt_Sign, Program.CurrentYear);
            LstStng = ObjLedgerDL.ReadAmtForTradingNew(Sdate, Edate, ref Loss, ref Profit, Program.CurrentYear);
            LstStng = ObjLedgerDL.ReadAmtForProfitLossNew(Sdate, Edate, ref Loss, ref Profit, Program.CurrentYear);

            double aOpening = 0;
            string aSign = "";
            string aSign1 = "";
            double aClosing = ObjLedgerDL.GetOpeningClosingStock(ref aOpening, ref aSign, ref aSign1, Program.CurrentYear);
            if (aSign == "D")
            {
                Loss = Loss + aClosing;
            }
            else
            {
                Loss = Loss - aClosing;
            }
            if (aSign1 == "D")
            {
                Profit = Profit + aOpening;
            }
            else
            {
                Profit = Profit - aOpening;
            }
            double netAmt = 0;
            if (Profit > Loss)
            {
                if (DAmt_Sign == "C")
                {
                    netAmt = Profit - Loss + Diff_Amt;
                }
                else
                {
                    netAmt = Profit - Loss - Diff_Amt;
                }
                netAmt = Math.Round(netAmt, 2);

                // The net profit always goes to column 10 here, with no Formate2 case, because
                // group-wise mode runs only under Formate1.
                dataGridView1[10, Count + 2].Value = netAmt;
                TotalLiab = TotalLiab + netAmt;
                if (netAmt > 0)
                {
                    dataGridView1[7, Count + 2].Value = "NET PROFIT";
                }
            }
            else
            {
                if (DAmt_Sign == "C")
                {
                    netAmt = Loss - Profit - Diff_Amt;
                }
                else
                {
                    netAmt = Loss - Profit + Diff_Amt;
                }
                netAmt = Math.Round(netAmt, 2);
                dataGridView1[4, Count + 2].Value = netAmt;
                TotalAsstest = TotalAsstest + netAmt;
                if (netAmt > 0)
                {
                    dataGridView1[1, Count + 2].Value = "NET LOSS";
                }
            }
            //Diff in opening
            string DAmt_OB = "";
            // Same read and sign rule as fillGVNew: "C" goes left with the assets and any other
            // sign goes right.
            double DiffinOB = ObjLedgerDL.GetOpeningBalanceforBalSheet(ref DAmt_OB);
            if (DAmt_OB == "C")
            {
                if (DiffinOB > 0)
                {
                    dataGridView1[1, Count + 1].Value = "Difference in opening Bal";
                    // On this side the total is rounded right after the difference is added.
                    dataGridView1[4, Count + 1].Value = Math.Round(DiffinOB,2);
                    TotalAsstest = TotalAsstest + DiffinOB;
                    TotalAsstest = Math.Round(TotalAsstest, 2);
                }
                else
                {
                    dataGridView1[1, Count + 1].Value = "";
                    dataGridView1[4, Count + 1].Value = "";
                }
            }
            else
            {
                if (DiffinOB > 0)
                {
                    dataGridView1[7, Count + 1].Value = "Difference in opening Bal";
                    dataGridView1[10, Count + 1].Value = Math.Round(DiffinOB,2);
                }
                else
                {
                    dataGridView1[7, Count + 1].Value = "";
                    dataGridView1[10, Count + 1].Value = "";
                }
                TotalLiab = TotalLiab + DiffinOB;
                TotalLiab = Math.Round(TotalLiab, 2); 
            }

            dataGridView1[1, Count + 4].Value = "---TOTAL AMOUNT---";
            dataGridView1[7, Count + 4].Value = "---TOTAL AMOUNT---";
            // Totals always go to columns 4 and 10, which is where Print looks under Formate1.
            dataGridView1[4, Count + 4].Value = Math.Round(TotalAsstest,2);
            dataGridView1[10, Count + 4].Value = Math.Round(TotalLiab,2);
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
        }
        #endregion

        #region Groupby_LiblitiesAssest
        /// <summary>
        /// Group-only version with liabilities on the left. Groups keep their type colours: asset
        /// groups (green) are drawn in columns 7 to 12 and liability groups (red) in columns 1 to
        /// 6. TotalLiab is therefore shown under column 4 and TotalAsstest under column 10 on the
        /// totals row below.
        /// </summary>
        public void Groupby_LiblitiesAssest()
        {
            #region DataLoad
            double TotalAsstest = 0;
            double TotalLiab = 0;
            dataGridView1.Rows.Clear();
            string FormatType = "1";
            // Reads the same group list as the assets-left version. Only the placement on screen
            // differs.
            LstSetting = ObjLedgerDL.ReadAmtForBalanceSheetNewD_280117(Sdate, Edate, FormatType);
            int LstCount = LstSetting.Count;
            // Here r tracks the right side (asset-coloured rows in columns 7 to 12) and s the left
            // side (liability-coloured rows in columns 1 to 6), the reverse of fillGVNew.
            int r = 0;
            int s = 0;
            #region Liabstit
            for (int i = 0; i < LstCount; i++)
            {
                // First pass: asset groups with a debit amount go right, green on LightSkyBlue.
                // Liability groups with a credit amount go left, red on LightSteelBlue.
                if (LstSetting[i].Type__T_Type == "A")
                {
                    if (LstSetting[i].DebitAmt > 0)
                    {
                        if (!(r + 1 < dataGridView1.Rows.Count)) dataGridView1.Rows.Add();
                        dataGridView1[7, r].Value = LstSetting[i].GrpDisplayName__T_GrpDisplayName;
                        dataGridView1[8, r].Value = LstSetting[i].GrpId__T_GrpId;
                        dataGridView1.Rows[r].Cells[7].Style.ForeColor = System.Drawing.Color.Green;
                        dataGridView1.Rows[r].Cells[10].Style.ForeColor = System.Drawing.Color.Green;
                        dataGridView1.Rows[r].Cells[7].Style.BackColor = System.Drawing.Color.LightSkyBlue;
                        dataGridView1.Rows[r].Cells[9].Style.BackColor = System.Drawing.Color.LightSkyBlue;
                        dataGridView1.Rows[r].Cells[10].Style.BackColor = System.Drawing.Color.LightSkyBlue;
                        dataGridView1[10, r].Value = Math.Round(LstSetting[i].DebitAmt,2);
                        TotalAsstest += LstSetting[i].DebitAmt;
                        TotalAsstest = Math.Round(TotalAsstest, 2);
                        dataGridView1[11, r].Value = LstSetting[i].Level__T_Level;
                        dataGridView1[12, r].Value = LstSetting[i].Type__T_Type;
                        int c = 0;
                        r = r + c + 1;
                    }
                }
                if (LstSetting[i].Type__T_Type == "L")
                {
                    if (LstSetting[i].CreditAmt > 0)
                    {
                        if (!(s + 1 < dataGridView1.Rows.Count)) dataGridView1.Rows.Add();
                        dataGridView1[1, s].Value = LstSetting[i].GrpDisplayName__T_GrpDisplayName;
                        dataGridView1[2, s].Value = LstSetting[i].GrpId__T_GrpId;
                        dataGridView1.Rows[s].Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                        dataGridView1.Rows[s].Cells[4].Style.ForeColor = System.Drawing.Color.Red;
                        dataGridView1.Rows[s].Cells[1].Style.BackColor = System.Drawing.Color.LightSteelBlue;
                        dataGridView1.Rows[s].Cells[3].Style.BackColor = System.Drawing.Color.LightSteelBlue;
                        dataGridView1.Rows[s].Cells[4].Style.BackColor = System.Drawing.Color.LightSteelBlue;
                        dataGridView1[4, s].Value = Math.Round(LstSetting[i].CreditAmt,2);
                        TotalLiab += LstSetting[i].CreditAmt;
                        TotalLiab = Math.Round(TotalLiab, 2);
                        dataGridView1[5, s].Value = LstSetting[i].Level__T_Level;
                        dataGridView1[6, s].Value = LstSetting[i].Type__T_Type;
                        int c = 0;
                        s = s + c + 1;
                    }
                }

            }
            #endregion
            #region Asstest
            // Second pass: liability groups with a debit amount join the right side and asset
            // groups with a credit amount join the left side, after the first-pass rows.
            for (int i = 0; i < LstCount; i++)
            {
                if (LstSetting[i].Type__T_Type == "L")
                {
                    if (LstSetting[i].DebitAmt > 0)
                    {
                        if (!(r + 1 < dataGridView1.Rows.Count)) dataGridView1.Rows.Add();
                        dataGridView1[7, r].Value = LstSetting[i].GrpDisplayName__T_GrpDisplayName;
                        dataGridView1[8, r].Value = LstSetting[i].GrpId__T_GrpId;
                        dataGridView1.Rows[r].Cells[7].Style.ForeColor = System.Drawing.Color.Green;
                        dataGridView1.Rows[r].Cells[10].Style.ForeColor = System.Drawing.Color.Green;
                        dataGridView1.Rows[r].Cells[7].Style.BackColor = System.Drawing.Color.LightSkyBlue;
                        dataGridView1.Rows[r].Cells[9].Style.BackColor = System.Drawing.Color.LightSkyBlue;
                        dataGridView1.Rows[r].Cells[10].Style.BackColor = System.Drawing.Color.LightSkyBlue;
                        dataGridView1[10, r].Value = Math.Round(LstSetting[i].DebitAmt,2);
                        TotalAsstest += LstSetting[i].DebitAmt;
                        TotalAsstest = Math.Round(TotalAsstest, 2);
                        dataGridView1[11, r].Value = LstSetting[i].Level__T_Level;
                        dataGridView1[12, r].Value = LstSetting[i].Type__T_Type;
                        int c = 0;
                        r = r + c + 1;
                    }
                }
                if (LstSetting[i].Type__T_Type == "A")
                {
                    if (LstSetting[i].CreditAmt > 0)
                    {
                        if (!(s + 1 < dataGridView1.Rows.Count)) dataGridView1.Rows.Add();
                        dataGridView1[1, s].Value = LstSetting[i].GrpDisplayName__T_GrpDisplayName;
                        dataGridView1[2, s].Value = LstSetting[i].GrpId__T_GrpId;
                        // Red on cell 1 marks this left-side group row, which Show Ledger skips
                        // by its colour.
                        dataGridView1.Rows[s].Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                        dataGridView1.Rows[s].Cells[4].Style.ForeColor = System.Drawing.Color.Red;
                        dataGridView1.Rows[s].Cells[1].Style.BackColor = System.Drawing.Color.LightSteelBlue;
                        dataGridView1.Rows[s].Cells[3].Style.BackColor = System.Drawing.Color.LightSteelBlue;
                        dataGridView1.Rows[s].Cells[4].Style.BackColor = System.Drawing.Color.LightSteelBlue;
                        dataGridView1[4, s].Value = Math.Round(LstSetting[i].CreditAmt,2);
                        TotalLiab += LstSetting[i].CreditAmt;
                        TotalLiab = Math.Round(TotalLiab, 2);
                        dataGridView1[5, s].Value = LstSetting[i].Level__T_Level;
                        dataGridView1[6, s].Value = LstSetting[i].Type__T_Type;
                        int c = 0;
                        s = s + c + 1;
                    }
                }
            }
            #endregion

            #endregion

            //Method 2
            int Count = dataGridView1.Rows.Count;
            // The same five rows are added, and the same Profit and Loss reads and stock
            // adjustments follow as in the other fills.
            dataGridView1.Rows.Insert(Count - 1, 5);
            Profit = 0; Loss = 0;
            double Diff_Amt = 0;
            string DAmt_Sign = "";
            Diff_Amt = ObjLedgerDL.Check_ProfitandLossEntry(Program.oGlobal.PLAccountId, ref DAmt_Sign, Program.CurrentYear);
            LstStng = ObjLedgerDL.ReadAmtForTradingNew(Sdate, Edate, ref Loss, ref Profit, Program.CurrentYear);
            LstStng = ObjLedgerDL.ReadAmtForProfitLossNew(Sdate, Edate, ref Loss, ref Profit, Program.CurrentYear);

            double aOpening = 0;
            string aSign = "";
            string aSign1 = "";
            double aClosing = ObjLedgerDL.GetOpeningClosingStock(ref aOpening, ref aSign, ref aSign1, Program.CurrentYear);
            if (aSign == "D")
            {
                Loss = Loss + aClosing;
            }
            else
            {
                Loss = Loss - aClosing;
            }
            if (aSign1 == "D")
            {
                Profit = Profit + aOpening;
            }
            else
            {
                Profit = Profit - aOpening;
            }
            double netAmt = 0;
            if (Profit > Loss)
            {
                if (DAmt_Sign == "C")
                {
                    netAmt = Profit - Loss + Diff_Amt;
                }
                else
                {
                    netAmt = Profit - Loss - Diff_Amt;
                }
                netAmt = Math.Round(netAmt, 2);
                // Net profit goes left beside the liabilities and is added to TotalLiab, which is
                // printed in column 4 on the totals row.
                dataGridView1[4, Count + 2].Value = netAmt;
                TotalLiab = TotalLiab + netAmt;
                if (netAmt > 0)
                {
                    dataGridView1[1, Count + 2].Value = "NET PROFIT";
                }
            }
            else
            {
                if (DAmt_Sign == "C")
                {
                    netAmt = Loss - Profit - Diff_Amt;
                }
                else
                {
                    netAmt = Loss - Profit + Diff_Amt;
                }
                netAmt = Math.Round(netAmt, 2);
                // A net loss goes right beside the assets and into TotalAsstest, the total shown
                // in column 10.
                dataGridView1[10, Count + 2].Value = netAmt;
                TotalAsstest = TotalAsstest + netAmt;
                if (netAmt > 0)
                {
                    dataGridView1[7, Count + 2].Value = "NET LOSS";
                }
            }
            //Diff in opening
            string DAmt_OB = "";
            // A "C" opening difference goes right with the assets, and any other sign goes left
            // with the liabilities. This mirrors the assets-left version.
            double DiffinOB = ObjLedgerDL.GetOpeningBalanceforBalSheet(ref DAmt_OB);
            if (DAmt_OB == "C")
            {
                if (DiffinOB > 0)
                {
                    dataGridView1[7, Count + 1].Value = "Difference in opening Bal";
                    dataGridView1[10, Count + 1].Value =Math.Round(DiffinOB,2);
                    TotalAsstest = TotalAsstest + DiffinOB;
                    TotalAsstest = Math.Round(TotalAsstest, 2);
                }
                else
                {
                    dataGridView1[7, Count + 1].Value = "";
                    dataGridView1[10, Count + 1].Value = "";
                }
            }
            else
            {
                if (DiffinOB > 0)
                {
                    dataGridView1[1, Count + 1].Value = "Difference in opening Bal";
                    dataGridView1[4, Count + 1].Value = Math.Round(DiffinOB, 2);
                }
                else
                {
                    dataGridView1[1, Count + 1].Value = "";
                    dataGridView1[4, Count + 1].Value = "";
                }
                TotalLiab = TotalLiab + DiffinOB;
                TotalLiab = Math.Round(TotalLiab, 2);
            }

            dataGridView1[1, Count + 4].Value = "---TOTAL AMOUNT---";
            dataGridView1[7, Count + 4].Value = "---TOTAL AMOUNT---";
            dataGridView1[4, Count + 4].Value = Math.Round(TotalLiab, 2);
            dataGridView1[10, Count + 4].Value = Math.Round(TotalAsstest, 2);
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
        }
        #endregion

        #endregion
        /// <summary>
        /// Runs whenever AssLiab changes in either direction, including when LiabAss is picked. The
        /// designer sets AssLiab checked before attaching this handler, so it does not run while
        /// the form is being built.
        /// </summary>
        private void AssLiab_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Column 1 heads the left side and column 7 the right side. The two ifs swap the
                // captions to match the chosen order.
                if (AssLiab.Checked == false)
                {
                    dataGridView1.Columns[1].HeaderText = "Liabilities";
                    dataGridView1.Columns[7].HeaderText = "Assets";
                }
                if (AssLiab.Checked == true)
                {
                    dataGridView1.Columns[7].HeaderText = "Liabilities";
                    dataGridView1.Columns[1].HeaderText = "Assets";
                }
                // Group-wise mode reads and redraws through its own methods, so the rest of this
                // handler applies only to the normal layout.
                if (ChkGroupWise.Checked)
                {
                    fillGVNew_GroupWise();
                    return;
                }

                #region Data Being Filled
                double TotalAsstest = 0;
                double TotalLiab = 0;




                // The normal layout is redrawn from the cached LstSetting without a new read, so
                // it keeps the dates and format of the last fill.
                int LstCount = LstSetting.Count;
                int r = 0;
                int s = 0;
                dataGridView1.Rows.Clear();
                for (int i = 0; i < LstCount; i++)
                {
                    // Names starting with A and L describe the left and right side in checked
                    // order. Unticking AssLiab swaps the types, the opening signs and the amounts.
                    // The left side then shows liability groups by their credit amount and the
                    // right side asset groups by their debit amount.
                    string AType = "A", LType = "L", AOpeningSign = "D", LOpeningSign = "C";
                    double ADebitAmt = LstSetting[i].DebitAmt;
                    double LCreditAmt = LstSetting[i].CreditAmt;
                    if (AssLiab.Checked == false)
                    {
                        AType = "L";
                        LType = "A";
                        AOpeningSign = "C";
                        LOpeningSign = "D";
                        // Example: with the box unticked, a liability group with CreditAmt 800 and
                        // DebitAmt 0 gets ADebitAmt 800 and LCreditAmt 0. The group therefore
                        // appears once, on the left, with 800.
                        ADebitAmt = LstSetting[i].CreditAmt;
                        LCreditAmt = LstSetting[i].DebitAmt;
                    }

                    ADebitAmt = Math.Round(ADebitAmt, 2);
                    LCreditAmt = Math.Round(LCreditAmt, 2);

                    // Whatever the order, left rows keep the green and LightSkyBlue styling and
                    // right rows the red and LightSteelBlue styling. Print's level test and Show
                    // Ledger's group test therefore still work by side.
                    if (LstSetting[i].Type__T_Type == AType)
                    {
                        if (ADebitAmt > 0)
                        {
                            if (!(r + 1 < dataGridView1.Rows.Count)) dataGridView1.Rows.Add();
                            dataGridView1[1, r].Value = LstSetting[i].GrpDisplayName__T_GrpDisplayName;
                            dataGridView1[2, r].Value = LstSetting[i].GrpId__T_GrpId;
                            dataGridView1.Rows[r].Cells[1].Style.ForeColor = System.Drawing.Color.Green;
                            dataGridView1.Rows[r].Cells[4].Style.ForeColor = System.Drawing.Color.Green;
                            dataGridView1.Rows[r].Cells[1].Style.BackColor = System.Drawing.Color.LightSkyBlue;
                            dataGridView1.Rows[r].Cells[3].Style.BackColor = System.Drawing.Color.LightSkyBlue;
                            dataGridView1.Rows[r].Cells[4].Style.BackColor = System.Drawing.Color.LightSkyBlue;
                            if (cmbFormat.Text == "Formate1")
                            {
                                dataGridView1[4, r].Value = Math.Round(ADebitAmt,2) ;
                            }
                            TotalAsstest += Math.Round(ADebitAmt, 2);
                            TotalAsstest = Math.Round(TotalAsstest, 2);
                            dataGridView1[5, r].Value = LstSetting[i].Level__T_Level;
                            dataGridView1[6, r].Value = LstSetting[i].Type__T_Type;
                            #region SubLedger
                            int c = 0;
                            int p = 0;
                            p = 0;
                            for (; p < LstSetting[i].Account.Count; p++)
                            {
                                // The account filter follows the side as well: "D" accounts appear
                                // on the left when AssLiab is checked and "C" accounts when it is
                                // not.
                                if ((LstSetting[i].Account[p].OpeningSign__AM_OpeningSign == AOpeningSign) && (LstSetting[i].Account[p].Opening__AM_Opening > 0))
                                {
                                    if (!(r + c + 2 < dataGridView1.Rows.Count)) dataGridView1.Rows.Add();
                                    dataGridView1[1, r + c + 1].Value = "       " + LstSetting[i].Account[p].Name__AM_AccName;
                                    dataGridView1[2, r + c + 1].Value = LstSetting[i].Account[p].Id__AM_AccId;
                                    if (LstSetting[i].Account[p].Id__AM_AccId == 0)
                                    {
                                        dataGridView1[3, r + c + 1].Value = Math.Round(LstSetting[i].Account[p].Opening__AM_Opening,2);
                                        dataGridView1[3, r + c + 1].Style.BackColor = System.Drawing.Color.LightGreen;
                                    }
                                    else
                                    {
                                        dataGridView1[3, r + c + 1].Value = Math.Round(LstSetting[i].Account[p].Opening__AM_Opening,2) + "   " + LstSetting[i].Account[p].OpeningSign__AM_OpeningSign;
                                    }
                                    c++;
                                }
                            }
                            #endregion
                            r = r + c + 1;
                        }
                    }
                    if (LstSetting[i].Type__T_Type == LType)
                    {
                        if (LCreditAmt > 0)
                        {
                            if (!(s + 1 < dataGridView1.Rows.Count)) dataGridView1.Rows.Add();
                            dataGridView1[7, s].Value = LstSetting[i].GrpDisplayName__T_GrpDisplayName;
                            dataGridView1[8, s].Value = LstSetting[i].GrpId__T_GrpId;
                            dataGridView1.Rows[s].Cells[7].Style.ForeColor = System.Drawing.Color.Red;
                            dataGridView1.Rows[s].Cells[10].Style.ForeColor = System.Drawing.Color.Red;
                            dataGridView1.Rows[s].Cells[7].Style.BackColor = System.Drawing.Color.LightSteelBlue;
                            dataGridView1.Rows[s].Cells[9].Style.BackColor = System.Drawing.Color.LightSteelBlue;
                            dataGridView1.Rows[s].Cells[10].Style.BackColor = System.Drawing.Color.LightSteelBlue;
                            if (cmbFormat.Text == "Formate1")
                            {
                                dataGridView1[10, s].Value = Math.Round(LCreditAmt,2) ;
                            }
                            TotalLiab += Math.Round(LCreditAmt, 2);
                            TotalLiab = Math.Round(TotalLiab, 2);
                            dataGridView1[11, s].Value = LstSetting[i].Level__T_Level;
                            dataGridView1[12, s].Value = LstSetting[i].Type__T_Type;
                            #region SubLedger
                            int c = 0;
                            int p = 0;
                            for (p = 0; p < LstSetting[i].Account.Count; p++)
                            {
                                if ((LstSetting[i].Account[p].OpeningSign__AM_OpeningSign == LOpeningSign) && (LstSetting[i].Account[p].Opening__AM_Opening > 0))
                                {
                                    if (!(s + c + 2 < dataGridView1.Rows.Count)) dataGridView1.Rows.Add();
                                    dataGridView1[7, s + c + 1].Value = "      " + LstSetting[i].Account[p].Name__AM_AccName;
                                    dataGridView1[8, s + c + 1].Value = LstSetting[i].Account[p].Id__AM_AccId;
                                    if (LstSetting[i].Account[p].Id__AM_AccId == 0)
                                    {
                                        dataGridView1[9, s + c + 1].Value = Math.Round(LstSetting[i].Account[p].Opening__AM_Opening,2);
                                        dataGridView1[9, s + c + 1].Style.BackColor = System.Drawing.Color.LightGreen;
                                    }
                                    else
                                    {
                                        dataGridView1[9, s + c + 1].Value = Math.Round(LstSetting[i].Account[p].Opening__AM_Opening,2) + "   " + LstSetting[i].Account[p].OpeningSign__AM_OpeningSign;
                                    }
                                    c++;
                                }
                            }
                            #endregion
                            s = s + c + 1;
                        }
                    }
                }
                #endregion
                #region Liabstit
                // Second pass for the cross cases. Groups of the right side's type that hold a
                // left-side amount go left, and groups of the left side's type that hold a
                // right-side amount go right. Both follow the first-pass rows.
                for (int i = 0; i < LstCount; i++)
                {
                    string AType = "A", LType = "L", AOpeningSign = "D", LOpeningSign = "C";
                    double ADebitAmt = LstSetting[i].DebitAmt;
                    double LCreditAmt = LstSetting[i].CreditAmt;
                    if (AssLiab.Checked == false)
                    {
                        AType = "L";
                        LType = "A";
                        AOpeningSign = "C";
                        LOpeningSign = "D";
                        ADebitAmt = LstSetting[i].CreditAmt;
                        LCreditAmt = LstSetting[i].DebitAmt;
                    }

                    ADebitAmt = Math.Round(ADebitAmt, 2);
                    LCreditAmt = Math.Round(LCreditAmt, 2);

                    if (LstSetting[i].Type__T_Type == LType)
                    {
                        if (ADebitAmt > 0)
                        {
                            if (!(r + 1 < dataGridView1.Rows.Count)) dataGridView1.Rows.Add();
                            dataGridView1[1, r].Value = LstSetting[i].GrpDisplayName__T_GrpDisplayName;
                            dataGridView1[2, r].Value = LstSetting[i].GrpId__T_GrpId;
                            dataGridView1.Rows[r].Cells[1].Style.ForeColor = System.Drawing.Color.Green;
                            dataGridView1.Rows[r].Cells[4].Style.ForeColor = System.Drawing.Color.Green;
                            dataGridView1.Rows[r].Cells[1].Style.BackColor = System.Drawing.Color.LightSkyBlue;
                            dataGridView1.Rows[r].Cells[3].Style.BackColor = System.Drawing.Color.LightSkyBlue;
                            dataGridView1.Rows[r].Cells[4].Style.BackColor = System.Drawing.Color.LightSkyBlue;
                            if (cmbFormat.Text == "Formate1")
                            {
                                dataGridView1[4, r].Value =Math.Round(ADebitAmt,2);
                            }
                            TotalAsstest += Math.Round(ADebitAmt, 2);
                            TotalAsstest = Math.Round(TotalAsstest, 2);
                            dataGridView1[5, r].Value = LstSetting[i].Level__T_Level;
                            dataGridView1[6, r].Value = LstSetting[i].Type__T_Type;
                            #region SubLedger
                            int c = 0;
                            int p = 0;
                            for (p = 0; p < LstSetting[i].Account.Count; p++)
                            {
                                if ((LstSetting[i].Account[p].OpeningSign__AM_OpeningSign == AOpeningSign) && (LstSetting[i].Account[p].Opening__AM_Opening > 0))
                                {
                                    if (!(r + c + 2 < dataGridView1.Rows.Count)) dataGridView1.Rows.Add();
                                    dataGridView1[1, r + c + 1].Value = "       " + LstSetting[i].Account[p].Name__AM_AccName;
                                    dataGridView1[2, r + c + 1].Value = LstSetting[i].Account[p].Id__AM_AccId;
                                    if (LstSetting[i].Account[p].Id__AM_AccId == 0)
                                    {
                                        dataGridView1[3, r + c + 1].Value =Math.Round(LstSetting[i].Account[p].Opening__AM_Opening,2) ;
                                        dataGridView1[3, r + c + 1].Style.BackColor = System.Drawing.Color.LightGreen;
                                    }
                                    else
                                    {
                                        dataGridView1[3, r + c + 1].Value =Math.Round(LstSetting[i].Account[p].Opening__AM_Opening,2)+ "   " + LstSetting[i].Account[p].OpeningSign__AM_OpeningSign;
                                    }
                                    c++;
                                }
                            }
                            #endregion
                            r = r + c + 1;
                        }
                    }
                    if (LstSetting[i].Type__T_Type == AType)
                    {
                        if (LCreditAmt > 0)
                        {
                            if (!(s + 1 < dataGridView1.Rows.Count)) dataGridView1.Rows.Add();
                            dataGridView1[7, s].Value = LstSetting[i].GrpDisplayName__T_GrpDisplayName;
                            dataGridView1[8, s].Value = LstSetting[i].GrpId__T_GrpId;
                            dataGridView1.Rows[s].Cells[7].Style.ForeColor = System.Drawing.Color.Red;
                            dataGridView1.Rows[s].Cells[10].Style.ForeColor = System.Drawing.Color.Red;
                            dataGridView1.Rows[s].Cells[7].Style.BackColor = System.Drawing.Color.LightSteelBlue;
                            dataGridView1.Rows[s].Cells[9].Style.BackColor = System.Drawing.Color.LightSteelBlue;
                            dataGridView1.Rows[s].Cells[10].Style.BackColor = System.Drawing.Color.LightSteelBlue;
                            if (cmbFormat.Text == "Formate1")
                            {
                                dataGridView1[10, s].Value = Math.Round(LCreditAmt,2) ;
                            }
                            TotalLiab += Math.Round(LCreditAmt, 2);
                            TotalLiab = Math.Round(TotalLiab, 2);
                            dataGridView1[11, s].Value = LstSetting[i].Level__T_Level;
                            dataGridView1[12, s].Value = LstSetting[i].Type__T_Type;
                            #region SubLedger
                            int c = 0;
                            int p = 0;
                            for (p = 0; p < LstSetting[i].Account.Count; p++)
                            {
                                if ((LstSetting[i].Account[p].OpeningSign__AM_OpeningSign == LOpeningSign) && (LstSetting[i].Account[p].Opening__AM_Opening > 0))
                                {
                                    if (!(s + c + 2 < dataGridView1.Rows.Count)) dataGridView1.Rows.Add();
                                    dataGridView1[7, s + c + 1].Value = "      " + LstSetting[i].Account[p].Name__AM_AccName;
                                    dataGridView1[8, s + c + 1].Value = LstSetting[i].Account[p].Id__AM_AccId;
                                    if (LstSetting[i].Account[p].Id__AM_AccId == 0)
                                    {
                                        dataGridView1[9, s + c + 1].Value =Math.Round(LstSetting[i].Account[p].Opening__AM_Opening,2);
                                        dataGridView1[9, s + c + 1].Style.BackColor = System.Drawing.Color.LightGreen;
                                    }
                                    else
                                    {
                                        dataGridView1[9, s + c + 1].Value = Math.Round(LstSetting[i].Account[p].Opening__AM_Opening, 2) + "   " + LstSetting[i].Account[p].OpeningSign__AM_OpeningSign;
                                    }
                                    c++;
                                }
                            }
                            #endregion
                            s = s + c + 1;
                        }
                    }
                }
                #endregion

                //Method 2
                int Count = dataGridView1.Rows.Count;
                // Same five-row insert as the other fills. The opening difference and Diff_Amt are
                // read again. Profit and Loss are taken from the fields as the last fill left
                // them, stock adjustments included, without the trading and profit-and-loss reads.
                dataGridView1.Rows.Insert(Count - 1, 5);
                string DAmt_OB = "";
                double DiffinOB = ObjLedgerDL.GetOpeningBalanceforBalSheet(ref DAmt_OB);
                if (AssLiab.Checked == true)
                {
                    #region Checked
                    double Diff_Amt = 0;
                    string DAmt_Sign = "";
                    // The net figure then follows the same sign rules as fillGVNew. A profit goes
                    // right and a loss goes left in this checked order.
                    Diff_Amt = ObjLedgerDL.Check_ProfitandLossEntry(Program.oGlobal.PLAccountId, ref DAmt_Sign, Program.CurrentYear); ;
                    double netAmt = 0;
                    if (Profit > Loss)
                    {
                        if (DAmt_Sign == "C")
                        {
                            netAmt = Profit - Loss + Diff_Amt;
                        }
                        else
                        {
                            netAmt = Profit - Loss - Diff_Amt;
                        }
                        netAmt = Math.Round(netAmt, 2);
                        // In Formate2 the figure is written to the hidden column 10 and also to
                        // the visible column 9.
                        if (cmbFormat.Text == "Formate1")
                        {
                            dataGridView1[10, Count + 2].Value = netAmt;
                        }
                        else
                        {

                            dataGridView1[10, Count + 2].Value = netAmt;
                            dataGridView1[9, Count + 2].Value = netAmt;
                        }
                        TotalLiab = TotalLiab + netAmt;
                        if (netAmt > 0)
                        {
                            dataGridView1[7, Count + 2].Value = "NET PROFIT";
                        }
                        TotalLiab = Math.Round(TotalLiab, 2);
                    }
                    else
                    {
                        if (DAmt_Sign == "C")
                        {
                            netAmt = Loss - Profit - Diff_Amt;
                        }
                        else
                        {
                            netAmt = Loss - Profit + Diff_Amt;
                        }
                        netAmt = Math.Round(netAmt, 2);
                        if (cmbFormat.Text == "Formate1")
                        {
                            dataGridView1[4, Count + 2].Value = netAmt;
                        }
                        else
                        {
                            dataGridView1[4, Count + 2].Value = netAmt;
                            dataGridView1[3, Count + 2].Value = netAmt;
                        }
                        TotalAsstest = TotalAsstest + netAmt;
                        if (netAmt > 0)
                        {
                            dataGridView1[1, Count + 2].Value = "NET LOSS";
                        }
                        TotalAsstest = Math.Round(TotalAsstest, 2);
                    }
                    //Diff in opening
                    if (DAmt_OB == "C")
                    {
                        if (DiffinOB > 0)
                        {
                            // As in fillGVNew, a "C" difference goes left and into TotalAsstest.
                            // Formate2 again fills both the hidden and the visible amount column.
                            dataGridView1[1, Count + 1].Value = "Difference in opening Bal";
                            if (cmbFormat.Text == "Formate1")
                            {
                                dataGridView1[4, Count + 1].Value =Math.Round(DiffinOB,2);
                            }
                            else
                            {
                                dataGridView1[4, Count + 1].Value = Math.Round(DiffinOB, 2);
                                dataGridView1[3, Count + 1].Value = Math.Round(DiffinOB, 2);
                            }
                            TotalAsstest = TotalAsstest + DiffinOB;
                            TotalAsstest = Math.Round(TotalAsstest, 2);
                        }
                        else
                        {
                            dataGridView1[1, Count + 1].Value = "";
                            dataGridView1[4, Count + 1].Value = "";
                            dataGridView1[3, Count + 1].Value = "";
                        }
                    }
                    else
                    {
                        if (DiffinOB > 0)
                        {
                            dataGridView1[7, Count + 1].Value = "Difference in opening Bal";
                            if (cmbFormat.Text == "Formate1")
                            {
                                dataGridView1[10, Count + 1].Value = Math.Round(DiffinOB,2);
                            }
                            else
                            {
                                dataGridView1[9, Count + 1].Value = Math.Round(DiffinOB, 2);
                                dataGridView1[10, Count + 1].Value = Math.Round(DiffinOB, 2);
                            }
                            TotalLiab = TotalLiab + DiffinOB;
                        }
                        else
                        {
                            dataGridView1[7, Count + 1].Value = "";
                            dataGridView1[9, Count + 1].Value = "";
                            dataGridView1[10, Count + 1].Value = "";
                        }
                        TotalLiab = Math.Round(TotalLiab, 2);
                    }
                    dataGridView1[1, Count + 4].Value = "---TOTAL AMOUNT---";
                    dataGridView1[7, Count + 4].Value = "---TOTAL AMOUNT---";
                    if (cmbFormat.Text == "Formate1")
                    {
                        dataGridView1[4, Count + 4].Value = Math.Round(TotalAsstest,2);
                        dataGridView1[10, Count + 4].Value = Math.Round(TotalLiab,2);
                    }
                    else
                    {
                        dataGridView1[4, Count + 4].Value = Math.Round(TotalAsstest, 2);
                        dataGridView1[10, Count + 4].Value = Math.Round(TotalLiab, 2);
                        // Formate2 also writes each side's total to its visible column, 3 or 9.
                        dataGridView1[9, Count + 4].Value = Math.Round(TotalLiab,2);
                        dataGridView1[3, Count + 4].Value = Math.Round(TotalAsstest,2);
                    }
                    #endregion
                }
                else
                {
                    #region Unchecked
                    // With liabilities on the left, a net profit sits on the left and is added to
                    // TotalAsstest, which here sums the left side. A net loss goes right into
                    // TotalLiab.
                    double Diff_Amt = 0;
                    string DAmt_Sign = "";
                    Diff_Amt = ObjLedgerDL.Check_ProfitandLossEntry(Program.oGlobal.PLAccountId, ref DAmt_Sign, Program.CurrentYear);
                    double netAmt = 0;
                    if (Profit > Loss)
                    {
                        if (DAmt_Sign == "C")
                        {
                            netAmt = Profit - Loss + Diff_Amt;
                        }
                        else
                        {
                            netAmt = Profit - Loss - Diff_Amt;
                        }
                        netAmt = Math.Round(netAmt, 2);
                        if (cmbFormat.Text == "Formate1")
                        {
                            dataGridView1[4, Count + 2].Value = netAmt;
                        }
                        else
                        {
                            dataGridView1[4, Count + 2].Value = netAmt;
                            dataGridView1[3, Count + 2].Value = netAmt;
                        }
                        TotalAsstest = TotalAsstest + netAmt;
                        if (netAmt > 0)
                        {
                            dataGridView1[1, Count + 2].Value = "NET PROFIT";
                        }
                        TotalAsstest = Math.Round(TotalAsstest, 2);
                    }
                    else
                    {
                        if (DAmt_Sign == "C")
                        {
                            netAmt = Loss - Profit - Diff_Amt;
                        }
                        else
                        {
                            netAmt = Loss - Profit + Diff_Amt;
                        }
                        netAmt = Math.Round(netAmt, 2);
                        if (cmbFormat.Text == "Formate1")
                        {
                            dataGridView1[10, Count + 2].Value = netAmt;
                        }
                        else
                        {
                            dataGridView1[10, Count + 2].Value = netAmt;
                            dataGridView1[9, Count + 2].Value = netAmt;
                        }
                        TotalLiab = TotalLiab + netAmt;
                        if (netAmt > 0)
                        {
                            dataGridView1[7, Count + 2].Value = "NET LOSS";
                        }
                        TotalLiab = Math.Round(TotalLiab, 2);
                    }
                    //Diff in opening
                    if (DAmt_OB == "C")
                    {
                        // A "C" opening difference goes right beside the assets here, and any
                        // other sign goes left. This is the mirror of the checked branch.
                        if (DiffinOB > 0)
                        {
                            dataGridView1[7, Count + 1].Value = "Difference in opening Bal";
                            if (cmbFormat.Text == "Formate1")
                            {
                                dataGridView1[10, Count + 1].Value = Math.Round(DiffinOB,2);
                            }
                            else
                            {
                                dataGridView1[10, Count + 1].Value = Math.Round(DiffinOB, 2);
                                dataGridView1[9, Count + 1].Value = Math.Round(DiffinOB, 2);
                            }
                            TotalLiab = TotalLiab + DiffinOB;
                            TotalLiab = Math.Round(TotalLiab, 2);
                        }
                        else
                        {
                            dataGridView1[7, Count + 1].Value = "";
                            dataGridView1[10, Count + 1].Value = "";
                            dataGridView1[9, Count + 1].Value = "";
                        }
                    }
                    else
                    {
                        if (DiffinOB > 0)
                        {
                            dataGridView1[1, Count + 1].Value = "Difference in opening Bal";
                            if (cmbFormat.Text == "Formate1")
                            {
                                dataGridView1[4, Count + 1].Value = Math.Round(DiffinOB, 2);
                            }
                            else
                            {
                                dataGridView1[4, Count + 1].Value = Math.Round(DiffinOB, 2);
                                dataGridView1[3, Count + 1].Value =Math.Round(DiffinOB,2);
                            }
                            TotalAsstest = TotalAsstest + DiffinOB;
                            TotalAsstest = Math.Round(TotalAsstest, 2);
                        }
                        else
                        {
                            dataGridView1[1, Count + 1].Value = "";
                            dataGridView1[4, Count + 1].Value = "";
                            dataGridView1[3, Count + 1].Value = "";
                        }
                    }
                    dataGridView1[1, Count + 4].Value = "---TOTAL AMOUNT---";
                    dataGridView1[7, Count + 4].Value = "---TOTAL AMOUNT---";
                    if (cmbFormat.Text == "Formate1")
                    {
                        // Here TotalAsstest holds the left-side sum, which is the liabilities,
                        // so it goes to column 4 and TotalLiab to column 10.
                        dataGridView1[4, Count + 4].Value = Math.Round(TotalAsstest, 2);
                        dataGridView1[10, Count + 4].Value = Math.Round(TotalLiab, 2);
                    }
                    else
                    {
                        dataGridView1[4, Count + 4].Value = Math.Round(TotalAsstest, 2);
                        dataGridView1[10, Count + 4].Value = Math.Round(TotalLiab, 2);
                        dataGridView1[3, Count + 4].Value = Math.Round(TotalAsstest,2);
                        dataGridView1[9, Count + 4].Value = Math.Round(TotalLiab, 2);
                    }
                    #endregion
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //Printing
        private void Print()
        {
            try
            {
                // Clears this machine's earlier rows in the report table first, so the printout
                // shows only the current grid. Each grid row except the last becomes one record,
                // numbered from 1. The last row holds the totals, which every record carries as
                // DebitBal and CreditBal.
                ObjLedgerDL.Delete_rpt_finalaccounts((long)Program.oGlobal.MacId);
                List<RptFinalAccounts> LstRptFA = new List<RptFinalAccounts>();
                int rcount = dataGridView1.Rows.Count;
                // rcount - 1 leaves out the final totals row, which is read separately below for
                // the balances.
                for (int i = 0; i < (rcount - 1); i++)
                {
                    RptFinalAccounts ObjRptFA = new RptFinalAccounts(Program.MyCmp2, Program.oGlobal);
                    ObjRptFA.Id__T_Id = i + 1;
                    ObjRptFA.MacId__T_MacId = Program.oGlobal.MacId;
                    ObjRptFA.SrNo__T_SrNo = i + 1;
                    ObjRptFA.Visible__T_Visible = Convert.ToChar("Y");

                    // Only filled cells are copied. Null or empty cells leave the record's field
                    // as the constructor set it.
                    if (dataGridView1[1, i].Value != null && dataGridView1[1, i].Value.ToString() != "")
                    {
                        ObjRptFA.PrtDebitName__T_PrtDebitName = dataGridView1[1, i].Value.ToString();
                    }

                    if (dataGridView1[2, i].Value != null && dataGridView1[2, i].Value.ToString() != "")
                    {
                        // Ids in columns 2 and 8 are parsed as 64-bit integers. The added net,
                        // difference and totals rows have no id there and are passed over.
                        ObjRptFA.PrtDebiitId__T_PrtDebiitId = Convert.ToInt64(dataGridView1[2, i].Value.ToString());
                    }
                    if (dataGridView1[3, i].Value != null && dataGridView1[3, i].Value.ToString() != "")
                    {
                        // Column 3 is copied as text, because account cells hold the amount with
                        // its sign, such as "125.5   D". Column 4 holds plain numbers and is
                        // parsed as a double.
                        ObjRptFA.PrtDebitAmt__T_PrtDebitAmt =dataGridView1[3, i].Value.ToString();
                    }
                    if (dataGridView1[4, i].Value != null && dataGridView1[4, i].Value.ToString() != "")
                    {
                        ObjRptFA.PrtDebitTotalAmt__T_PrtDebitTotalAmt = Convert.ToDouble(dataGridView1[4, i].Value.ToString());
                    }
                    // LightGreen marks an account with id 0. Its column 3 figure is moved into the
                    // total field and the account amount is cleared, so it prints as a total.
                    if (dataGridView1.Rows[i].Cells[3].Style.BackColor == System.Drawing.Color.LightGreen)
                    {
                        ObjRptFA.PrtDebitTotalAmt__T_PrtDebitTotalAmt = Convert.ToDouble(dataGridView1[3, i].Value.ToString());
                        ObjRptFA.PrtDebitAmt__T_PrtDebitAmt = "";
                    }
                    // LightSkyBlue on column 3 marks a group row drawn in fillGVNew's left-side
                    // style, which gets level 1. Every other row, accounts and added rows
                    // included, gets level 0.
                    if (dataGridView1.Rows[i].Cells[3].Style.BackColor == System.Drawing.Color.LightSkyBlue)
                    {
                        ObjRptFA.PrtDLevel__T_PrtDLevel = 1;
                    }
                    else
                    {
                        ObjRptFA.PrtDLevel__T_PrtDLevel = 0;
                    }
                    if (dataGridView1[6, i].Value != null && dataGridView1[6, i].Value.ToString() != "")
                    {
                        // Convert.ToChar needs a one-character string, and the fills store the
                        // group type there as "A" or "L".
                        ObjRptFA.PrtDType__T_PrtDType = Convert.ToChar(dataGridView1[6, i].Value.ToString());
                    }
                    if (dataGridView1[7, i].Value != null && dataGridView1[7, i].Value.ToString() != "")
                    {
                        ObjRptFA.PrtCreditName__T_PrtCreditName = dataGridView1[7, i].Value.ToString();
                    }
                    if (dataGridView1[8, i].Value != null && dataGridView1[8, i].Value.ToString() != "")
                    {
                        ObjRptFA.PrtCreditId__T_PrtCreditId = Convert.ToInt64(dataGridView1[8, i].Value.ToString());
                    }

                    if (dataGridView1[9, i].Value != null && dataGridView1[9, i].Value.ToString() != "")
                    {
                        ObjRptFA.PrtCreditAmt__T_PrtCreditAmt = dataGridView1[9, i].Value.ToString();
                    }
                    if (dataGridView1[10, i].Value != null && dataGridView1[10, i].Value.ToString() != "")
                    {
                        ObjRptFA.PrtCreditTotalAmt__T_PrtCreditTotalAmt = Convert.ToDouble(dataGridView1[10, i].Value.ToString());
                    }
                    // Same rule for the right side: a LightGreen column 9 moves the figure into
                    // the total field.
                    if (dataGridView1.Rows[i].Cells[9].Style.BackColor == System.Drawing.Color.LightGreen)
                    {
                        ObjRptFA.PrtCreditTotalAmt__T_PrtCreditTotalAmt =  Convert.ToDouble(dataGridView1[9, i].Value.ToString());
                        ObjRptFA.PrtCreditAmt__T_PrtCreditAmt = "";
                    }
                    // LightSteelBlue on column 9 marks a group row drawn in the right-side style.
                    if (dataGridView1.Rows[i].Cells[9].Style.BackColor == System.Drawing.Color.LightSteelBlue)
                    {
                        ObjRptFA.PrtCLevel__T_PrtCLevel = 1;
                    }
                    else
                    {
                        ObjRptFA.PrtCLevel__T_PrtCLevel = 0;
                    }
                    if (dataGridView1[12, i].Value != null && dataGridView1[12, i].Value.ToString() != "")
                    {
                        ObjRptFA.PrtCType__T_PrtCType = Convert.ToChar(dataGridView1[12, i].Value.ToString());
                    }
                    // The balances come from the totals row: the group columns in Formate1 and the
                    // account-amount columns in Formate2, the same columns the fills use for
                    // totals. A null cell there makes ToString throw, and the catch stops the
                    // print.
                    if (cmbFormat.Text == "Formate1")
                    {
                        ObjRptFA.DebitBal__T_DebitBal = Convert.ToDouble(dataGridView1[4, (rcount - 1)].Value.ToString());
                        ObjRptFA.CreditBal__T_CreditBal = Convert.ToDouble(dataGridView1[10, (rcount - 1)].Value.ToString());
                    }
                    else
                    {
                       ObjRptFA.DebitBal__T_DebitBal = Convert.ToDouble(dataGridView1[3, (rcount - 1)].Value.ToString());
                       ObjRptFA.CreditBal__T_CreditBal = Convert.ToDouble(dataGridView1[9, (rcount - 1)].Value.ToString());
                    }
                    // When both dates are empty, a fixed range text is used. Otherwise the stored
                    // yyyy-MM-dd strings are parsed and printed as dd/MM/yyyy, so an Sdate of
                    // X-04-01 prints as 01/04/X.
                    if (Sdate == "" && Edate == "")
                    {
                        ObjRptFA.Extra3__T_Extra3 = "01-04-2012  to 31-12-2012 ";
                    }
                    else
                    {
                        DateTime sdate = Convert.ToDateTime(this.Sdate);
                        DateTime edate = Convert.ToDateTime(this.Edate);
                        ObjRptFA.Extra3__T_Extra3 = sdate.ToString("dd/MM/yyyy") + " to " + edate.ToString("dd/MM/yyyy");
                    }
                    // Extra1 and Extra2 carry the report's left and right headings and follow
                    // AssLiab.
                    if (AssLiab.Checked == true)
                    {
                        ObjRptFA.Extra1__T_Extra1 = "Assests";
                        ObjRptFA.Extra2__T_Extra2 = "Liabilities";
                    }
                    else
                    {
                        ObjRptFA.Extra1__T_Extra1 = "Liabilities";
                        ObjRptFA.Extra2__T_Extra2 = "Assests";
                    }
                    LstRptFA.Add(ObjRptFA);
                }
                RptFinalAccounts ObjSaveLst = new RptFinalAccounts(Program.MyCmp2, Program.oGlobal);
                // All records are saved in one call before the viewer opens.
                ObjSaveLst.SaveIntoRptFinalAccounts(LstRptFA);
                //report call
                string RptName = "";
                RptName = "rptBalanceSheet.rpt";
                // The viewer receives the report file name, the report folder and this machine's
                // id as its first parameter value. The saved rows carry the same id.
                Master.rptViewerCustomer Obj_Report = new Master.rptViewerCustomer();
                Obj_Report.ReportName = RptName.ToString(); ;
                Obj_Report.ReportPath = Program.oGlobal.RptPath;
                Obj_Report.ParameterFieldCount = 3;
                Obj_Report.item[0] = Program.oGlobal.MacId.ToString();
                Obj_Report.Show();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Group-wise mode works only with Formate1 columns, so the format is reset first. That
        /// raises cmbFormat_SelectedIndexChanged, which unticks this box and fills the normal
        /// layout whenever the text actually changes; the box is then ticked again.
        /// </summary>
        private void cmbGroupWise_Click(object sender, EventArgs e)
        {
            try
            {
                if (ChkGroupWise.Checked == true)
                {
                    cmbFormat.Text = "Formate1";
                    ChkGroupWise.Checked = true;
                    fillGVNew_GroupWise();
                }
                else
                {
                    // Unticking the box returns to the normal layout in the current format, with
                    // AssLiab reset to checked.
                    fillGVNew();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Writes the grid's visible columns as tab-separated text: one line of upper-cased
        /// headers, then one line per row, with null cells written as empty fields. Nothing happens
        /// when the grid has no rows or the dialog is cancelled.
        /// </summary>
        private void btnExcel_Click(object sender, EventArgs e)
        {
            if (dataGridView1.Rows.Count > 0)
            {
                try
                {
                    SaveFileDialog theDialog = new SaveFileDialog();
                    string FileName = "";

                    if (theDialog.ShowDialog() == DialogResult.OK)
                    {
                        FileName = (theDialog.FileName);
                    }
                    else
                    {
                        return;
                    }
                    System.IO.StreamWriter excelDocument;
                    // ".xls" is always appended to the chosen name. Choosing "report" writes
                    // "report.xls", and choosing "report.xls" writes "report.xls.xls".
                    excelDocument = new System.IO.StreamWriter(FileName + ".xls");
                    int i = 0;
                    // Hidden columns, such as 4 and 10 under Formate2, are skipped in the header
                    // and in every row, so header and data fields stay aligned.
                    for (i = 0; i < dataGridView1.Columns.Count; i++)
                    {
                        if (dataGridView1.Columns[i].Visible == true)
                        {
                            excelDocument.Write(dataGridView1.Columns[i].HeaderText.ToString().ToUpper() + "\t");
                        }
                    }

                    excelDocument.WriteLine();
                    for (i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                    {
                        for (int j = 0; j < dataGridView1.Columns.Count; j++)
                        {
                            if (dataGridView1.Columns[j].Visible == true)
                            {
                                if (dataGridView1[j, i].Value != null)
                                {
                                    excelDocument.Write(Convert.ToString(dataGridView1[j, i].Value) + "\t");
                                }
                                else { excelDocument.Write("" + "\t"); }
                            }
                        }
                        excelDocument.WriteLine();
                    }

                    excelDocument.Close();

                    MessageBox.Show("Data Exported Successfully");
                }
                catch (Exception Ex)
                {
                    // Errors here are only shown. They are not written to the exception log as in
                    // the other handlers.
                    MessageBox.Show(Ex.Message);
                }
            }
        }
        /// <summary>
        /// Clears the global selected customer, item, supplier and agent ids and stores a new
        /// instance of this form for later use, because a closed form cannot be shown again.
        /// </summary>
        private void frmBalanceSheetNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZBalanceSheet = new frmBalanceSheetNew();
        }
        /// <summary>
        /// Opens the ledger report for the account on the current row, on the side of the current
        /// cell. Columns below 7 use the left side's id in column 2 and name in column 1; other
        /// columns use column 8 and column 7. Group rows, marked by green or red text on the name
        /// cell, and rows without an id, such as the net, difference and totals rows, are skipped.
        /// </summary>
        private void btnShowLedger_Click(object sender, EventArgs e)
        {
            int i3 = dataGridView1.CurrentRow.Index;
            int ColIndex = dataGridView1.CurrentCell.ColumnIndex;
            ABM_6.Reports.Ledger.frmLedgerReport frpop = new ABM_6.Reports.Ledger.frmLedgerReport();
            if (ColIndex < 7)
            {
                if (dataGridView1[2, i3].Value == null || dataGridView1[2, i3].Value.ToString() == "") return;
                if (dataGridView1.Rows[i3].Cells[1].Style.ForeColor == System.Drawing.Color.Green || dataGridView1.Rows[i3].Cells[1].Style.ForeColor == System.Drawing.Color.Red) return;
                // The id is converted to a 32-bit integer for the ledger form.
                frpop.AccountId = Convert.ToInt32(dataGridView1[2, i3].Value.ToString());
                frpop.AccuntName = dataGridView1[1, i3].Value.ToString().Trim();
                // The ledger form opens as a child of the same MDI parent as this form.
                frpop.MdiParent = this.MdiParent;
                frpop.Show();
            }
            else
            {
                if (dataGridView1[8, i3].Value == null || dataGridView1[7, i3].Value.ToString() == "") return;
                if (dataGridView1.Rows[i3].Cells[7].Style.ForeColor == System.Drawing.Color.Red || dataGridView1.Rows[i3].Cells[7].Style.ForeColor == System.Drawing.Color.Green) return;
                frpop.AccountId = Convert.ToInt32(dataGridView1[8, i3].Value.ToString());
                frpop.AccuntName = dataGridView1[7, i3].Value.ToString().Trim();
                frpop.MdiParent = this.MdiParent;
                frpop.Show();
            }
        }
        /// <summary>
        /// Double-clicking a row does the same as the Show Ledger button.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            btnShowLedger_Click(sender, e);
        }
        private void btnPrint_Click(object sender, EventArgs e)
        {
            Print();
        }
        /// <summary>
        /// Any format change unticks group-wise and ticks AssLiab. Setting Checked does not raise
        /// the box's Click handler, so the group-wise methods do not run here.
        /// </summary>
        private void cmbFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChkGroupWise.Checked = false;
            AssLiab.Checked = true;
            if (cmbFormat.Text == "Formate2")
            {
                // Formate2 hides the two group-amount columns and widens both name columns to 340.
                // Under that format the fills write net, difference and total figures into columns
                // 3 and 9.
                dataGridView1.Columns[4].Visible = false;
                dataGridView1.Columns[10].Visible = false;
                dataGridView1.Columns[1].Width = 340;
                dataGridView1.Columns[7].Width = 340;
            }
            else
            {
                // Formate1 rebuilds the columns, which brings back columns 4 and 10 with the
                // helper's widths.
                AddColumn();
            }
            if (FilterFlag == "T")
            {
                // The redraw always uses fillGVNew, because group-wise was turned off above.
                fillGVNew();
            }
        }
        private void CopyDataGridData_Click(object sender, EventArgs e)
        {
            // Copies grid data through the shared grid helper. This is the context menu's Copy
            // entry.
            Weldano.AmiGridView.CopyDataGridData(ref dataGridView1);
        }
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Runs the balance-check utility. The handler itself does not read the data again or
            // redraw this grid.
            ABM_6.Forms.Utilites.frmCheckBalance.CheckBalance();
        }
    }
}
