/*
 * Lists sales invoices in a grid and lets the user filter them. On activation the form either
 * refreshes one row, or builds the grid columns, fills the filter combo boxes from fixed lists and
 * company INI settings, sets a default period and loads the grid. Fill_InviceGridView copies every
 * filter control into one shared InvoiceFilter object and passes it to FillGV. The last grid row
 * serves as a totals row: Calculate_BillTotal renumbers the visible rows above it and writes
 * column sums into it, and FillGV_ByRadioButton hides rows by cell colour before calling it. Most
 * methods catch any exception, show it in a message box and write it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.OleDb;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using System.Linq;
namespace ABM_6.Forms.Invoice
{
    public partial class frmListInvoiceVALVIVEL : Form
    {
        #region Variables and Properties

        /// <summary>
        /// While "T", the next activation runs the full setup of columns, combo boxes and period
        /// before loading the grid; any other value makes activation only reload the grid and set
        /// this back to "T".
        /// </summary>
        public string UpdateAFlag = "T";
        public long InvoiceId;
        /// <summary>
        /// When nonzero at activation, with intRow not negative, only that grid row is refreshed
        /// through Update_Fill_GridView and this is reset to 0, so the single-row refresh happens
        /// once.
        /// </summary>
        public long GvId;
        public int UpdateId;
        public int intRow;
        public string DataField;
        public string DataValue;
        public string InvoiceType;
        public string Originaldup;
        /// <summary>
        /// One filter instance is reused by every reload, so a property that a reload does not
        /// assign keeps the value from the previous reload.
        /// </summary>
        Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();
        ToolTip DescTip = new ToolTip();
        /// <summary>
        /// Held at "F" while activation repopulates the controls, and set to "T" only after the
        /// first grid load of a full setup.
        /// </summary>
        public string FilterFlag = "F";
        public string UpdateFlag;
        public string[] itemType;
        public string[] ReportNameInvoice;

        /// <summary>
        /// Holds the error text that each catch block builds, shows and logs.
        /// </summary>
        private string LogMessage;
        public DateTime SDate;
        public DateTime EDate;
        public string strSDate;
        public string strEDate;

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
        private Button btnCancel;
        private Button btnEdit;
        private Button btnPrint1;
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
        private Button btnSendSMS;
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
        private GroupBox gbWork1;
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private ComboBox CmbUser;
        private Label label2;
        private CheckBox chkshowLastyer;
        private ObbeNix.ObbeNixGrid alstFilter;
        private ObbeNix.ObbeNixGrid alstagent;
        private CheckBox chkWithAddress;
        private ObbeNix.ObbeNixGrid alstAgentBill;
        private Label label15;
        private Button btnUpdateBill;
        private CheckBox chkWithPymtDays;
        private GroupBox groupBox1;
        private IContainer components = null;
        #endregion

        public frmListInvoiceVALVIVEL()
        {
            InitializeComponent();
        }

        #region Events and Method

        /// <summary>
        /// Applies the theme and the user-rights state to the controls and logs start and end; the
        /// column, combo and period setup happens on activation instead.
        /// </summary>
        private void frmListInvoiceVALVIVEL_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~ " + "  Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~ " + "  End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The loop stops one row short because the last row holds the totals. Each visible row
        /// gets column 0 set to 0 and a serial number in column 1 counted over visible rows only,
        /// so with row 1 hidden, rows 0 and 2 are numbered 1 and 2. Null cells are skipped; the
        /// others are parsed with the current culture and added into eight sums, for columns 14,
        /// 17, 19, 20, 21, 22, 26 and 28.
        /// </summary>
        public void Calculate_BillTotal()
        {
            try
            {
                // With an empty grid rCount - 1 is -1, so the totals-row writes below throw and
                // the empty catch ends the method without any message.
                int rCount = dataGridView1.Rows.Count;
                double iGrAmt = 0.0;
                double iOutAmt = 0.0;
                double iAGAmt = 0.0;
                double iTotQty = 0.0;
                double iTDiscamt = 0.0;
                double iCgst = 0.0;
                double iSgst = 0.0;
                double iIgst = 0.0;
                int j = 0;
                for (int Row = 0; Row < rCount - 1; Row++)
                {
                    if (dataGridView1.Rows[Row].Visible)
                    {
                        // Resets the check box column that AddColumns places first, for every
                        // visible row the totals pass over.
                        dataGridView1[0, Row].Value = 0;
                        dataGridView1[1, Row].Value = j + 1;
                        if (dataGridView1[17, Row].Value != null)
                        {
                            // A cell whose text does not parse as a number throws here; the empty
                            // catch then leaves the totals row unwritten, because all the writes
                            // come after the loop.
                            iGrAmt += double.Parse(dataGridView1[17, Row].Value.ToString());
                        }
                        if (dataGridView1[14, Row].Value != null)
                        {
                            iTotQty += double.Parse(dataGridView1[14, Row].Value.ToString());
                        }
                        if (dataGridView1[19, Row].Value != null)
                        {
                            iTDiscamt += double.Parse(dataGridView1[19, Row].Value.ToString());
                        }
                        if (dataGridView1[20, Row].Value != null)
                        {
                            iCgst += double.Parse(dataGridView1[20, Row].Value.ToString());
                        }
                        if (dataGridView1[21, Row].Value != null)
                        {
                            iSgst += double.Parse(dataGridView1[21, Row].Value.ToString());
                        }
                        if (dataGridView1[22, Row].Value != null)
                        {
                            iIgst += double.Parse(dataGridView1[22, Row].Value.ToString());
                        }
                        if (dataGridView1[26, Row].Value != null)
                        {
                            iOutAmt += double.Parse(dataGridView1[26, Row].Value.ToString());
                        }
                        if (dataGridView1[28, Row].Value != null)
                        {
                            iAGAmt += double.Parse(dataGridView1[28, Row].Value.ToString());
                        }
                        j++;
                    }
                }
                    // Each sum is written as text into the same column of the last row that it was
                    // read from in the rows above.
                    dataGridView1[14, rCount - 1].Value = iTotQty.ToString();
                    dataGridView1[17, rCount - 1].Value = iGrAmt.ToString();
                    dataGridView1[19, rCount - 1].Value = iTDiscamt.ToString();
                    dataGridView1[20, rCount - 1].Value = iCgst.ToString();
                    dataGridView1[21, rCount - 1].Value = iSgst.ToString();
                    dataGridView1[22, rCount - 1].Value = iIgst.ToString();
                    dataGridView1[26, rCount - 1].Value = iOutAmt.ToString();
                    dataGridView1[28, rCount - 1].Value = iAGAmt.ToString();
                    dataGridView1.Focus();
                    // The totals row takes the program-wide last-row colours so it stands apart
                    // from the invoice rows.
                    dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                    dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Fills the report choice list with twelve fixed names and selects the first, "Invoice",
        /// as the default.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Invoice");
                cmbPrintList.Items.Add("InvoiceList");
                cmbPrintList.Items.Add("InvoiceDetail");
                cmbPrintList.Items.Add("Cust Due List");
                cmbPrintList.Items.Add("CustWise Outstanding");
                cmbPrintList.Items.Add("Current CustOutstanding");
                cmbPrintList.Items.Add("Delivery Challan");
                cmbPrintList.Items.Add("Packing Slip");
                cmbPrintList.Items.Add("Transport");
                cmbPrintList.Items.Add("AgentWise OutStanding");
                cmbPrintList.Items.Add("AgentWise CustList");
                cmbPrintList.Items.Add("Agent Summary");
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Only the INI values "T" and "F" change the check box; a missing key reads as the default
        /// "" and, like any other value, leaves the check box as it was.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string iniRead = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "PrintPreview", "");
                if (iniRead == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (iniRead == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reads the accounts of the sales group and adds to cmbsales only the one whose id equals
        /// the configured SalesAcc, skipping the goods-return account. The item's value is the
        /// account id, which Fill_InviceGridView later reads back as SalesId. If no account
        /// matches, the combo stays empty, Items[0] throws and the error is shown and logged.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                cmbsales.Items.Clear();
                string restriction = Program.oGlobal.SalesAcc.ToString();
                // Convert.ToInt64 on a non-numeric SalesAcc throws and ends the fill before any
                // account is read.
                long num = Convert.ToInt64(restriction.ToString());
                int selectedIndex = 0;
                List<ABM6_Account.Account> lst = new List<ABM6_Account.Account>();
                lst = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpSales.ToString(), "", "", "");
                if (lst.Count > 0)
                {
                    int count = 0;
                    for (int i = 0; i < lst.Count; i++)
                    {
                        if (lst[i].Id__AM_AccId != Program.oGlobal.GoodsReturnAcc)
                        {
                            if (num == lst[i].Id__AM_AccId)
                            {
                                selectedIndex = count;
                                cmbsales.Items.Add(new Weldano.AmisysItem(lst[i].Name__AM_AccName.ToString(), (long)lst[i].Id__AM_AccId));
                            }
                        }
                    }
                    cmbsales.Text = cmbsales.Items[0].ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs each time the form is activated and picks one of three paths from GvId, intRow and
        /// UpdateAFlag; the context menu, radio-button and focus steps after the branch run on
        /// every path.
        /// </summary>
        private void frmListInvoiceVALVIVEL_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~ " + "  Start.");
                if (GvId != 0 && intRow >= 0)
                {
                    // Only this one row is refreshed; GvId is then cleared so the next activation
                    // goes back to the other paths.
                    Update_Fill_GridView(GvId,intRow);
                    GvId = 0;
                }
                else
                {
                    FilterFlag = "F";
                    if (UpdateAFlag == "T")
                    {
                        Weldano.AmiTheme2016.ApplyTheme(this);
                        Program.oGlobal.UserStatus(this, Program.LstUserRights);
                        // Columns are rebuilt before any combo box is filled or the grid loaded,
                        // since the load writes rows into these columns.
                        AddColumns();
                        cmbFilter.Items.Clear();
                        cmbFilter.Items.Add("Customer");
                        cmbFilter.Items.Add("Haste");
                        cmbFilter.Text = cmbFilter.Items[0].ToString();
                        Fill_InvoiceType();
                        Fill_ComboPrint();
                        Fill_ComboUser();
                        With_Address_CheckBox();
                        CancelButton = btnCancel;

                        // Period "M" selects a month-wise range; any other value, including the
                        // default "D", selects a date range starting PeriodDays days back.
                        // int.Parse throws on a non-numeric PeriodDays, which skips the rest of
                        // the setup through the catch.
                        string iniRead = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "Period", "D");
                        int num = int.Parse(ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "PeriodDays", "7"));
                        
                        if (iniRead == "M")
                        {
                            amPeriod.FromDate = Convert.ToDateTime(DateTime.Now);
                            amPeriod.ToDate = Convert.ToDateTime(DateTime.Now);
                            amPeriod.Period = "DATEWISE";
                            // Period is assigned DATEWISE first and MONTHWISE second, so the
                            // control ends in month-wise mode with both dates set to today.
                            amPeriod.Period = "MONTHWISE";
                        }
                        else
                        {
                            amPeriod.Period = "DATEWISE";
                            string str2 = DateTime.Now.Month.ToString();
                            string str = DateTime.Now.Year.ToString();
                            int day = DateTime.Now.Day;
                            string str3;
                            // The start date never leaves the current month: with PeriodDays 7,
                            // day 20 gives the 13th, while day 5, not above 7, gives the 1st.
                            if (day > num)
                            {
                                str3 = ((day - num) + "/" + str2 + "/" + str);
                            }
                            else
                            {
                                str3 = "01/" + str2 + "/" + str;
                            }
                            // The string was built as day/month/year with unpadded numbers, which
                            // is the form the "d/M/yyyy" pattern with the invariant culture
                            // accepts.
                            amPeriod.FromDate = DateTime.ParseExact(str3, "d/M/yyyy", CultureInfo.InvariantCulture);
                            amPeriod.ToDate = DateTime.Now;
                        }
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
                        // Must run before Fill_InviceGridView, which casts cmbsales.SelectedItem
                        // to read the sales account id.
                        fill_comboSales();
                        cmbPaidType.Items.Clear();
                        cmbPaidType.Items.Add("----All Bills----");
                        cmbPaidType.Items.Add("Paid Bills");
                        cmbPaidType.Items.Add("UnPaid Bills");
                        cmbPaidType.Items.Add("Due Bills");
                        cmbPaidType.Text = cmbPaidType.Items[0].ToString();
                        // The grid is loaded only after every combo box has its default, since the
                        // load reads all of them.
                        Fill_InviceGridView();
                        FilterFlag = "T";
                        Fill_PrintPreview_CheckBox();
                    }
                    else
                    {
                        // Skips the setup and reloads the grid with the current filter values,
                        // then rearms the full setup for the next activation.
                        UpdateAFlag = "T";
                        Fill_InviceGridView();
                    }
                }
                // The context menu strip is a global object, so it is cleared and refilled with
                // this form's handlers on each activation before being attached to the grid.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Update Commission", null, BtnUpAComm_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Generate Commission", null, btnGenerateComm_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Rcvd", Properties.Resources.Rcvd, btnRCVD_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&SMS", Properties.Resources.SMS, btnSMSSeviceNew_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Update LRNo", null, btnUpdateLRNo_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", Properties.Resources.Edit, btnEdit_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", Properties.Resources.Delete, btnDelete_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Print", Properties.Resources.Print, btnPrint_Click);
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                // The all-rows radio button is selected again on each activation, whatever was
                // chosen before.
                rdall.Checked = true;
                amPeriod.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~ " + "  End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Skips the last row, which is the totals row. With neither rdwogeneomm nor rdgeneomm
        /// checked the colour stays LightPink and every row is shown; otherwise a row stays visible
        /// only when the back colour of its cell 11 equals LightGreen for rdwogeneomm or Green for
        /// rdgeneomm. Totals are recomputed afterwards so the serial numbers and sums cover only
        /// the rows left visible.
        /// </summary>
        public void FillGV_ByRadioButton()
        {
            try
            {
                int rowCount = dataGridView1.Rows.Count - 1 ;
                for (int i = 0; i < rowCount; i++)
                {
                    Color bcolor = Color.LightPink;
                    if (rdwogeneomm.Checked)
                    {
                        bcolor = Color.LightGreen;
                    }else if (rdgeneomm.Checked)
                    {
                        bcolor = Color.Green;
                    }
                    if (bcolor != Color.LightPink)
                    {
                        if (dataGridView1.Rows[i].Cells[11].Style.BackColor != bcolor)
                            dataGridView1.Rows[i].Visible = false;
                        else
                            dataGridView1.Rows[i].Visible = true;
                    }
                    else {
                        dataGridView1.Rows[i].Visible = true;
                    }
                }
                Calculate_BillTotal();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds the filter from the controls in a fixed order and ends with one FillGV call; an
        /// early return or an exception anywhere before that leaves the grid as it was.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                // The text "User" stands for no user filter and sends UserId 0; any other text
                // needs a selected item, and a null SelectedItem throws and is shown as an error.
                if (CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((Weldano.AmisysItem)CmbUser.SelectedItem).Value;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 0L;
                }

                string cStartNo;
                string cEndNo = "";
                long nAccId = 0;

                DateTime sdate;
                sdate = amPeriod.FromDate;
                // strSDate and strEDate keep the period dates as yyyy-MM-dd text; strEDate is
                // taken before the payment-days adjustment below, so it can differ from the ToDate
                // sent in the filter.
                strSDate = sdate.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = sdate;

                DateTime edate;
                edate = amPeriod.ToDate;
                strEDate = edate.ToString("yyyy-MM-dd");
                
                int dueperiod;
                // With a payment-days value the upper date becomes the due date minus that many
                // days: a due date of the 30th with 10 days sends the 20th as ToDate. A
                // non-numeric value throws in int.Parse.
                if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0")
                {
                    dueperiod = int.Parse(txtPaymentDays.Text.ToString());
                    edate = dtpDueDate.Value;
                    edate = edate.AddDays(dueperiod*(-1));
                }
                ObjInvoiceFilter.ToDate = edate;

                ObjInvoiceFilter.DueDate = dtpDueDate.Value;

                if (txtCity.Text != "")
                {
                    ObjInvoiceFilter.City = txtCity.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.City = "";
                }
                string sStart = "0";
                string sEnd = "0";
                // Text with a dash is read as a range: the part before the first dash is the start
                // and the part after it the end, an empty side stays "0", and the two are swapped
                // when start exceeds end. So "25-10" gives 10 to 25, "-5" gives 0 to 5, and "7-"
                // gives 7 and 0, swapped to 0 to 7. Without a dash the same number is both start
                // and end. Each bound goes through GetInvoiceNumber, and non-numeric text throws.
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    string Invstring = txtInvoiceNo.Text.ToString();
                    if (Invstring.Contains("-"))
                    {
                        int Pos1 = Invstring.Length;
                        int Pos = Invstring.IndexOf('-');
                        if (Pos > 0) sStart = Invstring.Substring(0, Pos);
                        if (Pos1 != (Pos + 1)) sEnd = Invstring.Substring(Pos + 1);
                        string temp = "";
                        if (long.Parse(sStart) > int.Parse(sEnd))
                        {
                            temp = sStart;
                            sStart = sEnd;
                            sEnd = temp;
                        }
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(sStart));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(sEnd));
                    }
                    else
                    {
                        sStart = txtInvoiceNo.Text;
                        sEnd = txtInvoiceNo.Text;
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(sStart));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(sEnd));
                    }
                }
                else
                {
                    // With no invoice number only InvoiceNo is cleared; strStartNum and strEndNum
                    // are not assigned here and keep what the shared filter object last held.
                    cStartNo = "";
                    ObjInvoiceFilter.InvoiceNo = cStartNo;
                }

                cEndNo = cmbFilter.Text.ToString();
                ObjInvoiceFilter.FilterAccType = cEndNo;

                // The selected ids of the customer and agent list grids are passed on as they are.
                nAccId = alstFilter.SelId;
                ObjInvoiceFilter.CustId = nAccId;

                ObjInvoiceFilter.AgentId = alstagent.SelId;

                if (txtLrNo.Text.Length > 0)
                {
                    ObjInvoiceFilter.LRNo = txtLrNo.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.LRNo = "";
                }
                // "----All Bills----" is sent on as an empty BillType.
                if (cmbPaidType.Text == "----All Bills----")
                {
                    ObjInvoiceFilter.BillType = "";
                }
                else
                {
                    ObjInvoiceFilter.BillType = cmbPaidType.Text.ToString(); ;
                }

                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                    else
                    {
                        // When From exceeds To, only a message is shown and the grid is not
                        // reloaded in this call.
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
                    if (txtAmountFrom.Text.Length > 0)
                    {
                        ObjInvoiceFilter.AmountFrom = Convert.ToDouble(txtAmountFrom.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                }

                // The upper bound follows the same rules as the lower one: "." or an empty To box
                // gives -1, and a lone To value is used by itself, so From "100" with To empty
                // sends 100 and -1.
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

                // cmbsales must have a selected item; with none the cast gives null, the call
                // throws and the reload ends through the catch.
                ObjInvoiceFilter.SalesId = Convert.ToInt64(((Weldano.AmisysItem)cmbsales.SelectedItem).Value.ToString());

                if (txtTransport.Text.Length > 0)
                {
                    ObjInvoiceFilter.TransportName = txtTransport.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.TransportName = "";
                }
                // Only the exact texts "Cash" and "Credit" are passed on; "Cash/Credit" and any
                // other text send an empty CashCredit.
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

                // Select-all is cleared before each reload so its state does not carry over to the
                // new rows.
                chkSelectAll.Checked = false;

                // The challan choice is sent as "Y", "N", or "" for "--ALL--" and any other text.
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
                // The month name and id come from the period control whatever mode it is in.
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;
                DateTime date1;
                DateTime date2;

                // Only with the last-year box checked and a period other than DATEWISE are the
                // dates replaced: the period dates are passed by reference to GET_Date, the
                // payment-days rule is applied again to the upper date, and both results overwrite
                // the dates set earlier. The adjustment is repeated here because ToDate is
                // overwritten.
                if (chkshowLastyer.Checked)
                {
                    if (amPeriod.Period != "DATEWISE")
                    {
                        date1 = amPeriod.FromDate;
                        date2 = amPeriod.ToDate;

                        GET_Date(ref date1, ref date2);

                        if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0")
                        {
                            dueperiod = int.Parse(txtPaymentDays.Text.ToString());
                            date2 = dtpDueDate.Value;
                            date2 = date2.AddDays(dueperiod * (-1));
                        }
                        ObjInvoiceFilter.FromDate = date1;
                        ObjInvoiceFilter.ToDate = date2;
                    }
                }
                
                FillGV(ObjInvoiceFilter);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// One check box column object serves for the form's whole life; AddColumns removes it with
        /// the other columns and adds it back as column 0 on each rebuild.
        /// </summary>
        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        /// <summary>
        /// Rebuilds the grid from scratch: rows and columns are cleared, the check box column goes
        /// in first, then SetGridViewList lays out the columns stored under "SalesInvoiceList".
        /// Columns 36 and 38 must exist after that; with fewer columns the index throws and GrAmt
        /// and VchNo are not added. Those two are appended last, so their positions depend on how
        /// many columns the layout adds.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();

                dataGridView1.Columns.Add(Ochk);

                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                Weldano.AmiGridView.SetGridViewList("SalesInvoiceList", ref dataGridView1);
                dataGridView1.Columns[36].Visible = true;
                dataGridView1.Columns[38].Visible = false;

                dataGridView1.Columns.Add("GrAmt", "GrAmt");
                dataGridView1.Columns.Add("VchNo", "VchNo");

                dataGridView1.AllowUserToDeleteRows = false;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same INI rule as the print-preview box, for the WithAddress key: "T" checks, "F"
        /// unchecks, and any other value, including a missing key, leaves the box unchanged.
        /// </summary>
        public void With_Address_CheckBox()
        {
            try
            {
                string iniRead = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "WithAddress", "");
                if (iniRead.ToString() == "T")
                {
                    chkWithAddress.Checked = true;
                }
                else if (iniRead.ToString() == "F")
                {
                    chkWithAddress.Checked = false;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// With InvTypeOption "T" the label and combo are hidden and the combo is not refilled.
        /// Otherwise InvoiceTypeCount entries named InvoiceType0, InvoiceType1 and so on are read,
        /// each split at its first comma into a display name and a value, so "Retail,R1" shows
        /// "Retail" and carries "R1" as the item's third argument.
        /// </summary>
        public void Fill_InvoiceType()
        {
            try
            {
                string sINIParam;
                string[] InvType = new string[10];
                string sSplitType, sSplitTypeName, sOption;
                string sTypeOption = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
                if (sTypeOption.ToString() == "T")
                {
                    lblInvoiceType.Visible = false;
                    cmbInvoiceType.Visible = false;
                }
                else
                {
                    lblInvoiceType.Visible = true;
                    cmbInvoiceType.Visible = true;
                    cmbInvoiceType.Items.Clear();
                    sSplitType = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvoiceTypeCount", "");
                    // The count is parsed again on each pass, and an empty or non-numeric count
                    // throws before any entry is read. The array holds 10 entries, so a count
                    // above 10 throws at the eleventh and only the first ten are listed.
                    for (int i = 0; i < Int32.Parse(sSplitType.ToString()); i++)
                    {
                        sINIParam = "InvoiceType" + i.ToString();
                        // An entry read here without a comma makes IndexOf return -1 in the split
                        // below, so Substring throws and no later entry is added.
                        InvType[i] = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", sINIParam, "");
                        // for Display-Invoice Type
                        sSplitTypeName = InvType[i].Substring(0, InvType[i].IndexOf(','));
                        InvType[i] = InvType[i].Substring(InvType[i].IndexOf(',') + 1, (InvType[i].Length - sSplitTypeName.Length - 1));
                        sOption = InvType[i];
                        cmbInvoiceType.Items.Add(new Weldano.AmisysItem(sSplitTypeName, 0, InvType[i], 0));
                    }
                    // A count of 0 leaves the list empty, so Items[0] throws and the error is
                    // shown and logged.
                    cmbInvoiceType.Text = cmbInvoiceType.Items[0].ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }

}
