/*
 * Lists sales invoices in a grid and lets the user filter, reload and act on them. Activated
 * either refreshes a single row, when GvId and intRow were set from outside, or builds the form
 * once (grid columns, filter and print combos, and a default period from the company INI file) and
 * then loads the list. Fill_InviceGridView copies every filter control into the one InvoiceFilter
 * instance, turning display texts into codes, and hands it to FillGV. Keys in the
 * DBSalesGInvoiceList INI section supply the period, order flag, print preview and address
 * defaults. Most methods catch their own exceptions, show the message and write it to the
 * exception log.
 */
using ABM6_Account;
using Weldano;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using CrystalDecisions.Shared;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoicePrirotorList : Form
    {
        public long InvoiceId;
        /// <summary>
        /// When this is non-zero and intRow is at or above 0, the next activation takes the
        /// single-row refresh path instead of reloading the list. Activated sets it back to 0
        /// afterwards.
        /// </summary>
        public long GvId;
        private ABM6_Account.Account objAcc = new ABM6_Account.Account();

        public int UpdateId;
        /// <summary>
        /// This is the row index paired with GvId, and Activated sets it to -1 after a row refresh.
        /// While it still holds its default of 0, only GvId decides whether the refresh path runs.
        /// </summary>
        public int intRow;
        public string DataField;
        public string DataValue;
        public string InvoiceType;
        public string Originaldup;
        public string UpdateFlag;
        public string UpdateAFlag = "T";
        /// <summary>
        /// Set to true once the full build has run. The build therefore happens at most once per
        /// form instance, even while UpdateAFlag stays "T".
        /// </summary>
        private bool FormBuilt = false;
        /// <summary>
        /// One filter object is reused for every fill. Fill_InviceGridView overwrites its
        /// properties from the controls before each FillGV call, so any property it does not set
        /// keeps the value from the previous fill.
        /// </summary>
        InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
        public string[] itemType;
        public string[] ReportNameInvoice;
        string LogMessage;
        ToolTip DescTip = new ToolTip();
        /// <summary>
        /// Set to "F" at the start of each activation and back to "T" once the activation work is
        /// done.
        /// </summary>
        public string FilterFlag = "F";
        public DateTime SDate;
        public DateTime EDate;
        /// <summary>
        /// Fill_InviceGridView sets strSDate and strEDate from the period picker as yyyy-MM-dd
        /// text. This happens before the payment-days shift, so strEDate can differ from the
        /// filter's ToDate.
        /// </summary>
        public string strSDate;
        public string strEDate;
        public string MailId = "";
        string WhatsAppNo = "";
        /// <summary>
        /// fill_comboSales1 declares its own local dt, so building the sales combo does not touch
        /// this table.
        /// </summary>
        DataTable dt = new DataTable();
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
        /// <summary>
        /// A single picker serves two purposes: its selected id goes to CustId or to HasteId,
        /// depending on the text in cmbFilter.
        /// </summary>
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
        /// <summary>
        /// This is the main invoice period. Its FromDate, ToDate, MonthName and MonthId all feed
        /// the filter, and Fill_InviceGridView can write a widened range back into it.
        /// </summary>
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

        public frmGInvoicePrirotorList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Applies the theme and the user's rights when the form loads. Activated applies both
        /// again on every activation. An exception is shown to the user and logged rather than
        /// rethrown.
        /// </summary>
        private void frmGInvoicePrirotorList_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the print choices in fixed groups separated by dashed entries, which are ordinary
        /// items in the list. It then selects the default from the DefaultrReport key of the
        /// Invoice section, passing "Invoice" as the fallback value of the read. Last, it fills the
        /// order-by combo and selects its first item, Date.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                //Combo for Print Option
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
                cmbPrintList.Items.Add("Customer Sales Register");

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

                string strINIRecord = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "DefaultrReport", "Invoice");

                cmbPrintList.Text = strINIRecord;

                //Combo for Order By
                cmbOrderBy.Items.Clear();
                cmbOrderBy.Items.Add("Date");
                cmbOrderBy.Items.Add("InvNo");
                cmbOrderBy.Text = cmbOrderBy.Items[0].ToString();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region "CheckBox Print Preview"

        /// <summary>
        /// CheckBox Print Preview 
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string strINIRecord = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "PrintPreview", "");
                if (strINIRecord == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                if (strINIRecord == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion //CheckBox Print Preview

        /// <summary>
        /// Binds the sales-account combo to a table whose row 0 carries the label "---ALL---" and
        /// the id "0". Fill_InviceGridView later parses the selected value with long.Parse, so that
        /// row yields SalesId 0.
        /// </summary>
        public void fill_comboSales1()
        {
            try
            {
                DataTable dt = new DataTable();
                // This local intRow shadows the field of the same name, so the field that
                // Activated tests is not changed here. Index 0 selects the "---ALL---" row.
                int intRow = 0;
                // A row is added before the read, and row 0 then receives the ALL label and id
                // below.
                dt.Rows.Add();
                //Filteter So That IGST SALES RETURN WILL NOT GET SHOW IN ACCOUNT BECAUSE WE JUST USE 3 ACCOUNT
                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpSales.ToString(), 0, 0, "0", "G", Program.oGlobal.GSTSalesRetrunAcc.ToString(), ref dt);
                dt.Rows[0]["am_accname"] = "---ALL---";
                dt.Rows[0]["am_accid"] = "0";
                if (dt.Rows.Count > 0)
                {
                    cmbsales.DisplayMember = "AM_AccName";
                    cmbsales.ValueMember = "AM_AccId";
                    cmbsales.DataSource = dt;
                }
                cmbsales.SelectedIndex = intRow;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs on every activation and takes one of three paths: a single-row refresh when GvId
        /// and intRow have been set, the one-time build, or a plain reload with the current
        /// filters. Only the last two go on to rebuild the context menu.
        /// </summary>
        private void frmGInvoicePrirotorList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                btnPrintNew.Visible = true;
                // Update_FillGV runs with GvId and intRow as they were set. Resetting both
                // afterwards makes the next activation take the normal paths again.
                if (GvId != 0 && intRow >= 0)
                {
                    Update_FillGV();
                    GvId = 0;
                    intRow = -1;
                    return;
                }


                FilterFlag = "F";
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // "T" on the first activation means every combo, column, period and print option
                // is built. Later activations, or any other value, reload the grid only with the
                // filters as the user left them, and the flag is restored to "T".
                if (UpdateAFlag == "T" && !FormBuilt)
                {
                    AddColumns();

                    cmbFilter.Items.Clear();
                    cmbFilter.Items.Add("Customer");
                    cmbFilter.Items.Add("Haste");
                    cmbFilter.Text = cmbFilter.Items[0].ToString();

                    Fill_ComboPrint();
                    Fill_ComboUser();
                    With_Address_CheckBox();
                    CancelButton = btnCancel;


                    // A Period value of "M" starts the picker in month mode. Any other value gives
                    // a date range that ends today, with its length taken from PeriodDays, whose
                    // default is 7. The int.Parse of that value throws on non-numeric text, and
                    // the catch below then shows the error.
                    string Period = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "Period", "D");
                    int days = int.Parse(ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "PeriodDays", "7"));
                    if (Period == "M")
                    {
                        amPeriod.FromDate = Convert.ToDateTime(DateTime.Now);
                        amPeriod.ToDate = Convert.ToDateTime(DateTime.Now);
                        amPeriod.Period = "DATEWISE";
                        amPeriod.Period = "MONTHWISE";
                    }
                    else
                    {
                        amPeriod.Period = "DATEWISE";
                        string CurrentMonth = DateTime.Now.Month.ToString();
                        string CurrentYear = DateTime.Now.Year.ToString();

                        int day = DateTime.Now.Day;
                        string fromday;
                        // The start date never leaves the current month. On day 20 with 7 days the
                        // start is day 13; on day 5 with 7 days it clamps to day 1.
                        if (day > days)
                        {
                            fromday = (day - days) + "/" + CurrentMonth + "/" + CurrentYear;

                        }
                        else
                        {
                            fromday = "01/" + CurrentMonth + "/" + CurrentYear;
                        }
                        // The string is built as day/month/year and parsed with that exact
                        // format, whatever the current culture.
                        amPeriod.FromDate = DateTime.ParseExact(fromday, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        amPeriod.ToDate = DateTime.Now;
                    }
                    // In each of these combos the first item is the no-filter choice.
                    // Fill_InviceGridView compares the exact item texts, so renaming an item here
                    // needs the same change there.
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

                    //cmbLocalOutStation
                    cmbLocalOutStation.Items.Clear();
                    cmbLocalOutStation.Items.Add("Local & OutStation");
                    cmbLocalOutStation.Items.Add("Local");
                    cmbLocalOutStation.Items.Add("OutStation");
                    cmbLocalOutStation.Text = cmbLocalOutStation.Items[0].ToString();

                    //cmbRegisterd
                    cmbRegisterd.Items.Clear(); //BILL TYPE
                    cmbRegisterd.Items.Add("--ALL--");
                    cmbRegisterd.Items.Add("Registered");
                    cmbRegisterd.Items.Add("UnRegistered");
                    cmbRegisterd.Items.Add("Composition");
                    cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();

                    //cmbsendSMS
                    cmbsendSMS.Items.Clear();
                    cmbsendSMS.Items.Add("L.R.No");
                    cmbsendSMS.Items.Add("DueBill");
                    cmbsendSMS.Text = cmbsendSMS.Items[0].ToString();

                    // The sales combo must be bound before the grid is filled, because
                    // Fill_InviceGridView reads cmbsales.SelectedValue.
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

                    //Comm CheckBox
                    cmbCommission.Items.Clear();
                    cmbCommission.Items.Add("----All Bills----");
                    cmbCommission.Items.Add("Generated");
                    cmbCommission.Items.Add("UnGenerate");
                    cmbCommission.Text = cmbCommission.Items[0].ToString();

                    Fill_PrintPreview_CheckBox();

                    // The grid is filled only after every combo has its items and default text,
                    // since each combo's text becomes part of the filter.
                    Fill_InviceGridView();
                    FilterFlag = "T";
                    FormBuilt = true;
                }
                else
                {
                    UpdateAFlag = "T";
                    Fill_InviceGridView();
                }
                // Runs on both the build path and the reload path. It resets the commission radio
                // choice to all and leaves the received-date picker hidden.
                rdall.Checked = true;
                amPeriod.Focus();
                amisysPeriod1.Visible = false;

                // Program.oGlobal owns the context menu, and the menu is shared. It is therefore
                // cleared and refilled with this form's handlers on each activation before being
                // attached to the grid.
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

                FilterFlag = "T";
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region "FILL GRIDVIEW"

        /// <summary>
        /// Translates each filter control into ObjInvoiceFilter and then calls FillGV. A reversed
        /// invoice-number range is swapped into order. A From amount greater than To shows a
        /// message and stops before FillGV.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                DateTime dtF, dtT;

                // When the last-year box is checked and the period is not DATEWISE, the range from
                // GET_Date replaces the picker's dates. That range is written back into amPeriod,
                // so the picker shows the widened range.
                if (chkshowLastyer.Checked)
                {
                    if (amPeriod.Period != "DATEWISE")
                    {
                        dtF = amPeriod.FromDate;
                        dtT = amPeriod.ToDate;
                        GET_Date(ref dtF, ref dtT);

                        // With 30 in the payment-days box, the end date becomes the due-date
                        // picker's value minus 30 days. A blank box or 0 leaves the end date
                        // alone.
                        if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0")
                        {
                            int ii = int.Parse(txtPaymentDays.Text.ToString());
                            dtT = dtpDueDate.Value;
                            dtT = dtT.AddDays(-ii);
                        }
                        

                        amPeriod.FromDate = dtF;
                        amPeriod.ToDate = dtT;
                    }
                }
                dtF = amPeriod.FromDate;
                strSDate = dtF.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = dtF;
                dtT = amPeriod.ToDate;
                strEDate = dtT.ToString("yyyy-MM-dd");
                // The same payment-days shift is applied again here. As a result, the filter's
                // ToDate follows the due date whenever the box holds a non-zero number, whatever
                // the period mode. Non-numeric text makes int.Parse throw, and the fill then ends
                // in the catch block.
                if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0")
                {
                    int i = int.Parse(txtPaymentDays.Text.ToString());
                    dtT = dtpDueDate.Value;
                    dtT = dtT.AddDays(-i);
                }

                ObjInvoiceFilter.ToDate = dtT;
                ObjInvoiceFilter.DueDate = dtpDueDate.Value;
                // The sort order comes from the OrderFlag INI key, whose default is "D". It is not
                // read from cmbOrderBy.
                ObjInvoiceFilter.OrderByFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "OrderFlag", "D");
                // "User" is the placeholder text, and it maps to UserId 0. Any other text assumes
                // the selected item is a AmisysItem.
                if (CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((AmisysItem)CmbUser.SelectedItem).Value;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }

                if (txtCity.Text != "")
                    ObjInvoiceFilter.City = txtCity.Text.ToString();
                else
                    ObjInvoiceFilter.City = "";

                string strWhere;
                string strSNo = "0", strENo = "0";
                // A range is typed as start-end. For "120-105" the parts are swapped to 105 and
                // 120. For "-50" the start stays "0". For "50-" the end stays "0", so the swap
                // gives 0 to 50. Both ends then go through GetInvoiceNumber.
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    string str = txtInvoiceNo.Text.ToString();
                    if (str.Contains("-"))
                    {
                        int s = str.Length;
                        int s1 = str.IndexOf("-");
                        if (s1 > 0) strSNo = str.Substring(0, s1);
                        if (s != s1 + 1) strENo = str.Substring(s1 + 1);
                        string ts;
                        if (long.Parse(strSNo) > int.Parse(strENo))
                        {
                            ts = strSNo;
                            strSNo = strENo;
                            strENo = ts;
                        }
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strSNo));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strENo));
                    }
                    else
                    {
                        // A single number serves as both the start and the end of the range.
                        strSNo = txtInvoiceNo.Text;
                        strENo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strSNo));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strENo));
                    }
                }
                else
                {
                    // An empty box clears InvoiceNo only. strStartNum and strEndNum keep the
                    // values from the previous fill.
                    strWhere = "";
                    ObjInvoiceFilter.InvoiceNo = strWhere;
                }

                // One picker serves both filters. The id is given to CustId or HasteId according
                // to cmbFilter, and the other id is cleared.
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

                // The agent picker's selected id is passed on as it stands.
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

                // The bill-type and GST-type combo texts are sent as they are, and the ALL choices
                // are mapped to empty strings.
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

                // The location and commission choices map to single letters: Local gives "L",
                // OutStation "O", Generated "T" and UnGenerate "F". Any other text gives an empty
                // string.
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


                // -1 marks an amount bound as unset. A lone "." in either box sets the bound to -1
                // instead of failing to parse. When From is greater than To, a message is shown
                // and the grid is not filled.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                    else if (Convert.ToDouble(txtAmountFrom.Text.ToString()) > Convert.ToDouble(txtAmountTo.Text.ToString()))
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
                    // With only From filled, for example 100 with To blank, AmountFrom is 100 and
                    // AmountTo becomes -1 below.
                    if (txtAmountFrom.Text.Length > 0)
                    {
                        ObjInvoiceFilter.AmountFrom = Convert.ToDouble(txtAmountFrom.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                }
                // The upper bound follows the same rules as the lower one. With From 500 and To
                // 100, the lower-bound check has already returned before this point.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountTo = -1;
                    }
                    else if (Convert.ToDouble(txtAmountTo.Text.ToString()) < Convert.ToDouble(txtAmountFrom.Text.ToString()))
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
                    if (txtAmountTo.Text.Length > 0)
                    {
                        ObjInvoiceFilter.AmountTo = Convert.ToDouble(txtAmountTo.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountTo = -1;
                    }
                }
                // SalesId is the bound account id of the selected sales row. The ALL row gives 0.
                ObjInvoiceFilter.SalesId = long.Parse(cmbsales.SelectedValue.ToString());
                if (txtTransport.Text.Length > 0)
                {
                    ObjInvoiceFilter.TransportName = txtTransport.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.TransportName = "";
                }

                // Only the exact texts Cash and Credit are passed on. The combined first item maps
                // to an empty string.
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

                // The select-all box is cleared on every fill, before the new rows are loaded.
                chkSelectAll.Checked = false;
                // Challan status maps to "Y" for received, "N" for not received, and an empty
                // string for all.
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

                // Set to "T" or "F" from checkBox1, which travels with the received-date range
                // below.
                if (checkBox1.Checked == true)
                {
                    ObjInvoiceFilter.LastYearFlagRcvdDate = "T";
                }
                else
                {
                    ObjInvoiceFilter.LastYearFlagRcvdDate = "F";
                }

                // The received-date range is always taken from amisysPeriod1, even though
                // Activated hides that control.
                ObjInvoiceFilter.RFromDate = amisysPeriod1.FromDate;
                ObjInvoiceFilter.RToDate = amisysPeriod1.ToDate;

                // DateWise and AmiMonthId carry the picker's month selection, alongside the plain
                // From and To dates.
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;
                ObjInvoiceFilter.CommAccId = Program.oGlobal.CommissionAcc;
                //fill datagridview
                FillGV(ObjInvoiceFilter);
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns the picker's range unless the last-year box is checked and the Common Year key
        /// is not 1. In that case the range runs from the first of April to the thirty-first of
        /// March. The start year is the first four characters of Year1, and the end year is the
        /// four characters starting at index 5 of Program.CurrentYear. This method has no catch of
        /// its own, so a parse failure reaches Fill_InviceGridView's handler.
        /// </summary>
        public void GET_Date(ref DateTime dtF, ref DateTime dtT)
        {
            dtF = amPeriod.FromDate;
            dtT = amPeriod.ToDate;
            if (chkshowLastyer.Checked)
            {
                int selId = int.Parse(ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year", "F"));

                if (selId == 1)
                {
                    dtF = amPeriod.FromDate;
                    dtT = amPeriod.ToDate;
                }
                else
                {
                    string strStartDateYear = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year1", "F");
                    string strEndDateYear = Program.CurrentYear;

                    strStartDateYear = strStartDateYear.Substring(0, 4);

                    strEndDateYear = strEndDateYear.Substring(5, 4);

                    dtF = Convert.ToDateTime(strStartDateYear + "-04-01");
                    dtT = Convert.ToDateTime(strEndDateYear + "-03-31");
                }
                //Last year Record Over
            }
        }

        #endregion //FILL GRIDVIEW

        /// <summary>
        /// Rebuilds the grid's columns from the saved layout named DBSalesGInvoiceList, the same
        /// name used as the INI section. AutoGenerateColumns is turned off so that binding a data
        /// source does not add columns beyond that layout.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("DBSalesGInvoiceList", ref dataGridView1, "T");
                dataGridView1.AllowUserToDeleteRows = false;
                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.AllowUserToAddRows = true;
            }

            catch (Exception err)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reads WithAddress from the DBSalesGInvoiceList section. Only the values "T" and "F"
        /// change the box; any other value leaves its state unchanged.
        /// </summary>
        public void With_Address_CheckBox()
        {
            try
            {
                string strINIRecord = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "WithAddress", "");

                if (strINIRecord.ToString() == "T")
                {
                    ChkWithAddress.Checked = true;
                }
                if (strINIRecord.ToString() == "F")
                {
                    ChkWithAddress.Checked = false;
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
