// The members of the MCF invoice list that its pieces call and no piece holds (its fields and
// controls, the constructor, Load / Activated, Fill_InviceGridView, FillGV_ByRadioButton,
// AddColumns, Fill_InvoiceType and the combos they fill), as its twin frmInvoiceDRARALIOList has them.
using System;
using System.Data;
using System.Windows.Forms;
using Weldano;
using ObbeNix;
using ClassLibrary1;
using AmisysPeriodL;
using System.Collections.Generic;
using System.Drawing;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceMCFList : System.Windows.Forms.Form
    {
        public long InvoiceId;
        /// <summary>
        /// A nonzero GvId together with a non-negative intRow sends the next Activated down the
        /// single-row path, which calls Update_FillGV instead of rebuilding the form.
        /// </summary>
        public long GvId;
        public int UpdateId;
        public int intRow;
        public string DataField;
        public string DataValue;
        public string InvoiceType;
        public string Originaldup;
        public string UpdateFlag;
        public string[] itemType;
        public string[] ReportNameInvoice;
        private string LogMessage;
        public DateTime SDate;
        public DateTime EDate;
        public string strSDate;
        public string strEDate;
        /// <summary>
        /// While this is "T", Activated runs the full setup: theme, columns, every combo, the
        /// default period and a grid fill. Any other value makes the next activation only refill
        /// the grid, and that activation puts the flag back to "T".
        /// </summary>
        public string UpdateAFlag = "T";
        /// <summary>
        /// One filter object is reused for every refill. Fill_InviceGridView overwrites its fields
        /// from the controls and passes it to FillGV. SalesId is assigned only when cmbsales has a
        /// selection, so otherwise it keeps the value from the previous refill.
        /// </summary>
        private InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
        private ToolTip DescTip = new ToolTip();
        /// <summary>
        /// Activated sets this to "F" before its setup work and to "T" once the grid has been
        /// filled, so it reads "F" only while the form is being rebuilt.
        /// </summary>
        public string FilterFlag = "F";
        private DataTable dt = new DataTable();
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
        /// Supplies the received-date range (RFromDate / RToDate) for the filter. Activated hides
        /// it on every activation.
        /// </summary>
        private AmisysPeriodL.AmisysPeriodL weldanoPeriod1;
        private CheckBox checkBox1;
        /// <summary>
        /// Drives the main invoice date range and period mode. Activated gives it its opening range
        /// from the company INI on a full setup.
        /// </summary>
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private ComboBox cmbCommission;
        private Label label13;
        private ComboBox cmbOrderBy;
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// Only builds the designer controls. The combos, grid columns and default date range are
        /// set up on the first Activated, not here.
        /// </summary>
        public frmInvoiceMCFList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Applies the theme and the user's rights when the form loads, logging start and end. A
        /// full setup in Activated repeats both calls.
        /// </summary>
        private void frmInvoiceMCFList_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // The message has the shape "Err ~ <form> ~ <method>() : <message> Source :
                // <source>". It is shown to the user and also written to the exception log, as in
                // the other catch blocks here.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the report picker and the sort-order combo, then selects the first entry of each
        /// ("Invoice" and "Date"). Each list is cleared first, so repeated full setups in Activated
        /// do not stack duplicate entries.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Invoice");
                cmbPrintList.Items.Add("Challan");
                cmbPrintList.Items.Add("Packing Slip");
                cmbPrintList.Items.Add("Transport");
                cmbPrintList.Items.Add("InvoiceList");
                cmbPrintList.Items.Add("InvoiceDetail");
                cmbPrintList.Items.Add("CustomerWiseSummary");
                cmbPrintList.Items.Add("AgentWiseSummary");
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
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();
                cmbOrderBy.Items.Clear();
                cmbOrderBy.Items.Add("Date");
                cmbOrderBy.Items.Add("InvNo");
                cmbOrderBy.Text = cmbOrderBy.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets the print-preview box from the PrintPreview key of the company INI. "T" checks it
        /// and "F" unchecks it. Any other value, including the "" default passed in, leaves the box
        /// as it was.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string ChkWithoutAddCheckFlag;
                ChkWithoutAddCheckFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "PrintPreview", "");
                if (ChkWithoutAddCheckFlag == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (ChkWithoutAddCheckFlag == "F")
                {
                    chkPrintPreview.Checked = false;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lists the sales-group accounts, leaving out the goods-return account, after a leading
        /// "---All---" item whose value is 0. It then preselects the company's default sales
        /// account (SalesAcc). When there are no accounts, only "---All---" is listed and no text
        /// is set.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                cmbsales.Items.Clear();
                string Str = Program.oGlobal.SalesAcc.ToString();
                // SalesAcc is converted through its string form, so it must hold an integer value,
                // or Convert.ToInt64 throws and the catch reports it.
                Int64 SalesId = System.Convert.ToInt64(Str.ToString());
                int Index = 0;
                List<ABM6_Account.Account> lstAccount = new List<ABM6_Account.Account>();
                lstAccount = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpSales.ToString(), "", "", "");
                cmbsales.Items.Add(new AmisysItem("---All---", 0));
                if (lstAccount.Count > 0)
                {
                    // j counts only the accounts actually added, so it tracks combo positions
                    // minus the leading "---All---" item.
                    int j = 0;
                    for (int i = 0; i <= lstAccount.Count - 1; i++)
                    {
                        if (lstAccount[i].Id__AM_AccId != Program.oGlobal.GoodsReturnAcc)
                        {
                            if (SalesId == lstAccount[i].Id__AM_AccId)
                            {
                                // Example: with accounts A (goods return), B and C, where C is the
                                // default, A is skipped, B gets j = 0 and C gets j = 1. Index
                                // becomes 1, so Items[2] (C) is selected below. If no account
                                // matches, Index stays 0 and the first real account is selected.
                                Index = j;
                            }
                            cmbsales.Items.Add(new AmisysItem(lstAccount[i].Name__AM_AccName.ToString(), lstAccount[i].Id__AM_AccId));
                            j++;
                        }
                    }
                    // The + 1 steps past "---All---", which sits at position 0.
                    cmbsales.Text = cmbsales.Items[Index + 1].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Runs every time the form becomes active. A pending single-row update refreshes just that
        /// row. Otherwise the form gets either a full setup or, when UpdateAFlag was cleared, a
        /// plain grid refill. Every path then ticks the All radio button, hides weldanoPeriod1 and
        /// refills the shared grid context menu.
        /// </summary>
        private void frmInvoiceMCFList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                btnPrintNew.Visible = true;
                if (GvId != 0 && intRow >= 0)
                {
                    Update_FillGV();
                    // Clearing GvId makes the next activation take the normal path instead of
                    // refreshing the same row again.
                    GvId = 0;
                }
                else
                {
                    FilterFlag = "F";
                    if (UpdateAFlag == "T")
                    {
                        Weldano.AmiTheme2016.ApplyTheme(this);
                        Program.oGlobal.UserStatus(this, Program.LstUserRights);

                        // Runs before Fill_InviceGridView, so the stored column layout is in place
                        // before any rows are loaded.
                        AddColumns();
                        cmbFilter.Items.Clear();
                        cmbFilter.Items.Add("Customer");
                        cmbFilter.Items.Add("Haste");
                        // The chosen caption, "Customer" or "Haste", is passed to the filter as
                        // FilterAccType.
                        cmbFilter.Text = cmbFilter.Items[0].ToString();

                        Fill_InvoiceType();
                        Fill_ComboPrint();
                        Fill_ComboUser();
                        With_Address_CheckBox();
                        // Pressing Esc on the form now clicks btnCancel.
                        CancelButton = btnCancel;

                        string strPeriod;
                        string str1, str2, str3;
                        int pDays = 0;
                        // Period "M" opens on a month view. Any other value opens a range that
                        // ends now and starts PeriodDays days back within the current month.
                        // PeriodDays defaults to 7. A non-numeric value makes int.Parse throw, and
                        // the catch then skips the rest of the setup.
                        strPeriod = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "Period", "D");
                        pDays = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "PeriodDays", "7"));
                        // Both dates are set to the current date before the mode is switched, so
                        // the month view opens on the current month.
                        if (strPeriod == "M")
                        {
                            amPeriod.FromDate = System.Convert.ToDateTime(System.DateTime.Now);
                            amPeriod.ToDate = System.Convert.ToDateTime(System.DateTime.Now);
                            amPeriod.Period = "DATEWISE";
                            amPeriod.Period = "MONTHWISE";
                        }
                        else
                        {
                            amPeriod.Period = "DATEWISE";
                            str1 = System.DateTime.Now.Month.ToString();
                            str2 = System.DateTime.Now.Year.ToString();
                            int d = System.DateTime.Now.Day;
                            // Example with pDays 7: on day 20 the range starts on day 13 of the
                            // same month. On day 7 or earlier (7 > 7 is false) it starts on the
                            // 1st, so the default range never reaches into the previous month.
                            if (d > pDays)
                                str3 = d - pDays + "/" + str1 + "/" + str2;
                            else
                                str3 = "01/" + str1 + "/" + str2;
                            // The string is read as day/month/year whatever the current culture is.
                            amPeriod.FromDate = System.DateTime.ParseExact(str3, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                            // ToDate keeps the current time of day as well as the date.
                            amPeriod.ToDate = System.DateTime.Now;
                        }
                        // The first entry, "Cash/Credit", is sent to the filter as "" (no
                        // cash/credit restriction). "Cash" and "Credit" are sent as they are.
                        cmbCashCredit.Items.Clear();
                        cmbCashCredit.Items.Add("Cash/Credit");
                        cmbCashCredit.Items.Add("Cash");
                        cmbCashCredit.Items.Add("Credit");
                        cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                        // "--ALL--" becomes ChallanRcvd "", "Received Challan" becomes "Y" and
                        // "Not Received" becomes "N" in Fill_InviceGridView.
                        cmbyesno.Items.Clear();
                        cmbyesno.Items.Add("--ALL--");
                        cmbyesno.Items.Add("Received Challan");
                        cmbyesno.Items.Add("Not Received");
                        cmbyesno.Text = cmbyesno.Items[0].ToString();
                        cmbsendSMS.Items.Clear();
                        cmbsendSMS.Items.Add("L.R.No");
                        cmbsendSMS.Items.Add("DueBill");
                        cmbsendSMS.Text = cmbsendSMS.Items[0].ToString();
                        fill_comboSales();
                        // Fill_InviceGridView compares the combo text with the exact caption
                        // "----All Bills----" to send an empty BillType. Every other entry is sent
                        // as its caption, so the captions here and that comparison must stay in
                        // step.
                        cmbPaidType.Items.Clear();
                        cmbPaidType.Items.Add("----All Bills----");                        
                        cmbPaidType.Items.Add("Paid Bills");
                        cmbPaidType.Items.Add("UnPaid Bills");
                        cmbPaidType.Items.Add("Due Bills");
                        cmbPaidType.Items.Add("ManualClear Bill");
                        cmbPaidType.Text = cmbPaidType.Items[0].ToString();
                        // "Generated" maps to CommFlag "T", "UnGenerate" to "F", and the "----All
                        // Bills----" entry to "".
                        cmbCommission.Items.Clear();
                        cmbCommission.Items.Add("----All Bills----");
                        cmbCommission.Items.Add("Generated");
                        cmbCommission.Items.Add("UnGenerate");
                        cmbCommission.Text = cmbCommission.Items[0].ToString();

                        // The grid is filled only after every combo above has its default
                        // selection, because the refill reads all of them.
                        Fill_InviceGridView();
                        FilterFlag = "T";
                        // Runs after the grid fill, so the INI preview setting is applied last.
                        Fill_PrintPreview_CheckBox();
                    }
                    else
                    {
                        // A cleared UpdateAFlag skips the setup, so the user's current filter
                        // choices are kept and only the grid is reloaded.
                        UpdateAFlag = "T";
                        Fill_InviceGridView();
                    }
                }
                // Every activation resets the commission view to All, so rows hidden earlier by
                // the colour filter are not silently left hidden.
                rdall.Checked = true;
                amPeriod.Focus();
                weldanoPeriod1.Visible = false;
                // The context menu is one shared object on Program.oGlobal. It is cleared before
                // this form's items are added, so repeated activations do not stack duplicate
                // entries. The same strip is then attached to dataGridView1.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Update Commission", null, new EventHandler(BtnUpAComm_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Generate Commission", null, new EventHandler(btnGenerateComm_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Rcvd", Properties.Resources.Rcvd, new EventHandler(btnRCVD_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&SMS", Properties.Resources.SMS, new EventHandler(btnSMSSeviceNew_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Update LRNo", null, new EventHandler(btnUpdateLRNo_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", Properties.Resources.Edit, new EventHandler(btnEdit_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", Properties.Resources.Delete, new EventHandler(btnDelete_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Print", Properties.Resources.Print, new EventHandler(btnPrintNew_Click));
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                // Set again here because the single-row and refill-only paths never reach the
                // assignment in the full-setup branch.
                FilterFlag = "T";

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Shows or hides grid rows by the back colour of cell 11. With rdwogeneomm only LightGreen
        /// rows stay visible, with rdgeneomm only Green rows, and with neither button ticked every
        /// row is shown.
        /// </summary>
        public void FillGV_ByRadioButton()
        {
            try
            {
                // Stops one short of Rows.Count because AddColumns leaves AllowUserToAddRows on.
                // The last row is the new-row placeholder, which cannot be hidden, so it is left
                // alone.
                int RecCount = dataGridView1.Rows.Count-1;
                for (int i = 0; i < RecCount; i++)
                {
                    // LightPink only marks "no radio filter" inside this loop. It is never
                    // compared with a cell colour.
                    Color gvColor = Color.LightPink;
                    if (rdwogeneomm.Checked)
                        gvColor = Color.LightGreen;
                    else if (rdgeneomm.Checked)
                        gvColor = Color.Green; 
                    if (gvColor != Color.LightPink)
                    {
                        // Color equality also compares how the colour was named. A cell colour
                        // must therefore be set as the named LightGreen or Green to match; a
                        // matching ARGB value alone does not.
                        if (dataGridView1.Rows[i].Cells[11].Style.BackColor != gvColor)
                            dataGridView1.Rows[i].Visible = false;
                        else
                            dataGridView1.Rows[i].Visible = true;
                    }
                    else
                        dataGridView1.Rows[i].Visible = true;
                }                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Copies every filter control into ObjInvoiceFilter, turns blanks into "" or -1 and maps
        /// combo captions to codes, then hands the filter to FillGV to load the grid. When the From
        /// amount is greater than the To amount, it shows a message and returns before FillGV, so
        /// the grid keeps its previous rows.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                // The combo text "User" means no user filter (UserId 0). Any other text takes the
                // selected item's value.
                if (CmbUser.Text != "User")
                    ObjInvoiceFilter.UserId = ((AmisysItem)CmbUser.SelectedItem).Value;
                else
                    ObjInvoiceFilter.UserId = 0;

                string strInvoiceNo = "";
                string Str = "0";
                string Str1 = "0";
                string FilterType;
                long FilterId = 0;
                DateTime tempDt;
                tempDt = amPeriod.FromDate;
                // strSDate and strEDate keep the period dates as yyyy-MM-dd text in public fields.
                // strEDate is taken before any payment-days shift.
                strSDate = tempDt.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = tempDt;
                tempDt = amPeriod.ToDate;                
                strEDate = tempDt.ToString("yyyy-MM-dd");
                // With n payment days, the filter's ToDate becomes the due date minus n days
                // instead of the period end: a due date of the 30th with 10 days gives the 20th.
                // FromDate is not shifted. Non-numeric text makes int.Parse throw, and the catch
                // reports it.
                if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0")
                {
                    int PaydDays = int.Parse(txtPaymentDays.Text.ToString());
                    tempDt = dtpDueDate.Value;
                    tempDt = tempDt.AddDays(-PaydDays);
                }
                ObjInvoiceFilter.ToDate = tempDt;
                ObjInvoiceFilter.DueDate = dtpDueDate.Value;
                if (txtCity.Text != "")
                {
                    ObjInvoiceFilter.City = txtCity.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.City = "";
                }
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    string InvoiceNo = txtInvoiceNo.Text.ToString();
                    // A dash gives a range: "12-30" gives 12..30, and "30-12" is swapped to
                    // 12..30. "-30" leaves Str at "0" and gives 0..30. "12-" leaves Str1 at "0",
                    // and the swap turns that into 0..12. A non-numeric side makes Parse throw.
                    if (InvoiceNo.Contains("-"))
                    {
                        int lenInvoiceNo = InvoiceNo.Length;
                        int intPosDash = InvoiceNo.IndexOf("-");
                        if (intPosDash > 0)
                            Str = (string)InvoiceNo.Substring(0, intPosDash);
                        if (lenInvoiceNo != intPosDash + 1)
                            Str1 = (string)InvoiceNo.Substring(intPosDash + 1);
                        string Str2 = "";
                        if (System.Int64.Parse(Str) > int.Parse(Str1))
                        {
                            Str2 = Str;
                            Str = Str1;
                            Str1 = Str2;
                        }
                        // The raw text is sent as typed. The two numeric ends are turned into
                        // stored invoice-number strings by GetInvoiceNumber.
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(Int64.Parse(Str));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(Int64.Parse(Str1));
                    }
                    else
                    {
                        // A single number gives a range whose start and end are that same number.
                        Str = txtInvoiceNo.Text;
                        Str1 = txtInvoiceNo.Text;
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(Int64.Parse(Str));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(Int64.Parse(Str1));
                    }
                }
                else
                {
                    strInvoiceNo = "";
                    ObjInvoiceFilter.InvoiceNo = strInvoiceNo;
                }
                FilterType = cmbFilter.Text.ToString();
                ObjInvoiceFilter.FilterAccType = FilterType;
                // CustId and AgentId take the current selections of the two lookup grids.
                FilterId = alstFilter.SelId;
                ObjInvoiceFilter.CustId = FilterId;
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
                
                if (cmbPaidType.Text == "----All Bills----")
                {
                    ObjInvoiceFilter.BillType = "";
                }
                else
                {
                    ObjInvoiceFilter.BillType = cmbPaidType.Text.ToString();
                }

                // The last-year option changes the dates only outside DATEWISE mode. GET_Date then
                // supplies the span, and the payment-days shift is applied again to the new end
                // date, because the From/To values set above are overwritten here.
                if (chkshowLastyer.Checked)
                {
                    if (amPeriod.Period != "DATEWISE")
                    {
                        DateTime dtF = amPeriod.FromDate;
                        DateTime dtT = amPeriod.ToDate;
                        GET_Date(ref dtF, ref dtT);
                        if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0")
                        {
                            int PaydDays = int.Parse(txtPaymentDays.Text.ToString());
                            dtT = dtpDueDate.Value;
                            dtT = dtT.AddDays(-PaydDays);
                        }
                        ObjInvoiceFilter.FromDate = dtF;
                        ObjInvoiceFilter.ToDate = dtT;
                    }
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

                // When both amount boxes are filled, a lone "." in either sends -1. Otherwise a
                // From greater than To stops the refill: From 500 with To 100 shows the message
                // and returns. With only one box filled, that box is parsed and -1 is sent for the
                // empty bound.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                    else
                    {
                        if (System.Convert.ToDouble(txtAmountFrom.Text.ToString()) > System.Convert.ToDouble(txtAmountTo.Text.ToString()))
                        {
                            MessageBox.Show("Starting Amount Should Be Less then Ending Amount ");
                            txtAmountFrom.Focus();
                            return;
                        }
                        else
                        {
                            ObjInvoiceFilter.AmountFrom = System.Convert.ToDouble(txtAmountFrom.Text.ToString());
                        }
                    }
                }
                else
                {
                    if (txtAmountFrom.Text.Length > 0)
                    {
                        ObjInvoiceFilter.AmountFrom = System.Convert.ToDouble(txtAmountFrom.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                }
                // Covers the upper bound with the same cases as the block above. That block has
                // already returned for any parsed From greater than To.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountTo = -1;
                    }
                    else
                    {
                        if (System.Convert.ToDouble(txtAmountTo.Text.ToString()) < System.Convert.ToDouble(txtAmountFrom.Text.ToString()))
                        {
                            MessageBox.Show("Ending Amount Should Be Less then Starting Amount ");
                            txtAmountTo.Focus();
                        }
                        else
                        {
                            ObjInvoiceFilter.AmountTo = System.Convert.ToDouble(txtAmountTo.Text.ToString());
                        }
                    }
                }
                else
                {
                    if (txtAmountTo.Text.Length > 0)
                    {
                        ObjInvoiceFilter.AmountTo = System.Convert.ToDouble(txtAmountTo.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountTo = -1;
                    }
                }
                // The "---All---" entry carries value 0, so it is sent as SalesId 0.
                if (cmbsales.SelectedItem != null)
                {
                    ObjInvoiceFilter.SalesId = System.Convert.ToInt64((((AmisysItem)(cmbsales.SelectedItem)).Value.ToString()));
                }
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

                // The select-all box is unticked on every refill, so it never shows as ticked over
                // a freshly loaded list.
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

                // checkBox1 turns on the received-date range taken from weldanoPeriod1.
                if (checkBox1.Checked == true)
                    ObjInvoiceFilter.LastYearFlagRcvdDate = "T";
                else
                    ObjInvoiceFilter.LastYearFlagRcvdDate = "F";

                // The received-date range is passed whether or not checkBox1 is ticked. The
                // "T"/"F" flag set above goes with it.
                ObjInvoiceFilter.RFromDate = weldanoPeriod1.FromDate;
                ObjInvoiceFilter.RToDate = weldanoPeriod1.ToDate;

                // These carry the month name and month id from the period control, plus the
                // company's commission account.
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;
                ObjInvoiceFilter.CommAccId = Program.oGlobal.CommissionAcc;

                FillGV(ObjInvoiceFilter);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns the amPeriod range, or a financial-year span when chkshowLastyer is ticked and
        /// INI Common/Year is not 1. The span runs from 1 April of the year in Year1's first four
        /// characters to 31 March of the year in characters 6–9 of Program.CurrentYear. This method
        /// has no try block, so a failure here surfaces in the caller's catch.
        /// </summary>
        public void GET_Date(ref DateTime dtF, ref DateTime dtT)
        {
            dtF = amPeriod.FromDate;
            dtT = amPeriod.ToDate;
            if (chkshowLastyer.Checked)
            {
                // The "F" default is not numeric, so a missing Year key makes int.Parse throw.
                int strYear = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year", "F"));
                if (strYear == 1)
                {
                    dtF = amPeriod.FromDate;
                    dtT = amPeriod.ToDate;
                }
                else
                {
                    string Year1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year1", "F");
                    string Year2 = Program.CurrentYear;
                    Year1 = Year1.Substring(0, 4);
                    // Program.CurrentYear must be at least nine characters long, with a four-digit
                    // year starting at index 5.
                    Year2 = Year2.Substring(5, 4);
                    dtF = System.Convert.ToDateTime(Year1 + "-04-01");
                    dtT = System.Convert.ToDateTime(Year2 + "-03-31");
                }
            }
        }
        /// <summary>
        /// Rebuilds the grid's columns from the stored DBSalesInvoiceList layout.
        /// AutoGenerateColumns is turned off so that binding data adds no extra columns. Adding
        /// rows stays allowed, which leaves the trailing placeholder row that FillGV_ByRadioButton
        /// skips.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                this.dataGridView1.Columns.Clear();
                this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
                Weldano.AmiGridView.SetGridViewList("DBSalesInvoiceList", ref dataGridView1, "T");
                dataGridView1.AllowUserToDeleteRows = false;
                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sets the with-address box from the WithAddress key of the company INI. "T" checks it and
        /// "F" unchecks it. Any other value leaves the box unchanged.
        /// </summary>
        public void With_Address_CheckBox()
        {
            try
            {
                string Str = "";
                Str = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "WithAddress", "");
                if (Str.ToString() == "T")
                {
                    ChkWithAddress.Checked = true;
                }
                else if (Str.ToString() == "F")
                {
                    ChkWithAddress.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// With InvTypeOption "T", the invoice-type label and combo are hidden and left unfilled.
        /// Otherwise the combo lists InvoiceTypeCount entries read from keys InvoiceType0,
        /// InvoiceType1 and so on, and selects the first one.
        /// </summary>
        public void Fill_InvoiceType()
        {
            try
            {
                string key;
                string[] joiner = new string[10];
                string Label, stype;
                string strItemTypeCount;

                string InvoiceOption;
                InvoiceOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "");
                if (InvoiceOption.ToString() == "T")
                {
                    lblInvoiceType.Visible = false;
                    cmbInvoiceType.Visible = false;
                }
                else
                {
                    lblInvoiceType.Visible = true;
                    cmbInvoiceType.Visible = true;

                    cmbInvoiceType.Items.Clear();
                    strItemTypeCount = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvoiceTypeCount", "");
                    // joiner has ten slots, so the count may be at most 10. A larger, empty or
                    // non-numeric count, or a count of 0, ends in an exception that the catch
                    // reports.
                    for (int i = 0; i < int.Parse(strItemTypeCount.ToString()); i++)
                    {
                        key = "InvoiceType" + i.ToString();
                        joiner[i] = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", key, "");
                        // Each entry must be "label,rest" with at least one comma. The text before
                        // the first comma is shown. Everything after it is stored in the item:
                        // "Retail,R1,X" shows Retail and stores "R1,X".
                        Label = joiner[i].Substring(0, joiner[i].IndexOf(","));
                        joiner[i] = joiner[i].Substring(joiner[i].IndexOf(",") + 1, joiner[i].Length - Label.Length - 1);
                        stype = joiner[i];
                        cmbInvoiceType.Items.Add(new AmisysItem(Label, 0, joiner[i], 0));
                    }
                    cmbInvoiceType.Text = cmbInvoiceType.Items[0].ToString();
                };
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}
