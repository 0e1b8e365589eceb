/*
 * A WinForms list screen for grocery invoices, showing invoices that match a set of filters in a
 * grid. On activation it sets up the filter combos from fixed lists and company INI settings,
 * picks a default date period, and then calls Fill_InviceGridView. That method reads every filter
 * control into one shared InvoiceFilter object and passes it to FillGV. When GvId and intRow are
 * set before activation, only Update_FillGV runs instead of the full setup. GET_Date supplies the
 * financial-year range when the last-year box is ticked.
 */
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using ClassLibrary1;
using ObbeNix;
using AmisysPeriodL;
using Weldano;
using ABM6_Account;
using ABM_6.Properties;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceGroceryList : Form
    {
        // Class Level Declaration
        public Int64 InvoiceId;
        /// <summary>
        /// Together with intRow, a non-zero GvId and an intRow of zero or more make the next
        /// activation call Update_FillGV instead of refilling the whole list; both are then reset
        /// to 0 and -1.
        /// </summary>
        public Int64 GvId;
        public int UpdateId;
        public int intRow;
        public string DataField;
        public string DataValue;
        public string InvoiceType;
        public string Originaldup;
        public string UpdateFlag;
        public string[] itemType;
        public string[] ReportNameInvoice;
        public DateTime SDate;
        public DateTime EDate;
        /// <summary>
        /// Set by Fill_InviceGridView as yyyy-MM-dd text of the period's from and to dates, taken
        /// before any payment-days shift is applied to the to date.
        /// </summary>
        public string strSDate;
        public string strEDate;
        /// <summary>
        /// "T" makes the next activation run the full setup of combos, period and grid. Any other
        /// value makes it only refill the grid and set this back to "T", so the skip lasts for one
        /// activation.
        /// </summary>
        public string UpdateAFlag="T";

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
        private ObbeNixGrid alstFilter;
        private ObbeNixGrid alstagent;
        private Label label2;
        private Button btnPrintNew;
        private CheckBox chkWithPymtDays;
        private CheckBox ChkWithAddress;
        private GroupBox groupBox1;
        private TextBox txtBaleNo;
        private Label label17;
        private Button btnManualClear;
        /// <summary>
        /// Supplies the received-date range (RFromDate, RToDate) to the filter; activation hides it
        /// but its dates are still read.
        /// </summary>
        private AmisysPeriodL.AmisysPeriodL weldanoPeriod1;
        private CheckBox checkBox1;
        /// <summary>
        /// The main invoice period control; its dates, MonthName and MonthId all feed the filter.
        /// </summary>
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private AmisysPeriodL.AmisysPeriodL amisysPeriod1;
        private ComboBox cmbCommission;
        private Label label13;
        private ComboBox cmbOrderBy;
        private Label label15;
        private Panel panel1;
        private ComboBox cmbLocalOutStation;
        private Label label52;
        private ComboBox cmbRegisterd;
        private CheckBox chkEmail;
        private Button button1;

        private ABM6_Account.Account objAcc = new ABM6_Account.Account();
        string LogMessage;
        /// <summary>
        /// One filter instance is reused for every refresh, so any field the fill method does not
        /// assign keeps the value from the previous refresh.
        /// </summary>
        InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
        ToolTip DescTip = new ToolTip();

        /// <summary>
        /// Held at "F" while activation sets up the controls, and set to "T" once setup finishes.
        /// </summary>
        public string FilterFlag = "F";
        public string MailId = "";
        private DataTable dt = new DataTable();
        private System.ComponentModel.IContainer components = null;

        public frmGInvoiceGroceryList()
        {
            InitializeComponent();
        }
        #region [Form Load]
        /// <summary>
        /// Applies the theme and the user's rights to the controls, writing start and end lines to
        /// the form log; activation repeats the theme and rights step when it does the full setup.
        /// </summary>
        private void frmGInvoiceGroceryList_Load(object sender, EventArgs e)
        {
          try
          {
            Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
          catch (Exception Ex)
          {
            // Each catch in this form builds one message from the form name, the method name, the
            // exception text and its source, shows it in a box and writes it to the exception log;
            // the method then ends without rethrowing.
            LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
            MessageBox.Show(LogMessage);
            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
          }
        }
        #endregion

        #region [Form Load]
        /// <summary>
        /// Fills the print-report combo with a fixed list of report names, then selects the default
        /// report from the company INI, and resets the order-by combo to its first entry.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Invoice");
                cmbPrintList.Items.Add("Challan");
                cmbPrintList.Items.Add("Challan-Double");                
                cmbPrintList.Items.Add("Packing Slip");
                cmbPrintList.Items.Add("Packing Slip-Double");
                cmbPrintList.Items.Add("Packing Slip-Triplicate");
                cmbPrintList.Items.Add("Transport");
                cmbPrintList.Items.Add("Transport Sticker");
                cmbPrintList.Items.Add("Invoice Trasport");
                cmbPrintList.Items.Add("Challan Trasport");
                // The dashed entries are ordinary items that group the list visually; they can be
                // selected like any other entry.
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
                cmbPrintList.Items.Add("Customer Sales Register");                
                cmbPrintList.Items.Add("Cust Due List");
                cmbPrintList.Items.Add("Cust Bill Paid List");
                cmbPrintList.Items.Add("Cust Due List OnAccontDetail");
                cmbPrintList.Items.Add("Till Date Cust Due List");
                cmbPrintList.Items.Add("CustWise Outstanding");
                cmbPrintList.Items.Add("AgentWise OutStanding");
                cmbPrintList.Items.Add("Agent OutStanding Detail");
                cmbPrintList.Items.Add("AgentWise CustList");
                cmbPrintList.Items.Add("Agent Summary");
                cmbPrintList.Items.Add("Agent Comm Summary");
                cmbPrintList.Items.Add("Agent Comm OutStanding");
                cmbPrintList.Items.Add("Agent Comm OutStanding All Bill");
                // The INI key Invoice/DefaultrReport gives the initial report, with "Invoice" when
                // the key is absent.
                string strReportName = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "DefaultrReport", "Invoice");
                cmbPrintList.Text = strReportName;

                cmbOrderBy.Items.Clear();
                cmbOrderBy.Items.Add("Date");
                cmbOrderBy.Items.Add("InvNo");
                // Items[0] is "Date", so the order-by combo always starts on Date after this call.
                cmbOrderBy.Text = cmbOrderBy.Items[0].ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The INI value "T" ticks print preview and "F" clears it; any other value, including a
        /// missing key (which reads as empty), leaves the box as it was.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string strPrintPreview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "PrintPreview", "");
                if (strPrintPreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (strPrintPreview == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the sales accounts into cmbsales and makes the first row an "---ALL---" entry with
        /// id 0, which becomes the default selection.
        /// </summary>
        public void fill_comboSales1()
        {
            try
            {                
                DataTable dtSales = new DataTable();
                int index = 0;
                // A row is added before the read; row 0 after the read is then overwritten to be
                // the ALL entry.
                dtSales.Rows.Add();

                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpSales.ToString(), 0, 0, "0", "G", Program.oGlobal.GSTSalesRetrunAcc.ToString() , ref dtSales);
                // If the table has no row 0 here, the indexer throws and the catch below shows the
                // error, leaving cmbsales unbound.
                dtSales.Rows[0]["am_accname"] = "---ALL---";
                dtSales.Rows[0]["am_accid"] = "0";
                // Binding uses AM_AccName for display and AM_AccId as the value;
                // Fill_InviceGridView later parses SelectedValue as a long, so the ALL row sends
                // 0.
                if (dtSales.Rows.Count > 0)
                {
                    cmbsales.DisplayMember = "AM_AccName";
                    cmbsales.ValueMember = "AM_AccId";
                    cmbsales.DataSource = dtSales;
                }
                // index is always 0 here, so the ALL entry is selected.
                cmbsales.SelectedIndex = index;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region [Form Activate]
        /// <summary>
        /// Runs each time the form gains focus. It either refreshes one row after an edit, or sets
        /// up the filters and fills the whole grid, and in both cases rebuilds the shared grid
        /// context menu.
        /// </summary>
        private void frmGInvoiceGroceryList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                btnPrintNew.Visible = true;
                // This path is taken only when another piece of code has set GvId and intRow
                // before the form is activated again.
                if (GvId != 0 && intRow >= 0)
                {
                    Update_FillGV();
                    // Resetting these makes the next activation go through the normal branch
                    // instead of repeating the single-row refresh.
                    GvId = 0;
                    intRow = -1;
                }
                else
                {
          
                    // Kept at "F" until the controls are set up, then set back to "T" further
                    // down.
                    FilterFlag = "F";
                    // With UpdateAFlag at "T" the form rebuilds columns and resets every filter to
                    // its default; otherwise the current filter values are kept and only the grid
                    // is refilled.
                    if (UpdateAFlag == "T")
                    {
                        AmiTheme2016.ApplyTheme(this);
                        Program.oGlobal.UserStatus(this, Program.LstUserRights);
                        AddColumns();
                        cmbFilter.Items.Clear();
                        cmbFilter.Items.Add("Customer");
                        cmbFilter.Items.Add("Haste");               
                        // The filter list box is read as a customer id when this shows "Customer"
                        // and as the other party id otherwise, so this default makes it a customer
                        // filter.
                        cmbFilter.Text = cmbFilter.Items[0].ToString();
                        Fill_ComboPrint();
                        Fill_ComboUser();                        
                        With_Address_CheckBox();  
                        this.CancelButton = btnCancel;
                        // Period "M" selects month mode; any other value, including the default
                        // "D", selects a date range ending today.
                        string strPeriod = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "Period", "D");
                        // PeriodDays defaults to 7; a value that is not an integer makes int.Parse
                        // throw, so the catch below runs and the rest of this setup is skipped.
                        int intPreviousDays = int.Parse(ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "PeriodDays", "7"));
                        if (strPeriod == "M")
                        {
                            // Both dates are set to today before the period mode is switched to
                            // MONTHWISE.
                            amPeriod.FromDate = Convert.ToDateTime(System.DateTime.Now);
                            amPeriod.ToDate = Convert.ToDateTime(System.DateTime.Now);
                            amPeriod.Period = "DATEWISE";
                            amPeriod.Period = "MONTHWISE";
                        }
                        else
                        {
                            amPeriod.Period = "DATEWISE";
                            string Month = System.DateTime.Now.Month.ToString();
                            string Year = System.DateTime.Now.Year.ToString();
                            int Day = System.DateTime.Now.Day;
                            string strFromDate= "";
                            // The default start is the given number of days before today, without
                            // going back past the 1st of this month. For example, with day 20 and
                            // PeriodDays 7 the start is the 13th; with day 5 the start is the 1st.
                            // The string is day/month/year and is read with that exact layout,
                            // whatever the current culture.
                            if (Day >intPreviousDays)
                            {
                                strFromDate = (Day - intPreviousDays) + "/" + Month + "/" + Year;
                            }
                            else
                            {
                                strFromDate ="01/" + Month + "/" + Year;
                            }
                            amPeriod.FromDate = DateTime.ParseExact(strFromDate, "d/M/yyyy", CultureInfo.InvariantCulture);
                            // In date mode the range always ends at the current date and time.
                            amPeriod.ToDate = System.DateTime.Now;
                        }
                        // Each combo below is cleared before being filled, so repeated full setups
                        // do not duplicate items, and each is reset to its first entry, which the
                        // fill method reads as no restriction.
                        cmbCashCredit.Items.Clear();
                        cmbCashCredit.Items.Add("Cash/Credit");
                        cmbCashCredit.Items.Add("Cash");
                        cmbCashCredit.Items.Add("Credit");
                        cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

                        cmbyesno.Items.Clear();
                        cmbyesno.Items.Add("--ALL--");
                        cmbyesno.Items.Add("Received Challan");
                        cmbyesno.Items.Add("Not Received");
                        cmbyesno.Text = cmbyesno.Items[0].ToString();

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

                        cmbsendSMS.Items.Clear();
                        cmbsendSMS.Items.Add("L.R.No");
                        cmbsendSMS.Items.Add("DueBill");
                        cmbsendSMS.Text = cmbsendSMS.Items[0].ToString();                        

                        // The sales combo is bound before the first grid fill because
                        // Fill_InviceGridView parses its SelectedValue.
                        fill_comboSales1();           

                        cmbPaidType.Items.Clear();
                        cmbPaidType.Items.Add("----All Bills----");
                        cmbPaidType.Items.Add("Paid Bills");
                        cmbPaidType.Items.Add("PartPaid Bills");
                        cmbPaidType.Items.Add("UnPaid Bills");
                        cmbPaidType.Items.Add("Fully UnPaid Bills");
                        cmbPaidType.Items.Add("Due Bills");
                        cmbPaidType.Items.Add("ManualClear Bill");
                        cmbPaidType.Text = cmbPaidType.Items[0].ToString();

                        cmbCommission.Items.Clear();
                        cmbCommission.Items.Add("----All Bills----");                        
                        cmbCommission.Items.Add("Generated");
                        cmbCommission.Items.Add("UnGenerate");
                        cmbCommission.Text = cmbCommission.Items[0].ToString();

                        // Print preview is restored from the INI before the grid is filled, and
                        // the fill runs last so that it reads the defaults set above.
                        Fill_PrintPreview_CheckBox();
                        Fill_InviceGridView();
                        FilterFlag = "T";
                    }
                    else
                    {
                        // The flag is restored first, so only this one activation skips the setup,
                        // and the grid is then refilled with the filters left as they were.
                        UpdateAFlag = "T";
                        Fill_InviceGridView();
                    }
                    // Resets the commission radio choice to "all" on every normal activation.
                    rdall.Checked = true;
                    amPeriod.Focus();
                    weldanoPeriod1.Visible = false;

                    // The context menu is a shared object, so it is cleared and rebuilt with this
                    // form's handlers each time the form is activated, then attached to this grid.
                    Program.oGlobal.CMenuStrip.Items.Clear();
                    Program.oGlobal.CMenuStrip.Items.Add("&Update Commission", null, new EventHandler(BtnUpAComm_Click));
                    Program.oGlobal.CMenuStrip.Items.Add("&Generate Commission", null, new EventHandler(btnGenerateComm_Click));
                    Program.oGlobal.CMenuStrip.Items.Add("&Rcvd", Resources.Rcvd, new EventHandler(btnRCVD_Click));
                    Program.oGlobal.CMenuStrip.Items.Add("&SMS", Resources.SMS, new EventHandler(btnSMSSeviceNew_Click));
                    Program.oGlobal.CMenuStrip.Items.Add("&Update LRNo", null, new EventHandler(btnUpdateLRNo_Click));
                    Program.oGlobal.CMenuStrip.Items.Add("&Edit", Resources.Edit, new EventHandler(btnEdit_Click));
                    Program.oGlobal.CMenuStrip.Items.Add("&Delete", Resources.Delete, new EventHandler(btnDelete_Click));                 
                    Program.oGlobal.CMenuStrip.Items.Add("&Print", Resources.Print, new EventHandler(btnPrintNew_Click));                                      
                    // Right-clicking the grid now offers the same actions as the buttons, wired to
                    // the same click handlers.
                    dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                    FilterFlag = "T";
                // The end log line is written only on this branch, not after the single-row
                // refresh.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
          }
          catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region [Fill Functions]
        /// <summary>
        /// Builds the invoice filter from the on-screen controls, one field at a time, and passes
        /// it to FillGV. Any exception, such as bad number text in the invoice, payment-days or
        /// amount boxes, is caught below, a message is shown and the grid is not refilled.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                DateTime dtFDate, dtTDate;
                int pDay;
                // With last-year ticked and the period not DATEWISE, the period control itself is
                // changed to the GET_Date range, so the new dates stay visible and are read again
                // just below.
                if (chkshowLastyer.Checked == true)
                {
                    if (amPeriod.Period != "DATEWISE")
                    {
                        dtFDate = amPeriod.FromDate;
                        dtTDate = amPeriod.ToDate;
                        // GET_Date overwrites both arguments, so their values before the call do
                        // not matter.
                        GET_Date(ref dtFDate, ref dtTDate);
                        // A payment-days value other than blank or "0" moves the to date to the
                        // due date minus that many days; for example, 30 payment days shifts it to
                        // 30 days before the due date picker's value.
                        if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0")
                        {
                            pDay = int.Parse(txtPaymentDays.Text.ToString());
                            dtTDate = dtpDueDate.Value;
                            dtTDate = dtTDate.AddDays(-pDay);

                        }
                        amPeriod.FromDate = dtFDate;
                        amPeriod.ToDate = dtTDate;
                    }
                }

                DateTime FromDate = amPeriod.FromDate;
                // The from date in the filter is always the period's from date, even when payment
                // days are used.
                strSDate = FromDate.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = FromDate;

                DateTime ToDate = amPeriod.ToDate;
                strEDate = ToDate.ToString("yyyy-MM-dd");
                // The same payment-days rule as above is applied here to the to date sent in the
                // filter, whether or not last-year is ticked; strEDate has already been taken from
                // the unshifted date.
                if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0")
                {
                    pDay = int.Parse(txtPaymentDays.Text.ToString());
                    ToDate = dtpDueDate.Value;
                    ToDate = ToDate.AddDays(-pDay);

                }
                ObjInvoiceFilter.ToDate = ToDate;


                ObjInvoiceFilter.DueDate = dtpDueDate.Value;
                // The sort order comes from the INI key OrderFlag, default "D", not from the
                // order-by combo.
                ObjInvoiceFilter.OrderByFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "OrderFlag", "D");
                // "User" is the placeholder text, and it sends 0 for UserId. Any other text
                // requires SelectedItem to be a AmisysItem.
                if (CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((AmisysItem)CmbUser.SelectedItem).Value;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }
                if (txtCity.Text != "")
                {
                    ObjInvoiceFilter.City = txtCity.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.City = "";
                }

                string strInvNoSNo;
                string Sno = "0";
                string Eno = "0";
                // The invoice box takes either one number or a range "start-end". InvoiceNo always
                // receives the raw text, while the start and end numbers are each passed through
                // GetInvoiceNumber.
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    string strInvoicNo = txtInvoiceNo.Text.ToString();
                    if (strInvoicNo.Contains("-"))
                    {
                        // For "100-120" the start is "100" and the end is "120". A missing side
                        // stays "0": "-50" gives 0 to 50, and "50-" gives 50 and 0, which the swap
                        // below turns into 0 to 50.
                        int itotlenth = strInvoicNo.Length;
                        int istartmark = strInvoicNo.IndexOf("-");
                        if (istartmark > 0)
                            Sno = strInvoicNo.Substring(0, istartmark);
                        if (itotlenth != (istartmark + 1))
                            Eno = strInvoicNo.Substring(istartmark + 1);
                        string temp = "";
                        // A reversed range such as "120-100" is swapped into 100 to 120. The end
                        // is parsed as int, so text that is not a number, or is too large for an
                        // int, throws and is caught below.
                        if (long.Parse(Sno) > int.Parse(Eno))
                        {
                            temp = Sno;
                            Sno = Eno;
                            Eno = temp;

                        }
                        // The raw text goes to InvoiceNo unchanged, even when the range was
                        // swapped.
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(Sno));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(Eno));
                    }
                    else
                    {
                        // A single number is used as both the start and the end of the range.
                        Sno = txtInvoiceNo.Text;
                        Eno = txtInvoiceNo.Text;
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(Sno));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(Eno));
                    }
                }
                else
                {
                    // With a blank box only InvoiceNo is cleared; strStartNum and strEndNum keep
                    // whatever they held from the previous refresh.
                    strInvNoSNo = "";
                    ObjInvoiceFilter.InvoiceNo = strInvNoSNo;
                }
                // The one list box serves either customers or the other party type, depending on
                // cmbFilter. Its selected id goes into CustId or HasteId, and the other is cleared.
                if (cmbFilter.Text == "Customer")
                {
                    ObjInvoiceFilter.CustId = alstFilter.SelId;
                    ObjInvoiceFilter.HasteId = 0;
                }
                else
                {
                    ObjInvoiceFilter.HasteId = alstFilter.SelId;
                    ObjInvoiceFilter.CustId = 0;
                }
                // The agent id is taken as selected in the agent list, with no translation.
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
                // Each combo's first "all" entry maps to an empty string, and any other entry is
                // sent as its display text.
                if (cmbPaidType.Text == "----All Bills----")
                {
                    ObjInvoiceFilter.BillType = "";
                }
                else
                {
                    ObjInvoiceFilter.BillType = cmbPaidType.Text.ToString();
                }
                if (cmbRegisterd.Text=="--ALL--")
                {
                    ObjInvoiceFilter .GstInvoiceType ="";
                }
                else
                {
                    ObjInvoiceFilter .GstInvoiceType = cmbRegisterd.Text.ToString();
                }

                // The local/outstation choice is sent as "L", "O" or an empty string for both.
                if (cmbLocalOutStation.Text == "Local")
                {
                    ObjInvoiceFilter.LocalOutStation ="L";
                }
                else if (cmbLocalOutStation.Text == "OutStation")
                {
                    ObjInvoiceFilter.LocalOutStation = "O";
                }
                else
                {
                    ObjInvoiceFilter.LocalOutStation ="";
                }
                // The commission choice is sent as "T" for generated, "F" for not generated, or an
                // empty string for all.
                if (cmbCommission.Text =="Generated")
                {
                    ObjInvoiceFilter.CommFlag= "T";
                }
                else if (cmbCommission.Text=="UnGenerate")
                {
                    ObjInvoiceFilter.CommFlag = "F";
                }
                else 
                {
                    ObjInvoiceFilter.CommFlag = "";
                }
                // Amount bounds use -1 for a side with no value, and a lone "." in either box also
                // sets this side to -1. For example, From "500" with To blank sends AmountFrom 500
                // and AmountTo -1.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                    else
                    {
                        // When From is greater than To, a message is shown and the grid is not filled.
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
                    // With only one box filled, that side is parsed alone; text that does not
                    // convert to a double throws and is caught below.
                    if (txtAmountFrom.Text.Length > 0)
                    {
                        ObjInvoiceFilter.AmountFrom = Convert.ToDouble(txtAmountFrom.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                }
                // The To side repeats the same rules as the From side: -1 when blank or when
                // either box is a lone ".".
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountTo = -1;
                    }
                    else
                    {
                        // This is the same check as above seen from the To side; a reversed
                        // range has already returned above.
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
                    // With From blank and To "2000", AmountFrom is -1 and AmountTo is 2000.
                    if (txtAmountTo.Text.Length > 0)
                    {
                        ObjInvoiceFilter.AmountTo = Convert.ToDouble(txtAmountTo.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountTo = -1;
                    }
                }

                // SelectedValue is the bound AM_AccId; the ALL row gives 0.
                ObjInvoiceFilter.SalesId = long.Parse(cmbsales.SelectedValue.ToString());                

                if (txtTransport.Text.Length > 0)
                {
                    ObjInvoiceFilter.TransportName = txtTransport.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.TransportName = "";
                }

                // The default "Cash/Credit" entry maps to an empty string, meaning both.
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
                // Select-all is cleared before every refill, so its ticked state never carries
                // over to the new rows.
                chkSelectAll.Checked = false;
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
                // checkBox1 sets the received-date last-year flag. The received range itself comes
                // from weldanoPeriod1, which is hidden on activation.
                if (checkBox1.Checked == true)
                {
                    ObjInvoiceFilter.LastYearFlagRcvdDate = "T";
                }
                else
                {
                    ObjInvoiceFilter.LastYearFlagRcvdDate = "F";
                }
                // The received-date range is always sent, even while its control is hidden.
                ObjInvoiceFilter.RFromDate = weldanoPeriod1.FromDate;
                ObjInvoiceFilter.RToDate = weldanoPeriod1.ToDate;
                // MonthName and MonthId are sent as they stand, whatever the period mode.
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;                
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;
                ObjInvoiceFilter.CommAccId = Program.oGlobal.CommissionAcc;
                // All the filter fields above are assigned before this call; the early return for
                // a reversed amount range is the only way to skip it without an exception.
                FillGV(ObjInvoiceFilter);                
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns the period control's from and to dates through the ref arguments. With last-year
        /// ticked and the INI key Common/Year not equal to 1, it instead returns a financial year
        /// from 1 April to 31 March.
        /// </summary>
        public void GET_Date(ref DateTime dtF, ref DateTime dtT)
        {
            dtF = amPeriod.FromDate;
            dtT = amPeriod.ToDate;
            // With last-year unticked, the results are simply the period control's current dates.
            if (chkshowLastyer.Checked == true)
            {
                // The key defaults to "F", which int.Parse cannot read; this method has no catch,
                // so the exception goes to the calling method's handler.
                int iOneYearBack = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year", "F"));
                if (iOneYearBack == 1)
                {
                    dtF = amPeriod.FromDate;
                    dtT = amPeriod.ToDate;
                }
                else
                {
                    // The start year is the first four characters of Common/Year1, and the end
                    // year is the four characters at positions 5 to 8 of Program.CurrentYear; for
                    // a value laid out as two years joined by a dash, that is the second year.
                    string dtFYear = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year1", "F");
                    string dtTYear = Program.CurrentYear;
                    dtFYear = dtFYear.Substring(0, 4);
                    dtTYear = dtTYear.Substring(5, 4);
                    // For example, with a start year A and an end year B, the range runs from 1
                    // April of A to 31 March of B.
                    dtF = Convert.ToDateTime(dtFYear + "-04-01");
                    dtT = Convert.ToDateTime(dtTYear + "-03-31");
                }
            }
        }
        /// <summary>
        /// Rebuilds the grid's columns from the saved layout for the "DBSalesGInvoiceList" key, the
        /// same key used as the INI section elsewhere in this form.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // The layout is applied after the columns are cleared, so the configured columns
                // are the only ones present.
                AmiGridView.SetGridViewList("DBSalesGInvoiceList", ref dataGridView1, "T");
                dataGridView1.AllowUserToDeleteRows = false;
                // With auto-generation off, binding data does not add columns beyond the
                // configured ones.
                dataGridView1.AutoGenerateColumns = false;
                // This keeps the blank new-row line at the bottom of the grid, so code that walks
                // every row meets one row with no data.
                dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reads the WithAddress INI setting: "T" ticks the address box and "F" clears it.
        /// </summary>
        public void With_Address_CheckBox()
        {
            try
            {
                string strWithAddress = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "WithAddress", "");
                // Any other value, including a missing key (read as empty), leaves the box as it
                // was.
                if (strWithAddress.ToString() == "T")
                {
                    ChkWithAddress.Checked = true;
                }
                else if (strWithAddress.ToString() == "F")
                {
                    ChkWithAddress.Checked = false;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}
