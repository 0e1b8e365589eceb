/*
 * Builds a two-sided balance sheet in one grid. The left columns (1 name, 2 id, 3 account amount,
 * 4 group amount, 5 level, 6 type) hold the debit side and columns 7 to 12 mirror them on the
 * right for the credit side. Two row cursors fill the sides independently, so both sides share
 * rows. fillGVNew reads the period from amPeriod, loads group amounts through LedgerDL and writes
 * group and account rows, then adds net profit or loss, any opening-balance difference and a
 * totals row. The group-wise methods and AssLiab_CheckedChanged redraw the same layout from the
 * Sdate, Edate, LstSetting, Profit and Loss left by the last fill, which Load runs before setting
 * FilterFlag to "T". Print turns grid rows into report records keyed by the machine id, Excel
 * writes visible cells as tab-separated text, and Show Ledger opens the account under the cursor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ABM_6.Reports.Master;
using ABM_6.Reports.Ledger;
using ABM_6.Properties;
using ABM6_Reports.DataLayer;
using ABM6_Reports.Defination;
using Weldano;
using ABM6_Account.Defination;
using ABM6_Account;

namespace ABM_6.Reports.FinalAccounts
{
    public partial class frmBalanceSheet : Form
    {
        #region "Variables"

        /// <summary>
        /// Holds the text of the last caught error. Each catch builds it as "Err ~ type ~ method()
        /// : message Source : source", shows it in a message box and passes it to the exception
        /// log, so it only reflects the most recent failure.
        /// </summary>
        private string LogMessage = "";
        /// <summary>
        /// Start of the period as a yyyy-MM-dd string. Only fillGVNew sets it, from
        /// amPeriod.FromDate. The group-wise methods and Print reuse whatever the last detailed
        /// fill left here, and Print falls back to a fixed period text while this and Edate are
        /// both still empty.
        /// </summary>
        private string Sdate = "";
        /// <summary>
        /// End of the period in the same yyyy-MM-dd form, taken from amPeriod.ToDate by fillGVNew
        /// and read by the same methods as Sdate.
        /// </summary>
        private string Edate = "";
        /// <summary>
        /// Running profit figure. Each fill resets it to zero and then lets the trading read, the
        /// profit-and-loss read and the stock adjustment work on it in turn. AssLiab_CheckedChanged
        /// compares it with Loss again without recomputing, so its net figure follows from the last
        /// fill.
        /// </summary>
        private double Profit = 0;
        /// <summary>
        /// Paired with Profit. It is reset together with Profit before the data-layer calls and is
        /// passed by reference to both, so the second call receives whatever the first left in it.
        /// </summary>
        private double Loss = 0;
        /// <summary>
        /// Gate for cmbFormat_SelectedIndexChanged. It stays "F" while Load sets up the format
        /// list, so the selection made there does not fill rows before the period is set. Load
        /// switches it to "T" after the first fillGVNew, and from then on each format change
        /// refills the grid.
        /// </summary>
        private string FilterFlag = "F";
        /// <summary>
        /// The single data-layer object of this form, created with Program.MyCmp2 and
        /// Program.oGlobal. Every balance-sheet, trading, profit-and-loss, stock, opening-balance
        /// and report-table call in this class goes through it.
        /// </summary>
        ABM6_Reports.DataLayer.LedgerDL ObjLedgerDL = new ABM6_Reports.DataLayer.LedgerDL(Program.MyCmp2, Program.oGlobal);
        private string Year = DateTime.Now.Year.ToString();
        #endregion
        /// <summary>
        /// Group entries from the last ReadAmtForBalanceSheetNewD call. Each carries a type
        /// compared with "A" or "L", debit and credit amounts, a display name, an id, a level and
        /// an Account list of baseAccount items. AssLiab_CheckedChanged redraws from this list
        /// without reading it again, and each group-wise fill replaces it with the Kl "1" result.
        /// </summary>
        private List<SettingFA> LstSetting = new List<SettingFA>();
        /// <summary>
        /// Receives the list from ReadAmtForTradingNew and then from ReadAmtForProfitLossNew. The
        /// second assignment replaces the first. The fills use the Loss and Profit these calls set
        /// by reference, not this list.
        /// </summary>
        private List<SettingFA> LstStng = new List<SettingFA>();

        //========================================================================
        public frmBalanceSheet()
        {
            // Creates the controls and hooks up Load, FormClosed and KeyDown. KeyPreview is
            // switched on there, so the form sees key presses before the focused control.
            InitializeComponent();
        }

        /// <summary>
        /// Order matters in this handler. Columns, theme, print names and format items are set up
        /// first, then the shared context menu and the period, and only then does the first
        /// fillGVNew run and FilterFlag turn to "T".
        /// </summary>
        private void frmBalanceSheet_Load(object sender, EventArgs e)
        {
            try
            {
                // Start and End entries bracket this method in the form log. When an exception
                // jumps to the catch, the End entry is never written, which shows in the log where
                // setup stopped.
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AddColumn();
                AmiTheme2016.ApplyTheme(this);
                Fill_PrintCombo();
                // These two strings are compared with == by every fill, by Print and by the format
                // handler. Renaming an item means changing each of those cmbFormat.Text tests as
                // well.
                cmbFormat.Items.Add("Formate1");
                cmbFormat.Items.Add("Formate2");
                // With the DropDownList style, assigning Text selects the matching item and raises
                // SelectedIndexChanged. FilterFlag is still "F" at this point, so that handler
                // only clears ChkGroupWise, checks AssLiab and rebuilds the columns through
                // AddColumn, and no rows are drawn yet.
                cmbFormat.Text = "Formate1";
                // The context menu belongs to Program.oGlobal and is shared. Clearing it removes
                // whatever items were there before this form added its own four. Each item reuses
                // an existing handler with the same sender and EventArgs signature.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("Copy", Resources.Copy, CopyDataGridData_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Show Ledger", null, btnShowLedger_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Excel Report", null, btnExcel_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Print", Resources.Print, btnPrint_Click);
                // The same shared menu is then attached to the grid, so right-clicking the grid
                // offers Copy, Show Ledger, Excel Report and Print.
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;

                // The default period runs from Program.Year1 with the "-04-01" suffix to
                // Program.Year2 with the "-03-31" suffix. Both are built as yyyy-MM-dd strings and
                // parsed by Convert.ToDateTime.
                string FDate = Program.Year1 + "-04-01";
                string TDate = Program.Year2 + "-03-31";
                amPeriod.FromDate = Convert.ToDateTime(FDate);
                amPeriod.ToDate = Convert.ToDateTime(TDate);
                // Period is set to "DATEWISE" and then to "MONTHWISE" with the month set to the
                // all-months entry. fillGVNew then reads FromDate and ToDate back from the
                // control, so whatever it holds after these assignments becomes the first report
                // period.
                amPeriod.Period = "DATEWISE";

                amPeriod.Period = "MONTHWISE";
                amPeriod.Month = "-------All-------";
                // The first detailed fill sets Sdate, Edate, LstSetting, Profit and Loss. The
                // group-wise views and the header swap later rely on these values.
                fillGVNew();
                // From here on every change in cmbFormat refills the grid.
                FilterFlag = "T";
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                // A failure anywhere in setup skips the remaining steps. FilterFlag then stays
                // "F", so later format changes rebuild columns but draw no rows until Filter or
                // the group-wise box fills the grid.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                    "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //========================================================================
        public void Fill_PrintCombo()
        {
            try
            {
                // Adds the two report names and selects the first. This runs once from Load; a
                // second call would add the names again.
                cmbPrint.Items.Add("BalanceSheet");
                cmbPrint.Items.Add("BalanceSheet1");
                cmbPrint.Text = cmbPrint.Items[0].ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                    "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the grid columns from the "Balancesheet" list through
        /// AmiGridView.SetGridViewList, which receives the grid by reference. Every fill, Print and
        /// Show Ledger address cells by index 1 to 12, so that list must keep this order: 1 to 6
        /// for the left side and 7 to 12 for the right.
        /// </summary>
        public void AddColumn()
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // Clearing the columns first also drops the Formate2 changes to them, the hidden
                // columns 4 and 10 and the widened columns 1 and 7. cmbFormat_SelectedIndexChanged
                // relies on this to bring back the Formate1 layout.
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("Balancesheet", ref dataGridView1);
                dataGridView1.RowHeadersVisible = false;
                // MultiSelect is switched on here although the designer sets it off. Show Ledger
                // still reads only CurrentRow and CurrentCell, so selecting several rows has no
                // effect on which ledger opens.
                dataGridView1.MultiSelect = true;
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                    "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        //========================================================================
        private void frmBalanceSheet_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Because KeyPreview is on, Escape closes the form from any focused control.
                // Closing then runs frmBalanceSheet_FormClosed.
                if (e.KeyCode == Keys.Escape)
                {
                    Close();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                    "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //======================================================================
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Closing runs frmBalanceSheet_FormClosed, which replaces the instance held by
                // Program.
                Close();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                    "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //========================================================================
        public void fillGVNew()
        {
            // Draws the detailed balance sheet. Group entries are laid out in two passes, each
            // placing debit amounts on the left under IndexDr and credit amounts on the right
            // under IndexCr. Under each group come its accounts whose opening sign matches that
            // side. Five rows are then inserted for the net profit or loss, the opening difference
            // and the totals. Debit and credit totals are summed while rows are written.
            try
            {
                // The period is read again from amPeriod on every call, and these two strings are
                // what the group-wise methods and Print use afterwards.
                Sdate = amPeriod.FromDate.ToString("yyyy-MM-dd");
                Edate = amPeriod.ToDate.ToString("yyyy-MM-dd");
                // If LIABILITIES-ASSETS was selected, this raises AssLiab_CheckedChanged, which
                // redraws the grid from the previous LstSetting, Profit and Loss. The Rows.Clear
                // below discards that output, so this method always ends in the assets-first
                // layout.
                AssLiab.Checked = true;
                double TotDebitAmt = 0, TotCreditAmt = 0;
                // Klm is "1" for Formate1 and "2" for Formate2 and is passed to the data layer.
                // Any other format text falls back to "1".
                string Klm = "1";
                if (cmbFormat.Text == "Formate2")
                {
                    Klm = "2";
                }
                LstSetting = ObjLedgerDL.ReadAmtForBalanceSheetNewD(Sdate, Edate, Klm);
                // Rows are cleared but the columns are kept. The loops below add rows only as the
                // cursors need them.
                dataGridView1.Rows.Clear();
                int cnt = LstSetting.Count;
                // IndexDr is the next free row on the left and IndexCr the next free row on the
                // right. Both start at row 0 and write into the same rows, so the grid becomes as
                // tall as the longer side, and below the shorter side's last entry its cells stay
                // empty.
                int IndexDr = 0;
                int IndexCr = 0;
                int i;
                // First pass. Asset groups with a positive DebitAmt go to the left and liability
                // groups with a positive CreditAmt go to the right. A group whose amount for a
                // side is zero or negative, or whose type is neither code, gets no row on that
                // side.
                for (i = 0; i < cnt; i++)
                {
                    if (LstSetting[i].Type__T_Type == "A")
                    {
                        if (LstSetting[i].DebitAmt > 0)
                        {
                            // Adds a row whenever the cursor's row would be the grid's last row,
                            // so one row always stays free beyond the last written row. That free
                            // row is the one the later five-row insert pushes to the bottom as the
                            // totals row. For example, on an empty grid a group at IndexDr 0 with
                            // two matching accounts writes rows 0, 1 and 2, the grid grows to at
                            // least four rows, and IndexDr becomes 3.
                            if (!((IndexDr + 1) < dataGridView1.Rows.Count))
                            {
                                dataGridView1.Rows.Add();
                            }

                            // Column 1 takes the group name and column 2 its id. Show Ledger reads
                            // the id, but the green foreground set on cell 1 makes it skip group
                            // rows.
                            dataGridView1[1, IndexDr].Value = LstSetting[i].GrpDisplayName__T_GrpDisplayName;
                            dataGridView1[2, IndexDr].Value = LstSetting[i].GrpId__T_GrpId;
                            dataGridView1.Rows[IndexDr].Cells[1].Style.ForeColor = Color.Green;
                            dataGridView1.Rows[IndexDr].Cells[4].Style.ForeColor = Color.Green;

                            // The LightSkyBlue background on cell 3 marks a left-side group row
                            // for Print, which sets PrtDLevel to 1 only for that colour.
                            dataGridView1.Rows[IndexDr].Cells[1].Style.BackColor = Color.LightSkyBlue;
                            dataGridView1.Rows[IndexDr].Cells[3].Style.BackColor = Color.LightSkyBlue;
                            dataGridView1.Rows[IndexDr].Cells[4].Style.BackColor = Color.LightSkyBlue;

                            // Only Formate1 shows the group amount, in column 4. In Formate2
                            // column 4 is hidden and left empty here, yet the amount still goes
                            // into the debit total below.
                            if (cmbFormat.Text == "Formate1")
                            {
                                dataGridView1[4, IndexDr].Value = (Math.Round(LstSetting[i].DebitAmt, 2));
                            }

                            // Each amount is rounded to two places before it is added, and the sum
                            // is rounded again, so the total matches the shown figures. Two
                            // amounts of 1.006 add as 1.01 + 1.01 = 2.02, where rounding only the
                            // raw sum would give 2.01.
                            TotDebitAmt = TotDebitAmt + Math.Round(LstSetting[i].DebitAmt, 2);
                            TotDebitAmt = Math.Round(TotDebitAmt, 2);


                            // Columns 5 and 6 carry the group level and type. Print copies the
                            // type in column 6 into PrtDType as a single character.
                            dataGridView1[5, IndexDr].Value = LstSetting[i].Level__T_Level;
                            dataGridView1[6, IndexDr].Value = LstSetting[i].Type__T_Type;
                            int j = 0;
                            int cnt3 = 0;
                            // Lists the group's accounts directly under it, but only those whose
                            // opening sign is "D" and whose opening amount is above zero. cnt3
                            // counts the listed accounts, so the next account line goes to row
                            // IndexDr + cnt3 + 1.
                            for (j = 0; j < LstSetting[i].Account.Count; j++)
                            {
                                if (((baseAccount)LstSetting[i].Account[j]).OpeningSign__AM_OpeningSign == "D" && ((baseAccount)LstSetting[i].Account[j]).Opening__AM_Opening > 0)
                                {
                                    // The same free-row rule as for the group row, shifted by the
                                    // accounts already written. Account number cnt3 lands on row
                                    // IndexDr + cnt3 + 1, and the check keeps one more row after
                                    // it.
                                    if (!(((IndexDr + cnt3) + 2) < dataGridView1.Rows.Count))
                                    {
                                        dataGridView1.Rows.Add();
                                    }

                                    // Account names are indented with leading spaces, which Show
                                    // Ledger trims off before passing the name to the ledger form.
                                    dataGridView1[1, ((IndexDr + cnt3) + 1)].Value = "       " + ((baseAccount)LstSetting[i].Account[j]).Name__AM_AccName;
                                    dataGridView1[2, ((IndexDr + cnt3) + 1)].Value = ((baseAccount)LstSetting[i].Account[j]).Id__AM_AccId;

                                    // An account with id 0 gets its amount as a number on a
                                    // LightGreen cell. Print moves that number into the total
                                    // field and blanks the detail field. Every other account gets
                                    // text made of the rounded amount, three spaces and its sign
                                    // letter, which Print passes on as a string.
                                    if (((baseAccount)LstSetting[i].Account[j]).Id__AM_AccId == 0)
                                    {
                                        dataGridView1[3, ((IndexDr + cnt3) + 1)].Value = Math.Round(((baseAccount)LstSetting[i].Account[j]).Opening__AM_Opening, 2);
                                        dataGridView1[3, ((IndexDr + cnt3) + 1)].Style.BackColor = Color.LightGreen;
                                    }
                                    else
                                    {
                                        dataGridView1[3, ((IndexDr + cnt3) + 1)].Value = Math.Round(((baseAccount)LstSetting[i].Account[j]).Opening__AM_Opening, 2) + "   " + ((baseAccount)LstSetting[i].Account[j]).OpeningSign__AM_OpeningSign;
                                    }

                                    cnt3 = cnt3 + 1;
                                }
                            }


                            // Skips past the group row and its cnt3 account rows. For example,
                            // IndexDr 3 with two listed accounts moves to 6.
                            IndexDr = IndexDr + cnt3 + 1;
                        }
                    }


                    // Right side of the first pass, the mirror of the block above. Liability
                    // groups with a positive CreditAmt are written in columns 7 to 12 with red
                    // text and LightSteelBlue backgrounds, and only accounts with opening sign "C"
                    // are listed under them.
                    if (LstSetting[i].Type__T_Type == "L")
                    {
                        if (LstSetting[i].CreditAmt > 0)
                        {
                            if (!((IndexCr + 1) < dataGridView1.Rows.Count))
                            {
                                dataGridView1.Rows.Add();
                            }

                            dataGridView1[7, IndexCr].Value = LstSetting[i].GrpDisplayName__T_GrpDisplayName;
                            dataGridView1[8, IndexCr].Value = LstSetting[i].GrpId__T_GrpId;

                            // Red on cell 7 makes Show Ledger skip this row. LightSteelBlue on
                            // cell 9 is what Print reads as a right-side group row, giving
                            // PrtCLevel 1.
                            dataGridView1.Rows[IndexCr].Cells[7].Style.ForeColor = Color.Red;
                            dataGridView1.Rows[IndexCr].Cells[10].Style.ForeColor = Color.Red;
                            dataGridView1.Rows[IndexCr].Cells[7].Style.BackColor = Color.LightSteelBlue;
                            dataGridView1.Rows[IndexCr].Cells[9].Style.BackColor = Color.LightSteelBlue;
                            dataGridView1.Rows[IndexCr].Cells[10].Style.BackColor = Color.LightSteelBlue;

                            // As on the left, only Formate1 shows the group amount, here in column
                            // 10, while the credit total always includes it.
                            if (cmbFormat.Text == "Formate1")
                            {
                                dataGridView1[10, IndexCr].Value = (Math.Round(LstSetting[i].CreditAmt, 2));
                            }

                            TotCreditAmt = TotCreditAmt + Math.Round(LstSetting[i].CreditAmt, 2);
                            TotCreditAmt = Math.Round(TotCreditAmt, 2);
                            dataGridView1[11, IndexCr].Value = LstSetting[i].Level__T_Level;
                            dataGridView1[12, IndexCr].Value = LstSetting[i].Type__T_Type;
                            int j = 0;
                            int cnt3 = 0;
                            // Credit-signed accounts with a positive opening go under the
                            // liability group, one row each from IndexCr + 1, with id-0 accounts
                            // again on LightGreen cells in column 9.
                            for (j = 0; j < LstSetting[i].Account.Count; j++)
                            {
                                if (((baseAccount)LstSetting[i].Account[j]).OpeningSign__AM_OpeningSign == "C" && ((baseAccount)LstSetting[i].Account[j]).Opening__AM_Opening > 0)
                                {
                                    if (!(((IndexCr + cnt3) + 2) < dataGridView1.Rows.Count))
                                    {
                                        dataGridView1.Rows.Add();
                                    }

                                    dataGridView1[7, ((IndexCr + cnt3) + 1)].Value = "      " + ((baseAccount)LstSetting[i].Account[j]).Name__AM_AccName;
                                    dataGridView1[8, ((IndexCr + cnt3) + 1)].Value = ((baseAccount)LstSetting[i].Account[j]).Id__AM_AccId;

                                    if (((baseAccount)LstSetting[i].Account[j]).Id__AM_AccId == 0)
                                    {
                                        dataGridView1[9, ((IndexCr + cnt3) + 1)].Value = Math.Round(((baseAccount)LstSetting[i].Account[j]).Opening__AM_Opening, 2);
                                        dataGridView1[9, ((IndexCr + cnt3) + 1)].Style.BackColor = Color.LightGreen;
                                    }
                                    else
                                    {
                                        dataGridView1[9, ((IndexCr + cnt3) + 1)].Value = Math.Round(((baseAccount)LstSetting[i].Account[j]).Opening__AM_Opening, 2) + "   " + ((baseAccount)LstSetting[i].Account[j]).OpeningSign__AM_OpeningSign;
                                    }


                                    cnt3 = cnt3 + 1;
                                }
                            }

                            // Moves the right cursor past the group and its listed accounts,
                            // independently of IndexDr.
                            IndexCr = IndexCr + cnt3 + 1;
                        }
                    }
                }


                // Second pass, run after the first, so these groups follow the first pass's groups
                // on each side. Liability groups with a positive DebitAmt go to the left and asset
                // groups with a positive CreditAmt go to the right. The cursors continue where the
                // first pass stopped, so a group with both amounts positive appears once on each
                // side.
                for (i = 0; i < cnt; i++)
                {
                    if (LstSetting[i].Type__T_Type == "L")
                    {
                        if (LstSetting[i].DebitAmt > 0)
                        {
                            // Same free-row rule, continuing from wherever the first pass left
                            // IndexDr.
                            if (!((IndexDr + 1) < dataGridView1.Rows.Count))
                            {
                                dataGridView1.Rows.Add();
                            }

                            dataGridView1[1, IndexDr].Value = LstSetting[i].GrpDisplayName__T_GrpDisplayName;
                            dataGridView1[2, IndexDr].Value = LstSetting[i].GrpId__T_GrpId;

                            dataGridView1.Rows[IndexDr].Cells[1].Style.ForeColor = Color.Green;
                            dataGridView1.Rows[IndexDr].Cells[4].Style.ForeColor = Color.Green;

                            dataGridView1.Rows[IndexDr].Cells[1].Style.BackColor = Color.LightSkyBlue;
                            dataGridView1.Rows[IndexDr].Cells[3].Style.BackColor = Color.LightSkyBlue;
                            dataGridView1.Rows[IndexDr].Cells[4].Style.BackColor = Color.LightSkyBlue;

                            if (cmbFormat.Text == "Formate1")
                            {
                                dataGridView1[4, IndexDr].Value = (Math.Round(LstSetting[i].DebitAmt, 2));
                            }

                            TotDebitAmt = TotDebitAmt + Math.Round(LstSetting[i].DebitAmt, 2);
                            TotDebitAmt = Math.Round(TotDebitAmt, 2);
                            dataGridView1[5, IndexDr].Value = LstSetting[i].Level__T_Level;
                            dataGridView1[6, IndexDr].Value = LstSetting[i].Type__T_Type;
                            int j = 0;
                            int cnt3 = 0;
                            for (j = 0; j < LstSetting[i].Account.Count; j++)
                            {
                                // The left side lists only debit-signed accounts, here under a
                                // liability group.
                                if (((baseAccount)LstSetting[i].Account[j]).OpeningSign__AM_OpeningSign == "D" && ((baseAccount)LstSetting[i].Account[j]).Opening__AM_Opening > 0)
                                {
                                    if (!(((IndexDr + cnt3) + 2) < dataGridView1.Rows.Count))
                                    {
                                        dataGridView1.Rows.Add();
                                    }

                                    dataGridView1[1, ((IndexDr + cnt3) + 1)].Value = "       " + ((baseAccount)LstSetting[i].Account[j]).Name__AM_AccName;
                                    dataGridView1[2, ((IndexDr + cnt3) + 1)].Value = ((baseAccount)LstSetting[i].Account[j]).Id__AM_AccId;

                                    if (((baseAccount)LstSetting[i].Account[j]).Id__AM_AccId == 0)
                                    {
                                        dataGridView1[3, ((IndexDr + cnt3) + 1)].Value = Math.Round(((baseAccount)LstSetting[i].Account[j]).Opening__AM_Opening, 2);
                                        dataGridView1[3, ((IndexDr + cnt3) + 1)].Style.BackColor = Color.LightGreen;
                                    }
                                    else
                                    {
                                        dataGridView1[3, ((IndexDr + cnt3) + 1)].Value = Math.Round(((baseAccount)LstSetting[i].Account[j]).Opening__AM_Opening, 2) + "   " + ((baseAccount)LstSetting[i].Account[j]).OpeningSign__AM_OpeningSign;
                                    }

                                    cnt3 = cnt3 + 1;
                                }
                            }


                            IndexDr = IndexDr + cnt3 + 1;
                        }
                    }


                    // Asset groups with a credit amount are placed on the right in the same style
                    // as the first pass's liability groups, including the LightSteelBlue marks
                    // that Print reads.
                    if (LstSetting[i].Type__T_Type == "A")
                    {
                        if (LstSetting[i].CreditAmt > 0)
                        {
                            if (!((IndexCr + 1) < dataGridView1.Rows.Count))
                            {
                                dataGridView1.Rows.Add();
                            }

                            dataGridView1[7, IndexCr].Value = LstSetting[i].GrpDisplayName__T_GrpDisplayName;
                            dataGridView1[8, IndexCr].Value = LstSetting[i].GrpId__T_GrpId;

                            dataGridView1.Rows[IndexCr].Cells[7].Style.ForeColor = Color.Red;
                            dataGridView1.Rows[IndexCr].Cells[10].Style.ForeColor = Color.Red;
                            dataGridView1.Rows[IndexCr].Cells[7].Style.BackColor = Color.LightSteelBlue;
                            dataGridView1.Rows[IndexCr].Cells[9].Style.BackColor = Color.LightSteelBlue;
                            dataGridView1.Rows[IndexCr].Cells[10].Style.BackColor = Color.LightSteelBlue;

                            if (cmbFormat.Text == "Formate1")
                            {
                                dataGridView1[10, IndexCr].Value = (Math.Round(LstSetting[i].CreditAmt, 2));
                            }

                            TotCreditAmt = TotCreditAmt + Math.Round(LstSetting[i].CreditAmt, 2);
                            TotCreditAmt = Math.Round(TotCreditAmt, 2);
                            dataGridView1[11, IndexCr].Value = LstSetting[i].Level__T_Level;
                            dataGridView1[12, IndexCr].Value = LstSetting[i].Type__T_Type;


                            int j = 0;
                            int cnt3 = 0;
                            for (j = 0; j < LstSetting[i].Account.Count; j++)
                            {
                                // Under an asset group on the right only credit-signed accounts
                                // with a positive opening are listed.
                                if (((baseAccount)LstSetting[i].Account[j]).OpeningSign__AM_OpeningSign == "C" && ((baseAccount)LstSetting[i].Account[j]).Opening__AM_Opening > 0)
                                {
                                    if (!(((IndexCr + cnt3) + 2) < dataGridView1.Rows.Count))
                                    {
                                        dataGridView1.Rows.Add();
                                    }

                                    dataGridView1[7, ((IndexCr + cnt3) + 1)].Value = "      " + ((baseAccount)LstSetting[i].Account[j]).Name__AM_AccName;
                                    dataGridView1[8, ((IndexCr + cnt3) + 1)].Value = ((baseAccount)LstSetting[i].Account[j]).Id__AM_AccId;

                                    if (((baseAccount)LstSetting[i].Account[j]).Id__AM_AccId == 0)
                                    {
                                        dataGridView1[9, ((IndexCr + cnt3) + 1)].Value = Math.Round(((baseAccount)LstSetting[i].Account[j]).Opening__AM_Opening, 2);
                                        dataGridView1[9, ((IndexCr + cnt3) + 1)].Style.BackColor = Color.LightGreen;
                                    }
                                    else
                                    {
                                        dataGridView1[9, ((IndexCr + cnt3) + 1)].Value = Math.Round(((baseAccount)LstSetting[i].Account[j]).Opening__AM_Opening, 2) + "   " + ((baseAccount)LstSetting[i].Account[j]).OpeningSign__AM_OpeningSign;
                                    }


                                    cnt3 = cnt3 + 1;
                                }
                            }

                            IndexCr = IndexCr + cnt3 + 1;
                        }
                    }
                }


                // RowCnt is the row count after both passes and includes the free last row.
                // Inserting five rows at RowCnt - 1 pushes that free row to RowCnt + 4, which
                // becomes the totals row. The new rows hold a blank, a blank, the opening
                // difference at RowCnt + 1, the net profit or loss at RowCnt + 2 and a blank. With
                // RowCnt 10, rows 11, 12 and 14 carry those lines out of 15 in all.
                int RowCnt = dataGridView1.Rows.Count;
                dataGridView1.Rows.Insert(RowCnt - 1, 5);

                // Profit and Loss are reset here and then passed by reference in order: the
                // trading read, the profit-and-loss read, then the stock adjustment.
                Profit = 0;
                Loss = 0;
                double AccountAmt = 0;
                string AccountType = "";
                // AccountAmt and its sign AccountType come from the account
                // Program.oGlobal.PLAccountId for Program.CurrentYear. The sign decides below
                // whether this amount raises or lowers the net figure.
                AccountAmt = ObjLedgerDL.Check_ProfitandLossEntry(Program.oGlobal.PLAccountId, ref AccountType,Program.CurrentYear);

                LstStng = ObjLedgerDL.ReadAmtForTradingNew(Sdate, Edate, ref Loss, ref Profit,Program.CurrentYear);

                LstStng = ObjLedgerDL.ReadAmtForProfitLossNew(Sdate, Edate, ref Loss, ref Profit,Program.CurrentYear);
                double OStockAmt = 0;
                string OStype = "";
                string CStype = "";

                // The return value is CStockAmt. OStockAmt comes back by reference, with OStype
                // and CStype as the signs. OStype decides whether CStockAmt is added to or taken
                // from Loss, and CStype decides the same for OStockAmt and Profit. For example,
                // OStype "D" with CStockAmt 400 adds 400 to Loss, and any other OStype subtracts
                // it.
                double CStockAmt = ObjLedgerDL.GetOpeningClosingStock(ref OStockAmt, ref OStype, ref CStype,Program.CurrentYear);
                if (OStype == "D")
                {
                    Loss = Loss + CStockAmt;
                }
                else
                {
                    Loss = Loss - CStockAmt;
                }
                if (CStype == "D")
                {
                    Profit = Profit + OStockAmt;
                }
                else
                {
                    Profit = Profit - OStockAmt;
                }

                // Only Profit strictly above Loss gives a net profit on the right; equal values
                // fall to the loss branch. With Profit 5000, Loss 3000 and AccountAmt 200, sign
                // "C" gives 5000 - 3000 + 200 = 2200 and any other sign gives 1800.
                double NetProfitLossAmt = 0;
                if (Profit > Loss)
                {

                    if (AccountType == "C")
                    {
                        NetProfitLossAmt = Profit - Loss + AccountAmt;
                    }
                    else
                    {
                        NetProfitLossAmt = Profit - Loss - AccountAmt;
                    }
                    NetProfitLossAmt = Math.Round(NetProfitLossAmt, 2);
                    // Formate1 shows the figure in the group column 10 and Formate2 in the account
                    // column 9, because column 10 is hidden there. In both formats it joins the
                    // credit total.
                    if (cmbFormat.Text == "Formate1")
                    {
                        dataGridView1[10, (RowCnt + 2)].Value = NetProfitLossAmt;
                    }
                    else
                    {
                        dataGridView1[9, (RowCnt + 2)].Value = NetProfitLossAmt;
                    }
                    TotCreditAmt = TotCreditAmt + NetProfitLossAmt;

                    // The caption is written only for a positive result, so a zero or negative
                    // figure appears without a label.
                    if (NetProfitLossAmt > 0)
                    {
                        dataGridView1[7, (RowCnt + 2)].Value = "NET PROFIT";
                    }
                }

                else
                {

                    // Loss branch, which also covers Profit equal to Loss. A "C" amount reduces
                    // the loss and any other sign increases it. For example, Loss 3000, Profit
                    // 1000 and AccountAmt 200 with "C" give 1800, shown on the left and added to
                    // the debit total.
                    if (AccountType == "C")
                    {
                        NetProfitLossAmt = Loss - Profit - AccountAmt;
                    }
                    else
                    {
                        NetProfitLossAmt = Loss - Profit + AccountAmt;
                    }
                    NetProfitLossAmt = Math.Round(NetProfitLossAmt, 2);
                    if (cmbFormat.Text == "Formate1")
                    {
                        dataGridView1[4, (RowCnt + 2)].Value = NetProfitLossAmt;
                    }
                    else
                    {
                        dataGridView1[3, (RowCnt + 2)].Value = NetProfitLossAmt;
                    }
                    TotDebitAmt = TotDebitAmt + NetProfitLossAmt;

                    // When Profit equals Loss and AccountAmt is 0, the result is 0. It is still
                    // written to its column, but without the "NET LOSS" caption.
                    if (NetProfitLossAmt > 0)
                    {
                        dataGridView1[1, (RowCnt + 2)].Value = "NET LOSS";
                    }
                }


                string Baltype = "";
                // The opening-balance figure and its sign Baltype come from the data layer without
                // the period. A "C" sign puts a positive figure on the left and into the debit
                // total, and any other sign puts it on the right and into the credit total. A zero
                // or negative figure only blanks those cells.
                double BalSheetAmt = ObjLedgerDL.GetOpeningBalanceforBalSheet(ref Baltype);
                if (Baltype == "C")
                {
                    if (BalSheetAmt > 0)
                    {
                        dataGridView1[1, (RowCnt + 1)].Value = "Difference in opening Bal";
                        if (cmbFormat.Text == "Formate1")
                        {
                            dataGridView1[4, (RowCnt + 1)].Value = (Math.Round(BalSheetAmt, 2));
                        }
                        else
                        {
                            dataGridView1[3, (RowCnt + 1)].Value = (Math.Round(BalSheetAmt, 2));
                        }
                       
                        // Unlike the group amounts, this figure is added unrounded. The totals row
                        // rounds the sum when it is written.
                        TotDebitAmt = TotDebitAmt + BalSheetAmt;
                    }
                    else
                    {
                        dataGridView1[1, (RowCnt + 1)].Value = "";
                        dataGridView1[4, (RowCnt + 1)].Value = "";
                        dataGridView1[3, (RowCnt + 1)].Value = "";
                    }
                }
                else
                {
                    if (BalSheetAmt > 0)
                    {
                        dataGridView1[7, (RowCnt + 1)].Value = "Difference in opening Bal";
                        if (cmbFormat.Text == "Formate1")
                        {
                            dataGridView1[10, (RowCnt + 1)].Value = (Math.Round(BalSheetAmt, 2));
                        }
                        else
                        {
                            dataGridView1[9, (RowCnt + 1)].Value = (Math.Round(BalSheetAmt, 2));
                        }
                       
                        TotCreditAmt = TotCreditAmt + BalSheetAmt;
                    }
                    else
                    {
                        dataGridView1[7, (RowCnt + 1)].Value = "";
                        dataGridView1[10, (RowCnt + 1)].Value = "";
                        dataGridView1[9, (RowCnt + 1)].Value = "";
                    }

                }

                // The totals row is the former free row, now the last one. Formate1 writes the
                // sums in columns 4 and 10 and Formate2 in the visible columns 3 and 9, which is
                // also where Print looks for them under each format.
                dataGridView1[1, (RowCnt + 4)].Value = "---TOTAL AMOUNT---";
                dataGridView1[7, (RowCnt + 4)].Value = "---TOTAL AMOUNT---";
                if (cmbFormat.Text == "Formate1")
                {
                    dataGridView1[4, (RowCnt + 4)].Value = (Math.Round(TotDebitAmt, 2));
                    dataGridView1[10, (RowCnt + 4)].Value = (Math.Round(TotCreditAmt, 2));
                }
                else
                {
                    dataGridView1[3, (RowCnt + 4)].Value = (Math.Round(TotDebitAmt, 2));
                    dataGridView1[9, (RowCnt + 4)].Value = (Math.Round(TotCreditAmt, 2));
                }

                // Only the last row's default style is changed. Its cells never got their own
                // styles, because no cursor reached that row, so the program-wide last-row colours
                // show across it.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception Ex)
            {
                // A failure leaves on screen whatever rows were written before it. The error is
                // shown and logged.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                    "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        ////========================================================================

        public void fillGVNew_GroupWise()
        {
            // Picks the group-only layout according to the radio buttons. amPeriod is not read
            // again, so the Sdate and Edate of the last fillGVNew apply. The two Groupby methods
            // have no catch of their own, so their errors end up here.
            try
            {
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
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                    "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //========================================================================

        public void Groupby_AssestLiblities()
        {
            // Group rows only, assets first. It uses the same two passes and cursors as fillGVNew,
            // but each group takes exactly one row because cnt3 stays 0, and its amount always
            // goes to column 4 or 10 whatever the format. Amounts are added unrounded and the
            // running total is rounded after each step, whereas fillGVNew rounds each amount
            // first.
            double TotDebitAmt = 0, TotCreditAmt = 0;
            dataGridView1.Rows.Clear();
            string Kl = "1";
            // The list is read with Kl "1" whatever cmbFormat shows and replaces LstSetting. A
            // later header swap with the group-wise box cleared therefore redraws from this
            // result.
            LstSetting = ObjLedgerDL.ReadAmtForBalanceSheetNewD(Sdate, Edate, Kl);
            int cnt = LstSetting.Count;
            int IndexDr = 0;
            int IndexCr = 0;
            int i;
            // First pass: asset groups with a positive debit amount go left and liability groups
            // with a positive credit amount go right, in list order.
            for (i = 0; i < cnt; i++)
            {
                if (LstSetting[i].Type__T_Type == "A")
                {
                    if (LstSetting[i].DebitAmt > 0)
                    {
                        // The same free-row rule as in fillGVNew keeps one row beyond the cursor,
                        // which later becomes the totals row.
                        if (!((IndexDr + 1) < dataGridView1.Rows.Count))
                        {
                            dataGridView1.Rows.Add();
                        }

                        dataGridView1[1, IndexDr].Value = LstSetting[i].GrpDisplayName__T_GrpDisplayName;
                        dataGridView1[2, IndexDr].Value = LstSetting[i].GrpId__T_GrpId;

                        dataGridView1.Rows[IndexDr].Cells[1].Style.ForeColor = Color.Green;
                        dataGridView1.Rows[IndexDr].Cells[4].Style.ForeColor = Color.Green;


                        dataGridView1.Rows[IndexDr].Cells[1].Style.BackColor = Color.LightSkyBlue;
                        dataGridView1.Rows[IndexDr].Cells[3].Style.BackColor = Color.LightSkyBlue;
                        dataGridView1.Rows[IndexDr].Cells[4].Style.BackColor = Color.LightSkyBlue;

                        dataGridView1[4, IndexDr].Value = (Math.Round(LstSetting[i].DebitAmt, 2));

                        TotDebitAmt = TotDebitAmt + LstSetting[i].DebitAmt;
                        TotDebitAmt = Math.Round(TotDebitAmt, 2);

                        dataGridView1[5, IndexDr].Value = LstSetting[i].Level__T_Level;
                        dataGridView1[6, IndexDr].Value = LstSetting[i].Type__T_Type;
                        int cnt3 = 0;

                        // With cnt3 fixed at 0 this is IndexDr + 1, one row per group.
                        IndexDr = IndexDr + cnt3 + 1;
                    }
                }


                if (LstSetting[i].Type__T_Type == "L")
                {
                    if (LstSetting[i].CreditAmt > 0)
                    {
                        if (!((IndexCr + 1) < dataGridView1.Rows.Count))
                        {
                            dataGridView1.Rows.Add();
                        }

                        dataGridView1[7, IndexCr].Value = LstSetting[i].GrpDisplayName__T_GrpDisplayName;
                        dataGridView1[8, IndexCr].Value = LstSetting[i].GrpId__T_GrpId;

                        dataGridView1.Rows[IndexCr].Cells[7].Style.ForeColor = Color.Red;
                        dataGridView1.Rows[IndexCr].Cells[10].Style.ForeColor = Color.Red;
                        dataGridView1.Rows[IndexCr].Cells[7].Style.BackColor = Color.LightSteelBlue;
                        dataGridView1.Rows[IndexCr].Cells[9].Style.BackColor = Color.LightSteelBlue;
                        dataGridView1.Rows[IndexCr].Cells[10].Style.BackColor = Color.LightSteelBlue;


                        dataGridView1[10, IndexCr].Value = (Math.Round(LstSetting[i].CreditAmt, 2));
                        TotCreditAmt = TotCreditAmt + LstSetting[i].CreditAmt;

                        TotCreditAmt = Math.Round(TotCreditAmt, 2);

                        dataGridView1[11, IndexCr].Value = LstSetting[i].Level__T_Level;
                        dataGridView1[12, IndexCr].Value = LstSetting[i].Type__T_Type;


                        int cnt3 = 0;
                        IndexCr = IndexCr + cnt3 + 1;
                    }
                }
            }


            // Second pass: liability groups with a positive debit amount continue on the left and
            // asset groups with a positive credit amount continue on the right.
            for (i = 0; i < cnt; i++)
            {
                if (LstSetting[i].Type__T_Type == "L")
                {
                    if (LstSetting[i].DebitAmt > 0)
                    {
                        if (!((IndexDr + 1) < dataGridView1.Rows.Count))
                        {
                            dataGridView1.Rows.Add();
                        }

                        dataGridView1[1, IndexDr].Value = LstSetting[i].GrpDisplayName__T_GrpDisplayName;
                        dataGridView1[2, IndexDr].Value = LstSetting[i].GrpId__T_GrpId;


                        dataGridView1.Rows[IndexDr].Cells[1].Style.ForeColor = Color.Green;
                        dataGridView1.Rows[IndexDr].Cells[4].Style.ForeColor = Color.Green;
                        dataGridView1.Rows[IndexDr].Cells[1].Style.BackColor = Color.LightSkyBlue;
                        dataGridView1.Rows[IndexDr].Cells[3].Style.BackColor = Color.LightSkyBlue;
                        dataGridView1.Rows[IndexDr].Cells[4].Style.BackColor = Color.LightSkyBlue;

                        dataGridView1[4, IndexDr].Value = (Math.Round(LstSetting[i].DebitAmt, 2));

                        TotDebitAmt = TotDebitAmt + LstSetting[i].DebitAmt;
                        TotDebitAmt = Math.Round(TotDebitAmt, 2);
                        dataGridView1[5, IndexDr].Value = LstSetting[i].Level__T_Level;
                        dataGridView1[6, IndexDr].Value = LstSetting[i].Type__T_Type;
                        int cnt3 = 0;

                        IndexDr = IndexDr + cnt3 + 1;
                    }
                }


                if (LstSetting[i].Type__T_Type == "A")
                {
                    if (LstSetting[i].CreditAmt > 0)
                    {
                        if (!((IndexCr + 1) < dataGridView1.Rows.Count))
                        {
                            dataGridView1.Rows.Add();
                        }

                        dataGridView1[7, IndexCr].Value = LstSetting[i].GrpDisplayName__T_GrpDisplayName;
                        dataGridView1[8, IndexCr].Value = LstSetting[i].GrpId__T_GrpId;

                        dataGridView1.Rows[IndexCr].Cells[7].Style.ForeColor = Color.Red;
                        dataGridView1.Rows[IndexCr].Cells[10].Style.ForeColor = Color.Red;
                        dataGridView1.Rows[IndexCr].Cells[7].Style.BackColor = Color.LightSteelBlue;
                        dataGridView1.Rows[IndexCr].Cells[9].Style.BackColor = Color.LightSteelBlue;
                        dataGridView1.Rows[IndexCr].Cells[10].Style.BackColor = Color.LightSteelBlue;

                        dataGridView1[10, IndexCr].Value = (Math.Round(LstSetting[i].CreditAmt, 2));


                        TotCreditAmt = TotCreditAmt + LstSetting[i].CreditAmt;
                        TotCreditAmt = Math.Round(TotCreditAmt, 2);

                        dataGridView1[11, IndexCr].Value = LstSetting[i].Level__T_Level;
                        dataGridView1[12, IndexCr].Value = LstSetting[i].Type__T_Type;
                        int cnt3 = 0;
                        IndexCr = IndexCr + cnt3 + 1;
                    }
                }
            }

            // The same five-row insert as in fillGVNew. The opening difference goes to RowCnt + 1,
            // the net figure to RowCnt + 2 and the totals to RowCnt + 4, always in columns 4 and
            // 10.
            int RowCnt = dataGridView1.Rows.Count;
            dataGridView1.Rows.Insert(RowCnt - 1, 5);

            // Recomputes Profit and Loss exactly as fillGVNew does, so this fill also refreshes
            // the fields that AssLiab_CheckedChanged reuses.
            Profit = 0;
            Loss = 0;
            double AccountAmt = 0;
            string AccountType = "";
            AccountAmt = ObjLedgerDL.Check_ProfitandLossEntry(Program.oGlobal.PLAccountId, ref AccountType, Program.CurrentYear);

            LstStng = ObjLedgerDL.ReadAmtForTradingNew(Sdate, Edate, ref Loss, ref Profit,Program.CurrentYear);

            LstStng = ObjLedgerDL.ReadAmtForProfitLossNew(Sdate, Edate, ref Loss, ref Profit, Program.CurrentYear);
            double OStockAmt = 0;
            string OStype = "";
            string CStype = "";

            // The same stock adjustment as in fillGVNew: OStype steers CStockAmt into Loss and
            // CStype steers OStockAmt into Profit.
            double CStockAmt = ObjLedgerDL.GetOpeningClosingStock(ref OStockAmt, ref OStype, ref CStype, Program.CurrentYear);
            if (OStype == "D")
            {
                Loss = Loss + CStockAmt;
            }
            else
            {
                Loss = Loss - CStockAmt;
            }
            if (CStype == "D")
            {
                Profit = Profit + OStockAmt;
            }
            else
            {
                Profit = Profit - OStockAmt;
            }

            double NetProfitLossAmt = 0;
            if (Profit > Loss)
            {
                if (AccountType == "C")
                {
                    NetProfitLossAmt = Profit - Loss + AccountAmt;
                }
                else
                {
                    NetProfitLossAmt = Profit - Loss - AccountAmt;
                }
                NetProfitLossAmt = Math.Round(NetProfitLossAmt, 2);
                // The net profit always lands in column 10 on the right and is added to the credit
                // total.
                dataGridView1[10, (RowCnt + 2)].Value = NetProfitLossAmt;


                TotCreditAmt = TotCreditAmt + NetProfitLossAmt;

                if (NetProfitLossAmt > 0)
                {
                    dataGridView1[7, (RowCnt + 2)].Value = "NET PROFIT";
                }
            }

            else
            {
                if (AccountType == "C")
                {
                    NetProfitLossAmt = Loss - Profit - AccountAmt;
                }
                else
                {
                    NetProfitLossAmt = Loss - Profit + AccountAmt;
                }
                NetProfitLossAmt = Math.Round(NetProfitLossAmt, 2);
                // The net loss, including the equal case, always lands in column 4 on the left and
                // is added to the debit total.
                dataGridView1[4, (RowCnt + 2)].Value = NetProfitLossAmt;


                TotDebitAmt = TotDebitAmt + NetProfitLossAmt;

                if (NetProfitLossAmt > 0)
                {
                    dataGridView1[1, (RowCnt + 2)].Value = "NET LOSS";
                }
            }

            string Baltype = "";
            double BalSheetAmt = ObjLedgerDL.GetOpeningBalanceforBalSheet(ref Baltype);

            // With sign "C" a positive figure goes left and the debit total is rounded after
            // adding it. In the other branch the credit total takes BalSheetAmt after the inner
            // if, so it is added there even when the figure is zero or negative and its cells are
            // blanked.
            if (Baltype == "C")
            {
                if (BalSheetAmt > 0)
                {
                    dataGridView1[1, (RowCnt + 1)].Value = "Difference in opening Bal";
                    dataGridView1[4, (RowCnt + 1)].Value = (Math.Round(BalSheetAmt, 2));
                    TotDebitAmt = TotDebitAmt + BalSheetAmt;
                    TotDebitAmt = Math.Round(TotDebitAmt, 2);
                }
                else
                {
                    dataGridView1[1, (RowCnt + 1)].Value = "";
                    dataGridView1[4, (RowCnt + 1)].Value = "";
                }
            }
            else
            {
                if (BalSheetAmt > 0)
                {
                    dataGridView1[7, (RowCnt + 1)].Value = "Difference in opening Bal";
                    dataGridView1[10, (RowCnt + 1)].Value = (Math.Round(BalSheetAmt, 2));
                }
                else
                {
                    dataGridView1[7, (RowCnt + 1)].Value = "";
                    dataGridView1[10, (RowCnt + 1)].Value = "";
                }
                TotCreditAmt = TotCreditAmt + BalSheetAmt;
                TotCreditAmt = Math.Round(TotCreditAmt, 2);

            }

            dataGridView1[1, (RowCnt + 4)].Value = "---TOTAL AMOUNT---";
            dataGridView1[7, (RowCnt + 4)].Value = "---TOTAL AMOUNT---";
            // Both sums are shown in the group columns 4 and 10, matching where this view writes
            // its amounts.
            dataGridView1[4, (RowCnt + 4)].Value = (Math.Round(TotDebitAmt, 2));
            dataGridView1[10, (RowCnt + 4)].Value = (Math.Round(TotCreditAmt, 2));

            dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
        }

        /// <summary>
        /// Group rows only, with the sides reversed. Asset groups with a debit amount go to the
        /// right columns 7 to 12 and liability groups with a credit amount to the left columns 1 to
        /// 6. TotDebitAmt therefore sums the right side and TotCreditAmt the left, and the totals
        /// row shows them that way round. The colours move with the groups, so the right side
        /// carries green and LightSkyBlue and the left side red and LightSteelBlue.
        /// </summary>
        public void Groupby_LiblitiesAssest()
        {
            double TotDebitAmt = 0, TotCreditAmt = 0;
            dataGridView1.Rows.Clear();
            string Kl = "1";
            // Like the assets-first view, it reads with Kl "1", reuses the stored Sdate and Edate,
            // and replaces LstSetting.
            LstSetting = ObjLedgerDL.ReadAmtForBalanceSheetNewD(Sdate, Edate, Kl);
            int cnt = LstSetting.Count;
            int IndexDr = 0;
            int IndexCr = 0;
            int i;
            for (i = 0; i < cnt; i++)
            {
                if (LstSetting[i].Type__T_Type == "A")
                {
                    if (LstSetting[i].DebitAmt > 0)
                    {
                        if (!((IndexDr + 1) < dataGridView1.Rows.Count))
                        {
                            dataGridView1.Rows.Add();
                        }

                        // IndexDr still tracks debit amounts, but in this layout they are written
                        // on the right, while IndexCr writes credit amounts on the left.
                        dataGridView1[7, IndexDr].Value = LstSetting[i].GrpDisplayName__T_GrpDisplayName;
                        dataGridView1[8, IndexDr].Value = LstSetting[i].GrpId__T_GrpId;

                        dataGridView1.Rows[IndexDr].Cells[7].Style.ForeColor = Color.Green;
                        dataGridView1.Rows[IndexDr].Cells[10].Style.ForeColor = Color.Green;

                        dataGridView1.Rows[IndexDr].Cells[7].Style.BackColor = Color.LightSkyBlue;
                        dataGridView1.Rows[IndexDr].Cells[9].Style.BackColor = Color.LightSkyBlue;
                        dataGridView1.Rows[IndexDr].Cells[10].Style.BackColor = Color.LightSkyBlue;

                        dataGridView1[10, IndexDr].Value = (Math.Round(LstSetting[i].DebitAmt, 2));

                        TotDebitAmt = TotDebitAmt + LstSetting[i].DebitAmt;
                        TotDebitAmt = Math.Round(TotDebitAmt, 2);
                        dataGridView1[11, IndexDr].Value = LstSetting[i].Level__T_Level;
                        dataGridView1[12, IndexDr].Value = LstSetting[i].Type__T_Type;
                        int cnt3 = 0;


                        IndexDr = IndexDr + cnt3 + 1;
                    }
                }


                if (LstSetting[i].Type__T_Type == "L")
                {
                    if (LstSetting[i].CreditAmt > 0)
                    {
                        if (!((IndexCr + 1) < dataGridView1.Rows.Count))
                        {
                            dataGridView1.Rows.Add();
                        }

                        dataGridView1[1, IndexCr].Value = LstSetting[i].GrpDisplayName__T_GrpDisplayName;
                        dataGridView1[2, IndexCr].Value = LstSetting[i].GrpId__T_GrpId;

                        // Show Ledger tests cell 1 for both red and green, so these left group
                        // rows do not open a ledger. Print's level test looks for LightSkyBlue on
                        // cell 3 and LightSteelBlue on cell 9, colours this layout swaps, so rows
                        // printed from it get level 0 on both sides.
                        dataGridView1.Rows[IndexCr].Cells[1].Style.ForeColor = Color.Red;
                        dataGridView1.Rows[IndexCr].Cells[4].Style.ForeColor = Color.Red;
                        dataGridView1.Rows[IndexCr].Cells[1].Style.BackColor = Color.LightSteelBlue;
                        dataGridView1.Rows[IndexCr].Cells[3].Style.BackColor = Color.LightSteelBlue;
                        dataGridView1.Rows[IndexCr].Cells[4].Style.BackColor = Color.LightSteelBlue;


                        dataGridView1[4, IndexCr].Value = (Math.Round(LstSetting[i].CreditAmt, 2));
                        TotCreditAmt = TotCreditAmt + LstSetting[i].CreditAmt;

                        TotCreditAmt = Math.Round(TotCreditAmt, 2);

                        dataGridView1[5, IndexCr].Value = LstSetting[i].Level__T_Level;
                        dataGridView1[6, IndexCr].Value = LstSetting[i].Type__T_Type;

                        int cnt3 = 0;
                        IndexCr = IndexCr + cnt3 + 1;
                    }
                }
            }


            // Second pass: liability groups with a debit amount continue on the right and asset
            // groups with a credit amount continue on the left.
            for (i = 0; i < cnt; i++)
            {
                if (LstSetting[i].Type__T_Type == "L")
                {
                    if (LstSetting[i].DebitAmt > 0)
                    {
                        if (!((IndexDr + 1) < dataGridView1.Rows.Count))
                        {
                            dataGridView1.Rows.Add();
                        }

                        dataGridView1[7, IndexDr].Value = LstSetting[i].GrpDisplayName__T_GrpDisplayName;
                        dataGridView1[8, IndexDr].Value = LstSetting[i].GrpId__T_GrpId;


                        dataGridView1.Rows[IndexDr].Cells[7].Style.ForeColor = Color.Green;
                        dataGridView1.Rows[IndexDr].Cells[10].Style.ForeColor = Color.Green;
                        dataGridView1.Rows[IndexDr].Cells[7].Style.BackColor = Color.LightSkyBlue;
                        dataGridView1.Rows[IndexDr].Cells[9].Style.BackColor = Color.LightSkyBlue;
                        dataGridView1.Rows[IndexDr].Cells[10].Style.BackColor = Color.LightSkyBlue;

                        dataGridView1[10, IndexDr].Value = (Math.Round(LstSetting[i].DebitAmt, 2));


                        TotDebitAmt = TotDebitAmt + LstSetting[i].DebitAmt;
                        TotDebitAmt = Math.Round(TotDebitAmt, 2);
                        dataGridView1[11, IndexDr].Value = LstSetting[i].Level__T_Level;
                        dataGridView1[12, IndexDr].Value = LstSetting[i].Type__T_Type;
                        int cnt3 = 0;

                        IndexDr = IndexDr + cnt3 + 1;
                    }
                }


                if (LstSetting[i].Type__T_Type == "A")
                {
                    if (LstSetting[i].CreditAmt > 0)
                    {
                        if (!((IndexCr + 1) < dataGridView1.Rows.Count))
                        {
                            dataGridView1.Rows.Add();
                        }

                        dataGridView1[1, IndexCr].Value = LstSetting[i].GrpDisplayName__T_GrpDisplayName;
                        dataGridView1[2, IndexCr].Value = LstSetting[i].GrpId__T_GrpId;

                        dataGridView1.Rows[IndexCr].Cells[1].Style.ForeColor = Color.Red;
                        dataGridView1.Rows[IndexCr].Cells[4].Style.ForeColor = Color.Red;
                        dataGridView1.Rows[IndexCr].Cells[1].Style.BackColor = Color.LightSteelBlue;
                        dataGridView1.Rows[IndexCr].Cells[3].Style.BackColor = Color.LightSteelBlue;
                        dataGridView1.Rows[IndexCr].Cells[4].Style.BackColor = Color.LightSteelBlue;

                        dataGridView1[4, IndexCr].Value = (Math.Round(LstSetting[i].CreditAmt, 2));


                        TotCreditAmt = TotCreditAmt + LstSetting[i].CreditAmt;
                        TotCreditAmt = Math.Round(TotCreditAmt, 2);

                        dataGridView1[5, IndexCr].Value = LstSetting[i].Level__T_Level;
                        dataGridView1[6, IndexCr].Value = LstSetting[i].Type__T_Type;
                        int cnt3 = 0;
                        IndexCr = IndexCr + cnt3 + 1;
                    }
                }
            }

            // Same five-row insert; RowCnt + 4 becomes the totals row.
            int RowCnt = dataGridView1.Rows.Count;
            dataGridView1.Rows.Insert(RowCnt - 1, 5);

            Profit = 0;
            Loss = 0;
            double AccountAmt = 0;
            string AccountType = "";
            // Profit, Loss, stock and the profit-and-loss account are read and combined exactly as
            // in the other two fills.
            AccountAmt = ObjLedgerDL.Check_ProfitandLossEntry(Program.oGlobal.PLAccountId, ref AccountType,Program.CurrentYear);

            LstStng = ObjLedgerDL.ReadAmtForTradingNew(Sdate, Edate, ref Loss, ref Profit, Program.CurrentYear);

            LstStng = ObjLedgerDL.ReadAmtForProfitLossNew(Sdate, Edate, ref Loss, ref Profit, Program.CurrentYear);
            double OStockAmt = 0;
            string OStype = "";
            string CStype = "";

            double CStockAmt = ObjLedgerDL.GetOpeningClosingStock(ref OStockAmt, ref OStype, ref CStype, Program.CurrentYear);
            if (OStype == "D")
            {
                Loss = Loss + CStockAmt;
            }
            else
            {
                Loss = Loss - CStockAmt;
            }
            if (CStype == "D")
            {
                Profit = Profit + OStockAmt;
            }
            else
            {
                Profit = Profit - OStockAmt;
            }

            double NetProfitLossAmt = 0;
            if (Profit > Loss)
            {
                if (AccountType == "C")
                {
                    NetProfitLossAmt = Profit - Loss + AccountAmt;
                }
                else
                {
                    NetProfitLossAmt = Profit - Loss - AccountAmt;
                }
                NetProfitLossAmt = Math.Round(NetProfitLossAmt, 2);
                // With liabilities on the left, the net profit is written in column 4 and added to
                // the credit total, which is also shown in column 4.
                dataGridView1[4, (RowCnt + 2)].Value = NetProfitLossAmt;

                TotCreditAmt = TotCreditAmt + NetProfitLossAmt;
                if (NetProfitLossAmt > 0)
                {
                    dataGridView1[1, (RowCnt + 2)].Value = "NET PROFIT";
                }
            }

            else
            {
                if (AccountType == "C")
                {
                    NetProfitLossAmt = Loss - Profit - AccountAmt;
                }
                else
                {
                    NetProfitLossAmt = Loss - Profit + AccountAmt;
                }
                NetProfitLossAmt = Math.Round(NetProfitLossAmt, 2);
                // In this layout the net loss goes to the right, column 10, and into TotDebitAmt,
                // the right-hand sum.
                dataGridView1[10, (RowCnt + 2)].Value = NetProfitLossAmt;


                TotDebitAmt = TotDebitAmt + NetProfitLossAmt;
                if (NetProfitLossAmt > 0)
                {
                    dataGridView1[7, (RowCnt + 2)].Value = "NET LOSS";
                }
            }

            string Baltype = "";
            double BalSheetAmt = ObjLedgerDL.GetOpeningBalanceforBalSheet(ref Baltype);


            // Sign "C" places a positive opening difference on the right and adds it to
            // TotDebitAmt. Any other sign places it on the left, and TotCreditAmt takes the figure
            // after the inner if, so it is added even when it is not shown.
            if (Baltype == "C")
            {
                if (BalSheetAmt > 0)
                {
                    dataGridView1[7, (RowCnt + 1)].Value = "Difference in opening Bal";
                    dataGridView1[10, (RowCnt + 1)].Value = (Math.Round(BalSheetAmt, 2));
                    TotDebitAmt = TotDebitAmt + BalSheetAmt;
                    TotDebitAmt = Math.Round(TotDebitAmt, 2);
                }
                else
                {
                    dataGridView1[7, (RowCnt + 1)].Value = "";
                    dataGridView1[10, (RowCnt + 1)].Value = "";
                }


            }
            else
            {
                if (BalSheetAmt > 0)
                {
                    dataGridView1[1, (RowCnt + 1)].Value = "Difference in opening Bal";
                    dataGridView1[4, (RowCnt + 1)].Value = (Math.Round(BalSheetAmt, 2));
                }
                else
                {
                    dataGridView1[1, (RowCnt + 1)].Value = "";
                    dataGridView1[4, (RowCnt + 1)].Value = "";
                }

                TotCreditAmt = TotCreditAmt + BalSheetAmt;
                TotCreditAmt = Math.Round(TotCreditAmt, 2);

            }

            dataGridView1[1, (RowCnt + 4)].Value = "---TOTAL AMOUNT---";
            dataGridView1[7, (RowCnt + 4)].Value = "---TOTAL AMOUNT---";
            // Column 4 gets TotCreditAmt because this layout wrote its credit amounts on the left,
            // and column 10 gets TotDebitAmt.
            dataGridView1[4, (RowCnt + 4)].Value = (Math.Round(TotCreditAmt, 2));
            dataGridView1[10, (RowCnt + 4)].Value = (Math.Round(TotDebitAmt, 2));

            dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
        }

        /// <summary>
        /// Runs on every change of AssLiab: when LIABILITIES-ASSETS is picked, when
        /// ASSETS-LIABILITIES is picked back, and when code sets AssLiab.Checked to a new value.
        /// Only AssLiab has this handler, so each switch of the pair raises it once. It renames the
        /// side headers, then hands over to the group-wise view or redraws the detailed view from
        /// the stored LstSetting, Profit and Loss. Only the profit-and-loss account and the opening
        /// difference are read again.
        /// </summary>
        private void AssLiab_CheckedChanged(object sender, EventArgs e)
        {

            try
            {
                if (AssLiab.Checked == false)
                {

                    // Columns 1 and 7 keep their positions; only their captions say which side
                    // holds assets.
                    dataGridView1.Columns[1].HeaderText = "Liabilities";
                    dataGridView1.Columns[7].HeaderText = "Assets";
                }
                if (AssLiab.Checked == true)
                {

                    dataGridView1.Columns[7].HeaderText = "Liabilities";
                    dataGridView1.Columns[1].HeaderText = "Assets";
                }

                if (ChkGroupWise.Checked == true)
                {

                    // The group-wise methods read the group list and the profit data again with
                    // the stored period, so the early return skips the detailed redraw below.
                    fillGVNew_GroupWise();
                    return;


                }


                // The totals restart from zero because all rows are drawn again from LstSetting.
                double TotDebitAmt = 0, TotCreditAmt = 0;
                int cnt = LstSetting.Count;
                int IndexDr = 0;
                int IndexCr = 0;

                dataGridView1.Rows.Clear();
                int i;
                for (i = 0; i < cnt; i++)
                {
                    // c1 and c2 are the group types for the left and right sides of the first
                    // pass, c4 and c3 the account signs listed on the left and right, and amt1 and
                    // amt2 the left and right amounts. Unchecked, they swap: liability groups with
                    // a positive CreditAmt and their credit-signed accounts go left, and asset
                    // groups with a positive DebitAmt and their debit-signed accounts go right.
                    string c1 = "A";
                    string c2 = "L";

                    string c3 = "C";
                    string c4 = "D";

                    double amt1 = LstSetting[i].DebitAmt;
                    double amt2 = LstSetting[i].CreditAmt;

                    if (AssLiab.Checked == false)
                    {
                        c1 = "L";
                        c2 = "A";

                        c3 = "D";
                        c4 = "C";

                        amt1 = LstSetting[i].CreditAmt;
                        amt2 = LstSetting[i].DebitAmt;
                    }
                    // Rounding comes before the > 0 tests, so an amount of 0.004 becomes 0 and
                    // gets no row here, while fillGVNew tests the unrounded amount and would list
                    // it.
                    amt1 = Math.Round(amt1, 2);
                    amt2 = Math.Round(amt2, 2);


                    if (LstSetting[i].Type__T_Type == c1)
                    {
                        if (amt1 > 0)
                        {
                            if (!((IndexDr + 1) < dataGridView1.Rows.Count))
                            {
                                dataGridView1.Rows.Add();
                            }

                            dataGridView1[1, IndexDr].Value = LstSetting[i].GrpDisplayName__T_GrpDisplayName;
                            dataGridView1[2, IndexDr].Value = LstSetting[i].GrpId__T_GrpId;

                            // Whichever order is chosen, left rows are green with LightSkyBlue and
                            // right rows red with LightSteelBlue, so Show Ledger and Print treat
                            // them as in fillGVNew.
                            dataGridView1.Rows[IndexDr].Cells[1].Style.ForeColor = Color.Green;
                            dataGridView1.Rows[IndexDr].Cells[4].Style.ForeColor = Color.Green;


                            dataGridView1.Rows[IndexDr].Cells[1].Style.BackColor = Color.LightSkyBlue;
                            dataGridView1.Rows[IndexDr].Cells[3].Style.BackColor = Color.LightSkyBlue;
                            dataGridView1.Rows[IndexDr].Cells[4].Style.BackColor = Color.LightSkyBlue;

                            // Only Formate1 shows group amounts, in column 4 here and column 10 on
                            // the right, while the totals take them in every format.
                            if (cmbFormat.Text == "Formate1")
                            {
                                dataGridView1[4, IndexDr].Value = (Math.Round(amt1, 2));
                            }
                            TotDebitAmt = TotDebitAmt + amt1;
                            TotDebitAmt = Math.Round(TotDebitAmt, 2);


                            dataGridView1[5, IndexDr].Value = LstSetting[i].Level__T_Level;
                            dataGridView1[6, IndexDr].Value = LstSetting[i].Type__T_Type;
                            int j = 0;
                            int cnt3 = 0;
                            for (j = 0; j < LstSetting[i].Account.Count; j++)
                            {
                                // c4 is "D" in assets-first order and "C" when reversed, so the
                                // accounts listed on the left follow the side's sign.
                                if (((baseAccount)LstSetting[i].Account[j]).OpeningSign__AM_OpeningSign == c4 && ((baseAccount)LstSetting[i].Account[j]).Opening__AM_Opening > 0)
                                {
                                    if (!(((IndexDr + cnt3) + 2) < dataGridView1.Rows.Count))
                                    {
                                        dataGridView1.Rows.Add();
                                    }

                                    dataGridView1[1, ((IndexDr + cnt3) + 1)].Value = "       " + ((baseAccount)LstSetting[i].Account[j]).Name__AM_AccName;
                                    dataGridView1[2, ((IndexDr + cnt3) + 1)].Value = ((baseAccount)LstSetting[i].Account[j]).Id__AM_AccId;

                                    if (((baseAccount)LstSetting[i].Account[j]).Id__AM_AccId == 0)
                                    {
                                        dataGridView1[3, ((IndexDr + cnt3) + 1)].Value = Math.Round(((baseAccount)LstSetting[i].Account[j]).Opening__AM_Opening, 2);
                                        dataGridView1[3, ((IndexDr + cnt3) + 1)].Style.BackColor = Color.LightGreen;
                                    }
                                    else
                                    {
                                        dataGridView1[3, ((IndexDr + cnt3) + 1)].Value = Math.Round(((baseAccount)LstSetting[i].Account[j]).Opening__AM_Opening, 2) + "   " + ((baseAccount)LstSetting[i].Account[j]).OpeningSign__AM_OpeningSign;
                                    }

                                    cnt3 = cnt3 + 1;
                                }
                            }


                            IndexDr = IndexDr + cnt3 + 1;
                        }
                    }


                    if (LstSetting[i].Type__T_Type == c2)
                    {
                        if (amt2 > 0)
                        {
                            if (!((IndexCr + 1) < dataGridView1.Rows.Count))
                            {
                                dataGridView1.Rows.Add();
                            }

                            dataGridView1[7, IndexCr].Value = LstSetting[i].GrpDisplayName__T_GrpDisplayName;
                            dataGridView1[8, IndexCr].Value = LstSetting[i].GrpId__T_GrpId;

                            dataGridView1.Rows[IndexCr].Cells[7].Style.ForeColor = Color.Red;
                            dataGridView1.Rows[IndexCr].Cells[10].Style.ForeColor = Color.Red;
                            dataGridView1.Rows[IndexCr].Cells[7].Style.BackColor = Color.LightSteelBlue;
                            dataGridView1.Rows[IndexCr].Cells[9].Style.BackColor = Color.LightSteelBlue;
                            dataGridView1.Rows[IndexCr].Cells[10].Style.BackColor = Color.LightSteelBlue;

                            if (cmbFormat.Text == "Formate1")
                            {
                                dataGridView1[10, IndexCr].Value = (Math.Round(amt2, 2));
                            }
                            TotCreditAmt = TotCreditAmt + amt2;

                            TotCreditAmt = Math.Round(TotCreditAmt, 2);

                            dataGridView1[11, IndexCr].Value = LstSetting[i].Level__T_Level;
                            dataGridView1[12, IndexCr].Value = LstSetting[i].Type__T_Type;


                            int j = 0;
                            int cnt3 = 0;
                            for (j = 0; j < LstSetting[i].Account.Count; j++)
                            {
                                // c3 selects the accounts on the right: "C" in assets-first order
                                // and "D" when reversed.
                                if (((baseAccount)LstSetting[i].Account[j]).OpeningSign__AM_OpeningSign == c3 && ((baseAccount)LstSetting[i].Account[j]).Opening__AM_Opening > 0)
                                {
                                    if (!(((IndexCr + cnt3) + 2) < dataGridView1.Rows.Count))
                                    {
                                        dataGridView1.Rows.Add();
                                    }

                                    dataGridView1[7, ((IndexCr + cnt3) + 1)].Value = "      " + ((baseAccount)LstSetting[i].Account[j]).Name__AM_AccName;
                                    dataGridView1[8, ((IndexCr + cnt3) + 1)].Value = ((baseAccount)LstSetting[i].Account[j]).Id__AM_AccId;

                                    if (((baseAccount)LstSetting[i].Account[j]).Id__AM_AccId == 0)
                                    {
                                        dataGridView1[9, ((IndexCr + cnt3) + 1)].Value = Math.Round(((baseAccount)LstSetting[i].Account[j]).Opening__AM_Opening, 2);
                                        dataGridView1[9, ((IndexCr + cnt3) + 1)].Style.BackColor = Color.LightGreen;
                                    }
                                    else
                                    {
                                        dataGridView1[9, ((IndexCr + cnt3) + 1)].Value = Math.Round(((baseAccount)LstSetting[i].Account[j]).Opening__AM_Opening, 2) + "   " + ((baseAccount)LstSetting[i].Account[j]).OpeningSign__AM_OpeningSign;
                                    }


                                    cnt3 = cnt3 + 1;
                                }
                            }

                            IndexCr = IndexCr + cnt3 + 1;
                        }
                    }
                }


                for (i = 0; i < cnt; i++)
                {
                    string c1 = "A";
                    string c2 = "L";

                    string c3 = "C";
                    string c4 = "D";

                    double amt1 = LstSetting[i].DebitAmt;
                    double amt2 = LstSetting[i].CreditAmt;


                    if (AssLiab.Checked == false)
                    {
                        c1 = "L";
                        c2 = "A";

                        c3 = "D";
                        c4 = "C";

                        amt1 = LstSetting[i].CreditAmt;
                        amt2 = LstSetting[i].DebitAmt;
                    }
                    amt1 = Math.Round(amt1, 2);
                    amt2 = Math.Round(amt2, 2);



                    // Second pass: type c2 with amt1 goes left and type c1 with amt2 goes right.
                    // Checked, that means liability debits left and asset credits right, as in
                    // fillGVNew. Unchecked, it means asset credits left and liability debits
                    // right.
                    if (LstSetting[i].Type__T_Type == c2)
                    {
                        if (amt1 > 0)
                        {
                            if (!((IndexDr + 1) < dataGridView1.Rows.Count))
                            {
                                dataGridView1.Rows.Add();
                            }

                            dataGridView1[1, IndexDr].Value = LstSetting[i].GrpDisplayName__T_GrpDisplayName;
                            dataGridView1[2, IndexDr].Value = LstSetting[i].GrpId__T_GrpId;

                            dataGridView1.Rows[IndexDr].Cells[1].Style.ForeColor = Color.Green;
                            dataGridView1.Rows[IndexDr].Cells[4].Style.ForeColor = Color.Green;
                            dataGridView1.Rows[IndexDr].Cells[1].Style.BackColor = Color.LightSkyBlue;
                            dataGridView1.Rows[IndexDr].Cells[3].Style.BackColor = Color.LightSkyBlue;
                            dataGridView1.Rows[IndexDr].Cells[4].Style.BackColor = Color.LightSkyBlue;

                            if (cmbFormat.Text == "Formate1")
                            {
                                dataGridView1[4, IndexDr].Value = (Math.Round(amt1, 2));
                            }
                            TotDebitAmt = TotDebitAmt + amt1;
                            TotDebitAmt = Math.Round(TotDebitAmt, 2);
                            dataGridView1[5, IndexDr].Value = LstSetting[i].Level__T_Level;
                            dataGridView1[6, IndexDr].Value = LstSetting[i].Type__T_Type;
                            int j = 0;
                            int cnt3 = 0;
                            for (j = 0; j < LstSetting[i].Account.Count; j++)
                            {
                                if (((baseAccount)LstSetting[i].Account[j]).OpeningSign__AM_OpeningSign == c4 && ((baseAccount)LstSetting[i].Account[j]).Opening__AM_Opening > 0)
                                {
                                    if (!(((IndexDr + cnt3) + 2) < dataGridView1.Rows.Count))
                                    {
                                        dataGridView1.Rows.Add();
                                    }

                                    dataGridView1[1, ((IndexDr + cnt3) + 1)].Value = "       " + ((baseAccount)LstSetting[i].Account[j]).Name__AM_AccName;
                                    dataGridView1[2, ((IndexDr + cnt3) + 1)].Value = ((baseAccount)LstSetting[i].Account[j]).Id__AM_AccId;
                                    if (((baseAccount)LstSetting[i].Account[j]).Id__AM_AccId == 0)
                                    {
                                        dataGridView1[3, ((IndexDr + cnt3) + 1)].Value = Math.Round(((baseAccount)LstSetting[i].Account[j]).Opening__AM_Opening, 2);
                                        dataGridView1[3, ((IndexDr + cnt3) + 1)].Style.BackColor = Color.LightGreen;
                                    }
                                    else
                                    {
                                        dataGridView1[3, ((IndexDr + cnt3) + 1)].Value = Math.Round(((baseAccount)LstSetting[i].Account[j]).Opening__AM_Opening, 2) + "   " + ((baseAccount)LstSetting[i].Account[j]).OpeningSign__AM_OpeningSign;
                                    }

                                    cnt3 = cnt3 + 1;
                                }
                            }


                            IndexDr = IndexDr + cnt3 + 1;
                        }
                    }


                    if (LstSetting[i].Type__T_Type == c1)
                    {
                        if (amt2 > 0)
                        {
                            if (!((IndexCr + 1) < dataGridView1.Rows.Count))
                            {
                                dataGridView1.Rows.Add();
                            }

                            dataGridView1[7, IndexCr].Value = LstSetting[i].GrpDisplayName__T_GrpDisplayName;
                            dataGridView1[8, IndexCr].Value = LstSetting[i].GrpId__T_GrpId;

                            dataGridView1.Rows[IndexCr].Cells[7].Style.ForeColor = Color.Red;
                            dataGridView1.Rows[IndexCr].Cells[10].Style.ForeColor = Color.Red;
                            dataGridView1.Rows[IndexCr].Cells[7].Style.BackColor = Color.LightSteelBlue;
                            dataGridView1.Rows[IndexCr].Cells[9].Style.BackColor = Color.LightSteelBlue;
                            dataGridView1.Rows[IndexCr].Cells[10].Style.BackColor = Color.LightSteelBlue;

                            if (cmbFormat.Text == "Formate1")
                            {
                                dataGridView1[10, IndexCr].Value = (Math.Round(amt2, 2));
                            }
                            TotCreditAmt = TotCreditAmt + amt2;
                            TotCreditAmt = Math.Round(TotCreditAmt, 2);

                            dataGridView1[11, IndexCr].Value = LstSetting[i].Level__T_Level;
                            dataGridView1[12, IndexCr].Value = LstSetting[i].Type__T_Type;
                            int j = 0;
                            int cnt3 = 0;
                            for (j = 0; j < LstSetting[i].Account.Count; j++)
                            {
                                if (((baseAccount)LstSetting[i].Account[j]).OpeningSign__AM_OpeningSign == c3 && ((baseAccount)LstSetting[i].Account[j]).Opening__AM_Opening > 0)
                                {
                                    if (!(((IndexCr + cnt3) + 2) < dataGridView1.Rows.Count))
                                    {
                                        dataGridView1.Rows.Add();
                                    }

                                    dataGridView1[7, ((IndexCr + cnt3) + 1)].Value = "      " + ((baseAccount)LstSetting[i].Account[j]).Name__AM_AccName;
                                    dataGridView1[8, ((IndexCr + cnt3) + 1)].Value = ((baseAccount)LstSetting[i].Account[j]).Id__AM_AccId;
                                    if (((baseAccount)LstSetting[i].Account[j]).Id__AM_AccId == 0)
                                    {
                                        dataGridView1[9, ((IndexCr + cnt3) + 1)].Value = Math.Round(((baseAccount)LstSetting[i].Account[j]).Opening__AM_Opening, 2);
                                        dataGridView1[9, ((IndexCr + cnt3) + 1)].Style.BackColor = Color.LightGreen;
                                    }
                                    else
                                    {
                                        dataGridView1[9, ((IndexCr + cnt3) + 1)].Value = Math.Round(((baseAccount)LstSetting[i].Account[j]).Opening__AM_Opening, 2) + "   " + ((baseAccount)LstSetting[i].Account[j]).OpeningSign__AM_OpeningSign;
                                    }


                                    cnt3 = cnt3 + 1;
                                }
                            }

                            IndexCr = IndexCr + cnt3 + 1;
                        }
                    }
                }


                // The same five-row insert as in fillGVNew, so the summary rows sit at RowCnt + 1,
                // RowCnt + 2 and RowCnt + 4.
                int RowCnt = dataGridView1.Rows.Count;
                dataGridView1.Rows.Insert(RowCnt - 1, 5);



                string Baltype = "";
                // The opening difference is read once here and placed by both branches below.
                double BalSheetAmt = ObjLedgerDL.GetOpeningBalanceforBalSheet(ref Baltype);


                // Checked: net profit on the right, net loss on the left, and a "C" opening
                // difference on the left. Unchecked mirrors each placement. Profit and Loss are
                // the fields from the last fill, not recomputed here.
                if (AssLiab.Checked == true)
                {

                    double AccountAmt = 0;
                    string AccountType = "";
                    // AccountAmt and its sign are read again here, while Profit and Loss are not.
                    AccountAmt = ObjLedgerDL.Check_ProfitandLossEntry(Program.oGlobal.PLAccountId, ref AccountType, Program.CurrentYear);


                    double NetProfitLossAmt = 0;
                    if (Profit > Loss)
                    {

                        if (AccountType == "C")
                        {
                            NetProfitLossAmt = Profit - Loss + AccountAmt;
                        }
                        else
                        {
                            NetProfitLossAmt = Profit - Loss - AccountAmt;
                        }

                        NetProfitLossAmt = Math.Round(NetProfitLossAmt, 2);

                        if (cmbFormat.Text == "Formate1")
                        {
                            dataGridView1[10, (RowCnt + 2)].Value = NetProfitLossAmt;
                        }
                        else
                        {
                            // Formate2 writes the figure to both the hidden column 10 and the
                            // visible column 9.
                            dataGridView1[10, (RowCnt + 2)].Value = NetProfitLossAmt;
                            dataGridView1[9, (RowCnt + 2)].Value = NetProfitLossAmt;
                        }

                        TotCreditAmt = TotCreditAmt + NetProfitLossAmt;
                        if (NetProfitLossAmt > 0)
                        {
                            dataGridView1[7, (RowCnt + 2)].Value = "NET PROFIT";
                        }
                        // The credit total is rounded after each addition in this handler.
                        TotCreditAmt = Math.Round(TotCreditAmt, 2);
                    }

                    else
                    {
                        if (AccountType == "C")
                        {
                            NetProfitLossAmt = Loss - Profit - AccountAmt;
                        }
                        else
                        {
                            NetProfitLossAmt = Loss - Profit + AccountAmt;
                        }

                        NetProfitLossAmt = Math.Round(NetProfitLossAmt, 2);

                        if (cmbFormat.Text == "Formate1")
                        {
                            dataGridView1[4, (RowCnt + 2)].Value = NetProfitLossAmt;
                        }
                        else
                        {
                            // As on the right, Formate2 fills both the hidden column 4 and the
                            // visible column 3.
                            dataGridView1[4, (RowCnt + 2)].Value = NetProfitLossAmt;
                            dataGridView1[3, (RowCnt + 2)].Value = NetProfitLossAmt;
                        }


                        TotDebitAmt = TotDebitAmt + NetProfitLossAmt;
                        if (NetProfitLossAmt > 0)
                        {
                            dataGridView1[1, (RowCnt + 2)].Value = "NET LOSS";
                        }
                        TotDebitAmt = Math.Round(TotDebitAmt, 2);
                    }

                    // A "C" opening difference goes left into the debit total and any other sign
                    // goes right into the credit total; a zero or negative figure only clears the
                    // cells.
                    if (Baltype == "C")
                    {
                        if (BalSheetAmt > 0)
                        {
                            dataGridView1[1, (RowCnt + 1)].Value = "Difference in opening Bal";
                            if (cmbFormat.Text == "Formate1")
                            {
                                dataGridView1[4, (RowCnt + 1)].Value = Math.Round(BalSheetAmt, 2);
                            }
                            else
                            {
                                dataGridView1[4, (RowCnt + 1)].Value = Math.Round(BalSheetAmt, 2);
                                dataGridView1[3, (RowCnt + 1)].Value = Math.Round(BalSheetAmt, 2);
                            }

                            TotDebitAmt = TotDebitAmt + BalSheetAmt;
                            TotDebitAmt = Math.Round(TotDebitAmt, 2);
                        }
                        else
                        {
                            dataGridView1[1, (RowCnt + 1)].Value = "";
                            dataGridView1[4, (RowCnt + 1)].Value = "";
                            dataGridView1[3, (RowCnt + 1)].Value = "";
                        }

                    }
                    else
                    {
                        if (BalSheetAmt > 0)
                        {
                            dataGridView1[7, (RowCnt + 1)].Value = "Difference in opening Bal";
                            if (cmbFormat.Text == "Formate1")
                            {
                                dataGridView1[10, (RowCnt + 1)].Value = Math.Round(BalSheetAmt, 2);
                            }
                            else
                            {
                                dataGridView1[9, (RowCnt + 1)].Value = Math.Round(BalSheetAmt, 2);
                                dataGridView1[10, (RowCnt + 1)].Value = Math.Round(BalSheetAmt, 2);
                            }

                            TotCreditAmt = TotCreditAmt + BalSheetAmt;
                        }
                        else
                        {
                            dataGridView1[7, (RowCnt + 1)].Value = "";
                            dataGridView1[9, (RowCnt + 1)].Value = "";
                            dataGridView1[10, (RowCnt + 1)].Value = "";
                        }
                        TotCreditAmt = Math.Round(TotCreditAmt, 2);

                    }

                    dataGridView1[1, (RowCnt + 4)].Value = "---TOTAL AMOUNT---";
                    dataGridView1[7, (RowCnt + 4)].Value = "---TOTAL AMOUNT---";

                    if (cmbFormat.Text == "Formate1")
                    {
                        dataGridView1[4, (RowCnt + 4)].Value = (Math.Round(TotDebitAmt, 2));
                        dataGridView1[10, (RowCnt + 4)].Value = (Math.Round(TotCreditAmt, 2));
                    }
                    else
                    {
                        dataGridView1[4, (RowCnt + 4)].Value = (Math.Round(TotDebitAmt, 2));
                        dataGridView1[10, (RowCnt + 4)].Value = (Math.Round(TotCreditAmt, 2));

                        // In Formate2 the visible totals are also written. Column 3 receives the
                        // debit total and column 9 receives the credit total.
                        dataGridView1[3, (RowCnt + 4)].Value = (Math.Round(TotDebitAmt, 2));
                        dataGridView1[9, (RowCnt + 4)].Value = (Math.Round(TotCreditAmt, 2));
                    }
                }
                else
                {
                    // Reversed order: net profit goes left into TotDebitAmt, which here is the
                    // left-hand sum, and net loss goes right into TotCreditAmt.
                    double AccountAmt = 0;
                    string AccountType = "";
                    AccountAmt = ObjLedgerDL.Check_ProfitandLossEntry(Program.oGlobal.PLAccountId, ref AccountType, Program.CurrentYear);


                    double NetProfitLossAmt = 0;
                    if (Profit > Loss)
                    {

                        if (AccountType == "C")
                        {
                            NetProfitLossAmt = Profit - Loss + AccountAmt;
                        }
                        else
                        {
                            NetProfitLossAmt = Profit - Loss - AccountAmt;
                        }
                        NetProfitLossAmt = Math.Round(NetProfitLossAmt, 2);

                        if (cmbFormat.Text == "Formate1")
                        {
                            dataGridView1[4, (RowCnt + 2)].Value = NetProfitLossAmt;
                        }
                        else
                        {
                            dataGridView1[4, (RowCnt + 2)].Value = NetProfitLossAmt;
                            dataGridView1[3, (RowCnt + 2)].Value = NetProfitLossAmt;
                        }

                        TotDebitAmt = TotDebitAmt + NetProfitLossAmt;
                        if (NetProfitLossAmt > 0)
                        {
                            dataGridView1[1, (RowCnt + 2)].Value = "NET PROFIT";
                        }
                        TotDebitAmt = Math.Round(TotDebitAmt, 2);
                    }

                    else
                    {
                        if (AccountType == "C")
                        {
                            NetProfitLossAmt = Loss - Profit - AccountAmt;
                        }
                        else
                        {
                            NetProfitLossAmt = Loss - Profit + AccountAmt;
                        }
                        NetProfitLossAmt = Math.Round(NetProfitLossAmt, 2);


                        if (cmbFormat.Text == "Formate1")
                        {
                            dataGridView1[10, (RowCnt + 2)].Value = NetProfitLossAmt;
                        }
                        else
                        {
                            dataGridView1[10, (RowCnt + 2)].Value = NetProfitLossAmt;
                            dataGridView1[9, (RowCnt + 2)].Value = NetProfitLossAmt;
                        }


                        TotCreditAmt = TotCreditAmt + NetProfitLossAmt;
                        if (NetProfitLossAmt > 0)
                        {
                            dataGridView1[7, (RowCnt + 2)].Value = "NET LOSS";
                        }
                        TotCreditAmt = Math.Round(TotCreditAmt, 2);
                    }

                    // Reversed order: a "C" opening difference goes right into the credit total
                    // and any other sign goes left into the debit total.
                    if (Baltype == "C")
                    {
                        if (BalSheetAmt > 0)
                        {
                            dataGridView1[7, (RowCnt + 1)].Value = "Difference in opening Bal";
                            if (cmbFormat.Text == "Formate1")
                            {
                                dataGridView1[10, (RowCnt + 1)].Value = Math.Round(BalSheetAmt, 2);
                            }
                            else
                            {
                                dataGridView1[10, (RowCnt + 1)].Value = Math.Round(BalSheetAmt, 2);
                                dataGridView1[9, (RowCnt + 1)].Value = Math.Round(BalSheetAmt, 2);
                            }

                            TotCreditAmt = TotCreditAmt + BalSheetAmt;
                            TotCreditAmt = Math.Round(TotCreditAmt, 2);
                        }
                        else
                        {
                            dataGridView1[7, (RowCnt + 1)].Value = "";
                            dataGridView1[10, (RowCnt + 1)].Value = "";
                            dataGridView1[9, (RowCnt + 1)].Value = "";
                        }

                    }
                    else
                    {
                        if (BalSheetAmt > 0)
                        {
                            dataGridView1[1, (RowCnt + 1)].Value = "Difference in opening Bal";
                            if (cmbFormat.Text == "Formate1")
                            {
                                dataGridView1[4, (RowCnt + 1)].Value = Math.Round(BalSheetAmt, 2);
                            }
                            else
                            {
                                dataGridView1[4, (RowCnt + 1)].Value = Math.Round(BalSheetAmt, 2);
                                dataGridView1[3, (RowCnt + 1)].Value = Math.Round(BalSheetAmt, 2);
                            }

                            TotDebitAmt = TotDebitAmt + BalSheetAmt;
                            TotDebitAmt = Math.Round(TotDebitAmt, 2);

                        }
                        else
                        {
                            dataGridView1[1, (RowCnt + 1)].Value = "";
                            dataGridView1[4, (RowCnt + 1)].Value = "";
                            dataGridView1[3, (RowCnt + 1)].Value = "";
                        }


                    }

                    dataGridView1[1, (RowCnt + 4)].Value = "---TOTAL AMOUNT---";
                    dataGridView1[7, (RowCnt + 4)].Value = "---TOTAL AMOUNT---";
                    if (cmbFormat.Text == "Formate1")
                    {
                        // Here the debit total holds the left-side sum, so the left totals cell
                        // shows the debit total and the right one shows the credit total.
                        dataGridView1[4, (RowCnt + 4)].Value = (Math.Round(TotDebitAmt, 2));
                        dataGridView1[10, (RowCnt + 4)].Value = (Math.Round(TotCreditAmt, 2));
                    }
                    else
                    {
                        dataGridView1[4, (RowCnt + 4)].Value = (Math.Round(TotDebitAmt, 2));
                        dataGridView1[10, (RowCnt + 4)].Value = (Math.Round(TotCreditAmt, 2));

                        dataGridView1[3, (RowCnt + 4)].Value = (Math.Round(TotDebitAmt, 2));
                        dataGridView1[9, (RowCnt + 4)].Value = (Math.Round(TotCreditAmt, 2));
                    }
                }



            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                    "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //========================================================================
        private void Print()
        {
            // Writes one report record per grid row except the last, saves the list through
            // SaveIntoRptFinalAccounts under Program.oGlobal.MacId, and opens rptBalanceSheet.rpt
            // with the MacId as its first parameter. Delete_rpt_finalaccounts is called with the
            // same MacId before any record is built.
            try
            {
                ObjLedgerDL.Delete_rpt_finalaccounts(Program.oGlobal.MacId);
                List<RptFinalAccounts> Lstresultset = new List<RptFinalAccounts>();

                // The last row is the totals row. It is not saved as a record of its own; instead
                // its totals are copied into DebitBal and CreditBal of every record.
                int cnt = dataGridView1.Rows.Count;
                int i;
                for (i = 0; i < (cnt - 1); i++)
                {
                    RptFinalAccounts objresult = new RptFinalAccounts(Program.MyCmp2, Program.oGlobal);
                    // Id and SrNo are both i + 1, so grid rows 0, 1 and 2 become records 1, 2 and
                    // 3 in grid order. Blank spacer rows are included as well, all marked Visible
                    // 'Y'.
                    objresult.Id__T_Id = i + 1;
                    objresult.MacId__T_MacId = Program.oGlobal.MacId;
                    objresult.SrNo__T_SrNo = i + 1;
                    objresult.Visible__T_Visible = 'Y';
                    // Each cell is copied only when it holds non-empty text, so spacer rows
                    // produce records that keep their default field values.
                    if (dataGridView1[1, i].Value != null && dataGridView1[1, i].Value.ToString() != "")
                    {
                        objresult.PrtDebitName__T_PrtDebitName = dataGridView1[1, i].Value.ToString();
                    }
                    if (dataGridView1[2, i].Value != null && dataGridView1[2, i].Value.ToString() != "")
                    {
                        objresult.PrtDebiitId__T_PrtDebiitId = Convert.ToInt64(dataGridView1[2, i].Value.ToString());
                    }
                    if (dataGridView1[3, i].Value != null && dataGridView1[3, i].Value.ToString() != "")
                    {
                        objresult.PrtDebitAmt__T_PrtDebitAmt = dataGridView1[3, i].Value.ToString();
                    }
                    if (dataGridView1[4, i].Value != null && dataGridView1[4, i].Value.ToString() != "")
                    {
                        objresult.PrtDebitTotalAmt__T_PrtDebitTotalAmt = Convert.ToDouble(dataGridView1[4, i].Value.ToString());
                    }
                    // LightGreen on cell 3 marks an id-0 account line. Its numeric amount moves
                    // into the total field and the detail field is blanked, so a cell holding
                    // 350.75 gives PrtDebitTotalAmt 350.75 and an empty PrtDebitAmt.
                    if (dataGridView1.Rows[i].Cells[3].Style.BackColor == Color.LightGreen)
                    {
                        objresult.PrtDebitTotalAmt__T_PrtDebitTotalAmt = Convert.ToDouble(dataGridView1[3, i].Value.ToString());
                        objresult.PrtDebitAmt__T_PrtDebitAmt = "";
                    }
                    // The level comes only from background colour: 1 when cell 3 is LightSkyBlue,
                    // the mark of a left group row, and 0 otherwise.
                    if (dataGridView1.Rows[i].Cells[3].Style.BackColor == Color.LightSkyBlue)
                    {
                        objresult.PrtDLevel__T_PrtDLevel = 1;
                    }
                    else
                    {
                        objresult.PrtDLevel__T_PrtDLevel = 0;
                    }

                    if (dataGridView1[6, i].Value != null && dataGridView1[6, i].Value.ToString() != "")
                    {
                        // Convert.ToChar needs a one-character string. Column 6 is only filled
                        // from group types that matched "A" or "L".
                        objresult.PrtDType__T_PrtDType = Convert.ToChar(dataGridView1[6, i].Value.ToString());
                    }
                    if (dataGridView1[7, i].Value != null && dataGridView1[7, i].Value.ToString() != "")
                    {
                        objresult.PrtCreditName__T_PrtCreditName = dataGridView1[7, i].Value.ToString();
                    }
                    if (dataGridView1[8, i].Value != null && dataGridView1[8, i].Value.ToString() != "")
                    {
                        objresult.PrtCreditId__T_PrtCreditId = Convert.ToInt64(dataGridView1[8, i].Value.ToString());
                    }
                    if (dataGridView1[9, i].Value != null && dataGridView1[9, i].Value.ToString() != "")
                    {
                        objresult.PrtCreditAmt__T_PrtCreditAmt = dataGridView1[9, i].Value.ToString();
                    }
                    if (dataGridView1[10, i].Value != null && dataGridView1[10, i].Value.ToString() != "")
                    {
                        objresult.PrtCreditTotalAmt__T_PrtCreditTotalAmt = Convert.ToDouble(dataGridView1[10, i].Value.ToString());
                    }
                    if (dataGridView1.Rows[i].Cells[9].Style.BackColor == Color.LightGreen)
                    {
                        objresult.PrtCreditTotalAmt__T_PrtCreditTotalAmt = Convert.ToDouble(dataGridView1[9, i].Value.ToString());
                        objresult.PrtCreditAmt__T_PrtCreditAmt = "";
                    }
                    if (dataGridView1.Rows[i].Cells[9].Style.BackColor == Color.LightSteelBlue)
                    {
                        objresult.PrtCLevel__T_PrtCLevel = 1;
                    }
                    else
                    {
                        objresult.PrtCLevel__T_PrtCLevel = 0;
                    }

                    if (dataGridView1[12, i].Value != null && dataGridView1[12, i].Value.ToString() != "")
                    {
                        objresult.PrtCType__T_PrtCType = Convert.ToChar(dataGridView1[12, i].Value.ToString());
                    }

                    // Formate1 reads the totals from columns 4 and 10 of the last row and Formate2
                    // from columns 3 and 9, where the fills write them. The values are read
                    // without a null check, so those cells must be filled.
                    if (cmbFormat.Text == "Formate1")
                    {
                        objresult.DebitBal__T_DebitBal = Convert.ToDouble(dataGridView1[4, cnt - 1].Value.ToString());
                        objresult.CreditBal__T_CreditBal = Convert.ToDouble(dataGridView1[10, cnt - 1].Value.ToString());
                    }
                    else
                    {
                        objresult.DebitBal__T_DebitBal = Convert.ToDouble(dataGridView1[3, cnt - 1].Value.ToString());
                        objresult.CreditBal__T_CreditBal = Convert.ToDouble(dataGridView1[9, cnt - 1].Value.ToString());
                    }

                    // Sdate and Edate are both empty only before any fill has run, and then a
                    // fixed period text is used. Otherwise the yyyy-MM-dd strings are shown as
                    // dd/MM/yyyy.
                    if (Sdate == "" && Edate == "")
                    {
                        objresult.Extra3__T_Extra3 = "01-04-2012  to 31-12-2012 ";
                    }
                    else
                    {
                        DateTime date1 = Convert.ToDateTime(Sdate);
                        DateTime Date2 = Convert.ToDateTime(Edate);
                        objresult.Extra3__T_Extra3 = date1.ToString("dd/MM/yyyy") + " to " + Date2.ToString("dd/MM/yyyy");
                    }

                    // The side captions follow the radio button at the moment of printing, not the
                    // one in effect when the rows were drawn.
                    if (AssLiab.Checked == true)
                    {
                        objresult.Extra1__T_Extra1 = "Assests";
                        objresult.Extra2__T_Extra2 = "Liabilities";
                    }
                    else
                    {
                        objresult.Extra1__T_Extra1 = "Liabilities";
                        objresult.Extra2__T_Extra2 = "Assests";
                    }
                    Lstresultset.Add(objresult);
                }

                RptFinalAccounts objresultfirst = new RptFinalAccounts(Program.MyCmp2, Program.oGlobal);
                // All records are saved in one call after the loop, so a parse error in any row
                // stops the save for all of them.
                objresultfirst.SaveIntoRptFinalAccounts(Lstresultset);

                string ReportName = "rptBalanceSheet.rpt";
                rptViewerCustomer ObjReport = new rptViewerCustomer();
                ObjReport.ReportName = ReportName.ToString();
                ObjReport.ReportPath = Program.oGlobal.RptPath;
                // ParameterFieldCount is 3 but only item[0] is set here, to the MacId under which
                // the records were just saved.
                ObjReport.ParameterFieldCount = 3;
                ObjReport.item[0] = Program.oGlobal.MacId.ToString();
                ObjReport.Show();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                    "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbGroupWise_Click(object sender, EventArgs e)
        {
            try
            {
                // Setting the format to Formate1 raises SelectedIndexChanged when the text
                // actually changes. That handler unchecks ChkGroupWise, checks AssLiab and refills
                // the grid, so the box is ticked again before the group view is drawn.
                if (ChkGroupWise.Checked == true)
                {
                    cmbFormat.Text = "Formate1";
                    ChkGroupWise.Checked = true;
                    fillGVNew_GroupWise();
                }
                else
                {
                    // Clearing the box returns to the detailed view. fillGVNew reads the period
                    // again and checks AssLiab, which may first raise a redraw through
                    // AssLiab_CheckedChanged.
                    fillGVNew();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                    "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        //===============================================================================
        private void btnExcel_Click(object sender, EventArgs e)
        {
            // Writes the visible columns as tab-separated text: a header line of upper-cased
            // captions, then one line per grid row, the totals row included. With no rows the
            // click does nothing.
            if (dataGridView1.Rows.Count > 0)
            {
                try
                {
                    SaveFileDialog Dig = new SaveFileDialog();
                    string str = "";
                    if (Dig.ShowDialog() == DialogResult.OK)
                    {
                        str = Dig.FileName;
                    }
                    // A cancelled dialog leaves str empty, and the method returns without creating
                    // a file.
                    if (str == "")
                    {
                        return;
                    }
                    // ".xls" is always appended, so the name "report" gives "report.xls" and
                    // "report.xls" gives "report.xls.xls". The content is plain text with tab
                    // separators.
                    System.IO.StreamWriter ExcelDoc = new System.IO.StreamWriter(str + ".xls");
                    int i;
                    int j;

                    // Hidden columns are left out, so a Formate2 export has no columns 4 and 10
                    // and the header and data lines stay aligned.
                    for (j = 0; j < dataGridView1.Columns.Count; j++)
                    {
                        if (dataGridView1.Columns[j].Visible == true)
                        {
                            ExcelDoc.Write(dataGridView1.Columns[j].HeaderText.ToString().ToUpper() + "\t");

                        }
                    }
                    ExcelDoc.WriteLine();
                    for (i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        for (j = 0; j < dataGridView1.Columns.Count; j++)
                        {
                            if (dataGridView1.Columns[j].Visible == true)
                            {
                                // Null cells write only the separator, so each line keeps as many
                                // fields as the header. Every field, the last one included, ends
                                // with a tab.
                                if (dataGridView1[j, i].Value != null)
                                {
                                    ExcelDoc.Write(Convert.ToString(dataGridView1[j, i].Value) + "\t");
                                }
                                else
                                {
                                    ExcelDoc.Write("\t");
                                }
                            }
                        }
                        ExcelDoc.WriteLine();
                    }
                    ExcelDoc.Close();
                    MessageBox.Show("Data Exported Successfully");
                }
                catch (Exception Ex)
                {
                    // Errors here are shown only and are not passed to the exception log, unlike
                    // the other handlers.
                    MessageBox.Show(Ex.Message);
                }
            }
        }

        private void frmBalanceSheet_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Resets the selected customer, item, supplier and agent ids held on Program.oGlobal
            // to 0.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // Replaces the instance held in Program.frmZBalanceSheet with a new form that has not
            // been shown, so whatever opens the balance sheet through that field gets a fresh one.
            Program.frmZBalanceSheet = new frmBalanceSheet();
        }
        //==========================================================================
        private void btnShowLedger_Click(object sender, EventArgs e)
        {

            // The row and column come from the current cell. Columns 0 to 6 count as the left side
            // and 7 onward as the right. CurrentRow and CurrentCell are used without a null check.
            int i = dataGridView1.CurrentRow.Index;
            int j = dataGridView1.CurrentCell.ColumnIndex;

            frmLedgerReport ObjfrmLedgerReport = new frmLedgerReport();
            if (j < 7)
            {
                // On the left the id in column 2 must hold non-empty text. Rows without an id,
                // such as spacers and summary captions, open nothing.
                if (dataGridView1[2, i].Value != null && dataGridView1[2, i].Value.ToString() != "")
                {
                    // Group lines are skipped: green or red on either side (the group-wise view
                    // with liabilities first reverses them). Only account lines, and summary
                    // lines with an id, open a ledger.
                    if (dataGridView1.Rows[i].Cells[1].Style.ForeColor == Color.Green || dataGridView1.Rows[i].Cells[1].Style.ForeColor == Color.Red)
                    {
                        return;
                    }

                    // Convert.ToInt32 reads the id, so an account line with id 0 passes 0. Trim
                    // strips the indentation added in front of account names.
                    ObjfrmLedgerReport.AccountId = Convert.ToInt32(dataGridView1[2, i].Value.ToString());
                    ObjfrmLedgerReport.AccuntName = dataGridView1[1, i].Value.ToString().Trim();
                    // The ledger opens inside the same MDI parent as this form.
                    ObjfrmLedgerReport.MdiParent = this.MdiParent;
                    ObjfrmLedgerReport.Show();

                }
            }
            else
            {
                // On the right the test is a non-null id in column 8 and non-empty name text in
                // column 7. Red or green on cell 7 marks a group row in any layout and is skipped.
                if (dataGridView1[8, i].Value != null && dataGridView1[7, i].Value.ToString() != "")
                {
                    if (dataGridView1.Rows[i].Cells[7].Style.ForeColor == Color.Red || dataGridView1.Rows[i].Cells[7].Style.ForeColor == Color.Green)
                    {
                        return;
                    }


                    ObjfrmLedgerReport.AccountId = Convert.ToInt32(dataGridView1[8, i].Value.ToString());
                    ObjfrmLedgerReport.AccuntName = dataGridView1[7, i].Value.ToString().Trim();
                    ObjfrmLedgerReport.MdiParent = MdiParent;
                    ObjfrmLedgerReport.Show();
                }
            }
        }


        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            // A double-click follows exactly the same rules as the Show Ledger button, including
            // skipping group rows.
            btnShowLedger_Click(sender, e);
        }
        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Prints whatever the grid shows now, in the current format and side order.
            Print();
        }

        /// <summary>
        /// Switching the format clears ChkGroupWise and checks AssLiab before the layout changes.
        /// Setting Checked in code raises CheckedChanged but not Click, so cmbGroupWise_Click does
        /// not run. Checking AssLiab, however, triggers a redraw through AssLiab_CheckedChanged
        /// when LIABILITIES-ASSETS was selected.
        /// </summary>
        private void cmbFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChkGroupWise.Checked = false;
            AssLiab.Checked = true;
            if (cmbFormat.Text == "Formate2")
            {
                // Formate2 hides the group columns 4 and 10 and widens the name columns to 340
                // pixels. The fills then write summary figures and totals in columns 3 and 9.
                dataGridView1.Columns[4].Visible = false;
                dataGridView1.Columns[10].Visible = false;
                dataGridView1.Columns[1].Width = 340;
                dataGridView1.Columns[7].Width = 340;
            }
            else
            {
                // Formate1 rebuilds the columns from the list, which brings back columns 4 and 10
                // and the list's widths.
                AddColumn();
            }
            // During Load FilterFlag is still "F" and nothing is drawn. After that the grid is
            // refilled with the Klm value of the new format.
            if (FilterFlag == "T")
            {
                fillGVNew();
            }

        }

        private void CopyDataGridData_Click(object sender, EventArgs e)
        {
            // Copying is handed to AmiGridView with the grid passed by reference.
            AmiGridView.CopyDataGridData(ref dataGridView1);
        }

        /// <summary>
        /// Empty handler: a period change alone leaves the grid as it is. The new dates take effect
        /// the next time fillGVNew runs, for example from Filter.
        /// </summary>
        private void amPeriod_PeriodChanged()
        {
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Filter reads the period again and always draws the detailed, assets-first view,
            // whatever ChkGroupWise shows.
            fillGVNew();
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Calls the static frmCheckBalance.CheckBalance; this handler does not redraw the grid
            // itself.
            ABM_6.Forms.Utilites.frmCheckBalance.CheckBalance();
        }
        // ==========================================================================================
    }
}
