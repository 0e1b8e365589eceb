/*
 * Shows a stock summary grid for a chosen period, item group, optional single item and up to two
 * quantity filters, and offers two printed reports, a per-item ledger and copying of item images
 * to a folder. FillGV is the core: for each item row from the data layer it works out opening,
 * movements and closing quantity, applies the filters, writes grid cells by column index, and puts
 * totals into the grid's trailing new-row. FillGv_Details then hides or shows zero-closing rows
 * and renumbers them. The print, ledger and image handlers all read back from that grid, skipping
 * the last row because it carries the totals.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using ObbeNix;
using AmisysPeriodL;
using ABM6_Item;
using ABM6_Reports;
using ABM6_Reports.DataLayer;
using ABM6_Reports.Defination;
using ABM_6.Forms.Selection;
using ABM_6.Properties;
using ABM_6.Reports.Ledger;
using ABM_6.Reports.Master;
using ClassLibrary1;

#endregion

namespace ABM_6.Reports.FinalAccounts
{
    public partial class frmStockSummryQuavalia : Form
    {
        /// <summary>
        /// Shared buffer for the error text that every catch block builds, shows in a message box
        /// and writes to the exception log.
        /// </summary>
        private string LogMessage = "";
        /// <summary>
        /// Running sum of the Debitit values written to column 9; FillGV resets it to zero, adds to
        /// it per kept row and writes it on the total row.
        /// </summary>
        private double TotalCredit = 0;
        /// <summary>
        /// Running sum of the Credit values written to column 8; FillGV resets and totals it the
        /// same way as TotalCredit.
        /// </summary>
        private double TotalDebit = 0;
        /// <summary>
        /// Data-layer object built once per form instance from the program's shared company and
        /// global objects; FillGV, btnPrint_Click and the delete and save calls all go through it.
        /// </summary>
        private LedgerDL ObjLedgerDL = new LedgerDL(Program.MyCmp2, Program.oGlobal);

        /// <summary>
        /// The designer sets up controls only; the combo boxes and the period are filled later, in
        /// the Activated handler.
        /// </summary>
        public frmStockSummryQuavalia()
        {
            InitializeComponent();

        }
        //..............................................................


        //.............................................................
        private void frmStockSummryQuavalia_Load(object sender, EventArgs e)
        {
            try
            {
                // Start and end entries in the form log bracket the work, so a missing "End."
                // entry shows that the method failed part way.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // KeyPreview lets frmStockSummryQuavalia_KeyPress see Enter and Esc before the
                // focused control does.
                KeyPreview = true;
                AmiTheme2016.ApplyTheme(this);
                CancelButton = btnCancel;

                // The column layout has to exist before anything writes cells, because FillGV and
                // the other handlers address columns by fixed index.
                AddColumn();

                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ec)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ec.Message + " Source : " + ec.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        //.............................................................
        //.............................................................
        public void AddColumn()
        {
            // Clearing rows and columns first lets this method be called again without stacking
            // duplicate columns.
            try
            {
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();

                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // The named "StockSummry" layout decides which column sits at each index; indexes
                // 0 to 13 and the "ImageName" column used throughout this form depend on it.
                AmiGridView.SetGridViewList("StockSummry", ref dataGridView1);

                dataGridView1.RowHeadersVisible = false;

                // This setting is needed here. The trailing new-row that it adds is where FillGV
                // writes the totals, and every loop in this form stops at Rows.Count - 1 to leave
                // it out.
                dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                             ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        //.............................................................
        public void Fill_ComboItemGrp()
        {
            // Rebuilds the group list from the item data layer, with an "All" entry first whose
            // value 0 FillGV passes as the group number.
            try
            {
                cmbGroup.Items.Clear();

                var lstGroup = new List<ItemGroup>();
                lstGroup = Program.ObjItemDL.ComboItemGroup();
                // The "All" entry is always at index 0, so selecting Items[0] picks it whatever
                // the data layer returns.
                cmbGroup.Items.Add(new AmisysItem("-------   All   -------", 0));
                if (cmbGroup.Items.Count > 0)
                {
                    for (var i = 0; i < lstGroup.Count; i++)
                        cmbGroup.Items.Add(new AmisysItem(lstGroup[i].Name__IM_ItemName,
                            lstGroup[i].Id__IM_ItemId));


                    if (cmbGroup.Items.Count >= 2)
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                    else
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                             ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        //.............................................................
        public void Fill_ComboQtySign()
        {
            // Both operator combos get the same five entries. FillGV compares the combo's Text,
            // not the item value, so these strings must match the literals checked there exactly.
            try
            {
                CmbQtySign.Items.Clear();
                CmbQtySign.Items.Add(new AmisysItem("=", 0));
                CmbQtySign.Items.Add(new AmisysItem(">", 1));
                CmbQtySign.Items.Add(new AmisysItem(">=", 2));
                CmbQtySign.Items.Add(new AmisysItem("<", 3));
                CmbQtySign.Items.Add(new AmisysItem("<=", 4));

                CmbQtySign.Text = CmbQtySign.Items[0].ToString();


                // The second combo holds the second filter condition. FillGV combines it with the
                // first one by AND.
                CmbQtySign1.Items.Clear();
                CmbQtySign1.Items.Add(new AmisysItem("=", 0));
                CmbQtySign1.Items.Add(new AmisysItem(">", 1));
                CmbQtySign1.Items.Add(new AmisysItem(">=", 2));
                CmbQtySign1.Items.Add(new AmisysItem("<", 3));
                CmbQtySign1.Items.Add(new AmisysItem("<=", 4));

                CmbQtySign1.Text = CmbQtySign1.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                             ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        //.............................................................

        private void cmbGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        //.............................................................
        //.............................................................
        public void FillGV()
        {
            // A TextBox that fails to convert to a number throws here. The catch below reports it,
            // and the grid keeps its previous contents.
            try
            {
                // The yyyy-MM-dd strings are built but the data-layer calls below take the
                // DateTime values directly.
                long GrpNo;
                var FromDate = "";
                var ToDate = "";
                var OpenFromDate = amPeriod.FromDate;
                FromDate = OpenFromDate.ToString("yyyy-MM-dd");
                var Todate = amPeriod.ToDate;
                ToDate = Todate.ToString("yyyy-MM-dd");

                double VarQty = 0;
                double VarQty1 = 0;

                // An empty box becomes -1, which later means "no filter". A typed -1 also turns
                // that filter off.
                if (txtQty.Text != "")
                    VarQty = Convert.ToDouble(txtQty.Text.ToString());
                else
                    VarQty = -1;

                if (txtQty1.Text != "")
                    VarQty1 = Convert.ToDouble(txtQty1.Text.ToString());
                else
                    VarQty1 = -1;

                // Clearing the rows and the totals together keeps totals from a previous run out
                // of this one.
                dataGridView1.Rows.Clear();
                TotalCredit = 0;
                TotalDebit = 0;


                // The selected group's value, 0 for "All", is passed to the query with the picked
                // item id, so the picker's selection and the group both narrow the rows.
                GrpNo = Convert.ToInt64(((AmisysItem) cmbGroup.SelectedItem).Value.ToString());

                var dt = new DataTable();
                // The returned table must have the columns IM_ItemId, IM_ItemCode, IM_ItemName,
                // IM_ImagesName, IB_Opening, InQty, OutQty and IM_PRate1, all of which are read
                // below.
                dt = ObjLedgerDL.GetOpeninItem_Quavalia(alstItem.SelId, GrpNo, OpenFromDate);
                // ir counts grid rows actually added, separate from i, because filtered-out source
                // rows are skipped with continue.
                var ir = 0;
                for (var i = 0; i < dt.Rows.Count; i++)
                {
                    var ItemId = long.Parse(dt.Rows[i]["IM_ItemId"].ToString());
                    double Debitit = 0;
                    double Credit = 0;
                    double OpenIng = 0;

                    double DebitTot = 0;
                    double IM_PRate1 = 0;
                    double OutQty;
                    double InQty;

                    // An empty or missing IB_Opening leaves the opening at 0, while InQty and
                    // OutQty below must always be convertible or the whole fill stops.
                    if (dt.Rows[i]["IB_Opening"] != null && dt.Rows[i]["IB_Opening"].ToString() != "")
                        OpenIng = Convert.ToDouble(dt.Rows[i]["IB_Opening"]);

                    OutQty = Convert.ToDouble(dt.Rows[i]["OutQty"].ToString());
                    InQty = Convert.ToDouble(dt.Rows[i]["InQty"].ToString());

                    // The opening is moved forward by the movement columns of this row, for
                    // example 10 + 4 - 3 = 11, before the balance call.
                    OpenIng = OpenIng + InQty - OutQty;

                    // Debitit, Credit and OpenIng are passed by ref, so the values written to
                    // columns 7, 8 and 9 are whatever this call leaves in them. Its return value
                    // is the closing quantity used for filtering and for column 10.
                    DebitTot = ObjLedgerDL.GetBalanceforStockSummary(ItemId, OpenFromDate, Todate, "", "", "", ref Debitit,
                        ref Credit, ref OpenIng);

                    // Rounding to two places happens before the comparisons, so a balance of 4.996
                    // becomes 5 and passes an "=" 5 filter.
                    DebitTot = Math.Round(DebitTot, 2);

                    var SkipRow = false;

                    // With a filter active, the row starts as skipped and is kept only if its
                    // operator test passes. An operator text other than the five known ones
                    // therefore skips every row.
                    if (VarQty != -1)
                    {
                        SkipRow = true;
                        if (CmbQtySign.Text == "=")
                        {
                            if (DebitTot == VarQty)
                            {
                                SkipRow = false;
                            }
                        }
                        else
                        {
                            if (CmbQtySign.Text == ">")
                            {
                                if (DebitTot > VarQty)
                                {
                                    SkipRow = false;
                                }
                            }
                            else
                            {
                                if (CmbQtySign.Text == ">=")
                                {
                                    if (DebitTot >= VarQty)
                                    {
                                        SkipRow = false;
                                    }
                                }
                                else
                                {
                                    if (CmbQtySign.Text == "<")
                                    {
                                        if (DebitTot < VarQty)
                                        {
                                            SkipRow = false;
                                        }
                                    }
                                    else
                                    {
                                        if (CmbQtySign.Text == "<=")
                                        {
                                            if (DebitTot <= VarQty)
                                            {
                                                SkipRow = false;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    if (SkipRow)
                    {
                        continue;
                    }

                    // The second condition runs only for rows that passed the first, so both must
                    // hold. For example, "> 0" and "<= 10" keeps a balance of 5 but drops 0 and
                    // 12.
                    if (VarQty1 != -1)
                    {
                        SkipRow = true;
                        if (CmbQtySign1.Text == "=")
                        {
                            if (DebitTot == VarQty1)
                            {
                                SkipRow = false;
                            }
                        }
                        else
                        {
                            if (CmbQtySign1.Text == ">")
                            {
                                if (DebitTot > VarQty1)
                                {
                                    SkipRow = false;
                                }
                            }
                            else
                            {
                                if (CmbQtySign1.Text == ">=")
                                {
                                    if (DebitTot >= VarQty1)
                                    {
                                        SkipRow = false;
                                    }
                                }
                                else
                                {
                                    if (CmbQtySign1.Text == "<")
                                    {
                                        if (DebitTot < VarQty1)
                                        {
                                            SkipRow = false;
                                        }
                                    }
                                    else
                                    {
                                        if (CmbQtySign1.Text == "<=")
                                        {
                                            if (DebitTot <= VarQty1)
                                            {
                                                SkipRow = false;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    if (SkipRow)
                    {
                        continue;
                    }

                    // Rows.Add inserts just above the trailing new-row, so the added row sits at
                    // index ir.
                    dataGridView1.Rows.Add();
                    dataGridView1[0, ir].Value = ir + 1;
                    dataGridView1[1, ir].Value = dt.Rows[i]["IM_ItemId"].ToString();
                    dataGridView1[2, ir].Value = dt.Rows[i]["IM_ItemCode"].ToString();
                    dataGridView1[3, ir].Value = dt.Rows[i]["IM_ItemName"].ToString();
                    dataGridView1["ImageName", ir].Value = dt.Rows[i]["IM_ImagesName"].ToString();

                    // Columns 7 to 10 get opening, Credit, Debitit and closing, and Credit and
                    // Debitit feed TotalDebit and TotalCredit in that crossed order.
                    dataGridView1[7, ir].Value = OpenIng;
                    dataGridView1[8, ir].Value = Credit;
                    TotalDebit = TotalDebit + Credit;

                    dataGridView1[9, ir].Value = Debitit;
                    TotalCredit = TotalCredit + Debitit;
                    dataGridView1[10, ir].Value = Math.Round(DebitTot, 2);

                    // A missing rate counts as 0, which makes the column 13 value 0 as well.
                    if (dt.Rows[i]["IM_PRate1"] != null && dt.Rows[i]["IM_PRate1"].ToString() != "")
                        IM_PRate1 = Convert.ToDouble(dt.Rows[i]["IM_PRate1"].ToString());
                    dataGridView1[11, ir].Value = IM_PRate1;

                    // Column 13 is the closing quantity times the rate, stored as a string. For
                    // example, 12.5 * 40 gives "500".
                    dataGridView1[13, ir].Value = (DebitTot * IM_PRate1).ToString();

                    ir = ir + 1;
                }

                // The last row is the trailing new-row; with no rows added it is the only row, at
                // index 0, so the total row still exists.
                var TotalCount = dataGridView1.Rows.Count;
                TotalCredit = Math.Round(TotalCredit, 2);
                TotalDebit = Math.Round(TotalDebit, 2);
                dataGridView1[4, TotalCount - 1].Value = "Total";
                dataGridView1[8, TotalCount - 1].Value = TotalDebit;
                dataGridView1[9, TotalCount - 1].Value = TotalCredit;


                // Run after the totals so that the default view, with Details unchecked, hides
                // zero-closing rows straight away.
                FillGv_Details();

                // Colouring the last row marks it as the total row.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor =
                    Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor =
                    Program.GridViewLastRorForeColor;
            }
            catch (Exception EX)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                             EX.Message + " Source : " + EX.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //.............................................................
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Close is also reached through Esc, because the Load and Activated handlers set
            // btnCancel as CancelButton.
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                             ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //.............................................................
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                // Filter only reruns FillGV, which reads every filter control afresh each time.
                FillGV();
            }
            catch (Exception ec)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                             ec.Message + " Source : " + ec.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //.............................................................
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // Rows left from an earlier print on this machine id are removed first, so the
                // report only shows this run's rows.
                var res = ObjLedgerDL.Delete_rpt_itemledgerList(Program.oGlobal.MacId);

                var objCusstomerLedgerList = new List<RptItemLedger>();

                var i = dataGridView1.Rows.Count;

                // Stops before the last row so the total row goes to neither report, and hidden
                // zero-closing rows are left out too.
                for (var j = 0; j < i - 1; j++)
                {
                    if (dataGridView1.Rows[j].Visible)
                    {
                        var objrptLedger = new RptItemLedger();

                        // With MONTHWISE and month "0", the heading shows the year; otherwise it
                        // shows the month name. The DATEWISE block below then overwrites these
                        // fields with the from and to dates.
                        if (amPeriod.Period == "MONTHWISE" && amPeriod.Month.ToString() == "0")
                        {
                            objrptLedger.FromDate__L_FromDate = "Year :  ";
                            objrptLedger.Month__L_Month = DateTime.Now.Year.ToString();
                            objrptLedger.Extra3__L_Extra3 = objrptLedger.FromDate__L_FromDate +
                                                            Program.CurrentYear.ToString();
                        }
                        else
                        {
                            objrptLedger.FromDate__L_FromDate = "Month :";
                            objrptLedger.Month__L_Month = amPeriod.MonthName.ToString();
                            objrptLedger.Extra3__L_Extra3 = objrptLedger.FromDate__L_FromDate +
                                                            objrptLedger.Month__L_Month;
                        }

                        if (amPeriod.Period == "DATEWISE")
                        {
                            objrptLedger.Year__L_Year = "From :";
                            objrptLedger.Month__L_Month = "-  To :";
                            objrptLedger.FromDate__L_FromDate = amPeriod.FromDate.ToShortDateString();
                            objrptLedger.Todate__L_Todate = amPeriod.ToDate.ToShortDateString();

                            objrptLedger.Extra3__L_Extra3 = objrptLedger.Year__L_Year +
                                                            objrptLedger.Month__L_Month +
                                                            objrptLedger.FromDate__L_FromDate + "- " +
                                                            objrptLedger.Todate__L_Todate;
                        }


                        objrptLedger.MacId__L_MacId = Program.oGlobal.MacId;


                        // Ids follow the grid row index plus one, so hidden rows leave gaps in the
                        // numbering.
                        objrptLedger.Id__L_Id = j + 1;
                        // Grid columns map to report fields as follows: 1 to AccId, 2 (item code)
                        // to ItemName, 4 to GroupName, 7 to ClosingDrQty, 8 to InwordQty, 9 to
                        // OutwordQty, 10 to ClosingCrQty, 13 to BalQty and 11 (rate) to
                        // GrandTotal. A null cell leaves its field unset.
                        if (dataGridView1[1, j].Value != null)
                            objrptLedger.AccId__L_AccId = Convert.ToInt64(dataGridView1[1, j].Value.ToString());

                        if (dataGridView1[2, j].Value != null)
                            objrptLedger.ItemName__L_ItemName = dataGridView1[2, j].Value.ToString();


                        if (dataGridView1[4, j].Value != null)
                            objrptLedger.GroupName__L_GroupName = dataGridView1[4, j].Value.ToString();


                        if (dataGridView1[7, j].Value != null)
                            objrptLedger.ClosingDrQty__L_ClosingDrQty =
                                Convert.ToDouble(dataGridView1[7, j].Value.ToString());

                        if (dataGridView1[8, j].Value != null)
                            objrptLedger.InwordQty__L_InwordQty = Convert.ToDouble(dataGridView1[8, j].Value.ToString());

                        if (dataGridView1[9, j].Value != null)
                            objrptLedger.OutwordQty__L_OutwordQty =
                                Convert.ToDouble(dataGridView1[9, j].Value.ToString());

                        if (dataGridView1[10, j].Value != null)
                            objrptLedger.ClosingCrQty__L_ClosingCrQty =
                                Convert.ToDouble(dataGridView1[10, j].Value.ToString());

                        if (dataGridView1[13, j].Value != null)
                            objrptLedger.BalQty__L_BalQty = dataGridView1[13, j].Value.ToString();


                        if (dataGridView1[13, j].Value != null)
                            objrptLedger.BalQty__L_BalQty = dataGridView1[13, j].Value.ToString();

                        if (dataGridView1[11, j].Value != null)
                            objrptLedger.GrandTotal__L_GrandTotal =
                                Convert.ToDouble(dataGridView1[11, j].Value.ToString());


                        objrptLedger.Extra2__L_Extra2 = "Y";


                        objCusstomerLedgerList.Add(objrptLedger);
                    }
                }


                //..............

                ObjLedgerDL.SaveIntoRptItemLedger(objCusstomerLedgerList);

                //.............................................................
                var viewer = "";

                // The rows are saved before the viewer opens, and the machine id passed as the
                // first parameter matches the MacId stored on every saved row.
                viewer = "StockSummry.rpt";

                var frm1 = new rptViewerCustomer
                {
                    ReportName = viewer.ToString(),
                    ReportPath = Program.oGlobal.RptPath,
                    ParameterFieldCount = 3
                };

                frm1.item[0] = Program.oGlobal.MacId.ToString();
                frm1.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                             ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //.............................................................
        private void frmStockSummryQuavalia_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // 27 is Esc and 13 is Enter; Enter anywhere on the form refreshes the grid, since
                // KeyPreview is on.
                if (e.KeyChar == 27) CancelButton = btnCancel;
                if (e.KeyChar == 13)
                    FillGV();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                             ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        //.............................................................
        //........................................................
        //........................................................

        private void frmStockSummryQuavalia_Activated(object sender, EventArgs e)
        {
            // Activated fires each time the form regains focus, so everything here runs again each
            // time. The period, the group and the operator choices are reset, and the shared
            // context menu is rebuilt.
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                //.............................................................
                Weldano.AmiTheme2016.ApplyTheme(this);

                // ApplyTheme runs again here as well as in Load, so controls created or changed
                // since then get the theme too.
                CancelButton = btnCancel;

                //.............................................................

                amPeriod.FromDate = Convert.ToDateTime(DateTime.Now);
                amPeriod.ToDate = Convert.ToDateTime(DateTime.Now);
                amPeriod.Period = "DATEWISE";

                // Refilling selects "All" and "=" again, so filter choices made before leaving the
                // form do not survive coming back.
                Fill_ComboItemGrp();
                Fill_ComboQtySign();
                //.............................................................


                Program.oGlobal.CMenuStrip.Items.Clear();
                // The context menu is a single shared strip, so it is cleared and refilled with
                // this form's handlers before it is attached to the grid.
                Program.oGlobal.CMenuStrip.Items.Add("&Show Ledger", null, btnShowLedger_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Print", Resources.Print, btnPrint_Click);
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;

                //.............................................................
                var selPeriod = INIAccess.INIRead(Program.oGlobal.CompanyIni, "StockSummry", "Period", "M");
                // The settings come from the company INI file with defaults "M" and "7". A
                // PeriodDays value that is not an integer makes int.Parse throw, and the catch
                // reports it.
                var selPeriodDays =
                    int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "StockSummry", "PeriodDays", "7"));

                // Mode "M" uses the program's whole date range in MONTHWISE mode with the "All"
                // month; any other value uses a recent day range that ends today.
                if (selPeriod == "M")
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

                    var intmonth = DateTime.Now.Month.ToString();
                    var intYear = DateTime.Now.Year.ToString();

                    var d = DateTime.Now.Day;

                    string d1;


                    // The start date is PeriodDays before today, clamped to the 1st of the month.
                    // For example, day 20 with 7 days gives "13/m/yyyy", while day 5 gives
                    // "01/m/yyyy". The string is parsed as day/month/year.
                    if (d > selPeriodDays)
                        d1 = Convert.ToString(d - selPeriodDays) + "/" + intmonth + "/" + intYear;
                    else
                        d1 = "01/" + intmonth + "/" + intYear;

                    // The exact format "d/M/yyyy" matches the string built just above, which has
                    // no leading zeros for month or computed day.
                    amPeriod.FromDate = DateTime.ParseExact(d1, "d/M/yyyy", CultureInfo.InvariantCulture);
                    amPeriod.ToDate = DateTime.Now;
                }

                // Only the value "T" shows the checkbox, already ticked. Setting Checked raises
                // CheckedChanged when the value changes, which sets the "> 0" filter and runs
                // FillGV.
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "StockSummry", "StockAtOffice", "F") == "T")
                {
                    chkStockAtOffice.Checked = true;
                    chkStockAtOffice.Visible = true;
                }
                else
                {
                    chkStockAtOffice.Visible = false;
                }


                //.............................................................

                txtBackupLoc.Visible = true;
                // The folder controls are always shown, and the last folder used is restored from
                // the program INI file, with an empty default.
                pbOpen.Visible = true;
                btnCopyImage.Visible = true;
                txtBackupLoc.Text = INIAccess.INIRead(Program.oGlobal.AmisysIni, "Temp", "LastTempImagePath", "");

                txtBackupLoc.Enabled = true;

                amPeriod.Focus();
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception EX)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                             EX.Message + " Source : " + EX.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        //........................................................

        private void alstItem_ShowList()
        {
            try
            {
                // Places the picker's list relative to the grid's group box and passes the current
                // group value, so the picker is set up for the selected group each time it opens.
                alstItem.X_Axis = gbWork1.Location.X + 300;
                alstItem.Y_Axis = gbWork1.Location.Y + 100;

                alstItem.GrpNo = ((AmisysItem) cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;

                // The company INI's "ItemFilter" setting is passed through as text, with "false"
                // as the default.
                alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ec)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                             ec.Message + " Source : " + ec.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstItem_SelIndexChanged()
        {
            try
            {
                // Picking an item refreshes the grid at once, using the picked item id as part of
                // the query.
                FillGV();
            }
            catch (Exception ec)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                             ec.Message + " Source : " + ec.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //.............................................................
        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            // Toggling Details only changes which rows are visible and how they are numbered; it
            // does not query again.
            try
            {
                FillGv_Details();
            }
            catch (Exception ec)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                             ec.Message + " Source : " + ec.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Works only on the grid's current rows, leaving out the last (total) row, and needs
        /// column 10 filled on each of them, as FillGV does.
        /// </summary>
        public void FillGv_Details()
        {
            try
            {
                var Irw = dataGridView1.Rows.Count - 1;

                // With Details off, rows whose closing quantity is 0 are hidden and the visible
                // ones are renumbered from 1. For example, closings 5, 0, 3 get serial numbers 1,
                // hidden and 2.
                if (chkSelectAll.Checked != true)
                {
                    var si = 0;
                    for (var i = 0; i < Irw; i++)
                    {
                        var ClBal = Convert.ToDouble(dataGridView1[10, i].Value.ToString());
                        if (ClBal != 0)
                        {
                            si = si + 1;
                            dataGridView1[0, i].Value = si;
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
                    // With Details on, every row is shown again and numbered by its position.
                    for (var i = 0; i < Irw; i++)
                    {
                        dataGridView1[0, i].Value = i + 1;
                        dataGridView1.Rows[i].Visible = true;
                    }
                }
            }
            catch (Exception ec)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                             ec.Message + " Source : " + ec.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //.........................................
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                // The placeholder text is never searched for, and an empty box gets the
                // placeholder back once the search has run.
                if (txtSerch.Text != "type what you looking")
                    AmiGridView.Serch(ref dataGridView1, ref txtSerch);

                if (txtSerch.Text.Length.Equals(0)) txtSerch.Text = "type what you looking";
            }
            catch (Exception ec)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                             ec.Message + " Source : " + ec.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //.........................................

        private void chkStockAtOffice_CheckedChanged(object sender, EventArgs e)
        {
            // Ticking sets the first filter to "> 0" so that only items with stock are listed.
            // Unticking empties the quantity, which turns that filter off but leaves the operator
            // at ">".
            if (chkStockAtOffice.Checked)
            {
                CmbQtySign.Text = ">";
                txtQty.Text = "0";
            }
            else
            {
                txtQty.Text = "";
            }

            // FillGV runs on either change, including when the Activated handler ticks the box
            // from code.
            FillGV();
        }

        private void frmStockSummryQuavalia_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clears the selections shared across the program, then replaces the shared form
            // reference with a new instance so the next open gets a form that has not been closed.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZStockSummory = new frmStockSummryQuavalia();
        }

        private void btnShowLedger_Click(object sender, EventArgs e)
        {
            // Uses the grid's current row. The total row and the new-row have no item id in column
            // 1, so they return without opening anything.
            var RwI = dataGridView1.CurrentRow.Index;

            if (dataGridView1[1, RwI].Value == null || dataGridView1[1, RwI].Value.ToString() == "")
                return;
            var AccId = Convert.ToInt32(dataGridView1[1, RwI].Value.ToString());
            var AccNAme = dataGridView1[3, RwI].Value.ToString();
            // The ledger form gets the item id from column 1 and the name from column 3, and opens
            // inside the same MDI parent as this form.
            var frm1 = new frmItemLedgerReport1
            {
                AccountId = AccId,
                AccuntName = AccNAme,
                MdiParent = MdiParent
            };
            frm1.Show();
        }

        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                // RwI leaves out the last row, so the total row never adds an id to the list.
                var RwI = dataGridView1.Rows.Count - 1;
                int j;


                j = 0;
                var SelStrIds = "";
                var FromDate = amPeriod.FromDate;
                var Todate = amPeriod.ToDate;
                //.............
                var OpenFromDate = amPeriod.ToDate;
                // The report's start date is made from the first four characters of CurrentYear
                // followed by "-04-01". The end date is the period's ToDate, even though its
                // variable is named OpenFromDate.
                var Year = Program.CurrentYear.ToString();
                Year = Year.Substring(0, 4);
                var FromDt = Year + "-04-01";
                var Todt = OpenFromDate.ToString("yyyy-MM-dd");

                // Both dates are wrapped in single quotes before they go into the parameter list.
                FromDt = "'" + FromDt + "'";
                Todt = "'" + Todt + "'";

                //...............

                for (int i = 0; i < RwI; i++)
                {
                    // Only visible rows count, so with Details off, items with zero closing are
                    // left out of the printed list.
                    long AccId = 0;

                    if (dataGridView1.Rows[i].Visible)
                    {
                        AccId = long.Parse(dataGridView1[1, i].Value.ToString());
                        SelStrIds = SelStrIds + AccId + ",";
                        j = j + 1;
                    }
                }

                // When no row is visible there is nothing to print, so the method warns and stops
                // before the trailing comma would be trimmed.
                if (j == 0)
                {
                    MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Drops the trailing comma, turning "12,15,20," into "12,15,20" for the StrIds
                // parameter.
                SelStrIds = SelStrIds.Substring(0, SelStrIds.Length - 1);

                var strHeader = "Y";

                var newfrm = new rptViewer();

                newfrm.ReportName = "rptStockSummary.rpt";
                newfrm.ReportPath = Program.oGlobal.RptPath;

                // The heading uses ToShortDateString, so its date format follows the machine's
                // culture, unlike the quoted yyyy-MM-dd parameters.
                var Head = "From :  " + FromDate.ToShortDateString() + "   To :  " +
                           Todate.ToShortDateString();

                var objLst = new List<AmisysItem>();
                objLst.Add(new AmisysItem("HeaderVisible", 0, strHeader));
                objLst.Add(new AmisysItem("StrIds", 0, SelStrIds));
                objLst.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear));
                objLst.Add(new AmisysItem("FromDate", 0, FromDt));
                objLst.Add(new AmisysItem("Todate", 0, Todt));
                objLst.Add(new AmisysItem("Header", 0, Head));

                newfrm.ParameterList = objLst;


                newfrm.Show();
            }
            catch (Exception ec)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                             ec.Message + " Source : " + ec.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void pbOpen_Click(object sender, EventArgs e)
        {
            // With no folder set, a click lets the user choose one and saves it with a trailing
            // backslash to the program INI file. With a folder set, it opens that folder through
            // the shell instead.
            if (txtBackupLoc.Text == "")
            {
                var FileBrowser = new FolderBrowserDialog();
                if (FileBrowser.ShowDialog() == DialogResult.OK)
                {
                    txtBackupLoc.Text = FileBrowser.SelectedPath + "\\";

                    INIAccess.INIWrite(Program.oGlobal.AmisysIni, "Temp", "LastTempImagePath", txtBackupLoc.Text);
                }
            }
            else
            {
                System.Diagnostics.Process.Start(txtBackupLoc.Text);
            }
        }

        private void btnCopyImage_Click(object sender, EventArgs e)
        {
            try
            {
                // Copying needs a target folder, so focus moves to the folder picker when none is
                // set.
                if (txtBackupLoc.Text.Length == 0)
                {
                    MessageBox.Show("Select Path ");
                    pbOpen.Focus();
                    return;
                }

                var frm = new frmSelectionOption();
                frm.ShowDialog();
                var lststr = new List<string>();
                lststr = frm.lststr;
                // The selection dialog returns a list of image numbers and a status; "Cancel"
                // stops the copy before any file is touched.
                var str = frm.SelectedStatusFlag;

                if (str == "Cancel")
                {
                    return;
                }
                var path = "";
                var pathNew = "";

                // Goes over visible rows only and leaves out the total row, so hidden zero-closing
                // items are not copied.
                for (var i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        var ItemId = dataGridView1[1, i].Value.ToString();
                        var ItemImage = dataGridView1["ImageName", i].Value.ToString();
                        // Images are read from ItemImagesPath plus the company code, or from
                        // ItemImagesPath alone when SaveMessgeItemFlag is "Y", and then the "Item"
                        // subfolder.
                        var strPathImages = Program.oGlobal.ItemImagesPath + Program.oGlobal.CmpCode;

                        if (Program.oGlobal.SaveMessgeItemFlag == "Y")
                        {
                            strPathImages = Program.oGlobal.ItemImagesPath;
                        }

                        strPathImages = strPathImages + "\\Item\\";

                        for (var j = 0; j < lststr.Count; j++)
                        {
                            var imgName = "";

                            var z = lststr[j].ToString();

                            // Number "1" maps to the bare item id and any other number n to id_n.
                            // For example, item 42 with "1" and "2" gives 42.jpeg and 42_2.jpeg.
                            if (z == "1")
                            {
                                imgName = ItemId;
                            }
                            else
                            {
                                imgName = ItemId + "_" + z;
                            }

                            path = strPathImages + imgName + ".jpeg";

                            // The target name is the folder text followed directly by the file
                            // name, which works because pbOpen_Click stores the folder with a
                            // trailing backslash.
                            pathNew = txtBackupLoc.Text + imgName + ".jpeg";


                            // Missing source images are skipped without any message, and existing
                            // files in the target folder are overwritten.
                            if (File.Exists(path))
                            {
                                File.Copy(path, pathNew, true);
                            }
                        }
                    }
                }

                // "Done" is shown once all rows have been processed, however many files were
                // actually found and copied.
                MessageBox.Show("Done");
            }
            catch (Exception ec)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                             ec.Message + " Source : " + ec.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
