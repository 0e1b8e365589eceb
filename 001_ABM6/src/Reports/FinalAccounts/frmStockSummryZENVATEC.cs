/*
 * Shows a stock summary per item and color in a grid, with opening, inward, outward and closing
 * quantities, balances for each size and a closing value. Load reads the period settings from the
 * company INI file and fills the group and quantity-sign combos. FillGV then runs on Filter,
 * Enter, or a new item or color choice: it asks Program.ObjItemDL for a DataTable, works out each
 * row's balances, drops rows that fail the quantity test and writes a totals row. The two print
 * paths and Show Ledger read back from the grid that FillGV fills. Print reads cells by column
 * position and treats the last row as the totals row, so it depends on the columns that AddColumn
 * creates.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.Data;
using Excel = Microsoft.Office.Interop.Excel;
using Weldano;
using ClassLibrary1;

namespace ABM_6.Reports.FinalAccounts
{
    public partial class frmStockSummryZENVATEC : Form
    {
        #region Constructor

        /// <summary>
        /// ObjLedgerDL is built from Program.MyCmp2 and Program.oGlobal as the object is
        /// constructed, so both must be set before any instance is made, including the fresh one
        /// that FormClosed creates.
        /// </summary>
        public frmStockSummryZENVATEC()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Holds the error text built in a catch block; every handler overwrites it before it is
        /// shown and logged.
        /// </summary>
        private string LogMessage = "";
        /// <summary>
        /// Running sums of outward (TotalCredit) and inward (TotalDebit) quantity over the rows
        /// FillGV keeps; FillGV resets both to 0 before each fill and writes them into the totals
        /// row.
        /// </summary>
        private double TotalCredit = 0;
        private double TotalDebit = 0;
        ABM6_Reports.DataLayer.LedgerDL ObjLedgerDL = new ABM6_Reports.DataLayer.LedgerDL(Program.MyCmp2, Program.oGlobal);
        #endregion

        #region Events

        private void frmStockSummryZENVATEC_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // With KeyPreview on, the form's KeyPress handler sees Enter and Escape before the
                // focused control, which is how Enter refills the grid from any field.
                this.KeyPreview = true;

                Weldano.AmiTheme2016.ApplyTheme(this);

                // Escape now clicks Cancel, which closes the form.
                this.CancelButton = btnCancel;

                // The grid columns must exist before anything writes cells by column name.
                AddColumn();
                // Missing keys fall back to "M" and "7". A PeriodDays value that is not a number
                // makes Int32.Parse throw, and the catch then skips the rest of Load, so the
                // combos stay empty.
                string StockSummaryPeriod = INIAccess.INIRead(Program.oGlobal.CompanyIni, "StockSummry", "Period", "M");
                int StockSummaryPeriodDays = Int32.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "StockSummry", "PeriodDays", "7"));
                // "M" takes the program-wide date range with all months; any other value gives a
                // date-wise window that ends now.
                if (StockSummaryPeriod == "M")
                {
                    amPeriod.FromDate = Program.FromDate;
                    amPeriod.ToDate = Program.ToDate;
                    amPeriod.Period = "DATEWISE";
                    amPeriod.Period = "MONTHWISE";
                    amPeriod.Month = "-------All-------";
                }
                else
                {
                    amPeriod.Period = "DATEWISE";
                    string SelMonth = System.DateTime.Now.Month.ToString();
                    string SelYear = System.DateTime.Now.Year.ToString();
                    int Today = System.DateTime.Now.Day;
                    string SelDate;
                    // The window starts PeriodDays before today only if it still falls in the
                    // current month: with PeriodDays 7, day 20 gives a start on day 13, while day
                    // 5, or day 7 exactly (the test is strict), gives day 01.
                    if (Today > StockSummaryPeriodDays)
                    {
                        // The string is built as day/month/year, and it is parsed below with that
                        // fixed order, whatever the current culture.
                        SelDate = (Today - StockSummaryPeriodDays) + "/" + SelMonth + "/" + SelYear;
                    }
                    else
                    {
                        SelDate = "01/" + SelMonth + "/" + SelYear;
                    }
                    // The d and M patterns accept both the unpadded month from Month.ToString()
                    // and the padded "01" day. ToDate keeps the current time of day.
                    amPeriod.FromDate = DateTime.ParseExact(SelDate, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    amPeriod.ToDate = System.DateTime.Now;
                }

                // The group combo must end up with a selection, because FillGV and the item list
                // cast its SelectedItem.
                Fill_ComboItemGrp();
                Fill_ComboQtySign();

                amPeriod.Focus();

                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears all rows and columns, then lets SetGridViewList rebuild the columns for the
        /// "StockSummryZENVATEC" layout. The cell names written in FillGV and the column positions
        /// read when printing both depend on what it creates.
        /// </summary>
        public void AddColumn()
        {
            try
            {
                this.dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                Weldano.AmiGridView.SetGridViewList("StockSummryZENVATEC", ref this.dataGridView1, "T");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_ComboItemGrp()
        {
            try
            {
                cmbGroup.Items.Clear();
                List<ABM6_Item.ItemGroup> ItemgrpList = new List<ABM6_Item.ItemGroup>();
                ItemgrpList = Program.ObjItemDL.ComboItemGroup();
                // The All entry is always first, with value 0; that 0 is what FillGV and the item
                // list receive when All is chosen.
                cmbGroup.Items.Add(new AmisysItem("-------   All   -------", 0));
                // When no groups come back, All is added but nothing is selected, so SelectedItem
                // stays null and a later FillGV throws into its catch.
                if (ItemgrpList.Count > 0)
                {
                    for (int i = 0; i < ItemgrpList.Count; i++)
                    {
                        // Each group shows its name and carries its id as the value that FillGV
                        // passes on.
                        cmbGroup.Items.Add(new AmisysItem(ItemgrpList[i].Name__IM_ItemName.ToString(), ItemgrpList[i].Id__IM_ItemId));
                    }
                    if (cmbGroup.Items.Count >= 2)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                    }
                    else
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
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

        public void Fill_ComboQtySign()
        {
            try
            {
                CmbQtySign.Items.Clear();

                // FillGV compares the shown text, not these values, so the text of each entry must
                // match the strings tested there.
                CmbQtySign.Items.Add(new AmisysItem("=", 0));
                CmbQtySign.Items.Add(new AmisysItem(">", 1));
                CmbQtySign.Items.Add(new AmisysItem(">=", 2));
                CmbQtySign.Items.Add(new AmisysItem("<", 3));
                CmbQtySign.Items.Add(new AmisysItem("<=", 4));
                // "=" is the default; it has no effect until a quantity is typed.
                CmbQtySign.Text = CmbQtySign.Items[0].ToString();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Changing the group does not refill the grid; the new group is used at the next FillGV.
        /// </summary>
        private void cmbGroup_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Rebuilds the grid from scratch. It reads the quantity filter, fetches rows for the
        /// period end, group, item and color, and turns each row's opening, inward and outward
        /// totals and its per-size inward and outward figures into balances. Rows that fail the
        /// filter are skipped. It then writes grand totals and size totals into the last row and
        /// gives that row the program's last-row colors. Any exception is shown and logged, and the
        /// grid keeps whatever rows were written up to that point.
        /// </summary>
        public void FillGV()
        {
            try
            {
                DataTable dt = new DataTable();
                // Columns and rows are rebuilt on every fill, so the grid is already empty if a
                // later step throws.
                this.AddColumn();
                long igrp;
                double CrrBal = 0;
                double OpnBal = 0;
                DateTime Tm = amPeriod.ToDate;
                double Qty = 0;
                if (txtQty.Text != "")
                {
                    Qty = Convert.ToDouble(txtQty.Text.ToString());
                }
                else
                {
                    Qty = -1;
                }
                this.dataGridView1.Rows.Clear();
                TotalCredit = 0;
                TotalDebit = 0;
                // The selected group's value becomes the group id, with 0 for All; if nothing is
                // selected, the cast gives null and .Value throws.
                igrp = Convert.ToInt64(((AmisysItem)cmbGroup.SelectedItem).Value.ToString());

                // Only the period's end date is passed, together with the chosen item id, group id
                // and color id.
                Program.ObjItemDL.ReadAll_Item_StockSummary_ZENVATEC(ref dt, Tm, alstItem.SelId, igrp, alstFilter.SelId);

                int j = 0;
                // BStockOfCmp sums closing balances. GrStock30 to GrStock42 sum the size balances,
                // in order S, M, L, XL, 2XL, 3XL and 4XL.
                double BStockOfCmp = 0;
                double GrStock30 = 0;
                double GrStock32 = 0;
                double GrStock34 = 0;
                double GrStock36 = 0;
                double GrStock38 = 0;
                double GrStock40 = 0;
                double GrStock42 = 0;

                for (int i = 0; i < (dt.Rows.Count); i++)
                {
                    OpnBal = 0;
                    double InQty = 0;
                    double OutQty = 0;
                    double IS = 0;
                    double IM = 0;
                    double IL = 0;
                    double IXL = 0;
                    double I2XL = 0;
                    double I3XL = 0;
                    double I4XL = 0;
                    double OS = 0;
                    double OM = 0;
                    double OL = 0;
                    double OXL = 0;
                    double O2XL = 0;
                    double O3XL = 0;
                    double O4XL = 0;

                    double S_S = 0;
                    double S_M = 0;
                    double S_L = 0;
                    double S_XL = 0;
                    double S_2XL = 0;
                    double S_3XL = 0;
                    double S_4XL = 0;

                    // A database null reads as an empty string through ToString, so these checks
                    // leave the quantity at 0 instead of letting Convert throw.
                    if (dt.Rows[i]["IB_Opening"] != null && dt.Rows[i]["IB_Opening"].ToString() != "")
                    {
                        OpnBal = Convert.ToDouble(dt.Rows[i]["IB_Opening"].ToString());
                    }
                    if (dt.Rows[i]["InQty"] != null && dt.Rows[i]["InQty"].ToString() != "")
                    {
                        InQty = Convert.ToDouble(dt.Rows[i]["InQty"].ToString());
                    }
                    if (dt.Rows[i]["OutQty"] != null && dt.Rows[i]["OutQty"].ToString() != "")
                    {
                        OutQty = Convert.ToDouble(dt.Rows[i]["OutQty"].ToString());
                    }

                    // Example: opening 10, inward 5, outward 3 gives a closing balance of 12.
                    CrrBal = OpnBal + InQty - OutQty; // Current balance


                    // Rounding comes before the filter test, so a balance of 12.004 becomes 12 and
                    // passes "= 12".
                    OpnBal = Math.Round(OpnBal, 2);
                    CrrBal = Math.Round(CrrBal, 2);
                    // A skipped row adds nothing to any total and does not advance j. Example:
                    // with ">" and Qty 12, a balance of 12 is dropped and 12.5 is kept.
                    if (Qty != -1)
                    {
                        if (CmbQtySign.Text == "=")
                        {
                            if (CrrBal != Qty)
                                continue;
                        }
                        else if (CmbQtySign.Text == ">")
                        {
                            if (CrrBal <= Qty)
                                continue;
                        }
                        else if (CmbQtySign.Text == ">=")
                        {
                            // Keeps rows whose balance is at least Qty.
                            if (CrrBal < Qty && CrrBal != Qty)
                                continue;
                        }
                        else if (CmbQtySign.Text == "<")
                        {
                            if (CrrBal >= Qty)
                                continue;
                        }
                        else if (CmbQtySign.Text == "<=")
                        {
                            // Keeps rows whose balance is at most Qty.
                            if (CrrBal > Qty && CrrBal != Qty)
                                continue;
                        }

                    }

                    // j counts only the rows kept, starting at 0 after the clear, so it is the
                    // index of the row just added.
                    this.dataGridView1.Rows.Add();

                    dataGridView1["IM_ItemiD", j].Value = dt.Rows[i]["IM_ItemId"].ToString();
                    dataGridView1["IM_ItemCode", j].Value = dt.Rows[i]["IM_ItemCode"].ToString();
                    dataGridView1["IM_ItemName", j].Value = dt.Rows[i]["IM_ItemName"].ToString();
                    dataGridView1["GroupName", j].Value = dt.Rows[i]["GroupName"].ToString();
                    dataGridView1["IM_GrpNo", j].Value = dt.Rows[i]["IM_GrpNo"].ToString();
                    dataGridView1["ColorId", j].Value = dt.Rows[i]["ColorId"].ToString();
                    dataGridView1["ColorName", j].Value = dt.Rows[i]["ColorName"].ToString();

                    if (dt.Rows[i]["IB_Opening"] != null && dt.Rows[i]["IB_Opening"].ToString() != "")
                    {
                        OpnBal = Convert.ToDouble(dt.Rows[i]["IB_Opening"].ToString());
                    }
                    else
                    {
                        OpnBal = 0;
                    }

                    // The per-size outward and inward columns follow the same rule: an empty value
                    // leaves 0.
                    if (dt.Rows[i]["OutS"] != null && dt.Rows[i]["OutS"].ToString() != "")
                    {
                        OS = Convert.ToDouble(dt.Rows[i]["OutS"].ToString());
                    }
                    if (dt.Rows[i]["OutM"] != null && dt.Rows[i]["OutM"].ToString() != "")
                    {
                        OM = Convert.ToDouble(dt.Rows[i]["OutM"].ToString());
                    }
                    if (dt.Rows[i]["OutL"] != null && dt.Rows[i]["OutL"].ToString() != "")
                    {
                        OL = Convert.ToDouble(dt.Rows[i]["OutL"].ToString());
                    }
                    if (dt.Rows[i]["OutXL"] != null && dt.Rows[i]["OutXL"].ToString() != "")
                    {
                        OXL = Convert.ToDouble(dt.Rows[i]["OutXL"].ToString());
                    }
                    if (dt.Rows[i]["Out2XL"] != null && dt.Rows[i]["Out2XL"].ToString() != "")
                    {
                        O2XL = Convert.ToDouble(dt.Rows[i]["Out2XL"].ToString());
                    }
                    if (dt.Rows[i]["Out3XL"] != null && dt.Rows[i]["Out3XL"].ToString() != "")
                    {
                        O3XL = Convert.ToDouble(dt.Rows[i]["Out3XL"].ToString());
                    }
                    if (dt.Rows[i]["Out4XL"] != null && dt.Rows[i]["Out4XL"].ToString() != "")
                    {
                        O4XL = Convert.ToDouble(dt.Rows[i]["Out4XL"].ToString());
                    }

                    if (dt.Rows[i]["InS"] != null && dt.Rows[i]["InS"].ToString() != "")
                    {
                        IS = Convert.ToDouble(dt.Rows[i]["InS"].ToString());
                    }
                    if (dt.Rows[i]["InM"] != null && dt.Rows[i]["InM"].ToString() != "")
                    {
                        IM = Convert.ToDouble(dt.Rows[i]["InM"].ToString());
                    }
                    if (dt.Rows[i]["InL"] != null && dt.Rows[i]["InL"].ToString() != "")
                    {
                        IL = Convert.ToDouble(dt.Rows[i]["InL"].ToString());
                    }
                    if (dt.Rows[i]["InXL"] != null && dt.Rows[i]["InXL"].ToString() != "")
                    {
                        IXL = Convert.ToDouble(dt.Rows[i]["InXL"].ToString());
                    }
                    if (dt.Rows[i]["In2XL"] != null && dt.Rows[i]["In2XL"].ToString() != "")
                    {
                        I2XL = Convert.ToDouble(dt.Rows[i]["In2XL"].ToString());
                    }
                    if (dt.Rows[i]["In3XL"] != null && dt.Rows[i]["In3XL"].ToString() != "")
                    {
                        I3XL = Convert.ToDouble(dt.Rows[i]["In3XL"].ToString());
                    }
                    if (dt.Rows[i]["In4XL"] != null && dt.Rows[i]["In4XL"].ToString() != "")
                    {
                        I4XL = Convert.ToDouble(dt.Rows[i]["In4XL"].ToString());
                    }

                    OpnBal = Math.Round(OpnBal, 2);
                    dataGridView1["OpeningBal", j].Value = OpnBal;  //Op Bal

                    dataGridView1["Inward", j].Value = InQty;
                    // Inward quantities add up into TotalDebit and outward quantities into
                    // TotalCredit.
                    TotalDebit += InQty;
                    dataGridView1["Outward", j].Value = OutQty;
                    TotalCredit += OutQty;
                    dataGridView1["ClosingBal", j].Value = CrrBal;  //Cr Bal

                    // The grand closing balance sums the rounded per-row balances.
                    BStockOfCmp += CrrBal;

                    // Unlike the quantity columns, the rate has no empty check, so an empty or
                    // non-numeric rate throws and ends the fill at this row.
                    double LPrate = Convert.ToDouble(dt.Rows[i]["IM_PRate1"].ToString());
                    dataGridView1["IM_PRate1", j].Value = LPrate.ToString();

                    // A zero total balance forces every size balance to 0, even where a size's in
                    // and out do not cancel. Example: InS 3 and OutS 1 on an item whose closing
                    // balance is 0 shows S_S as 0, not 2, and adds nothing to GrStock30.
                    if (CrrBal == 0)
                    {
                        S_S = 0;
                        S_M = 0;
                        S_L = 0;
                        S_XL = 0;
                        S_2XL = 0;
                        S_3XL = 0;
                        S_4XL = 0;

                        GrStock30 += S_S;
                        GrStock32 += S_M;
                        GrStock34 += S_L;
                        GrStock36 += S_XL;
                        GrStock38 += S_2XL;
                        GrStock40 += S_3XL;
                        GrStock42 += S_4XL;

                    }
                    else
                    {
                        // Otherwise each size balance is its inward minus its outward, for example
                        // InM 10 and OutM 4 give S_M 6.
                        S_S = IS - OS;
                        S_M = IM - OM;
                        S_L = IL - OL;
                        S_XL = IXL - OXL;
                        S_2XL = I2XL - O2XL;
                        S_3XL = I3XL - O3XL;
                        S_4XL = I4XL - O4XL;

                        GrStock30 += S_S;
                        GrStock32 += S_M;
                        GrStock34 += S_L;
                        GrStock36 += S_XL;
                        GrStock38 += S_2XL;
                        GrStock40 += S_3XL;
                        GrStock42 += S_4XL;


                    }

                    // Rounding here is for display only; the size totals add up the unrounded
                    // values.
                    dataGridView1["IS", j].Value = Math.Round(IS, 2);
                    dataGridView1["OS", j].Value = Math.Round(OS, 2);
                    dataGridView1["S_S", j].Value = Math.Round(S_S, 2);
                    dataGridView1["IM", j].Value = Math.Round(IM, 2);
                    dataGridView1["OM", j].Value = Math.Round(OM, 2);
                    dataGridView1["S_M", j].Value = Math.Round(S_M, 2);
                    dataGridView1["IL", j].Value = Math.Round(IL, 2);
                    dataGridView1["OL", j].Value = Math.Round(OL, 2);
                    dataGridView1["S_L", j].Value = Math.Round(S_L, 2);
                    dataGridView1["IXL", j].Value = Math.Round(IXL, 2);
                    dataGridView1["OXL", j].Value = Math.Round(OXL, 2);
                    dataGridView1["S_XL", j].Value = Math.Round(S_XL, 2);
                    dataGridView1["I2XL", j].Value = Math.Round(I2XL, 2);
                    dataGridView1["O2XL", j].Value = Math.Round(O2XL, 2);
                    dataGridView1["S_2XL", j].Value = Math.Round(S_2XL, 2);
                    dataGridView1["I3XL", j].Value = Math.Round(I3XL, 2);
                    dataGridView1["O3XL", j].Value = Math.Round(O3XL, 2);
                    dataGridView1["S_3XL", j].Value = Math.Round(S_3XL, 2);
                    dataGridView1["I4XL", j].Value = Math.Round(I4XL, 2);
                    dataGridView1["O4XL", j].Value = Math.Round(O4XL, 2);
                    dataGridView1["S_4XL", j].Value = Math.Round(S_4XL, 2);
                    // The closing value is the balance times the rate, stored as unrounded text:
                    // 12 × 45.5 gives "546".
                    dataGridView1["ClosingValue", j].Value = (CrrBal * LPrate).ToString();

                    j += 1;
                }


                // Both this block and the size totals below assume the grid holds one row beyond
                // the j rows the loop wrote, so that index Rows.Count - 1 and index j point to the
                // same row.
                int i1 = dataGridView1.Rows.Count;
                TotalCredit = Math.Round(TotalCredit, 2);
                TotalDebit = Math.Round(TotalDebit, 2);
                // The totals row gets the label "Total" in the name column plus the summed inward,
                // outward and closing figures; its id columns stay empty.
                dataGridView1["IM_ItemName", i1 - 1].Value = "Total";
                dataGridView1["Inward", i1 - 1].Value = TotalDebit;
                dataGridView1["Outward", i1 - 1].Value = TotalCredit;
                dataGridView1["ClosingBal", i1 - 1].Value = BStockOfCmp;


                // The size totals are rounded to 2 places only when written.
                dataGridView1["S_S", j].Value = Math.Round(GrStock30, 2);
                dataGridView1["S_M", j].Value = Math.Round(GrStock32, 2);
                dataGridView1["S_L", j].Value = Math.Round(GrStock34, 2);
                dataGridView1["S_XL", j].Value = Math.Round(GrStock36, 2);
                dataGridView1["S_2XL", j].Value = Math.Round(GrStock38, 2);
                dataGridView1["S_3XL", j].Value = Math.Round(GrStock40, 2);
                dataGridView1["S_4XL", j].Value = Math.Round(GrStock42, 2);


                // The colors mark the last row as the totals row.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Closing raises FormClosed, which resets the global selections and replaces the
                // stored form instance.
                Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                // FillGV has its own catch, so this one only sees errors raised outside it.
                FillGV();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {

                // Earlier report rows stored under this machine's MacId are deleted first, so the
                // report shows only this run.
                int Rid = ObjLedgerDL.Delete_rpt_itemledgerList(Convert.ToInt64(Program.oGlobal.MacId));
                List<ABM6_Reports.Defination.RptItemLedger> Recordlist = new List<ABM6_Reports.Defination.RptItemLedger>();
                int RowCount1 = dataGridView1.Rows.Count;
                // The loop stops one short of the last row, so the totals row is never saved. Rows
                // hidden by the search box are skipped.
                for (int RowCnt = 0; RowCnt < (RowCount1 - 1); RowCnt++)
                {
                    if (this.dataGridView1.Rows[RowCnt].Visible)
                    {
                        ABM6_Reports.Defination.RptItemLedger Record = new ABM6_Reports.Defination.RptItemLedger();

                        // The heading is chosen in order: month-wise with Month "0" gives a year
                        // heading, any other month-wise choice gives the month name, and date-wise
                        // then overwrites those fields with a from–to range.
                        if (amPeriod.Period == "MONTHWISE" && amPeriod.Month.ToString() == "0")
                        {
                            Record.FromDate__L_FromDate = "Year :  ";
                            Record.Month__L_Month = System.DateTime.Now.Year.ToString();
                            Record.Extra3__L_Extra3 = Record.FromDate__L_FromDate + Program.CurrentYear.ToString();
                        }
                        else
                        {
                            Record.FromDate__L_FromDate = "Month :";
                            Record.Month__L_Month = amPeriod.MonthName.ToString();
                            Record.Extra3__L_Extra3 = Record.FromDate__L_FromDate + Record.Month__L_Month;
                        }
                        if (this.amPeriod.Period == "DATEWISE")
                        {
                            Record.Year__L_Year = "From :";
                            Record.Month__L_Month = "-  To :";
                            Record.FromDate__L_FromDate = this.amPeriod.FromDate.ToShortDateString();
                            Record.Todate__L_Todate = this.amPeriod.ToDate.ToShortDateString();
                            Record.Extra3__L_Extra3 = Record.Year__L_Year + Record.Month__L_Month + Record.FromDate__L_FromDate + "- " + Record.Todate__L_Todate;
                        }

                        Record.MacId__L_MacId = Program.oGlobal.MacId;
                        // The record Id is the grid position plus 1, so hidden rows leave gaps in
                        // the Ids.
                        Record.Id__L_Id = RowCnt + 1;
                        // The cells are read by column position, so this mapping depends on the
                        // column order that SetGridViewList creates for "StockSummryZENVATEC".
                        if (dataGridView1[1, RowCnt].Value != null)
                        {
                            Record.AccId__L_AccId = Convert.ToInt64(dataGridView1[1, RowCnt].Value.ToString());
                        }
                        if (dataGridView1[2, RowCnt].Value != null)
                        {
                            Record.ItemName__L_ItemName = dataGridView1[2, RowCnt].Value.ToString();
                        }
                        if (dataGridView1[4, RowCnt].Value != null)
                        {
                            Record.GroupName__L_GroupName = dataGridView1[4, RowCnt].Value.ToString();
                        }
                        if (dataGridView1[7, RowCnt].Value != null)
                        {
                            Record.ClosingDrQty__L_ClosingDrQty = Convert.ToDouble(dataGridView1[7, RowCnt].Value.ToString());
                        }
                        if (dataGridView1[8, RowCnt].Value != null)
                        {
                            Record.InwordQty__L_InwordQty = Convert.ToDouble(dataGridView1[8, RowCnt].Value.ToString());
                        }
                        if (dataGridView1[9, RowCnt].Value != null)
                        {
                            Record.OutwordQty__L_OutwordQty = Convert.ToDouble(dataGridView1[9, RowCnt].Value.ToString());
                        }
                        if (dataGridView1[10, RowCnt].Value != null)
                        {
                            Record.ClosingCrQty__L_ClosingCrQty = Convert.ToDouble(dataGridView1[10, RowCnt].Value.ToString());
                        }
                        if (dataGridView1[13, RowCnt].Value != null)
                        {
                            Record.BalQty__L_BalQty = dataGridView1[13, RowCnt].Value.ToString();
                        }
                        if (dataGridView1[13, RowCnt].Value != null)
                        {
                            Record.BalQty__L_BalQty = dataGridView1[13, RowCnt].Value.ToString();
                        }
                        if (dataGridView1[11, RowCnt].Value != null)
                        {
                            Record.GrandTotal__L_GrandTotal = Convert.ToDouble(dataGridView1[11, RowCnt].Value.ToString());
                        }
                        Record.Extra2__L_Extra2 = "Y";

                        Recordlist.Add(Record);
                    }
                }
                // The saved rows are what the report reads; the viewer gets the MacId as its first
                // parameter so it can pick this machine's rows.
                ObjLedgerDL.SaveIntoRptItemLedger(Recordlist);

                string rptname = "";
                rptname = "StockSummry.rpt";
                ABM_6.Reports.Master.rptViewerCustomer fapvr1 = new Master.rptViewerCustomer();
                fapvr1.ReportName = rptname.ToString();
                fapvr1.ReportPath = Program.oGlobal.RptPath;
                fapvr1.ParameterFieldCount = 3;
                fapvr1.item[0] = Program.oGlobal.MacId.ToString();
                fapvr1.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmStockSummryZENVATEC_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {

                // Escape only re-assigns CancelButton. Enter refills the grid from whichever
                // control has focus, because KeyPreview is on.
                if (e.KeyChar == (char)Keys.Escape)
                {
                    this.CancelButton = btnCancel;
                }
                if (e.KeyChar == (char)Keys.Enter)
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

        private void frmStockSummryZENVATEC_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                Weldano.AmiTheme2016.ApplyTheme(this);

                this.CancelButton = btnCancel;

                // The context menu strip lives on Program.oGlobal, not on the form, so it is
                // cleared and refilled on each activation; without the Clear, every activation
                // would add both items again.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Show Ledger", null, new EventHandler(btnShowLedger_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Print", Properties.Resources.Print, new EventHandler(btnPrint_Click));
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
        private void amPeriod_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Changing the period does not refill the grid; the new range is used at the next FillGV,
        /// Print or Show Ledger.
        /// </summary>
        private void amPeriod_PeriodChanged()
        {
        }

        private void alstItem_ShowList()
        {
            try
            {
                // The pop-up item list is placed at an offset from the grid's group box.
                alstItem.X_Axis = this.gbWork1.Location.X + 300;
                alstItem.Y_Axis = this.gbWork1.Location.Y + 100;
                // The item list is limited to the chosen group's value, 0 for All; if no group is
                // selected, this throws into the catch below.
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                // The search flag comes from the INI file as text, with "false" when the key is
                // missing.
                alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstItem_SelIndexChanged()
        {
            try
            {
                // Choosing an item refills the grid at once for that item.
                FillGV();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion


        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                // "type what you looking" is placeholder text and is never searched. An empty box
                // is still passed to Serch, and only then does the placeholder come back.
                if (this.txtSerch.Text != "type what you looking")
                {
                    Weldano.AmiGridView.Serch(ref this.dataGridView1, ref this.txtSerch);
                }
                if (this.txtSerch.Text.Length.Equals(0))
                {
                    this.txtSerch.Text = ("type what you looking");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmStockSummryZENVATEC_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The global selected customer, item, supplier and agent ids are reset to 0 whenever
            // this form closes.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // A closed form cannot be shown again, so the stored reference is replaced with a new
            // instance for the next opening.
            Program.frmZStockAnalysis = new frmStockSummryZENVATEC();
        }

        private void btnShowLedger_Click(object sender, EventArgs e)
        {
            // This handler has no catch: with no current row, CurrentRow is null and this line
            // throws.
            int i = this.dataGridView1.CurrentRow.Index;
            // Column position 1 is checked here, while the values below are read by column name; a
            // blank cell returns without opening anything.
            if (dataGridView1[1, i].Value == null || dataGridView1[1, i].Value.ToString() == "")
            {
                return;
            }
            ABM_6.Reports.Ledger.frmItemLedgerReportZENVATEC frm1 = new Ledger.frmItemLedgerReportZENVATEC();
            frm1.AccountId = Convert.ToInt32(this.dataGridView1["IM_ItemId", i].Value.ToString());
            frm1.AccuntName = this.dataGridView1["IM_ItemName", i].Value.ToString();
            // The color id is parsed from the grid's text, so an empty color cell makes
            // Convert.ToInt32 throw.
            frm1.ColorId = Convert.ToInt32(this.dataGridView1["ColorId", i].Value.ToString());
            frm1.ColorName = this.dataGridView1["ColorName", i].Value.ToString();
            // The ledger opens in the same MDI parent with the same period, month and dates as
            // this report.
            frm1.MdiParent = this.MdiParent;
            frm1.Month = amPeriod.Month;
            frm1.Period = amPeriod.Period;
            frm1.FromDate = amPeriod.FromDate;
            frm1.ToDate = amPeriod.ToDate;
            frm1.Show();
        }

        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                // The row count minus one leaves out the totals row.
                int rc1 = this.dataGridView1.Rows.Count - 1;  // for total
                int SelCount = 0;
                string selItemId = "";
                DateTime FromDt = amPeriod.FromDate; // for Heading
                DateTime Todt = amPeriod.ToDate; // for Heading
                DateTime ToDt1 = amPeriod.ToDate; // for Heading

                // The year runs from April of the year given by the first four characters of
                // Program.CurrentYear up to the period end. Both dates are wrapped in single
                // quotes before being passed on. Text shorter than four characters makes Substring
                // throw.
                string _CurYear = Program.CurrentYear.ToString();
                _CurYear = _CurYear.Substring(0, 4);
                string CurFinStart = _CurYear + "-04-01";
                string CurFinEnd = ToDt1.ToString("yyyy-MM-dd");
                CurFinStart = "'" + CurFinStart + "'";
                CurFinEnd = "'" + CurFinEnd + "'";

                for (int RowCnt = 0; RowCnt < rc1; RowCnt++) // getting selected items
                {
                    {
                        long ItemId = 0;
                        if (this.dataGridView1.Rows[RowCnt].Visible)
                        {
                            // Only visible rows count as selected; a visible row with a null cell
                            // at position 1 throws here.
                            ItemId = long.Parse(dataGridView1[1, RowCnt].Value.ToString()); // getting selected items
                            selItemId = selItemId + ItemId + ",";
                            SelCount += 1;
                        }
                    }
                }
                // If every row is hidden or the grid holds only the totals row, the user sees a
                // warning and nothing prints.
                if (SelCount == 0)
                {
                    MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The trailing comma is cut off: "5,9," becomes "5,9".
                selItemId = selItemId.Substring(0, selItemId.Length - 1); // strip comma
                string headerFlag1 = "Y";

                ABM_6.Reports.Master.rptViewer fapvrFileSend1 = new Master.rptViewer();
                fapvrFileSend1.ReportName = "rptStockSummary.rpt";
                fapvrFileSend1.ReportPath = Program.oGlobal.RptPath;
                string FromToDate1 = "From :  " + FromDt.ToShortDateString() + "   To :  " + Todt.ToShortDateString();
                List<AmisysItem> pList = new List<AmisysItem>();
                // The report reads these parameters by name: the id list, the quoted year dates
                // and the from–to heading.
                pList.Add(new AmisysItem("HeaderVisible", 0, headerFlag1, 0));
                pList.Add(new AmisysItem("StrIds", 0, selItemId, 0));
                pList.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                pList.Add(new AmisysItem("FromDate", 0, CurFinStart, 0));
                pList.Add(new AmisysItem("Todate", 0, CurFinEnd, 0));
                pList.Add(new AmisysItem("Header", 0, FromToDate1, 0));
                fapvrFileSend1.ParameterList = pList;
                fapvrFileSend1.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstFilter_ShowList()
        {
            // The color list is placed at an offset from its own control and is fetched again each
            // time it opens.
            this.alstFilter.X_Axis = (this.alstFilter.Location.X) + 140;
            this.alstFilter.Y_Axis = (this.alstFilter.Location.Y) + 10;
            this.alstFilter.W_Width = 250;
            this.alstFilter.H_Height = 350;
            this.alstFilter.Items = Program.ObjItemDL.Read_Color_ForFilter();
        }

        private void alstFilter_SelIndexChanged()
        {
            // Choosing a color refills the grid at once.
            FillGV();
        }
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking a row works like Show Ledger, including its blank-id check.
            btnShowLedger_Click(sender, e);
        }
    }
}
