/*
 * Builds and filters a grid of sales invoices on a Windows Forms screen and totals the rows the
 * user can see. The Activated handler drives everything. On a full setup it builds the grid
 * columns, fills the filter combo boxes from fixed lists, INI settings under the
 * "SalesInvoiceList" section and account and user lists, and sets the date period. It then calls
 * Fill_InviceGridView, which copies every filter control into the shared ObjInvoiceFilter and
 * passes it to FillGV. The last grid row serves as a totals row: Calculate_BillTotal fills it from
 * the visible rows, and FillGV_ByRadioButton calls it after showing or hiding rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Weldano;
using ABM6_Reports;
using System.Windows.Forms.DataVisualization.Charting;
using MySql.Data.MySqlClient;
using ClassLibrary1;
using System.Data.SqlTypes;
using System.Globalization;
namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceWGTList : Form
    {
        #region --------------  variables -----------

        /// <summary>
        /// Activated runs the full setup while this is "T". Any other value makes the next
        /// activation only refill the grid and set the flag back to "T".
        /// </summary>
        public string UpdateAFlag = "T";
        public Int64 InvoiceId;
        /// <summary>
        /// When this is non-zero and intRow is zero or more, Activated refreshes just that row
        /// through Update_Fill_GridView and then sets this back to 0. The next activation therefore
        /// takes the normal path.
        /// </summary>
        public Int64 GvId;
        public Int32 UpdateId;
        public Int32 intRow;
        public string DataField;
        public string DataValue;
        public string InvoiceType;
        public string Originaldup;
        public string UpdateFlag;
        public string[] itemType;

        /// <summary>
        /// One filter instance is reused for every grid fill. Fill_InviceGridView assigns
        /// strStartNum and strEndNum only when an invoice number is entered, so on other runs they
        /// keep the values from an earlier run.
        /// </summary>
        private Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();
        public string[] ReportNameInvoice;
        ToolTip DescTip = new ToolTip();

        /// <summary>
        /// Holds the text of the most recent caught error, which is both shown to the user and
        /// written to the exception log.
        /// </summary>
        string LogMessage;

        //Added for Filteration Based on Date
        public DateTime SDate;
        public DateTime EDate;
        /// <summary>
        /// Fill_InviceGridView sets these as yyyy-MM-dd text from the period control. strEDate is
        /// the period's own end date, taken before any payment-days adjustment is applied to the
        /// filter's ToDate.
        /// </summary>
        public string strSDate;
        public string strEDate;

        #region Desiging Code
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
        private Label label6;
        private ComboBox cmbFilter;
        private Panel pnlFooter;
        private Button btnFilter;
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
        private Label label1;
        private ComboBox cmbItemGrp;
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
        /// <summary>
        /// The period control's FromDate, ToDate, MonthName and MonthId are all copied into the
        /// filter on each grid fill.
        /// </summary>
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private ComboBox CmbUser;
        private Label label2;
        private CheckBox chkshowLastyer;
        /// <summary>
        /// SelId of this lookup grid becomes the filter's CustId. The filter sends cmbFilter's text
        /// ("Customer" or "Haste") with it as FilterAccType.
        /// </summary>
        private ObbeNix.ObbeNixGrid alstFilter;
        private CheckBox chkShowreference;
        private System.ComponentModel.IContainer components = null;
        private Button btnPrintNew;
        /// <summary>
        /// SelId of this lookup grid becomes the filter's AgentId.
        /// </summary>
        private ObbeNix.ObbeNixGrid alstagent;
        private CheckBox chkWithPymtDays;
        private GroupBox groupBox1;
        private Label label15;
        /// <summary>
        /// Activated sets this to "F" at the start of each normal activation and to "T" only after
        /// the full setup has filled the grid once.
        /// </summary>
        public string FilterFlag = "F";

     
         /// <summary>
         /// AddColumns inserts this checkbox column before any other, so it is always column 0. All
         /// the fixed column indices used elsewhere in the form count from it.
         /// </summary>
         private DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();


        #endregion

        #endregion

        #region --------------  Consructor -----------
        public frmInvoiceWGTList()
        {
            InitializeComponent();
        }
        #endregion

        #region ------- Loading  --------

        /// <summary>
        /// Applies only the theme and the user-rights state here. Filling the controls and the grid
        /// is left to the Activated handler, which runs after Load.
        /// </summary>
        private void frmInvoiceWGTList_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception _Excp)
            {
                // Each catch block in the form builds the message from the form name, the current
                // method name (read through reflection), and the exception's message and source.
                // It shows the message and logs it without rethrowing, so the form stays open with
                // whatever state was reached before the failure.
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + _Excp.Message + " Source : " + _Excp.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region  ----- Calculate Bill Total -----

        /// <summary>
        /// Treats the last grid row as the totals row and loops over every row before it. Each
        /// visible row gets column 0 reset to 0 and column 1 renumbered, and its columns 16, 17,
        /// 19, 20, 21, 22, 26 and 28 are summed, skipping null cells. The sums are written into the
        /// same columns of the last row, which is then coloured. With an empty grid the loop does
        /// nothing and writing row -1 throws. That exception, like any other here, is swallowed
        /// silently.
        /// </summary>
        public void Calculate_BillTotal()
        {
            try
            {
                int intRows = dataGridView1.Rows.Count;
                double cBrnAmnt = 0; double totCgstAmt = 0; double totSgstAmt = 0; double cessAmount = 0; double totBillAmt = 0; double totBhadaAmt = 0; double totLfAmt = 0; double totPymtAmt = 0;
                int BillNo = 0;
                for (int i = 0; i < intRows - 1; i++)
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        // Only visible rows are reset to 0 in the checkbox column. Hidden rows
                        // keep their checked state.
                        dataGridView1[0, i].Value = 0;
                        // BillNo counts only visible rows, so numbering stays continuous after
                        // rows are hidden. For example, with rows A visible, B hidden and C
                        // visible, A gets 1 and C gets 2, while B keeps its old number.
                        dataGridView1[1, i].Value = BillNo + 1;
                        if (dataGridView1[16, i].Value != null)
                        {
                            // double.Parse uses the current culture. A cell whose text is not a
                            // number throws, and the silent catch then leaves the totals row
                            // partly or wholly unwritten.
                            totBhadaAmt += double.Parse(dataGridView1[16, i].Value.ToString());
                        }
                        if (dataGridView1[17, i].Value != null)
                        {
                            totLfAmt += double.Parse(dataGridView1[17, i].Value.ToString());
                        }
                        if (dataGridView1[19, i].Value != null)
                        {
                            totPymtAmt += double.Parse(dataGridView1[19, i].Value.ToString());
                        }

                        if (dataGridView1[20, i].Value != null)
                        {
                            cBrnAmnt += double.Parse(dataGridView1[20, i].Value.ToString());
                        }
                        if (dataGridView1[21, i].Value != null)
                        {
                            totCgstAmt += double.Parse(dataGridView1[21, i].Value.ToString());
                        }
                        if (dataGridView1[22, i].Value != null)
                        {
                            totSgstAmt += double.Parse(dataGridView1[22, i].Value.ToString());
                        }
                        if (dataGridView1[26, i].Value != null)
                        {
                            cessAmount += double.Parse(dataGridView1[26, i].Value.ToString());
                        }
                        if (dataGridView1[28, i].Value != null)
                        {
                            totBillAmt += double.Parse(dataGridView1[28, i].Value.ToString());
                        }
                        BillNo = BillNo + 1;
                    }
                }

                // Totals are stored as default ToString text with no rounding or fixed number of
                // decimals.
                dataGridView1[16, intRows - 1].Value = totBhadaAmt.ToString();
                dataGridView1[17, intRows - 1].Value = totLfAmt.ToString();
                dataGridView1[19, intRows - 1].Value = totPymtAmt.ToString();
                dataGridView1[20, intRows - 1].Value = cBrnAmnt.ToString();
                dataGridView1[21, intRows - 1].Value = totCgstAmt.ToString();
                dataGridView1[22, intRows - 1].Value = totSgstAmt.ToString();
                dataGridView1[26, intRows - 1].Value = cessAmount.ToString();
                dataGridView1[28, intRows - 1].Value = totBillAmt.ToString();
                dataGridView1.Focus();
                // These colours from Program mark the totals row so it stands apart from the
                // invoice rows.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception)
            {

            }
        }
        #endregion

        #region ------ Fill Combo Print-------

        /// <summary>
        /// Clearing first keeps repeated full setups from adding duplicates. The list holds eleven
        /// fixed print choices, and "Invoice" is selected by default.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Invoice");
                cmbPrintList.Items.Add("Challan");
                cmbPrintList.Items.Add("Transport Slip");
                cmbPrintList.Items.Add("Packing Slip");
                cmbPrintList.Items.Add("InvoiceList");
                cmbPrintList.Items.Add("InvoiceDetail");
                cmbPrintList.Items.Add("Cust Due List");
                cmbPrintList.Items.Add("CustWise Outstanding");
                cmbPrintList.Items.Add("AgentWise OutStanding");
                cmbPrintList.Items.Add("AgentWise CustList");
                cmbPrintList.Items.Add("Agent Summary");
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();
            }
            catch (Exception _Excp)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + _Excp.Message + " Source : " + _Excp.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region ------ Fill PrintPreview CheckBox------

        /// <summary>
        /// Reads the PrintPreview key. "T" checks the box and "F" clears it. Any other value,
        /// including the empty default, leaves the box in its designer state.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string s = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "PrintPreview", "");
                if (s == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (s == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception _Excp)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + _Excp.Message + " Source : " + _Excp.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// Loads the accounts of the sales group, puts a "---All---" entry with value 0 first, and
        /// adds every account except the goods-return account. When the account list is empty, only
        /// "---All---" is added and the combo text is not set.
        /// </summary>
        public void fill_comboSales()
        {

            try
            {
                cmbsales.Items.Clear();
                string SalesAcc = Program.oGlobal.SalesAcc.ToString();
                // Converts the configured sales account to a number. If its text is not numeric,
                // the conversion throws and the combo keeps only the entries added so far.
                long salesacc = Convert.ToInt64(SalesAcc.ToString());
                int k = 0;
                int ind = 0;
                List<ABM6_Account.Account> l = new List<ABM6_Account.Account>();
                l = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpSales.ToString(),"", "","");
                cmbsales.Items.Add(new Weldano.AmisysItem("---All---", 0));
                if (l.Count > 0)
                {
                    for (int i = 0; i < l.Count; i++)
                    {
                        // The goods-return account is left out of the list, so it can never be
                        // chosen as the sales filter.
                        if (l[i].Id__AM_AccId != Program.oGlobal.GoodsReturnAcc)
                        {
                            {
                                if (salesacc == l[i].Id__AM_AccId)
                                {
                                    ind = k;
                                }
                              
                                    cmbsales.Items.Add(new Weldano.AmisysItem(l[i].Name__AM_AccName.ToString(), l[i].Id__AM_AccId));
                                    k = k + 1;
                                }
                        }
                    }

                    // Selects "---All---", which Fill_InviceGridView turns into SalesId 0.
                    cmbsales.Text = cmbsales.Items[0].ToString();
                }
            }
            catch (Exception _Excp)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + _Excp.Message + " Source : " + _Excp.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region ------------ Form Activated ---------

        /// <summary>
        /// Runs every time the form is activated and takes one of three paths. A pending row id
        /// refreshes just that row. If UpdateAFlag is "T", the whole screen is set up again and
        /// refilled. Otherwise the flag is reset and only the grid is refilled. Whichever path
        /// runs, the "all" radio button is then checked, the shared context menu is rebuilt and
        /// focus moves to the period control.
        /// </summary>
        private void frmInvoiceWGTList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                if ((GvId != 0) && (intRow >= 0))
                {
                    Update_Fill_GridView(GvId, intRow);

                    // Clearing the id keeps the next activation from refreshing the same row
                    // again.
                    GvId = 0;
                }
                else
                {
                    FilterFlag = "F";
                    // The flag stays "T" after a full setup, so every later activation without a
                    // pending row also clears the columns and resets every filter to its default.
                    if (UpdateAFlag == "T")
                    {
                         Weldano.AmiTheme2016.ApplyTheme(this);
                        Program.oGlobal.UserStatus(this, Program.LstUserRights);
                        // AddColumns must run before the grid fill, because FillGV and the total
                        // and radio-button code depend on its column layout.
                        AddColumns();
                        cmbFilter.Items.Clear();
                        cmbFilter.Items.Add("Customer");
                        cmbFilter.Items.Add("Haste");
                        cmbFilter.Text = cmbFilter.Items[0].ToString();
                        Fill_InvoiceType();
                        Fill_ComboPrint();
                        // The user, sales, paid-type, cash/credit and challan combos are all
                        // filled before Fill_InviceGridView, which reads their Text and
                        // SelectedItem values.
                        Fill_ComboUser();
                        With_Address_CheckBox();
                        this.CancelButton = btnCancel;
                        // A Period value of "M", which is also the default, selects month-wise
                        // mode. Any other value selects date-wise mode, starting PeriodDays days
                        // back (default 7). A PeriodDays value that is not numeric makes int.Parse
                        // throw, and the rest of the setup is skipped.
                        string s = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "Period", "M");
                        int days = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "PeriodDays", "7"));
                        if (s == "M")
                        {
                            // Both dates are set to now. Period is then assigned DATEWISE followed
                            // by MONTHWISE, so MONTHWISE is the mode that remains.
                            amPeriod.FromDate = System.Convert.ToDateTime(System.DateTime.Now);
                            amPeriod.ToDate = System.Convert.ToDateTime(System.DateTime.Now);
                            amPeriod.Period = "DATEWISE";
                            amPeriod.Period = "MONTHWISE";

                        }
                        else

                        {

                            amPeriod.Period = "DATEWISE";
                            string month = (System.DateTime.Now.Month.ToString());
                            string year = (System.DateTime.Now.Year.ToString());
                            var today = DateTime.Now.Day;
                            string strDate = "";
                            // Examples: on day 20 with 7 days the start becomes 13 of this month.
                            // On day 5, or on day 7 with 7 days, it falls back to the 1st. The
                            // start date therefore never goes back into the previous month.
                            if (today > days)
                            {
                                // The date is built as day/month/year text and read back with
                                // that same fixed pattern, so it does not depend on the current
                                // culture.
                                strDate = (today - days) + "/" + month + "/" + year;
                            }
                            else
                            {

                                strDate = "01" + "/" + month + "/" + year;
                            }
                            // The "d/M/yyyy" pattern accepts both the "01" prefix and one-digit
                            // days and months produced by the string building above.
                            amPeriod.FromDate = DateTime.ParseExact(strDate, "d/M/yyyy", CultureInfo.InvariantCulture);
                            amPeriod.ToDate = System.DateTime.Now;
                        }
                        cmbCashCredit.Items.Clear();
                        cmbCashCredit.Items.Add("Cash/Credit");
                        cmbCashCredit.Items.Add("Cash");
                        cmbCashCredit.Items.Add("Credit");
                        // "Cash/Credit" is the default, and Fill_InviceGridView maps it to an
                        // empty CashCredit filter.
                        cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                        cmbyesno.Items.Clear();
                        cmbyesno.Items.Add("--ALL--");
                        cmbyesno.Items.Add("Received Challan");
                        cmbyesno.Items.Add("Not Received");
                        // "--ALL--" is the default, and it maps to an empty ChallanRcvd filter.
                        cmbyesno.Text = cmbyesno.Items[0].ToString();
                        cmbsendSMS.Items.Clear();
                        cmbsendSMS.Items.Add("L.R.No");
                        cmbsendSMS.Items.Add("DueBill");
                        cmbsendSMS.Text = cmbsendSMS.Items[0].ToString();
                        fill_comboSales();
                        cmbPaidType.Items.Clear();
                        cmbPaidType.Items.Add("----All Bills----");
                        cmbPaidType.Items.Add("Paid Bills");
                        cmbPaidType.Items.Add("UnPaid Bills");
                        cmbPaidType.Items.Add("Due Bills");
                        cmbPaidType.Text = cmbPaidType.Items[0].ToString();
                        // This first grid fill is placed after every combo it reads has been
                        // filled.
                        Fill_InviceGridView();
                        FilterFlag = "T";
                        Fill_PrintPreview_CheckBox();
                    }
                    else
                    {
                        // Setting the flag back makes the next activation run the full setup
                        // again.
                        UpdateAFlag = "T";
                        Fill_InviceGridView();
                    }
                }
                rdall.Checked = true;

                // The menu strip is a shared global object. It is cleared and refilled with this
                // form's handlers on each activation and then attached to the grid.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Update Commission", null, BtnUpAComm_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Generate Commission", null, btnGenerateComm_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Rcvd", ABM_6.Properties.Resources.Rcvd , btnRCVD_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&SMS", ABM_6.Properties.Resources.SMS, btnSMSSeviceNew_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Update LRNo", null, btnUpdateLRNo_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", ABM_6.Properties.Resources.Edit, btnEdit_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", ABM_6.Properties.Resources.Delete, btnDelete_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print, btnPrintNew_Click);
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                amPeriod.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception _Excp)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + _Excp.Message + " Source : " + _Excp.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region ---------Fill Combo User------------

        /// <summary>
        /// The "User" entry with value 0 comes first and is selected. Fill_InviceGridView treats
        /// that text as no user filter and sends UserId 0. The other entries carry each user's id
        /// from Program.lstUser.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();
                CmbUser.Items.Add(new Weldano.AmisysItem("User", 0));

                if (Program.lstUser.Count > 0)
                {
                    for (int i = 0; i < Program.lstUser.Count; i++)
                    {
                        CmbUser.Items.Add(new Weldano.AmisysItem(Program.lstUser[i].User__UM_User.ToString(), Program.lstUser[i].ID__UM_Id));
                    }
                }
                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception _Excp)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + _Excp.Message + " Source : " + _Excp.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region -------Fill Grid By RadioButton------
        /// <summary>
        /// Shows or hides every row except the totals row, based on the background colour already
        /// set on cell 11. The rdwogeneomm button keeps only LightGreen rows, rdgeneomm keeps only
        /// Green rows, and otherwise every row is shown. LightPink acts only as the marker for "no
        /// colour filter". The method then recomputes the totals over the rows left visible.
        /// </summary>
        public void FillGV_ByRadioButton()
        {
            try
            {
                int RwCnt = dataGridView1.Rows.Count - 1;
                for (int intRowCount = 0; intRowCount < RwCnt; intRowCount++)
                {
                    Color ComparisionColor = Color.LightPink;

                    if (rdwogeneomm.Checked)
                        ComparisionColor = Color.LightGreen;
                    else if (rdgeneomm.Checked)
                        ComparisionColor = Color.Green;

                    if (ComparisionColor != Color.LightPink)
                    {
                        // System.Drawing Color equality also checks whether a colour is a named
                        // known colour. Cell 11 must therefore hold the same named colour, because
                        // an equal ARGB value does not match.
                        if (dataGridView1.Rows[intRowCount].Cells[11].Style.BackColor != ComparisionColor)  
                        {
                            dataGridView1.Rows[intRowCount].Visible = false;
                        }
                        else
                        {
                            dataGridView1.Rows[intRowCount].Visible = true;
                        }
                    }
                    else
                    {
                        dataGridView1.Rows[intRowCount].Visible = true;
                    }
                }

                // The totals are recomputed after the visibility change, so they cover only the
                // rows left showing.
                Calculate_BillTotal();
            }
            catch (Exception _Excp)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + _Excp.Message + " Source : " + _Excp.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion

        #region ---------Fill InviceGrid View------------

        /// <summary>
        /// Copies each filter control into ObjInvoiceFilter and then calls FillGV. It uses 0 for no
        /// user or sales account, empty text for unused text filters, and -1 for a missing amount
        /// bound. A reversed amount range returns before the grid is refilled. Bad numeric input in
        /// the invoice number, payment days or amounts throws and is caught, and the grid is left
        /// unchanged.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                if (CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((Weldano.AmisysItem)CmbUser.SelectedItem).Value;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }

                String strInvoiceNumber;
                String strFilterAccType;
                Int64 intFilterAccId = 0;
                DateTime dtpFromDate = amPeriod.FromDate;
                strSDate = dtpFromDate.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = dtpFromDate;
                //ToDate is reduce by Payment days 
                DateTime dtpToDate = amPeriod.ToDate;
                strEDate = dtpToDate.ToString("yyyy-MM-dd");
                // When payment days are entered, ToDate is taken from the due date minus that many
                // days instead of from the period. For example, 30 days with a due date of 31
                // March gives 1 March. DueDate is always set from the picker.
                if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0")
                {
                    int paydays = int.Parse(txtPaymentDays.Text.ToString());
                    dtpToDate = dtpDueDate.Value;
                    dtpToDate = dtpToDate.AddDays(-paydays);
                }
                ObjInvoiceFilter.ToDate = dtpToDate;
                ObjInvoiceFilter.DueDate = dtpDueDate.Value ;

                if (txtCity.Text != "")
                {
                    ObjInvoiceFilter.City = txtCity.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.City = "";
                }

                //Invoice No
                string StartNum = "0";
                string EndNum = "0";
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    string InvoiceToFrom = txtInvoiceNo.Text.ToString(); 
                    // Examples of range parsing. "120-100" gives start 120 and end 100, which are
                    // then swapped to 100 and 120. "-50" leaves start at "0" because the dash is
                    // at index 0. "50-" leaves end at "0" and is swapped to 0 to 50.
                    if (InvoiceToFrom.Contains("-"))
                    {
                        Int32 TDSContansLength = InvoiceToFrom.Length;
                        int TDSStartIndexNo =InvoiceToFrom.IndexOf("-");
                        if (TDSStartIndexNo > 0)
                            StartNum = InvoiceToFrom.Substring(0, TDSStartIndexNo);
                        if (TDSContansLength != (TDSStartIndexNo + 1))
                            EndNum = InvoiceToFrom .Substring(TDSStartIndexNo + 1);
                        string temp = "";
                        if (Int64.Parse(StartNum) > int.Parse(EndNum))
                        {
                            temp = StartNum;
                            StartNum = EndNum;
                            EndNum = temp;
                        }
                        // InvoiceNo keeps the raw text typed. The range ends are passed through
                        // GetInvoiceNumber before they are stored as strStartNum and strEndNum.
                        ObjInvoiceFilter.InvoiceNo = (txtInvoiceNo.Text);
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(Int64.Parse(StartNum));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(Int64.Parse(EndNum)); 
               }
                    else
                    {
                        // A single number becomes a range whose start and end are the same number.
                        StartNum = txtInvoiceNo.Text;
                        EndNum = txtInvoiceNo.Text;
                        ObjInvoiceFilter.InvoiceNo = (txtInvoiceNo.Text);
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(Int64.Parse(StartNum));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(Int64.Parse(EndNum));


                    }

                }
                else
                {
                    // With no invoice number, only InvoiceNo is cleared, and the two range fields
                    // are left as they were.
                    strInvoiceNumber = "";
                    ObjInvoiceFilter.InvoiceNo = strInvoiceNumber;
                }
                
                strFilterAccType = cmbFilter.Text.ToString();
                ObjInvoiceFilter.FilterAccType = strFilterAccType;

                intFilterAccId = alstFilter.SelId ;
                ObjInvoiceFilter.CustId = intFilterAccId;
                ObjInvoiceFilter.AgentId = alstagent.SelId;

                //LRNo
                if (txtLrNo.Text.Length > 0)
                {
                    ObjInvoiceFilter.LRNo = txtLrNo.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.LRNo = "";
                }

                //Invoice Type
                if (cmbPaidType.Text == "----All---")
                {
                    ObjInvoiceFilter.BillType = "";
                }
                else
                {
                    // BillType carries the paid-type combo text itself, such as "Paid Bills", to
                    // the filter.
                    ObjInvoiceFilter.BillType = cmbPaidType.Text.ToString();
                }

                //Amount
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    // A bound of just "." stands for no bound. When both boxes have text and
                    // either is ".", AmountFrom is set here and AmountTo is set below, both to -1.
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                    else
                    {
                        // When From is greater than To, a message is shown and the grid is not
                        // refilled.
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
                    // With only the lower bound typed, it is used as AmountFrom, and the block
                    // below sets AmountTo to -1. With neither typed, both become -1.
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
                        // This repeats the comparison for the upper bound; a reversed range has
                        // already returned above.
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

                if (cmbsales.Text != "---All---")
                {
                    // Reads the account id from the selected item's Value rather than from the
                    // visible text.
                    ObjInvoiceFilter.SalesId = Convert.ToInt64((((Weldano.AmisysItem)cmbsales.SelectedItem).Value.ToString()));
                }

                else
                {
                     ObjInvoiceFilter.SalesId = 0;
                }
   
                //Transport
                if (txtTransport.Text.Length > 0)
                {
                    ObjInvoiceFilter.TransportName = txtTransport.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.TransportName = "";
                }

                //Cash/Credit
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
                 // The select-all box is cleared before every refill.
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

                 // The period control's month name and month id are sent along with the dates on
                 // every fill.
                 ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                 ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId ;

                // FillGV receives the shared filter object with all the values just assigned.
                FillGV(ObjInvoiceFilter);

            }
            catch (Exception _Excp)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + _Excp.Message + " Source : " + _Excp.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region ---------Add Columns-------------------

        /// <summary>
        /// Rebuilds the grid from an empty state. It adds the checkbox column first, then the saved
        /// "SalesInvoiceList" layout, hides columns 36 and 38, and appends GrAmt and VchNo at the
        /// end. The indices used elsewhere (1, 11, 16 to 28) depend on this order. A layout with
        /// fewer than 39 columns makes the hiding step throw, and then the two extra columns are
        /// not added.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.Columns.Add(Ochk);
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // Overwrites the stored GridWidth with 990 on every rebuild, before the layout is
                // read, so the grid always starts from that width.
                INIAccess.INIWrite(Program.oGlobal.CompanyIni, "SalesInvoiceList", "GridWidth", "990");
                AmiGridView.SetGridViewList("SalesInvoiceList", ref dataGridView1);
                dataGridView1.Columns[36].Visible = false;
                dataGridView1.Columns[38].Visible = false;

                dataGridView1.Columns.Add("GrAmt", "GrAmt");
                dataGridView1.Columns.Add("VchNo", "VchNo");
                dataGridView1.AllowUserToDeleteRows = false;
            }
            catch (Exception _Excp)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + _Excp.Message + " Source : " + _Excp.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        #endregion

        #region ------WithAddress CheckBox-------------

        /// <summary>
        /// "T" selects the with-address option and "F" selects the without-address option. Any
        /// other value, including the empty default, leaves both radio buttons in their designer
        /// state.
        /// </summary>
        public void With_Address_CheckBox()
        {
            try
            {
                string WithAddress = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "WithAddress", "");
                if (WithAddress.ToString() == "T")
                {
                    OptWithAddress.Checked = true;
                    optWithoutAdd.Checked = false;
                }
                else
                    if (WithAddress.ToString() == "F")
                    {
                        OptWithAddress.Checked = false;
                        optWithoutAdd.Checked = true;
                    }
            }
            catch (Exception _Excp)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + _Excp.Message + " Source : " + _Excp.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion

        #region ------------Fill InvoiceType-------------

        /// <summary>
        /// If InvTypeOption is "T", the type label and combo are hidden. Otherwise the method reads
        /// InvoiceTypeCount and then that many InvoiceType0, InvoiceType1, and so on. Each entry is
        /// split at its first comma into a display name and a remainder, and the remainder is kept
        /// in the combo item. A missing or non-numeric count, a count of zero, more than ten
        /// entries, or an entry without a comma throws, and the combo is left partly filled.
        /// </summary>
        public void Fill_InvoiceType()
        {
            try
            {
                string s;
                string[] ReportNameInvoice = new string[10];
                string no, InvoiceName, InvoiceType1;
                string InvoiceTypeOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
                if (InvoiceTypeOption.ToString() == "T")
                {
                    lblInvoiceType.Visible = false;
                    cmbInvoiceType.Visible = false;
                }
                else
                {
                    lblInvoiceType.Visible = true;
                    cmbInvoiceType.Visible = true;

                    no = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvoiceTypeCount", "");
                    cmbInvoiceType.Items.Clear();


                    for (int i = 0; i < int.Parse(no.ToString()); i++)
                    {
                        s = "InvoiceType" + i.ToString();
                        ReportNameInvoice[i] = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", s, "");
                        // For an entry "Retail,RptA", the name is "Retail", which is everything
                        // before the first comma.
                        InvoiceName = ReportNameInvoice[i].Substring(0, ReportNameInvoice[i].IndexOf(','));
                        // The start index is the comma position plus one, and the length is the
                        // total length minus the name and comma. This takes the rest of the text
                        // to its end, so "Retail,RptA" gives "RptA". Any later commas stay in the
                        // remainder.
                        ReportNameInvoice[i] = ReportNameInvoice[i].Substring((ReportNameInvoice[i].IndexOf(',')) + 1, ReportNameInvoice[i].Length - (InvoiceName.Length + 1));
                        InvoiceType1 = ReportNameInvoice[i];
                        cmbInvoiceType.Items.Add(new Weldano.AmisysItem(InvoiceName, 0, ReportNameInvoice[i], 0));
                    }
                    // Selects the first configured type, and this line throws when the count is
                    // zero.
                    cmbInvoiceType.Text = cmbInvoiceType.Items[0].ToString();
                }
            }
            catch (Exception _Excp)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + _Excp.Message + " Source : " + _Excp.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}
