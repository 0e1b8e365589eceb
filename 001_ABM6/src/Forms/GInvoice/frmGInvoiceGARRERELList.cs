/*
 * Sets up a sales invoice list screen. On load it applies the theme and user rights. Each
 * activation either refreshes one edited grid row or rebuilds the filter lists, period picker,
 * print list and grid right-click menu, then fills the invoice grid. Most filters are fixed
 * strings, while the category, item-category and sales-account lists come from data-layer tables
 * whose row 0 becomes a ---ALL--- entry with id 0. GvId, intRow, UpdateAFlag and FilterFlag decide
 * which path activation takes, and each method except the constructor shows and logs its own
 * exceptions instead of rethrowing them.
 */
using System;
using System.Windows.Forms;
using System.Data;
using Weldano;
using Excel = Microsoft.Office.Interop.Excel;
using System.Reflection;
using System.Collections.Generic;
using ClassLibrary1;
using ExpandableGridView;
using ABM_6.Properties;
using ABM_6.Reports;
using ABM6_Account;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceGARRERELList : Form
    {
        //public variable
        public long InvoiceId;
        /// <summary>
        /// When this is nonzero and intRow is not negative, the next activation only calls
        /// Update_FillGV and then resets both, so the pair marks a pending single-row refresh.
        /// </summary>
        public long GvId;
        public int UpdateId;
        /// <summary>
        /// Row index paired with GvId; activation sets it back to -1 after the refresh, and any
        /// negative value sends activation down the full setup or refill path instead.
        /// </summary>
        public int intRow;
        /// <summary>
        /// With "T", activation rebuilds every filter list before filling the grid; any other value
        /// skips that rebuild for one activation, refilling only the grid and setting the flag back
        /// to "T".
        /// </summary>
        public string UpdateAFlag = "T";
        public string DataField;
        public string DataValue;
        ABM6_Account.Account objAcc = new ABM6_Account.Account();
        private Weldano.InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
        /// <summary>
        /// Activation holds this at "F" while the filter controls are being rebuilt and sets it to
        /// "T" once the grid has been filled.
        /// </summary>
        public string FilterFlag = "F";
        private ToolTip DescTip = new ToolTip();
        public string InvoiceType;
        public string MailId = "";
        private string WhatsAppNo = "";
        public string Originaldup;

        public string UpdateFlag;

        public string[] itemType;

        public string[] ReportNameInvoice;

        /// <summary>
        /// Holds the last error text built in a catch block; the same text is shown to the user and
        /// written to the exception log.
        /// </summary>
        private string LogMessage;
        public DateTime SDate;
        public DateTime EDate;
        public string strSDate;
        public string strEDate;

        private DataTable dt = new DataTable();

        private System.ComponentModel.IContainer components = null;

        private GroupBox gbWork;
        private ComboBox cmbFilter;
        private Panel pnlFooter;
        private Button btnFilter;
        private Panel pnlHeader;
        private Label lblHeader;
        private GroupBox gbWork1;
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
        private Button button1;
        private Label label1;
        private TextBox txtDiscount;
        private ComboBox cmbDiscountSign;
        private Label label81;
        private CheckBox chkWhatsapp;
        private ComboBox cmbItemCategory;
        private Label label23;
        private ComboBox cmbCategory;
        private Label label29;
        private ComboBox cmbFilterByInvoices;
        private Label label6;
        private ComboBox cmbinvoicetype;
        private Label label7;
        private ComboBox cmbCustomerType;
        private Button button3;
        private ComboBox cmbFieldType;
        private ComboBox cmbMSME;
        private Label label32;
        private TextBox txtAccSubType;
        private TextBox txtSalesType;
        private Label label16;
        private TextBox txtState;
        private CheckBox chkwhatsappnew;

        #region ConstructorAndDestructor Block

        public frmGInvoiceGARRERELList()
        {
            // Creates and lays out the controls declared above; the filter lists stay empty until
            // the first activation fills them.
            InitializeComponent();
        }

        #endregion

        #region Form Events Block
        /// <summary>
        /// Runs once when the form is first shown, writing start and end log entries around
        /// applying the theme and user rights; activation repeats the theme and rights step on its
        /// full setup path.
        /// </summary>
        private void frmGInvoiceGARRERELList_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                // Applies the current user rights list to this form's controls.
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // The message joins form name, method name, exception message and source, so the
                // log entry shows where the failure happened; the user sees the same text.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears and refills the report choice list, so repeated calls never duplicate items, then
        /// selects the default report and resets the sort order choice.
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
                cmbPrintList.Items.Add("Transport Sticker");
                cmbPrintList.Items.Add("Invoice Trasport");
                cmbPrintList.Items.Add("Challan Trasport");
                // The dashed separators are ordinary items, so they can be selected like any
                // report name.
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
                cmbPrintList.Items.Add("-------------");
                cmbPrintList.Items.Add("InvoiceList");
                cmbPrintList.Items.Add("InvoiceList1");
                cmbPrintList.Items.Add("InvoiceDetail");
                cmbPrintList.Items.Add("CustomerWiseSummary");
                cmbPrintList.Items.Add("AgentWiseSummary");
                
                cmbPrintList.Items.Add("Customer Sales Register");
                cmbPrintList.Items.Add("Cust Due List");
                cmbPrintList.Items.Add("Cust Due List-PDF");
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
                cmbPrintList.Items.Add("-------------");
                cmbPrintList.Items.Add("BillWise Interest");
                cmbPrintList.Items.Add("BillWise Profit");

                // Reads key DefaultrReport from the Invoice section of the company INI file,
                // falling back to "Invoice" when the key is absent, and puts that name in the
                // combo text.
                string DefaultrReport = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "DefaultrReport", "Invoice");
                cmbPrintList.Text = DefaultrReport;

                cmbOrderBy.Items.Clear();
                cmbOrderBy.Items.Add("Date");                
                cmbOrderBy.Items.Add("InvNo");                
                // Sort order always starts at the first item, Date.
                cmbOrderBy.Text = cmbOrderBy.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Sets the print preview check box from the PrintPreview key of the DBSalesGInvoiceList
        /// INI section.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string Key_Value = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "PrintPreview", "");
                
                // Only the exact values "T" and "F" change the check box; a missing key reads as
                // an empty string and, like any other value, leaves the current state as it was.
                if (Key_Value == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (Key_Value == "F")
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
        /// Binds the category combo to the data-layer category table, with row 0 turned into an
        /// all-categories entry.
        /// </summary>
        public void fill_combocategory()
        {
            try
            {
                DataTable Dt = new DataTable();
                // The row added here is later overwritten with ---ALL--- and id 0, giving the
                // combo an all-categories choice at index 0, which is then selected.
                Dt.Rows.Add();
                Program.ObjItemDL.ReadAll_Category("A", 1, ref Dt);
                Dt.Rows[0]["CM_Name"] = "---ALL---";
                Dt.Rows[0]["CM_Id"] = "0";
                if (Dt.Rows.Count > 0)
                {
                    cmbCategory.DisplayMember = "CM_Name";
                    cmbCategory.ValueMember = "CM_Id";
                    // DisplayMember and ValueMember are set before DataSource, so the combo shows
                    // CM_Name and returns CM_Id as soon as the table is attached.
                    cmbCategory.DataSource = Dt;
                    cmbCategory.SelectedIndex = 0;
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
        /// Same pattern as the category combo, using item-category group rows shown by IM_ItemName
        /// and keyed by IM_ItemId, with index 0 as ---ALL--- and id 0.
        /// </summary>
        public void Fill_ComboItemCategory()
        {
            try
            {
                DataTable Dt = new DataTable();               
                Dt.Rows.Add();
                Program.ObjItemDL.ReadItem_CategoryGroup(ref Dt);
                Dt.Rows[0]["IM_ItemName"] = "---ALL---";
                Dt.Rows[0]["IM_ItemId"] = "0";
                if (Dt.Rows.Count > 0)
                {
                    cmbItemCategory.DisplayMember = "IM_ItemName";
                    cmbItemCategory.ValueMember = "IM_ItemId";
                    cmbItemCategory.DataSource = Dt;
                    cmbItemCategory.SelectedIndex = 0;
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
        /// Binds the sales-account combo to the accounts read for the sales group and the GST
        /// sales-return account, with row 0 overwritten as ---ALL--- and id 0.
        /// </summary>
        public void fill_comboSales1()
        {
            try
            {
                DataTable Dt = new DataTable();
                int i = 0;
                
                Dt.Rows.Add();
                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpSales.ToString(), 0, 0, "0", "G", Program.oGlobal.GSTSalesRetrunAcc.ToString().ToString(), ref Dt);
                // These lower-case column names and the mixed-case names given to DisplayMember
                // and ValueMember refer to the same columns, because DataTable column lookup falls
                // back to a case-insensitive match.
                Dt.Rows[0]["am_accname"] = "---ALL---";
                Dt.Rows[0]["am_accid"] = "0";
                
                if (Dt.Rows.Count > 0)
                {
                    cmbsales.DisplayMember = "AM_AccName";
                    cmbsales.ValueMember = "AM_AccId";
                    cmbsales.DataSource = Dt;                    
                }
              
                // Selects index 0, the ---ALL--- entry; this line runs outside the row-count
                // check.
                cmbsales.SelectedIndex = i;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs each time the form gains focus, including on return from another form. A pending
        /// GvId and intRow refresh one grid row; otherwise UpdateAFlag "T" rebuilds all filters and
        /// refills the grid, and any other flag value refills the grid only.
        /// </summary>
        private void frmGInvoiceGARRERELList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // The print button is made visible on every activation, whichever path follows.
                btnPrintNew.Visible = true;
                if (GvId != 0 && intRow >= 0)
                {
                    Update_FillGV();
                    // Both values are cleared after the refresh, so the next activation takes the
                    // normal path instead of refreshing the same row again.
                    GvId = 0;
                    intRow = -1;
                }
                else
                {
                    // FilterFlag stays "F" while the combos below are filled and becomes "T" only
                    // after the grid has been refilled.
                    FilterFlag = "F";
                    if (UpdateAFlag == "T")
                    {
                        AmiTheme2016.ApplyTheme(this);
                        Program.oGlobal.UserStatus(this, Program.LstUserRights);

                        // Grid columns are added on this path before any of the grid fills below.
                        AddColumns();

                        // The search field defaults to Customer; the other choice is Haste.
                        cmbFilter.Items.Clear();
                        cmbFilter.Items.Add("Customer");
                        cmbFilter.Items.Add("Haste");                       
                        cmbFilter.Text = cmbFilter.Items[0].ToString();
                                               
                        // The amount field defaults to BillAmt; the other choice is PendingAmt.
                        cmbFieldType.Items.Clear();
                        cmbFieldType.Items.Add("BillAmt");
                        cmbFieldType.Items.Add("PendingAmt");
                        cmbFieldType.Text = cmbFieldType.Items[0].ToString();

                        Fill_ComboPrint();
                        Fill_ComboUser();
                        With_Address_CheckBox();

                        // Pressing Esc on the form triggers btnCancel.
                        CancelButton = btnCancel;

                        #region For Weldano Period and weldano Period

                        // Period mode comes from the INI Period key, default "D": "M" shows the
                        // current month, and any other value shows a date range ending today.
                        string Key_ValPeriod = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "Period", "D");
                        // PeriodDays defaults to 7; a value that is not an integer makes
                        // Int32.Parse throw, which skips all remaining setup and ends in the catch
                        // block at the bottom.
                        int Key_ValPeriodDays = Int32.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "PeriodDays", "7"));
                        if (Key_ValPeriod == "M")
                        {
                            // In month mode both dates are first set to now, and the period is
                            // then switched from DATEWISE to MONTHWISE.
                            amPeriod.FromDate = Convert.ToDateTime(DateTime.Now);                            
                            amPeriod.ToDate = Convert.ToDateTime(DateTime.Now);                            
                            amPeriod.Period = "DATEWISE";
                            amPeriod.Period = "MONTHWISE";
                           
                        }
                        else
                        {
                            amPeriod.Period = "DATEWISE";
                            string Month = DateTime.Now.Month.ToString();
                            string Year = DateTime.Now.Year.ToString();
                            int i = DateTime.Now.Day;
                            string StrFormDate;
                            // Example with PeriodDays 7: on the 20th the range starts on the 13th;
                            // on the 5th, or on the 7th itself, the day is not greater than 7, so
                            // the range starts on the 1st and stays inside the current month.
                            if (i > Key_ValPeriodDays)
                            {
                                // The date is built as day/month/year text and is parsed below
                                // with that exact day/month/year pattern.
                                StrFormDate = (i - Key_ValPeriodDays) + "/" + Month + "/" + Year;
                            }
                            else
                            {
                                StrFormDate = "01/" + Month + "/" + Year;

                            }
                            // The d/M/yyyy pattern accepts one- or two-digit day and month,
                            // matching the unpadded text built above and the padded "01", and
                            // InvariantCulture keeps the parse independent of the machine's date
                            // settings.
                            amPeriod.FromDate = DateTime.ParseExact(StrFormDate, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                            amPeriod.ToDate = DateTime.Now;

                        }

                        #endregion

                        #region For MSME

                        // Each fixed list below is cleared before it is filled, so repeated full
                        // activations never duplicate items, and most are reset to their first
                        // entry.
                        cmbMSME.Items.Clear();
                        cmbMSME.Items.Add("MSME");
                        cmbMSME.Items.Add("Yes");
                        cmbMSME.Items.Add("No");
                        cmbMSME.Text = cmbMSME.Items[0].ToString();

                        #endregion

                        #region Cash/Credit
                        cmbCashCredit.Items.Clear();
                        cmbCashCredit.Items.Add("Cash/Credit");
                        cmbCashCredit.Items.Add("Cash");
                        cmbCashCredit.Items.Add("Credit");
                        cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                        #endregion

                        #region Received Challan

                        cmbyesno.Items.Clear();
                        // The first entry of this and the similar lists below is an all-style
                        // choice, and each list starts on it.
                        cmbyesno.Items.Add("--ALL--");
                        cmbyesno.Items.Add("Received Challan");
                        cmbyesno.Items.Add("Not Received");
                        cmbyesno.Text = cmbyesno.Items[0].ToString();
                        #endregion

                        #region Local/OutStation
                        cmbLocalOutStation.Items.Clear();
                        cmbLocalOutStation.Items.Add("Local & OutStation");
                        cmbLocalOutStation.Items.Add("Local");
                        cmbLocalOutStation.Items.Add("OutStation");
                        cmbLocalOutStation.Text = cmbLocalOutStation.Items[0].ToString();
                        #endregion

                        #region GSTRegistered/UnRegistered
                        cmbRegisterd.Items.Clear();
                        cmbRegisterd.Items.Add("--ALL--");
                        cmbRegisterd.Items.Add("Registered");
                        cmbRegisterd.Items.Add("UnRegistered");
                        cmbRegisterd.Items.Add("Composition");
                        cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();

                        #endregion

                        #region InvoiceType
                        cmbinvoicetype.Enabled = true;
                        cmbinvoicetype.Items.Clear();
                        cmbinvoicetype.Items.Add("--ALL--");
                        cmbinvoicetype.Items.Add("Regular Invoice");
                        cmbinvoicetype.Items.Add("Proforma Invoice");
                        // Invoice type starts on index 1, Regular Invoice, rather than on --ALL--.
                        cmbinvoicetype.Text = cmbinvoicetype.Items[1].ToString();
                        #endregion

                        #region CustomerType
                        cmbCustomerType.Items.Clear();
                        cmbCustomerType.Items.Add("--ALL--");
                        cmbCustomerType.Items.Add("WholeSale");
                        cmbCustomerType.Items.Add("Retailer");
                        cmbCustomerType.Text = cmbCustomerType.Items[0].ToString();
                        #endregion

                        #region For cmbsendSMS

                        cmbsendSMS.Items.Clear();
                        cmbsendSMS.Items.Add("L.R.No");
                        cmbsendSMS.Items.Add("DueBill");
                        // The SMS type list starts on L.R.No, its first entry.
                        cmbsendSMS.Text = cmbsendSMS.Items[0].ToString();

                        #endregion

                        #region For Discount SIGN
                        cmbDiscountSign.Items.Clear();
                        cmbDiscountSign.Items.Add("<");
                        cmbDiscountSign.Items.Add("<=");
                        cmbDiscountSign.Items.Add("=");
                        cmbDiscountSign.Items.Add(">");
                        cmbDiscountSign.Items.Add(">=");
                        // The discount comparison sign starts on "=", index 2 of the five
                        // operators.
                        cmbDiscountSign.Text = cmbDiscountSign.Items[2].ToString();
                        #endregion

                        // The item-category and sales-account combos are bound here from
                        // data-layer tables, each with ---ALL--- at index 0.
                        Fill_ComboItemCategory();
                        fill_comboSales1();

                        #region Paid type

                        cmbPaidType.Items.Clear();
                        cmbPaidType.Items.Add("----All Bills----");
                        cmbPaidType.Items.Add("Paid Bills");
                        cmbPaidType.Items.Add("PartPaid Bills");
                        cmbPaidType.Items.Add("UnPaid Bills");
                        cmbPaidType.Items.Add("Fully UnPaid Bills");
                        cmbPaidType.Items.Add("Due Bills");
                        cmbPaidType.Items.Add("ManualClear Bill");
                        // Paid type starts on its all-bills entry; the other six entries narrow
                        // the list by payment state.
                        cmbPaidType.Text = cmbPaidType.Items[0].ToString();

                        #endregion

                        #region Commission
                        cmbCommission.Items.Clear();
                        cmbCommission.Items.Add("----All Bills----");
                        cmbCommission.Items.Add("Generated");
                        cmbCommission.Items.Add("UnGenerate");
                        cmbCommission.Text = cmbCommission.Items[0].ToString();
                        #endregion

                        #region FilterByInvoices
                        cmbFilterByInvoices.Items.Clear();
                        cmbFilterByInvoices.Items.Add("----All Bills----");
                        cmbFilterByInvoices.Items.Add("Generated/UnGenerated Invoices");
                        cmbFilterByInvoices.Items.Add("Cancelled EInvoices");
                        cmbFilterByInvoices.Text = cmbFilterByInvoices.Items[0].ToString();
                        #endregion

                        #region Category
                        // The item-category and category combos are bound here, before the grid is
                        // filled.
                        Fill_ComboItemCategory();
                        fill_combocategory();
                        #endregion

                        #region Check Box
                        Fill_PrintPreview_CheckBox();                        
                        #endregion

                        // The grid is filled only after every filter control holds its default
                        // value.
                        Fill_InviceGridView();
                        FilterFlag = "T";
                    }
                    else
                    {
                        // Setting the flag back to "T" means the rebuild is skipped for this one
                        // activation only.
                        UpdateAFlag = "T";
                        Fill_InviceGridView();
                    }

                    // These steps run on both the full setup and refill-only paths: the all radio
                    // button is selected, focus moves to the period picker and the second period
                    // control is hidden.
                    rdall.Checked = true;
                    amPeriod.Focus();
                    amisysPeriod1.Visible = false;

                    #region right click menu
                    // The context menu strip is global and shared, so on each activation it is
                    // cleared and refilled with this form's handlers before being attached to the
                    // grid; without the clear, items added by other forms or by earlier
                    // activations would remain.
                    Program.oGlobal.CMenuStrip.Items.Clear();
                    Program.oGlobal.CMenuStrip.Items.Add("&Update Commission", null, new EventHandler(this.BtnUpAComm_Click));
                    Program.oGlobal.CMenuStrip.Items.Add("&Generate Commission", null, new EventHandler(this.btnGenerateComm_Click));
                    Program.oGlobal.CMenuStrip.Items.Add("&Rcvd", Resources.Rcvd, new EventHandler(this.btnRCVD_Click));
                    Program.oGlobal.CMenuStrip.Items.Add("&SMS", Resources.SMS, new EventHandler(this.btnSMSSeviceNew_Click));
                    Program.oGlobal.CMenuStrip.Items.Add("&Update LRNo", null, new EventHandler(this.btnUpdateLRNo_Click));
                    Program.oGlobal.CMenuStrip.Items.Add("&Edit", Resources.Edit, new EventHandler(this.btnEdit_Click));
                    Program.oGlobal.CMenuStrip.Items.Add("&Delete", Resources.Delete, new EventHandler(this.btnDelete_Click));
                    Program.oGlobal.CMenuStrip.Items.Add("&Print", Resources.Print, new EventHandler(this.btnPrintNew_Click));
                    dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip; 
                    #endregion

                    // Set again here so that the refill-only path, which set the flag to "F"
                    // above, also ends with "T".
                    FilterFlag = "T";

                    Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
                }
            }

            catch (Exception ex)
            {
                // Any exception during activation, including a bad PeriodDays value, stops the
                // remaining setup; the message is shown and logged, and the form stays open with
                // whatever was filled so far.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
    }
}
