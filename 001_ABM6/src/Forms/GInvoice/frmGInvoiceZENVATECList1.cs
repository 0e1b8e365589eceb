/*
 * Invoice list window where the user sets a period and many filters; the filters are copied into
 * one invoice filter object, which is handed to FillGV to fill the grid. The Activated handler
 * does most of the work. When UpdateAFlag is "T" it builds the grid columns, fills every filter
 * combo, sets the period from the company INI file and then fills the grid. Otherwise it only
 * refills the grid, and when GvId and intRow mark a pending row it calls Update_FillGV instead.
 * Each activation also rebuilds the shared context menu so it points at this form's edit, delete,
 * print and form-received handlers. Each method catches its own exceptions, shows the message and
 * writes it to the exception log, so a failure ends that step without reaching the caller.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using System.Drawing;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceZENVATECList1 : Form
    {
        public frmGInvoiceZENVATECList1()
        {
            InitializeComponent();
        }

        #region "Public Variable
        /// <summary>
        /// GvId and intRow work as a pair. The Activated handler takes its early row-update path
        /// only when GvId is non-zero and intRow is 0 or more, and then resets them to 0 and -1.
        /// </summary>
        public long InvoiceId, GvId;
        public int UpdateId;
        public string DataField, DataValue, InvoiceType, Originaldup;
        public string UpdateFlag;
        public string[] itemType, ReportNameInvoice;
        private string LogMessage, WhatsAppNo = "";
        #endregion

        #region "Private Datamember"
        /// <summary>
        /// Account helper created along with the form.
        /// </summary>
        ABM6_Account.Account objAcc = new ABM6_Account.Account();
        public string UpdateAFlag = "T"; //to know from where it gets updateflag fcvalid.updateflag or update
        /// <summary>
        /// -1 means no grid row is waiting for an update; see the GvId check in the Activated
        /// handler.
        /// </summary>
        public int intRow = -1;
        /// <summary>
        /// A single filter object reused by every Fill_InviceGridView call. Any field a call does
        /// not assign keeps the value from the previous call.
        /// </summary>
        Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();
        /// <summary>
        /// SDate and EDate are public and are not assigned by the methods shown here; strSDate and
        /// strEDate are set on each grid fill.
        /// </summary>
        public DateTime SDate;
        public DateTime EDate;
        public string strSDate;
        public string strEDate;
        ToolTip DescTip = new ToolTip();
        /// <summary>
        /// Set to "F" at the start of each activation and to "T" only after a full setup pass ends.
        /// Other paths leave it at "F".
        /// </summary>
        public string FilterFlag = "F";
        bool blnMailFlag = false;
        public string  MailId = "";
        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        DataTable dt = new DataTable();
        /// <summary>
        /// Static, so one value is shared by every open instance of this form. The two grid focus
        /// handlers set it true on focus and false on losing focus.
        /// </summary>
        private static bool dgFocusFlag = false;
        #endregion

        #region Controls
        private System.ComponentModel.IContainer components = null;
        private Label label6;
        private Panel pnlFooter;
        private Panel pnlHeader;
        private Label lblHeader;
        private GroupBox gbWork;
        private DataGridView dataGridView1;
        private GroupBox gbMain;
        private DataGridViewCheckBoxColumn Check;
        private Button btnInvoiceList1;
        private Button btnInvoiceList;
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
        private Button btnChalln;
        private Button btnInvoiceNew;
        private ComboBox cmbPrintList;
        private CheckBox chkSelectAll;
        private ComboBox cmbsendSMS;
        private TextBox txtSerch;
        private GroupBox gbWork1;
        private ComboBox CmbUser;
        private Button btnPrintNew;
        private CheckBox ChkWithAddress;
        private Label label15;
        private RadioButton radioButton2;
        private RadioButton radioButton1;
        private CheckBox chkHideAddress;
        private Button btnRcvdForm;
        private GroupBox groupBox1;
        private ComboBox cmbRcvdForm;
        private ObbeNix.ObbeNixGrid alstTransport;
        private ObbeNix.ObbeNixGrid alstSaleMan;
        private Label label13;
        private ObbeNix.ObbeNixGrid alstHaste;
        private TextBox txtOrderNo;
        private Label label18;
        private Label label7;
        private TextBox txtChallanNo;
        private ComboBox cmbsales;
        private Label label1;
        private Label label1121;
        private ObbeNix.ObbeNixGrid alstagent;
        private Label label10;
        private Label label2;
        private Button btnFilter;
        private ObbeNix.ObbeNixGrid alstFilter;
        private TextBox txtAmountFrom;
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private TextBox txtInvoiceNo;
        private Label label12;
        private Label label8;
        private DateTimePicker dtpDueDate;
        private TextBox txtAmountTo;
        private Label label9;
        private Label label5;
        private Label label4;
        private Label label3;
        private TextBox txtLrNo;
        private TextBox txtPaymentDays;
        private Label label14;
        private Label label11;
        private TextBox txtCity;
        private Button btnUpdateLRNo;
        private Label label17;
        private TextBox txtCourierNo;
        private Label label16;
        private ObbeNix.ObbeNixGrid alstMajor;
        private Button btnSMSSeviceNew;
        private TextBox txtAgnetCommPer;
        private Button BtnUpAComm;
        private Label label19;
        private ComboBox cmbComm;
        private Label label20;
        private ObbeNix.WeldanoItemListGrid alstItem;
        private ComboBox cmbSubUnderGroup;
        private Label lblManualGroup;
        private Button btnEmail;
        private Label label52;
        private ComboBox cmbRegisterd;
        private ComboBox cmbLocalOutStation;
        private Button btnCopyBill;
        private Button btnRCVD;
        private ComboBox cmbyesno;
        private Label label21;
        private CheckBox chkFency;
        private GroupBox groupBox2;
        private CheckBox chkLogo;
        private CheckBox chkWhatsapp;
        #endregion

        #region Load
        /// <summary>
        /// Only applies the theme and the user rights and writes start and end log lines. Combo
        /// filling and the first grid fill wait for the Activated handler.
        /// </summary>
        private void frmGInvoiceZENVATECList1_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");               
            }
            catch (Exception ex)
            {
                // Message format used by every catch block in the form: the form name, the method
                // name from reflection, the exception message and its source. It is shown to the
                // user and then written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Puts a fixed list of report names in the print combo and selects "Invoice". The
        /// "-------------" entries are ordinary items that split the list into groups, so they can
        /// be selected like any other item.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Invoice");
                cmbPrintList.Items.Add("Invoice1");
                cmbPrintList.Items.Add("ExportInvoice");
                cmbPrintList.Items.Add("Delivery Challan");
                cmbPrintList.Items.Add("Delivery Challan-Rate");
                cmbPrintList.Items.Add("AgentWise OutStanding");
                cmbPrintList.Items.Add("-------------");
                cmbPrintList.Items.Add("GST Summary");
                cmbPrintList.Items.Add("GST Summary-Details");
                cmbPrintList.Items.Add("GST Summary-HSNDetails");
                cmbPrintList.Items.Add("CustWise GST Summary");
                cmbPrintList.Items.Add("CustWise GST Summary-Details");
                cmbPrintList.Items.Add("TCS Summary");
                cmbPrintList.Items.Add("-------------");
                cmbPrintList.Items.Add("InvoiceList");
                cmbPrintList.Items.Add("CustomerWiseSummary");
                cmbPrintList.Items.Add("AgentWiseSummary");
                cmbPrintList.Items.Add("InvoiceDetail");
                cmbPrintList.Items.Add("Cust Due List");
                cmbPrintList.Items.Add("Till Date Cust Due List");
                cmbPrintList.Items.Add("CustWise Outstanding");
                cmbPrintList.Items.Add("Packing Slip");
                cmbPrintList.Items.Add("Transport");
                cmbPrintList.Items.Add("TransportList");
                cmbPrintList.Items.Add("-------------");
                cmbPrintList.Items.Add("E-WayBill-Gen");
                cmbPrintList.Items.Add("E-WayBill-Print");
                cmbPrintList.Items.Add("E-WayBill(ShipTo)-Print");
                cmbPrintList.Items.Add("E-WayBill-Cancel");
                cmbPrintList.Items.Add("E-WayBill-Transport");
                cmbPrintList.Items.Add("E-WayBill-GeneratePDF");
                cmbPrintList.Items.Add("-------------");
                cmbPrintList.Items.Add("Agent OutStanding Detail");
                cmbPrintList.Items.Add("AgentWise CustList");
                cmbPrintList.Items.Add("Agent Summary");
                cmbPrintList.Items.Add("Agent Comm OutStanding");
                cmbPrintList.Items.Add("Agent Comm Summary");
                cmbPrintList.Text = "Invoice";

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Binds the sales account combo to a DataTable and selects index 0. Row 0 is given the
        /// name ---ALL--- and the id 0, so choosing all sends a SalesId of 0 to the filter.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                DataTable dtl = new DataTable();
                int DIndex = 0;
                // The table gets one empty row before the read. After the read the code writes
                // ---ALL--- and "0" into Rows[0], and DIndex 0 selects that row.
                dtl.Rows.Add();
                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpSales.ToString(), 0, 0, "0", "G", Program.oGlobal.GSTSalesRetrunAcc.ToString(), ref dtl);
                dtl.Rows[0]["am_accname"] = "---ALL---";
                dtl.Rows[0]["am_accid"] = "0";
                if (dtl.Rows.Count > 0)
                {
                    // The display and value members use the AM_ prefix in this case, while the row
                    // writes above use am_. DataTable column lookup by name ignores case when no
                    // other column differs only by case.
                    cmbsales.DisplayMember = "AM_AccName";
                    cmbsales.ValueMember = "AM_AccId";
                    cmbsales.DataSource = dtl;
                }
                cmbsales.SelectedIndex = DIndex;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region private Method
        /// <summary>
        /// Runs every time the form gains focus, so each step must be safe to repeat. The early
        /// return, the full setup pass or the refill-only pass is chosen from GvId and intRow
        /// first, then from UpdateAFlag.
        /// </summary>
        private void frmGInvoiceZENVATECList1_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                btnPrintNew.Visible = true;

                // A pending row update skips the filter reset, the full refill and the context
                // menu wiring. The menu built by an earlier activation stays in place.
                if (GvId != 0 && intRow >= 0)
                {
                    Update_FillGV();
                    GvId = 0;
                    intRow = -1;
                    return;
                }

                FilterFlag = "F";

                // "T" means full setup. Any other value means some other code asked for a refill
                // only; the else branch puts the flag back to "T" so the next activation does full
                // setup again.
                if (UpdateAFlag == "T")
                {
                    Weldano.AmiTheme2016.ApplyTheme(this);
                    Program.oGlobal.UserStatus(this, Program.LstUserRights);

                    this.AddColumns();
                    this.Fill_ComboPrint();
                    this.Fill_ComboUser();
                    this.Fill_SubGroupCombo();
                    this.With_Address_CheckBox();
                    this.CancelButton = this.btnCancel;

                    // Period mode comes from the INI file and defaults to "A"; PeriodDays defaults
                    // to 7. A non-numeric PeriodDays makes int.Parse throw, and the catch then
                    // skips the rest of the setup, including the grid fill.
                    string strPeriod = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "Period", "A");
                    int iPerioddays = int.Parse(ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "PeriodDays", "7"));

                    // "M" sets both dates to today and then moves the period control through
                    // DATEWISE to MONTHWISE.
                    if (strPeriod == "M")
                    {
                        amPeriod.FromDate = Convert.ToDateTime(DateTime.Now);
                        amPeriod.ToDate = Convert.ToDateTime(DateTime.Now);
                        amPeriod.Period = "DATEWISE";
                        amPeriod.Period = "MONTHWISE";
                    }
                    else if (strPeriod == "A")
                    {
                        // "A" uses the program-wide from and to dates and picks the all-months
                        // entry in the period control.
                        amPeriod.FromDate = Program.FromDate;
                        amPeriod.ToDate = Program.ToDate;
                        amPeriod.Period = "DATEWISE";
                        amPeriod.Period = "MONTHWISE";
                        amPeriod.Month = "-------All-------";
                    }
                    else
                    {
                        // Any other mode gives a rolling window that ends today. For example, on
                        // day 20 with PeriodDays 7 the start is day 13 of the month. On day 5, or
                        // on day 7 itself, it is day 1, so the window never reaches back into the
                        // previous month.
                        amPeriod.Period = "DATEWISE";
                        string sMonth = DateTime.Now.Month.ToString();
                        string sYear = DateTime.Now.Year.ToString();
                        int iDays = DateTime.Now.Day;
                        string sDate;
                        if (iDays > iPerioddays)
                        {
                            // The date is built as day/month/year text and then read back with a
                            // fixed day/month/year format, whatever the current culture is.
                            sDate = (iDays - iPerioddays) + "/" + sMonth + "/" + sYear;
                        }
                        else
                        {
                            // The day part is the literal "01", which the "d/M/yyyy" pattern
                            // accepts as day 1.
                            sDate = "01" + "/" + sMonth + "/" + sYear;
                        }
                        amPeriod.FromDate = DateTime.ParseExact(sDate, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        amPeriod.ToDate = DateTime.Now;
                    }

                    // Each filter combo is cleared before items are added. Without the clear,
                    // every full setup pass would add the same entries again. The first item is
                    // selected as the default.
                    cmbCashCredit.Items.Clear();
                    cmbCashCredit.Items.Add("Cash/Credit");
                    cmbCashCredit.Items.Add("Cash");
                    cmbCashCredit.Items.Add("Credit");
                    cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

                    cmbsendSMS.Items.Clear();
                    cmbsendSMS.Items.Add("L.R.No");
                    cmbsendSMS.Items.Add("DueBill");
                    cmbsendSMS.Text = cmbsendSMS.Items[0].ToString();

                    cmbRcvdForm.Items.Clear();
                    cmbRcvdForm.Items.Add("FORM TYPE");
                    cmbRcvdForm.Items.Add("FORM APPLICABLE");
                    cmbRcvdForm.Items.Add("FORM RECEIVED");
                    cmbRcvdForm.Items.Add("FORM PENDING");
                    cmbRcvdForm.Text = cmbRcvdForm.Items[0].ToString();

                    cmbComm.Items.Clear();
                    cmbComm.Items.Add("----All Bills----");
                    cmbComm.Items.Add("Comm Generated");
                    cmbComm.Items.Add("Not Generated");
                    cmbComm.Text = cmbComm.Items[0].ToString();

                    cmbyesno.Items.Clear();
                    cmbyesno.Items.Add("--ALL--");
                    cmbyesno.Items.Add("Received Challan");
                    cmbyesno.Items.Add("Not Received");
                    cmbyesno.Text = cmbyesno.Items[0].ToString();

                    // Must run before Fill_InviceGridView. That method parses
                    // cmbsales.SelectedValue, which throws when the combo has not been bound.
                    this.fill_comboSales();

                    cmbPaidType.Items.Clear();
                    cmbPaidType.Items.Add("----All Bills----");
                    cmbPaidType.Items.Add("Paid Bills");
                    cmbPaidType.Items.Add("PartPaid Bills");
                    cmbPaidType.Items.Add("UnPaid Bills");
                    cmbPaidType.Items.Add("Fully UnPaid Bills");
                    cmbPaidType.Items.Add("Due Bills");
                    cmbPaidType.Text = cmbPaidType.Items[0].ToString();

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
                    // Called only after every combo has its default text, because the fill reads
                    // the text of each combo to build the filter.
                    this.Fill_InviceGridView();

                    FilterFlag = "T";

                   
                }
                else
                {
                    UpdateAFlag = "T";
                    this.Fill_InviceGridView();
                }

                amPeriod.Focus();
                // The menu strip lives on Program.oGlobal and is shared with other forms. It is
                // cleared and refilled here so its items call this form's handlers while this form
                // is active.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", global::ABM_6.Properties.Resources.Edit, this.btnEdit_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", global::ABM_6.Properties.Resources.Delete, this.btnDelete_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Print", global::ABM_6.Properties.Resources.Print, this.btnPrintNew_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&RcvdForm", global::ABM_6.Properties.Resources.Rcvd, this.btnRcvdForm_Click);
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;

                // Removing a handler that is not attached does nothing. Removing before adding
                // keeps exactly one GotFocus and one LostFocus handler however many times the form
                // is activated.
                dataGridView1.GotFocus -= new EventHandler(dg_GotFocus);
                dataGridView1.LostFocus -= new EventHandler(dg_LostFocus);
                dataGridView1.GotFocus += new EventHandler(dg_GotFocus);
                dataGridView1.LostFocus += new EventHandler(dg_LostFocus);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private static void dg_GotFocus(object sender, EventArgs e)
        {
            dgFocusFlag = true;
        }

        private static void dg_LostFocus(object sender, EventArgs e)
        {
            dgFocusFlag = false;
        }

        /// <summary>
        /// Copies the state of every filter control into ObjInvoiceFilter and then calls FillGV
        /// with it. A parse failure on any step ends in the catch, and FillGV is not called.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                DateTime dtS = amPeriod.FromDate;
                // strSDate and strEDate keep the period in yyyy-MM-dd form. strEDate comes from
                // the period's end date before any payment-days change, so it can differ from
                // ObjInvoiceFilter.ToDate.
                this.strSDate = dtS.ToString("yyyy-MM-dd");

                ObjInvoiceFilter.FromDate = dtS;

                DateTime dtE = amPeriod.ToDate;
                this.strEDate = dtE.ToString("yyyy-MM-dd");
                int iPaymentDays;
                // With payment days set, the end date comes from the due date picker and not from
                // the period. For example, a due date of the 30th with 15 payment days gives an
                // end date of the 15th. The check compares text, so "00" still passes and
                // subtracts nothing.
                if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0")
                {
                    iPaymentDays = int.Parse(txtPaymentDays.Text.ToString());
                    dtE = dtpDueDate.Value;
                    dtE = dtE.AddDays(-iPaymentDays);
                }

                ObjInvoiceFilter.ToDate = dtE;

                ObjInvoiceFilter.DueDate = dtpDueDate.Value;

                // "User" is the placeholder text and maps to user id 0. Any other text casts
                // SelectedItem to Weldano.AmisysItem and uses its Value, which throws if nothing
                // is selected.
                if (this.CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((Weldano.AmisysItem)CmbUser.SelectedItem).Value;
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

                // Each side of a range starts as "0" and stays "0" when missing. For example,
                // "-25" gives from 0 to 25, and "10-" gives from 10 to 0.
                string sToInv = "0", sInvFrom = "0", sInvTo = "0";

                if (txtInvoiceNo.Text.ToString() != "")
                {
                    string strInvFilter = txtInvoiceNo.Text.ToString();
                    if (strInvFilter.Contains("-") == true)
                    {
                        int iLength = strInvFilter.Length;
                        int iOPIndex = strInvFilter.IndexOf('-');
                        // The text before the dash is used only when the dash is not the first
                        // character, and the text after it only when the dash is not the last
                        // character.
                        if (iOPIndex > 0) sInvFrom = strInvFilter.Substring(0, iOPIndex);
                        if (iLength != iOPIndex + 1) sInvTo = strInvFilter.Substring(iOPIndex + 1);
                        string sTemp = "";
                        // A reversed range is swapped, so "25-10" is looked up as 10 to 25. After
                        // this, "10-" becomes 0 to 10.
                        if (long.Parse(sInvFrom) > int.Parse(sInvTo))
                        {
                            sTemp = sInvFrom;
                            sInvFrom = sInvTo;
                            sInvTo = sTemp;
                        }
                        // The raw text is kept in InvoiceNo, and the two ends, passed through
                        // GetInvoiceNumber, go into strStartNum and strEndNum.
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(sInvFrom));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(sInvTo));
                    }
                    else
                    {
                        // A single number is used as both ends of the range.
                        sInvTo = txtInvoiceNo.Text;
                        sInvFrom = txtInvoiceNo.Text;
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(sInvTo));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(sInvFrom));
                    }
                }
                else
                {
                    string strInvoiceNo = "";
                    ObjInvoiceFilter.InvoiceNo = strInvoiceNo;
                }

                // Each lookup grid passes its SelId directly, whether or not a selection has been
                // made.
                ObjInvoiceFilter.CustId = alstFilter.SelId;
                ObjInvoiceFilter.Cust2Id = alstMajor.SelId;
                ObjInvoiceFilter.Courier = this.txtCourierNo.Text;
                ObjInvoiceFilter.AgentId = alstagent.SelId;
                ObjInvoiceFilter.HasteId = alstHaste.SelId;
                ObjInvoiceFilter.SalesManId = alstSaleMan.SelId;
                ObjInvoiceFilter.TransportId = alstTransport.SelId;
                ObjInvoiceFilter.ItemId = alstItem.SelId;
                ObjInvoiceFilter.TaxTypeId = 10;

                if (this.txtLrNo.Text.Length > 0)
                    ObjInvoiceFilter.LRNo = this.txtLrNo.Text.ToString();
                else
                    ObjInvoiceFilter.LRNo = "";

                if (this.txtOrderNo.Text.Length > 0)
                    ObjInvoiceFilter.OrderNo = this.txtOrderNo.Text.ToString();
                else
                    ObjInvoiceFilter.OrderNo = "";

                if (this.txtChallanNo.Text.Length > 0)
                    ObjInvoiceFilter.ChallanNo = this.txtChallanNo.Text.ToString();
                else
                    ObjInvoiceFilter.ChallanNo = "";

                ObjInvoiceFilter.EditId = 0;

                if (this.cmbPaidType.Text == "----All---")
                    ObjInvoiceFilter.BillType = "";
                else
                    ObjInvoiceFilter.BillType = this.cmbPaidType.Text.ToString();

                if (this.cmbRegisterd.Text == "--ALL--")
                    ObjInvoiceFilter.GstInvoiceType = "";
                else
                    ObjInvoiceFilter.GstInvoiceType = this.cmbRegisterd.Text.ToString();

                // Local and OutStation are sent as "L" and "O"; any other text sends an empty
                // string.
                if (this.cmbLocalOutStation.Text == "Local")
                    ObjInvoiceFilter.LocalOutStation = "L";
                else if (this.cmbLocalOutStation.Text == "OutStation")
                    ObjInvoiceFilter.LocalOutStation = "O";
                else
                    ObjInvoiceFilter.LocalOutStation = "";

                // AmountFrom and AmountTo are set separately. A lone "." in either box means no
                // bound (-1), and an empty box also leaves that side at -1. When both are filled
                // and From is greater than To, a message is shown, focus moves to the box, and
                // the grid is not filled.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (this.txtAmountFrom.Text == "." || this.txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                    else
                    {
                        if (Convert.ToDouble(this.txtAmountFrom.Text.ToString()) > Convert.ToDouble(this.txtAmountTo.Text.ToString()))
                        {
                            MessageBox.Show("Starting Amount Should Be Less then Ending Amount ");
                            this.txtAmountFrom.Focus();
                            return;
                        }
                        else
                        {
                            ObjInvoiceFilter.AmountFrom = Convert.ToDouble(this.txtAmountFrom.Text.ToString());
                        }
                    }
                }
                else
                {
                    if (txtAmountFrom.Text.Length > 0 && txtAmountFrom.Text != ".")
                    {
                        ObjInvoiceFilter.AmountFrom = Convert.ToDouble(this.txtAmountFrom.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                }

                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (this.txtAmountFrom.Text == "." || this.txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountTo = -1;
                    }
                    else
                    {
                        if (Convert.ToDouble(this.txtAmountTo.Text.ToString()) < Convert.ToDouble(this.txtAmountFrom.Text.ToString()))
                        {
                            MessageBox.Show("Ending Amount Should Be Less then Starting Amount ");
                            this.txtAmountTo.Focus();
                        }
                        else
                        {
                            ObjInvoiceFilter.AmountTo = Convert.ToDouble(this.txtAmountTo.Text.ToString());
                        }
                    }
                }
                else
                {
                    if(txtAmountTo.Text.Length>0 && txtAmountTo.Text != ".")
                    {
                        ObjInvoiceFilter.AmountTo = Convert.ToDouble(this.txtAmountTo.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountTo = -1;
                    }
                }
                
                // The ---ALL--- row set up in fill_comboSales makes this 0.
                ObjInvoiceFilter.SalesId = long.Parse(cmbsales.SelectedValue.ToString());

                // ManualGrpIds is assigned only when an item is selected. Otherwise it keeps the
                // value from the previous fill.
                if (this.cmbSubUnderGroup.SelectedItem != null)
                    ObjInvoiceFilter.ManualGrpIds = ((Weldano.AmisysItem)cmbSubUnderGroup.SelectedItem).Value.ToString();

                if (cmbCashCredit.Text == "Cash")
                    ObjInvoiceFilter.CashCredit = "Cash";
                else if (cmbCashCredit.Text == "Credit")
                    ObjInvoiceFilter.CashCredit = "Credit";
                else
                    ObjInvoiceFilter.CashCredit = "";

                // Select-all is unticked before each refill, so it starts unticked for the new set
                // of rows.
                chkSelectAll.Checked = false;
               
                // Challan received maps to "Y" or "N"; "--ALL--" and any other text map to an
                // empty string.
                if (this.cmbyesno.Text == "Received Challan")
                    ObjInvoiceFilter.ChallanRcvd = "Y";
                else if (this.cmbyesno.Text == "Not Received")
                    ObjInvoiceFilter.ChallanRcvd = "N";
                else
                    ObjInvoiceFilter.ChallanRcvd = "";

                // DateWise gets the period control's month name and AmiMonthId gets its month id.
                // Both are passed along with the explicit from and to dates.
                ObjInvoiceFilter.DateWise = this.amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;

                ObjInvoiceFilter.CommAccId = Program.oGlobal.CommissionAcc;

                // Reset first, so text that matches none of the four entries sends no form filter.
                ObjInvoiceFilter.FormRcvd = "";
                if (this.cmbRcvdForm.Text == "FORM TYPE")
                    ObjInvoiceFilter.FormRcvd = "";
                else if (this.cmbRcvdForm.Text == "FORM APPLICABLE")
                    ObjInvoiceFilter.FormRcvd = "A";
                else if (this.cmbRcvdForm.Text == "FORM RECEIVED")
                    ObjInvoiceFilter.FormRcvd = "R";
                else if (this.cmbRcvdForm.Text == "FORM PENDING")
                    ObjInvoiceFilter.FormRcvd = "P";

                // Commission filter: "T" for generated, "F" for not generated, and an empty string
                // for all bills.
                ObjInvoiceFilter.CommFlag = "";
                if (this.cmbComm.Text == "Comm Generated")
                    ObjInvoiceFilter.CommFlag = "T";
                else if (this.cmbComm.Text == "Not Generated")
                    ObjInvoiceFilter.CommFlag = "F";

                this.FillGV(ObjInvoiceFilter);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the grid columns from the "DBSalesGInvoiceList" layout. Clearing first means a
        /// repeated full setup pass does not pile up columns.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode =  DataGridViewSelectionMode.FullRowSelect;

                Weldano.AmiGridView.SetGridViewList("DBSalesGInvoiceList", ref dataGridView1, "T");
                dataGridView1.AllowUserToDeleteRows = false;
                // With AutoGenerateColumns off, binding data adds no columns beyond the ones the
                // layout creates.
                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets the with-address check box from the INI file. Only "T" or "F" change it; the
        /// default empty value leaves the box as it was.
        /// </summary>
        public void With_Address_CheckBox()
        {
            try
            {
                string Flag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "WithAddress", "");
                if (Flag.ToString() == "T")
                {
                    this.ChkWithAddress.Checked = true;
                }
                else if (Flag.ToString() == "F")
                {
                    this.ChkWithAddress.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Styles the grid and widens column 2. It uses column indexes 0 through 4, so the grid
        /// needs at least five columns; with fewer, the index error goes to the catch and the
        /// remaining styling is skipped.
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

                // Set the alternating Row style.
                dataGridView1.RowsDefaultCellStyle.BackColor = Color.White;
                dataGridView1.AlternatingRowsDefaultCellStyle.BackColor = Color.Pink;

                // Set the row style for Custom row selection
                dataGridView1.RowsDefaultCellStyle.SelectionBackColor = Color.Blue;
                dataGridView1.RowsDefaultCellStyle.SelectionForeColor = Color.White;
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        
        }

        #endregion
    }
}
