/*
 * Builds and prints a per-item stock summary for a chosen period. Each activation refills the
 * group and operator combos, resets the period from the company INI, and rebuilds the shared
 * right-click menu. Filter, Enter, picking an item or toggling Stock at Office all call
 * FillGV_Old. It reads the items, asks LedgerDL for each item's opening, inward, outward and
 * closing quantities, and applies the quantity filter. It then writes one grid row per kept item
 * plus a totals row, and FillGv_Details hides rows with no movement. Print, Print New and Copy
 * Image read only visible grid rows, so they act on whatever the last fill and Details setting
 * left showing.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.IO;
using ClassLibrary1;

using ABM_6.Properties;

using Weldano;
using ObbeNix;

using ABM6_Reports.Defination;
using ABM6_Reports.DataLayer;
using ABM6_Item;



namespace ABM_6.Reports.FinalAccounts
{
    public partial class frmStockSummry1 : Form
    {
        /// <summary>
        /// Shared by every catch block to build the text that is shown to the user and also written
        /// to the exception log.
        /// </summary>
        string LogMessage = "";
        /// <summary>
        /// Sum of the Outward quantities of the rows written by the last FillGV_Old. It is reset at
        /// the start of each fill and shown in column 9 of the totals row.
        /// </summary>
        double TotalCredit = 0;
        /// <summary>
        /// Sum of the Inward quantities of the rows written by the last FillGV_Old. It is shown in
        /// column 8 of the totals row.
        /// </summary>
        double TotalDebit = 0;
        /// <summary>
        /// Built once per form instance from the program-wide company and global objects. It serves
        /// the balance queries and the report table that btnPrint_Click fills.
        /// </summary>
        ABM6_Reports.DataLayer.LedgerDL ObjLedgerDL = new ABM6_Reports.DataLayer.LedgerDL(Program.MyCmp2, Program.oGlobal);

        public frmStockSummry1()
        {
            InitializeComponent();
        }

        # region  Methods

        /// <summary>
        /// Columns are built once here. Combos and period defaults are set in Activated, which also
        /// runs when the form first gets focus.
        /// </summary>
        private void frmStockSummry1_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                this.KeyPreview = true;
                AmiTheme2016.ApplyTheme(this);
                this.CancelButton = btnCancel;

                // Must run before any fill, because FillGV_Old writes cells by column index and by
                // the "ImageName" column name.
                AddColumn();

                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + (this.GetType().Name) + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the grid and lets AmiGridView build the columns from the layout named
        /// "StockSummry1". The rest of the form addresses columns 0 to 13 and a column named
        /// ImageName, so that layout must provide them in this order.
        /// </summary>
        public void AddColumn()
        {
            try
            {
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                AmiGridView.SetGridViewList("StockSummry1", ref dataGridView1);
                dataGridView1.RowHeadersVisible = false;
                // Keeps a trailing row at the bottom. FillGV_Old writes the totals into it, and
                // every later loop stops at Rows.Count - 1 so that this row is never treated as an
                // item.
                dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + (this.GetType().Name) + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Puts an "All" entry with value 0 first, then one entry per item group with its id.
        /// FillGV_Old and alstItem_ShowList cast SelectedItem to AmisysItem and read Value, so some
        /// entry must be selected before they run.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                this.cmbGroup.Items.Clear();
                List<ItemGroup> list = new List<ItemGroup>();
                list = Program.ObjItemDL.ComboItemGroup();
                this.cmbGroup.Items.Add(new AmisysItem("-------   All   -------", 0L));
                // When the group list is empty, only the All entry is added and this method
                // selects nothing.
                if (list.Count > 0)
                {
                    int num2 = list.Count - 1;
                    for (int i = 0; i <= num2; i++)
                    {
                        this.cmbGroup.Items.Add(new AmisysItem(list[i].Name__IM_ItemName.ToString(), list[i].Id__IM_ItemId));
                    }
                    // Both branches select entry 0. Because Activated calls this method each time,
                    // returning to the form puts the group back to All.
                    if (this.cmbGroup.Items.Count < 2)
                    {
                        this.cmbGroup.Text = this.cmbGroup.Items[0].ToString();
                    }
                    else
                    {
                        this.cmbGroup.Text = this.cmbGroup.Items[0].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + (this.GetType().Name) + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// FillGV_Old compares CmbQtySign.Text against these exact strings. Changing a display text
        /// here changes which comparison applies. The numeric values are not read by the filter.
        /// </summary>
        public void Fill_ComboQtySign()
        {
            //CMB Order By Fill With Default 
            try
            {
                this.CmbQtySign.Items.Clear();
                this.CmbQtySign.Items.Add(new AmisysItem("=", 0L));
                this.CmbQtySign.Items.Add(new AmisysItem(">", 1L));
                this.CmbQtySign.Items.Add(new AmisysItem(">=", 2L));
                this.CmbQtySign.Items.Add(new AmisysItem("<", 3L));
                this.CmbQtySign.Items.Add(new AmisysItem("<=", 4L));
                // The operator is reset to "=" on every activation.
                this.CmbQtySign.Text = this.CmbQtySign.Items[0].ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + (this.GetType().Name) + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// Refills the grid for the selected group and the item picker text over the amPeriod
        /// range. Rows are written densely: CurRecord advances only when an item passes the
        /// quantity filter, while Cntrecords walks the whole item list.
        /// </summary>
        public void FillGV_Old()
        {
            try
            {

                long SelGrpId = 0;
                string FromDate = "";
                string ToDate = "";
                DateTime strDt = amPeriod.FromDate;
                FromDate = strDt.ToString("yyyy-MM-dd");
                DateTime ItmFrmDt = amPeriod.ToDate;
                ToDate = ItmFrmDt.ToString("yyyy-MM-dd");
                double Qty = 0;
                // An empty quantity box disables the filter by using -1, so typing -1 also
                // disables it. Text that is not a number throws here, before the grid is cleared,
                // so the previous result stays on screen.
                if (this.txtQty.Text != "")
                {
                    Qty = Convert.ToDouble(this.txtQty.Text.ToString());
                }
                else
                {
                    Qty = -1;
                }
                dataGridView1.Rows.Clear();
                this.TotalCredit = 0;
                this.TotalDebit = 0;
                List<Item> list = new List<Item>();
                // The All entry passes group id 0.
                SelGrpId = Convert.ToInt64(((AmisysItem)cmbGroup.SelectedItem).Value.ToString());
                list = Program.ObjItemDL.ReadAllItemNew(alstItem.SelText.ToString(), SelGrpId);
                
                int CurRecord = 0;
                int Cntrecords = 0;
                Cntrecords = 0;

                while (Cntrecords < list.Count)
                {
                    // The counter is advanced before any `continue`, so a skipped item still moves
                    // the loop on. cntr is the zero-based index of the current item.
                    Cntrecords = Cntrecords + 1;
                    int cntr = Cntrecords - 1;
                    long ItemId = 0;
                    double Inward = 0;
                    double Outward = 0;
                    double PRate1 = 0;
                    double Balance = 0;
                    double OpBalance = 0;

                    ItemId = list[cntr].Id__IM_ItemId;
                    Inward = 0;
                    Outward = 0;
                    PRate1 = 0;
                    Balance = 0;
                    OpBalance = 0;

                    // The opening balance at the period's from-date is rounded and then passed by
                    // ref into the balance call. Column 7 therefore shows whatever value that call
                    // leaves in it. Inward and Outward are filled by the same call.
                    OpBalance = ObjLedgerDL.GetOpeninItem_New(ItemId, strDt, 0, "", ""); 

                    OpBalance = (Math.Round(OpBalance, 2));
                    Balance = ObjLedgerDL.GetBalanceforStockSummary(ItemId, strDt, ItmFrmDt, "", "", "", ref Outward, ref Inward, ref OpBalance);
                    Balance = (Math.Round(Balance, 2));


                    # region Condition
                        // No filter applies when Qty is -1 or when the operator text matches none
                        // of the five. Example: with ">" and 0, an item with balance 0 is skipped
                        // and one with 2.5 is kept. ">=" and "<=" also keep an item whose opening
                        // balance equals Qty: with ">=" and 10, balance 4 and opening 10, the item
                        // is kept.
                        if (Qty != -1)
                        {
                            if (this.CmbQtySign.Text == "=")
                            {
                                if (Balance != Qty)
                                {
                                    continue;
                                }
                            }
                            else if (this.CmbQtySign.Text == ">")
                            {
                                if (Balance <= Qty)
                                {
                                    continue;
                                }
                            }
                            else if (this.CmbQtySign.Text == ">=")
                            {
                                if (Balance < Qty && OpBalance != Qty)
                                {
                                    continue;
                                }
                            }
                            else if (this.CmbQtySign.Text == "<")
                            {
                                if (Balance >= Qty)
                                {
                                    continue;
                                }
                            }
                            else if (this.CmbQtySign.Text == "<=")
                            {
                                if (Balance > Qty && OpBalance != Qty)
                                {
                                    continue;
                                }
                            }
                        }
                    #endregion
                    
                    // With AllowUserToAddRows set, the new row is inserted above the trailing row,
                    // so index CurRecord is the row just added.
                    dataGridView1.Rows.Add();

                    // Serial number. FillGv_Details renumbers it afterwards.
                    dataGridView1[0, CurRecord].Value = (CurRecord + 1);
                    dataGridView1[1, CurRecord].Value = list[cntr].Id__IM_ItemId;
                    dataGridView1[2, CurRecord].Value = list[cntr].Code__IM_ItemCode;
                    dataGridView1[3, CurRecord].Value = list[cntr].Name__IM_ItemName;
                    dataGridView1["ImageName", CurRecord].Value = list[cntr].ImagesName__IM_ImagesName;

                    // Columns 5, 6 and 12 are not written by this method.
                    dataGridView1[4, CurRecord].Value = list[cntr].GroupName;
                    dataGridView1[7, CurRecord].Value = OpBalance;
                    dataGridView1[8, CurRecord].Value = Inward;
                    this.TotalDebit = this.TotalDebit + Inward;
                    dataGridView1[9, CurRecord].Value = Outward;
                    this.TotalCredit = this.TotalCredit + Outward;

                    //// NETT QTY
                    dataGridView1[10, CurRecord].Value = (Math.Round(Balance, 2));

                    // For Rate
                    if (list[Cntrecords-1].PurchaseRate1__IM_PRate1 != 0 && list[Cntrecords-1].PurchaseRate1__IM_PRate1.ToString() != "")
                    {
                        // When the purchase rate is 0, PRate1 stays 0, column 11 stays empty and
                        // column 13 becomes "0". Example: balance 12.5 at rate 40 gives "500" in
                        // column 13. Columns 11 and 13 hold strings, while 7 to 10 hold numbers.
                        PRate1 = Convert.ToDouble(list[Cntrecords-1].PurchaseRate1__IM_PRate1.ToString());
                        dataGridView1[11, CurRecord].Value = (PRate1).ToString(); ;
                    }

                    dataGridView1[13, CurRecord].Value = (Balance * PRate1).ToString();

                    CurRecord = CurRecord + 1;

                }

                // for total columns
                int Count;
                // Count includes the trailing row, so Count - 1 is that row, and the totals go
                // there. When no item passes the filter, Count is 1 and the totals fill the only
                // row.
                Count = dataGridView1.Rows.Count;

                // The totals are rounded only after summing the item values.
                this.TotalCredit = Math.Round(this.TotalCredit, 2);
                this.TotalDebit = Math.Round(this.TotalDebit, 2);

                dataGridView1[4, Count - 1].Value = "Total";
                dataGridView1[8, Count - 1].Value = this.TotalDebit;
                dataGridView1[9, Count - 1].Value = this.TotalCredit;
                this.dataGridView1.Rows[this.dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                this.dataGridView1.Rows[this.dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

                // Display Only Beween Zero to Zero(With Enable Disable)
                FillGv_Details();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + (this.GetType().Name) + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        # endregion

        /// <summary>
        /// The same action runs on Esc, because this button is also assigned as CancelButton.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + (this.GetType().Name) + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                FillGV_Old();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + (this.GetType().Name) + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// First deletes the report-table rows stored under this machine's MacId. It then saves one
        /// RptItemLedger per visible item row under that MacId and opens StockSummry.rpt, passing
        /// the MacId as the first parameter.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {

            int i;
            List<RptItemLedger> List = new List<RptItemLedger>();
            int DGVRow = 0;
            int Ret = 0;
            RptItemLedger cnf;

            try
            {
                Ret = ObjLedgerDL.Delete_rpt_itemledgerList(Program.oGlobal.MacId);

                List = new List<RptItemLedger>();
                DGVRow = dataGridView1.Rows.Count;

                // The last grid row holds the totals and is excluded. Rows hidden by
                // FillGv_Details are not saved.
                for (i = 0; i < DGVRow - 1; i++)
                {

                    
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        cnf = new RptItemLedger();

                        // The period label is computed for every row. In MONTHWISE mode with Month
                        // "0", it reads "Year :" followed by Program.CurrentYear in Extra3, while
                        // the Month field gets the calendar year. Otherwise it reads "Month :"
                        // followed by the month name.
                        if (amPeriod.Period == "MONTHWISE" &&amPeriod.Month.ToString()=="0")
                        {

                            cnf.FromDate__L_FromDate = "Year :  ";
                            cnf.Month__L_Month = System.DateTime.Now.Year.ToString();


                            cnf.Extra3__L_Extra3 = cnf.FromDate__L_FromDate + Program.CurrentYear.ToString();
                             
                        }

                        else
                        {

                            cnf.FromDate__L_FromDate = "Month :";
                            cnf.Month__L_Month = amPeriod.MonthName.ToString();

                            cnf.Extra3__L_Extra3 = cnf.FromDate__L_FromDate + cnf.Month__L_Month;
                        }


                        // DATEWISE replaces the label fields set above. Extra3 becomes "From :-
                        // To :" followed by the from-date, "- " and the to-date, each date in
                        // short format.
                        if (amPeriod.Period == "DATEWISE")
                        {
                            cnf.Year__L_Year = "From :";
                            cnf.Month__L_Month = "-  To :";
                            cnf.FromDate__L_FromDate = amPeriod.FromDate.ToShortDateString();
                            cnf.Todate__L_Todate = amPeriod.ToDate.ToShortDateString();
                            cnf.Extra3__L_Extra3 = cnf.Year__L_Year + cnf.Month__L_Month + cnf.FromDate__L_FromDate + "- " + cnf.Todate__L_Todate;

                        }


                        cnf.MacId__L_MacId = Program.oGlobal.MacId;
                        // Id comes from the grid row index, so hidden rows leave gaps in the
                        // sequence.
                        cnf.Id__L_Id = i + 1;

                       
                        if (dataGridView1[1, i].Value != null)
                        {

                            // Column to field mapping, as written: 1 item id to AccId, 2 item code
                            // to ItemName, 4 group, 7 opening to ClosingDrQty, 8 inward, 9
                            // outward, 10 closing balance to ClosingCrQty, 13 value to BalQty, 11
                            // rate to GrandTotal.
                            cnf.AccId__L_AccId = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                                    }

                        if (dataGridView1[2, i].Value != null)
                        {
                            cnf.ItemName__L_ItemName = (dataGridView1[2, i].Value.ToString());
                        }
                        
                        if (dataGridView1[4, i].Value != null)
                        {

                            cnf.GroupName__L_GroupName = (dataGridView1[4, i].Value.ToString());
                        }
                        if (dataGridView1[7, i].Value != null)
                        {
                            cnf.ClosingDrQty__L_ClosingDrQty = Convert.ToDouble(dataGridView1[7, i].Value.ToString());
                        }
                        if (dataGridView1[8, i].Value != null)
                        {
                            cnf.InwordQty__L_InwordQty = Convert.ToDouble(dataGridView1[8, i].Value.ToString());
                        }

                        if (dataGridView1[9, i].Value != null)
                        {
                            cnf.OutwordQty__L_OutwordQty = Convert.ToDouble(dataGridView1[9, i].Value.ToString());
                        }

                        if (dataGridView1[10, i].Value != null)
                        {
                            cnf.ClosingCrQty__L_ClosingCrQty =Convert.ToDouble(dataGridView1[10, i].Value.ToString());
                        }


                        if (dataGridView1[13, i].Value != null)
                        {
                            cnf.BalQty__L_BalQty =(dataGridView1[13, i].Value.ToString());
                        }



                        if (dataGridView1[13, i].Value != null)
                        {
                            cnf.BalQty__L_BalQty = (dataGridView1[13, i].Value.ToString());
                        }
                        if (dataGridView1[11, i].Value != null)
                        {
                            cnf.GrandTotal__L_GrandTotal = Convert.ToDouble(dataGridView1[11, i].Value.ToString());
                        }
                        cnf.Extra2__L_Extra2 = "Y";
                        List.Add(cnf);

                    }
                }

                ObjLedgerDL.SaveIntoRptItemLedger(List);

                string FilePath = "";
                FilePath = "StockSummry.rpt";


                ABM_6.Reports.Master.rptViewerCustomer Viewer1 = new ABM_6.Reports.Master.rptViewerCustomer();

                Viewer1.ReportName = FilePath.ToString();
                Viewer1.ReportPath = Program.oGlobal.RptPath;
                Viewer1.ParameterFieldCount = 3;
                // The MacId passed here is the key under which SaveIntoRptItemLedger stored the
                // rows above.
                Viewer1.item[0] = Program.oGlobal.MacId.ToString();
                Viewer1.Show();

            }
            catch (Exception ex)
            {


                LogMessage = "Err ~ " + (this.GetType().Name) + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }





        }

        /// <summary>
        /// KeyPreview routes keys from every child control here first. Enter (13) refills the grid
        /// from wherever focus is, including the quantity box.
        /// </summary>
        private void frmStockSummry1_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)27)
                {
                    this.CancelButton = this.btnCancel;
                }

                if (e.KeyChar == (char)13)
                {
                    FillGV_Old();
                }

                
            }
            catch (Exception ex)
            {


                LogMessage = "Err ~ " + (this.GetType().Name) + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Runs on every activation, not only the first. The combos and period defaults are reset
        /// each time, but the grid keeps its rows until the next fill. The context menu is a single
        /// shared Program.oGlobal object, so it is cleared and pointed at this form's handlers
        /// again.
        /// </summary>
        private void frmStockSummry1_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                AmiTheme2016.ApplyTheme(this);
                this.CancelButton = this.btnCancel;

                Fill_ComboItemGrp();
                Fill_ComboQtySign();

                // For Mouse Right Click Option
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Show Ledger", null, btnShowLedger_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Print", (global::ABM_6.Properties.Resources.Print), btnPrint_Click);

                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;

                // Company INI section "StockSummry": Period defaults to "M" and PeriodDays to 7. A
                // PeriodDays value that is not a number makes int.Parse throw, and the rest of
                // this method is then skipped via the catch.
                string PeriodFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "StockSummry", "Period", "M");
                int DefaultDays = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "StockSummry", "PeriodDays", "7"));

                // "M" takes the program-wide period in monthly mode. Any other value switches to a
                // date range that ends now.
                if (PeriodFlag == "M")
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
                    string Month = System.DateTime.Now.Month.ToString();
                    string Year = System.DateTime.Now.Year.ToString();
                    int day = System.DateTime.Now.Day;
                    string Date;

                    // The default from-date goes back DefaultDays within the current month and
                    // never crosses into the previous month. On day 20 with 7 days this gives
                    // 13/month/year; on day 5 it gives the 1st. The string is parsed as
                    // day/month/year whatever the current culture is.
                    if (day > DefaultDays)
                    {
                        Date = (day - DefaultDays) + "/" + Month + "/" + Year;
                    }
                    else
                    {
                        Date =  "01/" + Month + "/" + Year;
                    }
                    amPeriod.FromDate = DateTime.ParseExact(Date, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    amPeriod.ToDate = System.DateTime.Now;
                }

                // Setting Checked raises CheckedChanged only when the box was unchecked. That
                // handler sets the filter to "> 0" and refills the grid immediately.
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "StockSummry", "StockAtOffice", "F") == "T")
                {

                    chkStockAtOffice.Checked = true;
                    chkStockAtOffice.Visible = true;
                }

                else
                {

                    chkStockAtOffice.Visible = false;
                }

                // When enabled, the image-copy controls appear and the last chosen folder is
                // restored from the Weldano INI. The path box is disabled, so the folder can only
                // be changed through pbOpen.
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "StockSummry", "CopyImage", "F") == "T")
                {
                    txtBackupLoc.Visible = true;
                    pbOpen.Visible = true;
                    btnCopyImage.Visible = true;

                    txtBackupLoc.Text = INIAccess.INIRead(Program.oGlobal.WeldanoIni, "Temp", "LastTempImagePath", "");
                    txtBackupLoc.Enabled = false;
                }
                else
                {
                    txtBackupLoc.Visible = false;
                    pbOpen.Visible = false;
                    btnCopyImage.Visible = false;
                }

                amPeriod.Focus();

                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {


                LogMessage = "Err ~ " + (this.GetType().Name) + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs before the item picker opens its list. It places the list relative to gbWork1 and
        /// restricts it to the group selected in cmbGroup, so a group entry must be selected. It
        /// also passes the company and the "ItemFilter" flag.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbWork1.Location.X+300;
                alstItem.Y_Axis = gbWork1.Location.Y+100;
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {


                LogMessage = "Err ~ " + (this.GetType().Name) + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Picking an item refills the grid at once, using the picker text as the item filter.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                  
                FillGV_Old();
            }
            catch (Exception ex)
            {


                LogMessage = "Err ~ " + (this.GetType().Name) + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Only changes row visibility and numbering. No data is reloaded.
        /// </summary>
        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                FillGv_Details();
            }
            catch (Exception ex)
            {


                LogMessage = "Err ~ " + (this.GetType().Name) + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// rec excludes the totals row. Unchecked: rows whose inward and outward (columns 8 and 9)
        /// are both 0 are hidden, and visible rows are renumbered. Example: (0,0), (5,0), (0,3)
        /// become hidden, 1, 2. Checked: every row is shown and numbered by its position.
        /// </summary>
        public void FillGv_Details() // When This Check Box Selected then Auoto Disable (No Data)is Display
        {
            try
            {
                int rec = dataGridView1.Rows.Count - 1;

                if (chkSelectAll.Checked == false)
                {
                    int Record = 0;

                    for (int i = 0; i < rec; i++)
                    {
                            double CreditInward = Convert.ToDouble(dataGridView1[8, i].Value.ToString());
                            double DebitOutward = Convert.ToDouble(dataGridView1[9, i].Value.ToString());

                            if ((CreditInward != 0 || DebitOutward != 0))
                            {
                                Record = Record + 1;
                                dataGridView1[0, i].Value = Record;
                                dataGridView1.Rows[i].Visible = true;
                            }
                            else
                            {
                                dataGridView1.Rows[i].Visible = false;
                            }
                    }
                }

                else
                {
                    for (int i = 0; i < rec; i++)
                    {
                        dataGridView1[0, i].Value = i + 1;
                        dataGridView1.Rows[i].Visible = true;
                    }
                }
            }

            catch (Exception ex)
            {


                LogMessage = "Err ~ " + (this.GetType().Name) + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        private void txtSerch_Leave(object sender, EventArgs e)
        {

            try
            {
                // The placeholder text is not sent to the grid search. An empty box is still
                // searched before the placeholder is put back.
                if (txtSerch.Text != ("type what you looking"))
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


                LogMessage = "Err ~ " + (this.GetType().Name) + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Checked means keep only items with a balance above 0. Unchecked clears the quantity,
        /// which turns the filter off. Either way the grid is refilled.
        /// </summary>
        private void chkStockAtOffice_CheckedChanged(object sender, EventArgs e)
        {
            if (chkStockAtOffice.Checked == true)
            {
                CmbQtySign.Text = ">";
                txtQty.Text = "0";
            }
            
            else
            {   
                txtQty.Text = "";
             } 

             FillGV_Old();

        }

        /// <summary>
        /// Clears the program-wide selected ids and stores a fresh instance in
        /// Program.frmZStockSummory. A closed non-modal form is disposed and cannot be shown again.
        /// </summary>
        private void frmStockSummry1_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZStockSummory = new frmStockSummry1();
        }

        /// <summary>
        /// Opens the item ledger for the current row in the same MDI parent. It uses the id in
        /// column 1 and the name in column 3. It returns when column 1 is empty, which includes the
        /// totals row.
        /// </summary>
        private void btnShowLedger_Click(object sender, EventArgs e)
        {

            int i;

            i = this.dataGridView1.CurrentRow.Index;

            if (dataGridView1[1, i].Value == null || dataGridView1[1, i].Value.ToString() == "")
            {
                return;
            }
            ABM_6.Reports.Ledger.frmItemLedgerReport1 fmLedger = new ABM_6.Reports.Ledger.frmItemLedgerReport1();
            fmLedger.AccountId = Convert.ToInt32(dataGridView1[1, i].Value.ToString());
            fmLedger.AccuntName = dataGridView1[3, i].Value.ToString();
            fmLedger.MdiParent = this.MdiParent;
            fmLedger.Show();
           
        }

        /// <summary>
        /// Collects the ids of visible item rows into a comma list for rptStockSummary.rpt.
        /// Example: visible ids 12 and 15 give "12,15".
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {

            try
            {
                int rec = dataGridView1.Rows.Count - 1;
                int TotCnt = 0;
                string IdStr = "";
                DateTime FrDt = amPeriod.FromDate;
                DateTime ToDt = amPeriod.ToDate;

                DateTime SDate = amPeriod.ToDate;
                // FromDate is the first four characters of Program.CurrentYear followed by
                // "-04-01". ToDate is the period's to-date in yyyy-MM-dd format. Both are wrapped
                // in single quotes before they are passed on.
                string FY = Program.CurrentYear.ToString(); 
                FY = FY.Substring(0, 4);
                string FromDate = FY + "-04-01";
                string ToDate = SDate.ToString("yyyy-MM-dd");
                FromDate = "'" + FromDate + "'";
                ToDate = "'" + ToDate + "'";

                for (int i = 0; i < rec; i++)
                {
                    long IM_ID = 0;

                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        IM_ID = Convert.ToInt64(dataGridView1[1,i].Value.ToString());

                        IdStr = IdStr + IM_ID + "," ;  
                        TotCnt++;
                    }

                }

                // Stops when no row is visible. This also keeps the trailing-comma trim below from
                // running on an empty string.
                if (TotCnt==0)
                {
                    MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                IdStr = IdStr.Substring(0, IdStr.Length - 1);
                string _Is_HeaderVisible = "Y"; 
       
                ABM_6.Reports.Master.rptViewer Viewer1 = new ABM_6.Reports.Master.rptViewer();
                Viewer1.ReportName = "rptStockSummary.rpt";
                Viewer1.ReportPath = Program.oGlobal.RptPath;

                // The printed header shows the amPeriod range, while the FromDate parameter is the
                // year start computed above, so the two can differ.
                string Header = "From :  " + FrDt.ToShortDateString() + "   To :  " + ToDt.ToShortDateString();
                List<AmisysItem> oPara = new List<AmisysItem>();
                oPara.Add(new AmisysItem("HeaderVisible",0, _Is_HeaderVisible, 0));
                oPara.Add(new AmisysItem("StrIds", 0, IdStr, 0));
                oPara.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                oPara.Add(new AmisysItem("FromDate", 0, FromDate, 0));
                oPara.Add(new AmisysItem("Todate", 0, ToDate, 0));
                oPara.Add(new AmisysItem("Header", 0, Header, 0));
            
             
                Viewer1.ParameterList = oPara;
                Viewer1.Show();

            }

            catch (Exception ex)
            {


                LogMessage = "Err ~ " + (this.GetType().Name) + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }

        /// <summary>
        /// The trailing backslash lets btnCopyImage append a file name directly. The folder is
        /// saved to the Weldano INI, so the next activation restores it. Cancelling the dialog
        /// leaves the box unchanged.
        /// </summary>
        private void pbOpen_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog Folder = new FolderBrowserDialog();
            if (Folder.ShowDialog() == DialogResult.OK)
            {
                txtBackupLoc.Text = Folder.SelectedPath + "\\";
                ClassLibrary1.INIAccess.INIWrite(Program.oGlobal.WeldanoIni, "Temp", "LastTempImagePath", txtBackupLoc.Text);

            }
        }

        /// <summary>
        /// For each visible item row, copies every file named in the ImageName column from the item
        /// image folder into the chosen folder. Existing destination files are overwritten. The
        /// grid is not changed.
        /// </summary>
        private void btnCopyImage_Click(object sender, EventArgs e)
        {

            try
            {
                if (txtBackupLoc.Text.Length == 0)
                {
                    MessageBox.Show("Select Path ");
                    pbOpen.Focus();
                    return;

                }
                string Orgfile = "";
                string DestFile = ""; 
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        string AccID = dataGridView1[1, i].Value.ToString();
                        string Imagename = dataGridView1["ImageName", i].Value.ToString();
                        // The image folder is ItemImagesPath followed by the company code, unless
                        // SaveMessgeItemFlag is "Y", in which case ItemImagesPath is used alone.
                        string ItemImagesPath = Program.oGlobal.ItemImagesPath + Program.oGlobal.CmpCode;

                        if (Program.oGlobal.SaveMessgeItemFlag == "Y")
                        {
                            ItemImagesPath = Program.oGlobal.ItemImagesPath;
                        }

                        // Appending a comma means every name, including the last, ends with one,
                        // so the loop below takes the text before each comma. Example:
                        // "a.jpg,b.jpg" gives a.jpg, then b.jpg, then the loop ends.
                        Imagename = Imagename + ",";

                        while (Imagename.Contains(","))
                        {

                            // Position of the first comma, which is where the current name ends.
                            int Qty = Imagename.IndexOf(",");   // where number of character
                            string ImagName = Imagename.Substring(0, Qty);
                            Orgfile = ItemImagesPath + "\\Item\\" + ImagName;
                            DestFile = txtBackupLoc.Text + ImagName;
                            // Names with no matching source file are skipped without a message. An
                            // empty name points at the Item folder itself, which File.Exists
                            // reports as not a file.
                            if (File.Exists(Orgfile))
                            {
                                File.Copy(Orgfile, DestFile, true);
                            }
                            Imagename = Imagename.Substring(Qty + 1);
                        }

                    }
                }

                // Shown after the loop whether or not any file was found to copy.
                MessageBox.Show("Done");
            }
            catch (Exception ex)
            {


                LogMessage = "Err ~ " + (this.GetType().Name) + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }
           








    }
}
