/*
 * Builds a two-sided trading account in dataGridView1 for the period picked in amPeriod, with
 * expense entries (type "E") in the debit columns 1 to 7 and income entries (type "I") in the
 * credit columns 9 to 15, and can append a profit and loss section below it. Load sets up the
 * columns and the period, then sets FilterFlag to "T" and calls FillGV. From then on, changes to
 * the period, ChkAll or chkShowPL call FillGV again, and Activated calls it once after the closing
 * stock form has been opened. FillGV stores the period in Sdate and Edate, which btnPrint_Click
 * later reads when it copies the grid into report rows keyed by the machine id. The export, the
 * ledger drill-down and the print copy read the grid by column index, so they must stay in step
 * with FillGV's layout.
 */
using ABM_6;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using Weldano;

using MySql.Data;
using MySql.Data.MySqlClient;
using System.Data.SqlClient;
using System.CodeDom;

using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;


using ABM6_Reports.DataLayer;
using ABM6_Reports.Defination;


namespace WELLADOR.Reports.FinalAccounts
{
    public partial class frmTredingAccountMerge : Form
    {
        /// <summary>
        /// Holds the last error text built in a catch block; the same text is shown to the user and
        /// written to the exception log.
        /// </summary>
        private string LogMessage = "";

        /// <summary>
        /// Period start as yyyy-MM-dd. FillGV writes it from amPeriod and btnPrint_Click reads it
        /// for the report's period text; it stays "" until the first fill.
        /// </summary>
        private string Sdate = "";
        /// <summary>
        /// Period end, kept in step with Sdate by FillGV and stored in the same format.
        /// </summary>
        private string Edate = "";

        /// <summary>
        /// btnClosingStock_Click sets this to "T". The next Activated refills the grid once and
        /// sets it back to "F", so ordinary reactivations do not reload data.
        /// </summary>
        private string ClosingStockUpdate = "F";

        /// <summary>
        /// The current calendar year as text, taken once when the form is constructed.
        /// </summary>
        string Year = System.DateTime.Now.Year.ToString();
        /// <summary>
        /// One data-layer instance for the form's lifetime, built from the program-wide company and
        /// global objects. FillGV reads stock and account amounts through it, and btnPrint_Click
        /// clears the report table through it.
        /// </summary>
        LedgerDL ObjLedgerDL = new LedgerDL(Program.MyCmp2, Program.oGlobal);

        /// <summary>
        /// Guards the refill handlers. While it is "F", period, ChkAll and chkShowPL changes raised
        /// during Load's setup do not call FillGV, so the grid is filled only once, at the end of
        /// Load.
        /// </summary>
        string FilterFlag = "F";


        public frmTredingAccountMerge()
        {
            InitializeComponent();
        }

        private void frmTredingAccountMerge_Load(object sender, EventArgs e)
        {
            try
            {
                // Start and End entries bracket the method in the form log, each tagged with the
                // form name and the method name taken by reflection.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // The columns must exist before the radio buttons below fire Set_Grid, which
                // addresses columns 7 and 15 by index.
                AddColumn();

                Weldano.AmiTheme2016.ApplyTheme(this);
                // Checking rdWithPer and then rdWithOutPer raises both buttons' CheckedChanged
                // handlers, and each calls Set_Grid. The last call runs with rdWithOutPer checked,
                // so the form opens with the percentage columns hidden.
                rdWithPer.Checked = true;
                rdWithOutPer.Checked = true;
                // The designer hides ChkAll, so it becomes visible only here. When it is checked,
                // FillGV also lists trading entries whose amount is zero or negative.
                ChkAll.Visible = true;

                // The start string is Program.Year1 followed by -04-01 and the end string is
                // Program.Year2 followed by -03-31. When Year2 is Year1 plus one, the span runs
                // from 1 April to 31 March of the next year. These strings only seed amPeriod;
                // FillGV later reads the dates back from the control.
                string Sdate = Program.Year1 + "-04-01";
                string Edate = Program.Year2 + "-03-31";
                amPeriod.FromDate = Convert.ToDateTime(Sdate);
                amPeriod.ToDate = Convert.ToDateTime(Edate);
                amPeriod.Period = "DATEWISE";

                // FilterFlag is still "F", so any PeriodChanged event these assignments raise
                // returns without filling the grid.
                amPeriod.Period = "MONTHWISE";
                amPeriod.Month = "-------All-------";


                // From here on, the period, ChkAll and chkShowPL handlers rebuild the grid.
                FilterFlag = "T";

                // The first fill uses whatever period amPeriod now holds after the assignments
                // above.
                FillGV();

                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // This error pattern repeats across the form. The message joins the type name, the
                // method name, the exception message and its source, is shown in a message box,
                // and is then logged. The exception is not rethrown, so any work the method had
                // already done stays as it is.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region Methods
        public void AddColumn()
        {
            try
            {
                // Full-row selection matters because btnShowLedger_Click reads CurrentRow, so a
                // click anywhere in a row picks that row.
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                // The column set comes from the shared grid helper under the "TradingAccount" key.
                // FillGV, Set_Grid, the print copy and the ledger drill-down address these columns
                // by index up to 15, so the layout must provide at least 16 columns.
                Weldano.AmiGridView.SetGridViewList("TradingAccount", ref dataGridView1);

                dataGridView1.RowHeadersVisible = false;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion Methods

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Closing raises FormClosed, which resets the global selections and replaces
                // Program.frmZTradingAccount.
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmTredingAccountMerge_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // The designer sets KeyPreview on the form, so Escape closes it even while the
                // grid has focus.
                if (e.KeyCode == Keys.Escape)
                {

                    this.Close();

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Rebuilds the whole grid on each call. On each side, column n holds the name, n+1 the
        /// group id, n+2 a sub-amount with its sign, n+3 the main amount, n+4 the level, n+5 the
        /// type and n+6 the percentage, with n = 1 for the debit side and n = 9 for the credit
        /// side; column 8 is not written. rowPC and rowSC are the next free row on the debit and
        /// credit side, so the two sides fill shared grid rows independently.
        /// </summary>
        public void FillGV()
        {
            try
            {
                // The period goes into the fields rather than locals because btnPrint_Click reuses
                // it for the report heading.
                Sdate = amPeriod.FromDate.ToString("yyyy-MM-dd");
                Edate = amPeriod.ToDate.ToString("yyyy-MM-dd");

                // Profit holds the gross or net difference. Loss holds the balancing grand total
                // written on both sides of the TOTAL AMOUNT row.
                double Profit = 0;
                double Loss = 0;
                double PurTotal = 0;
                double SaleTotal = 0;
                string OPLabel = "";
                // SaleCreditAmt and PurDebitAmt keep the unrounded amount of the last level-0
                // income and expense entry seen in the trading loop. They are the percentage bases
                // in the profit and loss section and stay 0 if no such entry is listed.
                double SaleCreditAmt = 0;
                double PurDebitAmt = 0;
                // CostPrice keeps the rounded gross result so the profit and loss section can
                // carry it over after Profit is reused.
                double CostPrice = 0;

                double llClosingStock = 0;
                string llType = "";
                string BalType = "";

                // Returns the opening stock and fills three values by reference: the closing
                // stock, the opening stock's side in llType and the closing stock's side in
                // BalType. The value "D" means debit in both, and any other value is treated as
                // credit.
                double llOpeningStock = ObjLedgerDL.GetOpeningClosingStock(ref llClosingStock, ref llType, ref BalType, Program.CurrentYear);

                List<ABM6_Account.Defination.SettingFA> lst = new List<ABM6_Account.Defination.SettingFA>();

                // Returns the trading entries, whose list order becomes the display order. It also
                // fills PurTotal and SaleTotal by reference with the two side totals that the
                // PURCHASE and SALES headings show.
                lst = ObjLedgerDL.ReadAmtForTradingNew(Sdate, Edate, ref PurTotal, ref SaleTotal, Program.CurrentYear);

                int Count = lst.Count;

                // Clearing first makes each call a full rebuild, and the cell colours from the
                // previous fill go with the removed rows.
                dataGridView1.Rows.Clear();

                // Reserves one row per entry plus four, starting from the top. Rows 0 to 2 carry
                // the opening stock and the PURCHASE and SALES headings. Each group heading
                // written below appends one more row with Rows.Add, because a heading takes a row
                // that this count did not include.
                dataGridView1.Rows.Insert(0, Count + 4);

                // These defaults match debit-side opening stock; the branch below either sets the
                // same pair again or swaps it.
                int rowPC = 3;
                int rowSC = 1;


                // With opening stock on the debit side, it takes row 0 of columns 1 and 4 and
                // pushes the PURCHASE heading to row 2. Debit entries then start at row 3, while
                // credit entries start at row 1, under SALES in row 0.
                if (llType == "D")
                {
                    dataGridView1[1, 0].Value = "OPENING STOCK";

                    dataGridView1[4, 0].Value = llOpeningStock;

                    dataGridView1.Rows[0].Cells[1].Style.ForeColor = Color.Green;
                    dataGridView1.Rows[0].Cells[4].Style.ForeColor = Color.Green;

                    rowPC = 3;
                    rowSC = 1;
                }
                else
                {
                    // Credit-side opening stock gives the mirror layout. SALES moves to row 2 and
                    // credit entries start at row 3, while debit entries start at row 1, under
                    // PURCHASE in row 0.
                    dataGridView1[9, 0].Value = "OPENING STOCK";

                    dataGridView1[12, 0].Value = llOpeningStock;

                    dataGridView1.Rows[0].Cells[9].Style.ForeColor = Color.Green;
                    dataGridView1.Rows[0].Cells[12].Style.ForeColor = Color.Green;

                    rowPC = 1;
                    rowSC = 3;
                }


                // These hold the last group name written on each side; a change of name starts a
                // new pink group heading row. Both carry over into the profit and loss loop, so a
                // first group there that has the same name as the last trading group gets no new
                // heading.
                string TradPerValue = "";
                string TradSaleValue = "";

                for (int i = 0; i < Count; i++)
                {
                    // Expense entries fill the debit side and income entries are tested separately
                    // below, so an entry of any other type is not shown.
                    if (lst[i].Type__T_Type == "E")
                    {

                        // When ChkAll is unchecked, only entries with a positive amount are shown;
                        // when it is checked, every expense entry is shown. Apart from that
                        // filter, the two branches write the same cells.
                        if (!ChkAll.Checked)
                        {
                            if (lst[i].Amount > 0)
                            {
                                // For example, three entries in group A followed by one entry in
                                // group B produce heading A, three rows, heading B and one row,
                                // which moves rowPC down by six.
                                if (TradPerValue == "" || TradPerValue != lst[i].GrpName__T_GrpName)
                                {
                                    // The heading row is extra to the Count + 4 reserved rows, so
                                    // one row is appended to keep the later rows in range.
                                    dataGridView1.Rows.Add();
                                    dataGridView1[1, rowPC].Value = lst[i].GrpName__T_GrpName;

                                    dataGridView1.Rows[rowPC].Cells[1].Style.BackColor = Color.LightPink;
                                    dataGridView1.Rows[rowPC].Cells[3].Style.BackColor = Color.LightPink;
                                    dataGridView1.Rows[rowPC].Cells[4].Style.BackColor = Color.LightPink;

                                    rowPC = rowPC + 1;

                                }

                                TradPerValue = lst[i].GrpName__T_GrpName;


                                dataGridView1[1, rowPC].Value = lst[i].GrpDisplayName__T_GrpDisplayName;
                                dataGridView1[2, rowPC].Value = lst[i].GrpId__T_GrpId;

                                dataGridView1[5, rowPC].Value = lst[i].Level__T_Level;
                                dataGridView1[6, rowPC].Value = lst[i].Type__T_Type;

                                // A level-0 entry puts its amount in the main column 4 and becomes
                                // the expense percentage base. Deeper levels show their amount as
                                // text in column 3.
                                if (lst[i].Level__T_Level == 0)
                                {
                                    // The value is rounded to two places for display only;
                                    // PurDebitAmt keeps the unrounded amount.
                                    dataGridView1[4, rowPC].Value = Math.Round(lst[i].Amount, 2);
                                    PurDebitAmt = lst[i].Amount;

                                }
                                else
                                {
                                    // The concatenation stores text made of the rounded amount, a
                                    // space and the sign character, not a number.
                                    dataGridView1[3, rowPC].Value = Math.Round(lst[i].Amount, 2) + " " + lst[i].sign.ToString();

                                }


                                rowPC = rowPC + 1;
                            }
                        }
                        else
                        {
                            // The same heading rule as in the filtered branch, applied to every
                            // expense entry.
                            if (TradPerValue == "" || TradPerValue != lst[i].GrpName__T_GrpName)
                            {
                                dataGridView1.Rows.Add();
                                dataGridView1[1, rowPC].Value = lst[i].GrpName__T_GrpName;

                                dataGridView1.Rows[rowPC].Cells[1].Style.BackColor = Color.LightPink;
                                dataGridView1.Rows[rowPC].Cells[3].Style.BackColor = Color.LightPink;
                                dataGridView1.Rows[rowPC].Cells[4].Style.BackColor = Color.LightPink;



                                rowPC = rowPC + 1;

                            }

                            TradPerValue = lst[i].GrpName__T_GrpName;


                            dataGridView1[1, rowPC].Value = lst[i].GrpDisplayName__T_GrpDisplayName;
                            dataGridView1[2, rowPC].Value = lst[i].GrpId__T_GrpId;

                            dataGridView1[5, rowPC].Value = lst[i].Level__T_Level;
                            dataGridView1[6, rowPC].Value = lst[i].Type__T_Type;

                            if (lst[i].Level__T_Level == 0)
                            {
                                dataGridView1[4, rowPC].Value = Math.Round(lst[i].Amount, 2);
                                PurDebitAmt = lst[i].Amount;

                            }
                            else
                            {
                                dataGridView1[3, rowPC].Value = Math.Round(lst[i].Amount, 2) + " " + lst[i].sign.ToString();

                            }


                            rowPC = rowPC + 1;
                        }

                    }

                    if (lst[i].Type__T_Type == "I")
                    {
                        // Income uses the same filter as the debit side: only positive amounts are
                        // shown unless ChkAll is checked.
                        if (!ChkAll.Checked)
                        {
                            if (lst[i].Amount > 0)
                            {
                                if (TradSaleValue == "" || TradSaleValue != lst[i].GrpName__T_GrpName)
                                {
                                    // The credit heading also takes a row beyond the reserved
                                    // count, so one row is appended here as well.
                                    dataGridView1.Rows.Add();
                                    dataGridView1[9, rowSC].Value = lst[i].GrpName__T_GrpName;

                                    dataGridView1.Rows[rowSC].Cells[9].Style.BackColor = Color.LightPink;
                                    dataGridView1.Rows[rowSC].Cells[11].Style.BackColor = Color.LightPink;
                                    dataGridView1.Rows[rowSC].Cells[12].Style.BackColor = Color.LightPink;



                                    rowSC = rowSC + 1;

                                }

                                TradSaleValue = lst[i].GrpName__T_GrpName;


                                dataGridView1[9, rowSC].Value = lst[i].GrpDisplayName__T_GrpDisplayName;
                                dataGridView1[10, rowSC].Value = lst[i].GrpId__T_GrpId;
                                dataGridView1[13, rowSC].Value = lst[i].Level__T_Level;
                                dataGridView1[14, rowSC].Value = lst[i].Type__T_Type;

                                // A level-0 income entry gets the main column 12 and a fixed "100
                                // %" in column 15. It also becomes SaleCreditAmt, the base for the
                                // expense percentages in the profit and loss section.
                                if (lst[i].Level__T_Level == 0)
                                {
                                    dataGridView1[12, rowSC].Value = Math.Round(lst[i].Amount, 2);
                                    SaleCreditAmt = lst[i].Amount;
                                    dataGridView1[15, rowSC].Value = "100 %";
                                }
                                else
                                {
                                    // Deeper levels show their amount and sign as text in column
                                    // 11, with two spaces between them here against one on the
                                    // debit side.
                                    dataGridView1[11, rowSC].Value = Math.Round(lst[i].Amount, 2) + "  " + lst[i].sign.ToString();

                                }


                                rowSC = rowSC + 1;
                            }
                        }
                        else
                        {
                            if (TradSaleValue == "" || TradSaleValue != lst[i].GrpName__T_GrpName)
                            {
                                dataGridView1.Rows.Add();
                                dataGridView1[9, rowSC].Value = lst[i].GrpName__T_GrpName;

                                dataGridView1.Rows[rowSC].Cells[9].Style.BackColor = Color.LightPink;
                                dataGridView1.Rows[rowSC].Cells[11].Style.BackColor = Color.LightPink;
                                dataGridView1.Rows[rowSC].Cells[12].Style.BackColor = Color.LightPink;



                                rowSC = rowSC + 1;

                            }

                            TradSaleValue = lst[i].GrpName__T_GrpName;


                            dataGridView1[9, rowSC].Value = lst[i].GrpDisplayName__T_GrpDisplayName;
                            dataGridView1[10, rowSC].Value = lst[i].GrpId__T_GrpId;
                            dataGridView1[13, rowSC].Value = lst[i].Level__T_Level;
                            dataGridView1[14, rowSC].Value = lst[i].Type__T_Type;

                            if (lst[i].Level__T_Level == 0)
                            {
                                dataGridView1[12, rowSC].Value = Math.Round(lst[i].Amount, 2);
                                SaleCreditAmt = lst[i].Amount;
                                dataGridView1[15, rowSC].Value = "100 %";
                            }
                            else
                            {
                                dataGridView1[11, rowSC].Value = Math.Round(lst[i].Amount, 2) + "  " + lst[i].sign.ToString();

                            }

                            rowSC = rowSC + 1;
                        }
                    }

                }
                // The side totals from the data layer go in the sub-amount columns 3 and 11, each
                // on the next free row of its own side, so the two Total rows can fall on
                // different grid rows.
                dataGridView1[1, rowPC].Value = "Total";
                dataGridView1[3, rowPC].Value = Math.Round(PurTotal, 2);

                dataGridView1[3, rowPC].Style.BackColor = Color.LightGreen;
                dataGridView1[1, rowPC].Style.BackColor = Color.LightGreen;

                rowPC = rowPC + 1;

                dataGridView1[9, rowSC].Value = "Total";
                dataGridView1[11, rowSC].Value = Math.Round(SaleTotal, 2);

                dataGridView1[11, rowSC].Style.BackColor = Color.LightGreen;
                dataGridView1[9, rowSC].Style.BackColor = Color.LightGreen;

                rowSC = rowSC + 1;


                //when Closing is in debit

                if (BalType == "D")
                {
                    dataGridView1[9, rowSC + 1].Value = "CLOSING STOCK";
                    dataGridView1[12, rowSC + 1].Value = Math.Round(llClosingStock, 2);

                    dataGridView1.Rows[rowSC + 1].Cells[9].Style.ForeColor = Color.Green;
                    dataGridView1.Rows[rowSC + 1].Cells[12].Style.ForeColor = Color.Green;
                    // The trading part does not read the side pointers again after this; the
                    // profit and loss section resets both.
                    rowSC = rowSC + 1;
                }
                else
                {
                    dataGridView1[1, rowPC + 1].Value = "CLOSING STOCK";
                    dataGridView1[4, rowPC + 1].Value = Math.Round(llClosingStock, 2);
                    dataGridView1.Rows[rowPC + 1].Cells[1].Style.ForeColor = Color.Green;
                    dataGridView1.Rows[rowPC + 1].Cells[4].Style.ForeColor = Color.Green;
                    rowPC = rowPC + 1;
                }

                //when Opening is in Debit

                if (llType == "D")
                {
                    // The totals are rounded here, before the stock amounts are added, so the
                    // gross result is built on the rounded side totals.
                    PurTotal = Math.Round(PurTotal, 2);
                    SaleTotal = Math.Round(SaleTotal, 2);

                    dataGridView1[1, 2].Value = "PURCHASE";
                    dataGridView1[4, 2].Value = Math.Round(PurTotal, 2);
                    dataGridView1[7, 2].Value = "100 %";


                    dataGridView1[9, 0].Value = "SALES";
                    dataGridView1[12, 0].Value = Math.Round(SaleTotal, 2);
                    dataGridView1[15, 0].Value = "100 %";

                    dataGridView1.Rows[2].Cells[1].Style.ForeColor = Color.Red;
                    dataGridView1.Rows[2].Cells[4].Style.ForeColor = Color.Red;
                    dataGridView1.Rows[2].Cells[7].Style.ForeColor = Color.Red;

                    dataGridView1.Rows[2].Cells[1].Style.BackColor = Color.LightSkyBlue;
                    dataGridView1.Rows[2].Cells[3].Style.BackColor = Color.LightSkyBlue;
                    dataGridView1.Rows[2].Cells[4].Style.BackColor = Color.LightSkyBlue;
                    dataGridView1.Rows[2].Cells[7].Style.BackColor = Color.LightSkyBlue;


                    dataGridView1.Rows[0].Cells[9].Style.ForeColor = Color.Red;
                    dataGridView1.Rows[0].Cells[12].Style.ForeColor = Color.Red;
                    dataGridView1.Rows[0].Cells[15].Style.ForeColor = Color.Red;

                    dataGridView1.Rows[0].Cells[9].Style.BackColor = Color.LightSkyBlue;
                    dataGridView1.Rows[0].Cells[11].Style.BackColor = Color.LightSkyBlue;
                    dataGridView1.Rows[0].Cells[12].Style.BackColor = Color.LightSkyBlue;
                    dataGridView1.Rows[0].Cells[15].Style.BackColor = Color.LightSkyBlue;
                }
                else
                {
                    PurTotal = Math.Round(PurTotal, 2);
                    SaleTotal = Math.Round(SaleTotal, 2);

                    dataGridView1[1, 0].Value = "PURCHASE";
                    dataGridView1[4, 0].Value = Math.Round(PurTotal, 2);
                    dataGridView1[7, 0].Value = "100 %";

                    dataGridView1[9, 2].Value = "SALES";
                    dataGridView1[12, 2].Value = Math.Round(SaleTotal, 2);
                    dataGridView1[15, 2].Value = "100 %";

                    dataGridView1.Rows[0].Cells[1].Style.ForeColor = Color.Red;
                    dataGridView1.Rows[0].Cells[4].Style.ForeColor = Color.Red;
                    dataGridView1.Rows[0].Cells[7].Style.ForeColor = Color.Red;

                    dataGridView1.Rows[0].Cells[1].Style.BackColor = Color.LightSkyBlue;
                    dataGridView1.Rows[0].Cells[3].Style.BackColor = Color.LightSkyBlue;
                    dataGridView1.Rows[0].Cells[4].Style.BackColor = Color.LightSkyBlue;
                    dataGridView1.Rows[0].Cells[7].Style.BackColor = Color.LightSkyBlue;

                    dataGridView1.Rows[2].Cells[9].Style.ForeColor = Color.Red;
                    dataGridView1.Rows[2].Cells[12].Style.ForeColor = Color.Red;
                    dataGridView1.Rows[2].Cells[15].Style.ForeColor = Color.Red;

                    dataGridView1.Rows[2].Cells[9].Style.BackColor = Color.LightSkyBlue;
                    dataGridView1.Rows[2].Cells[11].Style.BackColor = Color.LightSkyBlue;
                    dataGridView1.Rows[2].Cells[12].Style.BackColor = Color.LightSkyBlue;
                    dataGridView1.Rows[2].Cells[15].Style.BackColor = Color.LightSkyBlue;

                }


                //Adding Closing Stock to Sale or purchase Total

                if (BalType == "D")
                {
                    SaleTotal += llClosingStock;
                }
                else
                {
                    PurTotal += llClosingStock;
                }




                //Adding Opening Stock to Sale or purchase Total

                if (llType == "D")
                {
                    PurTotal = PurTotal + llOpeningStock;
                }
                else
                {
                    SaleTotal = SaleTotal + llOpeningStock;
                }


                // The gross row and the TOTAL AMOUNT row are placed from the grid's row count,
                // three rows and one row above its end, not from rowPC or rowSC.
                int rowCount = dataGridView1.Rows.Count;

                double percentage;
                double PurTotalPercentage;
                double saleTotal;

                // The comparison is strict, so equal totals take the profit branch and show a
                // GROSS PROFIT of 0.
                if (PurTotal > SaleTotal)
                {
                    // A loss balances the debit side, so its label and amount go on the credit
                    // side. For example, with PurTotal 120,000 and SaleTotal 115,000 the credit
                    // side shows GROSS LOSS 5,000, and Loss becomes 120,000 for both totals.
                    dataGridView1[9, rowCount - 3].Value = "GROSS LOSS";
                    Profit = PurTotal - SaleTotal;
                    Profit = Math.Round(Profit, 2);
                    // CostPrice keeps this rounded gap for the profit and loss section.
                    CostPrice = Profit;

                    OPLabel = "LOSS";
                    dataGridView1[12, rowCount - 3].Value = Math.Round(Profit, 2);
                    Loss = PurTotal;

                    // The base is read back from the PURCHASE heading amount in column 4: row 2
                    // when opening stock is on the debit side, row 0 otherwise. If that value is
                    // 0, double division gives Infinity or NaN instead of throwing.
                    saleTotal = double.Parse(dataGridView1[4, llType == "D" ? 2 : 0].Value.ToString());



                    percentage = (Profit * 100) / saleTotal;

                    percentage = Math.Round(percentage, 2);

                    dataGridView1[15, rowCount - 3].Value = percentage.ToString() + "  %";

                    dataGridView1.Rows[rowCount - 3].Cells[9].Style.ForeColor = Color.DarkGreen;
                    dataGridView1.Rows[rowCount - 3].Cells[15].Style.ForeColor = Color.DarkGreen;
                    dataGridView1.Rows[rowCount - 3].Cells[12].Style.ForeColor = Color.DarkGreen;

                    dataGridView1.Rows[rowCount - 3].Cells[9].Style.BackColor = Color.LightSkyBlue;
                    dataGridView1.Rows[rowCount - 3].Cells[11].Style.BackColor = Color.LightSkyBlue;
                    dataGridView1.Rows[rowCount - 3].Cells[12].Style.BackColor = Color.LightSkyBlue;
                    dataGridView1.Rows[rowCount - 3].Cells[15].Style.BackColor = Color.LightSkyBlue;

                }
                else
                {
                    // A profit balances the credit side, so it is written on the debit side. With
                    // the example figures above, the debit side shows GROSS PROFIT 25,000 and both
                    // totals read 115,000.
                    dataGridView1[1, rowCount - 3].Value = "GROSS PROFIT";
                    Profit = SaleTotal - PurTotal;
                    Profit = Math.Round(Profit, 2);
                    CostPrice = Profit;
                    OPLabel = "PROFIT";

                    dataGridView1[4, rowCount - 3].Value = Math.Round(Profit, 2);
                    Loss = SaleTotal;

                    // The base is read from the SALES heading amount in column 12: row 0 when
                    // opening stock is on the debit side, row 2 otherwise. With sales of 100,000,
                    // a gross profit of 25,000 shows as 25 %.
                    PurTotalPercentage = double.Parse(dataGridView1[12, llType == "D" ? 0 : 2].Value.ToString());

                    percentage = (Profit * 100) / PurTotalPercentage;
                    percentage = Math.Round(percentage, 2);

                    dataGridView1[7, rowCount - 3].Value = percentage.ToString() + "  %";

                    dataGridView1.Rows[rowCount - 3].Cells[1].Style.ForeColor = Color.DarkGreen;
                    dataGridView1.Rows[rowCount - 3].Cells[4].Style.ForeColor = Color.DarkGreen;
                    dataGridView1.Rows[rowCount - 3].Cells[7].Style.ForeColor = Color.DarkGreen;

                    dataGridView1.Rows[rowCount - 3].Cells[1].Style.BackColor = Color.LightSkyBlue;
                    dataGridView1.Rows[rowCount - 3].Cells[3].Style.BackColor = Color.LightSkyBlue;
                    dataGridView1.Rows[rowCount - 3].Cells[4].Style.BackColor = Color.LightSkyBlue;
                    dataGridView1.Rows[rowCount - 3].Cells[7].Style.BackColor = Color.LightSkyBlue;

                }


                // Without the profit and loss section, the TOTAL AMOUNT row takes the last
                // existing row. Both amounts are the same Loss value, stored as text.
                if (!chkShowPL.Checked)
                {
                    dataGridView1[1, rowCount - 1].Value = "---TOTAL AMOUNT---";
                    dataGridView1[9, rowCount - 1].Value = "---TOTAL AMOUNT---";
                    dataGridView1[4, rowCount - 1].Value = Loss.ToString();
                    dataGridView1[12, rowCount - 1].Value = Loss.ToString();

                    dataGridView1.Rows[rowCount - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                    dataGridView1.Rows[rowCount - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

                }
                else
                {
                    // With the profit and loss section, one row is appended first and the total
                    // still goes to rowCount - 1, the old last row. This leaves the new row free
                    // for the yellow divider, and rowCount is then refreshed.
                    dataGridView1.Rows.Add();
                    dataGridView1[1, rowCount - 1].Value = "---TOTAL AMOUNT---";
                    dataGridView1[9, rowCount - 1].Value = "---TOTAL AMOUNT---";
                    dataGridView1[4, rowCount - 1].Value = Loss.ToString();
                    dataGridView1[12, rowCount - 1].Value = Loss.ToString();

                    dataGridView1.Rows[rowCount - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                    dataGridView1.Rows[rowCount - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
                    rowCount = dataGridView1.Rows.Count;

                }

                // These are the running sums of the profit and loss entries: TrdPurTotalPer for
                // the debit side and TotalTradPurchase for the credit side.
                double TotalTradPurchase = 0;
                double TrdPurTotalPer = 0;

                if (chkShowPL.Checked == true)
                {
                    // The trading figures are cleared because the section starts from the gross
                    // result alone, which is seeded below into PurTotal or SaleTotal.
                    Loss = 0;
                    SaleTotal = 0;
                    PurTotal = 0;
                    Profit = 0;

                    //Add Rows 2 for Page breking
                    dataGridView1.Rows.Add();
                    dataGridView1.Rows.Add();

                    int rc;
                    rc = dataGridView1.Rows.Count;
                    // With rc rows, rc - 3 is the row appended at the TOTAL AMOUNT step, which is
                    // painted yellow as the divider. Row rc - 2 is the first row of the section,
                    // so both side pointers start there.
                    dataGridView1.Rows[rc - 3].DefaultCellStyle.BackColor = Color.Yellow;


                    rowPC = rc - 2;
                    rowSC = rc - 2;

                    // The gross result moves to the side opposite its place in the trading part. A
                    // profit becomes the first credit row with level 0 in column 13, and a loss
                    // becomes the first debit row with level 0 in column 5.
                    if (OPLabel == "PROFIT")
                    {
                        CostPrice = Math.Round(CostPrice, 2);

                        rc = dataGridView1.Rows.Count;

                        dataGridView1[9, rc - 2].Value = "GROSS PROFIT";
                        dataGridView1[12, rc - 2].Value = Math.Round(CostPrice, 2);
                        dataGridView1[13, rc - 2].Value = 0;

                        // SaleTotal is seeded with the gross profit before the data-layer call
                        // below.
                        SaleTotal = CostPrice;



                        // For example, a gross profit of 25,000 against a level-0 sale of 100,000
                        // shows 25 %. If no level-0 income was listed, SaleCreditAmt is 0 and the
                        // double division yields Infinity or NaN.
                        percentage = (SaleTotal * 100) / SaleCreditAmt;
                        percentage = Math.Round(percentage, 2);
                        dataGridView1[15, rc - 2].Value = percentage + " %";

                        dataGridView1.Rows[rc - 2].Cells[9].Style.ForeColor = Color.DarkGreen;
                        dataGridView1.Rows[rc - 2].Cells[12].Style.ForeColor = Color.DarkGreen;
                        dataGridView1.Rows[rc - 2].Cells[15].Style.ForeColor = Color.DarkGreen;

                        dataGridView1.Rows[rc - 2].Cells[9].Style.BackColor = Color.LightSkyBlue;
                        dataGridView1.Rows[rc - 2].Cells[12].Style.BackColor = Color.LightSkyBlue;
                        dataGridView1.Rows[rc - 2].Cells[11].Style.BackColor = Color.LightSkyBlue;
                        dataGridView1.Rows[rc - 2].Cells[15].Style.BackColor = Color.LightSkyBlue;



                        // Only the side that received the gross row moves down, so the other
                        // side's first entry shares this row.
                        rowSC++;
                    }
                    else
                    {
                        CostPrice = Math.Round(CostPrice, 2);
                        rc = dataGridView1.Rows.Count;

                        dataGridView1[1, rc - 2].Value = "GROSS LOSS";

                        dataGridView1[4, rc - 2].Value = Math.Round(CostPrice, 2);
                        dataGridView1[5, rc - 2].Value = 0;

                        // PurTotal is seeded with the gross loss, and the percentage base is the
                        // last level-0 expense amount.
                        PurTotal = CostPrice;

                        percentage = (PurTotal * 100) / PurDebitAmt;
                        percentage = Math.Round(percentage, 2);

                        dataGridView1[7, rc - 2].Value = percentage + " %";

                        dataGridView1.Rows[rc - 2].Cells[1].Style.ForeColor = Color.DarkGreen;
                        dataGridView1.Rows[rc - 2].Cells[4].Style.ForeColor = Color.DarkGreen;
                        dataGridView1.Rows[rc - 2].Cells[7].Style.ForeColor = Color.DarkGreen;

                        dataGridView1.Rows[rc - 2].Cells[1].Style.BackColor = Color.LightSkyBlue;
                        dataGridView1.Rows[rc - 2].Cells[4].Style.BackColor = Color.LightSkyBlue;
                        dataGridView1.Rows[rc - 2].Cells[3].Style.BackColor = Color.LightSkyBlue;
                        dataGridView1.Rows[rc - 2].Cells[7].Style.BackColor = Color.LightSkyBlue;


                        rowPC++;

                    }


                    List<ABM6_Account.Defination.SettingFA> lst1 = new List<ABM6_Account.Defination.SettingFA>();

                    // PurTotal and SaleTotal go in by reference carrying the gross figure on its
                    // side. The values they hold after the call decide between NET PROFIT and NET
                    // LOSS further down.
                    lst1 = ObjLedgerDL.ReadAmtForProfitLossNew(Sdate, Edate, ref PurTotal, ref SaleTotal, Program.CurrentYear);
                    int CountAMain = lst1.Count;

                    for (int i = 0; i < CountAMain; i++)
                    {
                        if (lst1[i].Type__T_Type == "E")
                        {
                            // Level-0 entries are not listed in this section; only deeper levels
                            // with a positive amount are shown.
                            if (lst1[i].Level__T_Level == 0)
                            {

                            }
                            else
                            {
                                if (lst1[i].Amount > 0)
                                {
                                    // This uses the same heading rule as the trading loop and the
                                    // same TradPerValue, so the heading check continues from the
                                    // last trading group.
                                    if (TradPerValue == "" || TradPerValue != lst1[i].GrpName__T_GrpName)
                                    {
                                        dataGridView1.Rows.Add();
                                        dataGridView1[1, rowPC].Value = lst1[i].GrpName__T_GrpName;

                                        dataGridView1.Rows[rowPC].Cells[1].Style.BackColor = Color.LightPink;
                                        dataGridView1.Rows[rowPC].Cells[3].Style.BackColor = Color.LightPink;
                                        dataGridView1.Rows[rowPC].Cells[4].Style.BackColor = Color.LightPink;



                                        rowPC++;
                                    }

                                    TradPerValue = lst1[i].GrpName__T_GrpName;   // Purchase  & Sale
                                    // Unlike the trading loop, each detail row here appends a grid
                                    // row, so the grid grows with the section instead of using
                                    // reserved rows.
                                    dataGridView1.Rows.Add();
                                    dataGridView1[1, rowPC].Value = lst1[i].GrpDisplayName__T_GrpDisplayName;
                                    dataGridView1[2, rowPC].Value = lst1[i].GrpId__T_GrpId;
                                    // Here the amount with its sign goes in the main column 4 as
                                    // text, not in the sub-amount column.
                                    dataGridView1[4, rowPC].Value = Math.Round(lst1[i].Amount, 2) + " " + lst1[i].sign.ToString();
                                    dataGridView1[5, rowPC].Value = lst1[i].Level__T_Level;
                                    dataGridView1[6, rowPC].Value = lst1[i].Type__T_Type;

                                    // Credit-signed expenses reduce the debit sum and any other
                                    // sign adds to it. For example, items of 5,000 D and 1,000 C
                                    // leave TrdPurTotalPer at 4,000.
                                    if (lst1[i].sign == 'C')
                                    {
                                        TrdPurTotalPer = TrdPurTotalPer - lst1[i].Amount;
                                    }
                                    else
                                    {
                                        TrdPurTotalPer = TrdPurTotalPer + lst1[i].Amount;
                                    }

                                    // Each expense is shown as a share of SaleCreditAmt; a 5,000
                                    // item against 100,000 shows 5 %.
                                    percentage = (lst1[i].Amount * 100) / SaleCreditAmt;
                                    percentage = Math.Round(percentage, 2);

                                    dataGridView1[7, rowPC].Value = percentage + " %";

                                    rowPC = rowPC + 1;
                                }
                            }
                        }


                        if (lst1[i].Type__T_Type == "I")
                        {
                            if (lst1[i].Level__T_Level == 0)
                            {

                            }
                            else
                            {
                                if (lst1[i].Amount > 0)
                                {
                                    if (TradSaleValue == "" || TradSaleValue != lst1[i].GrpName__T_GrpName)
                                    {
                                        dataGridView1.Rows.Add();
                                        dataGridView1[9, rowSC].Value = lst1[i].GrpName__T_GrpName;

                                        dataGridView1.Rows[rowSC].Cells[9].Style.BackColor = Color.LightPink;
                                        dataGridView1.Rows[rowSC].Cells[11].Style.BackColor = Color.LightPink;
                                        dataGridView1.Rows[rowSC].Cells[12].Style.BackColor = Color.LightPink;


                                        rowSC++;
                                    }

                                    TradSaleValue = lst1[i].GrpName__T_GrpName;   // Purchase  & Sale
                                    dataGridView1.Rows.Add();
                                    dataGridView1[9, rowSC].Value = lst1[i].GrpDisplayName__T_GrpDisplayName;
                                    dataGridView1[10, rowSC].Value = lst1[i].GrpId__T_GrpId;
                                    dataGridView1[13, rowSC].Value = lst1[i].Level__T_Level;
                                    dataGridView1[14, rowSC].Value = lst1[i].Type__T_Type;

                                    dataGridView1[12, rowSC].Value = Math.Round(lst1[i].Amount, 2) + "  " + lst1[i].sign.ToString();

                                    // On the income side the rule is reversed: debit-signed items
                                    // reduce TotalTradPurchase and all others add to it.
                                    if (lst1[i].sign == 'D')
                                    {
                                        TotalTradPurchase = TotalTradPurchase - lst1[i].Amount;
                                    }
                                    else
                                    {
                                        TotalTradPurchase = TotalTradPurchase + lst1[i].Amount;
                                    }


                                    // Income items are shown as a share of PurDebitAmt, the last
                                    // level-0 expense amount, and the amount is rounded before the
                                    // division.
                                    percentage = (Math.Round(lst1[i].Amount, 2) * 100) / PurDebitAmt;
                                    percentage = Math.Round(percentage, 2);
                                    dataGridView1[15, rowSC].Value = percentage + " %";

                                    rowSC = rowSC + 1;
                                }
                            }
                        }
                    }



                    // The credit sum of the section goes on the next free credit row in column 12,
                    // with no label; the debit sum is written the same way below.
                    dataGridView1[12, rowSC].Value = Math.Round(TotalTradPurchase, 2);

                    dataGridView1.Rows[rowSC].Cells[9].Style.ForeColor = Color.DarkGreen;
                    dataGridView1.Rows[rowSC].Cells[12].Style.ForeColor = Color.DarkGreen;

                    dataGridView1.Rows[rowSC].Cells[15].Style.ForeColor = Color.DarkGreen;

                    dataGridView1.Rows[rowSC].Cells[9].Style.BackColor = Color.LightSkyBlue;
                    dataGridView1.Rows[rowSC].Cells[12].Style.BackColor = Color.LightSkyBlue;
                    dataGridView1.Rows[rowSC].Cells[11].Style.BackColor = Color.LightSkyBlue;
                    dataGridView1.Rows[rowSC].Cells[15].Style.BackColor = Color.LightSkyBlue;
                    rowSC = rowSC + 1;

                    // The debit-side sum of the section is written unlabelled in column 4 on the
                    // next free debit row.
                    dataGridView1[4, rowPC].Value = Math.Round(TrdPurTotalPer, 2);

                    dataGridView1.Rows[rowPC].Cells[1].Style.ForeColor = Color.DarkGreen;
                    dataGridView1.Rows[rowPC].Cells[4].Style.ForeColor = Color.DarkGreen;
                    dataGridView1.Rows[rowPC].Cells[7].Style.ForeColor = Color.DarkGreen;

                    dataGridView1.Rows[rowPC].Cells[1].Style.BackColor = Color.LightSkyBlue;
                    dataGridView1.Rows[rowPC].Cells[4].Style.BackColor = Color.LightSkyBlue;
                    dataGridView1.Rows[rowPC].Cells[7].Style.BackColor = Color.LightSkyBlue;
                    dataGridView1.Rows[rowPC].Cells[3].Style.BackColor = Color.LightSkyBlue;
                    rowPC = rowPC + 1;

                    // Inserting four rows before the last one creates rows Count - 1 to Count + 2
                    // and moves the old last row to Count + 3. The net result goes in Count + 1,
                    // with blank rows before and after it.
                    Count = dataGridView1.Rows.Count;
                    dataGridView1.Rows.Insert(Count - 1, 4);

                    // This uses the same strict comparison as the gross step, so equal values give
                    // a NET PROFIT of 0.
                    if (PurTotal > SaleTotal)
                    {
                        // A net loss goes on the credit side, shown as a percentage of
                        // PurDebitAmt, and PurTotal becomes the grand total.
                        dataGridView1[9, Count + 1].Value = "NET LOSS";
                        Profit = PurTotal - SaleTotal;
                        Profit = Math.Round(Profit, 2);
                        dataGridView1[12, Count + 1].Value = Math.Round(Profit, 2);
                        dataGridView1[13, Count + 1].Value = 0;


                        percentage = (Profit * 100) / PurDebitAmt;
                        percentage = Math.Round(percentage, 2);

                        dataGridView1[15, Count + 1].Value = percentage + " %";

                        Loss = PurTotal;

                        dataGridView1.Rows[Count + 1].Cells[9].Style.ForeColor = Color.DarkGreen;
                        dataGridView1.Rows[Count + 1].Cells[12].Style.ForeColor = Color.DarkGreen;
                        dataGridView1.Rows[Count + 1].Cells[15].Style.ForeColor = Color.DarkGreen;

                        dataGridView1.Rows[Count + 1].Cells[9].Style.BackColor = Color.LightSkyBlue;
                        dataGridView1.Rows[Count + 1].Cells[12].Style.BackColor = Color.LightSkyBlue;
                        dataGridView1.Rows[Count + 1].Cells[11].Style.BackColor = Color.LightSkyBlue;
                        dataGridView1.Rows[Count + 1].Cells[15].Style.BackColor = Color.LightSkyBlue;
                    }
                    else

                    {
                        // A net profit goes on the debit side, shown as a percentage of
                        // SaleCreditAmt, and SaleTotal becomes the grand total.
                        dataGridView1[1, Count + 1].Value = "NET PROFIT";
                        Profit = SaleTotal - PurTotal;
                        Profit = Math.Round(Profit, 2);
                        dataGridView1[4, Count + 1].Value = Math.Round(Profit, 2);
                        dataGridView1[5, Count + 1].Value = 0;
                        Loss = SaleTotal;

                        percentage = (Profit * 100) / SaleCreditAmt;
                        percentage = Math.Round(percentage, 2);

                        dataGridView1[7, Count + 1].Value = percentage + " %";

                        dataGridView1.Rows[Count + 1].Cells[1].Style.ForeColor = Color.DarkGreen;
                        dataGridView1.Rows[Count + 1].Cells[4].Style.ForeColor = Color.DarkGreen;
                        dataGridView1.Rows[Count + 1].Cells[7].Style.ForeColor = Color.DarkGreen;

                        dataGridView1.Rows[Count + 1].Cells[1].Style.BackColor = Color.LightSkyBlue;
                        dataGridView1.Rows[Count + 1].Cells[3].Style.BackColor = Color.LightSkyBlue;
                        dataGridView1.Rows[Count + 1].Cells[4].Style.BackColor = Color.LightSkyBlue;
                        dataGridView1.Rows[Count + 1].Cells[7].Style.BackColor = Color.LightSkyBlue;

                    }


                    Loss = Math.Round(Loss, 2);

                    // Both TOTAL AMOUNT cells take the rounded Loss value. Row Count + 3 is the
                    // row moved down by the insert, which is also the last grid row styled below.
                    dataGridView1[1, Count + 3].Value = "---TOTAL AMOUNT---";
                    dataGridView1[9, Count + 3].Value = "---TOTAL AMOUNT---";

                    dataGridView1[4, Count + 3].Value = Math.Round(Loss, 2);
                    dataGridView1[12, Count + 3].Value = Math.Round(Loss, 2);

                    dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                    dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }//public void FillGV()


        public void Set_Grid()
        {
            try
            {
                // Columns 7 and 15 hold the percentages. Hiding them also drops them from the
                // Excel export, which writes only visible columns. This method changes only
                // visibility, so switching does not refill the grid.
                if (rdWithOutPer.Checked == true)
                {
                    dataGridView1.Columns[7].Visible = false;
                    dataGridView1.Columns[15].Visible = false;

                }
                else
                {
                    dataGridView1.Columns[7].Visible = true;
                    dataGridView1.Columns[15].Visible = true;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void rdWithOutPer_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Each switch raises both radio handlers, one for the button being cleared and one
                // for the button being set. Set_Grid reads the current state, so both calls give
                // the same result.
                Set_Grid();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void rdWithPer_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                Set_Grid();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Only the amount cell of a CLOSING STOCK row gets the key filter for its editor. The
        /// reused editor loses the filter first, so it is added once and only for that cell.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                // CurrentCell is the cell whose editor is being shown, and its row decides whether
                // the filter applies.
                DataGridViewCell cc = dataGridView1.CurrentCell;
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForRCPT);

                int col = cc.ColumnIndex;
                int row = cc.RowIndex;
                if (col == 12)
                {
                    // The null check keeps ToString from throwing on an empty label cell.
                    if (dataGridView1[9, row].Value != null)
                    {
                        if (dataGridView1[9, row].Value.ToString() == "CLOSING STOCK")
                            e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForRCPT);
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtSerch_Leave(object sender, EventArgs e)
        {

        }

        #region windows events

        private void btnClosingStock_Click(object sender, EventArgs e)
        {
            try
            {
                // This opens the closing stock form as a sibling MDI child with DirectFlag "T" and
                // returns at once, without waiting for the user.
                ABM_6.Forms.Voucher.frmclosingStock frmclosingStock1 = new ABM_6.Forms.Voucher.frmclosingStock();
                frmclosingStock1.DirectFlag = "T";
                this.WindowState = FormWindowState.Maximized;
                frmclosingStock1.MdiParent = this.MdiParent;
                frmclosingStock1.Show();

                // The flag is set after Show, and Activated consumes it when this form regains
                // focus after the user leaves the stock form.
                ClosingStockUpdate = "T";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmTredingAccountMerge_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // The grid is refilled only once per visit to the stock form, and then the flag is
                // cleared.
                if (ClosingStockUpdate == "T")
                {
                    FillGV();
                    ClosingStockUpdate = "F";
                }

                // The designer hides chkShowPL, so it becomes visible when the form is activated.
                chkShowPL.Visible = true;

                // The context menu object is shared through Program.oGlobal. Each activation
                // clears it and adds this form's own items before attaching it to the grid;
                // without the Clear, the items would repeat on every activation.
                Program.oGlobal.CMenuStrip.Items.Clear();

                Program.oGlobal.CMenuStrip.Items.Add("Copy", ABM_6.Properties.Resources.Copy, CopyDataGridData_Click);

                Program.oGlobal.CMenuStrip.Items.Add("&Show Ledger", null, btnShowLedger_Click);

                Program.oGlobal.CMenuStrip.Items.Add("&Update Closing Stock", null, btnClosingStock_Click);

                Program.oGlobal.CMenuStrip.Items.Add("&Excel Report", null, btnExcel_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print, btnPrint_Click);

                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;

                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion windows events

        private void chkShowPL_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Toggling is ignored until Load sets FilterFlag. After that, each toggle rebuilds
                // the whole grid with or without the profit and loss section.
                if (FilterFlag == "T")
                {
                    FillGV();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region New Print

        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // Report rows for this machine id are cleared first, so each print holds only the
                // current grid.
                ObjLedgerDL.Delete_rpt_finalaccounts(Program.oGlobal.MacId);

                List<RptFinalAccounts> lst = new List<RptFinalAccounts>();

                int row1 = dataGridView1.Rows.Count;



                // Copies every grid row except the last two, one report row each, with Id and SrNo
                // both numbered from 1 in grid order.
                for (int zrow = 0; zrow < (row1 - 2); zrow++)
                {
                    RptFinalAccounts Obj = new RptFinalAccounts(Program.MyCmp2,Program.oGlobal);

                    Obj.Id__T_Id = zrow + 1;
                    Obj.MacId__T_MacId = Program.oGlobal.MacId;
                    Obj.SrNo__T_SrNo = zrow + 1;
                    Obj.Visible__T_Visible = 'Y';

                    // A null or empty cell leaves its property unassigned.
                    if (dataGridView1[1, zrow].Value != null && dataGridView1[1, zrow].Value.ToString() != "")
                    {
                        Obj.PrtDebitName__T_PrtDebitName = dataGridView1[1, zrow].Value.ToString();
                    }

                    if (dataGridView1[2, zrow].Value != null && dataGridView1[2, zrow].Value.ToString() != "")
                    {
                        Obj.PrtDebiitId__T_PrtDebiitId = Convert.ToInt64(dataGridView1[2, zrow].Value.ToString());
                    }
                    else
                    {

                    }

                    // The main amount column is used first, and the sub-amount column only when
                    // the main one is empty. Amounts pass on as text, so sub-amounts reach the
                    // report with their sign characters.
                    if (dataGridView1[4, zrow].Value != null && dataGridView1[4, zrow].Value.ToString() != "")
                    {
                        Obj.PrtDebitAmt__T_PrtDebitAmt = dataGridView1[4, zrow].Value.ToString();
                    }
                    else
                    {
                        if (dataGridView1[3, zrow].Value != null && dataGridView1[3, zrow].Value.ToString() != "")
                        {
                            Obj.PrtDebitAmt__T_PrtDebitAmt = dataGridView1[3, zrow].Value.ToString();
                        }
                    }

                    if (dataGridView1[5, zrow].Value != null && dataGridView1[5, zrow].Value.ToString() != "")
                    {
                        // int.Parse and Convert.ToInt64 throw on non-numeric text. The catch below
                        // then stops the whole print before anything is saved.
                        Obj.PrtDLevel__T_PrtDLevel = int.Parse(dataGridView1[5, zrow].Value.ToString());
                    }

                    if (dataGridView1[6, zrow].Value != null && dataGridView1[6, zrow].Value.ToString() != "")
                    {
                        Obj.PrtDType__T_PrtDType = Convert.ToChar(dataGridView1[6, zrow].Value.ToString());
                    }

                    if (dataGridView1[9, zrow].Value != null && dataGridView1[9, zrow].Value.ToString() != "")
                    {
                        Obj.PrtCreditName__T_PrtCreditName = dataGridView1[9, zrow].Value.ToString();
                    }

                    if (dataGridView1[10, zrow].Value != null && dataGridView1[10, zrow].Value.ToString() != "")
                    {
                        Obj.PrtCreditId__T_PrtCreditId = Convert.ToInt64(dataGridView1[10, zrow].Value.ToString());
                    }

                    if (dataGridView1[12, zrow].Value != null && dataGridView1[12, zrow].Value.ToString() != "")
                    {

                        Obj.PrtCreditAmt__T_PrtCreditAmt = dataGridView1[12, zrow].Value.ToString();
                    }
                    else
                    {
                        if (dataGridView1[11, zrow].Value != null && dataGridView1[11, zrow].Value.ToString() != "")
                        {
                            Obj.PrtCreditAmt__T_PrtCreditAmt = dataGridView1[11, zrow].Value.ToString();
                        }
                    }

                    if (dataGridView1[13, zrow].Value != null && dataGridView1[13, zrow].Value.ToString() != "")
                    {
                        Obj.PrtCLevel__T_PrtCLevel = int.Parse(dataGridView1[13, zrow].Value.ToString());
                    }
                    if (dataGridView1[14, zrow].Value != null && dataGridView1[14, zrow].Value.ToString() != "")
                    {
                        Obj.PrtCType__T_PrtCType = Convert.ToChar(dataGridView1[14, zrow].Value.ToString());
                    }

                    // Both balances come from column 4 of the last grid row, where FillGV writes
                    // the TOTAL AMOUNT, and the same value is repeated on every report row.
                    Obj.DebitBal__T_DebitBal = Convert.ToDouble(dataGridView1[4, row1 - 1].Value.ToString());
                    Obj.CreditBal__T_CreditBal = Convert.ToDouble(dataGridView1[4, row1 - 1].Value.ToString());

                    // Sdate and Edate are empty only before FillGV has run, and a fixed period
                    // text is used then. Otherwise the dates are shown as dd/MM/yyyy.
                    if (Sdate == "" && Edate == "")
                    {
                        Obj.Extra3__T_Extra3 = "01-04-2012  to 31-12-2012 ";
                    }
                    else
                    {
                        DateTime fDate = Convert.ToDateTime(Sdate);
                        DateTime todate = Convert.ToDateTime(Edate);

                        Obj.Extra3__T_Extra3 = fDate.ToString("dd/MM/yyyy") + " to " + todate.ToString("dd/MM/yyyy");
                    }

                    // The report title follows chkShowPL, matching whether the grid holds the
                    // profit and loss section.
                    if (!chkShowPL.Checked)
                    {
                        Obj.Extra2__T_Extra2 = " Trading Account ";
                    }
                    else
                    {
                        Obj.Extra2__T_Extra2 = " Trading Account And Profit & Loss ";
                    }

                    lst.Add(Obj);
                }



                RptFinalAccounts Objsl = new RptFinalAccounts(Program.MyCmp2,Program.oGlobal);

                // All rows are saved in one call after the loop, so a failure while building them
                // saves nothing.
                Objsl.SaveIntoRptFinalAccounts(lst);


                string myReportName = "rptTradingAccountNew.rpt";

                ABM_6.Reports.Master.rptViewerCustomer VR = new ABM_6.Reports.Master.rptViewerCustomer();

                VR.ReportName = myReportName.ToString();
                VR.ReportPath = Program.oGlobal.RptPath;
                // The viewer gets the machine id as its first parameter item, the same id stamped
                // on each saved row.
                VR.ParameterFieldCount = 3;
                VR.item[0] = Program.oGlobal.MacId.ToString();

                VR.Show();




            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion New Print



        private void btnExcel_Click(object sender, EventArgs e)
        {
            // An empty grid exports nothing and shows no message.
            if (dataGridView1.Rows.Count > 0)
            {
                try
                {

                    // A cancelled dialog leaves FileName empty, and the method returns without
                    // writing.
                    SaveFileDialog sa = new SaveFileDialog();
                    string FileName = "";

                    if (sa.ShowDialog() == DialogResult.OK)
                    {
                        FileName = sa.FileName;
                    }

                    if (FileName == "")
                    {
                        return;
                    }


                    // Writes tab-separated text, not a workbook, to the chosen name with ".xls"
                    // appended. Header texts are upper-cased and only visible columns are written.
                    System.IO.StreamWriter excel = new System.IO.StreamWriter(FileName + ".xls");
                    for (int j = 0; j < dataGridView1.Columns.Count; j++)
                    {
                        if (dataGridView1.Columns[j].Visible == true)
                        {
                            excel.Write(dataGridView1.Columns[j].HeaderText.ToString().ToUpper() + "\t");
                        }
                    }
                    excel.WriteLine();
                    for (int j = 0; j < dataGridView1.Rows.Count; j++)
                    {
                        for (int k = 0; k < dataGridView1.Columns.Count; k++)
                        {
                            if (dataGridView1.Columns[k].Visible == true)
                            {
                                // A null cell is written as an empty field, so each row keeps the
                                // same number of tabs.
                                if (dataGridView1[k, j].Value != null)
                                {
                                    excel.Write(Convert.ToString(dataGridView1[k, j].Value) + "\t");
                                }
                                else
                                {
                                    excel.Write("\t");
                                }
                            }
                        }
                        excel.WriteLine();
                    }
                    excel.Close();
                    MessageBox.Show("Data Exported Successfully");
                }
                catch (Exception ex)
                {
                    // Export errors are only shown here, not logged as in the other handlers.
                    MessageBox.Show(ex.Message);
                }
            }

        }

        private void frmTredingAccountMerge_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Resets the four global selection ids to 0 when the form closes.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;

            // A closed form is disposed, so a new instance is stored for the next time the program
            // opens this report.
            Program.frmZTradingAccount = new frmTredingAccountMerge();
        }

        private void btnShowLedger_Click(object sender, EventArgs e)
        {

            // Only column 2, the debit-side group id, is read. A row whose debit side has no id,
            // including a credit-only row, returns without opening anything.
            int row = dataGridView1.CurrentRow.Index;

            if (dataGridView1[2, row].Value == null || dataGridView1[2, row].Value.ToString() == "")
            {
                return;
            }


            ABM_6.Reports.Register.FrmSalesRegister Evnt = new ABM_6.Reports.Register.FrmSalesRegister();

            // The id cell is converted with Convert.ToInt32, and the debit-side name from column 1
            // goes with it.
            Evnt.AccountId = Convert.ToInt32(dataGridView1[2, row].Value.ToString());
            Evnt.AcountName = dataGridView1[1, row].Value.ToString();

            // The global report flag is set before the register form is shown.
            Program.Reportflag = "Purchase Register";



            Evnt.MdiParent = this.MdiParent;
            Evnt.Show();
        }

        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            // A double-click runs the same drill-down as the Show Ledger button.
            btnShowLedger_Click(sender, e);
        }

        private void ChkAll_CheckedChanged(object sender, EventArgs e)
        {
            // Refills only after Load has finished, as the other change handlers do.
            if (FilterFlag == "T")
            {
                FillGV();
            }
        }

        private void cmbFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                FillGV();
            }
        }

        private void CopyDataGridData_Click(object sender, EventArgs e)
        {
            // The grid's contents are copied through the shared grid helper.
            Weldano.AmiGridView.CopyDataGridData(ref dataGridView1);
        }

        private void amPeriod_PeriodChanged()
        {

            // A period change rebuilds the grid for the new dates once Load has set FilterFlag.
            if (FilterFlag == "T")
            {
                FillGV();
            }
        }
        #region CHECK BALANCE

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Runs the balance check only. It does not call FillGV, so the grid keeps its figures
            // until another refill trigger.
            ABM_6.Forms.Utilites.frmCheckBalance.CheckBalance();
        }

        #endregion CHECK BALANCE

        private void btnMerge_Click(object sender, EventArgs e)
        {
        }
    }

}
