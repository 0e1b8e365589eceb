/*
 * Lists sales invoices in a grid, filtered by criteria the user sets on the form. When the form is
 * activated, it decides whether to do full setup, refresh one row or refill the whole grid. Full
 * setup builds the grid columns, fills the option combos and sets a default date period from the
 * company INI file, then fills the grid. Fill_InviceGridView copies every control into one shared
 * InvoiceFilter and passes it to FillGV. The public flag and id fields let other code choose which
 * activation path runs next.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using ClassLibrary1;
using ABM6_Account;

namespace ABM_6.Forms.GInvoice
{
    /// <summary>
    /// The <c>frmGInvoiceLumpDiscList</c> class represents an window
    /// for Filtering the Bill/invoice From Database.
    /// </summary>
    public partial class frmGInvoiceLumpDiscList : Form
    {
        #region Form Controls

        private Panel pnlFooter;
        private Button btnFilter;
        private Panel pnlHeader;
        private Label lblHeader;
        private GroupBox gbWork;
        private GroupBox gbMain;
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
        private CheckBox chkPrintPreview;
        private Button btnCancel;
        private Button btnEdit;
        private Button btnDelete;
        private ComboBox cmbCashCredit;
        private ComboBox cmbPaidType;
        private TextBox txtCity;
        private Label label14;
        private CheckBox chkwithRate;
        private ComboBox cmbPrintList;
        private TextBox txtPaymentDays;
        private Label label5;
        private ComboBox cmbsales;
        private Button btnSMSSeviceNew;
        private Label label10;
        private Label label12;
        private Button btnRCVD;
        private Button btnUpdateLRNo;
        private ComboBox cmbyesno;
        private DateTimePicker dtpDueDate;
        private Button BtnUpAComm;
        private TextBox txtAgnetCommPer;
        private Button btnGenerateComm;
        /// <summary>
        /// Period picker that supplies the from and to dates, the period mode, and the month name
        /// and id copied into the filter.
        /// </summary>
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private ComboBox CmbUser;
        /// <summary>
        /// Lookup whose SelId becomes the filter's customer id.
        /// </summary>
        private ObbeNix.ObbeNixGrid alstFilter;
        /// <summary>
        /// Lookup whose SelId becomes the filter's agent id.
        /// </summary>
        private ObbeNix.ObbeNixGrid alstagent;
        private Label label2;
        private Button btnPrintNew;
        private GroupBox gbWork1;
        private DataGridView dataGridView1;
        private CheckBox chkshowLastyer;
        private CheckBox chkSelectAll;
        private TextBox txtSerch;
        private RadioButton rdwogeneomm;
        private RadioButton rdgeneomm;
        private CheckBox chkWithAddress;
        private Label label1;
        /// <summary>
        /// Lookup whose SelId becomes the filter's haste id.
        /// </summary>
        private ObbeNix.ObbeNix alstHaste;
        private Button btnSelf;
        private CheckBox chkWithPymtDays;
        private GroupBox groupBox1;
        private Label label6;
        private Label label52;
        private ComboBox cmbRegisterd;
        private ComboBox cmbLocalOutStation;
        private Button btnManualClear;
        private CheckBox chkEmail;
        private Label label24;
        private Button btnUpdateAgent;
        private ObbeNix.ObbeNix alstUpdateAgent;
        private Button button2;
        private Label label13;
        private ComboBox cmbDiscount;
        /// <summary>
        /// Item lookup whose SelId becomes the filter's item id.
        /// </summary>
        private ObbeNix.WeldanoItemListGrid alstItem;
        private Label label15;
        private Label label25;
        private TextBox txtDiscPer;
        private CheckBox chkWhatsapp;
        private TextBox txtUpymtDays;
        private Button btnupdatepaymentdays;
        private ComboBox cmbFilterByInvoices;
        private TextBox txtstrType;
        private Label label41;
        private ComboBox cmbMSME;
        private CheckBox chkwhatsappnew;

        #endregion

        #region Local Variables

        /// <summary>
        /// Account helper created together with the form.
        /// </summary>
        private ABM6_Account.Account objAcc = new ABM6_Account.Account();
        /// <summary>
        /// Public so that other code can set it directly.
        /// </summary>
        public long InvoiceId;
        /// <summary>
        /// Row key checked when the form is activated: if it is non-zero and intRow is at least 0,
        /// activation calls Update_FillGV instead of refilling, then resets this to 0.
        /// </summary>
        public long GvId;
        /// <summary>
        /// Public so that other code can set it directly.
        /// </summary>
        public int UpdateId;
        /// <summary>
        /// Grid row index paired with GvId. Activation sets it to -1 after a single-row update, so
        /// the next activation refills normally. As an int field it starts at 0, so a GvId set
        /// before the first activation already takes the single-row path.
        /// </summary>
        public int intRow;
        /// <summary>
        /// "T" makes the next activation do the full setup. Any other value makes activation only
        /// refill the grid and then set this back to "T", so the lighter path runs once per change.
        /// </summary>
        public string UpdateAFlag = "T";
        /// <summary>
        /// Public so that other code can set it directly.
        /// </summary>
        public string DataField;
        public string DataValue;
        public string MailId = "";
        public string InvoiceType;
        public string Originaldup;
        public string UpdateFlag;
        /// <summary>
        /// Public arrays for use by other code.
        /// </summary>
        public string[] itemType;
        public string[] ReportNameInvoice;
        private string LogMessage;
        /// <summary>
        /// One filter object reused across fills. Fill_InviceGridView overwrites every field before
        /// calling FillGV, so no earlier criteria carry over, except AmountTo when the range check
        /// fails.
        /// </summary>
        private InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
        private ToolTip DescTip = new ToolTip();

        /// <summary>
        /// Activation sets this to "F" while it rebuilds the form and to "T" only after the first
        /// full setup has filled the grid.
        /// </summary>
        public string FilterFlag = "F";

        private string WhatsAppNo = "";


        /// <summary>
        /// Created together with the form. Public only to code in this class.
        /// </summary>
        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        DataTable dt = new DataTable();
        /// <summary>
        /// Public date fields set by other code.
        /// </summary>
        public DateTime SDate;
        public DateTime EDate;
        /// <summary>
        /// Filled by Fill_InviceGridView with the period bounds in yyyy-MM-dd form. strEDate holds
        /// the period end before any payment-days adjustment.
        /// </summary>
        public string strSDate;
        public string strEDate;
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Constructors And Destructor

        /// <summary> 
        /// Public Constructor
        /// </summary> 
        public frmGInvoiceLumpDiscList()
        {
            // Builds the designer controls. Combos, columns and dates are only filled later, when
            // the form is first activated.
            InitializeComponent();
        }

        #endregion

        #region  Control Events

        /// <summary>
        /// This procedure is the event handler for Form Load.
        /// </summary>
        /// 
        private void frmGInvoiceLumpDiscList_Load(object sender, EventArgs e)
        {
            // Writes a start log entry, applies the theme and the user-rights state to the
            // controls, then writes an end log entry. Any exception is shown in a message box and
            // written to the exception log instead of being thrown.
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                             " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Class Methods
        /// <summary>
        /// Fill_ComboPrint 
        /// </summary> 
        public void Fill_ComboPrint()
        {
            // Rebuilds the print and report list from a fixed sequence of names. The dashed
            // entries are ordinary items that group the list visually.
            try
            {
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Invoice");
                cmbPrintList.Items.Add("Invoice1");
                cmbPrintList.Items.Add("Invoice2");
                cmbPrintList.Items.Add("Invoice3");
                cmbPrintList.Items.Add("Invoice4");
                cmbPrintList.Items.Add("InvoiceList");
                cmbPrintList.Items.Add("-------------");
                cmbPrintList.Items.Add("E-WayBill-Gen");
                cmbPrintList.Items.Add("E-WayBill-Print");
                cmbPrintList.Items.Add("E-WayBill(ShipTo)-Print");
                cmbPrintList.Items.Add("E-WayBill-Cancel");
                cmbPrintList.Items.Add("E-WayBill-Transport");
                cmbPrintList.Items.Add("E-WayBill-GeneratePDF");
                cmbPrintList.Items.Add("-------------");
                cmbPrintList.Items.Add("E-Invoice-Gen");
                cmbPrintList.Items.Add("E-Invoice-Print");
                cmbPrintList.Items.Add("E-Invoice-Cancel");
                cmbPrintList.Items.Add("-------------");
                cmbPrintList.Items.Add("GST Summary");
                cmbPrintList.Items.Add("GST Summary-Details");
                cmbPrintList.Items.Add("GST Summary-HSNDetails");
                cmbPrintList.Items.Add("CustWise GST Summary");
                cmbPrintList.Items.Add("CustWise GST Summary-Details");
                cmbPrintList.Items.Add("TCS Summary");
                cmbPrintList.Items.Add("TCS List AccWise");
                cmbPrintList.Items.Add("TCS Summary AccWise");
                cmbPrintList.Items.Add("-------------");
                cmbPrintList.Items.Add("CustomerWiseSummary");
                cmbPrintList.Items.Add("AgentWiseSummary");
                cmbPrintList.Items.Add("InvoiceDetail");
                cmbPrintList.Items.Add("Cust Due List");
                cmbPrintList.Items.Add("Cust Bill Paid List");
                cmbPrintList.Items.Add("Till Date Cust Due List");
                cmbPrintList.Items.Add("CustWise Outstanding");
                cmbPrintList.Items.Add("Delivery Challan");
                cmbPrintList.Items.Add("Packing Slip");
                cmbPrintList.Items.Add("Transport");
                cmbPrintList.Items.Add("AgentDueList");
                cmbPrintList.Items.Add("AgentWise OutStanding");
                cmbPrintList.Items.Add("AgentWise CustList");
                cmbPrintList.Items.Add("Agent Summary");
                cmbPrintList.Items.Add("Agent Comm OutStanding");
                cmbPrintList.Items.Add("Agent Comm Summary");
                cmbPrintList.Items.Add("BillWise Interest");

                // The stored default report name, or "Invoice" when the INI key is missing, is
                // assigned as the combo's text.
                string strr = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "DefaultrReport", "Invoice");
                cmbPrintList.Text = strr;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                             " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fill_PrintPreview_CheckBox 
        /// </summary> 
        public void Fill_PrintPreview_CheckBox()
        {
            // Sets the print-preview checkbox from the company INI file.
            try
            {
                string strValue = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "PrintPreview",
                                                    "");
                // Only the exact values "T" and "F" change the checkbox. An empty or any other
                // value leaves it as the designer set it.
                if (strValue == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (strValue == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                             " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// fill_comboSales1
        /// </summary> 
        public void fill_comboSales1()
        {
            // Binds the sales-account combo to a table with an extra "all accounts" entry at the
            // top, then selects that entry.
            try
            {
                DataTable Dt = new DataTable();

                int i = 0;
                // The blank row is added before the data call, so it sits at index 0 and can be
                // labelled afterwards as the "all" choice.
                Dt.Rows.Add();

                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpSales.ToString(), 0, 0, "0", "G",
                                                                      Program.oGlobal.GSTSalesRetrunAcc.ToString(), ref Dt);
                // DataTable column lookup ignores case, so these names match the AM_AccName and
                // AM_AccId columns bound below. Id 0 is what Fill_InviceGridView passes as SalesId
                // when "---ALL---" is selected.
                Dt.Rows[0]["am_accname"] = "---ALL---";
                Dt.Rows[0]["am_accid"] = "0";

                if (Dt.Rows.Count > 0)
                {
                    cmbsales.DisplayMember = "AM_AccName";
                    cmbsales.ValueMember = "AM_AccId";
                    cmbsales.DataSource = Dt;
                }
                // i stays 0, so the "---ALL---" row is selected.
                cmbsales.SelectedIndex = i;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                             " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs each time the form becomes active and picks one of three paths: a single-row
        /// update, a full rebuild with a grid fill, or a plain grid refill. The first path returns
        /// early, so the print-button setting, period focus and context menu are not refreshed on
        /// that activation.
        /// </summary>
        private void frmGInvoiceLumpDiscList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                btnPrintNew.Visible = true;
                // A pending row update from elsewhere takes priority. GvId and intRow are reset
                // afterwards, so the update runs only once.
                if (GvId != 0 && intRow >= 0)
                {
                    Update_FillGV();
                    GvId = 0;
                    intRow = -1;
                    return;
                }
                else
                {
                    FilterFlag = "F";
                    // Full setup runs on the first activation, since UpdateAFlag starts as "T",
                    // and again whenever that flag is still "T". The grid is filled only after
                    // every combo has its default, because Fill_InviceGridView reads their text.
                    if (UpdateAFlag == "T")
                    {
                        FilterFlag = "F";
                        Weldano.AmiTheme2016.ApplyTheme(this);
                        Program.oGlobal.UserStatus(this, Program.LstUserRights);
                        AddColumns();
                        Fill_ComboPrint();
                        Fill_ComboUser();
                        With_Address_CheckBox();
                        CancelButton = btnCancel;
                        // Period mode "M" selects month-wise. Any other value gives a date range
                        // ending today that starts PeriodDays back, clamped to the 1st of the
                        // month. A non-numeric PeriodDays makes Int32.Parse throw, and the catch
                        // below reports it.
                        string Period = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "Period", "D");
                        int Days =
                            Int32.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "PeriodDays",
                                                          "7"));
                        if (Period == "M")
                        {
                            amPeriod.FromDate = Convert.ToDateTime(System.DateTime.Now);
                            amPeriod.ToDate = Convert.ToDateTime(System.DateTime.Now);
                            amPeriod.Period = "DATEWISE";
                            // The period property is assigned twice. MONTHWISE is the value that
                            // remains.
                            amPeriod.Period = "MONTHWISE";
                        }
                        else
                        {
                            amPeriod.Period = "DATEWISE";

                            string Month = System.DateTime.Now.Month.ToString();
                            string Year = System.DateTime.Now.Year.ToString();
                            int Day = System.DateTime.Now.Day;
                            string strDate;
                            // Example: today is day 20 and PeriodDays is 7, so 20 > 7 and the
                            // range starts on day 13. On day 5, 5 > 7 fails and the range starts
                            // on day 01. If PeriodDays is 0, the start is always today.
                            if (Day > Days)
                            {
                                // The string is built as day/month/year and parsed with
                                // Convert.ToDateTime, which reads it using the current culture.
                                strDate = (Day - Days) + "/" + Month + "/" + Year;
                            }
                            else
                            {
                                strDate = "01/" + Month + "/" + Year;
                            }

                            amPeriod.FromDate = Convert.ToDateTime(strDate);
                            amPeriod.ToDate = System.DateTime.Now;
                        }

                        // Each option combo is cleared before its items are added, so repeated
                        // full setups do not duplicate entries. Its first item is then chosen as
                        // the default. Fill_InviceGridView checks the text of these choices by
                        // exact string.
                        cmbCashCredit.Items.Clear();
                        cmbCashCredit.Items.Add("Cash/Credit");
                        cmbCashCredit.Items.Add("Cash");
                        cmbCashCredit.Items.Add("Credit");
                        cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

                        cmbyesno.Items.Clear();
                        cmbyesno.Items.Add("--ALL--");
                        cmbyesno.Items.Add("Received");
                        cmbyesno.Items.Add("Not Received");
                        cmbyesno.Text = cmbyesno.Items[0].ToString();


                        cmbDiscount.Items.Clear();
                        cmbDiscount.Items.Add("--ALL--");
                        cmbDiscount.Items.Add("Discounted");
                        cmbDiscount.Items.Add("Non Discounted");
                        cmbDiscount.Text = cmbDiscount.Items[0].ToString();

                        cmbMSME.Items.Clear();
                        cmbMSME.Items.Add("MSME");
                        cmbMSME.Items.Add("Yes");
                        cmbMSME.Items.Add("No");
                        cmbMSME.Text = cmbMSME.Items[0].ToString();



                        fill_comboSales1();

                        cmbLocalOutStation.Items.Clear();
                        cmbLocalOutStation.Items.Add("Local & OutStation");
                        cmbLocalOutStation.Items.Add("Local");
                        cmbLocalOutStation.Items.Add("OutStation");
                        cmbLocalOutStation.Text = cmbLocalOutStation.Items[0].ToString();


                        cmbRegisterd.Items.Clear();
                        cmbRegisterd.Items.Add("--ALL--");
                        cmbRegisterd.Items.Add("Registered");
                        cmbRegisterd.Items.Add("UnRegistered");
                        cmbRegisterd.Items.Add("Composition");
                        cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();


                        // Of these, "Paid Bills" maps to Cleared 'T', "UnPaid Bills" and "Due
                        // Bills" map to 'P', and every other choice maps to 'F'.
                        cmbPaidType.Items.Clear();
                        cmbPaidType.Items.Add("----All Bills----");
                        cmbPaidType.Items.Add("Paid Bills");
                        cmbPaidType.Items.Add("UnPaid Bills");
                        cmbPaidType.Items.Add("Fully UnPaid Bills");
                        cmbPaidType.Items.Add("Due Bills");
                        cmbPaidType.Items.Add("ManualClear Bill");
                        cmbPaidType.Text = cmbPaidType.Items[0].ToString();

                        cmbFilterByInvoices.Items.Clear();
                        cmbFilterByInvoices.Items.Add("----All Bills----");
                        cmbFilterByInvoices.Items.Add("Generated/UnGenerated Invoices");
                        cmbFilterByInvoices.Items.Add("Cancelled EInvoices");
                        cmbFilterByInvoices.Text = cmbFilterByInvoices.Items[0].ToString();
                        // FilterFlag stays "F" during this first fill and becomes "T" only
                        // afterwards.
                        Fill_InviceGridView();
                        FilterFlag = "T";
                        Fill_PrintPreview_CheckBox();
                    }
                    else
                    {
                        // The lighter path resets the flag first, so the next activation does a
                        // full setup again unless other code changes it.
                        UpdateAFlag = "T";
                        Fill_InviceGridView();
                    }
                }
                // Reached after either the full or the lighter path, but not after a single-row
                // update.
                amPeriod.Focus();
                // The print button is shown unless NewPrintVisisble is set to something other than
                // "T". It defaults to visible.
                if ("T" == INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "NewPrintVisisble", "T"))
                {
                    btnPrintNew.Visible = true;
                }
                else
                {
                    btnPrintNew.Visible = false;
                }
                // The context menu is a global object shared through Program.oGlobal. Its items
                // are cleared and re-added on each activation, so it holds only this form's
                // handlers and never duplicates them. It is then attached to this grid.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Update Commission", null, BtnUpAComm_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Generate Commission", null, btnGenerateComm_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Rcvd", Properties.Resources.Rcvd, btnRCVD_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&SMS", Properties.Resources.SMS, btnSMSSeviceNew_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Update LRNo", null, btnUpdateLRNo_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", Properties.Resources.Edit, btnEdit_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", Properties.Resources.Delete, btnDelete_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Print", Properties.Resources.Print, btnPrintNew_Click);
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                             " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Returns the picker's dates unchanged unless the last-year checkbox is ticked. When it is
        /// ticked and the Common/Year setting is not 1, it returns a whole April-to-March span.
        /// GET_Date has no handler, so a parse or Substring failure goes to the caller's catch.
        /// </summary>
        public void GET_Date(ref DateTime dtF, ref DateTime dtT)
        {
            dtF = amPeriod.FromDate;
            dtT = amPeriod.ToDate;
            if (chkshowLastyer.Checked)
            {
                // Common/Year is parsed as an integer. The value 1 keeps the picker's own dates.
                int Yearwise = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year", "F"));
                if (Yearwise == 1)
                {
                    dtF = amPeriod.FromDate;
                    dtT = amPeriod.ToDate;
                }
                else
                {
                    string Year = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year1", "F");
                    string StrCurrentYear = Program.CurrentYear;
                    // Takes the first four characters of Year1 as the start year and the four
                    // characters at index 5 of CurrentYear as the end year. Example: Year1
                    // starting with year A and CurrentYear holding year B at index 5 give 1 April
                    // A through 31 March B. Strings shorter than those positions make Substring
                    // throw.
                    Year = Year.Substring(0, 4);
                    StrCurrentYear = StrCurrentYear.Substring(5, 4);
                    dtF = Convert.ToDateTime(Year + "-04-01");
                    dtT = Convert.ToDateTime(StrCurrentYear + "-03-31");
                }
            }
        }
        /// <summary> 
        /// Fill_InviceGridView 
        /// </summary> 
        public void Fill_InviceGridView()
        {
            // Copies every filter control into ObjInvoiceFilter and hands it to FillGV. It returns
            // without filling when the amount range is reversed. Any parse failure in the date,
            // invoice-number or amount fields is caught below, reported in a message box and
            // logged, and the grid is not refilled.
            try
            {
                DateTime dtfrm;
                DateTime dtto;
                int noStops;
                // For the last-year view in a non-date-wise period, the span from GET_Date is
                // written back into the picker, so the dates read below, and what the user sees,
                // match the span that is used.
                if (chkshowLastyer.Checked)
                {
                    if (amPeriod.Period != "DATEWISE")
                    {
                        dtfrm = amPeriod.FromDate;
                        dtto = amPeriod.ToDate;
                        GET_Date(ref dtfrm, ref dtto);
                        // Blank or "0" payment days leave the end date alone. Any other value must
                        // parse as an integer.
                        if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0")
                        {
                            noStops = Int32.Parse(txtPaymentDays.Text.ToString());
                            dtto = dtpDueDate.Value;
                            dtto = dtto.AddDays(-noStops);
                        }
                        amPeriod.FromDate = dtfrm;
                        amPeriod.ToDate = dtto;
                    }
                }

                #region Date

                DateTime dtFrom = amPeriod.FromDate;

                // strSDate and strEDate keep the picker's dates. Only the filter's ToDate gets the
                // payment-days adjustment below.
                strSDate = dtFrom.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = dtFrom;

                DateTime dtTo = amPeriod.ToDate;

                strEDate = dtTo.ToString("yyyy-MM-dd");
                // With payment days set, the end date becomes the due date minus that many days.
                // Example: a due date on the 30th with 10 payment days gives a ToDate on the 20th.
                // The bills then reach the due date within their payment days.
                if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0")
                {
                    noStops = Int32.Parse(txtPaymentDays.Text.ToString());
                    dtTo = dtpDueDate.Value;
                    dtTo = dtTo.AddDays(-noStops);
                }
                ObjInvoiceFilter.ToDate = dtTo;
                // DueDate is always sent, whether or not payment days are entered.
                ObjInvoiceFilter.DueDate = dtpDueDate.Value;
                #endregion
                ObjInvoiceFilter.ItemId = alstItem.SelId;
                #region users
                // "User" is the placeholder text and means no user filter (0). Any other text
                // casts the selected item to AmisysItem to read its id.
                if (CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((AmisysItem)CmbUser.SelectedItem).Value;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }
                #endregion

                if (txtCity.Text != "")
                {
                    ObjInvoiceFilter.City = txtCity.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.City = "";
                }
                if (txtstrType.Text != "")
                {
                    ObjInvoiceFilter.PackedBy = txtstrType.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.PackedBy = "";
                }
                ObjInvoiceFilter.MSME = cmbMSME.Text.ToString();
                #region invoice No

                string strBillStartNo = "0";
                string strBillEndNo = "0";
                // An entry with a dash is a range "start-end". A missing side stays "0", and a
                // reversed range is swapped. Examples: "120-100" becomes 100 to 120. "-50" becomes
                // 0 to 50. "50-" first gives 50 and 0, which the swap turns into 0 to 50.
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    string strInvoiceNo = txtInvoiceNo.Text.ToString();
                    if (strInvoiceNo.Contains("-"))
                    {
                        int len = strInvoiceNo.Length;
                        int index = strInvoiceNo.IndexOf("-");
                        // A leading dash (index 0) leaves the start at "0". A trailing dash leaves
                        // the end at "0".
                        if (index > 0)
                            strBillStartNo = strInvoiceNo.Substring(0, index);
                        if (len != index + 1)
                            strBillEndNo = strInvoiceNo.Substring(index + 1);
                        string argstr1 = "";
                        // The start is parsed as long and the end as int for this comparison, so
                        // the end part must fit in an int.
                        if (long.Parse(strBillStartNo) > int.Parse(strBillEndNo))
                        {
                            argstr1 = strBillStartNo;
                            strBillStartNo = strBillEndNo;
                            strBillEndNo = argstr1;
                        }
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strBillStartNo));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strBillEndNo));
                    }
                    else
                    {
                        // A single number is used as both ends of the range. Both ends are passed
                        // through GetInvoiceNumber exactly as a range would be.
                        strBillStartNo = txtInvoiceNo.Text;
                        strBillEndNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strBillStartNo));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strBillEndNo));
                    }
                }
                else
                {
                    string strInvoiceNo = "";
                    // An empty invoice number leaves strStartNum and strEndNum with whatever the
                    // previous fill stored.
                    ObjInvoiceFilter.InvoiceNo = strInvoiceNo;
                }

                #endregion
                ObjInvoiceFilter.CustId = alstFilter.SelId;

                ObjInvoiceFilter.HasteId = alstHaste.SelId;
                ObjInvoiceFilter.AgentId = alstagent.SelId;
                if (txtLrNo.Text.Length > 0)
                {
                    ObjInvoiceFilter.LRNo = txtLrNo.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.LRNo = "";
                }

                if (cmbPaidType.Text == "----All---")
                {
                    ObjInvoiceFilter.BillType = "";
                }
                else
                {
                    ObjInvoiceFilter.BillType = cmbPaidType.Text.ToString();
                }

                // A lone "." in either amount box counts as no bound (-1). If the bounds are
                // reversed, a message is shown and the grid is not filled.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                    else
                    {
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
                    // Only one bound entered: a given From is used as is, and a missing From
                    // becomes -1. Example: From "500" with an empty To gives AmountFrom 500 here
                    // and AmountTo -1 below.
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
                        // Both amount blocks compare the same pair; reversed bounds have already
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
                    // A missing To becomes -1, the same no-bound marker that AmountFrom uses.
                    if (txtAmountTo.Text.Length > 0)
                    {
                        ObjInvoiceFilter.AmountTo = Convert.ToDouble(txtAmountTo.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountTo = -1;
                    }
                }



                #region party discount flag

                // strDiscounted is "T" or "F" for the two specific choices and empty for
                // "--ALL--", which adds no discount condition.
                if (cmbDiscount.Text == "Discounted")
                {
                    ObjInvoiceFilter.strDiscounted = "T";
                }
                else if (cmbDiscount.Text == "Non Discounted")
                {
                    ObjInvoiceFilter.strDiscounted = "F";
                }
                else
                {
                    ObjInvoiceFilter.strDiscounted = "";
                }

                #endregion

                #region Gst Invoice

                // An empty GstInvoiceType means no registration filter. Otherwise the combo text
                // is passed as is.
                if (cmbRegisterd.Text == "--ALL--")
                {
                    ObjInvoiceFilter.GstInvoiceType = "";
                }
                else
                {
                    ObjInvoiceFilter.GstInvoiceType = cmbRegisterd.Text.ToString();
                }

                // The location filter is reduced to "L", "O" or empty for both.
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

                #endregion

                // SelectedValue is the account id from the bound table. The "---ALL---" row gives
                // 0.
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

                // Clears the select-all box, since the grid is about to be replaced.
                chkSelectAll.Checked = false;
                // ChallanRcvd is "Y", "N" or empty for "--ALL--".
                if (cmbyesno.Text == "Received")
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

                if (chkshowLastyer.Checked)
                {
                    ObjInvoiceFilter.LastYearFlag = "T";
                }
                else
                {
                    ObjInvoiceFilter.LastYearFlag = "F";
                }

                // Cleared uses one character: 'T' for paid, 'P' for unpaid or due, and 'F' for
                // every other choice, including "----All Bills----", "Fully UnPaid Bills" and
                // "ManualClear Bill".
                if (cmbPaidType.Text == "Paid Bills")
                {
                    ObjInvoiceFilter.Cleared = 'T';
                }
                else if (cmbPaidType.Text == "UnPaid Bills" || cmbPaidType.Text == "Due Bills")
                {
                    ObjInvoiceFilter.Cleared = 'P';
                }
                else
                {
                    ObjInvoiceFilter.Cleared = 'F';
                }

                // The two radio buttons give "Y" or "N". When neither is checked, the
                // commission-generation condition is empty.
                if (rdgeneomm.Checked)
                {
                    ObjInvoiceFilter.GenerateComm = "Y";
                }
                else if (rdwogeneomm.Checked)
                {
                    ObjInvoiceFilter.GenerateComm = "N";
                }
                else
                {
                    ObjInvoiceFilter.GenerateComm = "";
                }
                // The month name and id come from the picker whatever its mode. The commission
                // account comes from global settings.
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;
                ObjInvoiceFilter.CommAccId = Program.oGlobal.CommissionAcc;

                // An empty discount percentage becomes 0. Any other text must parse as a double,
                // or the catch below reports it.
                if (txtDiscPer.Text != null && txtDiscPer.Text.ToString() != "")
                {
                    ObjInvoiceFilter.Discper = Convert.ToDouble(txtDiscPer.Text.ToString());
                }
                else
                {
                    ObjInvoiceFilter.Discper = 0;
                }

                // EInvoiceCancelled is "F" for generated or ungenerated invoices, "T" for
                // cancelled e-invoices, and empty for all bills.
                if (cmbFilterByInvoices.Text == "Generated/UnGenerated Invoices")
                {
                    ObjInvoiceFilter.EInvoiceCancelled = "F";
                }
                else if (cmbFilterByInvoices.Text == "Cancelled EInvoices")
                {
                    ObjInvoiceFilter.EInvoiceCancelled = "T";
                }
                else
                {
                    ObjInvoiceFilter.EInvoiceCancelled = "";
                }

                // Called only after every field has been set. An early return on a reversed amount
                // range skips it, and the grid then keeps its previous rows.
                FillGV(ObjInvoiceFilter);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                             " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
       
        /// <summary>
        /// AddColumns 
        /// </summary> 
        public void AddColumns()
        {
            // Rebuilds the grid's columns from the saved layout named "DBSalesGInvoiceList". The
            // settings that follow are applied after the layout call, so they take effect whatever
            // the layout sets for them.
            try
            {
                // Columns are cleared first, so each full setup from Activated starts with an
                // empty column set.
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("DBSalesGInvoiceList", ref dataGridView1, "T");
                dataGridView1.AllowUserToDeleteRows = false;
                // With AutoGenerateColumns off, binding a data source does not add columns. Only
                // the columns from the layout list are shown, filled through their data property
                // names.
                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.AllowUserToAddRows = true;
                dataGridView1.AllowUserToOrderColumns = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                             " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}
