/*
 * Windows Forms screen that lists items with their closing stock split into four age bands, by the
 * number of days since a stock date looked up for each item, and that sends the shown rows to
 * report viewers. Activated fills the item group list, sets up the shared context menu and sets
 * the period from the company INI file, while Load builds the grid columns from a stored layout.
 * FillGV needs both to have run, because it reads the value of the selected group entry. Filter,
 * Enter, item selection and the office stock check box all rebuild the grid through FillGV, which
 * writes the totals into the grid's last row, and the later loops over rows stop before that row.
 * Print writes the visible rows to a report table keyed by the machine id before opening a viewer,
 * while Print New passes the visible item ids and the dates to a viewer as named parameters.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Data.SqlClient;


namespace ABM_6.Reports.FinalAccounts
{
    /// <summary>
    /// form class
    /// </summary>
    public partial class frmStockAgingReport : Form
    {
        /// <summary>
        /// string variables
        /// </summary>
        String LogMessage = "";

        /// <summary>
        /// Creates a object of Data Access Layer (DAL) class.
        /// </summary>
        ABM6_Reports.DataLayer.LedgerDL ObjLedgerDL = new ABM6_Reports.DataLayer.LedgerDL(Program.MyCmp2, Program.oGlobal);

        /// <summary>
        /// form constructor
        /// </summary>
        /// 
        public frmStockAgingReport()
        {
            // Builds the controls and wires the event handlers from the designer part; the grid's
            // columns are replaced later, in AddColumn during Load.
            InitializeComponent();
        }

        /// <summary>
        /// form load event
        /// </summary>
        private void frmStockAgingReport_Load(object sender, EventArgs e)
        {
            try
            {
                // Start and End form-log entries frame the load, so a missing End entry shows that
                // the load failed partway.
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // KeyPreview lets frmStockAgingReport_KeyPress see Enter before the focused
                // control does, so Enter anywhere on the form reruns FillGV.
                KeyPreview = true;
                Weldano.AmiTheme2016.ApplyTheme(this);
                // CancelButton maps Escape to btnCancel, whose handler closes the form.
                CancelButton = btnCancel;

                // Columns must exist before FillGV or any print handler addresses them by name or
                // index.
                AddColumn();

                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // Errors are reported, not rethrown: the message carries the type and method name,
                // is shown in a box and is written to the exception log, and most methods below
                // follow the same pattern.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_ComboGodown()
        {
            try
            {
                // Fills cmbGoDown with a "----" entry of value 0 followed by every godown from the
                // item data layer as name and id pairs.
                List<ABM6_Item.GodownMaster> GM = new List<ABM6_Item.GodownMaster>();
                GM = Program.ObjItemDL.ComboItemGodown();
                cmbGoDown.Items.Clear();
                cmbGoDown.Items.Add(new Weldano.AmisysItem("----", 0));

                if (GM.Count > 0)
                {
                    for (int i = 0; i < GM.Count; i++)
                    {
                        cmbGoDown.Items.Add(new Weldano.AmisysItem(GM[i].Name__GM_Name.ToString(), (GM[i].Id__GM_Id)));
                    }
                }
                // Setting Text to the first entry's string selects it in a drop-down list, so the
                // default is the "----" entry.
                cmbGoDown.Text = cmbGoDown.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Function to add column
        /// </summary>

        public void AddColumn()
        {
            try
            {
                // Columns are cleared first so repeated calls do not add them twice; the layout
                // stored under "DBStockAgingReport" must supply the names used later (IM_GrpNo,
                // GrpName, IM_ItemId, IM_ItemCode, IM_ItemName, Total, cols1 to cols4, ImageName)
                // and the index positions read by the print handlers.
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                Weldano.AmiGridView.SetGridViewList("DBStockAgingReport", ref dataGridView1, "F");
                dataGridView1.AllowUserToDeleteRows = false;
                // With AutoGenerateColumns off the layout's columns stay as they are, and FillGV
                // adds the rows one by one.
                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Function to fill combobox combo-ItemGroup
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                // Refilled on every activation; entry 0 is "All" with value 0 and each group
                // follows with its id as value, which FillGV and alstItem_ShowList read through
                // SelectedItem.
                cmbGroup.Items.Clear();
                List<ABM6_Item.ItemGroup> ItemGrpLst = new List<ABM6_Item.ItemGroup>();
                ItemGrpLst = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Add(new Weldano.AmisysItem(("-------   All   -------").ToString(), 0));

                for (int i = 0; i < ItemGrpLst.Count; i++)
                {
                    cmbGroup.Items.Add(new Weldano.AmisysItem((ItemGrpLst[i].Name__IM_ItemName).ToString(), (ItemGrpLst[i].Id__IM_ItemId)));
                }
                // Both branches select entry 0, so each refill resets the group choice to All.
                if (cmbGroup.Items.Count < 2)
                {
                    cmbGroup.Text = cmbGroup.Items[0].ToString();
                }
                else
                {
                    cmbGroup.Text = cmbGroup.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Fill_ComboQtySign()
        {
            try
            {
                // Comparison operators are stored with values 0 to 4, and "=" is selected by
                // default.
                CmbQtySign.Items.Clear();

                CmbQtySign.Items.Add(new Weldano.AmisysItem(("=").ToString(), 0));
                CmbQtySign.Items.Add(new Weldano.AmisysItem((">").ToString(), 1));
                CmbQtySign.Items.Add(new Weldano.AmisysItem((">=").ToString(), 2));
                CmbQtySign.Items.Add(new Weldano.AmisysItem(("<").ToString(), 3));
                CmbQtySign.Items.Add(new Weldano.AmisysItem(("<=").ToString(), 4));
                CmbQtySign.Text = CmbQtySign.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// combobox cmbGroup selectedindex changed event
        /// </summary>
        private void cmbGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Function to fill datagridview with data
        /// </summary>
        public void FillGV()
        {
            // Rebuilds the grid: it reads the items of the chosen group, looks up one stock row
            // per item, places each item's closing quantity into an age band and writes the band
            // totals into the last row.
            try
            {
                /// <summary>
                /// Long variables.
                /// </summary>
                Int64 i = 0;

                String sFromDate, sToDate;
                // Period dates are formatted as yyyy-MM-dd text.
                sFromDate = amPeriod.FromDate.ToString("yyyy-MM-dd");
                sToDate = amPeriod.ToDate.ToString("yyyy-MM-dd");
                double qtyTotal = 0;

                if (txtQty.Text != "")
                {
                    qtyTotal = Convert.ToDouble(txtQty.Text.ToString());
                }
                else
                {
                    qtyTotal = -1;
                }

                // Clearing first makes every call a full rebuild rather than an append.
                dataGridView1.Rows.Clear();
                double GrandTotalValue = 0;
                double clause1Total = 0;
                double clause2Total = 0;
                double clause3Total = 0;
                double clause4Total = 0;
                // The group id comes from the selected entry's Value, 0 for All; with nothing
                // selected the Value access throws, so Fill_ComboItemGrp must have run first.
                i = Convert.ToInt64(((Weldano.AmisysItem)cmbGroup.SelectedItem).Value.ToString());

                DataTable gDataTable = new DataTable();
                // The item table is filled through the ref argument for the chosen group and the
                // item list's current SelText.
                Program.ObjItemDL.ReadAllItemNew_DataTable_Aging(ref gDataTable, i, alstItem.SelText);
                int k = 0; Int64 ItemID;
                double DT_Closing;

                int DayDifferent;

                for (int j = 0; j < gDataTable.Rows.Count; j++)
                {
                    
                    ItemID = Int64.Parse(gDataTable.Rows[j]["IM_ItemId"].ToString());
                    DT_Closing = Convert.ToDouble(gDataTable.Rows[j]["IB_Closing"].ToString());
                    // One stock query runs per item, so the number of database calls grows with
                    // the number of items listed.
                    DataTable dt = Program.ObjItemDL.ReadAllStock_DataTable_Aging(ItemID);

                    // 91 is the value used when the stock query returns no rows, which puts such
                    // items in the oldest band, cols4.
                    DayDifferent = 91;
                    if (dt.Rows.Count > 0)
                    {
                        // Age is the whole number of days between now and S_Date of the first
                        // returned row; TimeSpan.Days drops the part of a day, so 30 days and 20
                        // hours counts as 30.
                        TimeSpan ts = DateTime.Now - Convert.ToDateTime(dt.Rows[0]["S_Date"].ToString());
                        DayDifferent = ts.Days;
                    }

                    // k follows the grid row just added, and column 1 receives the 1-based serial
                    // number.
                    dataGridView1.Rows.Add();
                    dataGridView1[1, k].Value = k + 1;
                    dataGridView1["IM_GrpNo", k].Value = gDataTable.Rows[j]["IM_GrpNo"].ToString();
                    dataGridView1["GrpName", k].Value = gDataTable.Rows[j]["GrpName"].ToString();
                    dataGridView1["IM_ItemId", k].Value = gDataTable.Rows[j]["IM_ItemId"].ToString();
                    dataGridView1["IM_ItemCode", k].Value = gDataTable.Rows[j]["IM_ItemCode"].ToString();
                    dataGridView1["IM_ItemName", k].Value = gDataTable.Rows[j]["IM_ItemName"].ToString();
                    // Total always receives the closing quantity while exactly one band column
                    // does, so each row's Total equals its single band value and the grand total
                    // equals the sum of the four band totals.
                    dataGridView1["Total", k].Value = DT_Closing;
                    // Bands are 30 days or less for cols1, 31 to 60 for cols2, 61 to 90 for cols3
                    // and over 90 for cols4; for example 45 days fails the first test, passes "<=
                    // 60" and lands in cols2, and a negative age from a future S_Date lands in
                    // cols1.
                    if (DayDifferent <= 30)
                    {
                        dataGridView1["cols1", k].Value = DT_Closing;
                        clause1Total += DT_Closing;
                    }
                    else if (DayDifferent <= 60)
                    {
                        dataGridView1["cols2", k].Value = DT_Closing;
                        clause2Total += DT_Closing;
                    }
                    else if (DayDifferent <= 90)
                    {
                        dataGridView1["cols3", k].Value = DT_Closing;
                        clause3Total += DT_Closing;
                    }
                    else
                    {
                        dataGridView1["cols4", k].Value = DT_Closing;
                        clause4Total += DT_Closing;
                    }
                    k++;
                    GrandTotalValue = GrandTotalValue + DT_Closing;
                }

                // The totals go into whichever row is last after the loop, which is then coloured
                // with Program's last-row colours.
                int lastRow = dataGridView1.Rows.Count;
                dataGridView1["IM_ItemName", lastRow - 1].Value = "Total";
                dataGridView1["Total", lastRow - 1].Value = GrandTotalValue;
                dataGridView1["cols1", lastRow - 1].Value = clause1Total;
                dataGridView1["cols2", lastRow - 1].Value = clause2Total;
                dataGridView1["cols3", lastRow - 1].Value = clause3Total;
                dataGridView1["cols4", lastRow - 1].Value = clause4Total;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

            }

            catch (Exception ex)
            {

                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// cancel button click event
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Close raises FormClosed, which resets the shared selection ids and replaces the
                // global form instance.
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
        /// filter button click event
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                FillGV();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            Int32 Result;
            try
            {
                // Earlier report rows for this machine id are deleted before the new rows are
                // saved under the same id.
                Result = ObjLedgerDL.Delete_rpt_itemledgerList(Program.oGlobal.MacId);

                List<ABM6_Reports.Defination.RptItemLedger> RptItemLedgerLst = new List<ABM6_Reports.Defination.RptItemLedger>();
                // Every row but the last is visited, and only rows left visible by FillGv_Details
                // are sent.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        ABM6_Reports.Defination.RptItemLedger ObjS = new ABM6_Reports.Defination.RptItemLedger();
                        // A month-wise period with month "0" puts "Year :" in FromDate, the
                        // current calendar year in Month and "Year :" plus Program.CurrentYear in
                        // Extra3; any other case uses "Month :" and the period's month name.
                        if (amPeriod.Period == "MONTHWISE" && amPeriod.Month.ToString() == "0")
                        {
                            ObjS.FromDate__L_FromDate = "Year :  ";
                            ObjS.Month__L_Month = DateTime.Now.Year.ToString();
                            ObjS.Extra3__L_Extra3 = ObjS.FromDate__L_FromDate + Program.CurrentYear.ToString();
                        }
                        else
                        {
                            ObjS.FromDate__L_FromDate = "Month :";
                            ObjS.Month__L_Month = amPeriod.MonthName.ToString();
                            ObjS.Extra3__L_Extra3 = ObjS.FromDate__L_FromDate + ObjS.Month__L_Month;

                        }
                        // A date-wise period overwrites every caption field written above, giving
                        // an Extra3 of the form "From :-  To :" followed by the from date, "- "
                        // and the to date.
                        if (amPeriod.Period == "DATEWISE")
                        {
                            ObjS.Year__L_Year = "From :";
                            ObjS.Month__L_Month = "-  To :";
                            ObjS.FromDate__L_FromDate = amPeriod.FromDate.ToShortDateString();
                            ObjS.Todate__L_Todate = amPeriod.ToDate.ToShortDateString();
                            ObjS.Extra3__L_Extra3 = ObjS.Year__L_Year + ObjS.Month__L_Month + ObjS.FromDate__L_FromDate + "- " + ObjS.Todate__L_Todate;

                        }
                        ObjS.MacId__L_MacId = Program.oGlobal.MacId;
                        // Id is the grid position plus one across all rows, so hidden rows leave
                        // gaps in the numbering.
                        ObjS.Id__L_Id = i + 1;
                        // Each column is copied only when its cell is not null: column 1 goes to
                        // AccId as Int64, 2 to ItemName, 4 to GroupName, 7 to 10 to ClosingDr,
                        // Inword, Outword and ClosingCr quantities, 13 to BalQty and 11 to
                        // GrandTotal; numeric conversions throw on non-numeric text.
                        if (dataGridView1[1, i].Value != null)
                        {
                            ObjS.AccId__L_AccId = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        }

                        if (dataGridView1[2, i].Value != null)
                        {
                            ObjS.ItemName__L_ItemName = dataGridView1[2, i].Value.ToString();
                        }

                        if (dataGridView1[4, i].Value != null)
                        {
                            ObjS.GroupName__L_GroupName = dataGridView1[4, i].Value.ToString();
                        }

                        if (dataGridView1[7, i].Value != null)
                        {
                            ObjS.ClosingDrQty__L_ClosingDrQty = Convert.ToDouble(dataGridView1[7, i].Value.ToString());
                        }

                        if (dataGridView1[8, i].Value != null)
                        {
                            ObjS.InwordQty__L_InwordQty = Convert.ToDouble(dataGridView1[8, i].Value.ToString());
                        }


                        if (dataGridView1[9, i].Value != null)
                        {
                            ObjS.OutwordQty__L_OutwordQty = Convert.ToDouble(dataGridView1[9, i].Value.ToString());
                        }




                        if (dataGridView1[10, i].Value != null)
                        {
                            ObjS.ClosingCrQty__L_ClosingCrQty = Convert.ToDouble(dataGridView1[10, i].Value.ToString());
                        }

                        if (dataGridView1[13, i].Value != null)
                        {
                            ObjS.BalQty__L_BalQty = dataGridView1[13, i].Value.ToString();
                        }

                        if (dataGridView1[13, i].Value != null)
                        {
                            ObjS.BalQty__L_BalQty = dataGridView1[13, i].Value.ToString();
                        }

                        if (dataGridView1[11, i].Value != null)
                        {
                            ObjS.GrandTotal__L_GrandTotal = Convert.ToDouble(dataGridView1[11, i].Value.ToString());
                        }

                        ObjS.Extra2__L_Extra2 = "Y";
                        RptItemLedgerLst.Add(ObjS);
                    }
                }
                // All collected rows are saved in one call before the viewer opens on
                // "StockSummry.rpt".
                ObjLedgerDL.SaveIntoRptItemLedger(RptItemLedgerLst);

                string Rep;
                Rep = "StockSummry.rpt";

                ABM_6.Reports.Master.rptViewerCustomer Viewer = new ABM_6.Reports.Master.rptViewerCustomer();
                Viewer.ReportName = Rep.ToString();
                Viewer.ReportPath = Program.oGlobal.RptPath;

                // The viewer receives the machine id as its first item.
                Viewer.ParameterFieldCount = 3;
                Viewer.item[0] = Program.oGlobal.MacId.ToString();
                Viewer.Show();
            }

            catch (Exception ex)
            {

                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// form keypress event
        /// </summary>
        private void frmStockAgingReport_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Escape)
                {
                    // Escape only reassigns CancelButton; the close itself comes from CancelButton
                    // routing Escape to btnCancel.
                    CancelButton = btnCancel;
                }

                // Character 13 is Enter, which rebuilds the grid with the current filters.
                if (e.KeyChar == Convert.ToChar(13))
                {
                    FillGV();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// form activated event
        /// </summary>
        private void frmStockAgingReport_Activated(object sender, EventArgs e)
        {
            try
            {

                // Runs on every activation, not once, so the theme, group list, context menu and
                // period are reset each time the form regains focus.
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                CancelButton = btnCancel;

                Fill_ComboItemGrp();
                // The context menu is shared through Program.oGlobal, so it is cleared and
                // refilled with this form's two entries before being attached to the grid.
                Program.oGlobal.CMenuStrip.Items.Clear();

                Program.oGlobal.CMenuStrip.Items.Add("&Show Ledger", null, btnShowLedger_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Print", Properties.Resources.Print, btnPrint_Click);

                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;

                // Section "DBStockAgingReport" of the company INI supplies Period (default "M")
                // and PeriodDays (default "7"); int.Parse throws when PeriodDays is not a whole
                // number.
                string Count = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBStockAgingReport", "Period", "M");
                int ProductLifeDays = int.Parse(ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBStockAgingReport", "PeriodDays", "7"));

                // "M" takes the period dates from Program.FromDate and Program.ToDate, switches to
                // month-wise and selects all months.
                if (Count == "M")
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
                    string m = DateTime.Now.Month.ToString();
                    string y = DateTime.Now.Year.ToString();
                    int d = DateTime.Now.Day;
                    string dt = "";
                    // Otherwise the period is date-wise from a start day up to now; the start is
                    // today's day minus PeriodDays when that stays inside the month, else the
                    // first, so with PeriodDays 7 day 20 gives day 13 and day 5 gives day 1.
                    if (d > ProductLifeDays)
                    {
                        dt = (d - ProductLifeDays) + "/" + m + "/" + y;
                    }
                    else
                    {
                        dt = "01/" + m + "/" + y;
                    }
                    // The text is built in day/month/year order and Convert.ToDateTime parses it
                    // with the current culture's date format.
                    amPeriod.FromDate = Convert.ToDateTime(dt);
                    amPeriod.ToDate = DateTime.Now;
                }
                amPeriod.Focus();
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstItem_ShowList()
        {
            try
            {
                // Before the item list pops up it is positioned relative to gbWork1 and given the
                // selected group value, the company object and SearchFlag from INI section
                // "Common", key "ItemFilter", default "false".
                alstItem.X_Axis = gbWork1.Location.X + 300;
                alstItem.Y_Axis = gbWork1.Location.Y + 100;

                alstItem.GrpNo = ((Weldano.AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstItem_SelIndexChanged()
        {
            try
            {
                // Choosing an item reruns FillGV, which passes alstItem.SelText to the item query.
                FillGV();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                FillGv_Details();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void FillGv_Details()
        {
            try
            {
                int k = 0;
                // k1 stops before the last row.
                int k1 = dataGridView1.Rows.Count - 1;
                // Unchecked, rows whose column 10 value is zero are hidden and the others are
                // renumbered in column 0; with values 5, 0 and 3 the serials become 1, none and 2.
                if (chkSelectAll.Checked == false)
                {
                    int j = 0;
                    for (k = 0; k < k1; k++)
                    {
                        double vals = Convert.ToDouble(dataGridView1[10, k].Value.ToString());

                        if (vals != 0)
                        {
                            j += 1;
                            dataGridView1[0, k].Value = j;
                            dataGridView1.Rows[k].Visible = true;
                        }
                        else
                            dataGridView1.Rows[k].Visible = false;
                    }
                }
                else
                {
                    // Checked, every row is shown again and column 0 takes its position plus one.
                    for (k = 0; k < k1; k++)
                    {
                        dataGridView1[0, k].Value = k + 1;
                        dataGridView1.Rows[k].Visible = true;
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtSerch_Leave(object sender, EventArgs e)
        {

            try
            {
                // "type what you looking" serves as placeholder text: any other text, even an
                // empty box, runs the grid search on leave.
                if (txtSerch.Text != "type what you looking")
                {
                    Weldano.AmiGridView.Serch(ref dataGridView1, ref txtSerch);
                }

                // An empty box gets the placeholder back after the search has run.
                if (txtSerch.Text.Length.Equals(0))
                    txtSerch.Text = "type what you looking";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void chkStockAtOffice_CheckedChanged(object sender, EventArgs e)
        {
            // Checked sets the sign to ">" and quantity "0"; unchecked empties the quantity, which
            // FillGV reads as -1; either way the grid is rebuilt.
            if (chkStockAtOffice.Checked == true)
            {
                CmbQtySign.Text = ">";
                txtQty.Text = "0";
            }
            else
            {
                txtQty.Text = "";

            }
            FillGV();
        }

        private void frmStockAgingReport_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The four shared selection ids are reset so other screens do not inherit them from
            // this one.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // Closing a modeless form disposes it, so the global reference gets a fresh instance
            // that can be shown next time.
            Program.frmZStockAgingReport = new ABM_6.Reports.FinalAccounts.frmStockAgingReport();
        }

        private void btnShowLedger_Click(object sender, EventArgs e)
        {
            Reports.Ledger.frmItemLedgerReport1 objItemLedger;
            // Uses the current row; an empty column 1, such as in a blank row, returns without
            // opening anything.
            int i = dataGridView1.CurrentRow.Index;
            if (dataGridView1[1, i].Value == null || dataGridView1[1, i].Value.ToString() == "")
            {
                return;
            }
            objItemLedger = new Reports.Ledger.frmItemLedgerReport1();
            // Column 1 is parsed as the account id and column 3 gives the name; the ledger opens
            // as a child of the same MDI parent.
            objItemLedger.AccountId = Convert.ToInt32(dataGridView1[1, i].Value.ToString());
            objItemLedger.AccuntName = dataGridView1[3, i].Value.ToString();
            objItemLedger.MdiParent = this.MdiParent;
            objItemLedger.Show();
        }
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            int k1;
            string IdStrings = "";
            int TotalSelectedIndex = 0;
            try
            {
                // k1 stops before the last row.
                k1 = dataGridView1.Rows.Count - 1;
                int k;
                Int64 ItemId = 0;
                DateTime dt1 = amPeriod.FromDate;
                DateTime dt2 = amPeriod.ToDate;

                DateTime dtTo = amPeriod.ToDate;

                string sYear = Program.CurrentYear.ToString();
                // The first four characters of Program.CurrentYear are taken as the start year and
                // joined with "-04-01"; both dates are then wrapped in single quotes for the
                // report parameters.
                sYear = sYear.Substring(0, 4);
                string sFromDatey = sYear + "-04-01";



                string sToDate = dtTo.ToString("yyyy-MM-dd");
                sFromDatey = "'" + sFromDatey + "'";
                sToDate = "'" + sToDate + "'";


                // Column 1 of each visible row is appended with a trailing comma, so ids 5 and 9
                // give "5,9," here and "5,9" after the trim below.
                for (k = 0; k < k1; k++)
                {
                    ItemId = 0;
                    if (dataGridView1.Rows[k].Visible == true)
                    {
                        ItemId = Int64.Parse(dataGridView1[1, k].Value.ToString());
                        IdStrings = IdStrings + ItemId + ",";
                        TotalSelectedIndex++;
                    }
                }
                // With no visible rows the method returns here, which also keeps the trim from
                // running on an empty string.
                if (TotalSelectedIndex == 0)
                {
                    MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                IdStrings = IdStrings.Substring(0, IdStrings.Length - 1);
                String sMacVal = "Y";
                ABM_6.Reports.Master.rptViewer Viewer = new ABM_6.Reports.Master.rptViewer();
                Viewer.ReportName = "rptStockSummary.rpt"; 
                Viewer.ReportPath = Program.oGlobal.RptPath;

                // The header shows the period's own short dates, while the FromDate parameter
                // holds the year start built above.
                string sHeader = "From :  " + dt1.ToShortDateString() + "   To :  " + dt2.ToShortDateString();

                List<Weldano.AmisysItem> paramList = new List<Weldano.AmisysItem>();
                // Each parameter is a name with its value in the third argument; "StrIds" carries
                // the comma-separated id list.
                paramList.Add(new Weldano.AmisysItem("HeaderVisible", 0, sMacVal));
                paramList.Add(new Weldano.AmisysItem("StrIds", 0, IdStrings));
                paramList.Add(new Weldano.AmisysItem("CurrentYear", 0, Program.CurrentYear));
                paramList.Add(new Weldano.AmisysItem("FromDate", 0, sFromDatey));
                paramList.Add(new Weldano.AmisysItem("Todate", 0, sToDate));
                paramList.Add(new Weldano.AmisysItem("Header", 0, sHeader));
                Viewer.ParameterList = paramList;

                Viewer.Show();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtQty_TextChanged(object sender, EventArgs e)
        {

        }

        private void pbOpen_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog frm = new FolderBrowserDialog();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // A trailing backslash is added so file names can be appended directly at the copy
                // step, and the folder is saved under "Temp", "LastTempImagePath" in the Weldano
                // INI.
                txtBackupLoc.Text = frm.SelectedPath + @"\";
                ClassLibrary1.INIAccess.INIWrite(Program.oGlobal.WeldanoIni, "Temp", "LastTempImagePath", txtBackupLoc.Text);
            }
        }

        private void btnCopyImage_Click(object sender, EventArgs e)
        {
            try
            {
                // A destination folder is required; without one the user is sent to the folder
                // picker.
                if (txtBackupLoc.Text.Length == 0)
                {
                    MessageBox.Show("Select Path ");
                    pbOpen.Focus();
                    return;
                }




                string OldFile = "";
                string NewFile = "";
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        string Id = dataGridView1[1, i].Value.ToString();
                        string ImageName = dataGridView1["ImageName", i].Value.ToString();
                        // Images come from ItemImagesPath plus the company code, or from
                        // ItemImagesPath alone when SaveMessgeItemFlag is "Y", always inside an
                        // "Item" subfolder.
                        string FullPath = Program.oGlobal.ItemImagesPath + Program.oGlobal.CmpCode;
                        if (Program.oGlobal.SaveMessgeItemFlag == "Y")
                        {
                            FullPath = Program.oGlobal.ItemImagesPath;
                        }
                        // ImageName holds comma-separated file names; adding a comma lets the loop
                        // take each name up to the next comma, so "a.jpg,b.jpg" yields a.jpg and
                        // then b.jpg.
                        ImageName = ImageName + ",";
                        while (ImageName.Contains(","))
                        {
                            int j = ImageName.IndexOf(",");
                            string fileName = ImageName.Substring(0, j);

                            OldFile = FullPath + @"\Item\" + fileName;
                            NewFile = txtBackupLoc.Text + fileName;

                            // Missing files are skipped; an empty name points at the Item folder
                            // itself, for which File.Exists returns false.
                            if (File.Exists(OldFile))
                            {
                                // Existing files of the same name in the destination are
                                // overwritten.
                                File.Copy(OldFile, NewFile, true);
                            }
                            ImageName = ImageName.Substring(j + 1);
                        }
                    }
                }
                MessageBox.Show("Done");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtSize_KeyDown(object sender, KeyEventArgs e)
        {
            Weldano.AmisysItem Item;
            // Every key press in the size box opens a modal list of keyword entries, loaded with
            // the same number 24 given to intKeyNo.
            MDI.frmList CallForm = new MDI.frmList();
            CallForm.strKeyCode = "Size";
            CallForm.intKeyNo = 24;
            // Key values 65 to 90 are the letters A to Z, which pre-fill the list's search text
            // with that letter.
            if (e.KeyValue >= 65 && e.KeyValue <= 90) CallForm.InputText = e.KeyCode.ToString();
            List<ABM6_Item.Keyword> ItemLst = new List<ABM6_Item.Keyword>();
            ItemLst = Program.ObjKeywordDL.FillList(24);
            List<Weldano.AmisysItem> MyItem = new List<Weldano.AmisysItem>();
            for (int i = 0; i < ItemLst.Count; i++)
            {
                MyItem.Add(new Weldano.AmisysItem((ItemLst[i].KeyValue__Z_KeyValue), (ItemLst[i].GrpNo__Z_GrpNo)));
            }
            CallForm.Myitems = MyItem;
            CallForm.X_Axis = txtSize.Location.X + 130;
            CallForm.Y_Axis = txtSize.Location.Y;
            CallForm.W_Width = 320;
            CallForm.H_Height = 350;
            // Enter is passed to the list so it can react to it.
            if (e.KeyCode == Keys.Return)
                CallForm.EnterKeyPressed = true;
            else
                CallForm.EnterKeyPressed = false;
            CallForm.ShowDialog();
            // The chosen entry's text fills the box, and the sent Tab moves focus to the next
            // control.
            Item = CallForm.SelItem;
            txtSize.Text = Item.Text;
            SendKeys.Send("{TAB}");
        }

        private void cmbGoDown_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Only column 0 outside the last row becomes editable; any other cell makes the
                // whole grid read-only again.
                DataGridViewCell ACell = dataGridView1.CurrentCell;
                int j = dataGridView1.Rows.Count;
                int c = ACell.ColumnIndex;
                int r = ACell.RowIndex;
                if (c == 0 && r != j-1)
                {
                    dataGridView1.ReadOnly = false;
                  
                }
                else
                    dataGridView1.ReadOnly = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            
            }
        }

       
    }
}
