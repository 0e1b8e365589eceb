/*
 * Lists invoices of one tax type for a chosen period in a grid. The list can be filtered by
 * customer or other account, agent, user, invoice number range, amount, city, transport, L.R. and
 * bale number, cash or credit, local or outstation, and GST registration. Each activation does one
 * of three things: it refreshes after an edit, reloads the grid only, or rebuilds every combo and
 * the period from the company INI file before loading. Fill_InviceGridView copies the filter
 * controls into one shared InvoiceFilter and passes it to FillGV. Edit opens the entry form for
 * one chosen invoice, and Print_GSTSummary sends the ids of the ticked rows to a report viewer.
 */
using System.Data;
using System.Windows.Forms;
using Weldano;
using System;
using ABM_6.Reports;
using System.Collections.Generic;
using ABM_6.Reports.Master;
using System.Drawing;
using System.Reflection;
using Excel = Microsoft.Office.Interop.Excel;
using ABM_6.Forms.Account;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGSRPharmaList : Form
    {
        public long InvoiceId;
        /// <summary>
        /// Id of the invoice picked for editing. btnEdit sets it, and while it and intRow are set,
        /// the activation handler takes the refresh path and then resets both.
        /// </summary>
        public long GvId;
        public int UpdateId;
        /// <summary>
        /// Grid row index of that invoice. It is set to -1 after the refresh path so the next
        /// activation does not repeat it. As an int field it starts at 0, so until the first reset
        /// only GvId decides whether the refresh path runs.
        /// </summary>
        public int intRow;
        public string DataField;
        public string DataValue;
        /// <summary>
        /// "T" makes the next activation rebuild every control and then load. Any other value gives
        /// a single reload, and that activation sets the flag back to "T".
        /// </summary>
        public string UpdateAFlag = "T";
        /// <summary>
        /// One filter object is reused for every load. Fill_InviceGridView writes its fields from
        /// the controls before each FillGV call, so a value from an earlier load remains only where
        /// a branch leaves a field unassigned.
        /// </summary>
        private Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();
        public string InvoiceType;
        public string Originaldup;
        private ToolTip DescTip = new ToolTip();
        public string[] itemType;
        public string[] ReportNameInvoice;

        private string LogMessage;
        /// <summary>
        /// Set to "F" while the activation handler rebuilds the filter controls and back to "T"
        /// once it is done.
        /// </summary>
        public string FilterFlag = "F";
        public string UpdateFlag;
        System.Data.DataTable dt = new System.Data.DataTable();
        public DateTime SDate;
        public DateTime EDate;
        /// <summary>
        /// strSDate and strEDate hold the period bounds as yyyy-MM-dd text, refreshed on every grid
        /// load.
        /// </summary>
        public string strSDate;
        public string strEDate;

        private System.Windows.Forms.ComboBox cmbFilter;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Button btnFilter;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Check;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtInvoiceNo;
        private System.Windows.Forms.TextBox txtTransport;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtAmountTo;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtAmountFrom;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtLrNo;
        private System.Windows.Forms.Button btnInvoiceList1;
        private System.Windows.Forms.Button btnInvoiceList;
        private System.Windows.Forms.CheckBox chkPrintPreview;
        private System.Windows.Forms.Button btnPackingSlip;
        private System.Windows.Forms.Button btnTransport;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnsalesRegister;
        private System.Windows.Forms.ComboBox cmbCashCredit;
        private System.Windows.Forms.Button btnDueList;
        private System.Windows.Forms.Button btnAgenDuelist;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Button btnChalln;
        private System.Windows.Forms.Button btnInvoiceNew;
        private System.Windows.Forms.ComboBox cmbPrintList;
        private System.Windows.Forms.ComboBox cmbsales;
        private System.Windows.Forms.CheckBox chkSelectAll;
        private System.Windows.Forms.ComboBox cmbsendSMS;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.RadioButton rdgeneomm;
        private System.Windows.Forms.RadioButton rdwogeneomm;
        private System.Windows.Forms.RadioButton rdall;
        private System.Windows.Forms.TextBox txtSerch;
        private System.Windows.Forms.GroupBox gbWork1;
        private System.Windows.Forms.ComboBox CmbUser;
        private System.Windows.Forms.CheckBox chkshowLastyer;
        private System.Windows.Forms.CheckBox chkShowreference;
        private ObbeNix.ObbeNixGrid alstFilter;
        private ObbeNix.ObbeNixGrid alstagent;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnPrintNew;
        private System.Windows.Forms.CheckBox chkWithPymtDays;
        private System.Windows.Forms.CheckBox ChkWithAddress;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtBaleNo;
        private System.Windows.Forms.Label label17;
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ComboBox cmbLocalOutStation;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.ComboBox cmbRegisterd;
        private System.ComponentModel.IContainer components = null;

        #region Constructor
        public frmGSRPharmaList()
        {
            InitializeComponent();
        }
        #endregion

        #region Load
        /// <summary>
        /// Load only themes the form and applies user rights. The combos and grid are built in the
        /// Activated handler, which repeats these two steps.
        /// </summary>
        private void frmGSRPharmaList_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                // Every method here uses this same catch block: the error text is shown to the
                // user and written to the exception log, and the method ends without rethrowing.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Methods

        #region Print_GST Summary
        public void Print_GSTSummary()
        {
            try
            {
                string IMId = "";
                int TotRecs1 = dataGridView1.Rows.Count - 1;
                // The dates come straight from the period picker; the last-year range from
                // GET_Date is not used here.
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                int RecCnt = 0;

                // Collects the IM_Id of every ticked and visible row into a comma list. Ids 12 and
                // 15 give "12,15,", and the trailing comma is cut below, leaving "12,15".
                for (int i = 0; i <= (dataGridView1.Rows.Count - 1); i++)
                {
                    // The blank new row at the end has a null check value, and
                    // Convert.ToBoolean(null) returns false, so that row is skipped.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long lngAMId = 0;

                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // The id cell is parsed as text; an empty or non-numeric cell throws,
                            // and the catch ends the print before any report opens.
                            lngAMId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());

                            IMId = IMId + lngAMId.ToString() + ",";
                            RecCnt += 1;
                        }
                    }
                }

                // When no row is counted, the user is warned and no report opens.
                if (RecCnt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else
                {
                    if (IMId.Length > 0) IMId = IMId.Substring(0, IMId.Length - 1);
                }

                // The report gets "Y" to show the address header when With Address is ticked, and
                // "N" otherwise.
                string IsHeaderVisible = "Y";
                if (ChkWithAddress.Checked)
                {
                    IsHeaderVisible = "Y";
                }
                else
                {
                    IsHeaderVisible = "N";
                }




                // The report file is chosen by the print combo text. Only these seven texts assign
                // a ReportName; other entries such as "Invoice", "Invoice1" and the two
                // SalesReturn entries leave it unassigned.
                rptViewer dlg = new rptViewer();
                if (cmbPrintList.Text == "GST Summary") dlg.ReportName = "rptSalesRGSTSummary.rpt";
                else if (cmbPrintList.Text == "TCS Summary") dlg.ReportName = "rptSalesRTCSSummary.rpt";
                else if (cmbPrintList.Text == "GST Summary-Details") dlg.ReportName = "rptSalesRGSTSummaryDetails.rpt";
                else if (cmbPrintList.Text == "GST Summary-HSNDetails") dlg.ReportName = "rptSalesRGSTSummaryHSNDetails.rpt";
                else if (cmbPrintList.Text == "CustWise GST Summary") dlg.ReportName = "rptSalesRGSTSummary_Cust.rpt";
                else if (cmbPrintList.Text == "CustWise GST Summary-Details") dlg.ReportName = "rptSalesRGSTSummaryDetails_Cust.rpt";
                else if (cmbPrintList.Text == "GST Summary1") dlg.ReportName = "rptSalesRGSTSummary1.rpt";
                // The header shows both period bounds in the short date format of the current
                // culture, and the same strings go out as the FromDate and ToDate parameters.
                string strHeader = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();
                dlg.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> ParameterList = new List<AmisysItem>();

                ParameterList.Add(new AmisysItem("HeaderVisible", 0, IsHeaderVisible, 0));
                // strIds1 carries the joined id list built above, so the report covers only the
                // ticked rows.
                ParameterList.Add(new AmisysItem("strIds1", 0, IMId, 0));
                ParameterList.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                ParameterList.Add(new AmisysItem("Header", 0, strHeader, 0));
                ParameterList.Add(new AmisysItem("FromDate", 0, FromDate.ToShortDateString(), 0));
                ParameterList.Add(new AmisysItem("ToDate", 0, ToDate.ToShortDateString(), 0));
                // The registration combo text becomes the sub header. "--ALL--" gives an empty sub
                // header.
                if (cmbRegisterd.Text != "--ALL--")
                {
                    ParameterList.Add(new AmisysItem("SubHeader", 0, cmbRegisterd.Text.ToString(), 0));
                }
                else
                {
                    ParameterList.Add(new AmisysItem("SubHeader", 0, "", 0));
                }

                dlg.ParameterList = ParameterList;

                // Show opens the viewer modelessly, so the ticks below are cleared right away,
                // ready for the next selection.
                dlg.Show();
                chkSelectAll.Checked = false;
                for (int i = 0; i <= (dataGridView1.Rows.Count - 1); i++)
                {
                    // Setting 0 unticks the check column cell of each row, including the blank new
                    // row.
                    dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Fill_ComboPrint
        public void Fill_ComboPrint()
        {
            try
            {
                // Clearing first stops repeated full activations from adding the entries twice.
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Invoice");
                cmbPrintList.Items.Add("Invoice1");
                cmbPrintList.Items.Add("GST Summary");
                cmbPrintList.Items.Add("GST Summary-Details");
                cmbPrintList.Items.Add("GST Summary-HSNDetails");
                cmbPrintList.Items.Add("CustWise GST Summary");
                cmbPrintList.Items.Add("CustWise GST Summary-Details");
                cmbPrintList.Items.Add("TCS Summary");
                cmbPrintList.Items.Add("SalesReturnList");
                cmbPrintList.Items.Add("SalesReturnDetail");

                // The starting entry comes from the DefaultrReport key in the SalesReturn section
                // of the company INI file, with "Invoice" when the key is absent.
                string strDefaultrReport = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesReturn", "DefaultrReport", "Invoice");
                cmbPrintList.Text = strDefaultrReport;

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Get Date
        /// <summary>
        /// Returns the period picker's dates unless Show Last Year is ticked. In that case, when
        /// Common/Year is anything but 1, the range runs from 1 April of the first four characters
        /// of Common/Year1 to 31 March of the four characters at index 5 of Program.CurrentYear.
        /// For Year1 "2022" and CurrentYear "2023-2024" that gives 2022-04-01 to 2024-03-31.
        /// </summary>
        public void GET_Date(ref DateTime dtF, ref DateTime dtT)
        {
            dtF = amPeriod.FromDate;
            dtT = amPeriod.ToDate;
            if (chkshowLastyer.Checked == true)
            {
                // This method has no catch, so a non-numeric Year value throws out to the caller.
                int intYear = int.Parse(ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year", "1"));
                if (intYear == 1)
                {
                    dtF = amPeriod.FromDate;
                    dtT = amPeriod.ToDate;
                }
                else
                {
                    string year1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year1", "F");
                    string year2 = Program.CurrentYear;

                    // Year1 needs at least four characters and CurrentYear at least nine, or
                    // Substring throws.
                    year1 = year1.Substring(0, 4);
                    year2 = year2.Substring(5, 4);

                    dtF = Convert.ToDateTime(year1 + "-04-01");
                    dtT = Convert.ToDateTime(year2 + "-03-31");
                }
            }
        }

        #endregion

        #region Fill DataGridview
        /// <summary>
        /// Rebuilds the columns from the layout saved under the DBSalesRGInvoiceList key. Column 0
        /// is the check column that the print, edit and clear loops read by index.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Columns.Clear();

                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("DBSalesRGInvoiceList", ref dataGridView1, "T");
                dataGridView1.AllowUserToDeleteRows = false;
                dataGridView1.AutoGenerateColumns = false;
                // With new rows allowed, the grid always ends in a blank row. Edit and the print
                // loop have to step over it.
                dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region With Address CheckBox
        public void With_Address_CheckBox()
        {
            try
            {
                // A missing key gives "", and any value other than "T" or "F" leaves the box as it
                // was.
                string Address_CheckBox = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "WithAddress", "");
                if (Address_CheckBox.ToString() == "T")
                {
                    ChkWithAddress.Checked = true;
                }
                else
                {
                    if (Address_CheckBox.ToString() == "F")
                    {
                        ChkWithAddress.Checked = false;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Set GridView
        /// <summary>
        /// Needs at least five columns; with fewer, the indexers throw and the catch reports the
        /// error.
        /// </summary>
        public void SetGv()
        {
            try
            {
                dataGridView1.BorderStyle = BorderStyle.Fixed3D;
                dataGridView1.Columns[0].Width = 40;
                dataGridView1.Columns[1].Visible = true;
                dataGridView1.Columns[2].Visible = true;
                dataGridView1.Columns[3].Visible = true;
                dataGridView1.Columns[4].Visible = true;
                dataGridView1.Columns[2].Width = 150;
                dataGridView1.RowsDefaultCellStyle.BackColor = System.Drawing.Color.White;
                dataGridView1.AlternatingRowsDefaultCellStyle.BackColor = System.Drawing.Color.Pink;
                dataGridView1.RowsDefaultCellStyle.SelectionBackColor = System.Drawing.Color.Blue;
                dataGridView1.RowsDefaultCellStyle.SelectionForeColor = System.Drawing.Color.White;
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #endregion

        #region Events

        #region Activated
        /// <summary>
        /// Runs on every activation, not only the first. That includes returning from the edit form
        /// opened by btnEdit.
        /// </summary>
        private void frmGSRPharmaList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                btnPrintNew.Visible = true;
                // Refresh path: while an edited invoice id and row are set, Update_FillGV runs
                // instead of a load. The markers are then cleared so the next activation takes a
                // normal path. This early return also skips the context menu and flag setup below.
                if ((GvId != 0) && (intRow >= 0))
                {
                    Update_FillGV();
                    GvId = 0;
                    intRow = -1;
                    return;
                }

                FilterFlag = "F";
                // Full rebuild: theme, rights, columns and every combo are set up again, and the
                // grid is then loaded with the defaults.
                if (UpdateAFlag == "T")
                {
                    AmiTheme2016.ApplyTheme(this);


                    Program.oGlobal.UserStatus(this, Program.LstUserRights);
                    AddColumns();
                    cmbFilter.Items.Clear();
                    cmbFilter.Items.Add("Customer");
                    cmbFilter.Items.Add("Haste");
                    // Customer is the default filter type; its text is passed to the filter as
                    // FilterAccType.
                    cmbFilter.Text = cmbFilter.Items[0].ToString();

                    Fill_ComboPrint();
                    Fill_ComboUser();
                    With_Address_CheckBox();
                    // Esc closes the list through btnCancel.
                    CancelButton = btnCancel;
                    // Period key "M" gives a month-wise picker on today's month. Any other value
                    // gives a date range ending now that starts PeriodDays back, as worked out
                    // below, with 7 days when the key is absent.
                    string ReportOn = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "Period", "D");
                    // A non-numeric PeriodDays makes int.Parse throw. The catch then reports it,
                    // and the rest of the setup, including the grid load, is skipped.
                    int intPeriodDays = int.Parse(ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "PeriodDays", "7"));

                    if (ReportOn == "M")
                    {
                        amPeriod.FromDate = Convert.ToDateTime(DateTime.Now);
                        amPeriod.ToDate = Convert.ToDateTime(DateTime.Now);
                        amPeriod.Period = "DATEWISE";
                        amPeriod.Period = "MONTHWISE";
                    }
                    else
                    {
                        amPeriod.Period = "DATEWISE";
                        string strMonth = DateTime.Now.Month.ToString();
                        string strYear = DateTime.Now.Year.ToString();
                        int dbday = DateTime.Now.Day;
                        string strFromDate;
                        // Goes back PeriodDays days but never before the 1st of the month. Day 20
                        // with 7 gives the 13th. Day 5 with 7 gives the 1st. The string is
                        // day/month/year and is parsed in that fixed order.
                        if (dbday > intPeriodDays)
                        {
                            strFromDate = (dbday - intPeriodDays) + "/" + strMonth + "/" + strYear;
                        }
                        else
                        {
                            strFromDate = "01" + "/" + strMonth + "/" + strYear;
                        }

                        // The invariant culture keeps the parse independent of the user's locale.
                        // A single d or M accepts one or two digits, so both "13/5/2024" and
                        // "01/5/2024" parse.
                        amPeriod.FromDate = DateTime.ParseExact(strFromDate, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        // The end of the range is the current moment, not midnight.
                        amPeriod.ToDate = DateTime.Now;
                    }

                    cmbCashCredit.Items.Clear();
                    cmbCashCredit.Items.Add("Cash/Credit");
                    cmbCashCredit.Items.Add("Cash");
                    cmbCashCredit.Items.Add("Credit");
                    // The first entry of the cash, local and registration combos maps to an empty
                    // filter value in Fill_InviceGridView, so a fresh load applies none of those
                    // restrictions.
                    cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

                    cmbLocalOutStation.Items.Clear();
                    cmbLocalOutStation.Items.Add("Local & OutStation");
                    cmbLocalOutStation.Items.Add("Local");
                    cmbLocalOutStation.Items.Add("OutStation");
                    cmbLocalOutStation.Text = cmbLocalOutStation.Items[0].ToString();


                    //Registered Start
                    cmbRegisterd.Items.Clear();
                    cmbRegisterd.Items.Add("--ALL--");
                    cmbRegisterd.Items.Add("Registered");
                    cmbRegisterd.Items.Add("UnRegistered");
                    cmbRegisterd.Items.Add("Composition");
                    cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();
                    //Registered End

                    //Send SMS Start

                    cmbsendSMS.Items.Clear();
                    cmbsendSMS.Items.Add("L.R.No");
                    cmbsendSMS.Items.Add("DueBill");
                    cmbsendSMS.Text = cmbsendSMS.Items[0].ToString();

                    //Send SMS End




                    fill_comboSales1();
                    Fill_InviceGridView();
                    FilterFlag = "T";
                    // The Print Preview tick is restored from the INI file after the load.
                    Fill_PrintPreview_CheckBox();
                }
                else
                {
                    // Lighter path: one reload with the current filters. The flag goes back to
                    // "T", so the following activation rebuilds everything again.
                    UpdateAFlag = "T";
                    Fill_InviceGridView();
                }
                // These steps run on both the full and the lighter path.
                rdall.Checked = true;
                amPeriod.Focus();
                // The menu strip is shared through Program.oGlobal. It is cleared and refilled
                // with this form's Edit, Delete and Print handlers on each activation so that
                // entries from other forms are not kept.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", ABM_6.Properties.Resources.Edit, new System.EventHandler(btnEdit_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", ABM_6.Properties.Resources.Delete, new System.EventHandler(btnDelete_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print, new System.EventHandler(btnPrintNew_Click));
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;

                FilterFlag = "T";
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region FillInvoiceGridView
        /// <summary>
        /// Builds ObjInvoiceFilter from every filter control and passes it to FillGV. A From amount
        /// above the To amount stops before FillGV is reached.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                // The placeholder text "User" means no user filter and gives 0. Any other text
                // requires a selected AmisysItem, whose Value is used as the user id.
                if (CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((AmisysItem)CmbUser.SelectedItem).Value;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }
                string strFilter;
                string Filter = "";
                long FilterValue = 0;
                DateTime From = amPeriod.FromDate;
                strSDate = From.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = From;
                DateTime To = amPeriod.ToDate;
                strEDate = To.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.ToDate = To;
                if (txtCity.Text != "")
                {
                    ObjInvoiceFilter.City = txtCity.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.City = "";
                }

                string t1 = "0";
                string t2 = "0";
                // The invoice number box takes either one number or a range written as "a-b". An
                // empty box leaves InvoiceNo empty and the start and end numbers unchanged.
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    string temp = txtInvoiceNo.Text.ToString();
                    if (temp.Contains("-"))
                    {
                        // Worked cases: "25-10" splits into 25 and 10, which are swapped into
                        // 10..25. "-5" keeps t1 at "0", giving 0..5. "7-" keeps t2 at "0", and the
                        // swap gives 0..7. A part that is not a whole number makes long.Parse
                        // throw, and the catch reports it without loading.
                        int len = temp.Length;
                        int idx1 = temp.IndexOf("-");
                        if (idx1 > 0) t1 = temp.Substring(0, idx1);
                        if (len != (idx1 + 1)) t2 = temp.Substring(idx1 + 1);
                        string tt = "";
                        if (long.Parse(t1) > long.Parse(t2))
                        {
                            tt = t1;
                            t1 = t2;
                            t2 = tt;
                        }
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        // Both bounds are passed through GetInvoiceNumber, and the raw text is
                        // also kept in InvoiceNo.
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(t1));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(t2));
                    }
                    else
                    {
                        // A single number is used as both the start and the end of the range.
                        t1 = txtInvoiceNo.Text;
                        t2 = txtInvoiceNo.Text;
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(t1));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(t2));
                    }
                }
                else
                {
                    strFilter = "";
                    ObjInvoiceFilter.InvoiceNo = strFilter;
                }
                Filter = cmbFilter.Text.ToString();
                ObjInvoiceFilter.FilterAccType = Filter;
                FilterValue = alstFilter.SelId;
                ObjInvoiceFilter.CustId = FilterValue;
                // The tax type id is fixed at 10 for every load of this list.
                ObjInvoiceFilter.TaxTypeId = 10;
                // SelId of the two pick lists supplies the chosen account and agent.
                ObjInvoiceFilter.AgentId = alstagent.SelId;
                if (txtLrNo.Text.Length > 0)
                {
                    ObjInvoiceFilter.LRNo = txtLrNo.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.LRNo = "";
                }
                if (txtBaleNo.Text.Length > 0)
                {
                    ObjInvoiceFilter.BaleNo = txtBaleNo.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.BaleNo = "";
                }

                if (cmbRegisterd.Text == "--ALL--")
                {
                    ObjInvoiceFilter.GstInvoiceType = "";
                }
                else
                {
                    ObjInvoiceFilter.GstInvoiceType = cmbRegisterd.Text.ToString();
                }

                if (cmbLocalOutStation.Text == "Local")
                {
                    ObjInvoiceFilter.LocalOutStation = "L";
                }
                else if (cmbLocalOutStation.Text == "OutStation")
                {
                    ObjInvoiceFilter.LocalOutStation = "O";
                }
                else
                {
                    ObjInvoiceFilter.LocalOutStation = "";
                }

                if ((txtAmountFrom.Text.Length > 0) && (txtAmountTo.Text.Length > 0))
                {
                    // A lone "." in either box is treated like an empty box and gives -1, the
                    // value used when there is no lower bound.
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                    else
                    {
                        // When From exceeds To, a message is shown and the grid is not filled.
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
                    // With only From filled, just the lower bound is set and the upper bound below
                    // stays -1. With only To filled, it is the other way round.
                    if (txtAmountFrom.Text.Length > 0)
                    {
                        ObjInvoiceFilter.AmountFrom = Convert.ToDouble(txtAmountFrom.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                }

                // The upper bound goes through the same checks, with -1 for an empty box or a lone
                // ".".
                if ((txtAmountFrom.Text.Length > 0) && (txtAmountTo.Text.Length > 0))
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountTo = -1;
                    }
                    else
                    {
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
                // An empty sales account combo gives 0, which filters on no account.
                ObjInvoiceFilter.SalesId = Convert.ToInt64(cmbsales.SelectedValue);

                if (txtTransport.Text.Length > 0)
                {
                    ObjInvoiceFilter.TransportName = txtTransport.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.TransportName = "";
                }
                if (cmbCashCredit.Text == "Cash")
                {
                    ObjInvoiceFilter.CashCredit = "Cash";
                }
                else if (cmbCashCredit.Text == "Credit")
                {
                    ObjInvoiceFilter.CashCredit = "Credit";
                }
                else
                {
                    ObjInvoiceFilter.CashCredit = "";
                }
                // Select All is unticked because the rows it ticked are about to be replaced by
                // the load.
                chkSelectAll.Checked = false;

                // The picker's month name and id travel with the dates, and the commission account
                // comes from the global settings.
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;
                ObjInvoiceFilter.CommAccId = Program.oGlobal.CommissionAcc;
                FillGV(ObjInvoiceFilter);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Buttons
        #region Edit
        /// <summary>
        /// Picks one invoice, refuses rows marked light yellow and invoices that the GST check
        /// reports, and opens the entry form in edit mode.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int selRecs = 0;
                // When CurrentRowFlag is "T", the choice comes from the check column and exactly
                // one ticked row is required. Zero or several ticked rows clear all ticks and
                // return focus to the current row.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref selRecs, ref GvId);
                    if ((selRecs > 1) || selRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int i = 0; i <= (dataGridView1.Rows.Count - 1); i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    // Otherwise the current row is used, except for the blank new row at the end,
                    // which returns without doing anything.
                    if (dataGridView1.CurrentRow == null) return;
                    if ((dataGridView1.Rows.Count - 1) != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }

                // A light yellow first data column marks a row that cannot be edited. The check
                // compares the text forms of the two colors.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }
                Boolean gst = false;
                // When the data layer reports the invoice as GST, editing here is refused and the
                // user is directed to the invoice list instead.
                gst = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);

                if (gst == true)
                {
                    LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + Environment.NewLine;
                    LogMessage += " To edit or Delete this record please go to Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                string invoiceno = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId.ToString() + " and  InvNo : " + invoiceno);
                // The entry form opens as a sibling MDI child. It is filled after Show, so its own
                // Load handler has already run. GvId stays set here, so the next activation of
                // this list takes the refresh path for it.
                frmGSRPharmaNew objRep = new frmGSRPharmaNew();
                objRep.SaveFlag = "Edit";
                objRep.Flag = "N";
                objRep.GvId = Convert.ToInt64(GvId.ToString());
                objRep.MdiParent = this.MdiParent;
                objRep.Show();
                objRep.Fill_ControlsWithData(GvId);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Cancel
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // The same handler serves the Cancel button and the Esc key, since btnCancel is
                // the form's CancelButton.
                this.Close();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #endregion

        #endregion

        #region fill_comboSales1 Start

        /// <summary>
        /// Binds the sales account combo to the accounts returned for the sales group, passing the
        /// GST sales return account and "G" as arguments. When no rows come back, DataSource is not
        /// set and the combo keeps whatever it held before.
        /// </summary>
        public void fill_comboSales1()
        {
            try
            {
                System.Data.DataTable dtSales = new System.Data.DataTable();
                int intIndex = 0;
                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpSales.ToString(), 0, 0, Program.oGlobal.GSTSalesRetrunAcc.ToString(), "G", "", ref dtSales);

                if (dtSales.Rows.Count > 0)
                {
                    cmbsales.DisplayMember = "AM_AccName";
                    cmbsales.ValueMember = "AM_AccId";
                    cmbsales.DataSource = dtSales;
                }
                // Index 0 selects the first account, so a fresh load filters on that account's id.
                if (cmbsales.Items.Count > 0)
                    cmbsales.SelectedIndex = intIndex;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion fill_comboSales1 End

        #region Fill_PrintPreview_CheckBox
        /// <summary>
        /// Same rule as With Address: "T" ticks Print Preview, "F" unticks it, and any other value,
        /// including a missing key, leaves it as it was.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string strPrintPriviewChkBox = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "PrintPreview", "");
                if (strPrintPriviewChkBox == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (strPrintPriviewChkBox == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion Fill_PrintPreview_CheckBox
    }
}
