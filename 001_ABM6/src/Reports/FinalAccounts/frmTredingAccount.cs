/*
 * Builds a trading account, optionally continued into a profit and loss account, in one two-sided
 * grid: debit entries in columns 1 to 7 and credit entries in columns 9 to 15. Load sets the
 * period to the financial year from Program.Year1 and Program.Year2. FillGV then reads opening and
 * closing stock and the trading entries through ObjLedgerDL, lays each side out with its own row
 * cursor, and balances the two sides into a gross result and, with chkShowPL checked, a net
 * result. Period, All and Show Profit & Loss changes refill the grid only once FilterFlag is T,
 * while the percent radio buttons only hide or show columns 7 and 15. Print copies the grid rows
 * into report records saved under the machine id and opens a report viewer, and Excel writes the
 * visible cells as tab-separated text.
 */
using System;
using System.Windows.Forms;
using ABM6_Reports;
using ABM6_Reports.Defination;
using Weldano;
using System.Collections.Generic;
using ABM6_Account.Defination;
using System.IO;
using ABM_6.Properties;
using LorraTor;

namespace ABM_6.Reports.FinalAccounts
{
    public partial class frmTredingAccount : Form
    {
        #region Intializations

        #region Variables

        /// <summary>
        /// Reused by the catch blocks that log errors: it holds the built error text, which is
        /// shown in a message box and then written to the exception log.
        /// </summary>
        string LogMessage = "";
        /// <summary>
        /// Sdate and Edate hold the period as yyyy-MM-dd text; FillGV sets them from amPeriod and
        /// btnPrint_Click reuses them for the report's period caption.
        /// </summary>
        string Sdate = "";
        string Edate = "";
        /// <summary>
        /// Set to T once the closing stock form has been opened; frmTredingAccount_Activated then
        /// refills the grid one time and sets it back to F.
        /// </summary>
        string ClosingStockUpdate = "F";
        string Year = DateTime.Now.Year.ToString();
        /// <summary>
        /// One data-layer object per form, built from the program-wide company and global objects;
        /// the stock, trading and profit and loss reads and the report-table delete all go through
        /// it.
        /// </summary>
        ABM6_Reports.DataLayer.LedgerDL ObjLedgerDL = new ABM6_Reports.DataLayer.LedgerDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Gate for the refill handlers: it stays F while Load sets up the controls, so
        /// CheckedChanged or PeriodChanged events raised during that setup do not run FillGV, and
        /// Load sets it to T just before its own fill.
        /// </summary>
        string FilterFlag = "F";
        #endregion

        #endregion

        /// <summary>
        /// InitializeComponent creates the controls and wires every handler below; no data is read
        /// until the Load event.
        /// </summary>
        public frmTredingAccount()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The order of steps matters: the grid columns must exist before the radio buttons are
        /// toggled, because their handler hides columns by index, and the period must be set before
        /// FillGV reads it.
        /// </summary>
        private void frmTredingAccount_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");



                // Must come first, since the radio toggles below call Set_Grid, which indexes
                // columns 7 and 15.
                AddColumn();
                Weldano.AmiTheme2016.ApplyTheme(this);
                // Checking rdWithPer and then rdWithOutPer raises CheckedChanged on both buttons,
                // so Set_Grid runs and the form ends in the without-percent state with columns 7
                // and 15 hidden.
                this.rdWithPer.Checked = true;

                this.rdWithOutPer.Checked = true;

                // ChkAll starts hidden in the designer; showing it lets the user include trading
                // entries whose Amount is zero or negative, which FillGV otherwise leaves out.
                ChkAll.Visible = true;

                string Fdate = "";
                string Tdate = "";

                // The period runs from the first day of April in Program.Year1 to the last day of
                // March in Program.Year2; the yyyy-MM-dd text is parsed by Convert.ToDateTime.
                Fdate = Program.Year1.ToString() + "-04-01";
                Tdate = Program.Year2.ToString() + "-03-31";

                amPeriod.FromDate = Convert.ToDateTime(Fdate);
                amPeriod.ToDate = Convert.ToDateTime(Tdate);
                // The control is switched to DATEWISE and then to MONTHWISE, so it ends in
                // monthwise mode with the all-months entry selected and the from and to dates set
                // above.
                amPeriod.Period = "DATEWISE";
                amPeriod.Period = "MONTHWISE";
                amPeriod.Month = "-------All-------";
                // From here on, period and checkbox events refill the grid; the explicit FillGV
                // call below does the first fill.
                FilterFlag = "T";
                FillGV();



                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // The error text names the form type, the failing method, the exception message
                // and its source; it is shown to the user and then logged, and the same pattern
                // repeats in the other handlers.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }

        }

        /// <summary>
        /// Prepares the grid once per form instance. No columns are added anywhere else in this
        /// form, so the numeric column indexes used by FillGV, Set_Grid, btnPrint_Click and the
        /// edit handler all depend on the layout this call sets up.
        /// </summary>
        public void AddColumn()
        {
            try
            {
                // Full-row selection makes CurrentRow, which btnShowLedger_Click reads, the row
                // the user clicked anywhere on.
                this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // The grid is passed by reference together with the layout key TradingAccount, and
                // the column set comes from this call.
                AmiGridView.SetGridViewList("TradingAccount", ref this.dataGridView1);
                this.dataGridView1.RowHeadersVisible = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Closing raises FormClosed, which clears the global selections and replaces the program's
        /// form reference.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmTredingAccount_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // KeyPreview is set on the form in the designer, so Escape reaches this handler
                // even while the grid or another child control has focus.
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
        /// Rebuilds the whole grid from the data layer. Each side uses the same column order: name,
        /// id, sub-amount with sign, main amount, level, type and percent, in columns 1 to 7 for
        /// debit and 9 to 15 for credit. j is the next free debit row and k the next free credit
        /// row; they advance separately, so both sides fill in parallel and Rows.Add keeps enough
        /// rows for the longer side. An exception stops the fill part-way, shows the message and
        /// logs it, and leaves the grid partly built.
        /// </summary>
        public void FillGV()
        {
            try
            {
                // The period is stored in the fields as yyyy-MM-dd text, which the print routine
                // later reformats.
                Sdate = amPeriod.FromDate.ToString("yyyy-MM-dd");
                Edate = amPeriod.ToDate.ToString("yyyy-MM-dd");
                double NetLossAmt = 0;
                double NetProfitAmt = 0;
                double bala = 0;
                double Bala1 = 0;

                // TotalDr and TotalCr end up holding the Amount of the last level 0 expense and
                // the last level 0 income entry; the profit and loss percentages divide by them.
                double TotalDr = 0, TotalCr = 0;
                string IsPl = "";
                // TotalSales becomes the credit-side trading total and ClosingAmt the closing
                // stock amount; both are filled by the data layer through ref.
                double TotalSales = 0, TotalClosingAmt = 0, ClosingAmt = 0;

                // Both codes come back from the stock read: xLocType D puts opening stock on the
                // debit side, and xLocForm D puts closing stock on the credit side; any other
                // value puts them on the other side.
                string xLocType = "";
                string xLocForm = "";

                // The return value is shown as OPENING STOCK, while the closing amount and both
                // placement codes come back through the ref arguments for Program.CurrentYear.
                TotalClosingAmt = this.ObjLedgerDL.GetOpeningClosingStock(ref ClosingAmt, ref xLocType, ref xLocForm, Program.CurrentYear);

                List<SettingFA> lstCustomerAll = new List<SettingFA>();
                // Bala1 and TotalSales come back by reference and are shown below as the debit
                // Total and PURCHASE amounts and as the credit Total and SALES amounts.
                lstCustomerAll = this.ObjLedgerDL.ReadAmtForTradingNew(Sdate, Edate, ref Bala1, ref TotalSales, Program.CurrentYear);


                // The grid is cleared so repeated fills do not stack rows, and then one row per
                // entry plus four is created up front; group headers and the closing rows add more
                // rows at the bottom with Rows.Add.
                int Count = lstCustomerAll.Count;
                this.dataGridView1.Rows.Clear();
                this.dataGridView1.Rows.Insert(0, Count + 4);
                int j = 3;
                int k = 1;

                // With xLocType D, left row 0 holds opening stock, left row 2 PURCHASE and right
                // row 0 SALES, so expenses start on left row 3 and incomes on right row 1.
                // Otherwise the layout is mirrored: opening stock on right row 0, SALES on right
                // row 2 and PURCHASE on left row 0, so expenses start on row 1 and incomes on row
                // 3. The cursors never reach these fixed cells.
                if (xLocType == "D")
                {
                    this.dataGridView1[1, 0].Value = "OPENING STOCK";
                    this.dataGridView1[4, 0].Value = TotalClosingAmt;
                    this.dataGridView1.Rows[0].Cells[1].Style.ForeColor = System.Drawing.Color.Green;
                    this.dataGridView1.Rows[0].Cells[4].Style.ForeColor = System.Drawing.Color.Green;
                    j = 3;
                    k = 1;
                }
                else
                {
                    this.dataGridView1[9, 0].Value = "OPENING STOCK";
                    this.dataGridView1[12, 0].Value = TotalClosingAmt;
                    this.dataGridView1.Rows[0].Cells[9].Style.ForeColor = System.Drawing.Color.Green;
                    this.dataGridView1.Rows[0].Cells[12].Style.ForeColor = System.Drawing.Color.Green;
                    j = 1;
                    k = 3;
                }

                // GrpName tracks the last expense group and GrpName1 the last income group, and a
                // pink header row is written only when the group changes. They are not reset
                // before the profit and loss loop, so a first profit and loss group with the same
                // name as the last trading group gets no new header.
                string GrpName = "";
                string GrpName1 = "";

                for (int i = 0; i < Count; i++)
                {

                    if (lstCustomerAll[i].Type__T_Type == "E")
                    {
                        // With All unchecked, only expense entries whose Amount is above zero are
                        // shown; the checked branch below is the same code without that filter.
                        if (ChkAll.Checked == false)
                        {

                            if (lstCustomerAll[i].Amount > 0)
                            {
                                if (GrpName == "" || GrpName != lstCustomerAll[i].GrpName__T_GrpName)
                                {
                                    // Rows.Add appends at the bottom, not at j, so it only keeps
                                    // the grid long enough; the header text is written at j and
                                    // the cursor then moves past it.
                                    this.dataGridView1.Rows.Add();
                                    this.dataGridView1[1, j].Value = lstCustomerAll[i].GrpName__T_GrpName;
                                    this.dataGridView1.Rows[j].Cells[1].Style.BackColor = System.Drawing.Color.LightPink;
                                    this.dataGridView1.Rows[j].Cells[3].Style.BackColor = System.Drawing.Color.LightPink;
                                    this.dataGridView1.Rows[j].Cells[4].Style.BackColor = System.Drawing.Color.LightPink;
                                    j++;
                                }
                                GrpName = lstCustomerAll[i].GrpName__T_GrpName;

                                this.dataGridView1[1, j].Value = lstCustomerAll[i].GrpDisplayName__T_GrpDisplayName;
                                this.dataGridView1[2, j].Value = lstCustomerAll[i].GrpId__T_GrpId;
                                this.dataGridView1[5, j].Value = lstCustomerAll[i].Level__T_Level;
                                this.dataGridView1[6, j].Value = lstCustomerAll[i].Type__T_Type;
                                // Level 0 entries are main lines: the amount goes to column 4 as a
                                // number and is remembered in TotalDr. Deeper levels go to column
                                // 3 as text with the sign character appended, so 250.5 with sign C
                                // gives "250.5 C".
                                if (lstCustomerAll[i].Level__T_Level == 0)
                                {
                                    this.dataGridView1[4, j].Value = Math.Round(lstCustomerAll[i].Amount, 2);
                                    TotalDr = lstCustomerAll[i].Amount;
                                }
                                else
                                {
                                    this.dataGridView1[3, j].Value = Math.Round(lstCustomerAll[i].Amount, 2) + " " + lstCustomerAll[i].sign.ToString();
                                }
                                j = j + 1;
                            }
                        }
                        else if (ChkAll.Checked == true)
                        {
                            // Checked All: every expense entry is shown, including zero and
                            // negative amounts, with the same header, level and amount handling as
                            // above.
                            if (GrpName == "" || GrpName != lstCustomerAll[i].GrpName__T_GrpName)
                            {
                                this.dataGridView1.Rows.Add();
                                this.dataGridView1[1, j].Value = lstCustomerAll[i].GrpName__T_GrpName;
                                this.dataGridView1.Rows[j].Cells[1].Style.BackColor = System.Drawing.Color.LightPink;
                                this.dataGridView1.Rows[j].Cells[3].Style.BackColor = System.Drawing.Color.LightPink;
                                this.dataGridView1.Rows[j].Cells[4].Style.BackColor = System.Drawing.Color.LightPink;
                                j++;
                            }
                            GrpName = lstCustomerAll[i].GrpName__T_GrpName;

                            this.dataGridView1[1, j].Value = lstCustomerAll[i].GrpDisplayName__T_GrpDisplayName;
                            this.dataGridView1[2, j].Value = lstCustomerAll[i].GrpId__T_GrpId;
                            this.dataGridView1[5, j].Value = lstCustomerAll[i].Level__T_Level;
                            this.dataGridView1[6, j].Value = lstCustomerAll[i].Type__T_Type;
                            if (lstCustomerAll[i].Level__T_Level == 0)
                            {
                                this.dataGridView1[4, j].Value = Math.Round(lstCustomerAll[i].Amount, 2);
                                TotalDr = lstCustomerAll[i].Amount;
                            }
                            else
                            {
                                this.dataGridView1[3, j].Value = Math.Round(lstCustomerAll[i].Amount, 2) + " " + lstCustomerAll[i].sign.ToString();
                            }
                            j = j + 1;
                        }
                    }


                    if (lstCustomerAll[i].Type__T_Type == "I")
                    {
                        // The income side mirrors the expense side in columns 9 to 14 with cursor
                        // k and GrpName1; level 0 lines also get "100 %" in column 15, and
                        // sub-amounts put two spaces before the sign.
                        if (ChkAll.Checked == false)
                        {
                            if (lstCustomerAll[i].Amount > 0)
                            {
                                if (GrpName1 == "" || GrpName1 != lstCustomerAll[i].GrpName__T_GrpName)
                                {
                                    this.dataGridView1.Rows.Add();
                                    this.dataGridView1[9, k].Value = lstCustomerAll[i].GrpName__T_GrpName;
                                    this.dataGridView1.Rows[k].Cells[9].Style.BackColor = System.Drawing.Color.LightPink;
                                    this.dataGridView1.Rows[k].Cells[11].Style.BackColor = System.Drawing.Color.LightPink;
                                    this.dataGridView1.Rows[k].Cells[12].Style.BackColor = System.Drawing.Color.LightPink;
                                    k++;
                                }
                                GrpName1 = lstCustomerAll[i].GrpName__T_GrpName;
                                this.dataGridView1[9, k].Value = lstCustomerAll[i].GrpDisplayName__T_GrpDisplayName;
                                this.dataGridView1[10, k].Value = lstCustomerAll[i].GrpId__T_GrpId;
                                this.dataGridView1[13, k].Value = lstCustomerAll[i].Level__T_Level;
                                this.dataGridView1[14, k].Value = lstCustomerAll[i].Type__T_Type;

                                if (lstCustomerAll[i].Level__T_Level == 0)
                                {
                                    this.dataGridView1[12, k].Value = Math.Round(lstCustomerAll[i].Amount, 2);
                                    TotalCr = lstCustomerAll[i].Amount;
                                    this.dataGridView1[15, k].Value = "100 %";
                                }
                                else
                                {
                                    this.dataGridView1[11, k].Value = Math.Round(lstCustomerAll[i].Amount, 2) + "  " + lstCustomerAll[i].sign.ToString();
                                }
                                k = k + 1;
                            }

                        }
                        else if (ChkAll.Checked == true)
                        {
                            // Checked All on the income side: every income entry is shown
                            // regardless of amount.
                            if (GrpName1 == "" || GrpName1 != lstCustomerAll[i].GrpName__T_GrpName)
                            {
                                this.dataGridView1.Rows.Add();
                                this.dataGridView1[9, k].Value = lstCustomerAll[i].GrpName__T_GrpName;
                                this.dataGridView1.Rows[k].Cells[9].Style.BackColor = System.Drawing.Color.LightPink;
                                this.dataGridView1.Rows[k].Cells[11].Style.BackColor = System.Drawing.Color.LightPink;
                                this.dataGridView1.Rows[k].Cells[12].Style.BackColor = System.Drawing.Color.LightPink;
                                k++;
                            }
                            GrpName1 = lstCustomerAll[i].GrpName__T_GrpName;
                            this.dataGridView1[9, k].Value = lstCustomerAll[i].GrpDisplayName__T_GrpDisplayName;
                            this.dataGridView1[10, k].Value = lstCustomerAll[i].GrpId__T_GrpId;
                            this.dataGridView1[13, k].Value = lstCustomerAll[i].Level__T_Level;
                            this.dataGridView1[14, k].Value = lstCustomerAll[i].Type__T_Type;

                            if (lstCustomerAll[i].Level__T_Level == 0)
                            {
                                this.dataGridView1[12, k].Value = Math.Round(lstCustomerAll[i].Amount, 2);
                                TotalCr = lstCustomerAll[i].Amount;
                                this.dataGridView1[15, k].Value = "100 %";
                            }
                            else
                            {
                                this.dataGridView1[11, k].Value = Math.Round(lstCustomerAll[i].Amount, 2) + "  " + lstCustomerAll[i].sign.ToString();
                            }
                            k = k + 1;
                        }
                    }
                }

                // Debit Total row: Bala1 is rounded half away from zero, and a negative value
                // means a credit balance, shown as a positive number with C. For example,
                // -1234.567 becomes -1234.57 and shows "1234.57 C", while 800 shows "800 D".
                this.dataGridView1[1, j].Value = "Total";
                double hh = Math.Round(Bala1, 2, MidpointRounding.AwayFromZero);
                if (hh < 0)
                {
                    this.dataGridView1[3, j].Value = (-1 * hh) + " C";
                }
                else
                {
                    this.dataGridView1[3, j].Value = hh + " D";
                }

                this.dataGridView1[3, j].Style.BackColor = System.Drawing.Color.LightGreen;
                this.dataGridView1[1, j].Style.BackColor = System.Drawing.Color.LightGreen;
                j = j + 1;


                // The credit Total uses the opposite letters: a negative TotalSales shows as a
                // positive number with D, and any other value shows with C.
                this.dataGridView1[9, k].Value = "Total";
                double hh1 = Math.Round(TotalSales, 2, MidpointRounding.AwayFromZero);
                if (hh1 < 0)
                {
                    this.dataGridView1[11, k].Value = (-1 * hh1) + " D";
                }
                else
                {
                    this.dataGridView1[11, k].Value = hh1 + " C";
                }
                this.dataGridView1[11, k].Style.BackColor = System.Drawing.Color.LightGreen;
                this.dataGridView1[9, k].Style.BackColor = System.Drawing.Color.LightGreen;
                k = k + 1;

                // k already points past the credit Total, so k + 1 leaves one blank row before
                // CLOSING STOCK; the cursor then rests on the closing row. The debit branch does
                // the same with j.
                if (xLocForm == "D")
                {
                    this.dataGridView1[9, k + 1].Value = "CLOSING STOCK";
                    this.dataGridView1[12, k + 1].Value = Math.Round(ClosingAmt, 2);
                    this.dataGridView1.Rows[k + 1].Cells[9].Style.ForeColor = System.Drawing.Color.Green;
                    this.dataGridView1.Rows[k + 1].Cells[12].Style.ForeColor = System.Drawing.Color.Green;
                    k = k + 1;
                }
                else
                {
                    this.dataGridView1[1, j + 1].Value = "CLOSING STOCK";
                    this.dataGridView1[4, j + 1].Value = Math.Round(ClosingAmt, 2);
                    this.dataGridView1.Rows[j + 1].Cells[1].Style.ForeColor = System.Drawing.Color.Green;
                    this.dataGridView1.Rows[j + 1].Cells[4].Style.ForeColor = System.Drawing.Color.Green;
                    j = j + 1;
                }

                // Both trading totals are rounded to two places before being written to the
                // PURCHASE and SALES cells, and the balancing below starts from these rounded
                // values.
                if (xLocType == "D")
                {
                    Bala1 = Math.Round(Bala1, 2);
                    TotalSales = Math.Round(TotalSales, 2);

                    this.dataGridView1[1, 2].Value = "PURCHASE";
                    this.dataGridView1[4, 2].Value = Math.Round(Bala1, 2);
                    this.dataGridView1[7, 2].Value = "100 %";
                    this.dataGridView1[9, 0].Value = "SALES";
                    this.dataGridView1[12, 0].Value = Math.Round(TotalSales, 2);
                    this.dataGridView1[15, 0].Value = "100 %";

                    this.dataGridView1.Rows[2].Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                    this.dataGridView1.Rows[2].Cells[4].Style.ForeColor = System.Drawing.Color.Red;
                    this.dataGridView1.Rows[2].Cells[7].Style.ForeColor = System.Drawing.Color.Red;
                    this.dataGridView1.Rows[2].Cells[1].Style.BackColor = System.Drawing.Color.LightSkyBlue;
                    this.dataGridView1.Rows[2].Cells[3].Style.BackColor = System.Drawing.Color.LightSkyBlue;
                    this.dataGridView1.Rows[2].Cells[4].Style.BackColor = System.Drawing.Color.LightSkyBlue;
                    this.dataGridView1.Rows[2].Cells[7].Style.BackColor = System.Drawing.Color.LightSkyBlue;

                    this.dataGridView1.Rows[0].Cells[9].Style.ForeColor = System.Drawing.Color.Red;
                    this.dataGridView1.Rows[0].Cells[12].Style.ForeColor = System.Drawing.Color.Red;
                    this.dataGridView1.Rows[0].Cells[15].Style.ForeColor = System.Drawing.Color.Red;
                    this.dataGridView1.Rows[0].Cells[9].Style.BackColor = System.Drawing.Color.LightSkyBlue;
                    this.dataGridView1.Rows[0].Cells[11].Style.BackColor = System.Drawing.Color.LightSkyBlue;
                    this.dataGridView1.Rows[0].Cells[12].Style.BackColor = System.Drawing.Color.LightSkyBlue;
                    this.dataGridView1.Rows[0].Cells[15].Style.BackColor = System.Drawing.Color.LightSkyBlue;
                }
                else
                {
                    Bala1 = Math.Round(Bala1, 2);
                    TotalSales = Math.Round(TotalSales, 2);

                    this.dataGridView1[1, 0].Value = "PURCHASE";
                    this.dataGridView1[4, 0].Value = Math.Round(Bala1, 2);
                    this.dataGridView1[7, 0].Value = "100 %";
                    this.dataGridView1[9, 2].Value = "SALES";
                    this.dataGridView1[12, 2].Value = Math.Round(TotalSales, 2);
                    this.dataGridView1[15, 2].Value = "100 %";

                    this.dataGridView1.Rows[0].Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                    this.dataGridView1.Rows[0].Cells[4].Style.ForeColor = System.Drawing.Color.Red;
                    this.dataGridView1.Rows[0].Cells[7].Style.ForeColor = System.Drawing.Color.Red;
                    this.dataGridView1.Rows[0].Cells[1].Style.BackColor = System.Drawing.Color.LightSkyBlue;
                    this.dataGridView1.Rows[0].Cells[3].Style.BackColor = System.Drawing.Color.LightSkyBlue;
                    this.dataGridView1.Rows[0].Cells[4].Style.BackColor = System.Drawing.Color.LightSkyBlue;
                    this.dataGridView1.Rows[0].Cells[7].Style.BackColor = System.Drawing.Color.LightSkyBlue;

                    this.dataGridView1.Rows[2].Cells[9].Style.ForeColor = System.Drawing.Color.Red;
                    this.dataGridView1.Rows[2].Cells[12].Style.ForeColor = System.Drawing.Color.Red;
                    this.dataGridView1.Rows[2].Cells[15].Style.ForeColor = System.Drawing.Color.Red;
                    this.dataGridView1.Rows[2].Cells[9].Style.BackColor = System.Drawing.Color.LightSkyBlue;
                    this.dataGridView1.Rows[2].Cells[11].Style.BackColor = System.Drawing.Color.LightSkyBlue;
                    this.dataGridView1.Rows[2].Cells[12].Style.BackColor = System.Drawing.Color.LightSkyBlue;
                    this.dataGridView1.Rows[2].Cells[15].Style.BackColor = System.Drawing.Color.LightSkyBlue;
                }

                // Each stock amount is added to the total of the side it was shown on. For
                // example, purchases 1000 and sales 1500, with opening stock 200 on the debit side
                // and closing stock 300 on the credit side, give Bala1 1200 and TotalSales 1800.
                if (xLocForm == "D")
                {
                    TotalSales = TotalSales + ClosingAmt;
                }
                else
                {
                    Bala1 = Bala1 + ClosingAmt;
                }

                if (xLocType == "D")
                {
                    Bala1 = Bala1 + TotalClosingAmt;
                }
                else
                {
                    TotalSales = TotalSales + TotalClosingAmt;
                }

                // r is the row count after all trading rows are placed; the gross result goes on
                // row r - 3 and the grand total on row r - 1.
                int r = this.dataGridView1.Rows.Count;

                // When the debit side is larger, a GROSS LOSS on the credit side balances it, and
                // NetProfitAmt takes the larger side, which both total cells show. bala and IsPl
                // carry the amount and its kind into the profit and loss section.
                if (Bala1 > TotalSales)
                {
                    this.dataGridView1[9, r - 3].Value = "GROSS LOSS";
                    NetLossAmt = Bala1 - TotalSales;
                    NetLossAmt = Math.Round(NetLossAmt, 2);
                    bala = NetLossAmt;
                    IsPl = "LOSS";
                    this.dataGridView1[12, r - 3].Value = Math.Round(NetLossAmt, 2);
                    NetProfitAmt = Bala1;


                    // The loss percentage is taken against the PURCHASE cell and the profit
                    // percentage against the SALES cell, in the rows the xLocType layout above
                    // gave them. With doubles a zero base yields Infinity or NaN text instead of
                    // an exception.
                    double PurAmt = double.Parse(dataGridView1[4, xLocType == "D" ? 2 : 0].Value.ToString());
                    double lpp = NetLossAmt * 100 / PurAmt;
                    lpp = Math.Round(lpp, 2);

                    this.dataGridView1[15, r - 3].Value = lpp + "  %";
                    this.dataGridView1.Rows[r - 3].Cells[9].Style.ForeColor = System.Drawing.Color.DarkGreen;
                    this.dataGridView1.Rows[r - 3].Cells[15].Style.ForeColor = System.Drawing.Color.DarkGreen;
                    this.dataGridView1.Rows[r - 3].Cells[12].Style.ForeColor = System.Drawing.Color.DarkGreen;
                    this.dataGridView1.Rows[r - 3].Cells[9].Style.BackColor = System.Drawing.Color.LightSkyBlue;
                    this.dataGridView1.Rows[r - 3].Cells[11].Style.BackColor = System.Drawing.Color.LightSkyBlue;
                    this.dataGridView1.Rows[r - 3].Cells[12].Style.BackColor = System.Drawing.Color.LightSkyBlue;
                    this.dataGridView1.Rows[r - 3].Cells[15].Style.BackColor = System.Drawing.Color.LightSkyBlue;
                }
                else
                {
                    // Continuing the example, 1800 - 1200 gives a GROSS PROFIT of 600 in left
                    // column 4. Its percentage is 600 * 100 / 1500 = 40 %, because the SALES cell
                    // holds the total before closing stock was added, and both totals show 1800.
                    this.dataGridView1[1, r - 3].Value = "GROSS PROFIT";
                    NetLossAmt = TotalSales - Bala1;
                    NetLossAmt = Math.Round(NetLossAmt, 2);
                    bala = NetLossAmt;
                    IsPl = "PROFIT";
                    this.dataGridView1[4, r - 3].Value = Math.Round(NetLossAmt, 2);
                    NetProfitAmt = TotalSales;

                    double SalesAmt = double.Parse(dataGridView1[12, xLocType == "D" ? 0 : 2].Value.ToString());
                    double lpp = NetLossAmt * 100 / SalesAmt;
                    lpp = Math.Round(lpp, 2);

                    this.dataGridView1[7, r - 3].Value = lpp + "  %";
                    this.dataGridView1.Rows[r - 3].Cells[1].Style.ForeColor = System.Drawing.Color.DarkGreen;
                    this.dataGridView1.Rows[r - 3].Cells[4].Style.ForeColor = System.Drawing.Color.DarkGreen;
                    this.dataGridView1.Rows[r - 3].Cells[7].Style.ForeColor = System.Drawing.Color.DarkGreen;
                    this.dataGridView1.Rows[r - 3].Cells[1].Style.BackColor = System.Drawing.Color.LightSkyBlue;
                    this.dataGridView1.Rows[r - 3].Cells[3].Style.BackColor = System.Drawing.Color.LightSkyBlue;
                    this.dataGridView1.Rows[r - 3].Cells[4].Style.BackColor = System.Drawing.Color.LightSkyBlue;
                    this.dataGridView1.Rows[r - 3].Cells[7].Style.BackColor = System.Drawing.Color.LightSkyBlue;
                }

                // Trading account only: the grand total goes in the last row on both sides as the
                // text of NetProfitAmt, and that row takes the program-wide last-row colours.
                if (chkShowPL.Checked == false)
                {
                    this.dataGridView1[1, r - 1].Value = "---TOTAL AMOUNT---";
                    this.dataGridView1[9, r - 1].Value = "---TOTAL AMOUNT---";
                    this.dataGridView1[4, r - 1].Value = NetProfitAmt.ToString();
                    this.dataGridView1[12, r - 1].Value = NetProfitAmt.ToString();
                    this.dataGridView1.Rows[r - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                    this.dataGridView1.Rows[r - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
                }
                else
                {
                    // With profit and loss shown, a row is appended first, so the trading total
                    // lands on the second-to-last row; r is refreshed afterwards.
                    this.dataGridView1.Rows.Add();

                    this.dataGridView1[1, r - 1].Value = "---TOTAL AMOUNT---";
                    this.dataGridView1[9, r - 1].Value = "---TOTAL AMOUNT---";
                    this.dataGridView1[4, r - 1].Value = NetProfitAmt.ToString();
                    this.dataGridView1[12, r - 1].Value = NetProfitAmt.ToString();
                    this.dataGridView1.Rows[r - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                    this.dataGridView1.Rows[r - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
                    r = this.dataGridView1.Rows.Count;
                }

                double TotalDrbalance = 0;
                double TotalCrbalance = 0;

                if (chkShowPL.Checked == true)
                {
                    // The profit and loss section starts its running totals from zero and brings
                    // the gross result across to the opposite side: a gross profit becomes the
                    // first credit item and a gross loss the first debit item.
                    NetProfitAmt = 0;
                    TotalSales = 0;
                    Bala1 = 0;
                    NetLossAmt = 0;

                    // After these two rows, r1 - 3 is the row just below the trading total and is
                    // painted yellow as a separator; both cursors start on the row after it.
                    this.dataGridView1.Rows.Add();
                    this.dataGridView1.Rows.Add();

                    int r1 = this.dataGridView1.Rows.Count;
                    this.dataGridView1.Rows[r1 - 3].DefaultCellStyle.BackColor = System.Drawing.Color.Yellow;
                    j = r1 - 2;
                    k = r1 - 2;

                    // A carried gross profit sits on the credit side with level 0 in column 13 and
                    // seeds TotalSales; its percentage is taken against TotalCr, and k moves past
                    // it.
                    if (IsPl == "PROFIT")
                    {
                        bala = Math.Round(bala, 2);

                        r1 = this.dataGridView1.Rows.Count;
                        this.dataGridView1[9, r1 - 2].Value = "GROSS PROFIT";
                        this.dataGridView1[12, r1 - 2].Value = Math.Round(bala, 2);
                        this.dataGridView1[13, r1 - 2].Value = 0;
                        TotalSales = bala;

                        double profit = TotalSales * 100 / TotalCr;
                        profit = Math.Round(profit, 2);
                        this.dataGridView1[15, r1 - 2].Value = (profit + " %");

                        this.dataGridView1.Rows[r1 - 2].Cells[9].Style.ForeColor = System.Drawing.Color.DarkGreen;
                        this.dataGridView1.Rows[r1 - 2].Cells[12].Style.ForeColor = System.Drawing.Color.DarkGreen;
                        this.dataGridView1.Rows[r1 - 2].Cells[15].Style.ForeColor = System.Drawing.Color.DarkGreen;
                        this.dataGridView1.Rows[r1 - 2].Cells[9].Style.BackColor = System.Drawing.Color.LightSkyBlue;
                        this.dataGridView1.Rows[r1 - 2].Cells[12].Style.BackColor = System.Drawing.Color.LightSkyBlue;
                        this.dataGridView1.Rows[r1 - 2].Cells[11].Style.BackColor = System.Drawing.Color.LightSkyBlue;
                        this.dataGridView1.Rows[r1 - 2].Cells[15].Style.BackColor = System.Drawing.Color.LightSkyBlue;

                        k = k + 1;
                    }
                    else
                    {

                        // A carried gross loss sits on the debit side with level 0 in column 5 and
                        // seeds Bala1; its percentage is taken against TotalDr, and j moves past
                        // it.
                        bala = Math.Round(bala, 2);

                        r1 = this.dataGridView1.Rows.Count;
                        this.dataGridView1[1, r1 - 2].Value = "GROSS LOSS";
                        this.dataGridView1[4, r1 - 2].Value = Math.Round(bala, 2);
                        this.dataGridView1[5, r1 - 2].Value = 0;
                        Bala1 = bala;

                        double loss = Bala1 * 100 / TotalDr;
                        loss = Math.Round(loss, 2);
                        this.dataGridView1[7, r1 - 2].Value = (loss) + " %";

                        this.dataGridView1.Rows[r1 - 2].Cells[1].Style.ForeColor = System.Drawing.Color.DarkGreen;
                        this.dataGridView1.Rows[r1 - 2].Cells[4].Style.ForeColor = System.Drawing.Color.DarkGreen;
                        this.dataGridView1.Rows[r1 - 2].Cells[7].Style.ForeColor = System.Drawing.Color.DarkGreen;
                        this.dataGridView1.Rows[r1 - 2].Cells[1].Style.BackColor = System.Drawing.Color.LightSkyBlue;
                        this.dataGridView1.Rows[r1 - 2].Cells[4].Style.BackColor = System.Drawing.Color.LightSkyBlue;
                        this.dataGridView1.Rows[r1 - 2].Cells[3].Style.BackColor = System.Drawing.Color.LightSkyBlue;
                        this.dataGridView1.Rows[r1 - 2].Cells[7].Style.BackColor = System.Drawing.Color.LightSkyBlue;

                        j = j + 1;
                    }

                    lstCustomerAll = new List<SettingFA>();
                    // Bala1 and TotalSales go in by reference holding the carried gross amount,
                    // and the values the call leaves in them are the ones the net comparison below
                    // uses.
                    lstCustomerAll = ObjLedgerDL.ReadAmtForProfitLossNew(Sdate, Edate, ref Bala1, ref TotalSales, Program.CurrentYear);

                    Count = lstCustomerAll.Count;

                    // Level 0 entries are skipped here, only amounts above zero are shown whatever
                    // ChkAll says, and each shown entry appends one row in addition to any header
                    // row.
                    for (int i = 0; i < Count; i++)
                    {

                        if (lstCustomerAll[i].Type__T_Type == "E")
                        {
                            if (lstCustomerAll[i].Level__T_Level == 0)
                            {
                                continue;
                            }
                            if (lstCustomerAll[i].Amount > 0)
                            {
                                if (GrpName == "" || GrpName != lstCustomerAll[i].GrpName__T_GrpName)
                                {
                                    this.dataGridView1.Rows.Add();
                                    this.dataGridView1[1, j].Value = lstCustomerAll[i].GrpName__T_GrpName;
                                    this.dataGridView1.Rows[j].Cells[1].Style.BackColor = System.Drawing.Color.LightPink;
                                    this.dataGridView1.Rows[j].Cells[3].Style.BackColor = System.Drawing.Color.LightPink;
                                    this.dataGridView1.Rows[j].Cells[4].Style.BackColor = System.Drawing.Color.LightPink;
                                    j++;
                                }
                                GrpName = lstCustomerAll[i].GrpName__T_GrpName;
                                this.dataGridView1.Rows.Add();

                                this.dataGridView1[1, j].Value = lstCustomerAll[i].GrpDisplayName__T_GrpDisplayName;
                                this.dataGridView1[2, j].Value = lstCustomerAll[i].GrpId__T_GrpId;
                                // Expense amounts go to column 4 as text with the sign, not to
                                // column 3 as in the trading section. TotalCrbalance subtracts
                                // C-signed amounts and adds the others, so 300 D and 50 C give
                                // 250.
                                this.dataGridView1[4, j].Value = Math.Round(lstCustomerAll[i].Amount, 2) + " " + lstCustomerAll[i].sign.ToString();
                                this.dataGridView1[5, j].Value = lstCustomerAll[i].Level__T_Level;
                                this.dataGridView1[6, j].Value = lstCustomerAll[i].Type__T_Type;

                                if (lstCustomerAll[i].sign == 'C')
                                {
                                    TotalCrbalance -= lstCustomerAll[i].Amount;
                                }
                                else
                                {
                                    TotalCrbalance += lstCustomerAll[i].Amount;
                                }
                                // Each expense percentage is taken against TotalCr; for example,
                                // 150 against 1500 gives 10 %.
                                double mm = lstCustomerAll[i].Amount * 100 / TotalCr;
                                mm = Math.Round(mm, 2);
                                this.dataGridView1[7, j].Value = mm + " %";
                                j = j + 1;
                            }
                        }


                        if (lstCustomerAll[i].Type__T_Type == "I")
                        {
                            if (lstCustomerAll[i].Level__T_Level == 0)
                            {
                                continue;
                            }
                            if (lstCustomerAll[i].Amount > 0)
                            {
                                if (GrpName1 == "" || GrpName1 != lstCustomerAll[i].GrpName__T_GrpName)
                                {
                                    this.dataGridView1.Rows.Add();
                                    this.dataGridView1[9, k].Value = lstCustomerAll[i].GrpName__T_GrpName;
                                    this.dataGridView1.Rows[k].Cells[9].Style.BackColor = System.Drawing.Color.LightPink;
                                    this.dataGridView1.Rows[k].Cells[11].Style.BackColor = System.Drawing.Color.LightPink;
                                    this.dataGridView1.Rows[k].Cells[12].Style.BackColor = System.Drawing.Color.LightPink;
                                    k++;
                                }
                                GrpName1 = lstCustomerAll[i].GrpName__T_GrpName;
                                this.dataGridView1.Rows.Add();

                                this.dataGridView1[9, k].Value = lstCustomerAll[i].GrpDisplayName__T_GrpDisplayName;
                                this.dataGridView1[10, k].Value = lstCustomerAll[i].GrpId__T_GrpId;
                                this.dataGridView1[13, k].Value = lstCustomerAll[i].Level__T_Level;
                                this.dataGridView1[14, k].Value = lstCustomerAll[i].Type__T_Type;

                                this.dataGridView1[12, k].Value = Math.Round(lstCustomerAll[i].Amount, 2) + "  " + lstCustomerAll[i].sign.ToString();

                                // TotalDrbalance subtracts D-signed income amounts and adds the
                                // others, and the percentage divides the rounded amount by
                                // TotalDr.
                                if (lstCustomerAll[i].sign == 'D')
                                {
                                    TotalDrbalance -= lstCustomerAll[i].Amount;
                                }
                                else
                                {
                                    TotalDrbalance += lstCustomerAll[i].Amount;
                                }

                                double mm1 = Math.Round(lstCustomerAll[i].Amount, 2) * 100 / TotalDr;
                                mm1 = Math.Round(mm1, 2);
                                this.dataGridView1[15, k].Value = (mm1) + " %";
                                k = k + 1;
                            }
                        }
                    }

                    // Income subtotal: a negative value shows as a positive number with D and any
                    // other value with C, so 500 C and 100 D give 400 and show "400 C"; k then
                    // moves past this row.
                    TotalDrbalance = Math.Round(TotalDrbalance, 2);
                    if (TotalDrbalance < 0)
                    {
                        TotalDrbalance = -1 * TotalDrbalance;
                        this.dataGridView1[12, k].Value = TotalDrbalance + " D";
                    }
                    else
                    {
                        this.dataGridView1[12, k].Value = TotalDrbalance + " C";
                    }

                    this.dataGridView1.Rows[k].Cells[9].Style.ForeColor = System.Drawing.Color.DarkGreen;
                    this.dataGridView1.Rows[k].Cells[12].Style.ForeColor = System.Drawing.Color.DarkGreen;
                    this.dataGridView1.Rows[k].Cells[15].Style.ForeColor = System.Drawing.Color.DarkGreen;
                    this.dataGridView1.Rows[k].Cells[9].Style.BackColor = System.Drawing.Color.LightSkyBlue;
                    this.dataGridView1.Rows[k].Cells[12].Style.BackColor = System.Drawing.Color.LightSkyBlue;
                    this.dataGridView1.Rows[k].Cells[11].Style.BackColor = System.Drawing.Color.LightSkyBlue;
                    this.dataGridView1.Rows[k].Cells[15].Style.BackColor = System.Drawing.Color.LightSkyBlue;
                    k = k + 1;

                    // The expense subtotal follows the same rule with the letters swapped: a
                    // negative value shows with C and any other value with D, written at j.
                    TotalCrbalance = Math.Round(TotalCrbalance, 2);
                    if (TotalCrbalance < 0)
                    {
                        TotalCrbalance = -1 * TotalCrbalance;
                        this.dataGridView1[4, j].Value = TotalCrbalance + " C";
                    }
                    else
                    {
                        this.dataGridView1[4, j].Value = TotalCrbalance + " D";
                    }

                    this.dataGridView1.Rows[j].Cells[1].Style.ForeColor = System.Drawing.Color.DarkGreen;
                    this.dataGridView1.Rows[j].Cells[4].Style.ForeColor = System.Drawing.Color.DarkGreen;
                    this.dataGridView1.Rows[j].Cells[7].Style.ForeColor = System.Drawing.Color.DarkGreen;
                    this.dataGridView1.Rows[j].Cells[1].Style.BackColor = System.Drawing.Color.LightSkyBlue;
                    this.dataGridView1.Rows[j].Cells[4].Style.BackColor = System.Drawing.Color.LightSkyBlue;
                    this.dataGridView1.Rows[j].Cells[7].Style.BackColor = System.Drawing.Color.LightSkyBlue;
                    this.dataGridView1.Rows[j].Cells[3].Style.BackColor = System.Drawing.Color.LightSkyBlue;
                    j = j + 1;


                    // Four rows are inserted before the last row. The inserted rows take indexes
                    // Count - 1 to Count + 2, the net result goes on Count + 1, and the old last
                    // row moves to Count + 3 to take the grand total.
                    Count = this.dataGridView1.Rows.Count;
                    this.dataGridView1.Rows.Insert(Count - 1, 4);

                    // The net result compares the totals left by the profit and loss read. A NET
                    // LOSS goes on the credit side with its percentage against TotalDr, and
                    // NetProfitAmt takes the larger side.
                    if (Bala1 > TotalSales)
                    {
                        this.dataGridView1[9, Count + 1].Value = "NET LOSS";
                        NetLossAmt = Bala1 - TotalSales;
                        NetLossAmt = Math.Round(NetLossAmt, 2);
                        this.dataGridView1[12, Count + 1].Value = Math.Round(NetLossAmt, 2);
                        this.dataGridView1[13, Count + 1].Value = 0;

                        double NetLoss = NetLossAmt * 100 / TotalDr;
                        NetLoss = Math.Round(NetLoss, 2);
                        this.dataGridView1[15, Count + 1].Value = NetLoss + " %";

                        NetProfitAmt = Bala1;
                        this.dataGridView1.Rows[Count + 1].Cells[9].Style.ForeColor = System.Drawing.Color.DarkGreen;
                        this.dataGridView1.Rows[Count + 1].Cells[12].Style.ForeColor = System.Drawing.Color.DarkGreen;
                        this.dataGridView1.Rows[Count + 1].Cells[15].Style.ForeColor = System.Drawing.Color.DarkGreen;
                        this.dataGridView1.Rows[Count + 1].Cells[9].Style.BackColor = System.Drawing.Color.LightSkyBlue;
                        this.dataGridView1.Rows[Count + 1].Cells[12].Style.BackColor = System.Drawing.Color.LightSkyBlue;
                        this.dataGridView1.Rows[Count + 1].Cells[11].Style.BackColor = System.Drawing.Color.LightSkyBlue;
                        this.dataGridView1.Rows[Count + 1].Cells[15].Style.BackColor = System.Drawing.Color.LightSkyBlue;
                    }
                    else
                    {
                        // A NET PROFIT goes on the debit side with level 0 in column 5 and its
                        // percentage against TotalCr.
                        this.dataGridView1[1, Count + 1].Value = "NET PROFIT";
                        NetLossAmt = TotalSales - Bala1;
                        NetLossAmt = Math.Round(NetLossAmt, 2);
                        this.dataGridView1[4, Count + 1].Value = Math.Round(NetLossAmt, 2);
                        this.dataGridView1[5, Count + 1].Value = 0;
                        NetProfitAmt = TotalSales;
                        double NetProfit = NetLossAmt * 100 / TotalCr;
                        NetProfit = Math.Round(NetProfit, 2);
                        this.dataGridView1[7, Count + 1].Value = NetProfit + " %";
                        this.dataGridView1.Rows[Count + 1].Cells[1].Style.ForeColor = System.Drawing.Color.DarkGreen;
                        this.dataGridView1.Rows[Count + 1].Cells[4].Style.ForeColor = System.Drawing.Color.DarkGreen;
                        this.dataGridView1.Rows[Count + 1].Cells[7].Style.ForeColor = System.Drawing.Color.DarkGreen;
                        this.dataGridView1.Rows[Count + 1].Cells[1].Style.BackColor = System.Drawing.Color.LightSkyBlue;
                        this.dataGridView1.Rows[Count + 1].Cells[3].Style.BackColor = System.Drawing.Color.LightSkyBlue;
                        this.dataGridView1.Rows[Count + 1].Cells[4].Style.BackColor = System.Drawing.Color.LightSkyBlue;
                        this.dataGridView1.Rows[Count + 1].Cells[7].Style.BackColor = System.Drawing.Color.LightSkyBlue;
                    }

                    // Both grand totals are rounded to two places, and the final row, which is
                    // index Count + 3, gets the last-row colours.
                    NetProfitAmt = Math.Round(NetProfitAmt, 2);

                    this.dataGridView1[1, Count + 3].Value = "---TOTAL AMOUNT---";
                    this.dataGridView1[9, Count + 3].Value = "---TOTAL AMOUNT---";
                    this.dataGridView1[4, Count + 3].Value = Math.Round(NetProfitAmt, 2);
                    this.dataGridView1[12, Count + 3].Value = Math.Round(NetProfitAmt, 2);
                    this.dataGridView1.Rows[this.dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                    this.dataGridView1.Rows[this.dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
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
        /// Only visibility changes here: FillGV always writes the percent cells, so switching modes
        /// needs no refill. The Excel export skips hidden columns, so percentages are exported only
        /// in With % mode.
        /// </summary>
        public void Set_Grid()
        {
            try
            {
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
                // The two radio buttons share groupBox1, so one click raises CheckedChanged on
                // both and Set_Grid runs twice with the same result.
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
        /// Only the column 12 cell of a row whose column 9 reads CLOSING STOCK gets the key filter
        /// on its editing control. That label is in column 9 only when xLocForm is D.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell objCell = dataGridView1.CurrentCell;
                int columnIndex = objCell.ColumnIndex;
                int rowIndex = objCell.RowIndex;

                if (columnIndex == 12)
                {
                    if (dataGridView1[9, rowIndex].Value != null)
                    {
                        if (dataGridView1[9, rowIndex].Value.ToString() == "CLOSING STOCK")
                        {
                            // The shared digit-key check from AmiGridView is attached to the
                            // editing control's KeyPress event.
                            e.Control.KeyPress +=
                            new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForRCPT);
                        }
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



        /// <summary>
        /// Opens the closing stock form as a child of the same MDI parent and flags this form so
        /// that coming back to it refreshes the figures.
        /// </summary>
        private void btnClosingStock_Click(object sender, EventArgs e)
        {
            try
            {
                ABM_6.Forms.Voucher.frmclosingStock obj = new ABM_6.Forms.Voucher.frmclosingStock();
                // DirectFlag is set before Show, and this form stays maximized behind the new
                // child.
                obj.DirectFlag = "T";
                WindowState = FormWindowState.Maximized;
                obj.MdiParent = this.MdiParent;
                obj.Show();
                // Set after Show, so the next Activated event refills the grid with the updated
                // closing stock.
                ClosingStockUpdate = "T";

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmTredingAccount_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // One refill per closing stock visit; the flag is reset at once so later
                // activations do not refill again.
                if (ClosingStockUpdate == "T")
                {
                    FillGV();
                    ClosingStockUpdate = "F";
                }

                // chkShowPL starts hidden in the designer and is shown from the first activation
                // on.
                this.chkShowPL.Visible = true;
                // The menu strip in Program.oGlobal is shared between forms, so each activation
                // clears it, adds this form's five items with their handlers and attaches it to
                // this grid.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("Copy", Resources.Copy, new EventHandler(CopyDataGridData_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Show Ledger", null, new EventHandler(this.btnShowLedger_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Update Closing Stock", null, new EventHandler(this.btnClosingStock_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Excel Report", null, new EventHandler(this.btnExcel_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Print", Resources.Print, new EventHandler(this.btnPrint_Click));
                this.dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;

                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void chkShowPL_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // FillGV rebuilds from scratch, because the profit and loss rows are appended
                // after the trading section rather than toggled.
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

        /// <summary>
        /// Copies the grid into report records and opens the trading account report. Any parse or
        /// conversion error lands in the catch, so nothing is opened.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // The delete is called with the machine id before the new rows are saved under the
                // same id.
                ObjLedgerDL.Delete_rpt_finalaccounts(Convert.ToInt64(Program.oGlobal.MacId));

                List<RptFinalAccounts> lst1 = new List<RptFinalAccounts>();
                int Count = this.dataGridView1.Rows.Count;

                // Every row except the last two becomes one record, and Id and SrNo are both i +
                // 1, which keeps grid order.
                for (int i = 0; i < Count - 2; i++)
                {
                    RptFinalAccounts obj = new RptFinalAccounts(Program.MyCmp2, Program.oGlobal);

                    obj.Id__T_Id = i + 1;
                    obj.MacId__T_MacId = Program.oGlobal.MacId;

                    obj.SrNo__T_SrNo = i + 1;
                    obj.Visible__T_Visible = 'Y';

                    // A null or empty cell leaves the matching record field at its default.
                    if (this.dataGridView1[1, i].Value != null)
                    {
                        if (this.dataGridView1[1, i].Value.ToString() != "")
                        {
                            obj.PrtDebitName__T_PrtDebitName = this.dataGridView1[1, i].Value.ToString();
                        }
                    }

                    if (this.dataGridView1[2, i].Value != null)
                    {
                        if (this.dataGridView1[2, i].Value.ToString() != "")
                        {
                            obj.PrtDebiitId__T_PrtDebiitId = Convert.ToInt64(this.dataGridView1[2, i].Value.ToString());
                        }
                    }

                    // The debit amount prefers main column 4 and falls back to sub-amount column
                    // 3; the text is copied as shown, sign suffix included.
                    if (this.dataGridView1[4, i].Value != null && this.dataGridView1[4, i].Value.ToString() != "")
                    {
                        obj.PrtDebitAmt__T_PrtDebitAmt = this.dataGridView1[4, i].Value.ToString();
                    }
                    else
                    {
                        if (this.dataGridView1[3, i].Value != null)
                        {
                            if (this.dataGridView1[3, i].Value.ToString() != "")
                            {
                                obj.PrtDebitAmt__T_PrtDebitAmt = this.dataGridView1[3, i].Value.ToString();
                            }

                        }
                    }

                    if (this.dataGridView1[5, i].Value != null)
                    {
                        if (this.dataGridView1[5, i].Value.ToString() != "")
                        {
                            // int.Parse throws on non-integer level text, and Convert.ToChar below
                            // throws unless the type text is exactly one character; either jumps
                            // to the catch before anything is saved.
                            obj.PrtDLevel__T_PrtDLevel = int.Parse(this.dataGridView1[5, i].Value.ToString());
                        }
                    }

                    if (this.dataGridView1[6, i].Value != null)
                    {
                        if (this.dataGridView1[6, i].Value.ToString() != "")
                        {
                            obj.PrtDType__T_PrtDType = Convert.ToChar(this.dataGridView1[6, i].Value.ToString());
                        }
                    }

                    if (this.dataGridView1[9, i].Value != null)
                    {
                        if (this.dataGridView1[9, i].Value.ToString() != "")
                        {
                            obj.PrtCreditName__T_PrtCreditName = this.dataGridView1[9, i].Value.ToString();
                        }
                    }

                    if (this.dataGridView1[10, i].Value != null)
                    {
                        if (this.dataGridView1[10, i].Value.ToString() != "")
                        {
                            obj.PrtCreditId__T_PrtCreditId = Convert.ToInt64(this.dataGridView1[10, i].Value.ToString());
                        }
                    }

                    // The credit amount prefers column 12 and falls back to column 11, the same
                    // rule as the debit side.
                    if (this.dataGridView1[12, i].Value != null && this.dataGridView1[12, i].Value.ToString() != "")
                    {
                        obj.PrtCreditAmt__T_PrtCreditAmt = this.dataGridView1[12, i].Value.ToString();
                    }
                    else
                    {
                        if (this.dataGridView1[11, i].Value != null)
                        {
                            if (this.dataGridView1[11, i].Value.ToString() != "")
                            {
                                obj.PrtCreditAmt__T_PrtCreditAmt = this.dataGridView1[11, i].Value.ToString();
                            }
                        }
                    }

                    if (this.dataGridView1[13, i].Value != null)
                    {
                        if (this.dataGridView1[13, i].Value.ToString() != "")
                        {
                            obj.PrtCLevel__T_PrtCLevel = int.Parse(this.dataGridView1[13, i].Value.ToString());
                        }
                    }

                    if (this.dataGridView1[14, i].Value != null)
                    {
                        if (this.dataGridView1[14, i].Value.ToString() != "")
                        {
                            obj.PrtCType__T_PrtCType = Convert.ToChar(this.dataGridView1[14, i].Value.ToString());
                        }
                    }

                    // Both balance fields are read from column 4 of the last row, the debit grand
                    // total cell; if that cell is empty, ToString throws and the print ends in the
                    // catch.
                    obj.DebitBal__T_DebitBal = Convert.ToDouble(this.dataGridView1[4, Count - 1].Value.ToString());
                    obj.CreditBal__T_CreditBal = Convert.ToDouble(this.dataGridView1[4, Count - 1].Value.ToString());

                    // FillGV sets Sdate and Edate as its first step, so the fixed caption is used
                    // only if no fill has run; otherwise the period is reformatted as dd/MM/yyyy.
                    if (Sdate == "" && Edate == "")
                    {
                        obj.Extra3__T_Extra3 = "01-04-2012  to 31-12-2012 ";
                    }
                    else
                    {
                        DateTime t1 = Convert.ToDateTime(Sdate);
                        DateTime t2 = Convert.ToDateTime(Edate);
                        obj.Extra3__T_Extra3 = t1.ToString("dd/MM/yyyy") + " to " + t2.ToString("dd/MM/yyyy");

                    }

                    // The report title follows chkShowPL, so it matches what the grid holds.
                    if (chkShowPL.Checked == false)
                    {
                        obj.Extra2__T_Extra2 = " Trading Account ";
                    }
                    else
                    {
                        obj.Extra2__T_Extra2 = " Trading Account And Profit & Loss ";
                    }

                    lst1.Add(obj);

                }

                // All records are saved in one call after the loop.
                RptFinalAccounts obj2 = new RptFinalAccounts(Program.MyCmp2, Program.oGlobal);
                obj2.SaveIntoRptFinalAccounts(lst1);


                string ReportToPreview = "rptTradingAccountNew.rpt";

                // The viewer gets the report file name and path and declares three parameter
                // fields, and the first is set to the machine id under which the rows were just
                // saved.
                ABM_6.Reports.Master.rptViewerCustomer obj3 = new ABM_6.Reports.Master.rptViewerCustomer();
                obj3.ReportName = ReportToPreview.ToString();
                obj3.ReportPath = Program.oGlobal.RptPath;
                obj3.ParameterFieldCount = 3;
                obj3.item[0] = Program.oGlobal.MacId.ToString();
                obj3.Show();


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs only when the grid has rows. Unlike the other handlers, errors here are only shown,
        /// not logged.
        /// </summary>
        private void btnExcel_Click(object sender, EventArgs e)
        {
            if (dataGridView1.Rows.Count > 0)
            {
                try
                {
                    SaveFileDialog save = new SaveFileDialog();

                    string Name = "";
                    if (save.ShowDialog() == DialogResult.OK)
                    {
                        Name = save.FileName;
                    }

                    // A cancelled dialog leaves Name empty, and the export stops here.
                    if (Name == "")
                    {
                        return;
                    }

                    // ".xls" is always appended to the chosen name, and the content is
                    // tab-separated text; "report" becomes "report.xls" and "report.xls" becomes
                    // "report.xls.xls".
                    StreamWriter fs = new StreamWriter(Name + ".xls");

                    // The header row lists only visible columns, in upper case with a tab after
                    // each, so hidden percent columns are left out.
                    for (int i = 0; i < dataGridView1.Columns.Count; i++)
                    {
                        if (dataGridView1.Columns[i].Visible == true)
                        {
                            fs.Write(dataGridView1.Columns[i].HeaderText.ToString().ToUpper() + "\t");
                        }
                    }
                    fs.WriteLine();
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        for (int j = 0; j < dataGridView1.Columns.Count; j++)
                        {
                            if (dataGridView1.Columns[j].Visible == true)
                            {
                                // A null cell writes a bare tab so the values that follow stay
                                // under their own headers.
                                if (dataGridView1[j, i].Value != null)
                                    fs.Write(Convert.ToString(dataGridView1[j, i].Value) + "\t");
                                else
                                    fs.Write("\t");
                            }
                        }
                        fs.WriteLine();
                    }
                    fs.Close();
                    MessageBox.Show("Data Exported Successfully");
                }
                catch (Exception Ex)
                {
                    MessageBox.Show(Ex.Message);
                }
            }
        }

        /// <summary>
        /// Clears the four selected ids in the global object and replaces
        /// Program.frmZTradingAccount with a new instance, so that reference no longer points at
        /// this closed form.
        /// </summary>
        private void frmTredingAccount_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZTradingAccount = new frmTredingAccount();

        }

        private void btnShowLedger_Click(object sender, EventArgs e)
        {
            // Only debit-side column 2 is checked for an id, so clicking a header row, a total row
            // or a row whose left side is blank does nothing. There is no try block here, so
            // exceptions go to the caller.
            int i = this.dataGridView1.CurrentRow.Index;

            if (dataGridView1[2, i].Value == null || dataGridView1[2, i].Value.ToString() == "")
            {

            }
            else
            {
                // Opens the register as a child of the same MDI parent for the row's account id
                // and name; Program.Reportflag is set to Purchase Register before Show.
                ABM_6.Reports.Register.FrmSalesRegister obj = new ABM_6.Reports.Register.FrmSalesRegister();
                obj.AccountId = Convert.ToInt32(this.dataGridView1[2, i].Value.ToString());
                obj.AcountName = this.dataGridView1[1, i].Value.ToString();
                Program.Reportflag = "Purchase Register";

                obj.MdiParent = this.MdiParent;
                obj.Show();

            }

        }

        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking a row does the same as the Show Ledger button.
            btnShowLedger_Click(sender, e);
        }

        private void ChkAll_CheckedChanged(object sender, EventArgs e)
        {
            // Refills the grid to include or leave out trading entries whose Amount is zero or
            // negative, once Load has finished.
            if (FilterFlag == "T")
            {
                FillGV();
            }
        }

        private void cmbFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The same FilterFlag gate as the other refill handlers.
            if (FilterFlag == "T")
            {
                FillGV();
            }
        }

        private void CopyDataGridData_Click(object sender, EventArgs e)
        {
            // Copying is handed to AmiGridView, which takes the grid by reference.
            AmiGridView.CopyDataGridData(ref this.dataGridView1);
        }

        private void amPeriod_PeriodChanged()
        {
            // A new period means new Sdate and Edate values, so the whole grid is rebuilt with
            // them once Load has finished.
            if (FilterFlag == "T")
            {
                FillGV();
            }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Runs the balance check; the grid itself is not refilled here.
            ABM_6.Forms.Utilites.frmCheckBalance.CheckBalance();
        }
    }
}
