/*
 * Drives a Windows Forms screen that lists sales invoices with many filter combo boxes, a report
 * and print selector, and a period picker whose defaults come from the company INI file. The
 * Activated handler does the real setup rather than the constructor or Load. Each activation takes
 * one of three paths: a full rebuild of the combos followed by a grid fill, a grid-only refresh,
 * or a single-row update. The choice depends on the shared fields GvId, intRow and UpdateAFlag,
 * and the handler resets those fields so the next activation behaves predictably. Every method
 * catches its own exceptions, shows the message and writes it to the exception log instead of
 * rethrowing.
 */
#region

using Weldano;
using ClassLibrary1;
using System;
using System.ComponentModel;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using ABM_6.Properties;
using ObbeNix;

#endregion

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressView : Form
    {
        /// <summary>
        /// When this is "T", an activation with no pending row rebuilds all combos and the theme
        /// before filling the grid. Any other value makes that activation only refill the grid and
        /// then sets the flag back to "T", so setting it from outside skips the rebuild exactly
        /// once.
        /// </summary>
        public string UpdateAFlag = "T";
        /// <summary>
        /// GvId together with intRow selects the single-row path in Activated. If GvId is non-zero
        /// and intRow is 0 or more, only Update_FillGV runs, after which GvId is set to 0 and
        /// intRow to -1.
        /// </summary>
        public long InvoiceId,
                    GvId;
        public int UpdateId,
                   intRow;
        public string DataField, DataValue;
        public string InvoiceType, Originaldup, UpdateFlag;
        public string[] itemType;
        public string[] ReportNameInvoice;
        private string LogMessage;
        ABM6_Account.Account objAcc = new ABM6_Account.Account();
        public DateTime SDate, EDate;
        public string strSDate, strEDate;
        private string AgentEmail = "";
        private InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
        private readonly ToolTip DescTip = new ToolTip();
        /// <summary>
        /// Activated sets this to "F" before it fills the combos and grid and sets it back to "T"
        /// when it finishes, so "T" marks that setup has completed.
        /// </summary>
        public string FilterFlag = "F";
        public string MailId = "";
        private string WhatsAppNo = "";

        private DataTable dt= new DataTable();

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
        private Button button1;
        private Button button2;
        private Label label1;
        private ComboBox cmbDiscount;
        private ComboBox cmbTCS;
        private Label label6;
        private CheckBox chkWhatsapp;
        private Button btncancelbill;
        private ComboBox cmbFilterByInvoices;
        private IContainer components = null;

        public frmGInvoiceDressView()
        {
            // Only the designer controls are created here; the combo contents, period defaults and
            // grid data are all loaded later, when the form is activated.
            InitializeComponent();
        }

        /// <summary>
        /// Applies the theme and the current user's rights as soon as the form loads. Activated
        /// applies them again on its full-rebuild path.
        /// </summary>
        private void frmGInvoiceDressView_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name +
                                                    "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                // Builds the error text from the form name, the method name, the exception message
                // and its source, shows it, and writes it to the exception log. The exception is
                // swallowed, so the form stays open after a failure.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message +
                             " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_ComboPrint()
        {
            try
            {
                // The list is cleared before it is refilled, so repeated activations do not
                // duplicate the entries. The "-------------" separators are ordinary items, which
                // means the user can select them like any other entry.
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Invoice");
                cmbPrintList.Items.Add("Invoice1");
                cmbPrintList.Items.Add("Invoice2");
                cmbPrintList.Items.Add("Invoice3");
                cmbPrintList.Items.Add("Invoice4");
                cmbPrintList.Items.Add("Challan");
                cmbPrintList.Items.Add("Challan-Image");
                cmbPrintList.Items.Add("Challan-Double");
                cmbPrintList.Items.Add("Packing Slip");
                cmbPrintList.Items.Add("Packing Slip-Double");
                cmbPrintList.Items.Add("Packing Slip-Triplicate");
                cmbPrintList.Items.Add("Transport");
                cmbPrintList.Items.Add("Transport Sticker");
                cmbPrintList.Items.Add("Haste Invoice Trasport");
                cmbPrintList.Items.Add("Haste Challan Trasport");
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
                
                cmbPrintList.Items.Add("Export Invoices");
                cmbPrintList.Items.Add("-------------");
                cmbPrintList.Items.Add("-------------");
                cmbPrintList.Items.Add("GST Summary");
                cmbPrintList.Items.Add("GST Summary-Details");
                cmbPrintList.Items.Add("GST Summary-HSNDetails");
                cmbPrintList.Items.Add("CustWise GST Summary");
                cmbPrintList.Items.Add("CustWise GST Summary-Details");
                cmbPrintList.Items.Add("TCS Summary");
                cmbPrintList.Items.Add("CustWise TCS Summary");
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
                cmbPrintList.Items.Add("BillWise Interest");
                // Reads the starting selection from the "Invoice" section, key "DefaultrReport",
                // of the company INI file, falling back to "Invoice". The stored text must match
                // an item name exactly for a real entry to be selected.
                var defaultRe = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "DefaultrReport", "Invoice");
                cmbPrintList.Text = defaultRe;
                cmbOrderBy.Items.Clear();
                cmbOrderBy.Items.Add("Date");
                cmbOrderBy.Items.Add("InvNo");
                // Ordering defaults to the first item, "Date".
                cmbOrderBy.Text = cmbOrderBy.Items[0].ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message +
                             " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                // Reads the saved print-preview setting, defaulting to an empty string. Only "T"
                // checks the box and only "F" clears it; an empty or any other value leaves the
                // box in its designer state.
                var printpreview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "PrintPreview",
                    "");
                if (printpreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (printpreview == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message +
                             " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //to fill sales combobox
        public void fill_comboSales1()
        {
            // Loads the sales accounts into cmbsales with an "---ALL---" entry whose id is 0. A
            // blank row is added before the read so that Rows[0] exists, and after the read that
            // row is given the "---ALL---" label and id "0".
            try
            {
                var dtable = new DataTable();
                int demo = 0;
                dtable.Rows.Add();
                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpSales.ToString(), 0, 0, "0", "G",
                    Program.oGlobal.GSTSalesRetrunAcc.ToString(), 
                    ref dtable);
                dtable.Rows[0]["am_accname"] = "---ALL---";
                dtable.Rows[0]["am_accid"] = "0";
                if (dtable.Rows.Count > 0)
                {
                    // DataTable column lookup ignores case when there is no exact match, so
                    // "AM_AccName" and "AM_AccId" here refer to the same columns written above as
                    // "am_accname" and "am_accid".
                    cmbsales.DisplayMember = "AM_AccName";
                    cmbsales.ValueMember = "AM_AccId";
                    cmbsales.DataSource = dtable;
                }
                // The value of demo is 0, which selects row 0, the "---ALL---" entry.
                cmbsales.SelectedIndex = demo;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message +
                             " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        private void frmGInvoiceDressView_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name +
                                                    "() ~   Start.");
                // The new print button is made visible on every activation, whichever path is
                // taken below.
                btnPrintNew.Visible = true;
                // The full or grid-only path runs when no single-row update is pending, meaning
                // GvId is 0 or intRow is negative. Otherwise only the edited row is refreshed.
                if (GvId == 0 || intRow < 0)
                {
                    FilterFlag = "F";
                    if (UpdateAFlag == "T")
                    {
                        AmiTheme2016.ApplyTheme(this);
                        Program.oGlobal.UserStatus(this, Program.LstUserRights);


                        // Grid columns are added before the combos are filled and before
                        // Fill_InviceGridView runs at the end of this block.
                        AddColumns();
                        cmbFilter.Items.Clear();
                        cmbFilter.Items.Add("Customer");
                        cmbFilter.Items.Add("Haste");
                        cmbFilter.Items.Add("Transport");
                        cmbFilter.Text = cmbFilter.Items[0].ToString();
                        Fill_ComboPrint();
                        Fill_ComboUser();
                        With_Address_CheckBox();
                        // Pressing Esc on the form triggers btnCancel.
                        CancelButton = btnCancel;
                        // The cancel-bill button is shown only when the "cancelbill" key is "T". A
                        // missing key defaults to "F", which hides it.
                        var cncleb = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "cancelbill",
                            "F");
                        
                        if (cncleb =="T")
                        { 
                            btncancelbill.Visible = true;
                        }
                        else { btncancelbill.Visible = false; }
                        // A Period value of "M" selects monthly mode; any other value, including
                        // the default "D", gives a day window. int.Parse throws on a non-numeric
                        // PeriodDays value, and the catch below then abandons the rest of the
                        // setup.
                        var period = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "Period", "D");
                        var day = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "PeriodDays", "7"));
                        if (period == "M")
                        {
                            // In monthly mode both dates are set to today first. The period type
                            // is then assigned DATEWISE and after that MONTHWISE.
                            amPeriod.FromDate = Convert.ToDateTime(DateTime.Now);
                            amPeriod.ToDate = Convert.ToDateTime(DateTime.Now);
                            amPeriod.Period = "DATEWISE";
                            amPeriod.Period = "MONTHWISE";
                        }
                        else
                        {
                            // The window reaches back PeriodDays days but never crosses into the
                            // previous month. For example, with a window of 7 days, the 20th gives
                            // a start of the 13th, while the 5th gives the 1st because 5 is not
                            // greater than 7.
                            amPeriod.Period = "DATEWISE";

                            var Mon = DateTime.Now.Month.ToString();
                            var Year = DateTime.Now.Year.ToString();
                            var D = DateTime.Now.Day;
                            var frmdt = "";
                            if (D > day)
                            {
                               // D - day is at least 1 here, so the day number is always valid.
                               // The parts are not zero-padded, which is why the parse below uses
                               // "d/M/yyyy".
                               frmdt = (D - day) + "/" + Mon + "/" + Year;
                            }
                            else
                            {
                               frmdt = "01" + "/" + Mon + "/" + Year;
                            }
                            // Parsing with the invariant culture and an exact format means the
                            // user's regional date order does not affect the result.
                            amPeriod.FromDate = DateTime.ParseExact(frmdt, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                            amPeriod.ToDate = Convert.ToDateTime(DateTime.Now);
                        }
                        // Each filter combo is cleared and refilled, and its first item, the
                        // broadest choice, is selected. cmbPaidType is the exception.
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

                        cmbTCS.Items.Clear();
                        cmbTCS.Items.Add("TCS");
                        cmbTCS.Items.Add("Yes");
                        cmbTCS.Items.Add("No");
                        cmbTCS.Text = cmbTCS.Items[0].ToString();
                        // The sales-account list is reloaded from the data layer on every full
                        // rebuild.
                        fill_comboSales1();
                        cmbPaidType.Items.Clear();
                        cmbPaidType.Items.Add("----All Bills----");
                        cmbPaidType.Items.Add("Paid Bills");
                        cmbPaidType.Items.Add("PartPaid Bills");
                        cmbPaidType.Items.Add("UnPaid Bills");
                        cmbPaidType.Items.Add("Fully UnPaid Bills");
                        cmbPaidType.Items.Add("Due Bills");
                        cmbPaidType.Items.Add("ManualClear Bill");
                        // The paid-type filter starts on index 3, "UnPaid Bills", rather than on
                        // "----All Bills----", so the first grid load shows only unpaid invoices.
                        cmbPaidType.Text = cmbPaidType.Items[3].ToString();
                        cmbCommission.Items.Clear();
                        cmbCommission.Items.Add("----All Bills----");
                        cmbCommission.Items.Add("Generated");
                        cmbCommission.Items.Add("UnGenerate");
                        cmbCommission.Text = cmbCommission.Items[0].ToString();

                        cmbDiscount.Items.Clear();
                        cmbDiscount.Items.Add("----All Bills----");
                        cmbDiscount.Items.Add("With Discount");
                        cmbDiscount.Items.Add("Without Disc");
                        cmbDiscount.Text = cmbDiscount.Items[0].ToString();

                        cmbFilterByInvoices.Items.Clear();
                        cmbFilterByInvoices.Items.Add("----All Bills----");
                        cmbFilterByInvoices.Items.Add("Generated/UnGenerated Invoices");
                        cmbFilterByInvoices.Items.Add("Cancelled EInvoices");
                        cmbFilterByInvoices.Text = cmbFilterByInvoices.Items[0].ToString();

                        // The preview setting and every filter default are in place before the
                        // grid is filled, so the first load uses them.
                        Fill_PrintPreview_CheckBox();

                        Fill_InviceGridView();


                        FilterFlag = "T";
                    }
                    else
                    {
                        // Resetting the flag means the next activation goes back to the full
                        // rebuild. This activation only refreshes the grid using the current
                        // filter values.
                        UpdateAFlag = "T";

                        Fill_InviceGridView();
                    }


                    // Runs after either the rebuild or the refresh: "all" is selected among the
                    // commission radio buttons, focus moves to the period picker, and the second
                    // period control is hidden.
                    rdall.Checked = true;
                    amPeriod.Focus();
                    amisysPeriod1.Visible = false;
                    

                    // The context menu is a global object, so it is cleared and refilled on every
                    // activation. This avoids duplicate entries and replaces whatever items it
                    // held before it is attached to this grid.
                    Program.oGlobal.CMenuStrip.Items.Clear();
                    Program.oGlobal.CMenuStrip.Items.Add("&Update Commission", null, BtnUpAComm_Click);
                    Program.oGlobal.CMenuStrip.Items.Add("&Generate Commission", null, btnGenerateComm_Click);
                    Program.oGlobal.CMenuStrip.Items.Add("&Rcvd", Resources.Rcvd, btnRCVD_Click);
                    Program.oGlobal.CMenuStrip.Items.Add("&SMS", Resources.SMS, btnSMSSeviceNew_Click);
                    Program.oGlobal.CMenuStrip.Items.Add("&Update LRNo", null, btnUpdateLRNo_Click);
                    Program.oGlobal.CMenuStrip.Items.Add("&Edit", Resources.Edit, btnEdit_Click);
                    Program.oGlobal.CMenuStrip.Items.Add("&Delete", Resources.Delete, btnDelete_Click);
                    Program.oGlobal.CMenuStrip.Items.Add("&Print", Resources.Print, btnPrintNew_Click);
                    dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                    // Set again here so the flag is "T" after the grid-only branch as well.
                    FilterFlag = "T";
                    Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
                }
                else
                {
                    // Refreshes just the pending row and then clears GvId and intRow, so the next
                    // activation takes the normal path again.
                    Update_FillGV();
                    GvId = 0;
                    intRow = -1;
                }
            }
            catch (Exception Ex)
            {
                // An exception anywhere in activation stops the remaining setup, for example
                // leaving the context menu unassigned. The message is shown and logged in the same
                // way as in the other handlers.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message +
                             " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
