/*
 * Shows a stock-by-size summary grid for a chosen period, item group, item and size, with an
 * optional quantity comparison filter, and hands the visible rows to several printed reports.
 * FilterFlag starts as "F". The first Activated call fills the combo boxes, sets the period from
 * the company INI, loads the grid through FillGV and then sets FilterFlag to "T"; after that,
 * changes to group, item, size or branch text refill the grid at once. AddColumn keeps a trailing
 * add-row in the grid, and FillGV writes the totals into it. The print and barcode loops skip that
 * row by stopping at Rows.Count - 1. Closing the form resets shared selection ids in
 * Program.oGlobal and stores a new instance for the next opening.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using Weldano;
using System.Reflection;
using ABM6_Reports.DataLayer;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using ABM_6.MDI;
using ABM6_Item;


namespace ABM_6.Reports.FinalAccounts
{
    public partial class frmStockSummrySize : Form
    {
        public frmStockSummrySize()
        {
            InitializeComponent();
        }

        private void frmStockSummrySize_Load(object sender, EventArgs e)
        {
            try
            {
                // Start and End markers bracket the load in the form log; the End line is written
                // only when nothing between them throws.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                this.KeyPreview = true;
                AmiTheme2016.ApplyTheme(this);
                // Escape then triggers btnCancel_Click, which closes the form.
                CancelButton = btnCancel;
                // Builds the grid columns at load, so the grid has its layout before Activated
                // first calls FillGV.
                AddColumn();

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
        /// Rebuilds the grid from scratch: rows and columns are cleared and the column set is
        /// loaded from the layout named "StockSummry" by AmiGridView. FillGV calls this before
        /// every refill, so nothing from the previous run survives.
        /// </summary>
        public void AddColumn()
        {
            try
            {
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
               
                AmiGridView.SetGridViewList("StockSummry", ref dataGridView1, "N");
                // Keeps a blank new row at the bottom. FillGV writes the totals into that last
                // row, and the other methods loop only to Rows.Count - 1 so they skip it.
                dataGridView1.AllowUserToAddRows = true;
                dataGridView1.AllowUserToDeleteRows = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the group combo with an "All" entry of value 0, then one entry per item group from
        /// ObjItemDL.ComboItemGroup, using the group name as text and its id as value. FillGV
        /// passes the selected value as the group filter, so "All" sends 0.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                cmbGroup.Items.Clear();
                List<ABM6_Item.ItemGroup> LstItemGroup = new List<ABM6_Item.ItemGroup>();

                LstItemGroup = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Add(new AmisysItem("-------   All   -------", 0));
                // When no groups come back, only the "All" entry is added and the combo text is
                // left unset.
                if (LstItemGroup.Count > 0)
                {
                    for (int i = 0; i < LstItemGroup.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(LstItemGroup[i].Name__IM_ItemName.ToString(), LstItemGroup[i].Id__IM_ItemId));
                    }
                // Both branches select the first entry, so after a fill with groups the combo
                // shows "All".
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
        /// Sets up the quantity comparison operators. FillGV compares the combo Text, not the
        /// numeric values 0 to 4 stored with each entry.
        /// </summary>
        public void Fill_ComboQtySign()
        {
            try
            {
                CmbQtySign.Items.Clear();
                CmbQtySign.Items.Add(new AmisysItem("=", 0));
                CmbQtySign.Items.Add(new AmisysItem(">", 1));
                CmbQtySign.Items.Add(new AmisysItem(">=", 2));
                CmbQtySign.Items.Add(new AmisysItem("<", 3));
                CmbQtySign.Items.Add(new AmisysItem("<=", 4));
                // "=" is the default, so a quantity typed without choosing an operator filters for
                // an exact closing balance.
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
        /// Offers the two barcode layouts. Setting Text to "Barcode" fires
        /// cmbPrintList_SelectedIndexChanged, which hides the copy count box txtNo.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Barcode");
                cmbPrintList.Items.Add("Barcode1");
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Until the first activation finishes, FilterFlag is "F", so filling the combo during
        /// setup does not load the grid early.
        /// </summary>
        private void cmbGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T") { FillGV(); }
        }

        public void FillGV()
        {
            try
            {
                DataTable dt = new DataTable();
                // Starts from an empty grid with a fresh column layout, so filtered-out rows from
                // an earlier run cannot linger.
                AddColumn();


                Int64 Grp = 0;
                double Qtybal = 0;
                double DrQty = 0;
                double CrQty = 0;
                DateTime RawDate;
                double Qty = 0;

                RawDate = amPeriod.ToDate;
                if (txtQty.Text != "")
                {
                    Qty = Convert.ToDouble(txtQty.Text.ToString());
                }
                else
                {
                    Qty = -1;
                }

                dataGridView1.Rows.Clear();
                // The totals are fields, so they are reset here and each refill sums only its own
                // rows.
                this.TotalCredit = 0;
                this.TotalDebit = 0;

                // With no group selected, Grp stays 0, the same value the "All" entry carries.
                if (cmbGroup.SelectedItem != null)
                {
                    Grp = Convert.ToInt64(((AmisysItem)cmbGroup.SelectedItem).Value.ToString());
                }
                // Fetches rows as of the period's end date for the chosen item (SelId), group and
                // size text. The period's start date is not passed.
                Program.ObjItemDL.ReadAll_Item_StockSummary_Size(ref dt, RawDate,Convert.ToInt64(alstItem.SelId), Grp,txtsize.Text.ToString());

                int Ind = 0;
                double SumQtybal = 0;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // OpBal stays 0 in this loop, so each row's closing balance is just inward
                    // minus outward quantity.
                    double OpBal = 0;
                    Qtybal = 0;
                    DrQty = 0;
                    CrQty = 0;
                    // A null or empty InQty or OutQty cell counts as 0.
                    if (dt.Rows[i]["InQty"] != null && dt.Rows[i]["InQty"].ToString() != "")
                    {
                        DrQty = Convert.ToDouble(dt.Rows[i]["InQty"].ToString());
                    }
                    if (dt.Rows[i]["OutQty"] != null && dt.Rows[i]["OutQty"].ToString() != "")
                    {
                        CrQty = Convert.ToDouble(dt.Rows[i]["OutQty"].ToString());
                    }

                    // For example, InQty 15 and OutQty 3 give a balance of 12. Rounding to two
                    // places happens before the quantity comparison below.
                    Qtybal = OpBal + DrQty - CrQty;
                    OpBal = Math.Round(OpBal, 2);
                    Qtybal = Math.Round(Qtybal, 2);

                    // Rows failing the comparison are skipped with continue, so Ind advances only
                    // for rows actually added. With Qty 10 and ">", a balance of 12 is kept and a
                    // balance of exactly 10 is skipped.
                    if (Qty != -1)
                    {
                        if (CmbQtySign.Text == "=")
                        {
                            if (Qtybal != Qty)
                            {
                                continue;
                            }
                        }
                        else if (CmbQtySign.Text == ">")
                        {
                            if (Qtybal <= Qty)
                            {
                                continue;
                            }
                        }
                        else if (CmbQtySign.Text == ">=")
                        {
                            // Skips only balances below Qty; equal or greater balances are kept.
                            if (Qtybal < Qty && Qtybal != Qty)
                            {
                                continue;
                            }
                        }
                        else if (CmbQtySign.Text == "<")
                        {
                            if (Qtybal >= Qty)
                            {
                                continue;
                            }
                        }
                        else if (CmbQtySign.Text == "<=")
                        {
                            // Skips only balances above Qty; equal or smaller balances are kept.
                            if (Qtybal > Qty && Qtybal != Qty)
                            {
                                continue;
                            }
                        }
                    }
                    // Rows.Add inserts the new row above the trailing add-row, so index Ind
                    // addresses the row just added.
                    dataGridView1.Rows.Add();
                    dataGridView1["ItemId", Ind].Value = dt.Rows[i]["IM_ItemId"].ToString();
                    dataGridView1["IM_ItemCode", Ind].Value = dt.Rows[i]["IM_ItemCode"].ToString();
                    dataGridView1["IM_ItemName", Ind].Value = dt.Rows[i]["IM_ItemName"].ToString();
                    dataGridView1["S_Size", Ind].Value = dt.Rows[i]["S_Size"].ToString();
                    dataGridView1["S_Godown", Ind].Value = dt.Rows[i]["S_Godown"].ToString();
                    dataGridView1["S_VoucherType", Ind].Value = dt.Rows[i]["S_VoucherType"].ToString();
                    dataGridView1["S_Id", Ind].Value = dt.Rows[i]["S_Id"].ToString();
                    OpBal = Math.Round(OpBal, 2);
                    dataGridView1["OpeningBal", Ind].Value = OpBal;
                    dataGridView1["Inward", Ind].Value = DrQty;
                    // The inward and outward totals grow only with rows that passed the quantity
                    // filter.
                    this.TotalDebit = this.TotalDebit + DrQty;
                    dataGridView1["Outward", Ind].Value = CrQty;
                    this.TotalCredit = this.TotalCredit + CrQty;
                    dataGridView1["ClosingBal", Ind].Value = Qtybal;
                    SumQtybal = SumQtybal + Qtybal;
                    double ItemRate = 0;
                    // A null or empty rate counts as 0, which also makes the closing value 0.
                    if (dt.Rows[i]["S_Rate"] != null && dt.Rows[i]["S_Rate"].ToString() != "")
                    {
                        ItemRate = Convert.ToDouble(dt.Rows[i]["S_Rate"].ToString());
                    }
                    dataGridView1["S_Rate", Ind].Value = ItemRate.ToString();
                    // Closing value is balance times rate, for example 12 × 50 = 600. Rate and
                    // value are stored as strings, while the quantity cells hold numbers.
                    dataGridView1["ClosingValue", Ind].Value = (Qtybal * ItemRate).ToString(); 
                    Ind = Ind + 1;
                }



                // AddColumn leaves an add-row in place, so TotRow is at least 1 even when no data
                // rows pass, and TotRow - 1 is the totals row.
                int TotRow = dataGridView1.Rows.Count;

                this.TotalCredit = Math.Round(this.TotalCredit, 2);
                this.TotalDebit = Math.Round(this.TotalDebit, 2);

                // The totals go into the bottom add-row and take Program's last-row colours.
                // btnPrint, btnPrintNew and Print_Barcode all stop before this row.
                dataGridView1["IM_ItemName", TotRow - 1].Value = "Total";
                dataGridView1["Inward", TotRow - 1].Value = this.TotalDebit;
                dataGridView1["Outward", TotRow - 1].Value = this.TotalCredit;
                // SumQtybal adds up the already rounded row balances and is not rounded again.
                dataGridView1["ClosingBal", TotRow - 1].Value = SumQtybal;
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
                this.Close();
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
                // Same refill as pressing Enter anywhere on the form.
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
        /// Copies the visible grid rows into this machine's report rows and opens
        /// "StockSummry.rpt", passing the machine id.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                
                // First deletes earlier rows stored under the same MacId, so the report shows only
                // this print's rows.
                int Deli = ObjLedgerDL.Delete_rpt_itemledgerList(Program.oGlobal.MacId);

                List<ABM6_Reports.Defination.RptItemLedger> ledgerList = new List<ABM6_Reports.Defination.RptItemLedger>();

                int TotRow = dataGridView1.Rows.Count;

                // Stops before the last row, which holds the totals written by FillGV. Only
                // visible rows are copied.
                for (int i = 0; i < TotRow - 1; i++)
                {

                    if (dataGridView1.Rows[i].Visible)
                    {
                        ABM6_Reports.Defination.RptItemLedger Ledger = new ABM6_Reports.Defination.RptItemLedger();

                       

                        // Sets the header text. Month-wise with Month "0" gives a year header; any
                        // other case gives a month header built from MonthName.
                        if (amPeriod.Period == "MONTHWISE" && amPeriod.Month.ToString() == "0")
                        {
                            Ledger.FromDate__L_FromDate = "Year :  ";
                            Ledger.Month__L_Month = System.DateTime.Now.Year.ToString();
                            // Extra3 joins the "Year :" label with Program.CurrentYear, while
                            // Month holds the current calendar year from the system clock.
                            Ledger.Extra3__L_Extra3 = Ledger.FromDate__L_FromDate + Program.CurrentYear.ToString();
                        }
                        else
                        {                         
                            Ledger.FromDate__L_FromDate = "Month :";
                            Ledger.Month__L_Month = amPeriod.MonthName.ToString();
                            Ledger.Extra3__L_Extra3 = Ledger.FromDate__L_FromDate + Ledger.Month__L_Month;
                        }
                        // A date-wise period replaces the header fields set above with a From/To
                        // range built from the period's short dates.
                        if (amPeriod.Period == "DATEWISE")
                        {
                            Ledger.Year__L_Year = "From :";
                            Ledger.Month__L_Month = "-  To :";
                            Ledger.FromDate__L_FromDate = amPeriod.FromDate.ToShortDateString();
                            Ledger.Todate__L_Todate = amPeriod.ToDate.ToShortDateString();
                            Ledger.Extra3__L_Extra3 = Ledger.Year__L_Year + Ledger.Month__L_Month + Ledger.FromDate__L_FromDate + "- " + Ledger.Todate__L_Todate;
                        }
                      
                        Ledger.MacId__L_MacId = Program.oGlobal.MacId;
                        // Ids follow the grid row index plus one, so they have gaps where rows are
                        // hidden.
                        Ledger.Id__L_Id = i + 1;

                        

                        // Grid values go into differently named RptItemLedger fields: item id to
                        // AccId, item name to ItemName, size to Narration, item code to GroupName,
                        // opening balance to ClosingDrQty, closing balance to ClosingCrQty and
                        // closing value to GrandTotal.
                        if (dataGridView1["ItemId", i].Value != null)
                        {
                            Ledger.AccId__L_AccId = Convert.ToInt64(dataGridView1["ItemId", i].Value.ToString());
                        }

                        if (dataGridView1["IM_ItemName", i].Value != null)
                        {
                            Ledger.ItemName__L_ItemName = dataGridView1["IM_ItemName", i].Value.ToString();
                        }

                        if (dataGridView1["S_Size", i].Value != null && dataGridView1["S_Size", i].Value.ToString() != "")
                        {
                            Ledger.Narration__L_Narration = dataGridView1["S_Size", i].Value.ToString();
                        }


                        if (dataGridView1["IM_ItemCode", i].Value != null)
                        {
                            Ledger.GroupName__L_GroupName = dataGridView1["IM_ItemCode", i].Value.ToString();
                        }

                       

                        if (dataGridView1["OpeningBal", i].Value != null)
                        {
                            Ledger.ClosingDrQty__L_ClosingDrQty = Convert.ToDouble(dataGridView1["OpeningBal", i].Value.ToString());
                        }
                       
                        if (dataGridView1["Inward", i].Value != null)
                        {
                            Ledger.InwordQty__L_InwordQty = Convert.ToDouble(dataGridView1["Inward", i].Value.ToString());
                        }
                        if (dataGridView1["Outward", i].Value != null)
                        {
                            Ledger.OutwordQty__L_OutwordQty = Convert.ToDouble(dataGridView1["Outward", i].Value.ToString());
                        }
                        if (dataGridView1["ClosingBal", i].Value != null)
                        {
                            Ledger.ClosingCrQty__L_ClosingCrQty = Convert.ToDouble(dataGridView1["ClosingBal", i].Value.ToString());
                        }
                        // Column 13 is read by position rather than by name, so this depends on
                        // the column order of the "StockSummry" layout.
                        if (dataGridView1[13, i].Value != null)
                        {
                            Ledger.BalQty__L_BalQty = dataGridView1[13, i].Value.ToString();
                        }


                        if (dataGridView1["ClosingValue", i].Value != null)
                        {
                            Ledger.GrandTotal__L_GrandTotal = Convert.ToDouble(dataGridView1["ClosingValue", i].Value.ToString());
                        }
                        

                        Ledger.Extra2__L_Extra2 = "Y";

                        ledgerList.Add(Ledger);
                    }
                }
                // All rows are saved in one call after the loop, before the viewer that reads them
                // is opened.
                ObjLedgerDL.SaveIntoRptItemLedger(ledgerList);

               

               

                string repName = "";


                repName = "StockSummry.rpt";
                



                ABM_6.Reports.Master.rptViewerCustomer viewer = new ABM_6.Reports.Master.rptViewerCustomer();
                viewer.ReportName = repName.ToString();
                viewer.ReportPath = Program.oGlobal.RptPath;
                viewer.ParameterFieldCount = 3;
                // Only the first parameter value is set here: the machine id that keys the saved
                // rows.
                viewer.item[0] = Program.oGlobal.MacId.ToString();

                viewer.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// KeyPreview is true, so this sees key presses from child controls first. Enter typed
        /// anywhere on the form, including in the text boxes, refills the grid.
        /// </summary>
        private void frmStockSummrySize_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Escape)
                {
                    CancelButton = btnCancel;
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

        /// <summary>
        /// Runs on every activation, not just once. Each time it rebuilds the shared context menu;
        /// only on the first activation does it fill the combos, set the period from the company
        /// INI and load the grid, so filter choices are kept when the form regains focus.
        /// </summary>
        private void frmStockSummrySize_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // Theme and CancelButton are applied again on every activation.
                AmiTheme2016.ApplyTheme(this);

                CancelButton = btnCancel;
                // Filling the combos raises cmbGroup_SelectedIndexChanged, but FilterFlag is not
                // yet "T" at that point, so no refill happens during setup.
                if (FilterFlag != "T")
                {
                    Fill_ComboItemGrp();
                    Fill_ComboQtySign();
                    Fill_ComboPrint();
                }

                // The context menu strip is shared through Program.oGlobal, so its items are
                // replaced on each activation to point at this form's handlers before it is
                // attached to the grid.
                Program.oGlobal.CMenuStrip.Items.Clear();

                Program.oGlobal.CMenuStrip.Items.Add("&Show Ledger", null, btnShowLedger_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Print", Properties.Resources.Print, btnPrint_Click);
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                // After the first load, later activations stop here without touching the period or
                // refilling the grid.
                if (FilterFlag == "T") { return; }

                // Period defaults to "M"; any other value selects a recent-days range. PeriodDays
                // defaults to 7, and a non-numeric value makes int.Parse throw into the catch
                // below. That happens before FilterFlag is set, so the next activation runs the
                // full setup again.
                String Period = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "StockSummry", "Period", "M");
                int Days = int.Parse(ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "StockSummry", "PeriodDays", "7"));
                // "M" takes the range from Program.FromDate and Program.ToDate and shows the
                // period month-wise with the all-months entry.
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
                    String Month = DateTime.Now.Month.ToString();
                    String Year = DateTime.Now.Year.ToString();
                    String FromDate;
                    int Day = DateTime.Now.Day;
                    // For example, on day 20 with 7 days configured, the start is the 13th of this
                    // month. On day 5 it falls back to the 1st, so the range never crosses into
                    // the previous month. The day/month/year string is parsed with that exact
                    // pattern, whatever the current culture.
                    if (Day > Days) { FromDate = (Day - Days) + "/" + Month + "/" + Year; }
                    else { FromDate = "01/" + Month + "/" + Year; }

                    amPeriod.FromDate = DateTime.ParseExact(FromDate, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    amPeriod.ToDate = DateTime.Now;
                }
                // The first fill runs while FilterFlag is still "F"; setting it to "T" afterwards
                // turns on live refills from the change handlers.
                FillGV();
                FilterFlag = "T";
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

        private void alstItem_ShowList()
        {
            try
            {
                // Called before the item list opens. It places the list relative to gbWork1 and
                // limits it to the group chosen in cmbGroup, which is 0 for "All".
                alstItem.X_Axis = gbWork1.Location.X + 300;
                alstItem.Y_Axis = gbWork1.Location.Y + 100;
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                // SearchFlag is passed as the raw INI string from Common/ItemFilter, defaulting to
                // "false".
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
                
                // Picking an item refills the grid, but only after the first load has finished.
                if (FilterFlag == "T") { FillGV(); }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
               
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
            try
            {
                // "type what you looking" acts as placeholder text. Leaving the box with any other
                // text, including empty text, runs AmiGridView.Serch over the grid, and an empty
                // box then gets the placeholder back.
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

        private void frmStockSummrySize_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clears the shared customer, item, supplier and agent selections. It then replaces
            // Program.frmZStockSummory with a new instance whose FilterFlag starts at "F", so the
            // next opening runs the full first-activation setup.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZStockSummory = new frmStockSummrySize();
        }

        private void btnShowLedger_Click(object sender, EventArgs e)
        {

            // Opens a size-wise ledger for the current row as an MDI child of the same parent.
            int Index = dataGridView1.CurrentRow.Index;
            // Reads columns 1 and 3 by index as the ledger id and name, so this depends on the
            // "StockSummry" column order. A null or empty cell in column 1 returns without opening
            // anything.
            if (dataGridView1[1, Index].Value == null || dataGridView1[1, Index].Value.ToString() == "")
            {
                return;
            }

            ABM_6.Reports.Ledger.frmItemLedgerColorSizeReport ObjLedger = new ABM_6.Reports.Ledger.frmItemLedgerColorSizeReport();
            ObjLedger.AccountId = Convert.ToInt32(dataGridView1[1, Index].Value.ToString());
            ObjLedger.AccuntName = dataGridView1[3, Index].Value.ToString();
            // ColorIds is set only when the S_ColorIds cell has a value. ColorName uses
            // Convert.ToString, which turns a null cell into an empty string.
            if (dataGridView1["S_ColorIds", Index].Value != null && dataGridView1["S_ColorIds", Index].Value.ToString() != "")
            {
                ObjLedger.ColorIds = Convert.ToInt32(dataGridView1["S_ColorIds", Index].Value.ToString());
            }
            ObjLedger.ColorName = Convert.ToString(dataGridView1["ColorName", Index].Value);
            ObjLedger.ItemSize = dataGridView1["S_Size", Index].Value.ToString();
            ObjLedger.Branch = dataGridView1["S_GoDown", Index].Value.ToString();
                      
            ObjLedger.MdiParent = MdiParent;
            ObjLedger.Show();

        }



        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                // Sends the ids of all visible data rows to "rptStockSummary.rpt" with a
                // fiscal-year date range. Rows.Count - 1 leaves out the totals row.
                int NoofRow = dataGridView1.Rows.Count - 1;

                int NoOfItems = 0;
                string StrIDs = "";
                DateTime FromDate = amPeriod.FromDate;
                DateTime Todate = amPeriod.ToDate;
                DateTime MonthDate = amPeriod.ToDate;


                string Year = Program.CurrentYear.ToString();
                // The fiscal start is the first four characters of Program.CurrentYear plus
                // "-04-01", so a year beginning "2023" gives '2023-04-01'. The end is the period's
                // ToDate, formatted for example as '2024-03-31'. Both are wrapped in single quotes
                // for use as date literals.
                Year = Year.Substring(0, 4);
                String YearStDate = Year + "-04-01";
                String YearEndDate = MonthDate.ToString("yyyy-MM-dd");
                YearStDate = "'" + YearStDate + "'";
                YearEndDate = "'" + YearEndDate + "'";

                for (int i = 0; i < NoofRow; i++)
                {
                    long Checkvalue = 0;
                    if (dataGridView1.Rows[i].Visible)
                    {



                        // Each visible row adds its ItemId and a comma, so an item shown in
                        // several sizes repeats, for example "12,12,7,".
                        Checkvalue = long.Parse(dataGridView1["ItemId", i].Value.ToString());
                        StrIDs = StrIDs + Checkvalue + ",";
                        NoOfItems = NoOfItems + 1;



                    }
                }


                // With no visible data rows, a warning is shown and nothing is printed.
                if (NoOfItems == 0)
                {
                    MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }


                // Drops the trailing comma, turning "12,12,7," into "12,12,7". This runs only
                // after the count check above, so the string is never empty here.
                StrIDs = StrIDs.Substring(0, StrIDs.Length - 1);




                string HeaderVisible = "Y";


                ABM_6.Reports.Master.rptViewer viewer = new ABM_6.Reports.Master.rptViewer();

                viewer.ReportName = "rptStockSummary.rpt";
                viewer.ReportPath = Program.oGlobal.RptPath;


                // The header shows the period's own From and To dates, while the FromDate
                // parameter carries the fiscal-year start.
                String Header = "From :  " + FromDate.ToShortDateString() + "   To :  " + Todate.ToShortDateString();

                List<AmisysItem> ParameterList = new List<AmisysItem>();
                ParameterList.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                ParameterList.Add(new AmisysItem("StrIds", 0, StrIDs, 0));
                ParameterList.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                ParameterList.Add(new AmisysItem("FromDate", 0, YearStDate, 0));
                ParameterList.Add(new AmisysItem("Todate", 0, YearEndDate, 0));
                ParameterList.Add(new AmisysItem("Header", 0, Header, 0));
                viewer.ParameterList = ParameterList;
                viewer.Show();


            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtsize_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem SelItem;
                // Any key pressed in the size box opens the keyword picker over keyword list 44.
                // After the dialog closes, the chosen text goes into txtsize; that raises
                // TextChanged, which refills the grid once FilterFlag is "T". A Tab then moves
                // focus on.
                MDI.frmList RawItem = new MDI.frmList();
                RawItem.strKeyCode = "SIZE";
                RawItem.intKeyNo = 44;

                // Key values 65 to 90 are the letters A to Z; that letter seeds the picker's
                // search text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    RawItem.InputText = e.KeyCode.ToString();
                }

                List<AmisysItem> RawItems = new List<AmisysItem>();
                List<ABM6_Item.Keyword> LstKeyword = new List<ABM6_Item.Keyword>();
                LstKeyword = Program.ObjKeywordDL.FillList(RawItem.intKeyNo);







                for (int i = 0; i < LstKeyword.Count; i++)
                    RawItems.Add(new AmisysItem(LstKeyword[i].KeyValue__Z_KeyValue, LstKeyword[i].GrpNo__Z_GrpNo));

                RawItem.Myitems = RawItems;

                RawItem.X_Axis = gbWork.Location.X + 570;
                RawItem.Y_Axis = gbWork.Location.Y + 170;
                RawItem.W_Width = 200;
                RawItem.H_Height = 250;
                // Tells the picker whether Enter opened it.
                if (e.KeyCode == Keys.Enter)
                    RawItem.EnterKeyPressed = true;
                else
                    RawItem.EnterKeyPressed = false;

                RawItem.ShowDialog();

                SelItem = RawItem.SelItem;
                // The selection is taken from the dialog before it is disposed.
                RawItem.Dispose();

                txtsize.Text = SelItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtBranch_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem SelItem;
                // Same picker flow as txtsize_KeyDown, over keyword list 65.
                MDI.frmList RawItem = new MDI.frmList();
                RawItem.strKeyCode = "Branch";
                RawItem.intKeyNo = 65;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    RawItem.InputText = e.KeyCode.ToString();
                }

                List<AmisysItem> RawItems = new List<AmisysItem>();
                List<ABM6_Item.Keyword> LstKeyword = new List<ABM6_Item.Keyword>();
                LstKeyword = Program.ObjKeywordDL.FillList(RawItem.intKeyNo);






                for (int i = 0; i < LstKeyword.Count; i++)
                    RawItems.Add(new AmisysItem(LstKeyword[i].KeyValue__Z_KeyValue, LstKeyword[i].GrpNo__Z_GrpNo));

                RawItem.Myitems = RawItems;

                RawItem.X_Axis = gbWork.Location.X + 570;
                RawItem.Y_Axis = gbWork.Location.Y + 170;
                RawItem.W_Width = 200;
                RawItem.H_Height = 250;
                if (e.KeyCode == Keys.Enter)
                    RawItem.EnterKeyPressed = true;
                else
                    RawItem.EnterKeyPressed = false;

                RawItem.ShowDialog();

                SelItem = RawItem.SelItem;
                RawItem.Dispose();


                string ssd = SelItem.Text;
                // When the text contains ")", everything from the first "(" is cut, so "Main (HQ)"
                // becomes "Main " with its trailing space. A ")" with no "(" makes IndexOf return
                // -1, and Substring throws into the catch.
                if (SelItem.Text != null && ssd.Contains(")"))
                {
                    ssd = ssd.Substring(0, ssd.IndexOf("("));
                }

                txtBranch.Text = ssd;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstColorNew_SelIndexChanged()
        {
            if (FilterFlag == "T") { FillGV(); }
        }

        private void txtsize_TextChanged(object sender, EventArgs e)
        {
            // Every change to the size text refills the grid once FilterFlag is "T", including the
            // change made by the picker.
            if (FilterFlag == "T") { FillGV(); }
        }

        private void txtBranch_TextChanged(object sender, EventArgs e)
        {
            // Every change to the branch text refills the grid once FilterFlag is "T".
            if (FilterFlag == "T") { FillGV(); }
        }

        private void btnBarcode_Click(object sender, EventArgs e)
        {
            Print_Barcode();
        }

        public void Print_Barcode()
        {
            try
            {
                // Collects checked, visible rows of voucher type "S" into four distinct-value
                // lists: item ids, colour ids, sizes and godowns. It builds an SQL where fragment
                // from them and opens a barcode report. Column 0 is the tick column, which
                // dataGridView1_CellEnter makes editable.
                string ItemIds = "";

                string ColorId = "";
                string SizeIds = "";
                string LocId = "";
                int CheckBoxCount = 0;
                int NoofRow = dataGridView1.Rows.Count - 1;
                for (int i = 0; i < NoofRow; i++)
                {
                    // Convert.ToBoolean turns a null cell into false, so rows never ticked are
                    // skipped.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long Checkvalue = 0; string VType = ""; string SColorId = ""; string SSizeIds = ""; string HQId = "";


                        if (dataGridView1.Rows[i].Visible)
                        {
                            VType = dataGridView1["S_VoucherType", i].Value.ToString();

                            if (VType == "S")
                            {
                                Checkvalue = long.Parse(dataGridView1["ItemId", i].Value.ToString());
                                SColorId = dataGridView1["S_ColorIds", i].Value.ToString();
                                SSizeIds = dataGridView1["S_Size", i].Value.ToString();
                                HQId = dataGridView1["S_Godown", i].Value.ToString();

                                // Text values are quoted with their single quotes doubled so they
                                // stay valid SQL string literals; for example, a size 5'6 becomes
                                // '5''6'.
                                string QColorId = "'" + SColorId.Replace("'", "''") + "'";
                                string QSizeId = "'" + SSizeIds.Replace("'", "''") + "'";
                                string QLocId = "'" + HQId.Replace("'", "''") + "'";

                                // Duplicates are found by wrapping both sides in commas. With
                                // ItemIds "12,5,", the test for 5 looks for ",5," in ",12,5," and
                                // finds it. A test for 15 looks for ",15," there and does not
                                // match.
                                if (!("," + ItemIds).Contains("," + Checkvalue.ToString() + ","))
                                {
                                    ItemIds = ItemIds + Checkvalue.ToString() + ",";
                                }
                                if (!("," + ColorId).Contains("," + QColorId + ","))
                                {
                                    ColorId = ColorId + QColorId + ",";
                                }
                                if (!("," + SizeIds).Contains("," + QSizeId + ","))
                                {
                                    SizeIds = SizeIds + QSizeId + ",";
                                }
                                if (!("," + LocId).Contains("," + QLocId + ","))
                                {
                                    LocId = LocId + QLocId + ",";
                                }
                                // CheckBoxCount counts qualifying rows, not distinct values.
                                CheckBoxCount = CheckBoxCount + 1;

                            }
                        }

                    }
                }
                // With no checked, visible "S" row, a warning is shown and nothing is printed.
                if (CheckBoxCount > 0)
                {

                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Each non-empty list loses its trailing comma, for example "12,5," becomes
                // "12,5".
                if (ItemIds.Length > 0)
                {
                    ItemIds = ItemIds.Substring(0, ItemIds.Length - 1);
                }

                if (ColorId.Length > 0)
                {
                    ColorId = ColorId.Substring(0, ColorId.Length - 1);
                }

                if (SizeIds.Length > 0)
                {
                    SizeIds = SizeIds.Substring(0, SizeIds.Length - 1);
                }

                if (LocId.Length > 0)
                {
                    LocId = LocId.Substring(0, LocId.Length - 1);
                }


                // Each IN list is independent, so the query matches any combination of the
                // collected items, colours, sizes and godowns, not only the exact rows ticked.
                // Results are grouped by item, colour and size.
                string strwhere = " and S.S_ItemId in (" + ItemIds + ")";
                strwhere = strwhere + " and S.S_VoucherType = 'S'";
                strwhere = strwhere + " and S.S_ColorIds in (" + ColorId + ")";
                strwhere = strwhere + " and S.S_Size in  (" + SizeIds + ")";
                strwhere = strwhere + " and S.S_Godown in  (" + LocId + ")";
                strwhere = strwhere + " group by S.S_ItemId,S.S_ColorIds,S.S_Size";

                int NoOfPrint = 0;

                // A blank copy count leaves NoOfPrint at 0. txtNo_KeyPress lets only digits and
                // backspace be typed.
                if (txtNo.Text.ToString().Trim() != "")
                {
                    NoOfPrint = int.Parse(txtNo.Text.ToString());
                }






                string RptName = "rptBarcode.rpt";

                // For "Barcode1", the fragment and copy count first go to
                // Print_Barcode_StockSummary_DNX, and the report then filters only by this
                // machine's MacId. The plain "Barcode" layout gets the full fragment and does not
                // use the copy count.
                if (cmbPrintList.Text == "Barcode1")
                {
                    RptName = "rptBarcode1.rpt";
                    Program.ObjItemDL.Print_Barcode_StockSummary_DNX(strwhere, NoOfPrint);
                    strwhere = " and IM_MacId = " + Program.oGlobal.MacId;
                
                
                }


                ABM_6.Reports.Master.rptViewer viewer = new ABM_6.Reports.Master.rptViewer();
                viewer.ReportName = RptName;
                viewer.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> ParameterList = new List<AmisysItem>();
                ParameterList.Add(new AmisysItem("strQuery", 0, strwhere, 0));
                viewer.ParameterList = ParameterList;
                viewer.Show();


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            int Ind = e.RowIndex;
            // The grid becomes editable only when the entered cell is in column 0 and not on the
            // last row. That lets the tick column be set on data rows, while the totals row and
            // every other column stay read-only.
            if (e.ColumnIndex == 0 && Ind != dataGridView1.Rows.Count - 1)
            {
                dataGridView1.ReadOnly = false;
            }
            else
            {
                dataGridView1.ReadOnly = true;
            }
        }

        private void txtNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Key char 8 is backspace and 48 to 57 are the digits '0' to '9'; every other typed
            // character is swallowed by setting Handled.
            if ((e.KeyChar == 8) || (e.KeyChar >= 48 && e.KeyChar <= 57))
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        private void cmbPrintList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The copy count box is shown, and reset to 1, only for "Barcode1", the only layout
            // whose print path passes the count on.
            if (cmbPrintList.Text == "Barcode1")
            {
                txtNo.Visible = true;
                txtNo.Text = "1";
            }
            else
            {
                txtNo.Visible = false;
            }
        }
    }
}
