/*
 * Builds a two-sided worker sheet for a chosen period in a grid and prints it through a report.
 * FillGV asks JobworkDL for the period's entries and the opening stock. It lays entries with
 * prefix "DP" down the left columns (2 to 13), summed into issueTotal, and all other entries down
 * the right columns (16 to 30), summed into rcvTotal, then adds total, closing and grand-total
 * rows. Print_Report copies the grid as it stands into rpt_invoice objects and saves them through
 * JobworkDL, each stamped with the machine id. It then either prints DupttaListReport.rpt directly
 * or opens it in rptViewerCustomer. AddColumns runs on first activation and must set up the grid's
 * columns before FillGV or Print_Report index them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using ABM6_Challan;
using ABM6_Challan.Defination;
using ABM6_Quote.Defination;
using ABM6_Invoice;

using ABM_6.Reports.Master;
namespace ABM_6.Forms.Process
{
    /// <summary>
    /// Form whose grid FillGV rebuilds from the selected worker and period. The working methods,
    /// apart from FormClosed, wrap their body in try/catch that composes LogMessage, shows it and
    /// writes it to the exception log. An exception therefore stops that method part-way, for
    /// example leaving a partly built grid, but the form stays open.
    /// </summary>
    public class frmDupttaListReportBELSAREX : Form
    {
        /// <summary>
        /// Holds the last composed error text; each catch block overwrites it before showing and
        /// logging it.
        /// </summary>
        private string LogMessage;
        /// <summary>
        /// Set by the first Activated call so later activations skip the set-up.
        /// </summary>
        private bool blnFirstActivated = false;
        /// <summary>
        /// Shared data-layer object, created once per form instance from Program.MyCmp2 and
        /// Program.oGlobal. FillGV uses it to read entries and opening stock, and Print_Report uses
        /// it to clear and save report rows.
        /// </summary>
        JobworkDL ObjJobworkDL = new JobworkDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Designer column; AddColumns clears all columns, so it does not survive set-up.
        /// </summary>
        private DataGridViewCheckBoxColumn Check;
        private Button btnFilter;
        private Label lblHeader;
        private GroupBox gbWork;
        private CheckBox chkSelectAll;
        /// <summary>
        /// Grid whose columns come from the "DupttaReportList" layout. FillGV and Print_Report
        /// address cells by index up to 30, so the layout needs at least 31 columns, in the order
        /// those methods assume.
        /// </summary>
        private DataGridView dataGridView1;
        private GroupBox gbMain;
        private Panel pnlFooter;
        private Button btnPrint;
        private CheckBox chkPrintPreview;
        /// <summary>
        /// Together with OptWithAddress this decides the Visible value written on every report row:
        /// 'N' only when this option is checked.
        /// </summary>
        private RadioButton optWithoutAdd;
        private RadioButton OptWithAddress;
        private Button btnCancel;
        private Panel pnlHeader;
        private Label label12;
        private GroupBox gbWork1;
        private TextBox txtSerch;
        private Label label8;
        /// <summary>
        /// Supplies the period: Period is "MONTHWISE" or "DATEWISE" in the shown code, and FillGV
        /// and Print_Report read FromDate, ToDate and MonthName from it.
        /// </summary>
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        /// <summary>
        /// Worker picker; the Filter button, Print_Report and FillGV all treat SelId 0 as no worker
        /// chosen.
        /// </summary>
        private ObbeNix.ObbeNixGrid alstWorker;
        /// <summary>
        /// Holds the print choice; Fill_ComboPrint gives it the single item "Print", which is the
        /// only value btnPrint_Click acts on.
        /// </summary>
        private ComboBox cmbPrintList;
        private GroupBox groupBox1;
        private System.ComponentModel.IContainer components = null;

        public frmDupttaListReportBELSAREX()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Applies the theme and the user's rights when the form loads, between start and end log
        /// lines; Activated applies the theme a second time on its first run.
        /// </summary>
        private void frmDupttaListReportBELSAREX_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the list to the single entry "Print" and selects it; because the combo is
        /// DropDownList, setting Text to an existing item selects that item.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Print");
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Dispatches on the print list's text; any text other than "Print" does nothing.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow drw = new DataGridViewRow();
                drw = dataGridView1.CurrentRow;

                string printvalue = cmbPrintList.Text.ToString();
                if (printvalue == "Print")
                {
                    Print_Report();
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes the grid as last built by FillGV into the report table and runs
        /// DupttaListReport.rpt. The header texts are rebuilt here from the current period and
        /// worker. They describe what the controls show at print time, which need not be what the
        /// grid was filled with. Rows are saved only after the whole grid converts. A cell that
        /// fails to parse throws out of the loop before Save_DuptaListRpt_RptInvoice runs, after
        /// Delete_rpt_invoice has already been called.
        /// </summary>
        void Print_Report()
        {
            try
            {
                // Same worker guard as btnFilter_Click, checked again here because the report
                // header uses the worker's name.
                if (alstWorker.SelId == 0)
                {
                    MessageBox.Show("Plaese Select Worker Name");
                    alstWorker.Focus();
                    return;
                }


                List<rpt_invoice> LstRptInvoice = new List<rpt_invoice>();
                // Called before any row is built, so it runs even when a later step fails.
                ObjJobworkDL.Delete_rpt_invoice();

                string strDateForHeader = "";
                // Example: MONTHWISE with the "-------All-------" entry gives " Month :  All ";
                // DATEWISE gives the From and To dates in the current culture's short date format.
                if (amPeriod.Period == "MONTHWISE")
                {
                    if (amPeriod.MonthName == "-------All-------")
                    {
                        strDateForHeader = " Month :  All ";
                    }
                    else
                    {
                        strDateForHeader = " Month :  " + amPeriod.MonthName;
                    }
                }
                else
                {
                    strDateForHeader = " From Date :  " + amPeriod.FromDate.ToShortDateString() + "   To Date :  " + amPeriod.ToDate.ToShortDateString();
                }

                string strHeaderForPartyName = "";
                
                strHeaderForPartyName = " Worker :  " + alstWorker.SelText;

                // 'Y' is the default and is kept when neither option is checked; OptWithAddress
                // starts checked in the designer.
                char visible = 'Y';

                if (OptWithAddress.Checked == true)
                {
                    visible = 'Y';
                }
                else if (optWithoutAdd.Checked == true)
                {
                    visible = 'N';
                }

                // Every grid row becomes a report row, including the opening, spacer, total,
                // closing and grand-total rows. A blank row yields an object with only the machine
                // id, headers and Visible set. Each cell is copied only when it is neither null
                // nor empty; otherwise the field keeps its default.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    rpt_invoice ObjRptInvoice = new rpt_invoice();
                    // Column 2 holds the left-side entry id written by FillGV.
                    if (dataGridView1[2, i].Value != null && dataGridView1[2, i].Value.ToString() != "")
                        ObjRptInvoice.Id__IM_Id = Convert.ToInt64(dataGridView1[2, i].Value.ToString());

                    ObjRptInvoice.MacId__IM_MacId = Program.oGlobal.MacId;

                    // Column 3 carries entry numbers such as "DP-12" and also the "--Opening--",
                    // "Total" and "GrandTotal" labels, all as text.
                    if (dataGridView1[3, i].Value != null && dataGridView1[3, i].Value.ToString() != "")
                        ObjRptInvoice.InvoiceNumber__IM_InvoiceNo = dataGridView1[3, i].Value.ToString();

                    // Column 4 holds dates that FillGV wrote with ToShortDateString;
                    // Convert.ToDateTime parses them back under the current culture.
                    if (dataGridView1[4, i].Value != null && dataGridView1[4, i].Value.ToString() != "")
                        ObjRptInvoice.Date__IM_Date = Convert.ToDateTime(dataGridView1[4, i].Value.ToString());

                    // Column 5 is the left-side item id; int.Parse throws on any non-integer text,
                    // which ends the whole print.
                    if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "")
                        ObjRptInvoice.ItemId__IT_ItemId = int.Parse(dataGridView1[5, i].Value.ToString());

                    if (dataGridView1[6, i].Value != null && dataGridView1[6, i].Value.ToString() != "")
                        ObjRptInvoice.ItemName__IT_ItemName = dataGridView1[6, i].Value.ToString();

                    // Column 7 holds Item.Desc1 from FillGV but is saved as SuppPartyName; columns
                    // 8 to 10 are not copied.
                    if (dataGridView1[7, i].Value != null && dataGridView1[7, i].Value.ToString() != "")
                        ObjRptInvoice.SuppPartyName__IM_SPartyName = dataGridView1[7, i].Value.ToString();

                    // Column 11 carries the left-side Mtrs as well as that side's opening, total,
                    // closing and grand-total figures.
                    if (dataGridView1[11, i].Value != null && dataGridView1[11, i].Value.ToString() != "")
                        ObjRptInvoice.Mtrs__IT_Mtrs = double.Parse(dataGridView1[11, i].Value.ToString());

                    // FillGV does not write column 12.
                    if (dataGridView1[12, i].Value != null && dataGridView1[12, i].Value.ToString() != "")
                        ObjRptInvoice.Pcs__IT_Pcs = double.Parse(dataGridView1[12, i].Value.ToString());

                    // Column 13 holds Item.MRP from FillGV and is saved as StockQty.
                    if (dataGridView1[13, i].Value != null && dataGridView1[13, i].Value.ToString() != "")
                        ObjRptInvoice.StockQty__IT_StockQty = double.Parse(dataGridView1[13, i].Value.ToString());

                    // Columns 16 to 20 are the right side's entry id, number, date, item id (saved
                    // as text in ChallanIds) and item name (saved as Desc4).
                    if (dataGridView1[16, i].Value != null && dataGridView1[16, i].Value.ToString() != "")
                        ObjRptInvoice.Id__IT_Id = Convert.ToInt64(dataGridView1[16, i].Value.ToString());

                    if (dataGridView1[17, i].Value != null && dataGridView1[17, i].Value.ToString() != "")
                        ObjRptInvoice.ChallanNo__IM_ChallanNo = dataGridView1[17, i].Value.ToString();

                    if (dataGridView1[18, i].Value != null && dataGridView1[18, i].Value.ToString() != "")
                        ObjRptInvoice.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dataGridView1[18, i].Value.ToString());

                    if (dataGridView1[19, i].Value != null && dataGridView1[19, i].Value.ToString() != "")
                        ObjRptInvoice.ChallanId__IM_ChallanIds = dataGridView1[19, i].Value.ToString();

                    if (dataGridView1[20, i].Value != null && dataGridView1[20, i].Value.ToString() != "")
                        ObjRptInvoice.Desc4__IT_Desc4 = dataGridView1[20, i].Value.ToString();

                    // The right side's numbers travel in the charge fields. Columns 21 to 29
                    // (InvQty, DamagedPCS, Cut, the computed product, RcvdPcs, SortedPcs, Packing,
                    // Mtrs, Rate) go to Chrg1Amt through Chrg9Amt in that order; column 30 is not
                    // copied.
                    if (dataGridView1[21, i].Value != null && dataGridView1[21, i].Value.ToString() != "")
                        ObjRptInvoice.Chrg1Amt__IM_Chrg1Amt = double.Parse(dataGridView1[21, i].Value.ToString());

                    if (dataGridView1[22, i].Value != null && dataGridView1[22, i].Value.ToString() != "")
                        ObjRptInvoice.Chrg2Amt__IM_Chrg2Amt = double.Parse(dataGridView1[22, i].Value.ToString());

                    if (dataGridView1[23, i].Value != null && dataGridView1[23, i].Value.ToString() != "")
                        ObjRptInvoice.Chrg3Amt__IM_Chrg3Amt = double.Parse(dataGridView1[23, i].Value.ToString());

                    if (dataGridView1[24, i].Value != null && dataGridView1[24, i].Value.ToString() != "")
                        ObjRptInvoice.Chrg4Amt__IM_Chrg4Amt = double.Parse(dataGridView1[24, i].Value.ToString());

                    if (dataGridView1[25, i].Value != null && dataGridView1[25, i].Value.ToString() != "")
                        ObjRptInvoice.Chrg5Amt__IM_Chrg5Amt = double.Parse(dataGridView1[25, i].Value.ToString());

                    if (dataGridView1[26, i].Value != null && dataGridView1[26, i].Value.ToString() != "")
                        ObjRptInvoice.Chrg6Amt__IM_Chrg6Amt = double.Parse(dataGridView1[26, i].Value.ToString());

                    if (dataGridView1[27, i].Value != null && dataGridView1[27, i].Value.ToString() != "")
                        ObjRptInvoice.Chrg7Amt__IM_Chrg7Amt = double.Parse(dataGridView1[27, i].Value.ToString());

                    if (dataGridView1[28, i].Value != null && dataGridView1[28, i].Value.ToString() != "")
                        ObjRptInvoice.Chrg8Amt__IM_Chrg8Amt = double.Parse(dataGridView1[28, i].Value.ToString());

                    if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != "")
                        ObjRptInvoice.Chrg9Amt__IM_Chrg9Amt = double.Parse(dataGridView1[29, i].Value.ToString());

                    // Every row carries the same header texts and Visible flag.
                    ObjRptInvoice.Extra1__IT_Extra1 = strDateForHeader;
                    ObjRptInvoice.Extra2__IT_Extra2 = strHeaderForPartyName;

                    ObjRptInvoice.Visible__IM_Visible = visible;
                    LstRptInvoice.Add(ObjRptInvoice);
                }
                // The whole list is handed over in one call after the loop.
                ObjJobworkDL.Save_DuptaListRpt_RptInvoice(LstRptInvoice);

                string reportpath = "";

                reportpath = "DupttaListReport.rpt";

                rptViewerCustomer ObjForm = new rptViewerCustomer();
                ObjForm.ReportName = reportpath.ToString();
                ObjForm.ReportPath = Program.oGlobal.RptPath;
                // Three parameter fields are declared, but only arr[0] is set: the machine id, the
                // same MacId stamped on each saved row.
                ObjForm.ParameterFieldCount = 3;
                string[] arr = new string[10];
                arr[0] = Program.oGlobal.MacId.ToString();

                
                    // With preview unchecked, the static helper sends the report straight to the
                    // printer. With preview checked, the viewer's first item is set to the machine
                    // id and the viewer is shown without blocking, so this form stays usable.
                    if (chkPrintPreview.Checked == false)
                    {

                        rptViewerCustomer.MyDirect_PrintToPrinter(reportpath, Program.oGlobal.RptPath, 3, arr);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                    ObjForm.item[0] = Program.oGlobal.MacId.ToString();
                    ObjForm.Show();
                }
               
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

       

        /// <summary>
        /// Unlike pressing Enter, the button warns and focuses the worker picker when no worker is
        /// chosen, before building the grid.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                if (alstWorker.SelId == 0)
                {
                    MessageBox.Show("Plaese Select Worker Name");
                    alstWorker.Focus();
                    return;
                }
                FillGV();
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the grid's columns by passing the layout name to
        /// Weldano.AmiGridView.SetGridViewList, after dropping all rows and the designer's Check
        /// column. It then leaves one blank row. FillGV clears rows but never columns, so this must
        /// run before it.
        /// </summary>
        public void AddColumns()
        {
            try
            {

                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;               
                Weldano.AmiGridView.SetGridViewList("DupttaReportList", ref dataGridView1);

                // The row is added before AllowUserToAddRows is turned off, leaving one empty row
                // on screen until FillGV runs.
                dataGridView1.Rows.Add();
                dataGridView1.AllowUserToAddRows = false;
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lays out a two-sided sheet: row 0 holds the opening, row 1 is a spacer, and entries
        /// start at row 2. Each side fills downward independently, so row k+2 holds the k-th left
        /// entry and the k-th right entry. After the loop, five rows are appended for the total,
        /// closing and grand-total lines. The method returns without touching the grid when no
        /// worker is selected.
        /// </summary>
        public void FillGV()
        {
            try
            {

                List<Jobwork> LstChallan = new List<Jobwork>();
                DateTime dtFrom1 = amPeriod.FromDate;
                DateTime dtTo1 = amPeriod.ToDate;
                // Opening stock is read as of the day before the period starts, so entries on
                // FromDate itself count in the period and not in the opening.
                DateTime dtFrom = dtFrom1.AddDays(-1);

                string openDot = "";
                double OpenStock = 0;

                double openingDabbaQty = 0;
                double DalODabbaQty = 0;
                double inQtyDalo = 0;
                double outQtyDalo = 0;
                double issueTotal = 0;
                double rcvTotal = 0;

                long workerID;
                if (alstWorker.SelId > 0)
                {
                    workerID = alstWorker.SelId;
                }
                else
                {
                    return;
                }

                LstChallan = ObjJobworkDL.ReadAll_ForDupttaReport_BELSAREX(dtFrom1, dtTo1, workerID, 0);
                // OpenStock and DalODabbaQty are netted into one opening figure below.
                OpenStock = ObjJobworkDL.Get_OpenngStock_DupttaProcess_BELSAREX(dtFrom, workerID, ref DalODabbaQty, ref inQtyDalo, ref outQtyDalo, 0);
                // The difference goes on the side of the larger value. OpenStock 80 and
                // DalODabbaQty 30 give 50 on the left ("I"); 30 and 80 give 50 on the right ("O").
                // Equal values take the first branch with 0 on the left, so openDot always ends as
                // "I" or "O".
                if (OpenStock >= DalODabbaQty)
                {
                    openingDabbaQty = OpenStock - DalODabbaQty;
                    openDot = "I";
                }
                else if (DalODabbaQty >= OpenStock)
                {
                    openingDabbaQty = DalODabbaQty - OpenStock;
                    openDot = "O";
                }

                int iSNo = 0;
                int iSNoInv = 0;
                // Clearing removes the blank row from AddColumns; two rows are then added, row 0
                // for the opening and row 1 as an empty spacer.
                dataGridView1.Rows.Clear();

                dataGridView1.Rows.Add();
                dataGridView1.Rows.Add();

                // The opening goes to the left columns (3 label, 4 date, 11 quantity) or to the
                // right columns (17, 18, 28), as chosen above.
                if (openDot == "I")
                {
                    dataGridView1[11, 0].Value = openingDabbaQty;
                    dataGridView1[4, 0].Value = amPeriod.FromDate.ToShortDateString();
                    dataGridView1[3, 0].Value = "--Opening--";
                }
                else if (openDot == "O")
                {
                    dataGridView1[28, 0].Value = openingDabbaQty;
                    dataGridView1[18, 0].Value = amPeriod.FromDate.ToShortDateString();
                    dataGridView1[17, 0].Value = "--Opening--";
                }
                              // iSNo counts left-side ("DP") entries and iSNoInv counts the
                              // others; at the top of each pass, Rows.Count equals 2 plus the
                              // larger counter. A row is added when the counters are equal, or
                              // when this entry's side is already ahead; otherwise the row already
                              // exists. Example: DP, DP, other uses rows 2 and 3, then row 2 again
                              // on the right, leaving 4 rows.
                              for (int i = 0; i < LstChallan.Count; i++)
                {
                    if (iSNoInv == iSNo)
                    {
                        dataGridView1.Rows.Add();
                    }
                    // Only the exact prefix "DP" goes left; any other prefix, including an empty
                    // one, goes right.
                    if (LstChallan[i].Prefix__IM_Prefix == "DP")
                    {
                        if (iSNo > iSNoInv)
                        {
                            dataGridView1.Rows.Add();
                        }
                        dataGridView1[2, iSNo + 2].Value = LstChallan[i].Id__IM_Id;

                        dataGridView1.Rows[iSNo + 2].DefaultCellStyle.BackColor = Color.LightBlue;

                        // Number and date are shown only when the entry id differs from the
                        // previous left-side row, so consecutive lines of one entry show its
                        // number once. The first left entry (iSNo 0) always shows them. Only
                        // adjacent rows are compared, so an id that reappears later shows its
                        // number again.
                        if (iSNo > 0)
                        {
                            if (dataGridView1[2, iSNo + 1].Value.ToString() != dataGridView1[2, iSNo + 2].Value.ToString())
                            {
                                dataGridView1[3, iSNo + 2].Value = LstChallan[i].Prefix__IM_Prefix + "-" + LstChallan[i].InvoiceNumber__IM_InvoiceNo;
                                dataGridView1[4, iSNo + 2].Value = LstChallan[i].Date__IM_Date.ToShortDateString();
                            }
                            else
                            {
                                dataGridView1[3, iSNo + 2].Value = "";
                                dataGridView1[4, iSNo + 2].Value = "";
                            }
                        }
                        else
                        {
                            dataGridView1[3, iSNo + 2].Value = LstChallan[i].Prefix__IM_Prefix + "-" + LstChallan[i].InvoiceNumber__IM_InvoiceNo;
                            dataGridView1[4, iSNo + 2].Value = LstChallan[i].Date__IM_Date.ToShortDateString();
                        }

                        
                        // Left columns 5 to 13 take item id, item name, Desc1, Supp2Name, Remark1,
                        // Remarks2, Mtrs and MRP; only Mtrs is summed, into issueTotal.
                        dataGridView1[5, iSNo + 2].Value = LstChallan[i].Item.ItemId__IT_ItemId;
                        dataGridView1[6, iSNo + 2].Value = LstChallan[i].Item.ItemName;
                        dataGridView1[7, iSNo + 2].Value = LstChallan[i].Item.Desc1__IT_Desc1.ToString();
                        dataGridView1[8, iSNo + 2].Value = LstChallan[i].Supp2Name;
                        dataGridView1[9, iSNo + 2].Value = LstChallan[i].Item.Remark1__IT_Remark1.ToString();
                        dataGridView1[10, iSNo + 2].Value = LstChallan[i].Remarks2__IM_Remarks2.ToString();
                        dataGridView1[11, iSNo + 2].Value = LstChallan[i].Item.Mtrs__IT_Mtrs;
                        dataGridView1[13, iSNo + 2].Value = LstChallan[i].Item.MRP__IT_MRP;
                        issueTotal = issueTotal + LstChallan[i].Item.Mtrs__IT_Mtrs;


                        iSNo = iSNo + 1;
                    }
                    else
                    {
                        if (iSNoInv > iSNo)
                        {
                            dataGridView1.Rows.Add();
                        }

                        // Right-side rows use the same row spacing and the same LightBlue back
                        // colour, applied to the whole row.
                        dataGridView1.Rows[iSNoInv + 2].DefaultCellStyle.BackColor = Color.LightBlue;
                        dataGridView1[16, iSNoInv + 2].Value = LstChallan[i].Id__IM_Id;

                        // Same adjacent-id rule as the left side, comparing column 16.
                        if (iSNoInv > 0)
                        {
                            if (dataGridView1[16, iSNoInv + 1].Value.ToString() != dataGridView1[16, iSNoInv + 2].Value.ToString())
                            {
                                dataGridView1[17, iSNoInv + 2].Value = LstChallan[i].Prefix__IM_Prefix + "-" + LstChallan[i].InvoiceNumber__IM_InvoiceNo;
                                dataGridView1[18, iSNoInv + 2].Value = LstChallan[i].Date__IM_Date.ToShortDateString();
                            }
                            else
                            {
                                dataGridView1[17, iSNoInv + 2].Value = "";
                                dataGridView1[18, iSNoInv + 2].Value = "";
                            }
                        }
                        else
                        {
                            dataGridView1[17, iSNoInv + 2].Value = LstChallan[i].Prefix__IM_Prefix + "-" + LstChallan[i].InvoiceNumber__IM_InvoiceNo;
                            dataGridView1[18, iSNoInv + 2].Value = LstChallan[i].Date__IM_Date.ToShortDateString();
                        }
                        dataGridView1[19, iSNoInv + 2].Value = LstChallan[i].Item.ItemId__IT_ItemId;
                        dataGridView1[20, iSNoInv + 2].Value = LstChallan[i].Item.ItemName;
                        dataGridView1[21, iSNoInv + 2].Value = LstChallan[i].Item.InvQty__IT_InvQty;
                        dataGridView1[22, iSNoInv + 2].Value = LstChallan[i].Item.DamagedPCS__IT_DamagedPCS;
                        dataGridView1[23, iSNoInv + 2].Value = LstChallan[i].Item.Cut__IT_Cut;
                        // Column 24 is (InvQty + DamagedPCS) × Cut, e.g. (10 + 2) × 5.5 = 66.
                        dataGridView1[24, iSNoInv + 2].Value = (LstChallan[i].Item.InvQty__IT_InvQty + LstChallan[i].Item.DamagedPCS__IT_DamagedPCS) * LstChallan[i].Item.Cut__IT_Cut;
                        dataGridView1[25, iSNoInv + 2].Value = LstChallan[i].Item.RcvdPcs__IT_RcvdPcs;
                        dataGridView1[26, iSNoInv + 2].Value = LstChallan[i].Item.SortedPcs__IT_SortedPcs;
                        dataGridView1[27, iSNoInv + 2].Value = LstChallan[i].Item.Packing__IT_Packing;
                        dataGridView1[28, iSNoInv + 2].Value = LstChallan[i].Item.Mtrs__IT_Mtrs;
                        dataGridView1[29, iSNoInv + 2].Value = LstChallan[i].Item.Rate__IT_Rate;
                        dataGridView1[30, iSNoInv + 2].Value = LstChallan[i].Remarks2__IM_Remarks2.ToString();

                        // Only Mtrs is summed on this side, into rcvTotal.
                        rcvTotal = rcvTotal + LstChallan[i].Item.Mtrs__IT_Mtrs;
                        iSNoInv = iSNoInv + 1;
                    }
                }

                //--------------Stock-----------------

                dataGridView1.Rows.Insert(dataGridView1.Rows.Count, 5);
                // Five rows were just appended. Counting from the end, Count-4 is the total row,
                // Count-3 the closing row and Count-1 the grand total, with Count-5 and Count-2
                // left as spacers.
                double DalOBalance = 0;
                // The opening quantity joins the total of the side it was shown on.
                if (openDot == "I")
                {
                    issueTotal = issueTotal + openingDabbaQty;
                }
                else
                {
                    rcvTotal = rcvTotal + openingDabbaQty;
                }

                dataGridView1[17, dataGridView1.Rows.Count - 4].Value = "Total";
                dataGridView1[3, dataGridView1.Rows.Count - 4].Value = "Total";
                dataGridView1[11, dataGridView1.Rows.Count - 4].Value = issueTotal;
                dataGridView1[28, dataGridView1.Rows.Count - 4].Value = rcvTotal;

                // Styling uses the same end-relative indexes, so the five appended rows must stay
                // the last rows of the grid.
                dataGridView1.Rows[dataGridView1.Rows.Count - 4].DefaultCellStyle.BackColor = Color.DarkGray;
                dataGridView1.Rows[dataGridView1.Rows.Count - 4].DefaultCellStyle.ForeColor = Color.DarkRed;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 4].DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.0F,
                System.Drawing.FontStyle.Bold);
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.0F,
                System.Drawing.FontStyle.Bold);
                dataGridView1.Rows[dataGridView1.Rows.Count - 3].DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.0F,
                System.Drawing.FontStyle.Bold);


                // The closing balance goes on the smaller side so that both grand totals match.
                // Example: left 180 (opening included) and right 120 take the else branch, putting
                // 60 on the right and 180 in both grand totals. Equal totals also take the else
                // branch, with a closing of 0 on the right.
                if (rcvTotal > issueTotal)
                {
                    DalOBalance = rcvTotal - issueTotal;
                    dataGridView1[3, dataGridView1.Rows.Count - 3].Value = "--Closing--";
                    dataGridView1[4, dataGridView1.Rows.Count - 3].Value = amPeriod.ToDate.ToShortDateString();
                    dataGridView1[11, dataGridView1.Rows.Count - 3].Value = DalOBalance;
                    dataGridView1[3, dataGridView1.Rows.Count - 1].Value = "GrandTotal";
                    dataGridView1[11, dataGridView1.Rows.Count - 1].Value = (issueTotal + DalOBalance);
                    dataGridView1[17, dataGridView1.Rows.Count - 1].Value = "GrandTotal";
                    dataGridView1[28, dataGridView1.Rows.Count - 1].Value = (issueTotal + DalOBalance);
                }
                else
                {
                    DalOBalance = (issueTotal - rcvTotal);
                    dataGridView1[17, dataGridView1.Rows.Count - 3].Value = "--Closing--";
                    dataGridView1[18, dataGridView1.Rows.Count - 3].Value = amPeriod.ToDate.ToShortDateString();
                    dataGridView1[28, dataGridView1.Rows.Count - 3].Value = DalOBalance;
                    dataGridView1[3, dataGridView1.Rows.Count - 1].Value = "GrandTotal";
                    dataGridView1[11, dataGridView1.Rows.Count - 1].Value = (rcvTotal + DalOBalance);
                    dataGridView1[17, dataGridView1.Rows.Count - 1].Value = "GrandTotal";
                    dataGridView1[28, dataGridView1.Rows.Count - 1].Value = (rcvTotal + DalOBalance);
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Activated fires each time the form regains focus, not just once. Only the first
        /// activation runs the set-up (columns, period), so a listed result is kept when the
        /// user returns from another window.
        /// </summary>
        private void frmDupttaListReportBELSAREX_Activated(object sender, EventArgs e)
        {
            try
            {
                // The start line is logged on every activation, but the end line only on the
                // first.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (blnFirstActivated) return;
                blnFirstActivated = true;
                Weldano.AmiTheme2016.ApplyTheme(this);            
              
                AddColumns();
               
                Fill_ComboPrint();
               
                amPeriod.Focus();
                // Starts in DATEWISE mode with From and To both set to tomorrow; no FillGV call is
                // made here, so the grid keeps AddColumns' blank row until the user filters.
                amPeriod.Period = "DATEWISE";
                amPeriod.FromDate = DateTime.Now.AddDays(+1);
                amPeriod.ToDate = DateTime.Now.AddDays(+1);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// KeyPreview is on, so Enter (13) and Escape (27) reach this handler from any control.
        /// Enter rebuilds the grid, which returns quietly when no worker is chosen, and Escape
        /// closes the form.
        /// </summary>
        private void frmDupttaListReportBELSAREX_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar == (char)13))
                {

                    FillGV();
                }
                if ((e.KeyChar == (char)27))
                {
                    this.Close();
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs when the worker list is about to open. It places the list relative to gbWork (420
        /// right, 100 down), sizes it 420 by 350, and sets its company object, section name and
        /// group number properties.
        /// </summary>
        private void alstWorker_ShowList()
        {
            try
            {
                alstWorker.X_Axis = gbWork.Location.X + 420;
                alstWorker.Y_Axis = gbWork.Location.Y + 100;
                alstWorker.objCmp = Program.MyCmp2;
                alstWorker.W_Width = 420;
                alstWorker.H_Height = 350;
                alstWorker.strSectionName = "UserAccountList12";
                alstWorker.GrpNo = Program.oGlobal.WrpGrp1Acc.ToString();
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Picking a worker rebuilds the grid at once, using the period currently set.
        /// </summary>
        private void alstWorker_SelIndexChanged()
        {
            try
            {
                FillGV();
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbDuptaQuality_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                FillGV();
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The text "type what you looking" acts as a placeholder. Leaving the box with any other
        /// text, including an empty box, runs a search. An emptied box then gets the placeholder
        /// back.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text!= "type what you looking")
                {
                    Weldano.AmiGridView.Serch(ref dataGridView1, ref txtSerch);
                }
                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void amPeriod_Load(object sender, EventArgs e)
        {

        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Clears the four shared selection ids on Program.oGlobal. It then puts a new, unshown
        /// instance in Program.frmZDuptaProcessReprot, so the next use of that field gets a form
        /// that has not been closed and that starts with blnFirstActivated false.
        /// </summary>
        private void frmDupttaListReportBELSAREX_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZDuptaProcessReprot = new frmDupttaListReportBELSAREX();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            this.Check = new DataGridViewCheckBoxColumn();
            this.label12 = new Label();
            this.btnFilter = new Button();
            this.lblHeader = new Label();
            this.gbWork = new GroupBox();
            this.alstWorker = new ObbeNix.ObbeNixGrid();
            this.label8 = new Label();
            this.amPeriod = new AmisysPeriodL.AmisysPeriodL();
            this.gbWork1 = new GroupBox();
            this.dataGridView1 = new DataGridView();
            this.chkSelectAll = new CheckBox();
            this.txtSerch = new TextBox();
            this.gbMain = new GroupBox();
            this.pnlFooter = new Panel();
            this.cmbPrintList = new ComboBox();
            this.btnPrint = new Button();
            this.chkPrintPreview = new CheckBox();
            this.optWithoutAdd = new RadioButton();
            this.OptWithAddress = new RadioButton();
            this.btnCancel = new Button();
            this.pnlHeader = new Panel();
            this.groupBox1 = new GroupBox();
            this.gbWork.SuspendLayout();
            this.gbWork1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.gbMain.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // Check
            // 
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.NullValue = false;
            this.Check.DefaultCellStyle = dataGridViewCellStyle1;
            this.Check.HeaderText = "";
            this.Check.Name = "Check";
            this.Check.ReadOnly = true;
            this.Check.Width = 20;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.label12.ForeColor = Color.Black;
            this.label12.Location = new Point(354, 16);
            this.label12.Name = "label12";
            this.label12.Size = new Size(69, 17);
            this.label12.TabIndex = 2;
            this.label12.Text = "&1 Worker :";
            // 
            // btnFilter
            // 
            this.btnFilter.FlatStyle = FlatStyle.Flat;
            this.btnFilter.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnFilter.ForeColor = Color.Purple;
            this.btnFilter.Location = new Point(918, 9);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new Size(54, 26);
            this.btnFilter.TabIndex = 6;
            this.btnFilter.Text = "&Filter";
            this.btnFilter.UseVisualStyleBackColor = true;
            this.btnFilter.Click += new EventHandler(this.btnFilter_Click);
            // 
            // lblHeader
            // 
            this.lblHeader.BackColor = Color.Turquoise;
            this.lblHeader.BorderStyle = BorderStyle.Fixed3D;
            this.lblHeader.Font = new Font("Microsoft Sans Serif", 17F, FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.ForeColor = SystemColors.ControlLightLight;
            this.lblHeader.Location = new Point(378, 3);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new Size(433, 43);
            this.lblHeader.TabIndex = 2;
            this.lblHeader.Text = "Duptta Report ";
            this.lblHeader.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // gbWork
            // 
            this.gbWork.Controls.Add(this.groupBox1);
            this.gbWork.Controls.Add(this.gbWork1);
            this.gbWork.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.gbWork.Location = new Point(6, 34);
            this.gbWork.Name = "gbWork";
            this.gbWork.Size = new Size(1010, 569);
            this.gbWork.TabIndex = 2;
            this.gbWork.TabStop = false;
            // 
            // alstWorker
            // 
            this.alstWorker.Location = new Point(419, 13);
            this.alstWorker.Name = "alstWorker";
            this.alstWorker.SelId = 0;
            this.alstWorker.SelText = "";
            this.alstWorker.Size = new Size(221, 22);
            this.alstWorker.TabIndex = 3;
            this.alstWorker.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstWorker_SelIndexChanged);
            this.alstWorker.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstWorker_ShowList);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.label8.ForeColor = Color.Black;
            this.label8.Location = new Point(6, 17);
            this.label8.Name = "label8";
            this.label8.Size = new Size(15, 17);
            this.label8.TabIndex = 0;
            this.label8.Text = "&0";
            // 
            // amPeriod
            // 
            this.amPeriod.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.amPeriod.Location = new Point(18, 9);
            this.amPeriod.Month = "3";
            this.amPeriod.Name = "amPeriod";
            this.amPeriod.Period = "MONTHWISE";
            this.amPeriod.Size = new Size(328, 26);
            this.amPeriod.TabIndex = 1;
            // 
            // gbWork1
            // 
            this.gbWork1.Controls.Add(this.dataGridView1);
            this.gbWork1.Controls.Add(this.chkSelectAll);
            this.gbWork1.Controls.Add(this.txtSerch);
            this.gbWork1.Location = new Point(3, 46);
            this.gbWork1.Name = "gbWork1";
            this.gbWork1.Size = new Size(1002, 519);
            this.gbWork1.TabIndex = 32;
            this.gbWork1.TabStop = false;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            dataGridViewCellStyle2.BackColor = Color.White;
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.SelectionBackColor = Color.Yellow;
            this.dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.BorderStyle = BorderStyle.Fixed3D;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
            this.Check});
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = Color.White;
            dataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView1.Location = new Point(6, 35);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = Color.White;
            dataGridViewCellStyle4.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = DataGridViewTriState.True;
            this.dataGridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            dataGridViewCellStyle5.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.dataGridView1.RowsDefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridView1.RowTemplate.DefaultCellStyle.BackColor = Color.White;
            this.dataGridView1.RowTemplate.DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.dataGridView1.RowTemplate.DefaultCellStyle.SelectionBackColor = SystemColors.ActiveCaption;
            this.dataGridView1.Size = new Size(993, 478);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellContentClick += new DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.AutoSize = true;
            this.chkSelectAll.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.chkSelectAll.Location = new Point(3, 13);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Size = new Size(79, 21);
            this.chkSelectAll.TabIndex = 0;
            this.chkSelectAll.Text = "Select &All";
            this.chkSelectAll.UseVisualStyleBackColor = true;
            this.chkSelectAll.Visible = false;
            // 
            // txtSerch
            // 
            this.txtSerch.Location = new Point(748, 11);
            this.txtSerch.Name = "txtSerch";
            this.txtSerch.Size = new Size(250, 21);
            this.txtSerch.TabIndex = 19;
            this.txtSerch.Leave += new EventHandler(this.txtSerch_Leave);
            // 
            // gbMain
            // 
            this.gbMain.Controls.Add(this.pnlFooter);
            this.gbMain.Controls.Add(this.pnlHeader);
            this.gbMain.Controls.Add(this.gbWork);
            this.gbMain.Location = new Point(0, 0);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new Size(1019, 669);
            this.gbMain.TabIndex = 31;
            this.gbMain.TabStop = false;
            // 
            // pnlFooter
            // 
            this.pnlFooter.BorderStyle = BorderStyle.Fixed3D;
            this.pnlFooter.Controls.Add(this.cmbPrintList);
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Controls.Add(this.btnPrint);
            this.pnlFooter.Controls.Add(this.OptWithAddress);
            this.pnlFooter.Controls.Add(this.chkPrintPreview);
            this.pnlFooter.Controls.Add(this.optWithoutAdd);
            this.pnlFooter.Location = new Point(6, 624);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new Size(1008, 59);
            this.pnlFooter.TabIndex = 3;
            // 
            // cmbPrintList
            // 
            this.cmbPrintList.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPrintList.FormattingEnabled = true;
            this.cmbPrintList.Location = new Point(307, 3);
            this.cmbPrintList.Name = "cmbPrintList";
            this.cmbPrintList.Size = new Size(155, 21);
            this.cmbPrintList.TabIndex = 32;
            // 
            // btnPrint
            // 
            this.btnPrint.FlatStyle = FlatStyle.Flat;
            this.btnPrint.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnPrint.ForeColor = Color.Purple;
            this.btnPrint.Location = new Point(467, 3);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new Size(83, 26);
            this.btnPrint.TabIndex = 3;
            this.btnPrint.Text = "&Print";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new EventHandler(this.btnPrint_Click);
            // 
            // chkPrintPreview
            // 
            this.chkPrintPreview.AutoSize = true;
            this.chkPrintPreview.Checked = true;
            this.chkPrintPreview.CheckState = CheckState.Checked;
            this.chkPrintPreview.FlatStyle = FlatStyle.System;
            this.chkPrintPreview.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.chkPrintPreview.Location = new Point(187, 3);
            this.chkPrintPreview.Name = "chkPrintPreview";
            this.chkPrintPreview.Size = new Size(110, 22);
            this.chkPrintPreview.TabIndex = 2;
            this.chkPrintPreview.Text = "Prin&t Preview";
            this.chkPrintPreview.UseVisualStyleBackColor = true;
            // 
            // optWithoutAdd
            // 
            this.optWithoutAdd.AutoSize = true;
            this.optWithoutAdd.FlatStyle = FlatStyle.System;
            this.optWithoutAdd.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.optWithoutAdd.Location = new Point(86, 2);
            this.optWithoutAdd.Name = "optWithoutAdd";
            this.optWithoutAdd.Size = new Size(109, 22);
            this.optWithoutAdd.TabIndex = 1;
            this.optWithoutAdd.Text = "&Without Add";
            this.optWithoutAdd.UseVisualStyleBackColor = true;
            // 
            // OptWithAddress
            // 
            this.OptWithAddress.AutoSize = true;
            this.OptWithAddress.Checked = true;
            this.OptWithAddress.FlatStyle = FlatStyle.System;
            this.OptWithAddress.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.OptWithAddress.Location = new Point(3, 2);
            this.OptWithAddress.Name = "OptWithAddress";
            this.OptWithAddress.Size = new Size(88, 22);
            this.OptWithAddress.TabIndex = 0;
            this.OptWithAddress.TabStop = true;
            this.OptWithAddress.Text = "With &Add";
            this.OptWithAddress.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = FlatStyle.Flat;
            this.btnCancel.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = Color.Purple;
            this.btnCancel.Location = new Point(916, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(83, 26);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // pnlHeader
            // 
            this.pnlHeader.BorderStyle = BorderStyle.FixedSingle;
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Location = new Point(6, 12);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new Size(1010, 25);
            this.pnlHeader.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.alstWorker);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.btnFilter);
            this.groupBox1.Controls.Add(this.amPeriod);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Location = new Point(5, 10);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(1002, 40);
            this.groupBox1.TabIndex = 21;
            this.groupBox1.TabStop = false;
            // 
            // frmDupttaListReportBELSAREX
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.ClientSize = new Size(1019, 672);
            this.Controls.Add(this.gbMain);
            this.KeyPreview = true;
            this.Name = "frmDupttaListReportBELSAREX";
            this.Text = "frmProcessListReport";
            this.WindowState = FormWindowState.Maximized;
            this.Load += new EventHandler(this.frmDupttaListReportBELSAREX_Load);
            this.Activated += new EventHandler(this.frmDupttaListReportBELSAREX_Activated);
            this.FormClosed += new FormClosedEventHandler(this.frmDupttaListReportBELSAREX_FormClosed);
            this.KeyPress += new KeyPressEventHandler(this.frmDupttaListReportBELSAREX_KeyPress);
            this.gbWork.ResumeLayout(false);
            this.gbWork1.ResumeLayout(false);
            this.gbWork1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.gbMain.ResumeLayout(false);
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.pnlHeader.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
