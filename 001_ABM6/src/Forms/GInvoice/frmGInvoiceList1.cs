/*
 * Shows a filterable list of invoices and fills the filter controls that drive it. Activation does
 * the full setup only when UpdateAFlag is "T": it builds the grid columns, fills the combos with
 * fixed choices and INI defaults, and sets a default date range before the first refresh.
 * Fill_InviceGridView then copies every filter control into the one shared ObjInvoiceFilter and
 * passes it to FillGV, so the combos must be filled before it runs. GvId and intRow ask the next
 * activation to refresh one row instead of doing that setup. Each method catches its own
 * exceptions, shows the message and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using ABM6_Account;
using ABM6_Utilites;
using ABM6_Reports;
using ClassLibrary1;
using Microsoft.Win32;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Linq;
using CrystalDecisions.Windows.Forms;


namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceList1 : Form
    {
        #region << GLOBAL DECLRATIONS >>

        public long InvoiceId;
        private ABM6_Account.Account objAcc = new ABM6_Account.Account();
        /// <summary>
        /// "T" makes the next activation rebuild columns, combos and dates. Any other value makes
        /// the next activation only set it back to "T" and refill the grid, keeping the user's
        /// current filters.
        /// </summary>
        public string UpdateAFlag = "T";
        /// <summary>
        /// When this is non-zero and intRow is zero or more, activation calls Update_FillGV and
        /// returns at once. It then sets this back to 0 and intRow to -1, so the next activation
        /// takes the normal path.
        /// </summary>
        public long GvId = 0;
        public int UpdateId = 0;
        public int intRow;
        public string DataField, DataValue, InvoiceType;
        /// <summary>
        /// One filter object is reused by every refresh. Most properties are overwritten each time,
        /// but CustId or HasteId (only one of them per call) and strStartNum/strEndNum (only when
        /// an invoice number is typed) keep the values from an earlier refresh.
        /// </summary>
        InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
        private ToolTip DescTip = new ToolTip();
        /// <summary>
        /// Set to "F" at the start of a full activation and back to "T" once the combos are filled
        /// and the grid has been loaded.
        /// </summary>
        public string FilterFlag = "F";
        public string Originaldup;
        public string UpdateFlag;
        public string MailId = "";
        private string WhatsAppNo = "";
        public string[] itemType;
        public string[] ReportNameInvoice;

        string LogMessage;
        public DateTime SDate;
        public DateTime EDate;
        /// <summary>
        /// Written by Fill_InviceGridView as yyyy-MM-dd text of the period dates. strEDate takes
        /// the period's end before any payment-days adjustment.
        /// </summary>
        public string strSDate, strEDate;

        DataTable dt = new DataTable();

        private IContainer components = null;

        private ComboBox cmbFilter;
        private Panel pnlFooter;
        private Button btnFilter;
        private Panel pnlHeader;
        private Label lblHeader;
        private GroupBox gbWork;
        private DataGridView dataGridView1;
        private GroupBox gbMain;
        private DataGridViewCheckBoxColumn Check;
        private Label label3;
        private TextBox txtInvoiceNo;
        private TextBox txtTransport;
        private Label label11;
        private Label label9;
        private TextBox txtAmountTo;
        private Label label8;
        private TextBox txtAmountFrom;
        private Label label4;
        private TextBox txtLrNo;
        private Button btnInvoiceList1;
        private Button btnInvoiceList;
        private CheckBox chkPrintPreview;
        private Button btnPackingSlip;
        private Button btnTransport;
        private Button btnCancel;
        private Button btnEdit;
        private Button btnDelete;
        private Button btnsalesRegister;
        private ComboBox cmbCashCredit;
        private Button btnDueList;
        private ComboBox cmbPaidType;
        private Button btnAgenDuelist;
        private TextBox txtCity;
        private Label label14;
        private CheckBox chkwithRate;
        private Button btnChalln;
        private Button btnInvoiceNew;
        private ComboBox cmbPrintList;
        private TextBox txtPaymentDays;
        private Label label5;
        private ComboBox cmbsales;
        private Button btnSMSSeviceNew;
        private CheckBox chkSelectAll;
        private ComboBox cmbsendSMS;
        private Label label10;
        private Label label12;
        private Button btnRCVD;
        private Button btnUpdateLRNo;
        private ComboBox cmbyesno;
        private DateTimePicker dtpDueDate;
        private Button BtnUpAComm;
        private TextBox txtAgnetCommPer;
        private Button btnGenerateComm;
        private RadioButton rdgeneomm;
        private RadioButton rdwogeneomm;
        private RadioButton rdall;
        private TextBox txtSerch;
        private GroupBox gbWork1;
        private ComboBox CmbUser;
        private CheckBox chkshowLastyer;
        private CheckBox chkShowreference;
        private ObbeNix.ObbeNixGrid alstFilter;
        private ObbeNix.ObbeNixGrid alstagent;
        private Label label2;
        private Button btnPrintNew;
        private CheckBox chkWithPymtDays;
        private CheckBox ChkWithAddress;
        private GroupBox groupBox1;
        private TextBox txtBaleNo;
        private Label label17;
        private Button btnManualClear;
        private AmisysPeriodL.AmisysPeriodL amisysPeriod1;
        private CheckBox checkBox1;
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private ComboBox cmbCommission;
        private Label label13;
        private ComboBox cmbOrderBy;
        private Label label15;
        private Panel panel1;
        private ComboBox cmbLocalOutStation;
        private Label label52;
        private ComboBox cmbRegisterd;
        private CheckBox chkEmail;
        private CheckBox chkWhatsapp;

        #endregion

        #region << CONSTRUCTOR >>

        public frmGInvoiceList1()
        {
            InitializeComponent();
        }

        #endregion

        #region << EVENTS >>

        /// <summary>
        /// Applies the theme and the user's rights when the form loads. Activation applies them
        /// again whenever it does a full setup.
        /// </summary>
        private void frmGInvoiceList1_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the report list with fixed names and the sort list, then selects the defaults. The
        /// three "-------------" entries are ordinary items, so they can be selected like any
        /// report name.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Invoice");
                cmbPrintList.Items.Add("Invoice1");
                cmbPrintList.Items.Add("Invoice2");
                cmbPrintList.Items.Add("Invoice3");
                cmbPrintList.Items.Add("Invoice4");
                cmbPrintList.Items.Add("Challan");
                cmbPrintList.Items.Add("Challan-Double");
                cmbPrintList.Items.Add("Packing Slip");
                cmbPrintList.Items.Add("Packing Slip-Double");
                cmbPrintList.Items.Add("Packing Slip-Triplicate");
                cmbPrintList.Items.Add("Transport");
                cmbPrintList.Items.Add("Invoice Trasport");
                cmbPrintList.Items.Add("Challan Trasport");
                cmbPrintList.Items.Add("-------------");
                cmbPrintList.Items.Add("E-WayBill-Gen");
                cmbPrintList.Items.Add("E-WayBill-Print");
                cmbPrintList.Items.Add("E-WayBill(ShipTo)-Print");
                cmbPrintList.Items.Add("E-WayBill-Cancel");
                cmbPrintList.Items.Add("E-WayBill-Transport");
                cmbPrintList.Items.Add("E-WayBill-GeneratePDF");
                cmbPrintList.Items.Add("-------------");
                cmbPrintList.Items.Add("GST Summary");
                cmbPrintList.Items.Add("GST Summary-Details");
                cmbPrintList.Items.Add("GST Summary-HSNDetails");
                cmbPrintList.Items.Add("CustWise GST Summary");
                cmbPrintList.Items.Add("CustWise GST Summary-Details");
                cmbPrintList.Items.Add("TCS Summary");
                cmbPrintList.Items.Add("-------------");
                cmbPrintList.Items.Add("InvoiceList");
                cmbPrintList.Items.Add("InvoiceList1");
                cmbPrintList.Items.Add("InvoiceDetail");
                cmbPrintList.Items.Add("CustomerWiseSummary");
                cmbPrintList.Items.Add("AgentWiseSummary");
                cmbPrintList.Items.Add("Cust Due List");
                cmbPrintList.Items.Add("Cust Due List OnAccontDetail");
                cmbPrintList.Items.Add("Till Date Cust Due List");
                cmbPrintList.Items.Add("CustWise Outstanding");
                cmbPrintList.Items.Add("AgentWise OutStanding");
                cmbPrintList.Items.Add("Agent OutStanding Detail");
                cmbPrintList.Items.Add("AgentWise CustList");
                cmbPrintList.Items.Add("Agent Summary");
                cmbPrintList.Items.Add("Agent Comm OutStanding");
                cmbPrintList.Items.Add("Agent Comm Summary");
                

                // The default report comes from the company INI, section "Invoice", key
                // "DefaultrReport", and is "Invoice" when the key is absent.
                string strprint = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "DefaultrReport", "Invoice");
                cmbPrintList.Text = strprint;

                cmbOrderBy.Items.Clear();
                cmbOrderBy.Items.Add("Date");
                cmbOrderBy.Items.Add("InvNo");
                // Sorting defaults to "Date". The grid refresh takes its order from the INI key
                // OrderFlag, not from this combo.
                cmbOrderBy.Text = cmbOrderBy.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Only the exact values "T" and "F" change the box. An empty default or any other text
        /// leaves the box as it already was.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string PrintPreview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "PrintPreview", "");
                if (PrintPreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (PrintPreview == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds the sales-account list with an extra "---ALL---" entry at index 0 whose id is
        /// "0".
        /// </summary>
        public void fill_comboSales1()
        {
            try
            {
                DataTable dtsales = new DataTable();
                int selIndx = 0;
                // A blank row is added before the table is filled, so that after the call row 0
                // can be rewritten as the "---ALL---" entry. DataTable column lookup ignores case
                // when the name is unique, which lets "am_accname" match the "AM_AccName" display
                // member.
                dtsales.Rows.Add();
                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpSales.ToString(), 0, 0, "0", "G", Program.oGlobal.GSTSalesRetrunAcc.ToString(), ref dtsales);
                dtsales.Rows[0]["am_accname"] = "---ALL---";
                dtsales.Rows[0]["am_accid"] = "0";
                // The row added above makes this count at least 1 unless the call hands back a
                // different table.
                if (dtsales.Rows.Count > 0)
                {
                    this.cmbsales.DisplayMember = "AM_AccName";
                    this.cmbsales.ValueMember = "AM_AccId";
                    this.cmbsales.DataSource = dtsales;
                }
                // Index 0 selects the "---ALL---" row, so the first refresh passes SalesId 0.
                cmbsales.SelectedIndex = selIndx;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

       

        /// <summary>
        /// Runs every time the form gains focus, so the work below is repeated each time unless a
        /// flag cuts it short.
        /// </summary>
        private void frmGInvoiceList1_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                btnPrintNew.Visible = true;
                // Refreshes a single row and leaves every filter as it is. The early return also
                // skips the context-menu rebuild.
                if (GvId != 0 && intRow >= 0)
                {
                    Update_FillGV();
                    GvId = 0; intRow = -1;
                    return;
                }
                FilterFlag = "F";

                if (UpdateAFlag == "T")
                {
                    AmiTheme2016.ApplyTheme(this);
                    Program.oGlobal.UserStatus(this, Program.LstUserRights);

                    AddColumns();
                    this.cmbFilter.Items.Clear();
                    this.cmbFilter.Items.Add("Customer");
                    this.cmbFilter.Items.Add("Haste");
                    // Whether "Customer" is selected decides whether the chosen party id goes into
                    // CustId or HasteId.
                    this.cmbFilter.Text = cmbFilter.Items[0].ToString();
                    Fill_ComboPrint();
                    Fill_ComboUser();
                    With_Address_CheckBox();
                    this.CancelButton = this.btnCancel;

                    string Period = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "Period", "D");
                    // int.Parse throws on a non-numeric PeriodDays value. The catch below then
                    // stops the rest of the setup, so no grid is loaded.
                    int PDay = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "PeriodDays", "7"));
                    if (Period == "M")
                    {
                        // In month mode both dates are first set to now, and the period is then
                        // switched to DATEWISE and after that to MONTHWISE, in that order.
                        amPeriod.FromDate = Convert.ToDateTime(DateTime.Now);
                        amPeriod.ToDate = Convert.ToDateTime(DateTime.Now);
                        amPeriod.Period = "DATEWISE";
                        amPeriod.Period = "MONTHWISE";
                    }
                    else
                    {
                        amPeriod.Period = "DATEWISE";
                        string mon = DateTime.Now.Month.ToString();
                        string yr = DateTime.Now.Year.ToString();
                        int d = DateTime.Now.Day;
                        string datefr;
                        if (d > PDay)
                        {
                            // The date is built as day/month/year text and parsed in that order
                            // whatever the culture. Example: on day 20 with PeriodDays 7 the range
                            // starts on day 13 of this month.
                            datefr = (d - PDay) + "/" + mon + "/" + yr;
                        }
                        else
                        {
                            // When today's day is not more than PeriodDays, the range starts on
                            // the 1st, so it never reaches back into the previous month. Example:
                            // on day 5 with PeriodDays 7, the range starts on day 1.
                            datefr = "01/" + mon + "/" + yr;
                        }

                        // The "d/M/yyyy" format accepts one- or two-digit day and month values, so
                        // both kinds of text built above parse under the invariant culture.
                        amPeriod.FromDate = DateTime.ParseExact(datefr, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        amPeriod.ToDate = DateTime.Now;
                    }

                    // Each of these combos starts on its first, "all" choice. Fill_InviceGridView
                    // compares their exact item texts, so renaming an item changes which filter
                    // value is sent.
                    cmbCashCredit.Items.Clear(); cmbCashCredit.Items.Add("Cash/Credit"); cmbCashCredit.Items.Add("Cash"); cmbCashCredit.Items.Add("Credit"); cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                    cmbyesno.Items.Clear(); cmbyesno.Items.Add("--ALL--"); cmbyesno.Items.Add("Received Challan"); cmbyesno.Items.Add("Not Received"); cmbyesno.Text = cmbyesno.Items[0].ToString();
                    cmbLocalOutStation.Items.Clear(); cmbLocalOutStation.Items.Add("Local & OutStation"); cmbLocalOutStation.Items.Add("Local"); cmbLocalOutStation.Items.Add("OutStation"); cmbLocalOutStation.Text = cmbLocalOutStation.Items[0].ToString();
                    cmbRegisterd.Items.Clear(); cmbRegisterd.Items.Add("--ALL--"); cmbRegisterd.Items.Add("Registered"); cmbRegisterd.Items.Add("UnRegistered"); cmbRegisterd.Items.Add("Composition"); cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();
                    cmbsendSMS.Items.Clear(); cmbsendSMS.Items.Add("L.R.No"); cmbsendSMS.Items.Add("DueBill"); cmbsendSMS.Text = cmbsendSMS.Items[0].ToString();

                    // Must run before Fill_InviceGridView, which parses cmbsales.SelectedValue.
                    fill_comboSales1();

                    this.cmbPaidType.Items.Clear();
                    this.cmbPaidType.Items.Add("----All Bills----");
                    this.cmbPaidType.Items.Add("Paid Bills");
                    this.cmbPaidType.Items.Add("PartPaid Bills");
                    this.cmbPaidType.Items.Add("UnPaid Bills");
                    this.cmbPaidType.Items.Add("Fully UnPaid Bills");
                    this.cmbPaidType.Items.Add("Due Bills");
                    this.cmbPaidType.Items.Add("ManualClear Bill");
                    // Every choice except "----All Bills----" is passed as BillType exactly as
                    // written here.
                    this.cmbPaidType.Text = cmbPaidType.Items[0].ToString();

                    this.cmbCommission.Items.Clear();
                    this.cmbCommission.Items.Add("----All Bills----");
                    this.cmbCommission.Items.Add("Generated");
                    this.cmbCommission.Items.Add("UnGenerate");
                    // "Generated" and "UnGenerate" are mapped to CommFlag "T" and "F" during the
                    // refresh. The first item sends an empty flag.
                    this.cmbCommission.Text = cmbCommission.Items[0].ToString();

                    // The refresh comes last, after every combo it reads has a value.
                    Fill_PrintPreview_CheckBox();
                    Fill_InviceGridView();
                    FilterFlag = "T";
                }
                else
                {
                    // Resetting the flag means only one activation after an outside change skips
                    // the full setup.
                    UpdateAFlag = "T";
                    Fill_InviceGridView();
                }
                // Runs after both the full and the short path, so each such activation puts the
                // radio group back on "all".
                rdall.Checked = true;
                this.amPeriod.Focus();
                this.amisysPeriod1.Visible = false;

                // The strip is a shared global. It is cleared and rebuilt here so that its items
                // call this form's handlers, then it is attached to the grid.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Update Commission", null, BtnUpAComm_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Generate Commission", null, btnGenerateComm_Click);                
                Program.oGlobal.CMenuStrip.Items.Add("&Rcvd", global::ABM_6.Properties.Resources.Rcvd, btnRCVD_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&SMS", global::ABM_6.Properties.Resources.SMS, btnSMSSeviceNew_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Update LRNo", null, btnUpdateLRNo_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", global::ABM_6.Properties.Resources.Edit, btnEdit_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", global::ABM_6.Properties.Resources.Delete, btnDelete_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Print", global::ABM_6.Properties.Resources.Print, btnPrintNew_Click);
                this.dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;

                FilterFlag = "T";

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies every filter control into ObjInvoiceFilter and passes it to FillGV. An amount
        /// range out of order shows a message and returns before FillGV, and a parse failure lands
        /// in the catch, so in both cases the grid keeps its old rows.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                DateTime dateF, dateT;
                int dayNo = 0;

                // With "show last year" checked and a period other than DATEWISE, GET_Date widens
                // the range and the result is written back into amPeriod, so the control shows the
                // new dates.
                if (chkshowLastyer.Checked)
                {
                    if (amPeriod.Period != "DATEWISE")
                    {
                        dateF = amPeriod.FromDate;
                        dateT = amPeriod.ToDate;
                        GET_Date(ref dateF, ref dateT);
                        // When payment days is set, the end date becomes the due-date picker value
                        // minus that many days. Example: 30 days moves the end 30 days before the
                        // picked due date. The start date is left unchanged.
                        if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0")
                        {
                            dayNo = int.Parse(txtPaymentDays.Text.ToString());
                            dateT = dtpDueDate.Value;
                            dateT = dateT.AddDays(-dayNo);
                        }
                        amPeriod.FromDate = dateF;
                        amPeriod.ToDate = dateT;
                    }
                }

                DateTime frmDate = amPeriod.FromDate;
                strSDate = frmDate.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = frmDate;
                DateTime toDate = amPeriod.ToDate;
                strEDate = toDate.ToString("yyyy-MM-dd");
                // The same payment-days adjustment is applied to the filter's ToDate. strEDate
                // above was taken from the period before this, so the two can differ.
                if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0")
                {
                    dayNo = int.Parse(txtPaymentDays.Text.ToString());
                    toDate = dtpDueDate.Value;
                    toDate = toDate.AddDays(-dayNo);
                }
                ObjInvoiceFilter.ToDate = toDate;
                ObjInvoiceFilter.DueDate = dtpDueDate.Value;

                // The sort order is read from the INI key OrderFlag, with "D" when the key is
                // absent.
                ObjInvoiceFilter.OrderByFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "OrderFlag", "D");
                // The literal text "User" means no user filter (id 0). Any other text requires
                // SelectedItem to be a Weldano.AmisysItem, because the cast below throws on
                // anything else.
                if (CmbUser.Text != "User")
                    ObjInvoiceFilter.UserId = ((Weldano.AmisysItem)this.CmbUser.SelectedItem).Value;
                else
                    ObjInvoiceFilter.UserId = 0;
                if (txtCity.Text != "")
                    ObjInvoiceFilter.City = txtCity.Text.ToString();
                else
                    ObjInvoiceFilter.City = "";
                string strInvNo;
                string strInvFrom = "0", strInvTo = "0";
                // The invoice box takes either one number or a "from-to" range. Both ends are
                // converted with GetInvoiceNumber, while InvoiceNo keeps the raw text.
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    string InvNo = txtInvoiceNo.Text.ToString();
                    if (InvNo.Contains("-"))
                    {
                        int len = InvNo.Length;
                        int i = InvNo.IndexOf("-");
                        // A missing side stays "0". Example: "-50" gives 0 to 50, and "50-" first
                        // gives 50 to 0, which the swap below turns into 0 to 50.
                        if (i > 0)
                        {
                            strInvFrom = InvNo.Substring(0, i);
                        }
                        if (!(len == i + 1))
                        {
                            strInvTo = InvNo.Substring(i + 1);
                        }

                        string strTemp = "";
                        // Reversed ends are swapped. Example: "120-100" becomes 100 to 120.
                        // Non-numeric text throws here and is handled by the catch.
                        if (long.Parse(strInvFrom) > int.Parse(strInvTo))
                        {
                            strTemp = strInvFrom;
                            strInvFrom = strInvTo;
                            strInvTo = strTemp;
                        }

                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strInvFrom));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strInvTo));
                    }
                    else
                    {
                        // A single number is used as both ends of the range.
                        strInvFrom = txtInvoiceNo.Text;
                        strInvTo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strInvFrom));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strInvTo));
                    }
                }
                else
                {
                    // With the box empty only InvoiceNo is cleared. strStartNum and strEndNum keep
                    // whatever an earlier refresh set.
                    strInvNo = "";
                    ObjInvoiceFilter.InvoiceNo = strInvNo;
                }

                // Only one of the two ids is written per call, depending on the filter combo, and
                // the other keeps its previous value.
                if (cmbFilter.Text == "Customer")
                {
                    ObjInvoiceFilter.CustId = (long)alstFilter.SelId;
                }
                else
                {
                    ObjInvoiceFilter.HasteId = (long)alstFilter.SelId;
                }

                ObjInvoiceFilter.AgentId = (long)alstagent.SelId;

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

                if (cmbPaidType.Text == "----All Bills----")
                {
                    ObjInvoiceFilter.BillType = "";
                }
                else
                {
                    ObjInvoiceFilter.BillType = cmbPaidType.Text.ToString();
                }

                if (cmbRegisterd.Text == "--ALL--")
                {
                    ObjInvoiceFilter.GstInvoiceType = "";
                }
                else
                {
                    ObjInvoiceFilter.GstInvoiceType = cmbRegisterd.Text.ToString();
                }

                // "Local" is sent as "L" and "OutStation" as "O". The combined first choice is
                // sent as an empty string.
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

                if (cmbCommission.Text == "Generated")
                {
                    ObjInvoiceFilter.CommFlag = "T";
                }
                else if (cmbCommission.Text == "UnGenerate")
                {
                    ObjInvoiceFilter.CommFlag = "F";
                }
                else
                {
                    ObjInvoiceFilter.CommFlag = "";
                }

                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                    else if (Convert.ToDouble(txtAmountFrom.Text.ToString()) > (Convert.ToDouble(txtAmountTo.Text.ToString())))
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
                else
                {
                    // With only the start filled it is parsed. With it empty, -1 is sent.
                    if (txtAmountFrom.Text.Length > 0)
                        ObjInvoiceFilter.AmountFrom = Convert.ToDouble(txtAmountFrom.Text.ToString());
                    else
                        ObjInvoiceFilter.AmountFrom = -1;
                }

                // The upper bound follows the same rules as the lower one. -1 means no upper
                // bound; numbers out of order have already returned above.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountTo = -1;
                    }
                    else if (Convert.ToDouble(txtAmountTo.Text.ToString()) < (Convert.ToDouble(txtAmountFrom.Text.ToString())))
                    {
                        MessageBox.Show("Ending Amount Should Be Less then Starting Amount ");
                        txtAmountTo.Focus();
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountTo = Convert.ToDouble(txtAmountTo.Text.ToString());
                    }
                }
                else
                {
                    // With only the end filled it is parsed and used, while the start has already
                    // been set to -1.
                    if (txtAmountTo.Text.Length > 0)
                        ObjInvoiceFilter.AmountTo = Convert.ToDouble(txtAmountTo.Text.ToString());
                    else
                        ObjInvoiceFilter.AmountTo = -1;
                }

                // Parses the selected account id. The "---ALL---" row sends 0. With nothing
                // selected, SelectedValue is null and the exception is caught below.
                ObjInvoiceFilter.SalesId = long.Parse(cmbsales.SelectedValue.ToString());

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
                // The select-all box is cleared on every refresh.
                chkSelectAll.Checked = false;

                // The challan choice is sent as "Y" or "N", and as an empty string for "--ALL--".
                if (cmbyesno.Text == "Received Challan")
                {
                    ObjInvoiceFilter.ChallanRcvd = "Y";
                }
                else if (cmbyesno.Text == "Not Received")
                {
                    ObjInvoiceFilter.ChallanRcvd = "N";
                }
                else
                {
                    ObjInvoiceFilter.ChallanRcvd = "";
                }
                // The received-date range is always taken from amisysPeriod1, even though
                // activation hides that control. The check box only sets the flag sent with it.
                if (checkBox1.Checked)
                {
                    ObjInvoiceFilter.LastYearFlagRcvdDate = "T";
                }
                else
                {
                    ObjInvoiceFilter.LastYearFlagRcvdDate = "F";
                }

                ObjInvoiceFilter.RFromDate = amisysPeriod1.FromDate;
                ObjInvoiceFilter.RToDate = amisysPeriod1.ToDate;

                // Month name and id are sent whatever the period mode is. How they are used is
                // left to FillGV.
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;

                ObjInvoiceFilter.CommAccId = Program.oGlobal.CommissionAcc;

                FillGV(ObjInvoiceFilter);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns amPeriod's range unchanged unless "show last year" is checked. In that case, an
        /// INI Common/Year value other than 1 produces a range from 1 April to 31 March across two
        /// years taken from the INI and the current-year text.
        /// </summary>
        public void GET_Date(ref DateTime dtF, ref DateTime dtT)
        {
            dtF = amPeriod.FromDate;
            dtT = amPeriod.ToDate;

            if (chkshowLastyer.Checked)
            {
                int YearF;

                // The default "F" cannot be parsed as an int, so a missing Year key throws and is
                // caught by the caller's handler.
                YearF = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year", "F"));
                if (YearF == 1)
                {
                    dtF = amPeriod.FromDate;
                    dtT = amPeriod.ToDate;
                }
                else
                {
                    string strYear, strYear1;
                    strYear = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year1", "F");
                    strYear1 = Program.CurrentYear;
                    // Year1 needs at least 4 characters and Program.CurrentYear at least 9. The
                    // end year is read from characters 5 to 8 of the current-year text.
                    strYear = strYear.Substring(0, 4);
                    strYear1 = strYear1.Substring(5, 4);
                    // A yyyy-MM-dd text such as this is read the same way by Convert.ToDateTime in
                    // any culture.
                    dtF = Convert.ToDateTime(strYear + "-04-01");
                    dtT = Convert.ToDateTime(strYear1 + "-03-31");
                }

            }
        }
        /// <summary>
        /// Rebuilds the grid columns from the saved layout named "DBSalesGInvoiceList".
        /// </summary>
        public void AddColumns()
        {
            try
            {
                // Add columns
                this.dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("DBSalesGInvoiceList", ref dataGridView1, "T");
                dataGridView1.AllowUserToDeleteRows = false;
                // With auto-generation off, binding a data source adds no columns beyond those in
                // the saved layout.
                dataGridView1.AutoGenerateColumns = false;
                // This leaves the new-row placeholder at the bottom of the grid, so code that
                // walks the rows has to skip IsNewRow.
                dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Only "T" or "F" in the INI key WithAddress changes the box. Any other value, including
        /// the empty default, leaves it as it was.
        /// </summary>
        public void With_Address_CheckBox()
        {
            try
            {
                string WithAddress = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "WithAddress", "");
                if (WithAddress.ToString() == "T")
                {
                    ChkWithAddress.Checked = true;
                }
                else if (WithAddress.ToString() == "F")
                {
                    ChkWithAddress.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}
