/*
 * Builds a two-sided profit and loss statement in a grid for the period chosen in amPeriod, with
 * expenses on the left columns and incomes on the right, and lets the user print it, export it,
 * search it or open a group's ledger. On load the form sets the period to the financial year,
 * fills the grid once through fillGV and only then sets FilterFlag to "T", so later period changes
 * refill the grid but the setup itself does not. fillGV stores the period strings in Sdate and
 * Edate, which btnPrint_Click reads later. Printing and export both read back what fillGV placed
 * in the grid's cells, so they rely on its column layout and row order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ABM6_Reports.Defination;
using System.IO;
using System.Reflection;
using ABM6_Reports.DataLayer;
using ABM6_Account.Defination;

namespace ABM_6.Reports.FinalAccounts
{
    public partial class frmProfitLoss : Form
    {
        #region "Variable Declarations"

        /// <summary>
        /// Rebuilt by each catch block in this form before it is both shown to the user and written
        /// to the exception log.
        /// </summary>
        private string LogMessage = "";
        /// <summary>
        /// One data-access object serves every grid fill, and also the delete call made before
        /// printing.
        /// </summary>
        LedgerDL ObjLedgerDL = new LedgerDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Written by fillGV as yyyy-MM-dd text; btnPrint_Click parses them back to dates for the
        /// period line it sends to the report.
        /// </summary>
        string Sdate = "", Edate = "";
        string Year = DateTime.Now.Year.ToString();
        /// <summary>
        /// Stays "F" until the first fillGV in Load has finished, so the period-change handler
        /// cannot trigger a second fill while the form is being set up.
        /// </summary>
        string FilterFlag = "F";

        #endregion

        #region "default constructor"

        /// <summary>
        /// Only builds the controls; the grid layout, theme, context menu and first data fill all
        /// happen in frmProfitLoss_Load.
        /// </summary>
        public frmProfitLoss()
        {
            InitializeComponent();
        }

        #endregion

        #region "Events"

        //form load
        private void frmProfitLoss_Load(object sender, EventArgs e)
        {
            try
            {
                // Each step in Load sits inside this try, so a failure in any of them shows a
                // message and is logged, and the form still opens.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // The grid columns must exist before fillGV, which writes cells by fixed index
                // from 1 to 15.
                AddColumn();
                Weldano.AmiTheme2016.ApplyTheme(this);

                // The designer already has rdWithOutPer checked, and setting a radio button to the
                // value it already has raises no event. Checking rdWithPer first and then
                // rdWithOutPer makes each CheckedChanged fire, so Set_Grid runs and the percentage
                // columns start hidden.
                rdWithPer.Checked = true;

                rdWithOutPer.Checked = true;

                //Add menu Items
                Program.oGlobal.CMenuStrip.Items.Clear();
                // The context menu strip is shared through Program.oGlobal, so it is cleared and
                // refilled here with this form's handlers before being attached to the grid.
                Program.oGlobal.CMenuStrip.Items.Add("Copy", ABM_6.Properties.Resources.Copy, new EventHandler(CopyDataGridData_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Show Ledger", null, new EventHandler(this.btnShowLedger_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Excel Report", null, new EventHandler(this.btnExcel_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print, new EventHandler(this.btnPrint_Click));
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;

                // Builds the financial year from 1 April of Program.Year1 to 31 March of
                // Program.Year2; for example, years 2023 and 2024 give 2023-04-01 to 2024-03-31.
                string F = Program.Year1 + "-04-01";
                string T = Program.Year2 + "-03-31";
                amPeriod.FromDate = Convert.ToDateTime(F);
                amPeriod.ToDate = Convert.ToDateTime(T);

                //Set the periods as parameters
                amPeriod.Period = "DATEWISE";
                // Period is set to DATEWISE and then to MONTHWISE in that order, and Month is then
                // given the all-months entry. PeriodChanged does not refill the grid here because
                // FilterFlag is still "F".
                amPeriod.Period = "MONTHWISE";
                amPeriod.Month = "-------All-------";

                fillGV();
                // From here on, a period change in amPeriod calls fillGV again.
                FilterFlag = "T";

                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        //add column to gridview
        public void AddColumn()
        {
            try
            {
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                Weldano.AmiGridView.SetGridViewList("ProfitLossAccount", ref dataGridView1);

                dataGridView1.RowHeadersVisible = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //KeyDown Event
        private void frmProfitLoss_KeyDown(object sender, KeyEventArgs e)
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
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //cancel button
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //Fill gridview
        public void fillGV()
        {
            try
            {
                // The chosen period is kept as text so that every data-layer call in this fill
                // uses the same bounds.
                Sdate = amPeriod.FromDate.ToString("yyyy-MM-dd");
                Edate = amPeriod.ToDate.ToString("yyyy-MM-dd");



                Double NetInflow = 0;
                Double NetOutflow = 0;
                Double tmpCount = 0;
                Double TmpOutFlow = 0;
                Double TmpInflow = 0;
                Double Total_Inflow = 0;
                Double Total_OutFlow = 0;


                List<SettingFA> olist = new List<SettingFA>();
                // Total_OutFlow and Total_Inflow are filled by reference. They are shown in the
                // Purchase and Sales boxes and are the divisors for every percentage in this
                // method.
                olist = ObjLedgerDL.ReadAmtForTradingNew(Sdate, Edate, ref Total_OutFlow, ref Total_Inflow,Program.CurrentYear);

                txtPurchase.Text = Total_OutFlow.ToString();
                txtSales.Text = Total_Inflow.ToString();

                Double DrSum = 0;
                Double CrSum = 0;

                // Each fill starts from an empty grid. The left side counts its rows with i and
                // the right side with j, both starting at row 0, so the two sides share rows from
                // the top.
                dataGridView1.Rows.Clear();

                int i = 0;
                int j = 0;

                //including trading details
                List<SettingFA> olist2 = new List<SettingFA>();
                Double Total_Purchase = 0;
                Double Totoal_Sales = 0;

                // The same trading read is made again into a separate pair of totals, so that the
                // stock adjustment below changes only this pair and leaves the divisors untouched.
                olist2 = ObjLedgerDL.ReadAmtForTradingNew(Sdate, Edate, ref Totoal_Sales, ref Total_Purchase, Program.CurrentYear);

                // Add opening stock and closing in purchase and stock
                Double TotalOpeningClosingAmount = 0;
                string OpStk_Type = "" ;
                string ClStk_Type = "";
                
                // The returned value sk adjusts Totoal_Sales, while TotalOpeningClosingAmount,
                // filled by reference, adjusts Total_Purchase. A type of "D" adds the amount and
                // any other type, including an empty one, subtracts it.
                double sk = ObjLedgerDL.GetOpeningClosingStock(ref TotalOpeningClosingAmount, ref OpStk_Type, ref ClStk_Type, Program.CurrentYear);

                if (OpStk_Type == "D")
                    Totoal_Sales += sk;
                else
                    Totoal_Sales -= sk;

                if (ClStk_Type == "D")
                    Total_Purchase += TotalOpeningClosingAmount;
                else
                    Total_Purchase -= TotalOpeningClosingAmount;

                // The gross result always takes row 0. When Total_Purchase exceeds Totoal_Sales,
                // the difference goes to the right side as GROSS PROFIT and j moves past it;
                // otherwise it goes to the left side as GROSS LOSS and i moves past it. For
                // example, 1000 against 800 gives GROSS PROFIT 200.
                if (Total_Purchase > Totoal_Sales)
                {
                    dataGridView1.Rows.Add();
                    dataGridView1[9, 0].Value = "GROSS PROFIT";
                    TmpInflow = Total_Purchase - Totoal_Sales;
                    TmpInflow = Math.Round(TmpInflow, 2);
                    dataGridView1[12, 0].Value = Math.Round(TmpInflow, 2);
                    dataGridView1[13, 0].Value = 0;
                    // For example, a gross amount of 200 against a Total_Inflow of 5000 gives 4 %.
                    // If the divisor is 0, double division gives Infinity or NaN instead of
                    // throwing, and that text is shown in the cell.
                    Double d = ((TmpInflow * 100) / Total_Inflow);
                    d = Math.Round(d, 2);
                    dataGridView1[15, 0].Value = d + " %";
                    dataGridView1.Rows[0].Cells[9].Style.ForeColor = System.Drawing.Color.Black;
                    dataGridView1.Rows[0].Cells[12].Style.ForeColor = System.Drawing.Color.Black;
                    dataGridView1.Rows[0].Cells[15].Style.ForeColor = System.Drawing.Color.Black;
                    dataGridView1.Rows[0].Cells[9].Style.BackColor = Color.LightSkyBlue;

                    dataGridView1.Rows[0].Cells[12].Style.BackColor = Color.LightSkyBlue;
                    dataGridView1.Rows[0].Cells[11].Style.BackColor = Color.LightSkyBlue;
                    dataGridView1.Rows[0].Cells[15].Style.BackColor = Color.LightSkyBlue;
                    j++;
                }
                else
                {
                    // An equal purchase and sales figure also comes here, and shows GROSS LOSS
                    // with an amount of 0.
                    dataGridView1.Rows.Add();
                    dataGridView1[1, 0].Value = "GROSS LOSS";
                    TmpOutFlow = Totoal_Sales - Total_Purchase;


                    TmpOutFlow = Math.Round(TmpOutFlow, 2);
                    dataGridView1[4, 0].Value = Math.Round(TmpOutFlow, 2);
                    dataGridView1[5, 0].Value = 0;
                    // The loss side uses Total_OutFlow as its divisor, unlike the profit branch,
                    // which uses Total_Inflow.
                    Double d = ((TmpOutFlow * 100) / Total_OutFlow);

                    d = Math.Round(d, 2);
                    dataGridView1[7, 0].Value = d + " %";
                    dataGridView1.Rows[0].Cells[1].Style.ForeColor = System.Drawing.Color.Black;
                    dataGridView1.Rows[0].Cells[4].Style.ForeColor = System.Drawing.Color.Black;
                    dataGridView1.Rows[0].Cells[7].Style.ForeColor = System.Drawing.Color.Black;
                    dataGridView1.Rows[0].Cells[1].Style.BackColor = Color.LightSkyBlue;
                    dataGridView1.Rows[0].Cells[4].Style.BackColor = Color.LightSkyBlue;
                    dataGridView1.Rows[0].Cells[3].Style.BackColor = Color.LightSkyBlue;
                    dataGridView1.Rows[0].Cells[7].Style.BackColor = Color.LightSkyBlue;
                    i++;
                }


                List<SettingFA> olist1 = new List<SettingFA>();
                // TmpOutFlow and TmpInflow go in holding the gross result from above, with 0 on
                // the side that was not used. Whatever the call leaves in them decides the net row
                // further down.
                olist1 = ObjLedgerDL.ReadAmtForProfitLossNew(Sdate, Edate, ref TmpOutFlow, ref TmpInflow, Program.CurrentYear);
                int OlistCount = olist1.Count;
                int Loopcount;

                // Groups with level 0 or with an amount of 0 or less are skipped. Any type other
                // than "E" or "I" adds no row.
                for (Loopcount = 0; Loopcount < OlistCount; Loopcount++)
                {

                    // Expense rows go on the left at row i. Each call to Rows.Add appends a row at
                    // the bottom whichever side is filled, so the grid ends with at least as many
                    // rows as the longer side needs.
                    if (olist1[Loopcount].Type__T_Type == "E")
                    {
                        if (olist1[Loopcount].Level__T_Level == 0)
                        { }
                        else
                        {
                            if (olist1[Loopcount].Amount > 0)
                            {
                                dataGridView1.Rows.Add();
                                dataGridView1[1, i].Value = olist1[Loopcount].GrpDisplayName__T_GrpDisplayName;
                                dataGridView1[2, i].Value = olist1[Loopcount].GrpId__T_GrpId;
                                // The amount is stored as text with its D or C sign appended, so
                                // later code that reads this cell gets a string and not a number.
                                dataGridView1[4, i].Value = Math.Round(olist1[Loopcount].Amount, 2) + " " + olist1[Loopcount].sign.ToString();
                                dataGridView1[5, i].Value = olist1[Loopcount].Level__T_Level;
                                dataGridView1[6, i].Value = olist1[Loopcount].Type__T_Type;
                                // The left running total subtracts credit-signed amounts and adds
                                // all others. For example, 500 D and 100 C give a total of 400.
                                if (olist1[Loopcount].sign == 'C')
                                    NetInflow -= olist1[Loopcount].Amount;
                                else
                                    NetInflow += olist1[Loopcount].Amount;
                                Double d = ((olist1[Loopcount].Amount * 100) / Total_Inflow);
                                d = Math.Round(d, 2);
                                dataGridView1[7, i].Value = d + " %";
                                i++;
                            }
                        }
                    }


                    // Income rows go on the right at row j, in columns 9 to 15, mirroring the
                    // expense layout.
                    if (olist1[Loopcount].Type__T_Type == "I")
                    {
                        if (olist1[Loopcount].Level__T_Level == 0)
                        { }
                        else
                        {
                            if (olist1[Loopcount].Amount > 0)
                            {
                                dataGridView1.Rows.Add();
                                dataGridView1[9, j].Value = olist1[Loopcount].GrpDisplayName__T_GrpDisplayName;
                                dataGridView1[10, j].Value = olist1[Loopcount].GrpId__T_GrpId;
                                dataGridView1[13, j].Value = olist1[Loopcount].Level__T_Level;
                                dataGridView1[14, j].Value = olist1[Loopcount].Type__T_Type;
                                dataGridView1[12, j].Value = Math.Round(olist1[Loopcount].Amount, 2) + "  " + olist1[Loopcount].sign.ToString();
                                // The right running total is signed the other way: debit-signed
                                // amounts subtract and all others add.
                                if (olist1[Loopcount].sign == 'D')
                                    NetOutflow -= olist1[Loopcount].Amount;
                                else
                                    NetOutflow += olist1[Loopcount].Amount;
                                Double d = ((olist1[Loopcount].Amount * 100) / Total_OutFlow);
                                d = Math.Round(d, 2);
                                dataGridView1[15, j].Value = d + " %";
                                j++;
                            }
                        }
                    }
                }
                // The right Total row goes at the first free right-side row j. A negative total is
                // shown as its absolute value with D, so -150 becomes "150 D"; zero or more shows
                // with C.
                NetOutflow = Math.Round(NetOutflow, 2, MidpointRounding.AwayFromZero);
                dataGridView1[9, j].Value = "Total";
                if (NetOutflow < 0)
                    dataGridView1[12, j].Value = (-1 * NetOutflow) + " D";
                else
                    dataGridView1[12, j].Value = NetOutflow + " C";
                dataGridView1.Rows[j].Cells[9].Style.ForeColor = System.Drawing.Color.Black;
                dataGridView1.Rows[j].Cells[12].Style.ForeColor = System.Drawing.Color.Black;
                dataGridView1.Rows[j].Cells[15].Style.ForeColor = System.Drawing.Color.Black;
                dataGridView1.Rows[j].Cells[9].Style.BackColor = Color.LightSkyBlue;

                dataGridView1.Rows[j].Cells[12].Style.BackColor = Color.LightSkyBlue;
                dataGridView1.Rows[j].Cells[11].Style.BackColor = Color.LightSkyBlue;
                dataGridView1.Rows[j].Cells[15].Style.BackColor = Color.LightSkyBlue;
                j++;
                // On the left a negative total is shown with C and anything else with D, the
                // opposite of the right side's letters.
                NetInflow = Math.Round(NetInflow, 2, MidpointRounding.AwayFromZero);
                if (NetInflow < 0)
                    dataGridView1[4, i].Value = (-1 * NetInflow) + " C";
                else
                    dataGridView1[4, i].Value = NetInflow + " D";
                dataGridView1[1, i].Value = "Total";
                dataGridView1.Rows[i].Cells[1].Style.ForeColor = System.Drawing.Color.Black;
                dataGridView1.Rows[i].Cells[4].Style.ForeColor = System.Drawing.Color.Black;
                dataGridView1.Rows[i].Cells[7].Style.ForeColor = System.Drawing.Color.Black;
                dataGridView1.Rows[i].Cells[1].Style.BackColor = Color.LightSkyBlue;
                dataGridView1.Rows[i].Cells[4].Style.BackColor = Color.LightSkyBlue;
                dataGridView1.Rows[i].Cells[7].Style.BackColor = Color.LightSkyBlue;
                dataGridView1.Rows[i].Cells[3].Style.BackColor = Color.LightSkyBlue;
                i++;

                // Five blank rows are inserted just before the current last row, which moves that
                // row down by five. For example, with 8 rows the rows inserted are 7 to 11, the
                // old last row becomes row 12 (8 + 4), and the net row below is written to row 9.
                OlistCount = dataGridView1.Rows.Count;
                dataGridView1.Rows.Insert(OlistCount - 1, 5);

                // The net row uses the values that TmpOutFlow and TmpInflow hold after the
                // profit-and-loss read. A larger outflow puts NET LOSS on the right; otherwise,
                // including when the two are equal, NET PROFIT goes on the left. For example, 1200
                // against 900 gives NET LOSS 300.
                if (TmpOutFlow > TmpInflow)
                {
                    dataGridView1[9, OlistCount + 1].Value = "NET LOSS";
                    DrSum = TmpOutFlow - TmpInflow;
                    DrSum = Math.Round(DrSum, 2);
                    dataGridView1[12, OlistCount + 1].Value = Math.Round(DrSum, 2, MidpointRounding.AwayFromZero);
                    dataGridView1[13, OlistCount + 1].Value = 0;
                    Double d = ((DrSum * 100) / Total_OutFlow);
                    d = Math.Round(d, 2);
                    dataGridView1[15, OlistCount + 1].Value = d + " %";

                    // tmpCount keeps the larger of the two figures, which becomes the grand total
                    // shown on both sides.
                    tmpCount = TmpOutFlow;
                    tmpCount = Math.Round(tmpCount, 2);
                    dataGridView1.Rows[OlistCount + 1].Cells[9].Style.ForeColor = System.Drawing.Color.Black;
                    dataGridView1.Rows[OlistCount + 1].Cells[12].Style.ForeColor = System.Drawing.Color.Black;
                    dataGridView1.Rows[OlistCount + 1].Cells[15].Style.ForeColor = System.Drawing.Color.Black;
                    dataGridView1.Rows[OlistCount + 1].Cells[9].Style.BackColor = Color.LightSkyBlue;

                    dataGridView1.Rows[OlistCount + 1].Cells[12].Style.BackColor = Color.LightSkyBlue;
                    dataGridView1.Rows[OlistCount + 1].Cells[11].Style.BackColor = Color.LightSkyBlue;
                    dataGridView1.Rows[OlistCount + 1].Cells[15].Style.BackColor = Color.LightSkyBlue;
                }

                else
                {
                    dataGridView1[1, OlistCount + 1].Value = "NET PROFIT";
                    CrSum = TmpInflow - TmpOutFlow;
                    CrSum = Math.Round(CrSum, 2);
                    dataGridView1[4, OlistCount + 1].Value = Math.Round(CrSum, 2, MidpointRounding.AwayFromZero);
                    dataGridView1[5, OlistCount + 1].Value = 0;
                    // In this branch the grand total is the inflow figure. With equal figures the
                    // net profit is 0 and both grand totals equal that shared amount.
                    tmpCount = TmpInflow;
                    tmpCount = Math.Round(tmpCount, 2);
                    Double d = ((CrSum * 100) / Total_Inflow);
                    d = Math.Round(d, 2);
                    dataGridView1[7, OlistCount + 1].Value = d + " %";
                    dataGridView1.Rows[OlistCount + 1].Cells[1].Style.ForeColor = System.Drawing.Color.Black;
                    dataGridView1.Rows[OlistCount + 1].Cells[4].Style.ForeColor = System.Drawing.Color.Black;
                    dataGridView1.Rows[OlistCount + 1].Cells[7].Style.ForeColor = System.Drawing.Color.Black;
                    dataGridView1.Rows[OlistCount + 1].Cells[1].Style.BackColor = Color.LightSkyBlue;

                    dataGridView1.Rows[OlistCount + 1].Cells[3].Style.BackColor = Color.LightSkyBlue;
                    dataGridView1.Rows[OlistCount + 1].Cells[4].Style.BackColor = Color.LightSkyBlue;
                    dataGridView1.Rows[OlistCount + 1].Cells[7].Style.BackColor = Color.LightSkyBlue;
                }
                tmpCount = Math.Round(tmpCount, 2, MidpointRounding.AwayFromZero);
                // Row OlistCount + 4 is the row that was last before the five rows were inserted,
                // so both TOTAL AMOUNT labels and the colour changes below land on the bottom row
                // of the grid.
                dataGridView1[1, OlistCount + 4].Value = "---TOTAL AMOUNT---";
                dataGridView1[9, OlistCount + 4].Value = "---TOTAL AMOUNT---";
                dataGridView1[4, OlistCount + 4].Value = Math.Round(tmpCount, 2);
                dataGridView1[12, OlistCount + 4].Value = Math.Round(tmpCount, 2);
                dataGridView1.Rows[OlistCount + 4].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                // Rows.Count - 1 is the same bottom row that gets its back colour on the line
                // above, so it now gets its fore colour as well.
                dataGridView1.Rows[dataGridView1.Rows.Count-1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
           
        }

        /// <summary>
        /// Sends the grid to the report in three steps: delete this machine's earlier rows, save
        /// one record per grid row, then open the viewer. The same MacId is used to delete the
        /// rows, to tag each record and as the viewer's first parameter.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
               
                //delete existing rows
                ObjLedgerDL.Delete_rpt_finalaccounts(Program.oGlobal.MacId);

                //prepare data for sripping
                List<RptFinalAccounts> olist = new List<RptFinalAccounts>();
                // The loop sends rows from the top and leaves out the last two rows of the grid.
                int RowCount = dataGridView1.Rows.Count;
                for (int i = 0; i < ( RowCount - 2); i++)
                {
                    RptFinalAccounts obj = new RptFinalAccounts(Program.MyCmp2, Program.oGlobal);
                    obj.Id__T_Id = (i +1);
                    obj.MacId__T_MacId = Program.oGlobal.MacId;
                    obj.SrNo__T_SrNo = i+1;
                    obj.Visible__T_Visible = 'Y';

                    // Each side's cells are copied only when they hold a value. Name, id, amount,
                    // type and level come from columns 1, 2, 4, 6 and 5 on the left and from
                    // columns 9, 10, 12, 14 and 13 on the right, matching what fillGV writes.
                    if (dataGridView1[1, i].Value != null)
                        if (dataGridView1[1, i].Value.ToString()!="")
                            obj.PrtDebitName__T_PrtDebitName = dataGridView1[1, i].Value.ToString();
                    if (dataGridView1[2, i].Value != null)
                        if (dataGridView1[2, i].Value.ToString() != "")
                            obj.PrtDebiitId__T_PrtDebiitId =Convert.ToInt64(dataGridView1[2, i].Value.ToString());
                    if (dataGridView1[4, i].Value != null)
                        if (dataGridView1[4, i].Value.ToString() != "")
                            obj.PrtDebitAmt__T_PrtDebitAmt = dataGridView1[4, i].Value.ToString();
                    // Unlike the other cells, the level cell is parsed without an empty-text
                    // check, so it must hold a whole number whenever it is not null.
                    if (dataGridView1[5, i].Value != null)
                        obj.PrtDLevel__T_PrtDLevel = int.Parse(dataGridView1[5, i].Value.ToString());
                    if (dataGridView1[6, i].Value != null)
                        obj.PrtDType__T_PrtDType = Convert.ToChar(dataGridView1[6, i].Value.ToString());

                    if (dataGridView1[9, i].Value != null)
                        if (dataGridView1[9, i].Value.ToString() != "")
                            obj.PrtCreditName__T_PrtCreditName = dataGridView1[9, i].Value.ToString();
                    if (dataGridView1[10, i].Value != null)
                        if (dataGridView1[10, i].Value.ToString() != "")
                            obj.PrtCreditId__T_PrtCreditId = Convert.ToInt64(dataGridView1[10, i].Value.ToString());
                    if (dataGridView1[12, i].Value != null)
                        if (dataGridView1[12, i].Value.ToString() != "")
                            obj.PrtCreditAmt__T_PrtCreditAmt = dataGridView1[12, i].Value.ToString();
                    if (dataGridView1[13, i].Value != null)
                        if (dataGridView1[13, i].Value.ToString() != "")
                            obj.PrtCLevel__T_PrtCLevel = int.Parse(dataGridView1[13, i].Value.ToString());
                    if (dataGridView1[14, i].Value != null)
                        if (dataGridView1[14, i].Value.ToString() != "")
                            obj.PrtCType__T_PrtCType = Convert.ToChar(dataGridView1[14, i].Value.ToString());

                    // Both balances are read from column 4 of the last row, the left TOTAL AMOUNT
                    // that fillGV writes there, and that cell must convert to a double.
                    obj.DebitBal__T_DebitBal = Convert.ToDouble(dataGridView1[4, RowCount - 1].Value.ToString());
                    obj.CreditBal__T_CreditBal = Convert.ToDouble(dataGridView1[4, RowCount - 1].Value.ToString());
                    // Once fillGV has run, Sdate and Edate are never empty, so the period text is
                    // usually rebuilt from them in dd/MM/yyyy form.
                    if (Sdate == "" && Edate == "")
                    {
                        obj.Extra3__T_Extra3 = "01-04-2012  to 31-12-2012 ";
                    }
                    else
                    {
                        DateTime tmp1 = Convert.ToDateTime(Sdate);
                        DateTime tmp2 = Convert.ToDateTime(Edate);
                        obj.Extra3__T_Extra3 = tmp1.ToString("dd/MM/yyyy") + " to " + tmp2.ToString("dd/MM/yyyy");
                    }
                    olist.Add(obj);
                }


                RptFinalAccounts obj1 = new RptFinalAccounts(Program.MyCmp2, Program.oGlobal);
                // The records are saved as a single list after the loop, so no report rows exist
                // until every grid row has been read without error.
                obj1.SaveIntoRptFinalAccounts(olist);



                string repname = "rptProfitLoss.rpt";
                ABM_6.Reports.Master.rptViewerCustomer oview = new ABM_6.Reports.Master.rptViewerCustomer();
                oview.ReportName = repname.ToString();
                oview.ReportPath = Program.oGlobal.RptPath;
                // The viewer is told it has three parameters, but only the first one is filled
                // here, with the machine id.
                oview.ParameterFieldCount = 3;
                oview.item[0] = Program.oGlobal.MacId.ToString();
                oview.Show();


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //Set Grid
        public void Set_Grid()
        {
            // Columns 7 and 15 hold the percentage text for the left and right sides, so one radio
            // choice controls both.
            try
            {
                if (rdWithOutPer.Checked)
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

        //without % checked
        private void rdWithOutPer_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Both radio buttons call Set_Grid, which reads the checked state itself, so it
                // gives the same result whichever button raised the event.
                Set_Grid();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //with % checked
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

        //Search
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                // The hint text is treated as an empty search box, so leaving the box with only
                // the hint in it does not start a search.
                if (txtSerch.Text != "type what you looking")
                {
                    Weldano.AmiGridView.Serch(ref dataGridView1, ref txtSerch);
                }


                // An empty box still passes the check above and is searched first; it is then
                // given the hint text back.
                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //Export to excel
        private void btnExcel_Click(object sender, EventArgs e)
        {
            // Writes tab-separated text to the chosen name with .xls added, so Excel can open it.
            // Only visible columns are written, so the percentage columns appear only when With %
            // is selected.
            if (dataGridView1.Rows.Count > 0)
            {
                try
                {
                    SaveFileDialog saveFileDialog = new SaveFileDialog();
                    string sFileName = "";
                    // Cancelling the save dialog returns before any file is created.
                    if (saveFileDialog.ShowDialog() == DialogResult.OK) sFileName = saveFileDialog.FileName;
                    else return;
                    StreamWriter textWriter = new StreamWriter(sFileName + ".xls");

                    for (int j = 0; j < dataGridView1.Columns.Count; j++)
                    //The Datagrid column names
                    {
                        if (dataGridView1.Columns[j].Visible)
                        { textWriter.Write(dataGridView1.Columns[j].HeaderText.ToString().ToUpper() + "\t"); }
                    }
                    textWriter.WriteLine();


                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    // load individual rows in a tuple
                    {

                        for (int j = 0; j < dataGridView1.Columns.Count; j++)
                        // extract column in a tuple
                        {
                            if (dataGridView1.Columns[j].Visible)
                            {
                                if (dataGridView1[j, i].Value != null)
                                {
                                    textWriter.Write(Convert.ToString(dataGridView1[j, i].Value) + "\t");
                                }
                                else
                                {
                                    // Writing a tab for an empty cell keeps later values under the
                                    // right header.
                                    textWriter.Write("\t");                                // if nothing in cell insert a tab
                                }
                            }
                        }
                        textWriter.WriteLine();                        // when a row is read move to the next line.
                    }
                    textWriter.Close();
                    MessageBox.Show("Data Exported Successfully");
                }
                catch (Exception ex)
                {
                    // Errors here are only shown in a message box and are not written to the
                    // exception log, unlike the other handlers.
                    MessageBox.Show(ex.Message);
                }
            }
        }

        //on form closed
        private void frmProfitLoss_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clears the shared selection ids held in Program.oGlobal when the form closes.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;

            // A closed form cannot be shown again, so the shared reference is replaced with a new
            // instance for the next time this report is opened.
            Program.frmZProfitLoss = new frmProfitLoss();
        }

        //Show Ledger
        private void btnShowLedger_Click(object sender, EventArgs e)
        {
            // The group id is read from the side of the current cell: column 2 on the expense side,
            // column 10 on the income side. Rows without an id there, such as totals and net rows,
            // do nothing.
            int i = dataGridView1.CurrentRow.Index;
            // Column 9 and above belong to the income side, so a selected cell there points to the
            // right-hand group id; any other cell, or no current cell, uses the left-hand id.
            int c = (dataGridView1.CurrentCell != null && dataGridView1.CurrentCell.ColumnIndex >= 9) ? 10 : 2;

            if (dataGridView1[c, i].Value == null || dataGridView1[c, i].Value.ToString() == "") { return; }

            // Opens a separate ledger window under the same MDI parent; the name comes from the
            // column just left of the id, which is column 1 or 9.
            Ledger.frmLedgerReport oLedgerReport = new Ledger.frmLedgerReport();
            oLedgerReport.AccountId = Convert.ToInt32(dataGridView1[c, i].Value.ToString());
            oLedgerReport.AccuntName = dataGridView1[c - 1, i].Value.ToString();
            oLedgerReport.MdiParent = this.MdiParent;
            oLedgerReport.Show();
        }

        //Mousedouble clicked
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            // A double-click does the same as the Show Ledger button, including doing nothing on
            // rows that have no group id.
            btnShowLedger_Click(sender, e);
        }

        private void ChkAll_CheckedChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {

                fillGV();
            }
        }

        private void cmbFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                fillGV();
            }
        }

        //Copy text context menu
        private void CopyDataGridData_Click(object sender, System.EventArgs e)
        {
            // The Copy item in the shared context menu calls this handler, which passes the grid
            // by reference to the shared copy helper.
            Weldano.AmiGridView.CopyDataGridData(ref dataGridView1);
        }

        /// <summary>
        /// Raised by amPeriod whenever the period changes; the grid is rebuilt for the new dates
        /// only after loading has set FilterFlag to "T".
        /// </summary>
        private void amPeriod_PeriodChanged()
        {
            if (FilterFlag == "T")
            {
                fillGV();
            }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Runs the shared balance check only. It does not call fillGV, so the grid keeps its
            // current contents until the period changes.
            Forms.Utilites.frmCheckBalance.CheckBalance();
        }

        #endregion
    }
}
