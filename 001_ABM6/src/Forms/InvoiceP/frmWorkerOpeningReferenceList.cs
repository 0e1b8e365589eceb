/*
 * Lists opening-reference records for worker accounts over a chosen period, and lets the user
 * filter, tick rows and print them through report files. When the form is activated it builds the
 * grid layout, fills the combo boxes and the default period from the company INI file, and then
 * loads data. After that, each filter change rebuilds one shared InvoiceFilter in
 * Fill_InviceGridView, which FillGV passes to the data layer before binding the resulting table to
 * the grid. Set_Color_CalculateTotal colours rows and writes table-wide sums into the last row,
 * and Calculate_BillTotal renumbers and totals only the visible rows after a search or city
 * change. Column 0 holds the per-row selection flag that Select All, printing and cell editing all
 * depend on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ABM_6.Reports.Master;
using ABM6_Item;
using Weldano;
using ObbeNix;
using ClassLibrary1;
using ABM6_Invoice;
using ABM6_Invoice.DataLayer;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;
using ABM_6;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmWorkerOpeningReferenceList : Form
    {
        public frmWorkerOpeningReferenceList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Container that the designer's Dispose override disposes when it is not null.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// Controls what Activated does: "T" runs the full setup of columns, combos, period and
        /// data, while any other value only reloads the grid and then puts the flag back to "T".
        /// </summary>
        public String UpdateAFlag = "T";
        public long InvoiceId;
        /// <summary>
        /// When GvId is non-zero and intRow is zero or more, Activated skips both setup and reload
        /// and leaves the grid as it is.
        /// </summary>
        public long GvId;
        public int UpdateId;
        public int intRow;
        public String DataField;
        public String DataValue;
        public String InvoiceType;
        public string[] itemType;
        public string[] ReportNameInvoice;
        public string Originaldup;
        public string UpdateFlag;
        private string LogMessage;
        /// <summary>
        /// One filter object reused for every load. Fill_InviceGridView sets its fields before each
        /// call to FillGV, but strStartNum and strEndNum are set only when an invoice number is
        /// typed, so otherwise they keep their values from an earlier load.
        /// </summary>
        private InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
        private ToolTip DescTip = new ToolTip();
        /// <summary>
        /// Data layer used both for the list query and for turning typed numbers into invoice
        /// number strings.
        /// </summary>
        private PurchaseDL ObjPurchaseDL = new PurchaseDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// "T" lets the combo SelectedIndexChanged handlers reload the grid. Activated holds it at
        /// "F" while it fills cmbPaidType, because setting that combo's text raises
        /// SelectedIndexChanged.
        /// </summary>
        public string FilterFlag = "F";
        private DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        /// <summary>
        /// Table from the most recent FillGV call, bound to the grid. Set_Color_CalculateTotal sums
        /// its columns, so those totals cover every loaded row even when a search hides some of
        /// them.
        /// </summary>
        private DataTable dt = new DataTable();
        public DateTime SDate;
        public DateTime EDate;
        /// <summary>
        /// Filled by Fill_InviceGridView with the period bounds formatted as a four-digit year,
        /// then a two-digit month and day, joined by hyphens.
        /// </summary>
        public string strSDate;
        public string strEDate;



        /// <summary>
        /// Applies only the theme and user rights. The rest of the setup runs in Activated, so it
        /// can repeat whenever the form regains focus.
        /// </summary>
        private void frmWorkerOpeningReferenceList_Load(object sender, EventArgs e)
        {
            try
            {
                // The start entry goes through WriteFormLog and the end entry through WriteLog.
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");


                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception err)
            {
                // An error here is shown to the user and logged, and the form stays open.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Renumbers and totals only the rows that remain visible. Columns are addressed by
        /// position (17, 19, 20, 21, 22, 26 and 28), so the result depends on the column order that
        /// AddColumns sets up. The last grid row is treated as the totals row.
        /// </summary>
        public void Calculate_BillTotal()
        {
            try
            {
                int rowcount = dataGridView1.Rows.Count;

                double Qtotal = 0;
                double NWeight = 0;
                double BfreightAmt = 0;
                double RcvdAmt = 0;
                double PendAmt = 0;
                double TaxAmt = 0;
                double MaterialCost = 0;
                int SNo = 0;
                // The loop stops before the last row, which receives the totals. Example: with
                // four rows and row 1 hidden, rows 0 and 2 get serial numbers 1 and 2, and row 3
                // gets the sums.
                for (int i = 0; i < rowcount - 1; i++)
                {
                    if (dataGridView1.Rows[i].Visible == true)
                    {

                        // Writing 0 into column 0 clears the selection flag, so every
                        // recalculation unticks all visible rows.
                        dataGridView1[0, i].Value = 0;
                        dataGridView1[1, i].Value = SNo + 1;

                        // Null cells are skipped. Text that double.Parse cannot read throws into
                        // the empty catch below, and then none of the totals are written.
                        if (dataGridView1[17, i].Value != null)
                        {
                            Qtotal = Qtotal + (double.Parse(dataGridView1[17, i].Value.ToString()));
                        }
                        if (dataGridView1[19, i].Value != null)
                        {
                            TaxAmt = TaxAmt + (double.Parse(dataGridView1[19, i].Value.ToString()));
                        }
                        if (dataGridView1[20, i].Value != null)
                        {
                            RcvdAmt = RcvdAmt + (double.Parse(dataGridView1[20, i].Value.ToString()));
                        }
                        if (dataGridView1[21, i].Value != null)
                        {
                            PendAmt = PendAmt + (double.Parse(dataGridView1[21, i].Value.ToString()));
                        }
                        if (dataGridView1[22, i].Value != null)
                        {
                            BfreightAmt = BfreightAmt + (double.Parse(dataGridView1[22, i].Value.ToString()));
                        }
                        if (dataGridView1[26, i].Value != null)
                        {
                            MaterialCost = MaterialCost + (double.Parse(dataGridView1[26, i].Value.ToString()));

                        }
                        if (dataGridView1[28, i].Value != null)
                        {
                            NWeight = NWeight + (double.Parse(dataGridView1[28, i].Value.ToString()));
                        }

                        SNo++;
                    }

                }
                // Totals are written into the last row as strings.
                dataGridView1[17, rowcount - 1].Value = Qtotal.ToString();
                dataGridView1[19, rowcount - 1].Value = TaxAmt.ToString();
                dataGridView1[20, rowcount - 1].Value = RcvdAmt.ToString();
                dataGridView1[21, rowcount - 1].Value = PendAmt.ToString();
                dataGridView1[22, rowcount - 1].Value = BfreightAmt.ToString();
                dataGridView1[26, rowcount - 1].Value = MaterialCost.ToString();
                dataGridView1[28, rowcount - 1].Value = NWeight.ToString();

                dataGridView1.Focus();

                // The totals row gets the program-wide last-row colours.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Fills the three report choices and selects the first one. Print_InvoiceListNew compares
        /// against these exact texts, so renaming an item changes which report is printed.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {

                cmbPrintList.Items.Clear();

                cmbPrintList.Items.Add("JobworkList");
                cmbPrintList.Items.Add("WorkerWiseSummary");
                cmbPrintList.Items.Add("Due List");

                cmbPrintList.Text = cmbPrintList.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Collects the R_Id of every row that is both ticked and visible into a comma-separated
        /// list. It then picks the report file and header from cmbPrintList, opens rptViewer with
        /// four named parameters, and finally clears all selections.
        /// </summary>
        public void Print_InvoiceListNew()
        {
            try
            {
                string strCustomerIds = "";
                DateTime pvtDateTimeFrom = new DateTime();
                DateTime pvaDateTimeTo = new DateTime();
                int rowCnt = dataGridView1.Rows.Count - 1;
                Int64[] InvoiceId = new Int64[rowCnt];
                Int64[] InvoiceId1 = new Int64[rowCnt];
                int k = 0;
                int l = 0;
                pvtDateTimeFrom = amPeriod.FromDate;
                pvaDateTimeTo = amPeriod.ToDate;
                // This loop also visits the last row. A row counts as ticked when
                // Convert.ToBoolean reads its column 0 value as true.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long LocInvoiceId = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            // Example: ticked visible rows with ids 12 and 15 build the string
                            // "12,15,".
                            LocInvoiceId = long.Parse(dataGridView1["R_Id", i].Value.ToString());
                            strCustomerIds = strCustomerIds + LocInvoiceId.ToString() + ",";
                            InvoiceId1[l] = LocInvoiceId;
                            l++;
                        }
                    }
                }
                // l counts the collected rows. When none were collected, the user is told to
                // select a record and nothing is printed.
                if (k > 0 | l > 0)
                {
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (strCustomerIds.Length > 0)
                {
                    // Drops the trailing comma, so "12,15," becomes "12,15".
                    strCustomerIds = strCustomerIds.Substring(0, strCustomerIds.Length - 1);
                }
                string pvtOriginalDup = "";
                pvtOriginalDup = "Y";
                // A ticked With Address box sends HeaderVisible as "Y"; otherwise it sends "N".
                if (ChkWithAddress.Checked)
                {
                    pvtOriginalDup = "Y";
                }
                else
                {
                    pvtOriginalDup = "N";
                }
                // These are the defaults. Combo text that matches none of the branches below
                // prints the Jobwork List with rptOpeningRefList.rpt.
                string headertitle = "Jobwork List";
                string rptname = "";
                rptname = "rptOpeningRefList.rpt";
                if (cmbPrintList.Text == "WorkerWiseSummary")
                {
                    headertitle = "Worker Wise Summary";
                    rptname = "rptOPpartyWiseSummary.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    headertitle = "Agent Wise Summary";
                    rptname = "rptOPAgentWiseSummary.rpt";
                }
                else if (cmbPrintList.Text == "Due List")
                {
                    headertitle = "Due List";
                    rptname = "rptOPInvoiceList.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise OutStanding" || cmbPrintList.Text == "AgentWise List")
                {
                    headertitle = "AgentWise outStanding";
                    rptname = "rptOPAgentWiseOutstanding.rpt";
                }
                else if (cmbPrintList.Text == "Agent Summary")
                {
                    headertitle = "Agent Wise Summary";
                    rptname = "rptOAgentSummary.rpt";
                }

                // The viewer is opened with Show rather than ShowDialog, so the list form stays
                // usable while the report is open.
                rptViewer frm = new rptViewer();
                List<AmisysItem> alst = new List<AmisysItem>();
                if (strCustomerIds.Length > 0)
                {
                    frm = new rptViewer();
                    frm.ReportName = rptname;
                    frm.ReportPath = Program.oGlobal.RptPath;
                    alst = new List<AmisysItem>();
                    // Parameters are passed by name: HeaderVisible, strIds1 holding the id list,
                    // strType fixed to "PO", and Header holding the title.
                    alst.Add(new AmisysItem("HeaderVisible", 0, pvtOriginalDup, 0));
                    alst.Add(new AmisysItem("strIds1", 0, strCustomerIds, 0));
                    alst.Add(new AmisysItem("strType", 0, "PO", 0));
                    alst.Add(new AmisysItem("Header", 0, headertitle, 0));
                    frm.ParameterList = alst;
                    frm.Show();
                }
                // After printing, the Select All box and the column 0 flag of every row, including
                // the last, are reset.
                chkSelectAll.Checked = false;

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Reads PrintPreview from the SalesInvoiceList section of the company INI file. Only "T"
        /// or "F" change the box; a missing key reads as an empty string and leaves the box as it
        /// was.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string _PrintPreview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "PrintPreview", "");
                if (_PrintPreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (_PrintPreview == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs every time the form becomes active. UpdateAFlag, GvId and intRow decide whether it
        /// does the full setup, only a reload, or nothing.
        /// </summary>
        private void frmWorkerOpeningReferenceList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // The print button is made visible again on every activation.
                btnPrintNew.Visible = true;

                if (GvId != 0 & intRow >= 0)
                {

                }
                else
                {
                    // Filter events stay off until the first load has finished, so the combo
                    // filling below does not trigger extra queries.
                    FilterFlag = "F";
                    if (UpdateAFlag == "T")
                    {

                        AmiTheme2016.ApplyTheme(this);
                        Program.oGlobal.UserStatus(this, Program.LstUserRights);

                        // The columns are built before Fill_InviceGridView binds data, so the grid
                        // already has its layout when the table arrives.
                        AddColumns();

                        Fill_ComboPrint();

                        // Makes Esc trigger btnCancel, which closes the form.
                        this.CancelButton = btnCancel;

                        // Period defaults to "D" and PeriodDays to "7" when the INI keys are
                        // missing. A PeriodDays value that is not a number makes int.Parse throw
                        // into the catch.
                        String Period = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "Period", "D");
                        int PeriodDays = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "PeriodDays", "7"));

                        // With "M", both dates are set to now, and the mode is switched to
                        // DATEWISE and then MONTHWISE, so the control ends up in month-wise mode.
                        if (Period == "M")
                        {
                            amPeriod.FromDate = Convert.ToDateTime(System.DateTime.Now);
                            amPeriod.ToDate = Convert.ToDateTime(System.DateTime.Now);
                            amPeriod.Period = "DATEWISE";
                            amPeriod.Period = "MONTHWISE";
                        }
                        else
                        {
                            // Any other value gives a date-wise range that starts PeriodDays days
                            // back but never before the first of the current month.
                            amPeriod.Period = "DATEWISE";
                            String MonthVal = DateTime.Now.Month.ToString();
                            String YearVal = DateTime.Now.Year.ToString();
                            int DayVal = DateTime.Now.Day;

                            // Example: on day 20 with PeriodDays 7 the range starts on day 13. On
                            // day 5, 5 is not greater than 7, so it starts on day 1. The check
                            // keeps the computed day at 1 or more.
                            if (DayVal > PeriodDays)
                            {
                                // The date is built from the year, month and day numbers, so the
                                // current culture's date order does not matter.
                                amPeriod.FromDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DayVal - PeriodDays);
                            }
                            else
                            {
                                amPeriod.FromDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
                            }
                            // ToDate takes the current time of day as well as the date.
                            amPeriod.ToDate = System.DateTime.Now;
                        }


                        cmbsendSMS.Items.Clear();
                        cmbsendSMS.Items.Add("L.R.No");
                        cmbsendSMS.Items.Add("DueBill");
                        cmbsendSMS.Text = cmbsendSMS.Items[0].ToString();


                        // Fill_InviceGridView compares against these texts to decide the Cleared
                        // filter value.
                        cmbPaidType.Items.Clear();
                        cmbPaidType.Items.Add("----All Bills----");
                        cmbPaidType.Items.Add("Paid Bills");
                        cmbPaidType.Items.Add("UnPaid Bills");
                        cmbPaidType.Text = cmbPaidType.Items[0].ToString();


                        // The first load happens while FilterFlag is still "F". The flag switches
                        // to "T" only afterwards.
                        Fill_InviceGridView();

                        FilterFlag = "T";

                        Fill_PrintPreview_CheckBox();

                    }
                    else
                    {
                        // This path reloads with the current filters and restores the flag, so the
                        // next activation runs the full setup again.
                        UpdateAFlag = "T";
                        Fill_InviceGridView();

                    }
                }

                // Runs on every activation, whichever branch was taken, and leaves focus on the
                // period control.
                amPeriod.ReferenceFlag = true;
                amPeriod.Focus();
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Turns the filter controls into fields on ObjInvoiceFilter and then calls FillGV. Bad
        /// numeric input makes a parse throw into the catch, which shows the message, and the grid
        /// keeps its old rows.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                DateTime pvtDateTimeFrom = amPeriod.FromDate;
                // The period bounds are stored both as DateTime values on the filter and as
                // formatted strings on the form.
                strSDate = pvtDateTimeFrom.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = pvtDateTimeFrom;
                DateTime pvaDateTimeTo = amPeriod.ToDate;
                strEDate = pvaDateTimeTo.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.ToDate = pvaDateTimeTo;

                // An empty city box sends an empty string.
                if (txtCity.Text != "")
                {
                    ObjInvoiceFilter.City = txtCity.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.City = "";
                }
                // "0" is the default for each end of the number range.
                string SNo = "0";
                string ENo = "0";
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    string sno = txtInvoiceNo.Text.ToString();
                    // A dash marks a range. Example: "10-25" gives pos 2, SNo "10" and ENo "25".
                    if (sno.Contains('-'))
                    {
                        int InvNoLen = sno.Length;
                        int pos = sno.IndexOf('-');

                        // With a leading dash, as in "-25", pos is 0 and SNo stays "0".
                        if (pos > 0)
                            SNo = sno.Substring(0, pos);

                        // With a trailing dash, as in "10-", nothing follows the dash and ENo
                        // stays "0".
                        if (InvNoLen != pos + 1)
                            ENo = sno.Substring(pos + 1);
                        string TemporaryvarSwap = "";
                        // Ends that arrive in the wrong order are swapped. "25-10" becomes 10 to
                        // 25, and "10-" becomes 0 to 10.
                        if (long.Parse(SNo) > int.Parse(ENo))
                        {
                            TemporaryvarSwap = SNo;
                            SNo = ENo;
                            ENo = TemporaryvarSwap;
                        }
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        // The data layer turns each number into the start or end invoice number
                        // string used by the query.
                        ObjInvoiceFilter.strStartNum = ObjPurchaseDL.GetInvoiceNumber(long.Parse(SNo));
                        ObjInvoiceFilter.strEndNum = ObjPurchaseDL.GetInvoiceNumber(long.Parse(ENo));
                    }
                    else
                    {

                        // A single number without a dash becomes both the start and the end of the
                        // range.
                        SNo = txtInvoiceNo.Text;
                        ENo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = ObjPurchaseDL.GetInvoiceNumber(long.Parse(SNo));
                        ObjInvoiceFilter.strEndNum = ObjPurchaseDL.GetInvoiceNumber(long.Parse(ENo));
                    }
                }
                else
                {
                    // With no invoice number, InvoiceNo is set to an empty string.
                    string VBillNo;
                    VBillNo = "";
                    ObjInvoiceFilter.InvoiceNo = VBillNo;
                }

                // The worker chosen in the popup list; it is 0, the designer default, when none
                // has been picked.
                ObjInvoiceFilter.CustId = alstFilter.SelId;

                if (cmbPaidType.Text == "----All---")
                {
                    ObjInvoiceFilter.BillType = "";
                }
                else
                {
                    ObjInvoiceFilter.BillType = cmbPaidType.Text.ToString();
                }

                // -1 is sent to mean no amount bound. A box holding only "." also counts as -1 for
                // both bounds.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                    else
                    {
                        // When from is greater than to, a message is shown and the grid is not
                        // reloaded.
                        if (Convert.ToDouble(txtAmountFrom.Text.ToString()) > Convert.ToDouble(txtAmountTo.Text.ToString()))
                        {
                            MessageBox.Show("Starting Amount Should Be Less then Ending Amount ");
                            txtAmountFrom.Focus();
                            return;
                        }
                        else
                        {
                            ObjInvoiceFilter.AmountFrom = Convert.ToDouble(txtAmountFrom.Text.ToString());
                        }
                    }

                }
                else
                {
                    // When only one box is filled, only that bound is set. Example: from "500"
                    // with to left empty gives AmountFrom 500 and AmountTo -1.
                    if (txtAmountFrom.Text.Length > 0)
                    {
                        ObjInvoiceFilter.AmountFrom = Convert.ToDouble(txtAmountFrom.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                }
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountTo = -1;
                    }
                    else
                    {
                        // Same check for the upper bound; a pair out of order has already
                        // returned above.
                        if (Convert.ToDouble(txtAmountTo.Text.ToString()) < Convert.ToDouble(txtAmountFrom.Text.ToString()))
                        {
                            MessageBox.Show("Ending Amount Should Be Less then Starting Amount ");
                            txtAmountTo.Focus();
                        }
                        else
                        {
                            ObjInvoiceFilter.AmountTo = Convert.ToDouble(txtAmountTo.Text.ToString());
                        }
                    }
                }
                else
                {
                    if (txtAmountTo.Text.Length > 0)
                    {
                        ObjInvoiceFilter.AmountTo = Convert.ToDouble(txtAmountTo.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountTo = -1;
                    }
                }
                // "Paid Bills" sends 'T', "UnPaid Bills" sends 'P', and any other choice sends
                // 'F'.
                if (cmbPaidType.Text == "Paid Bills")
                {
                    ObjInvoiceFilter.Cleared = 'T';
                }
                else if (cmbPaidType.Text == "UnPaid Bills")
                {
                    ObjInvoiceFilter.Cleared = 'P';
                }
                else
                {
                    ObjInvoiceFilter.Cleared = 'F';
                }

                // Limits the list to the worker account group, the same group the popup filter
                // uses.
                ObjInvoiceFilter.GrpNo = Program.oGlobal.GrpWorker.ToString();
                // Reloading replaces every row, so the Select All box is cleared to match.
                chkSelectAll.Checked = false;

                // The month name and month id are taken from the period control.
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;

                ObjInvoiceFilter.CommAccId = Program.oGlobal.CommissionAcc;

                FillGV(ObjInvoiceFilter);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears all rows and columns, including the designer's Check column, and lets
        /// SetGridViewList rebuild the layout from the "DBOpeningReferenceList" definition. Later
        /// code expects column 0 to hold the selection flag and expects columns named R_Id, R_Amt,
        /// RcvdAmt, PendAmt, RcvdClear and R_Year.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("DBOpeningReferenceList", ref dataGridView1, "T");
                dataGridView1.AllowUserToDeleteRows = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Fetches a new table through ReadAll_OpeningReferenceList, stores it in the dt field and
        /// binds it to the grid. It then colours the rows and writes the totals, which read dt, so
        /// assigning dt must happen before Set_Color_CalculateTotal runs.
        /// </summary>
        public void FillGV(InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                dt = new DataTable();
                ObjPurchaseDL.ReadAll_OpeningReferenceList(ref dt, ObjInvoiceFilter);

                // Lets the user resize the row header width.
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;

                Set_Color_CalculateTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Colours each data row by its payment state, marks rows from another year, and writes the
        /// R_Amt, RcvdAmt and PendAmt sums from dt into the last row.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {

                // The last row is left out because it holds the totals.
                for (int RowIndex = 0; RowIndex < dataGridView1.Rows.Count - 1; RowIndex++)
                {
                    if (dataGridView1.Rows.Count - 1 != RowIndex)
                    {


                        // RcvdClear "T" turns the row light green. Any other non-empty value picks
                        // light blue or light pink from RcvdAmt. An empty or null value leaves the
                        // row uncoloured.
                        if (dataGridView1["RcvdClear", RowIndex].Value != null && dataGridView1["RcvdClear", RowIndex].Value.ToString() != "")
                        {
                            if (dataGridView1["RcvdClear", RowIndex].Value.ToString() == "T")
                            {
                                dataGridView1.Rows[RowIndex].DefaultCellStyle.BackColor = Color.LightGreen;
                            }
                            else
                            {
                                if (Convert.ToDouble(dataGridView1["RcvdAmt", RowIndex].Value.ToString()) > 0)
                                {
                                    dataGridView1.Rows[RowIndex].DefaultCellStyle.BackColor = Color.LightBlue;
                                }
                                else
                                {
                                    dataGridView1.Rows[RowIndex].DefaultCellStyle.BackColor = Color.LightPink;
                                }
                            }
                        }

                        // A row whose R_Year differs from Program.CurrentYear gets light yellow in
                        // its first four cells. Cell styles take priority over the row colour.
                        if (dataGridView1["R_Year", RowIndex].Value.ToString() != Program.CurrentYear)
                        {
                            dataGridView1[0, RowIndex].Style.BackColor = Color.LightYellow;
                            dataGridView1[1, RowIndex].Style.BackColor = Color.LightYellow;
                            dataGridView1[2, RowIndex].Style.BackColor = Color.LightYellow;
                            dataGridView1[3, RowIndex].Style.BackColor = Color.LightYellow;
                        }
                    }
                }

                // The sums cover the whole table, including rows a search has hidden. For an empty
                // table or an all-null column, Compute returns DBNull, which prints as an empty
                // string, so that total is not written.
                if (dt.Compute("Sum(R_Amt)", "") != null)
                {
                    if (dt.Compute("Sum(R_Amt)", "").ToString() != "")
                    {
                        dataGridView1["R_Amt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(R_Amt)", "");
                    }
                }

                if (dt.Compute("Sum(RcvdAmt)", "") != null)
                {
                    if (dt.Compute("Sum(RcvdAmt)", "").ToString() != "")
                    {
                        dataGridView1["RcvdAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(RcvdAmt)", "");
                    }
                }

                if (dt.Compute("Sum(PendAmt)", "") != null)
                {
                    if (dt.Compute("Sum(PendAmt)", "").ToString() != "")
                    {
                        dataGridView1["PendAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(PendAmt)", "");
                    }
                }

                dataGridView1.Focus();

                // The totals row gets the program-wide last-row colours.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads with whatever is currently in the filter controls.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                alstFilter.SelId = 0;
                alstFilter.SelText = "";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets up the worker popup before it opens: its position relative to gbWork, a 420 by 350
        /// size, the list section name, the company object and the worker group.
        /// </summary>
        private void alstFilter_ShowList()
        {
            try
            {
                alstFilter.X_Axis = gbWork.Location.X + 430;
                alstFilter.Y_Axis = gbWork.Location.Y + 96;
                alstFilter.objCmp = Program.MyCmp2;
                alstFilter.W_Width = 420;
                alstFilter.H_Height = 350;
                alstFilter.strSectionName = "UserAccountList12";
                alstFilter.GrpNo = Program.oGlobal.GrpWorker.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Picking a worker reloads the list straight away with the new SelId.
        /// </summary>
        private void alstFilter_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void amPeriod_PeriodChanged()
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstFilter_Load(object sender, EventArgs e)
        {

        }

        private void txtInvoiceNo_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtInvoiceNo_Leave(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void amPeriod_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Click fires after Checked has already toggled, so the new state is written as 1 or 0
        /// into column 0 of every row except the totals row.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                int RowCount, i;
                if (chkSelectAll.Checked)
                {
                    RowCount = dataGridView1.Rows.Count;
                    for (i = 0; i < RowCount - 1; i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    RowCount = dataGridView1.Rows.Count;
                    for (i = 0; i < RowCount - 1; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// With KeyPreview set on the form, Enter pressed in any control reaches this handler and
        /// reloads the list.
        /// </summary>
        private void frmWorkerOpeningReferenceList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 13)
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads only when FilterFlag is "T", so filling the combo during setup does not run a
        /// query.
        /// </summary>
        private void cmbPaidType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Each change runs a full reload. Calculate_BillTotal then renumbers the visible rows and
        /// unticks them.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
                Calculate_BillTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key opens a modal City picker filled from keyword group 2 and placed relative to
        /// gbWork. A letter key, codes 65 to 90, pre-fills the search with the key name; for
        /// example, pressing C sets InputText to "C".
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem selItem;
                ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();
                frm.strKeyCode = "City";
                frm.Text = "City";
                frm.intKeyNo = 2;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }

                List<Keyword> alst = new List<Keyword>();
                alst = Program.ObjKeywordDL.FillList(2);

                List<AmisysItem> lstitem = new List<AmisysItem>();

                for (int i = 0; i < alst.Count; i++)
                {
                    lstitem.Add(new AmisysItem((alst[i].KeyValue__Z_KeyValue), (long)(alst[i].GrpNo__Z_GrpNo)));
                }
                frm.Myitems = lstitem;

                frm.X_Axis = gbWork.Location.X + 710;
                frm.Y_Axis = gbWork.Location.Y -30;
                frm.W_Width = 300;
                frm.H_Height = 350;
                frm.ShowDialog();

                selItem = frm.SelItem;
                // Setting the text raises TextChanged, which reloads the list, and Tab then moves
                // focus to the next control.
                txtCity.Text = selItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The From amount box shares the decimal key filter.
        /// </summary>
        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAmountFrom, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The To amount box shares the decimal key filter.
        /// </summary>
        private void txtAmountTo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAmountTo, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Accepts digits (48 to 57) and backspace (8) at any time, and a dot (46) only while the
        /// box has none yet. Example: once "12." is typed, a second dot is rejected, but more
        /// digits are still accepted.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
                {

                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbInvoiceType_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                {

                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPaymentDays_TextChanged(object sender, EventArgs e)
        {

        }

        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbCashCredit_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbyesno_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same idea for invoice numbers: digits and backspace are accepted, and one dash (45) is
        /// allowed only while the text has none, which produces the "start-end" form that
        /// Fill_InviceGridView parses.
        /// </summary>
        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtInvoiceNo.Text.Contains('-'))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                    {

                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 45)
                    {

                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAgnetCommPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)
                {

                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label11_Click(object sender, EventArgs e)
        {

        }

        private void txtSerch_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtSerch_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// "type what you looking" is placeholder text. Any other text, including an empty box, is
        /// applied as a search, and the visible rows are then renumbered and totalled. An empty box
        /// gets the placeholder back afterwards.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {

                if (txtSerch.Text != "type what you looking")
                {
                    AmiGridView.Serch(ref dataGridView1, ref txtSerch);
                    Calculate_BillTotal();
                }
                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Makes the whole grid editable only while the current cell is in column 0 of a data row,
        /// so the user can tick selections but cannot edit other cells or the totals row.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell Cell = dataGridView1.CurrentCell;

                int rows = dataGridView1.Rows.Count;
                int SCol = Cell.ColumnIndex;
                int SRow = Cell.RowIndex;

                if (SCol != 0 | SRow == rows - 1)
                {
                    dataGridView1.ReadOnly = true;
                }
                else
                {
                    dataGridView1.ReadOnly = false;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void CmbUser_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Resets the global selected ids. It then replaces the shared form instance with a fresh
        /// one, so the next opening starts with UpdateAFlag "T" and runs the full setup.
        /// </summary>
        private void frmWorkerOpeningReferenceList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZWorkerOpeningReferenceList = new ABM_6.Forms.InvoiceP.frmWorkerOpeningReferenceList();

        }


        /// <summary>
        /// Closing raises FormClosed, which resets the shared state.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// After a header click changes the row order, the colours and the last-row totals are
        /// applied again.
        /// </summary>
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            Set_Color_CalculateTotal();
        }

        /// <summary>
        /// Prints the ticked visible rows with the report chosen in cmbPrintList.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            Print_InvoiceListNew();
        }



    }
}
