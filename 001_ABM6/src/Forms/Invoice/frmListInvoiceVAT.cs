/*
 * Lists sales invoices in a grid, filtered by period, account, agent, invoice-number range,
 * amount, transport, city and several status choices. On each activation the form either refreshes
 * one row that another form asked for, or rebuilds the grid columns and every filter combo from
 * fixed lists and company INI settings before loading the grid, or only reloads the grid.
 * Fill_InviceGridView copies every filter control into the shared InvoiceFilter object and passes
 * it to FillGV. Calculate_BillTotal treats the last grid row as a totals row. FillGV_ByRadioButton
 * hides rows by cell colour and then recomputes those totals. Each method catches its own
 * exceptions, shows the message and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Item;
using Weldano;
using MySql.Data;
using MySql.Data.MySqlClient;
using ObbeNix;
using Excel = Microsoft.Office.Interop.Excel;
using System.Data.OleDb;
using CrystalDecisions.CrystalReports.Engine;
using System.IO.Ports;
using ClassLibrary1;
using System.Web;
using System.Windows.Forms.DataVisualization.Charting;
using CrystalDecisions.Shared;

namespace ABM_6.Forms.Invoice
{
    public partial class frmListInvoiceVAT : Form
    {
        #region Public Variables
        public long InvoiceId = 0;
        /// <summary>
        /// When this is nonzero at activation, and intRow is zero or more, only that row is
        /// refreshed through Update_Fill_GridView. It is then reset to 0 so the next activation
        /// takes one of the other paths.
        /// </summary>
        public long GvId = 0;
        public int UpdateId = 0;
        /// <summary>
        /// Grid row index that goes with GvId. It must be zero or more for the single-row refresh
        /// to run.
        /// </summary>
        public int intRow = 0;
        public string DataField;
        public string DataValue;
        public string InvoiceType = "";
        public string Originaldup = "";
        public string UpdateFlag = "";
        /// <summary>
        /// "T" makes activation rebuild the columns and combos and then load the grid. Any other
        /// value gives one plain reload, after which it is set back to "T".
        /// </summary>
        public string UpdateAFlag="T";
      
        public string[] itemType = new string[30];
      
        public string[] ReportNameInvoice = new string[10];
        /// <summary>
        /// One filter instance is reused for every reload. Fields a branch does not assign, such as
        /// strStartNum and strEndNum when the invoice-number box is empty, keep their values from
        /// the previous reload.
        /// </summary>
        InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
        ToolTip DescTip = new ToolTip();
        /// <summary>
        /// Holds the text of the last error built by a catch block, both for the message box and
        /// for the exception log.
        /// </summary>
        string LogMessage;
        public DateTime SDate;
        public DateTime EDate;
        /// <summary>
        /// Set by Fill_InviceGridView as yyyy-MM-dd text of the period bounds. strEDate is always
        /// the period end, even when the due-date rule moves the filter's ToDate.
        /// </summary>
        public string strSDate,strEDate;
        /// <summary>
        /// Set to "F" at the start of the full activation path and to "T" once the first load and
        /// print-preview setup have finished.
        /// </summary>
        public string FilterFlag = "F";
        /// <summary>
        /// The same checkbox column instance is added first by each AddColumns call, so it is
        /// always column 0. Calculate_BillTotal resets it by that index.
        /// </summary>
        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        
        #endregion

        #region Controls
        private Label label6;
        private ComboBox cmbFilter;
        private Panel pnlFooter;
        private Button btnFilter;
        private ComboBox cmbItemGrp;
        private Label label1;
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
        private Label lblInvoiceType;
        private RadioButton optWithoutAdd;
        private RadioButton OptWithAddress;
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
        private Button btnPrint;
        private ComboBox cmbInvoiceType;
        private ComboBox cmbPrintList;
        private TextBox txtPaymentDays;
        private Label label5;
        private ComboBox cmbsales;
        private Label label7;
        private Button btnSMSSeviceNew;
        private CheckBox chkSelectAll;
        private ComboBox cmbsendSMS;
        private Label label10;
        private Label label12;
        private Label label13;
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
        private PictureBox imgSerch;
        private GroupBox gbWork1;
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private ComboBox CmbUser;
        private Label label2;
        private CheckBox chkshowLastyer;
        private ObbeNix.ObbeNixGrid alstFilter;
        private CheckBox chkShowreference;
        private Button btnPrintNew;
        private ObbeNix.ObbeNixGrid alstagent;
        private CheckBox chkWithPymtDays;
        private Button btnView;
        private GroupBox groupBox1;
        private Label label15;
        private Label label16;
        private TextBox txtBaleNo;
        private Label label17;
        private IContainer components = null;
        #endregion

        public frmListInvoiceVAT()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Applies the theme and the user-rights state to the controls and logs start and end. The
        /// full activation path repeats both steps after rebuilding the grid.
        /// </summary>
        private void frmListInvoiceVAT_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
               
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sums the visible data rows into the last grid row, which serves as the totals row. It
        /// adds columns 17, 19, 20, 21, 22, 26 and 28, renumbers the visible rows in column 1 and
        /// unchecks column 0. Hidden rows are skipped, so the totals follow the radio-button
        /// filter. Example: three data rows with the middle one hidden and column 17 values 100 and
        /// 250 get serials 1 and 2 and a total of 350. Null cells are skipped. Any exception ends
        /// the method without a message, so text that will not parse leaves the totals row as it
        /// was.
        /// </summary>
        public void Calculate_BillTotal()
        {
            try
            {
                // The count includes the totals row, which is why the loop stops one short of it.
                // On an empty grid, intP - 1 is -1 and the indexer throws into the catch.
                int intP = dataGridView1.Rows.Count;
                double dblGrAmt = 0;
                double dblCashDis = 0;
                double dblOtherDis = 0;
                double dblTax = 0;
                double dblP = 0;
                int k = 0;
                double dblRcrdAmt = 0;
                double dblNetAmt = 0;
                for (int i = 0; i < intP - 1; i++)
                {
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        dataGridView1[0, i].Value = 0;
                        // k counts only visible rows, so serial numbers have no gaps when rows are
                        // hidden.
                        dataGridView1[1, i].Value = k + 1;
                        if (dataGridView1[17, i].Value != null)
                        {
                            dblGrAmt = dblGrAmt + double.Parse(dataGridView1[17, i].Value.ToString());
                        }
                        if (dataGridView1[19, i].Value != null)
                        {
                            dblCashDis = dblCashDis + double.Parse(dataGridView1[19, i].Value.ToString());
                        }
                        if (dataGridView1[20, i].Value != null)
                        {
                            dblOtherDis = dblOtherDis + double.Parse(dataGridView1[20, i].Value.ToString());
                        }
                        if (dataGridView1[21, i].Value != null)
                        {
                            dblTax = dblTax + double.Parse(dataGridView1[21, i].Value.ToString());
                        }
                        if (dataGridView1[22, i].Value != null)
                        {
                            dblP = dblP + double.Parse(dataGridView1[22, i].Value.ToString());
                        }
                        if (dataGridView1[26, i].Value != null)
                        {
                            dblRcrdAmt = dblRcrdAmt + double.Parse(dataGridView1[26, i].Value.ToString());
                        }
                        if (dataGridView1[28, i].Value != null)
                        {
                            dblNetAmt = dblNetAmt + double.Parse(dataGridView1[28, i].Value.ToString());
                        }
                        k = k + 1;
                    }
                }
                // intP - 1 is the totals row. The sums are stored there as text.
                dataGridView1[17, intP - 1].Value = dblGrAmt.ToString();
                dataGridView1[19, intP - 1].Value = dblCashDis.ToString();
                dataGridView1[20, intP - 1].Value = dblOtherDis.ToString();
                dataGridView1[21, intP - 1].Value = dblTax.ToString();
                dataGridView1[22, intP - 1].Value = dblP.ToString();
                dataGridView1[26, intP - 1].Value = dblRcrdAmt.ToString();
                dataGridView1[28, intP - 1].Value = dblNetAmt.ToString();
                dataGridView1.Focus();
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
               
            }
            catch (Exception )
            { 
            }
        }

        /// <summary>
        /// Fills the print choices with a fixed list and selects the first, "Invoice", by setting
        /// Text to that item's string.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Invoice");
                cmbPrintList.Items.Add("Challan");
                cmbPrintList.Items.Add("Packing Slip");
                cmbPrintList.Items.Add("InvoiceList");
                cmbPrintList.Items.Add("Transport Slip");
                cmbPrintList.Items.Add("InvoiceDetail");
                cmbPrintList.Items.Add("Cust Due List");
                cmbPrintList.Items.Add("CustWise Outstanding");
                cmbPrintList.Items.Add("AgentWise OutStanding");
                cmbPrintList.Items.Add("AgentWise CustList");
                cmbPrintList.Items.Add("Agent Summary");
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();
            }
            catch (Exception ex) { LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                // Reads PrintPreview from the SalesInvoiceList section of the company INI. "T"
                // checks the box, "F" clears it, and any other value, including the empty default,
                // leaves it unchanged.
                string strPrint = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "PrintPreview", "");
                if (strPrint == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (strPrint == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception ex) { LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

        /// <summary>
        /// Fills the sales-account combo with the accounts of the sales group, leaving out the
        /// goods-return account. A leading "---All---" item with value 0 comes first, and
        /// Fill_InviceGridView maps it to SalesId 0.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                cmbsales.Items.Clear();
                string AccType = Program.oGlobal.SalesAcc.ToString();
                // The SalesAcc setting goes through its text form. A non-numeric value throws here
                // and the combo is left empty apart from nothing at all, since Items.Clear has
                // already run.
                Int64 AccId = Convert.ToInt64(AccType.ToString());
                int iSel = 0;
                List<ABM6_Account.Account> LstExcise = new List<ABM6_Account.Account>();
                LstExcise = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpSales.ToString(), "", "", "");
                cmbsales.Items.Add(new AmisysItem("---All---", 0));
                int k = 0;
                if (LstExcise.Count > 0)
                {
                    k = 0;
                    for (int i = 0; i < LstExcise.Count; i++)
                    {
                        // The goods-return account is never offered as a sales filter.
                        if (LstExcise[i].Id__AM_AccId != Program.oGlobal.GoodsReturnAcc)
                        {
                            if (AccId == LstExcise[i].Id__AM_AccId)
                            {
                                iSel = k;
                            }
                            cmbsales.Items.Add(new AmisysItem(LstExcise[i].Name__AM_AccName.ToString(), LstExcise[i].Id__AM_AccId));
                            k = k + 1;
                        }
                    }
                }
                // The combo always starts on "---All---", whatever account is configured as the
                // default.
                cmbsales.Text = cmbsales.Items[0].ToString();
            }
            catch (Exception ex) { LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

        /// <summary>
        /// Chooses among three paths: a single-row refresh when GvId is set; a full rebuild and
        /// load when UpdateAFlag is "T"; otherwise one plain reload. Every path then rebuilds the
        /// shared context menu and selects the "all" radio button.
        /// </summary>
        private void frmListInvoiceVAT_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (GvId != 0 && intRow >= 0)
                {
                    Update_Fill_GridView(GvId, intRow);
                    GvId = 0;
                }
                else
                {
                    FilterFlag = "F";
                    if (UpdateAFlag == "T")
                    {
                        AmiTheme2016.ApplyTheme(this);
                        Program.oGlobal.UserStatus(this, Program.LstUserRights);

                        // The columns are rebuilt first, and AddColumns also clears the rows, so
                        // the load at the end of this block fills a fresh layout.
                        AddColumns();
                        cmbFilter.Items.Clear();
                        cmbFilter.Items.Add("Customer");
                        cmbFilter.Items.Add("Haste");
                        // The chosen text is passed on unchanged as FilterAccType, so these two
                        // strings are what the filter receives.
                        cmbFilter.Text = cmbFilter.Items[0].ToString();
                        Fill_InvoiceType();
                        Fill_ComboPrint();
                        Fill_ComboUser();
                        this.With_Address_CheckBox();
                        this.CancelButton = this.btnCancel;
                        // Defaults apply when the keys are missing: Period "M", PeriodDays "7",
                        // MonthWise "C". A non-numeric PeriodDays makes int.Parse throw, and the
                        // catch then skips the rest of the activation.
                        string strPeriod = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "Period", "M");
                        int iDays = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "PeriodDays", "7"));
                        string Monthwise = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "MonthWise", "C");
                        string strDate;
                        // Month mode sets both dates to today and switches the control to DATEWISE
                        // before MONTHWISE. MonthWise "A" picks the all-months entry instead of
                        // the current month.
                        if (strPeriod == "M")
                        {
                            amPeriod.FromDate = Convert.ToDateTime(System.DateTime.Now);
                            amPeriod.ToDate = Convert.ToDateTime(System.DateTime.Now);
                            amPeriod.Period = "DATEWISE";
                            amPeriod.Period = "MONTHWISE";
                            if (Monthwise == "A")
                            {
                                amPeriod.Month = "-------All-------";
                            }
                        }
                        else
                        {
                            // Date mode starts the period PeriodDays before today, but never
                            // before the first of the current month. Example: day 20 with 7 days
                            // gives 13; day 5 with 7 gives 01; day 7 with 7 also gives 01, because
                            // the test is strictly greater.
                            amPeriod.Period = "DATEWISE";
                            string strM = System.DateTime.Now.Month.ToString();
                            string strY = System.DateTime.Now.Year.ToString();
                            int setDay = System.DateTime.Now.Day;
                            if (setDay > iDays)
                            {
                                // The date is built as day/month/year text and parsed in that
                                // exact order.
                                strDate = (setDay-iDays) + "/" + strM + "/" + strY;
                            }
                            else
                            {
                                strDate = "01/" + strM + "/" + strY;
                            }
                            // The pattern d/M/yyyy with the invariant culture matches the unpadded
                            // text built above, whatever the machine's date settings.
                            amPeriod.FromDate = DateTime.ParseExact(strDate, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                            amPeriod.ToDate = Convert.ToDateTime(System.DateTime.Now);
                        }
                        // Fill_InviceGridView compares these item texts literally ("Cash",
                        // "Credit", "Received Challan", "Not Received", "----All Bills----").
                        // Renaming an item needs the same change there.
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

                        cmbsendSMS.Items.Clear();
                        cmbsendSMS.Items.Add("L.R.No");
                        cmbsendSMS.Items.Add("DueBill");
                        cmbsendSMS.Text = cmbsendSMS.Items[0].ToString();

                        // Filled before the load so cmbsales shows "---All---" and SalesId becomes
                        // 0 on the first load.
                        fill_comboSales();
                        cmbPaidType.Items.Clear();
                        cmbPaidType.Items.Add("----All Bills----");
                        cmbPaidType.Items.Add("Paid Bills");
                        cmbPaidType.Items.Add("UnPaid Bills");
                        cmbPaidType.Items.Add("Due Bills");
                        cmbPaidType.Text = cmbPaidType.Items[0].ToString();


                        Fill_InviceGridView();
                        FilterFlag = "T";
                        Fill_PrintPreview_CheckBox();
                        
                    }
                    else { UpdateAFlag = "T"; Fill_InviceGridView(); }
                }
                // The strip belongs to Program.oGlobal, so it is cleared and refilled on every
                // activation to make its items call this form's handlers.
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
                rdall.Checked = true;
                amPeriod.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Filters rows by the back colour of cell 11. rdwogeneomm keeps LightGreen rows, rdgeneomm
        /// keeps Green rows, and any other choice shows every row. Totals are then recomputed over
        /// the rows left visible. Color equality in System.Drawing also compares the named-colour
        /// identity, so a cell must carry the named colour and not just an equal ARGB value to
        /// match.
        /// </summary>
        public void FillGV_ByRadioButton()
        {
            try
            {
                // The count stops one short so the totals row is never hidden.
                int intI = dataGridView1.Rows.Count - 1;
                Color cCurrent = Color.LightPink;
                for (int k = 0; k < intI; k++)
                {
                    cCurrent = Color.LightPink;
                    if (rdwogeneomm.Checked)
                        cCurrent = Color.LightGreen;
                    else if (rdgeneomm.Checked)
                        cCurrent = Color.Green;
                    if (cCurrent != Color.LightPink)
                    {
                        if (dataGridView1.Rows[k].Cells[11].Style.BackColor != cCurrent)
                        {
                            dataGridView1.Rows[k].Visible = false;
                        }
                        else
                            dataGridView1.Rows[k].Visible = true;
                    }
                    else
                        dataGridView1.Rows[k].Visible = true;
                }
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
        /// Translates each filter control into the matching field of ObjInvoiceFilter and then
        /// calls FillGV with it. Empty controls map to neutral values: "" for text, 0 for ids, -1
        /// for amount bounds. If the amount From value is above the To value, a message is shown
        /// and FillGV is not called.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                // The placeholder text "User" means no user filter. Any other text requires
                // SelectedItem to be an AmisysItem.
                if (CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((AmisysItem)CmbUser.SelectedItem).Value;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }
                string strInvoiceNo = "";
                string strFilterType = "";
                long strAccountNo = 0; ;
                DateTime s=amPeriod.FromDate;

                strSDate = s.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = s;
                 DateTime t = amPeriod.ToDate;
                strEDate = t.ToString("yyyy-MM-dd");
                // A nonzero payment-days value replaces the period end with the due date minus
                // that many days. Example: due date on the 30th with 15 days gives a ToDate of the
                // 15th. strEDate still holds the period end.
                if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString()!="0")
                {
                    int iD = int.Parse(txtPaymentDays.Text.ToString());
                    t=dtpDueDate.Value;
                   t= t.AddDays(-iD); 
                }
                ObjInvoiceFilter.ToDate = t;
                ObjInvoiceFilter.DueDate = dtpDueDate.Value;
                if (txtCity.Text != "")
                {
                    ObjInvoiceFilter.City = txtCity.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.City = "";
                }
                string strFromNum = "0";
                string strToNum = "0";
                // "a-b" is split at the first hyphen, a missing side stays "0", and reversed sides
                // are swapped. Each side goes through GetInvoiceNumber. Examples: "120-95" becomes
                // 95 to 120; "-50" becomes 0 to 50; "50-" becomes 50 and 0, then swapped to 0 to
                // 50. Text that is not a number throws into the catch, and the grid is not
                // reloaded.
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    string strIN = txtInvoiceNo.Text.ToString();

                    if (strIN.Contains("-"))
                    {
                        int iStrLenth = strIN.Length;
                        int istr = strIN.IndexOf("-");
                        // Only a hyphen with text before it sets the start. A leading hyphen
                        // leaves the start at "0".
                        if (istr > 0)
                            strFromNum = strIN.Substring(0, istr);
                        // A trailing hyphen leaves the end at "0".
                        if (iStrLenth != (istr + 1))
                            strToNum = strIN.Substring(istr + 1);

                        string strTemp = "";
                        if (long.Parse(strFromNum) > int.Parse(strToNum))
                        {
                            strTemp = strFromNum;
                            strFromNum = strToNum;
                            strToNum = strTemp;
                        }
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strFromNum));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strToNum));
                    }
                    else
                    {
                        // A single number makes the start and end of the range the same invoice.
                        strFromNum = txtInvoiceNo.Text;
                        strToNum = txtInvoiceNo.Text;
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strFromNum));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strToNum));
                    }
                }
                else
                {
                    strInvoiceNo = "";
                    ObjInvoiceFilter.InvoiceNo = strInvoiceNo;
                }

                strFilterType = cmbFilter.Text.ToString();
                ObjInvoiceFilter.FilterAccType = strFilterType;

                // SelId of each lookup grid gives the chosen account. cmbFilter decides whether
                // that account is read as a customer or a haste.
                strAccountNo = alstFilter.SelId;
                ObjInvoiceFilter.CustId = strAccountNo;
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

                // The chosen bill-type text is passed unchanged, except that the all-bills entry
                // becomes "".
                if (cmbPaidType.Text == "----All Bills----")
                {
                    ObjInvoiceFilter.BillType  = "";
                }
                else
                {
                    ObjInvoiceFilter.BillType  = cmbPaidType.Text.ToString();
                }
                // -1 means no bound. With both boxes filled, a lone "." in either one sets the
                // From bound to -1. Example: From 500 and To 1000 give 500; From empty gives -1,
                // while To keeps its own value.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                    else
                    {
                        // When From exceeds To only a message is shown and the grid is not
                        // reloaded.
                        if (Convert.ToDouble(txtAmountFrom.Text.ToString()) > Convert.ToDouble(txtAmountTo.Text.ToString()))
                        {
                            MessageBox.Show("Starting Amount Should Be Less then Ending Amount ");
                            txtAmountFrom.Focus();
                            return;
                        }
                        else
                            ObjInvoiceFilter.AmountFrom = Convert.ToDouble(txtAmountFrom.Text.ToString());
                    }
                }
                else
                {
                    if (txtAmountFrom.Text.Length > 0)
                    {
                        ObjInvoiceFilter.AmountFrom = Convert.ToDouble(txtAmountFrom.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                }

                // The To bound follows the same rules as the From bound: -1 when the box is empty
                // or when either box holds only ".".
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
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

                // "---All---" maps to 0. Otherwise the selected item's value becomes the sales
                // account id.
                if (cmbsales.Text != "---All---")
                {
                    ObjInvoiceFilter.SalesId = Convert.ToInt64(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
                }
                else
                {
                    ObjInvoiceFilter.SalesId = 0;
                }

                if (txtTransport.Text.Length > 0)
                {
                    ObjInvoiceFilter.TransportName = txtTransport.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.TransportName = "";
                }

                // "Cash/Credit", or any other text, maps to "", which means no cash or credit
                // filter.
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

                // Select-all is cleared before every reload, so it never carries over to the new
                // rows.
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

                if (chkshowLastyer.Checked)
                {
                    ObjInvoiceFilter.LastYearFlag = "T";
                }
                else
                {
                    ObjInvoiceFilter.LastYearFlag = "F";
                }
                // The period control's month name and id are passed along with the date bounds.
                // FillGV then receives the fully populated filter.
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;
                this.FillGV(ObjInvoiceFilter);
            }
            catch (Exception ex) { LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

        /// <summary>
        /// Clears the rows and columns, adds the checkbox column first and then applies the saved
        /// "SalesInvoiceList" layout. It then forces column 36 visible and column 38 hidden, and
        /// appends GrAmt and VchNo last. The fixed indices used elsewhere (11 for the colour
        /// filter, 17 to 28 for totals) depend on this order. Ochk can be re-added each time
        /// because Columns.Clear removes it first.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                this.dataGridView1.Rows.Clear();
                this.dataGridView1.Columns.Clear();
                this.dataGridView1.Columns.Add(Ochk);
                this.dataGridView1.SelectionMode = DataGridViewSelectionMode.CellSelect;


                AmiGridView.SetGridViewList("SalesInvoiceList", ref this.dataGridView1);
                dataGridView1.Columns[36].Visible = true;
                dataGridView1.Columns[38].Visible = false;    
                this.dataGridView1.Columns.Add("GrAmt", "GrAmt");
                this.dataGridView1.Columns.Add("VchNo", "VchNo");

                this.dataGridView1.AllowUserToDeleteRows = false;
            }
            catch (Exception ex) { LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

        /// <summary>
        /// Reads WithAddress from the company INI. "T" selects the with-address option, "F" selects
        /// without, and any other value leaves both buttons as they are.
        /// </summary>
        public void With_Address_CheckBox()
        {
            try
            {
                string strWithAddress = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "WithAddress", "");
                if (strWithAddress.ToString() == "T")
                {
                    OptWithAddress.Checked = true;
                    optWithoutAdd.Checked = false;
                }
                else if (strWithAddress.ToString() == "F")
                {
                    OptWithAddress.Checked = false;
                    optWithoutAdd.Checked = true;
                }
            }
            catch (Exception ex) { LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

        /// <summary>
        /// When InvTypeOption is "T" the invoice-type combo is hidden. Otherwise the combo is
        /// filled from keys InvoiceType0 to InvoiceTypeN-1, where N is InvoiceTypeCount. Each entry
        /// is "name,value": the name is shown and the rest after the first comma is stored in the
        /// item. A missing count, an entry with no comma, or more than ten entries throws into the
        /// catch.
        /// </summary>
        public void Fill_InvoiceType()
        {
            try
            {
                string strN;
                string[] wType = new string[10];
                string strCount, strArr, strCheckOption;
                strCheckOption=INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
                if (strCheckOption.ToString() == "T")
                {
                    lblInvoiceType.Visible = false;
                    cmbInvoiceType.Visible = false;
                }
                else
                {
                    lblInvoiceType.Visible = true;
                    cmbInvoiceType.Visible = true;
                    cmbInvoiceType.Items.Clear();
                    strCount = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvoiceTypeCount", "");
                    for (int IInvType = 0; IInvType < int.Parse(strCount.ToString()); IInvType++)
                    {
                        strN = "InvoiceType" + IInvType.ToString();
                        wType[IInvType] = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", strN, "");
                        strArr = wType[IInvType].Substring(0, wType[IInvType].IndexOf(','));
                        // The length is the full length minus the name minus the comma, which is
                        // everything after the first comma. Example: "Retail,RT1" has length 10
                        // and name length 6, so the substring starts at 7 with length 3 and gives
                        // "RT1".
                        wType[IInvType] = wType[IInvType].Substring(wType[IInvType].IndexOf(',') + 1, wType[IInvType].Length - strArr.Length - 1);

                        cmbInvoiceType.Items.Add(new AmisysItem(strArr, 0, wType[IInvType], 0));
                    }
                    // Selects the first type. A count of 0 leaves the combo empty, and Items[0]
                    // then throws.
                    cmbInvoiceType.Text = cmbInvoiceType.Items[0].ToString();
                }
            }
            catch (Exception ex) { LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }
    }
}
