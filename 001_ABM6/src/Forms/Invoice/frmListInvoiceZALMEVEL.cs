/*
 * Lists sales invoices in a grid, filtered by the period control, party and agent pickers,
 * invoice-number range, amount range, sales account, cash/credit, challan status, user and
 * last-year flag. On activation the form does one of three things: it refreshes a single row when
 * GvId is set, it rebuilds columns, combos and the default period before filling when UpdateAFlag
 * is "T", or otherwise it only refills. Fill_InviceGridView copies every control value into the
 * shared ObjInvoiceFilter and hands it to FillGV. Calculate_BillTotal treats the grid's last row
 * as a totals row, and FillGV_ByRadioButton hides rows by the colour of column 11 before totals
 * are recomputed. Defaults come from the "SalesInvoiceList" section of the company INI file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using ABM6_Account;
using ClassLibrary1;

namespace ABM_6.Forms.Invoice
{
    public partial class frmListInvoiceZALMEVEL : Form
    {
        #region Variable Declaration
        private readonly ToolTip DescTip = new ToolTip();
        /// <summary>
        /// Id of the invoice being worked on, kept as a public field so other code can set it.
        /// </summary>
        public long InvoiceId;
        /// <summary>
        /// When non-zero at activation, together with intRow &gt;= 0, only that grid row is
        /// refreshed and GvId is then reset to 0, so the next activation takes the normal path.
        /// </summary>
        public long GvId;
        public int UpdateId;
        /// <summary>
        /// Grid row index paired with GvId for the single-row refresh; a negative value forces the
        /// normal activation path.
        /// </summary>
        public int intRow;
        public string DataField;
        public string DataValue;
        public string InvoiceType;
        /// <summary>
        /// "T" makes the next activation run the full setup (columns, combos, default period,
        /// fill); any other value makes it only refill the grid and set this back to "T".
        /// </summary>
        public string UpdateAFlag = "T";
        public string Originaldup;
        public string UpdateFlag;
        public string[] itemType;
        public string[] ReportNameInvoice;
        /// <summary>
        /// One filter object is reused for every fill; each pass overwrites its properties, and a
        /// property not assigned on a given path (such as strStartNum when no invoice number is
        /// typed) keeps its value from the previous pass.
        /// </summary>
        private Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();
        /// <summary>
        /// Holds the last formatted error text, built as "Err ~ form ~ method() : message Source :
        /// source", shown in a message box and written to the exception log.
        /// </summary>
        private string LogMessage;
        public DateTime SDate;
        public DateTime EDate;
        /// <summary>
        /// Period bounds as "yyyy-MM-dd" strings, refreshed on every fill from amPeriod.
        /// </summary>
        public string strSDate, strEDate;
        /// <summary>
        /// "F" while the full setup is running on activation, "T" once the first fill of that setup
        /// has finished.
        /// </summary>
        public string FilterFlag = "F";

        /// <summary>
        /// Check-box column added first by AddColumns, so it always sits at index 0 and
        /// Calculate_BillTotal can reset it by index.
        /// </summary>
        private DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();

        #endregion

        #region Controls
        private System.ComponentModel.IContainer components = null;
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
        private GroupBox groupBox1;
        #endregion

        #region Constructor

        /// <summary>
        /// Designer initialisation only; all data loading happens on activation, not here.
        /// </summary>
        public frmListInvoiceZALMEVEL()
        {
            InitializeComponent();
        }

        #endregion

        #region frmListInvoiceK_Load

        /// <summary>
        /// Applies the theme and the current user's rights as soon as the form loads; activation
        /// applies them again on full setup.
        /// </summary>
        private void frmListInvoiceZALMEVEL_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                                                    "() ~   Start.");

                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                                                "() ~   End.");
            }
            catch (Exception Ex)
            {
                // Same error pattern as every handler in this form: format, show, then log, and
                // the method returns without rethrowing.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                             Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
        #region CalculateTotal
        /// <summary>
        /// Renumbers visible rows and writes column sums into the last row, which is reserved as a
        /// totals row and left out of the loop. Only visible rows count, so hidden rows from
        /// FillGV_ByRadioButton get no serial and add nothing. Example: rows 0 and 2 visible, row 1
        /// hidden, gives serials 1 and 2 and sums only rows 0 and 2. Any exception, including an
        /// empty grid where n - 1 is -1, ends the method with no message.
        /// </summary>
        public void Calculate_BillTotal()
        {
            try
            {
                int n = dataGridView1.Rows.Count;

                double TotalInsAmt = 0;
                double TSaleAmt = 0;
                double TExciseAMt = 0;
                double TSTaxAmt = 0;
                double TCgstAmt = 0, TSgstAmt = 0, TIgstAmt = 0;
                double Tdiscountamt = 0;
                double TotalPcs = 0;
                // Running count of visible rows, used as the serial number so numbering has no
                // gaps when rows are hidden.
                int j = 0;
                for (int l = 0; l < n - 1; l++)
                {
                    if (dataGridView1.Rows[l].Visible)
                    {
                        // Column 0 is the check-box column, so each visible row is unticked on
                        // every recalculation.
                        dataGridView1[0, l].Value = 0;
                        dataGridView1[1, l].Value = j + 1;

                        // Null cells are skipped; non-null values are parsed from their text with
                        // the current culture, and text that does not parse throws into the empty
                        // catch, leaving later totals unwritten.
                        if (dataGridView1[17, l].Value != null)
                        {
                            TotalInsAmt += double.Parse(dataGridView1[17, l].Value.ToString());
                        }

                        if (dataGridView1[19, l].Value != null)
                        {
                            Tdiscountamt += double.Parse(dataGridView1[19, l].Value.ToString());
                        }
                        if (dataGridView1[20, l].Value != null)
                        {
                            TSaleAmt += double.Parse(dataGridView1[20, l].Value.ToString());
                        }

                        if (dataGridView1[21, l].Value != null)
                        {
                            TCgstAmt += double.Parse(dataGridView1[21, l].Value.ToString());
                        }

                        if (dataGridView1[22, l].Value != null)
                        {
                            TSgstAmt += double.Parse(dataGridView1[22, l].Value.ToString());
                        }

                        // Column 26 holds pieces, so TotalPcs is a count rather than an amount,
                        // though it is summed as a double the same way.
                        if (dataGridView1[26, l].Value != null)
                        {
                            TotalPcs += double.Parse(dataGridView1[26, l].Value.ToString());
                        }

                        if (dataGridView1[28, l].Value != null)
                        {
                            TIgstAmt += double.Parse(dataGridView1[28, l].Value.ToString());
                        }
                        j = j + 1;
                    }
                }
                // Totals are stored as strings in the last row; the column indexes here must match
                // the layout built by AddColumns and the "SalesInvoiceList" grid settings.
                dataGridView1[17, n - 1].Value = TotalInsAmt.ToString();
                dataGridView1[19, n - 1].Value = Tdiscountamt.ToString();
                dataGridView1[20, n - 1].Value = TSaleAmt.ToString();
                dataGridView1[21, n - 1].Value = TCgstAmt.ToString();
                dataGridView1[22, n - 1].Value =TSgstAmt.ToString();
                dataGridView1[26, n - 1].Value = TotalPcs.ToString();
                dataGridView1[28, n - 1].Value = TIgstAmt.ToString();

                dataGridView1.Focus();
                // Last-row colours come from global settings so the totals row stands out from the
                // alternating row colours set by SetGv.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;


            }
            catch (Exception) { }
        }
        #endregion

        #region Fill_ComboPrint
        // To Fill Combo From INI File
        public void Fill_ComboPrint()
        {
            try
            {
                // The print choices are fixed in code rather than read from the INI file;
                // "Invoice" is selected by default.
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Invoice");
                cmbPrintList.Items.Add("InvoiceNew");
                cmbPrintList.Items.Add("InvoiceList");
                cmbPrintList.Items.Add("InvoiceDetail");
                cmbPrintList.Items.Add("Cust Due List");
                cmbPrintList.Items.Add("CustWise Outstanding");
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                             Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
        #region Fill_PrintPreview_CheckBox
        // To Fill Print Preview CheckBox
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                // The "T" initial value is overwritten at once by the INI read, whose default is
                // "", so a missing key leaves the check box as designed.
                string strCheck = "T";
                string strCaption = "SalesInvoiceList";

                string strPrintPreview = "PrintPreview";
                strCheck = INIAccess.INIRead(Program.oGlobal.CompanyIni, strCaption, strPrintPreview, "");

                // Only the exact values "T" and "F" change the check box; any other value keeps
                // its current state.
                if (strCheck == "T")
                {
                    chkPrintPreview.Checked = true;
                }

                else if (strCheck == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                             Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
        #region Fill_Sales_CheckBox
        // To Fill cmbSales CheckBox
        public void fill_comboSales()
        {
            try
            {
                // Fills cmbsales with a leading "---All---" entry (value 0) followed by every
                // account in the sales group except the goods-return account, then selects the
                // configured sales account.
                cmbsales.Items.Clear();
                string SalesId = Program.oGlobal.SalesAcc.ToString();
                // SalesAcc is turned into text and back to a long so it can be compared with each
                // account id.
                long findSalesId = System.Convert.ToInt64(SalesId.ToString());
                int count = 0;
                List<ABM6_Account.Account> AllAccountList = new List<ABM6_Account.Account>();
                AllAccountList = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpSales.ToString(), "", "",
                                                                              "");
                cmbsales.Items.Add(new Weldano.AmisysItem("---All---", 0));
                if (AllAccountList.Count > 0)
                {
                    // k counts only the accounts actually added, so count ends as the index of the
                    // default sales account among them and is not thrown off by the skipped
                    // goods-return account.
                    int k = 0;
                    for (int i = 0; i < AllAccountList.Count; i++)
                    {
                        // The goods-return account is left out, so it cannot be chosen as a sales
                        // filter.
                        if (AllAccountList[i].Id__AM_AccId == Program.oGlobal.GoodsReturnAcc)
                            continue;

                        if (findSalesId == AllAccountList[i].Id__AM_AccId)
                        {
                            count = k;
                        }
                        cmbsales.Items.Add(new Weldano.AmisysItem(AllAccountList[i].Name__AM_AccName.ToString(),
                                                                 AllAccountList[i].Id__AM_AccId));
                        k++;
                    }
                    // The +1 steps over "---All---". Example: accounts A (id 5), goods return (id
                    // 7), B (id 9) with SalesAcc 9 give k values 0 for A and 1 for B, so count is
                    // 1 and Items[2], which is B, is selected. If SalesAcc is not found, count
                    // stays 0 and the first real account is selected.
                    cmbsales.Text = cmbsales.Items[count + 1].ToString();
                }
            }
            catch (System.Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                             Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
        #region frmListInvoiceK_Activated

        /// <summary>
        /// Runs every time the form gains focus, so it decides each time between a single-row
        /// refresh, a full setup and a plain refill, and it always rebuilds the shared context
        /// menu.
        /// </summary>
        private void frmListInvoiceZALMEVEL_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                                                    "() ~   Start.");
                if (GvId != 0 && intRow >= 0)
                {
                    // The single-row path skips the whole filter rebuild; clearing GvId afterwards
                    // keeps later activations from refreshing the same row again.
                    Update_Fill_GridView(GvId, intRow);
                    GvId = 0;
                }
                else
                {
                    FilterFlag = "F";

                    if (UpdateAFlag == "T")
                    {
                        Weldano.AmiTheme2016.ApplyTheme(this);
                        Program.oGlobal.UserStatus(this, Program.LstUserRights);

                        // Columns must exist before any fill, since FillGV and Calculate_BillTotal
                        // address cells by index.
                        AddColumns();
                        // The chosen text ("Customer" or "Haste") is passed as FilterAccType on
                        // each fill.
                        cmbFilter.Items.Clear();
                        cmbFilter.Items.Add("Customer");
                        cmbFilter.Items.Add("Haste");
                        cmbFilter.Text = cmbFilter.Items[0].ToString();
                        Fill_InvoiceType();
                        Fill_ComboPrint();
                        Fill_ComboUser();
                        With_Address_CheckBox();
                        CancelButton = btnCancel;
                        // Period defaults to "D" and PeriodDays to "7" when the keys are missing;
                        // a non-numeric PeriodDays makes int.Parse throw, and the catch then skips
                        // the rest of the setup, including the first fill.
                        string period = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "Period", "D");
                        int PeriodDay = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "PeriodDays", "7"));
                        // "M" opens the period control month-wise on today's month; any other
                        // value opens it date-wise with a from-date inside the current month.
                        if (period == "M")
                        {
                            amPeriod.FromDate = System.Convert.ToDateTime(DateTime.Now);
                            amPeriod.ToDate = System.Convert.ToDateTime(DateTime.Now);
                            amPeriod.Period = "DATEWISE";
                            amPeriod.Period = "MONTHWISE";
                        }
                        else
                        {
                            amPeriod.Period = "DATEWISE";
                            string strMon = DateTime.Now.Month.ToString();
                            string strYer = DateTime.Now.Year.ToString();
                            int iDay = DateTime.Now.Day;
                            string strFDate;
                            // The from-date never leaves the current month. Example: with
                            // PeriodDays 7, day 20 gives the 13th, while day 5 (and also day 7,
                            // since the test is strict) gives the 1st.
                            if (iDay > PeriodDay)
                                strFDate = (iDay - PeriodDay) + "/" + strMon + "/" + strYer;
                            else
                                strFDate = "01/" + strMon + "/" + strYer;

                            // The day/month/year string is parsed with a fixed day-first pattern,
                            // independent of the current culture.
                            amPeriod.FromDate = DateTime.ParseExact(strFDate, "d/M/yyyy", CultureInfo.InvariantCulture);
                            amPeriod.ToDate = System.DateTime.Now;
                        }

                        // Auto Fill cmbCashCredit
                        cmbCashCredit.Items.Clear();
                        // These exact texts are matched in Fill_InviceGridView; "Cash/Credit" maps
                        // to an empty CashCredit filter.
                        cmbCashCredit.Items.Add("Cash/Credit");
                        cmbCashCredit.Items.Add("Cash");
                        cmbCashCredit.Items.Add("Credit");
                        cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

                        // Mapped to ChallanRcvd "Y", "N" or "" in Fill_InviceGridView, so the item
                        // texts must stay in step with that code.
                        cmbyesno.Items.Clear();
                        cmbyesno.Items.Add("--ALL--");
                        cmbyesno.Items.Add("Received Challan");
                        cmbyesno.Items.Add("Not Received");
                        cmbyesno.Text = cmbyesno.Items[0].ToString();
                        cmbsendSMS.Items.Clear();
                        cmbsendSMS.Items.Add("L.R.No");
                        cmbsendSMS.Items.Add("DueBill");
                        cmbsendSMS.Text = cmbsendSMS.Items[0].ToString();
                        // Filled before the first grid fill because Fill_InviceGridView reads the
                        // selected sales account from cmbsales.
                        fill_comboSales();

                        // The selected text is passed through as BillType when a fill runs.
                        cmbPaidType.Items.Clear();
                        cmbPaidType.Items.Add("----All Bills----");
                        cmbPaidType.Items.Add("Paid Bills");
                        cmbPaidType.Items.Add("UnPaid Bills");
                        cmbPaidType.Items.Add("Due Bills");
                        cmbPaidType.Text = cmbPaidType.Items[0].ToString();

                        // First fill of the full setup; it runs only after every combo it reads
                        // has been populated above.
                        Fill_InviceGridView();

                        FilterFlag = "T";

                        Fill_PrintPreview_CheckBox();
                    }
                    else
                    {
                        // Reset here so that the next activation runs the full setup again.
                        UpdateAFlag = "T";
                        Fill_InviceGridView();
                    }
                }

                // The context menu is a single shared global object, so it is cleared and refilled
                // on each activation to point at this form's handlers before being attached to the
                // grid.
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

                // rdall is checked on each activation, so the grid starts with no
                // commission-colour filter chosen.
                rdall.Checked = true;
                amPeriod.Focus();

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                                                "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                             Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region FillGV_ByRadioButton
        /// <summary>
        /// Shows or hides rows by the back colour of column 11 according to the three radio
        /// buttons, then recomputes totals. LightPink stands for "no colour chosen" (rdall): every
        /// row is shown. LightGreen (rdwogeneomm) or Green (rdgeneomm) shows only rows whose
        /// column-11 colour matches exactly.
        /// </summary>
        public void FillGV_ByRadioButton()
        {
            try
            {
                // The last row is the totals row and is left out, so it is never hidden.
                int n = dataGridView1.Rows.Count - 1;
                for (int i = 0; i < n; i++)
                {
                    System.Drawing.Color Findcolur = System.Drawing.Color.LightPink;
                    if (rdwogeneomm.Checked == true)
                    { Findcolur = System.Drawing.Color.LightGreen; }
                    else if (rdgeneomm.Checked == true)
                    {
                        Findcolur = System.Drawing.Color.Green;
                    }

                    if (Findcolur != System.Drawing.Color.LightPink)
                    {
                        if (dataGridView1.Rows[i].Cells[11].Style.BackColor != Findcolur) { dataGridView1.Rows[i].Visible = false; }
                        else { dataGridView1.Rows[i].Visible = true; }
                    }
                    else
                        dataGridView1.Rows[i].Visible = true;
                        
                }
                    
                // Totals and serial numbers are recomputed so they cover only the rows left
                // visible.
                Calculate_BillTotal();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                             Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Fill_InviceGridView

        /// <summary>
        /// Copies every filter control into ObjInvoiceFilter and passes it to FillGV. Parse
        /// failures on any text box throw into the catch, which shows the error and skips the fill.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                #region User Filter
                // The text "User" means no user is chosen, stored as id 0; any other text requires
                // a selected AmisysItem.
                if (CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((Weldano.AmisysItem)CmbUser.SelectedItem).Value;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }
                #endregion
                string strInvNo;
                string strFilter = "";
                long lFilterId = 0;
                strSDate = amPeriod.FromDate.ToString("yyyy-MM-dd");
                DateTime dtFromDate = amPeriod.FromDate;
                ObjInvoiceFilter.FromDate = dtFromDate;
                strEDate = amPeriod.ToDate.ToString("yyyy-MM-dd");
                DateTime dtToDate = amPeriod.ToDate;
                // When payment days are given, the upper date becomes the due date minus that many
                // days instead of the period's end. Example: due date on the 30th with 15 days
                // gives the 15th. A non-numeric value throws into the catch.
                if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0" )
                {  
                    int PMDays = int.Parse(txtPaymentDays.Text.ToString());
                    dtToDate = dtpDueDate.Value;
                    dtToDate = dtToDate.AddDays(-PMDays);
                }                
                ObjInvoiceFilter.ToDate = dtToDate;

                // DueDate is always taken from the picker, whether or not payment days are set.
                ObjInvoiceFilter.DueDate = dtpDueDate.Value;

                if (txtCity.Text != "")
                {
                    ObjInvoiceFilter.City = txtCity.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.City = "";
                }

                string startno = "0";
                string endno = "0";
                // A single number sets both bounds to it; "a-b" sets a range, swapped if given in
                // reverse. Example: "25-10" becomes start "10", end "25". A missing side keeps
                // "0", so "-25" gives 0 to 25 and "10-" becomes 0 to 10 after the swap. Each bound
                // is turned into an invoice number string by GetInvoiceNumber.
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    string Invno = txtInvoiceNo.Text.ToString();
                    if (Invno.Contains("-"))
                    {
                        int length = Invno.Length;
                        int Pos = Invno.IndexOf("-");

                        if (Pos > 0) startno = Invno.Substring(0, Pos);
                        if (length != Pos + 1) endno = Invno.Substring((Pos + 1));

                        string temp = "";
                        if (long.Parse(startno) > int.Parse(endno))
                        {
                            temp = startno;
                            startno = endno;
                            endno = temp;
                                }

                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(startno));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(endno));
                    }
                    else
                    {
                        startno = txtInvoiceNo.Text;
                        endno = txtInvoiceNo.Text;
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(startno));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(endno));
                    }
                }
                else
                {
                    // With no invoice number only InvoiceNo is cleared; strStartNum and strEndNum
                    // are not reassigned here.
                    strInvNo = "";
                    ObjInvoiceFilter.InvoiceNo = strInvNo;
                }
                strFilter = cmbFilter.Text.ToString();
                ObjInvoiceFilter.FilterAccType = strFilter;
                // SelId of the party and agent pickers is passed as-is; the value for no selection
                // comes from those controls.
                lFilterId = alstFilter.SelId;
                ObjInvoiceFilter.CustId = lFilterId;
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

                // A lone "." in either box stores -1 instead of parsing. A reversed range shows a
                // message and returns before FillGV. With only the lower box filled, it is used
                // alone, and with it empty -1 is stored.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                    else
                    {
                        if (Convert.ToDouble(txtAmountFrom.Text.ToString()) >
                            Convert.ToDouble(txtAmountTo.Text.ToString()))
                        {
                            // On a reversed range the message is shown and the fill is skipped.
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


                // The same two boxes are checked again for the upper bound.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountTo = -1;
                    }
                    else
                    {
                        if (Convert.ToDouble(txtAmountTo.Text.ToString()) <
                            Convert.ToDouble(txtAmountFrom.Text.ToString()))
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
                    // With only the upper box filled it is used alone; with it empty -1 is stored.
                    if (txtAmountTo.Text.Length > 0)
                    {
                        ObjInvoiceFilter.AmountTo = Convert.ToDouble(txtAmountTo.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountTo = -1;
                    }
                }

                // sales & transport
                if (cmbsales.Text != "---All---")
                {
                    ObjInvoiceFilter.SalesId =
                        Convert.ToInt64(((Weldano.AmisysItem)cmbsales.SelectedItem).Value.ToString());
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

                // CashCredit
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

                // Filter by ChallanRcvd.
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
                // The last-year option is passed as "T" or "F" rather than a bool.
                if (chkshowLastyer.Checked)
                {
                    ObjInvoiceFilter.LastYearFlag = "T";
                }
                else
                {
                    ObjInvoiceFilter.LastYearFlag = "F";
                }

                // Month name and id from the period control are passed alongside the explicit from
                // and to dates.
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;

                FillGV(ObjInvoiceFilter);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                             Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region AddColumns

        /// <summary>
        /// Add Columns
        /// </summary>
        public void AddColumns()
        {
            // Rebuilds the grid from scratch: the shared check-box column first (index 0), then
            // the columns configured for "SalesInvoiceList", then GrAmt and VchNo at the end.
            // Clearing rows and columns first lets this run on every full activation without the
            // same column instance being added twice.
            try
            {

                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();

                dataGridView1.Columns.Add(Ochk);

                //set row selection property for the grid view control.
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                Weldano.AmiGridView.SetGridViewList("SalesInvoiceList", ref dataGridView1);
                // These indexes assume the configured layout yields at least 39 columns; fewer
                // makes this throw into the catch, and the two extra columns are then not added.
                dataGridView1.Columns[36].Visible = true;
                dataGridView1.Columns[38].Visible = false;

                // Added after the configured columns, so their indexes depend on how many columns
                // the settings define.
                dataGridView1.Columns.Add("GrAmt", "GrAmt");
                dataGridView1.Columns.Add("VchNo", "VchNo");


                // Row deletion by key is turned off; deletes go through btnDelete_Click instead.
                dataGridView1.AllowUserToDeleteRows = false;
            }

            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                             Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region With_Address_CheckBox
        public void With_Address_CheckBox()
        {
            try
            {
                string strCaption = "SalesInvoiceList";

                // Only "T" or "F" in WithAddress sets the radio pair; any other value, including a
                // missing key, leaves them as designed.
                string StrWth = INIAccess.INIRead(Program.oGlobal.CompanyIni, strCaption, "WithAddress", "");
                if (StrWth.ToString() == "T")
                {
                    OptWithAddress.Checked = true;
                    optWithoutAdd.Checked = false;
                }
                else if (StrWth.ToString() == "F")
                {
                    OptWithAddress.Checked = false;
                    optWithoutAdd.Checked = true;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                             Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Fill_InvoiceType
        /// <summary>
        /// With InvTypeOption "T" the invoice-type picker is hidden. Otherwise InvoiceTypeCount
        /// entries named InvoiceType0, InvoiceType1 and so on are read, each split at its first
        /// comma into a display name and a value. Example: "Retail,RI" becomes AmisysItem("Retail",
        /// 0, "RI", 0). The first type is selected.
        /// </summary>
        public void Fill_InvoiceType()
        {
            try
            {
                string strName;
                // Sized for ten entries, so a count above 10 throws into the catch and the types
                // loaded before it stay in the combo unselected.
                string[] strValue = new string[10];
                string strCaption = "SalesInvoiceList";
                string a, b, c;

                string InvOpt = INIAccess.INIRead(Program.oGlobal.CompanyIni, strCaption, "InvTypeOption", "");
                if (InvOpt.ToString() == "T")
                {
                    lblInvoiceType.Visible = false;
                    cmbInvoiceType.Visible = false;
                }
                else
                {
                    lblInvoiceType.Visible = true;
                    cmbInvoiceType.Visible = true;

                    cmbInvoiceType.Items.Clear();
                    a = INIAccess.INIRead(Program.oGlobal.CompanyIni, strCaption, "InvoiceTypeCount", "");
                    // A missing or non-numeric count makes int.Parse throw, leaving the combo
                    // empty; a count of 0 makes Items[0] throw after the loop.
                    for (int i = 0; i < int.Parse(a.ToString()); i++)
                    {
                        strName = "InvoiceType" + i.ToString();
                        strValue[i] = INIAccess.INIRead(Program.oGlobal.CompanyIni, strCaption, strName, "");
                        // An entry with no comma gives IndexOf -1, which throws in Substring and
                        // stops the load at that entry.
                        b = strValue[i].Substring(0, strValue[i].IndexOf(','));
                        // Takes everything after the first comma, so later commas stay in the
                        // value.
                        strValue[i] = strValue[i].Substring(strValue[i].IndexOf(',') + 1,
                                                            strValue[i].Length - b.Length - 1);
                        c = strValue[i];
                        cmbInvoiceType.Items.Add(new Weldano.AmisysItem(b, 0, strValue[i], 0));
                    }
                    cmbInvoiceType.Text = cmbInvoiceType.Items[0].ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                             Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion
        #region SetGv

        /// <summary>
        /// Applies fixed styling and needs at least five columns to exist, so it only works after
        /// AddColumns has built the grid.
        /// </summary>
        public void SetGv()
        {
            try
            {
                //creating a border for the grid view
                dataGridView1.BorderStyle = BorderStyle.Fixed3D;

                //Setting Invoice column Properties

                dataGridView1.Columns[0].Width = 40;
                dataGridView1.Columns[1].Visible = true;
                dataGridView1.Columns[2].Visible = true;
                dataGridView1.Columns[3].Visible = true;
                dataGridView1.Columns[4].Visible = true;
                dataGridView1.Columns[2].Width = 150;


                // Alternating pink rows and blue selection are set here; the totals row colours
                // from Calculate_BillTotal are applied per row and override these defaults.
                dataGridView1.RowsDefaultCellStyle.BackColor = Color.White;
                dataGridView1.AlternatingRowsDefaultCellStyle.BackColor = Color.Pink;
                dataGridView1.RowsDefaultCellStyle.SelectionBackColor = Color.Blue;
                dataGridView1.RowsDefaultCellStyle.SelectionForeColor = Color.White;

                //set row selection property for the grid view control.
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                             Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}
