/*
 * Builds a size-wise stock summary screen. On load it reads the period mode and a day count from
 * the company INI file, sets the period control, and fills the group and quantity-comparison
 * combos. FillGV runs from the Filter button, the Enter key or an item pick. It asks the item data
 * layer for each item's opening, inward and outward quantities up to the period end, keeps only
 * items whose closing balance passes the chosen comparison if one is given, and writes one grid
 * row per item plus a coloured totals row. The two print handlers read back the visible grid rows
 * except the last, and Show Ledger opens an item ledger for the current row over the same period.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using Weldano;
using ABM6_Reports.DataLayer;
using ABM6_Reports.Defination;



namespace ABM_6.Reports.FinalAccounts
{
    public partial class frmStockSummryRES : Form
    {
        /// <summary>
        /// Shared by every catch block. Each one overwrites it with its own error text before
        /// showing and logging it, so it only ever holds the latest error.
        /// </summary>
        string LogMessage = "";

        /// <summary>
        /// Running sums for the totals row, reset at the start of each FillGV. TotalDebit adds each
        /// shown item's inward quantity and TotalCredit its outward quantity.
        /// </summary>
        double TotalCredit = 0;
        double TotalDebit = 0;

        /// <summary>
        /// Created with the form from the program-wide company and global objects. btnPrint uses it
        /// to save the report rows before opening the viewer.
        /// </summary>
        ABM6_Reports.DataLayer.LedgerDL ObjLedgerDL = new ABM6_Reports.DataLayer.LedgerDL(Program.MyCmp2, Program.oGlobal);

        public frmStockSummryRES()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs once when the form first loads. FillGV and alstItem_ShowList both read
        /// cmbGroup.SelectedItem, so Fill_ComboItemGrp must have run before either of them is used.
        /// </summary>
        private void frmStockSummryRES_Load(object sender, EventArgs e)
        {
            try
            {
                // The Start and End log lines bracket the load; when an exception occurs, only the
                // Start line and the exception entry are written.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // KeyPreview lets frmStockSummryRES_KeyPress see Enter and Escape before the
                // focused control does, so Enter refreshes the grid from any field.
                KeyPreview = true;
                AmiTheme2016.ApplyTheme(this);
                CancelButton = btnCancel;
                // Builds the grid columns that FillGV later addresses by name.
                AddColumn();

                // Period defaults to M and PeriodDays to 7 when the StockSummry section lacks
                // them. A non-numeric PeriodDays makes int.Parse throw, which skips the rest of
                // the load, including both combo fills.
                string Period = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "StockSummry", "Period", "M");
                int PeriodDays = int.Parse(ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "StockSummry", "PeriodDays", "7"));

                // M keeps the whole range held in Program.FromDate and Program.ToDate in month
                // mode with every month selected. Any other value shows a date range that ends
                // now.
                if (Period == "M")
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
                    string Month = Convert.ToString(DateTime.Now.Month);
                    string Year = Convert.ToString(DateTime.Now.Year);
                    int Date = DateTime.Now.Day;

                    string sFileDate;
                    // The start lies PeriodDays days before today but never before the first of
                    // the current month. On day 20 with 7 days the start is day 13. On day 5, or
                    // on day 7 itself because the test is strictly greater, it is day 1.
                    if (Date > PeriodDays)
                    {
                        sFileDate = (Date - PeriodDays) + "/" + Month + "/" + Year;
                    }
                    else
                    {
                        sFileDate = "01/" + Month + "/" + Year;
                    }

                    // The d/M/yyyy text is parsed with that exact format, whatever the machine's
                    // date settings.
                    amPeriod.FromDate = DateTime.ParseExact(sFileDate, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    // The end is the current moment, with the time of day included.
                    amPeriod.ToDate = System.DateTime.Now;
                }

                Fill_ComboItemGrp();
                Fill_ComboQtySign();
                amPeriod.Focus();
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // Every catch in this form builds the same message from the class name, the method
                // name, the exception text and its source. It shows the message in a message box
                // and then writes it to the exception log; the form stays open afterwards.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the grid to an empty, full-row-select list whose columns come from the
        /// StockSummryRES layout through SetGridViewList. FillGV calls it on every run, so each
        /// refresh starts from freshly built columns and no rows.
        /// </summary>
        public void AddColumn()
        {
            try
            {
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                Weldano.AmiGridView.SetGridViewList("StockSummryRES", ref dataGridView1, "T");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the group combo with an All entry of value 0, followed by each group the item data
        /// layer returns, using the group's name as text and its id as value.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                cmbGroup.Items.Clear();
                List<ABM6_Item.ItemGroup> objItemGroup = new List<ABM6_Item.ItemGroup>();
                objItemGroup = Program.ObjItemDL.ComboItemGroup();

                cmbGroup.Items.Add(new Weldano.AmisysItem("-------   All   -------", Convert.ToInt64(0)));
                // When the data layer returns no groups, only the All entry is added and nothing
                // is selected. FillGV and alstItem_ShowList then hit a null SelectedItem and
                // report it through their catch blocks.
                if (objItemGroup.Count > 0)
                {
                    for (int i = 0; i < objItemGroup.Count; i++)
                    {
                        cmbGroup.Items.Add(new Weldano.AmisysItem(objItemGroup[i].Name__IM_ItemName.ToString(), objItemGroup[i].Id__IM_ItemId));
                    }

                    // Setting Text on a drop-down-list combo selects the item with that text, here
                    // the All entry, so the first load covers every group.
                    if (cmbGroup.Items.Count < 2)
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

        /// <summary>
        /// Lists the five comparisons used by the quantity filter and selects =. FillGV switches on
        /// the displayed text, not on the values 0 to 4, so each text must stay identical to its
        /// case label there.
        /// </summary>
        public void Fill_ComboQtySign()
        {
            try
            {
                CmbQtySign.Items.Clear();

                CmbQtySign.Items.Add(new Weldano.AmisysItem("=", Convert.ToInt64(0)));
                CmbQtySign.Items.Add(new Weldano.AmisysItem(">", Convert.ToInt64(1)));
                CmbQtySign.Items.Add(new Weldano.AmisysItem(">=", Convert.ToInt64(2)));
                CmbQtySign.Items.Add(new Weldano.AmisysItem("<", Convert.ToInt64(3)));
                CmbQtySign.Items.Add(new Weldano.AmisysItem("<=", Convert.ToInt64(4)));

                CmbQtySign.Text = CmbQtySign.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Empty, so choosing a group does not refresh the grid. The new group is read by the next
        /// FillGV and by alstItem_ShowList.
        /// </summary>
        private void cmbGroup_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Rebuilds the whole grid from the data layer. For each item it computes the closing
        /// balance as opening plus inward minus outward and applies the optional quantity filter.
        /// It then writes totals, per-size in, out and balance, the sale rate and a closing value
        /// priced per size, and adds to the column totals. After the loop it writes those totals
        /// into the last grid row and colours it.
        /// </summary>
        public void FillGV()
        {
            try
            {
                DataTable dt = new DataTable();
                AddColumn();
                long GrpNo = 0;
                double ClBal = 0, OpBal = 0;
                // Only the period's end date is passed to the data layer; FromDate is not used in
                // this method.
                DateTime ToDate = amPeriod.ToDate;

                // T holds the quantity to compare against, and -1 marks an empty box and turns the
                // filter off, so typing -1 behaves like leaving it blank. Text that is not a
                // number throws here, after AddColumn has already emptied the grid.
                double T = 0;
                if (txtQty.Text != "") T = Convert.ToDouble(txtQty.Text.ToString());
                else T = -1;

                dataGridView1.Rows.Clear();
                TotalCredit = 0; TotalDebit = 0;

                // Reads the id stored as the value of the selected group entry; the All entry
                // gives 0.
                GrpNo = Convert.ToInt64(((Weldano.AmisysItem)cmbGroup.SelectedItem).Value.ToString());

                Program.ObjItemDL.ReadAll_Item_StockSummary_Res(ref dt, ToDate, alstItem.SelId, GrpNo);
                // j counts grid rows actually written and lags i whenever the filter skips an
                // item, so grid cells are always addressed by j.
                int j = 0;
                double ItemTotalClVal = 0;
                // Column totals across shown rows: SRA sums closing balances, and SRS to SR10XL
                // sum the per-size balances. IRA only holds the current row's rate.
                double IRA=0, SRA=0, SRS=0, SRM=0, SRL=0, SRXL=0, SR2XL=0, SR3XL=0, SR4XL=0, SR5XL=0, SR6XL=0, SR7XL=0, SR8XL=0, SR9XL=0, SR10XL=0;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Declared inside the loop so each item starts from zero. A missing or empty
                    // column then counts as 0 rather than keeping the previous item's value.
                    double _InQty = 0, _OpBal = 0, _OtQty = 0;
                    double OS = 0, OM = 0, OL = 0, OXL = 0, O2XL = 0, O3XL = 0, O4XL = 0, O5XL = 0, O6XL = 0, O7XL = 0, O8XL = 0, O9XL = 0, O10XL = 0;
                    double IS = 0, IM = 0, IL = 0, IXL = 0, I2XL = 0, I3XL = 0, I4XL = 0, I5XL = 0, I6XL = 0, I7XL = 0, I8XL = 0, I9XL = 0, I10XL = 0;

                    double BalS = 0, BalM = 0, BalL = 0, BalXL = 0, Bal2XL = 0, Bal3XL = 0, Bal4XL = 0, Bal5XL = 0, Bal6XL = 0, Bal7XL=0, Bal8XL=0, Bal9XL=0, Bal10XL=0;

                    // A quantity is read only when the cell is non-null and its text is non-empty.
                    // A database null turns into an empty string and so stays 0.
                    if (dt.Rows[i]["IB_Opening"] != null && dt.Rows[i]["IB_Opening"].ToString() != "")
                        _OpBal = Convert.ToDouble(dt.Rows[i]["IB_Opening"].ToString());

                    if (dt.Rows[i]["InQty"] != null && dt.Rows[i]["InQty"].ToString() != "")
                        _InQty = Convert.ToDouble(dt.Rows[i]["InQty"].ToString());

                    if (dt.Rows[i]["OutQty"] != null && dt.Rows[i]["OutQty"].ToString() != "")
                        _OtQty = Convert.ToDouble(dt.Rows[i]["OutQty"].ToString());

                    // The closing balance is computed from unrounded values and then rounded to
                    // two places, as is the opening balance. Opening 10.004, inward 5 and outward
                    // 3 give 12.004, kept as 12.
                    ClBal = _OpBal + _InQty - _OtQty;

                    _OpBal = Math.Round(_OpBal, 2);
                    ClBal = Math.Round(ClBal, 2);
                    // The filter compares the rounded closing balance. A failing item is skipped
                    // by continue before anything is written, so it adds nothing to j or to any
                    // total. With > and a quantity of 12, an item closing at 12 is skipped and one
                    // at 12.5 is kept. Any sign text outside the five cases keeps the row.
                    if (T != -1)
                    {

                        switch (CmbQtySign.Text)
                        {
                            case "=":

                                if (ClBal != T)
                                    continue;

                                break;

                            case ">":

                                if (ClBal <= T)
                                    continue;

                                break;

                            case ">=":

                                if (ClBal < T && ClBal != T)
                                    continue;

                                break;

                            case "<":

                                if (ClBal >= T)
                                    continue;

                                break;

                            case "<=":

                                if (ClBal > T && ClBal != T)
                                    continue;

                                break;
                        }

                    }
                    // Kept as text for the per-size rate lookups further down.
                    string itemId = dt.Rows[i]["IM_ItemId"].ToString();

                        // The new row is filled through index j, which tracks how many rows this
                        // loop has added.
                        dataGridView1.Rows.Add();

                        dataGridView1["IM_ItemiD", j].Value = dt.Rows[i]["IM_ItemId"].ToString();
                        dataGridView1["IM_ItemCode", j].Value = dt.Rows[i]["IM_ItemCode"].ToString();
                        dataGridView1["IM_ItemName", j].Value = dt.Rows[i]["IM_ItemName"].ToString();
                        dataGridView1["GroupName", j].Value = dt.Rows[i]["GroupName"].ToString();
                        dataGridView1["IM_GrpNo", j].Value = dt.Rows[i]["IM_GrpNo"].ToString();

                        // Rereads the same opening column as _OpBal. The else branch resets it
                        // because OpBal is declared outside the loop and would otherwise carry the
                        // last item's value.
                        if (dt.Rows[i]["IB_Opening"] != null && dt.Rows[i]["IB_Opening"].ToString() != "")
                            OpBal = Convert.ToDouble(dt.Rows[i]["IB_Opening"].ToString());
                        else
                            OpBal = 0;
                        // Per-size outward quantities, OutS to Out10XL, and then inward ones, InS
                        // to In10XL, follow with the same null and empty check.
                        if (dt.Rows[i]["OutS"] != null && dt.Rows[i]["OutS"].ToString() != "")
                            OS = Convert.ToDouble(dt.Rows[i]["OutS"].ToString());

                        if (dt.Rows[i]["OutM"] != null && dt.Rows[i]["OutM"].ToString() != "")
                            OM = Convert.ToDouble(dt.Rows[i]["OutM"].ToString());

                        if (dt.Rows[i]["OutL"] != null && dt.Rows[i]["OutL"].ToString() != "")
                            OL = Convert.ToDouble(dt.Rows[i]["OutL"].ToString());

                        if (dt.Rows[i]["OutXL"] != null && dt.Rows[i]["OutXL"].ToString() != "")
                            OXL = Convert.ToDouble(dt.Rows[i]["OutXL"].ToString());

                        if (dt.Rows[i]["Out2XL"] != null && dt.Rows[i]["Out2XL"].ToString() != "")
                            O2XL = Convert.ToDouble(dt.Rows[i]["Out2XL"].ToString());

                        if (dt.Rows[i]["Out3XL"] != null && dt.Rows[i]["Out3XL"].ToString() != "")
                            O3XL = Convert.ToDouble(dt.Rows[i]["Out3XL"].ToString());

                        if (dt.Rows[i]["Out4XL"] != null && dt.Rows[i]["Out4XL"].ToString() != "")
                            O4XL = Convert.ToDouble(dt.Rows[i]["Out4XL"].ToString());

                        if (dt.Rows[i]["Out5XL"] != null && dt.Rows[i]["Out5XL"].ToString() != "")
                            O5XL = Convert.ToDouble(dt.Rows[i]["Out5XL"].ToString());

                        if (dt.Rows[i]["Out6XL"] != null && dt.Rows[i]["Out6XL"].ToString() != "")
                            O6XL = Convert.ToDouble(dt.Rows[i]["Out6XL"].ToString());

                        if (dt.Rows[i]["Out7XL"] != null && dt.Rows[i]["Out7XL"].ToString() != "")
                            O7XL = Convert.ToDouble(dt.Rows[i]["Out7XL"].ToString());

                        if (dt.Rows[i]["Out8XL"] != null && dt.Rows[i]["Out8XL"].ToString() != "")
                            O8XL = Convert.ToDouble(dt.Rows[i]["Out8XL"].ToString());

                        if (dt.Rows[i]["Out9XL"] != null && dt.Rows[i]["Out9XL"].ToString() != "")
                            O9XL = Convert.ToDouble(dt.Rows[i]["Out9XL"].ToString());

                        if (dt.Rows[i]["Out10XL"] != null && dt.Rows[i]["Out10XL"].ToString() != "")
                            O10XL = Convert.ToDouble(dt.Rows[i]["Out10XL"].ToString());

                        if (dt.Rows[i]["InS"] != null && dt.Rows[i]["InS"].ToString() != "")
                            IS = Convert.ToDouble(dt.Rows[i]["InS"].ToString());

                        if (dt.Rows[i]["InM"] != null && dt.Rows[i]["InM"].ToString() != "")
                            IM = Convert.ToDouble(dt.Rows[i]["InM"].ToString());

                        if (dt.Rows[i]["InL"] != null && dt.Rows[i]["InL"].ToString() != "")
                            IL = Convert.ToDouble(dt.Rows[i]["InL"].ToString());

                        if (dt.Rows[i]["InXL"] != null && dt.Rows[i]["InXL"].ToString() != "")
                            IXL = Convert.ToDouble(dt.Rows[i]["InXL"].ToString());

                        if (dt.Rows[i]["In2XL"] != null && dt.Rows[i]["In2XL"].ToString() != "")
                            I2XL = Convert.ToDouble(dt.Rows[i]["In2XL"].ToString());

                        if (dt.Rows[i]["In3XL"] != null && dt.Rows[i]["In3XL"].ToString() != "")
                            I3XL = Convert.ToDouble(dt.Rows[i]["In3XL"].ToString());

                        if (dt.Rows[i]["In4XL"] != null && dt.Rows[i]["In4XL"].ToString() != "")
                            I4XL = Convert.ToDouble(dt.Rows[i]["In4XL"].ToString());

                        if (dt.Rows[i]["In5XL"] != null && dt.Rows[i]["In5XL"].ToString() != "")
                            I5XL = Convert.ToDouble(dt.Rows[i]["In5XL"].ToString());

                        if (dt.Rows[i]["In6XL"] != null && dt.Rows[i]["In6XL"].ToString() != "")
                            I6XL = Convert.ToDouble(dt.Rows[i]["In6XL"].ToString());

                        if (dt.Rows[i]["In7XL"] != null && dt.Rows[i]["In7XL"].ToString() != "")
                            I7XL = Convert.ToDouble(dt.Rows[i]["In7XL"].ToString());

                        if (dt.Rows[i]["In8XL"] != null && dt.Rows[i]["In8XL"].ToString() != "")
                            I8XL = Convert.ToDouble(dt.Rows[i]["In8XL"].ToString());

                        if (dt.Rows[i]["In9XL"] != null && dt.Rows[i]["In9XL"].ToString() != "")
                            I9XL = Convert.ToDouble(dt.Rows[i]["In9XL"].ToString());

                        if (dt.Rows[i]["In10XL"] != null && dt.Rows[i]["In10XL"].ToString() != "")
                            I10XL = Convert.ToDouble(dt.Rows[i]["In10XL"].ToString());

                        OpBal = Math.Round(OpBal, 2);

                        dataGridView1["OpeningBal", j].Value = OpBal;
                        // Inward and outward are written unrounded and their sums feed the totals
                        // row. SRA adds the rounded closing balance.
                        dataGridView1["Inward", j].Value = _InQty; TotalDebit = TotalDebit + _InQty;
                        dataGridView1["Outward", j].Value = _OtQty; TotalCredit = TotalCredit + _OtQty;
                        dataGridView1["ClosingBal", j].Value = ClBal; SRA = SRA + ClBal;
                        

                        // The rate column is converted without the emptiness check used above, so
                        // each data row has to carry a numeric IM_SRate1. An empty value throws
                        // and ends the whole fill.
                        IRA =Convert.ToDouble(dt.Rows[i]["IM_SRate1"].ToString());
                        dataGridView1["IM_SRate1", j].Value = IRA.ToString();

                        // A zero closing balance forces every size balance to zero even if the
                        // per-size in and out figures differ, so zero-stock items add nothing to
                        // the size totals or the closing value. Otherwise each size balance is its
                        // inward minus its outward quantity.
                        if (ClBal == 0)
                        {
                            BalS = 0;
                            BalM = 0;
                            BalL = 0;
                            BalXL = 0;
                            Bal2XL = 0;
                            Bal3XL = 0;
                            Bal4XL = 0;
                            Bal5XL = 0;
                            Bal6XL = 0;
                            Bal7XL = 0;
                            Bal8XL = 0;
                            Bal9XL = 0;
                            Bal10XL = 0;

                            SRS = SRS + BalS;
                            SRM = SRM + BalM;
                            SRL = SRL + BalL;
                            SRXL = SRXL + BalXL;
                            SR2XL = SR2XL + Bal2XL;
                            SR3XL = SR3XL + Bal3XL;
                            SR4XL = SR4XL + Bal4XL;
                            SR5XL = SR5XL + Bal5XL;
                            SR6XL = SR6XL + Bal6XL;
                            SR7XL = SR7XL + Bal7XL;
                            SR8XL = SR8XL + Bal8XL;
                            SR9XL = SR9XL + Bal9XL;
                            SR10XL = SR10XL + Bal10XL;
                        }
                        else
                        {
                            BalS = IS - OS;
                            BalM = IM - OM;
                            BalL = IL - OL;
                            BalXL = IXL - OXL;
                            Bal2XL = I2XL - O2XL;
                            Bal3XL = I3XL - O3XL;
                            Bal4XL = I4XL - O4XL;
                            Bal5XL = I5XL - O5XL;
                            Bal6XL = I6XL - O6XL;
                            Bal7XL = I7XL - O7XL;
                            Bal8XL = I8XL - O8XL; ;
                            Bal9XL = I9XL - O9XL;
                            Bal10XL = I10XL - O10XL;

                            SRS = SRS + BalS;
                            SRM = SRM + BalM;
                            SRL = SRL + BalL;
                            SRXL = SRXL + BalXL;
                            SR2XL = SR2XL + Bal2XL;
                            SR3XL = SR3XL + Bal3XL;
                            SR4XL = SR4XL + Bal4XL;
                            SR5XL = SR5XL + Bal5XL;
                            SR6XL = SR6XL + Bal6XL;
                            SR7XL = SR7XL + Bal7XL;
                            SR8XL = SR8XL + Bal8XL;
                            SR9XL = SR9XL + Bal9XL;
                            SR10XL = SR10XL + Bal10XL;
                        }

                        // Each size gets three cells, in, out and balance, all rounded to two
                        // places. The cell names pair IS, OS and S_S for size S, and so on up to
                        // 10XL.
                        dataGridView1["IS", j].Value = Math.Round((IS), 2);
                        dataGridView1["OS", j].Value = Math.Round((OS), 2);
                        dataGridView1["S_S", j].Value = Math.Round((BalS), 2);

                        dataGridView1["IM", j].Value = Math.Round((IM), 2);
                        dataGridView1["OM", j].Value = Math.Round((OM), 2);
                        dataGridView1["S_M", j].Value = Math.Round((BalM), 2);

                        dataGridView1["IL", j].Value = Math.Round((IL), 2);
                        dataGridView1["OL", j].Value = Math.Round((OL), 2);
                        dataGridView1["S_L", j].Value = Math.Round((BalL), 2);

                        dataGridView1["IXL", j].Value = Math.Round((IXL), 2);
                        dataGridView1["OXL", j].Value = Math.Round((OXL), 2);
                        dataGridView1["S_XL", j].Value = Math.Round((BalXL), 2);

                    dataGridView1["I2XL", j].Value = Math.Round((I2XL), 2);
                    dataGridView1["O2XL", j].Value = Math.Round((O2XL), 2);
                    dataGridView1["S_2XL", j].Value = Math.Round((Bal2XL), 2);

                    dataGridView1["I3XL", j].Value = Math.Round((I3XL), 2);
                    dataGridView1["O3XL", j].Value = Math.Round((O3XL), 2);
                    dataGridView1["S_3XL", j].Value = Math.Round((Bal3XL), 2);

                    dataGridView1["I4XL", j].Value = Math.Round((I4XL), 2);
                    dataGridView1["O4XL", j].Value = Math.Round((O4XL), 2);
                    dataGridView1["S_4XL", j].Value = Math.Round((Bal4XL), 2);

                    dataGridView1["I5XL", j].Value = Math.Round((I5XL), 2);
                    dataGridView1["O5XL", j].Value = Math.Round((O5XL), 2);
                    dataGridView1["S_5XL", j].Value = Math.Round((Bal5XL), 2);

                    dataGridView1["I6XL", j].Value = Math.Round((I6XL), 2);
                    dataGridView1["O6XL", j].Value = Math.Round((O6XL), 2);
                    dataGridView1["S_6XL", j].Value = Math.Round((Bal6XL), 2);

                    dataGridView1["I7XL", j].Value = Math.Round((I7XL), 2);
                    dataGridView1["O7XL", j].Value = Math.Round((O7XL), 2);
                    dataGridView1["S_7XL", j].Value = Math.Round((Bal7XL), 2);

                    dataGridView1["I8XL", j].Value = Math.Round((I8XL), 2);
                    dataGridView1["O8XL", j].Value = Math.Round((O8XL), 2);
                    dataGridView1["S_8XL", j].Value = Math.Round((Bal8XL), 2);

                    dataGridView1["I9XL", j].Value = Math.Round((I9XL), 2);
                    dataGridView1["O9XL", j].Value = Math.Round((O9XL), 2);
                    dataGridView1["S_9XL", j].Value = Math.Round((Bal9XL), 2);

                    dataGridView1["I10XL", j].Value = Math.Round((I10XL), 2);
                    dataGridView1["O10XL", j].Value = Math.Round((O10XL), 2);
                    dataGridView1["S_10XL", j].Value = Math.Round((Bal10XL), 2);

                    // The closing value is priced size by size. For each size block below whose
                    // balance is positive, the rate from Read_size_rate for this item and size
                    // code is multiplied by that balance and added. A balance of 4 in S at rate 50
                    // and 2 in M at rate 60 gives 200 plus 120, that is 320. Sizes with a zero or
                    // negative balance add nothing and trigger no rate lookup.
                    double TotClosingValue = 0;
                    double CLSize = 0;
                    double SizeRate = 0;

                    if (BalS > 0)
                    {
                        CLSize = Program.ObjItemDL.Read_size_rate(itemId, "S");
                        SizeRate = CLSize * BalS;
                        TotClosingValue = TotClosingValue + SizeRate;
                    }

                    if (BalM > 0)
                    {
                        CLSize = Program.ObjItemDL.Read_size_rate(itemId, "M");
                        SizeRate = CLSize * BalM;
                        TotClosingValue = TotClosingValue + SizeRate;
                    }

                    if (BalL > 0)
                    {
                        CLSize = Program.ObjItemDL.Read_size_rate(itemId, "L");
                        SizeRate = CLSize * BalL;
                        TotClosingValue = TotClosingValue + SizeRate;
                    }

                    if (BalXL > 0)
                    {
                        CLSize = Program.ObjItemDL.Read_size_rate(itemId, "XL");
                        SizeRate = CLSize * BalXL;
                        TotClosingValue = TotClosingValue + SizeRate;
                    }

                    if (Bal2XL > 0)
                    {
                        CLSize = Program.ObjItemDL.Read_size_rate(itemId, "2XL");
                        SizeRate = CLSize * Bal2XL;
                        TotClosingValue = TotClosingValue + SizeRate;
                    }

                    if (Bal3XL > 0)
                    {
                        CLSize = Program.ObjItemDL.Read_size_rate(itemId, "3XL");
                        SizeRate = CLSize * Bal3XL;
                        TotClosingValue = TotClosingValue + SizeRate;
                    }

                    if (Bal4XL > 0)
                    {
                        CLSize = Program.ObjItemDL.Read_size_rate(itemId, "4XL");
                        SizeRate = CLSize * Bal4XL;
                        TotClosingValue = TotClosingValue + SizeRate;
                    }

                    if (Bal5XL > 0)
                    {
                        CLSize = Program.ObjItemDL.Read_size_rate(itemId, "5XL");
                        SizeRate = CLSize * Bal5XL;
                        TotClosingValue = TotClosingValue + SizeRate;
                    }

                    // The rate for the 10XL balance is looked up under the size code F.
                    if (Bal10XL > 0)
                    {
                        CLSize = Program.ObjItemDL.Read_size_rate(itemId, "F");
                        SizeRate = CLSize * Bal10XL;
                        TotClosingValue = TotClosingValue + SizeRate;
                    }

                        // The cell shows the value rounded half away from zero, so 2.125 shows as
                        // 2.13 rather than the 2.12 of default rounding. ItemTotalClVal adds the
                        // unrounded value.
                        dataGridView1["ClosingValue", j].Value = Math.Round(TotClosingValue, 2, MidpointRounding.AwayFromZero);
                    ItemTotalClVal = ItemTotalClVal + TotClosingValue;
                        // The only place j advances, so skipped items never leave blank grid rows.
                        j = j + 1;
                }
                // The totals go into the grid's last row. lastRow - 1 and j name the same row when
                // the grid ends with its empty new-row line directly after the j data rows.
                int lastRow = dataGridView1.Rows.Count;

                // Inward and outward totals are rounded here and the size totals are rounded as
                // they are written. SRA and the closing-value total are written unrounded.
                TotalCredit = Math.Round(TotalCredit, 2);
                TotalDebit = Math.Round(TotalDebit, 2);

                dataGridView1["IM_ItemName", lastRow - 1].Value = "Total";
                dataGridView1["Inward", lastRow - 1].Value = TotalDebit;
                dataGridView1["Outward", lastRow - 1].Value = TotalCredit;
                dataGridView1["ClosingBal", lastRow - 1].Value = SRA;

                dataGridView1["S_S", j].Value = Math.Round(SRS, 2);   
                dataGridView1["S_M", j].Value = Math.Round(SRM, 2);
                dataGridView1["S_L", j].Value = Math.Round(SRL, 2);
                dataGridView1["S_XL", j].Value = Math.Round(SRXL, 2);
                dataGridView1["S_2XL", j].Value = Math.Round(SR2XL, 2);
                dataGridView1["S_3XL", j].Value = Math.Round(SR3XL, 2);
                dataGridView1["S_4XL", j].Value = Math.Round(SR4XL, 2);
                dataGridView1["S_5XL", j].Value = Math.Round(SR5XL, 2);
                dataGridView1["S_6XL", j].Value = Math.Round(SR6XL, 2);
                dataGridView1["S_7XL", j].Value = Math.Round(SR7XL, 2);
                dataGridView1["S_8XL", j].Value = Math.Round(SR8XL, 2);
                dataGridView1["S_9XL", j].Value = Math.Round(SR9XL, 2);
                dataGridView1["S_10XL", j].Value = Math.Round(SR10XL, 2);
                dataGridView1["ClosingValue", j].Value = ItemTotalClVal;

                // The totals row takes the program-wide last-row colours.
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

        /// <summary>
        /// Also runs on Escape, because Load and Activated set this button as the form's
        /// CancelButton.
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

        /// <summary>
        /// Runs FillGV with the current period, group, item and quantity filter. FillGV catches its
        /// own errors, so this outer catch only sees errors raised outside it.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                FillGV();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Copies each visible grid row except the last, which holds the totals, into a
        /// RptStockMaster record. It saves the list through ObjLedgerDL and then opens the
        /// size-wise report. Rows that are not visible are left out.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                List<RptStockMaster> StockList = new List<RptStockMaster>();
                int i = 0;
                for (; i < (dataGridView1.Rows.Count- 1); i++)
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        RptStockMaster rcpt = new RptStockMaster();
                        // The same machine id is passed to the report as its MacId parameter
                        // further down.
                        rcpt.MacId__S_MacId = Program.oGlobal.MacId;
                        // The id is the grid position plus one, so rows left out leave gaps in the
                        // numbering.
                        rcpt.Id__S_Id = (i + 1);

                        // A null or empty cell leaves the matching record field at the value
                        // RptStockMaster starts with.
                        if (dataGridView1["IM_ItemId", i].Value != null && dataGridView1["IM_ItemId", i].Value.ToString() != "")
                            rcpt.ItemId__S_ItemId = Convert.ToInt64(dataGridView1["IM_ItemId", i].Value.ToString());

                        if (dataGridView1["IM_ItemName", i].Value != null)
                            rcpt.ItemName__S_ItemName = (dataGridView1["IM_ItemName", i].Value.ToString());

                        if (dataGridView1["OpeningBal", i].Value != null && dataGridView1["OpeningBal", i].Value.ToString() != "")
                            rcpt.Opening__S_Opening = Convert.ToDouble(dataGridView1["OpeningBal", i].Value.ToString());

                        if (dataGridView1["ClosingBal", i].Value != null && dataGridView1["ClosingBal", i].Value.ToString() != "")
                            rcpt.Closing__S_Closing = Convert.ToDouble(dataGridView1["ClosingBal", i].Value.ToString());

                        if (dataGridView1["S_S", i].Value != null && dataGridView1["S_S", i].Value.ToString() != "")
                            rcpt.S__S_S = Convert.ToDouble(dataGridView1["S_S", i].Value.ToString());

                        if (dataGridView1["S_M", i].Value != null && dataGridView1["S_M", i].Value.ToString() != "")
                            rcpt.M__S_M = Convert.ToDouble(dataGridView1["S_M", i].Value.ToString());
                        if (dataGridView1["S_L", i].Value != null && dataGridView1["S_L", i].Value.ToString() != "")
                            rcpt.L__S_L = Convert.ToDouble(dataGridView1["S_L", i].Value.ToString());

                        if (dataGridView1["S_XL", i].Value != null && dataGridView1["S_XL", i].Value.ToString() != "")
                            rcpt.XL__S_XL = Convert.ToDouble(dataGridView1["S_XL", i].Value.ToString());

                        if (dataGridView1["S_2XL", i].Value != null && dataGridView1["S_2XL", i].Value.ToString() != "")
                            rcpt.TwoXL__S_2XL = Convert.ToDouble(dataGridView1["S_2XL", i].Value.ToString());

                        if (dataGridView1["S_3XL", i].Value != null && dataGridView1["S_3XL", i].Value.ToString() != "")
                            rcpt.ThreeXL__S_3XL = Convert.ToDouble(dataGridView1["S_3XL", i].Value.ToString());

                        if (dataGridView1["S_4XL", i].Value != null && dataGridView1["S_4XL", i].Value.ToString() != "")
                            rcpt.FourXL__S_4XL = Convert.ToDouble(dataGridView1["S_4XL", i].Value.ToString());

                        if (dataGridView1["S_5XL", i].Value != null && dataGridView1["S_5XL", i].Value.ToString() != "")
                            rcpt.FiveXL__S_5XL = Convert.ToDouble(dataGridView1["S_5XL", i].Value.ToString());

                    if (dataGridView1["S_6XL", i].Value != null && dataGridView1["S_6XL", i].Value.ToString() != "")
                        rcpt.SixXL__S_6XL = Convert.ToDouble(dataGridView1["S_6XL", i].Value.ToString());

                    if (dataGridView1["S_7XL", i].Value != null && dataGridView1["S_7XL", i].Value.ToString() != "")
                        rcpt.SevenXL__S_7XL = Convert.ToDouble(dataGridView1["S_7XL", i].Value.ToString());

                    if (dataGridView1["S_8XL", i].Value != null && dataGridView1["S_8XL", i].Value.ToString() != "")
                        rcpt.EightXL__S_8XL = Convert.ToDouble(dataGridView1["S_8XL", i].Value.ToString());

                    if (dataGridView1["S_9XL", i].Value != null && dataGridView1["S_9XL", i].Value.ToString() != "")
                        rcpt.NineXL__S_9XL = Convert.ToDouble(dataGridView1["S_9XL", i].Value.ToString());

                    if (dataGridView1["S_10XL", i].Value != null && dataGridView1["S_10XL", i].Value.ToString() != "")
                        rcpt.TenXL__S_10XL = Convert.ToDouble(dataGridView1["S_10XL", i].Value.ToString());

                    // The row's closing value goes into the record's RcvdStock field.
                    if (dataGridView1["ClosingValue", i].Value != null && dataGridView1["ClosingValue", i].Value.ToString() != "")
                            rcpt.RcvdStock__S_RcvdStock = Convert.ToDouble(dataGridView1["ClosingValue", i].Value.ToString());

                        StockList.Add(rcpt);
                    }
                }

                // The rows are saved before the viewer is created and shown.
                ObjLedgerDL.SaveIntoRptStockMaster(StockList);

                string pHeader = "Y";
                ABM_6.Reports.Master.rptViewer fb = new ABM_6.Reports.Master.rptViewer();
                fb.ReportName = "StockSummrySizeWise.rpt";
                fb.ReportPath = Program.oGlobal.RptPath;
                // The header shows both period bounds in the machine's short date format.
                string H = "From :  " + amPeriod.FromDate.ToShortDateString() + "   To :  " + amPeriod.ToDate.ToShortDateString();
                List<Weldano.AmisysItem> lstItem = new List<Weldano.AmisysItem>();
                // Each parameter is a named pair: HeaderVisible set to Y, the period header text,
                // and this machine's id.
                lstItem.Add(new Weldano.AmisysItem("HeaderVisible", 0, pHeader, 0));
                lstItem.Add(new Weldano.AmisysItem("Header", 0, H, 0));
                lstItem.Add(new Weldano.AmisysItem("MacId", 0, Program.oGlobal.MacId.ToString(), 0));
                fb.ParameterList = lstItem;
                fb.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// With KeyPreview on, these keys reach the form first. Escape reassigns the CancelButton
        /// that Load and Activated already set, and Enter anywhere on the form rebuilds the grid.
        /// </summary>
        private void frmStockSummryRES_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == ((int)System.Windows.Forms.Keys.Escape))
                {
                    CancelButton = btnCancel;
                }

                if (e.KeyChar == ((char)Keys.Enter))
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
        /// Runs every time the form becomes active, not only once. The context menu belongs to the
        /// shared global object, so it is cleared and refilled with this form's Show Ledger and
        /// Print handlers each time before being attached to the grid. The theme and cancel button
        /// are reapplied as well.
        /// </summary>
        private void frmStockSummryRES_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                CancelButton = btnCancel;

                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Show Ledger", null, new EventHandler(btnShowLedger_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Print", Properties.Resources.Print, new EventHandler(btnPrint_Click));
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

        private void amPeriod_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Empty, so changing the period does not refresh the grid; the next FillGV reads the new
        /// dates.
        /// </summary>
        private void amPeriod_PeriodChanged()
        {

        }

        /// <summary>
        /// Runs before the item list pops up. It places the list relative to gbWork1 and limits it
        /// to the group selected in cmbGroup. It also passes the ItemFilter setting from the Common
        /// section, defaulting to false, as the list's search flag.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbWork1.Location.X + 300;
                alstItem.Y_Axis = gbWork1.Location.Y + 100;
                alstItem.GrpNo = ((Weldano.AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Picking an item rebuilds the grid, and FillGV passes the new alstItem.SelId to the data
        /// layer.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                FillGV();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The box uses the text type what you looking as a placeholder. On leaving it, any other
        /// text, including an empty box, is passed to AmiGridView.Serch. Only after that is an
        /// empty box refilled with the placeholder, so the placeholder itself is never searched
        /// for.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text != "type what you looking")
                {
                    AmiGridView.Serch(ref dataGridView1, ref txtSerch);
                }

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

        /// <summary>
        /// Clears the selected customer, item, supplier and agent ids kept in the global object. It
        /// then stores a fresh instance in Program.frmZStockSummory, so the next open uses a new
        /// form rather than this closed one.
        /// </summary>
        private void frmStockSummryRES_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZStockSummory = new frmStockSummryRES();
        }

        /// <summary>
        /// Opens the item ledger for the current grid row inside the same MDI parent, handing over
        /// this form's month, period mode and dates. It returns without opening anything when
        /// column 1 of that row is empty.
        /// </summary>
        private void btnShowLedger_Click(object sender, EventArgs e)
        {
            int RowNo = dataGridView1.CurrentRow.Index;

            if (dataGridView1[1, RowNo].Value == null || dataGridView1[1, RowNo].Value.ToString() == "")
                return;

            ABM_6.Reports.Ledger.frmItemLedgerReportRES FrmLedger = new ABM_6.Reports.Ledger.frmItemLedgerReportRES();
            FrmLedger.AccountId = Convert.ToInt32(dataGridView1["IM_ItemId", RowNo].Value.ToString());
            FrmLedger.AccuntName = dataGridView1["IM_ItemName", RowNo].Value.ToString();
            FrmLedger.MdiParent = this.MdiParent;
            FrmLedger.Month = amPeriod.Month;
            FrmLedger.Period = amPeriod.Period;
            FrmLedger.FromDate = amPeriod.FromDate;
            FrmLedger.ToDate = amPeriod.ToDate;
            FrmLedger.Show();
        }

        /// <summary>
        /// Prints through rptStockSummary.rpt using the ids of the visible grid rows rather than
        /// saved records; if no row is visible, it warns and stops. The financial-year range runs
        /// from the first of April of the year in Program.CurrentYear's first four characters to
        /// the period end, both as yyyy-MM-dd wrapped in single quotes.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                // rc leaves out the last row, which holds the totals.
                int rc = (dataGridView1.Rows.Count - 1);
                int ic = 0; string strSale = "";

                DateTime FDate = amPeriod.FromDate;
                DateTime TDate = amPeriod.ToDate;

                DateTime FinancialYearFromDate = amPeriod.ToDate;

                string i1 = Program.CurrentYear.ToString();
                // Substring needs the text of CurrentYear to be at least four characters long.
                i1 = i1.Substring(0, 4);

                string sFromDateFinYear = i1 + "-04-01";
                string sToDateFinYear = FinancialYearFromDate.ToString("yyyy-MM-dd");

                sFromDateFinYear = "'" + sFromDateFinYear + "'";
                sToDateFinYear = "'" + sToDateFinYear + "'";

                for (int i = 0; i < rc; i++)
                {
                    long SId = 0;
                    if (dataGridView1.Rows[i].Visible)
                    {
                        // long.Parse requires column 1 of each visible row to hold a whole number.
                        // The ids are joined with commas, giving for example 12,15,20 once the
                        // trailing comma is dropped.
                        SId = long.Parse(this.dataGridView1[1, i].Value.ToString());
                        strSale = strSale + SId + ",";
                        ic = ic + 1;
                    }
                }

                if (ic == 0)
                {
                    MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Drops the comma added after the last id; ic being above zero guarantees there is
                // one.
                strSale = strSale.Substring(0, strSale.Length - 1);

                string pHeader = "Y";
                ABM_6.Reports.Master.rptViewer fb = new ABM_6.Reports.Master.rptViewer();
                fb.ReportName = "rptStockSummary.rpt";
                fb.ReportPath = Program.oGlobal.RptPath;
                string Header = "From :  " + FDate.ToShortDateString() + "   To :  " + TDate.ToShortDateString();
                List<Weldano.AmisysItem> lstItem = new List<Weldano.AmisysItem>();
                lstItem.Add(new Weldano.AmisysItem("HeaderVisible", 0, pHeader, 0));
                lstItem.Add(new Weldano.AmisysItem("StrIds", 0, strSale, 0));
                lstItem.Add(new Weldano.AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                lstItem.Add(new Weldano.AmisysItem("FromDate", 0, sFromDateFinYear, 0));
                lstItem.Add(new Weldano.AmisysItem("Todate", 0, sToDateFinYear, 0));
                lstItem.Add(new Weldano.AmisysItem("Header", 0, Header, 0));
                fb.ParameterList = lstItem;
                fb.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        
        private void alstFilter_SelIndexChanged()
        {
            FillGV();
        }

        /// <summary>
        /// Double-clicking the grid opens the same ledger as the Show Ledger button, for the
        /// current row.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            btnShowLedger_Click(sender, e);
        }

    }
}
