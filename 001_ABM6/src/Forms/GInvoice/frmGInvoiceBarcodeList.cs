/*
 * A Windows Forms screen that lists sales invoices in a grid and narrows the list with many filter
 * controls. On activation it either refreshes one changed row or rebuilds the whole screen: it
 * fills the filter combos from fixed lists and INI settings, picks a default period, lays out the
 * grid columns, and then loads the grid. Fill_InviceGridView reads every filter control into the
 * shared ObjInvoiceFilter object and hands it to FillGV, with GET_Date supplying a widened date
 * range when the last-year box is ticked. The combos must be filled before the grid is loaded,
 * because the loader reads their text and cmbsales.SelectedValue.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using ObbeNix;
using Weldano;
using ClassLibrary1;
using System.Data.SqlClient;
using Excel = Microsoft.Office.Interop.Excel;
using System.Drawing.Imaging;
using System.Globalization;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceBarcodeList : Form
    {
        #region Variable

        /// <summary>
        /// Identifier of the invoice the form is working with; the shown code only initializes it
        /// to zero.
        /// </summary>
        public long InvoiceId = 0;
        /// <summary>
        /// When non-zero, together with intRow &gt;= 0, the next activation refreshes only the
        /// edited row through Update_FillGV instead of reloading the whole grid, and then resets
        /// this to zero.
        /// </summary>
        public long GvId = 0;
        public int UpdateId = 0;
        /// <summary>
        /// Grid row paired with GvId; a negative value forces the full reload path on activation
        /// even when GvId is set.
        /// </summary>
        public int intRow = 0;
        public string DataField = "";
        public string DataValue = "";
        public string InvoiceType = "";
        public string Originaldup = "";
        public string UpdateFlag = ""; // T=With Form Load Function F-Without
        public string[] itemType;
        public string[] ReportNameInvoice;
        /// <summary>
        /// Account helper kept for the form's lifetime; nothing in the methods here calls it.
        /// </summary>
        ABM6_Account.Account objAcc = new ABM6_Account.Account();
        string LogMessage;

        #endregion

        /// <summary>
        /// Start and end dates exposed for other code to read; the methods here do not assign them.
        /// </summary>
        public DateTime SDate;
        public DateTime EDate;
        /// <summary>
        /// "T" makes the next activation run the full setup of combos, period and grid columns. Any
        /// other value skips that setup once, reloads the grid only, and is set back to "T".
        /// </summary>
        public String UpdateAFlag = "T";
        /// <summary>
        /// Set to "F" while the activation handler repopulates the combos and back to "T" once the
        /// grid is loaded, so it marks whether setup is in progress.
        /// </summary>
        public string FilterFlag = "F";

        /// <summary>
        /// One filter object reused by every grid load; each call to Fill_InviceGridView overwrites
        /// its fields from the current control values before passing it on.
        /// </summary>
        InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
        ToolTip DescTip = new ToolTip();

        /// <summary>
        /// Period bounds as "yyyy-MM-dd" text, refreshed on each grid load from amPeriod before any
        /// payment-days adjustment.
        /// </summary>
        public String strSDate;
        public String strEDate;

        string MailId = "";

        /// <summary>
        /// Form-level table; fill_comboSales1 declares its own local table of the same name, which
        /// hides this field inside that method.
        /// </summary>
        private DataTable dt = new DataTable();

        private IContainer components = null;

        #region Controls

        /// <summary>
        /// Filter, grid and button controls; every handler below reads or sets them directly, so
        /// they must exist before any of these methods runs.
        /// </summary>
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
        private AmisysPeriodL.AmisysPeriodL amisysPeriod1;
        private CheckBox checkBox1;
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private ComboBox cmbCommission;
        private Label label13;
        private ComboBox cmbOrderBy;
        private Label label15;
        private Label label52;
        private ComboBox cmbRegisterd;
        private ComboBox cmbLocalOutStation;
        private CheckBox chkEmail;
        private TextBox txtDeliveryBy;
        private Label label16;
        private Button btndelivery;

        #endregion


        public frmGInvoiceBarcodeList()
        {
            // Controls are built here, before Load or Activated can fire and touch them.
            this.InitializeComponent();
        }



        /// <summary>
        /// Runs once when the form is first shown, before the first Activated event; it applies the
        /// theme and the user's rights to the controls.
        /// </summary>
        private void frmGInvoiceBarcodeList_Load(object sender, EventArgs e)
        {
            try
            {

                // Each handler brackets its work with a Start entry written through WriteFormLog
                // and an End entry written through WriteLog.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception exn)
            {
                // Every method in this form handles errors the same way: the message and source
                // are shown to the user and written to the exception log, and the method ends
                // without rethrowing, so a bad filter value stops only the current action.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exn.Message + " Source : " + exn.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Fills the report list used by the print actions and the sort-order list; the dash
        /// entries are plain items that serve only as visual separators between report groups.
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
                cmbPrintList.Items.Add("Invoice Trasport");
                cmbPrintList.Items.Add("Challan Trasport");
                cmbPrintList.Items.Add("-------------");
                cmbPrintList.Items.Add("E-WayBill-Gen");
                cmbPrintList.Items.Add("E-WayBill-GeneratePDF");
                cmbPrintList.Items.Add("-------------");
                cmbPrintList.Items.Add("-------------");
                cmbPrintList.Items.Add("GST Summary");
                cmbPrintList.Items.Add("GST Summary-Details");
                cmbPrintList.Items.Add("GST Summary-HSNDetails");
                cmbPrintList.Items.Add("CustWise GST Summary");
                cmbPrintList.Items.Add("CustWise GST Summary-Details");
                cmbPrintList.Items.Add("TCS Summary");
                cmbPrintList.Items.Add("-------------");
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
                // The preselected report comes from the company INI key "DefaultrReport" (spelled
                // as it stands), falling back to "Invoice" when the key is missing.
                String DefaultReport = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "DefaultrReport", "Invoice");
                cmbPrintList.Text = DefaultReport;

                cmbOrderBy.Items.Clear();
                cmbOrderBy.Items.Add("Date");
                cmbOrderBy.Items.Add("InvNo");
                // Sorting starts on the first entry, "Date".
                cmbOrderBy.Text = cmbOrderBy.Items[0].ToString();

            }
            catch (Exception exn)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exn.Message + " Source : " + exn.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }



        #region PrintPreview_CheckBox
        /// <summary>
        /// Sets the print-preview box from the INI value; only "T" or "F" changes it, and any other
        /// value, a missing key included, leaves the box as it was.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string ini = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "PrintPreview", "");
                if (ini == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (ini == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception exn)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exn.Message + " Source : " + exn.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion


        #region sales  TO 29/07/19

        /// <summary>
        /// Binds the sales-account combo with an extra first entry meaning all accounts, and
        /// selects it.
        /// </summary>
        public void fill_comboSales1()
        {
            try
            {
                DataTable dt = new DataTable();
                int Id = 0;
                // The blank row is added before the read so it becomes row 0; after the read it is
                // overwritten as "---ALL---" with id "0", which the grid loader then passes on as
                // SalesId 0.
                dt.Rows.Add();

                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpSales.ToString(), 0, 0, "0", "G", Program.oGlobal.GSTSalesRetrunAcc.ToString(), ref dt);
                // DataTable column lookup ignores case when the name is unambiguous, so
                // "am_accname" finds the same column that DisplayMember names "AM_AccName".
                dt.Rows[0]["am_accname"] = "---ALL---";
                dt.Rows[0]["am_accid"] = "0";

                // The placeholder row makes this count at least one unless the read removes rows.
                if (dt.Rows.Count > 0)
                {
                    cmbsales.DisplayMember = "AM_AccName";
                    cmbsales.ValueMember = "AM_AccId";
                    cmbsales.DataSource = dt;

                }
                // Id stays 0, so the "---ALL---" row is the one selected.
                cmbsales.SelectedIndex = Id;
            }
            catch (Exception exn)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exn.Message + " Source : " + exn.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion sales

        /// <summary>
        /// Runs each time the form gains focus, including when the user returns from an edit
        /// screen, so it picks between a single-row refresh, a full rebuild, or a plain reload.
        /// </summary>
        private void frmGInvoiceBarcodeList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                btnPrintNew.Visible = true;
                // Path taken after an edit: only the changed row is refreshed, and GvId is cleared
                // so the next activation does not refresh it again.
                if (GvId != 0 && intRow >= 0)
                {
                    Update_FillGV();
                    GvId = 0;
                }
                else
                {
                    FilterFlag = "F";
                    if (UpdateAFlag == "T")
                    {
                        AmiTheme2016.ApplyTheme(this);
                        Program.oGlobal.UserStatus(this, Program.LstUserRights);
                        // Columns are rebuilt before any data is loaded so the grid has its saved
                        // layout when FillGV fills it.
                        AddColumns();

                        cmbFilter.Items.Clear();
                        cmbFilter.Items.Add("Customer");
                        cmbFilter.Items.Add("Haste");
                        // The Customer/Haste choice decides whether the selected party id goes
                        // into CustId or HasteId when the grid loads.
                        cmbFilter.Text = cmbFilter.Items[0].ToString();

                        Fill_InvoiceType();
                        Fill_ComboPrint();
                        Fill_ComboUser();
                        With_Address_CheckBox();
                        this.CancelButton = btnCancel;

                        #region Set Date
                        // Default period mode comes from INI: "M" for month-wise, anything else
                        // for a date range ending today.
                        string grp = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "Period", "D");

                        // int.Parse throws on a non-numeric PeriodDays value, and the catch below
                        // then ends the whole activation setup with an error message.
                        int days = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "PeriodDays", "7"));
                        if (grp == "M")
                        {
                            amPeriod.FromDate = System.Convert.ToDateTime(System.DateTime.Now);
                            amPeriod.ToDate = System.Convert.ToDateTime(System.DateTime.Now);
                            amPeriod.Period = "DATEWISE";

                            amPeriod.Period = "MONTHWISE";
                        }
                        else
                        {
                            amPeriod.Period = "DATEWISE";
                            string m = System.DateTime.Now.Month.ToString();
                            string y = System.DateTime.Now.Year.ToString();

                            int t = System.DateTime.Now.Day;
                            string FD;

                            // When today's day number is not above PeriodDays, the range starts on
                            // the 1st, so it never reaches into the previous month. Example: on
                            // the 5th with 7 days, FD is the 1st of this month; on the 8th it is
                            // the 1st as well, since 8 - 7 = 1.
                            if (t > days)
                            {
                                // Start date is Day minus PeriodDays in the current month, built
                                // as a d/M/yyyy string and parsed with that exact format.
                                // Example: on the 20th with 7 days, FD is
                                // "13/<month>/<year>".
                                FD = Convert.ToString(t - days) + "/" + m + "/" + y;
                            }
                            else
                            {
                                FD = "01/" + m + "/" + y;
                            }

                            // ParseExact with "d/M/yyyy" accepts the one- or two-digit day and
                            // month built above, whatever the machine's culture.
                            amPeriod.FromDate = DateTime.ParseExact(FD, "d/M/yyyy", CultureInfo.InvariantCulture);
                            amPeriod.ToDate = System.DateTime.Now;

                        }
                        #endregion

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

                        //For FilterInvoice button on main filtering
                        cmbsendSMS.Items.Clear();
                        cmbsendSMS.Items.Add("L.R.No");
                        cmbsendSMS.Items.Add("DueBill");
                        cmbsendSMS.Text = cmbsendSMS.Items[0].ToString();
                        // Must run before Fill_InviceGridView, which parses cmbsales.SelectedValue
                        // and would fail if the combo had no data source.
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

                        // Every combo has been given its first item, so the first load uses the
                        // broadest filter values.
                        Fill_InviceGridView();
                        FilterFlag = "T";
                        Fill_PrintPreview_CheckBox();

                    }
                    else
                    {
                        // Resets the flag so the skipped setup runs again on the next activation;
                        // only the grid is reloaded this time.
                        UpdateAFlag = "T";
                        Fill_InviceGridView();
                    }
                }
                // Runs on every path, so the "all" option is re-checked on each activation.
                rdall.Checked = true;
                amPeriod.Focus();
                // The second period picker stays hidden, although its dates are still copied into
                // the filter as RFromDate and RToDate.
                amisysPeriod1.Visible = false;

                // The context menu object is shared through Program.oGlobal, so it is cleared and
                // refilled with this form's handlers on each activation; this also keeps repeated
                // activations from adding the entries twice.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Update Commission", null, this.BtnUpAComm_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Generate Commission", null, this.btnGenerateComm_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Rcvd", ABM_6.Properties.Resources.Rcvd, this.btnRCVD_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&SMS", ABM_6.Properties.Resources.SMS, this.btnSMSSeviceNew_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Update LRNo", null, this.btnUpdateLRNo_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", ABM_6.Properties.Resources.Edit, this.btnEdit_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", ABM_6.Properties.Resources.Delete, this.btnDelete_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print, this.btnPrintNew_Click);

                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;

                FilterFlag = "T";

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");


            }
            catch (Exception exn)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exn.Message + " Source : " + exn.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #region FillGridView
        /// <summary>
        /// Copies every filter control into ObjInvoiceFilter, validates the amount range, and then
        /// calls FillGV, which uses the filter to fill the grid.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                DateTime ToDate, FromDate;
                // The last-year range replaces amPeriod's dates only when the picker is not in
                // date-wise mode; in date-wise mode the user's own dates are kept.
                if (chkshowLastyer.Checked) //Check show Last Year
                {
                    if (amPeriod.Period != "DATEWISE")
                    {
                        FromDate = amPeriod.FromDate;
                        ToDate = amPeriod.ToDate;
                        GET_Date(ref FromDate, ref ToDate);
                        int P_Days;
                        // With payment days set, the end date becomes the due date minus that many
                        // days. Example: due date the 30th with 10 payment days gives an end date
                        // of the 20th.
                        if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0") //To Get Control on ToDate 21/05/2016
                        {
                            P_Days = int.Parse(txtPaymentDays.Text.ToString());
                            ToDate = dtpDueDate.Value;
                            ToDate = ToDate.AddDays(-P_Days);
                        }

                        // Writing back into amPeriod means the lines below read the widened range,
                        // and the user sees it in the picker.
                        amPeriod.FromDate = FromDate;
                        amPeriod.ToDate = ToDate;
                    }
                }

                DateTime dtSta = amPeriod.FromDate;
                // strEDate below is taken from amPeriod before the payment-days shift, so the
                // filter's ToDate can differ from strEDate.
                strSDate = dtSta.ToString("yyyy-MM-dd"); // '2011-04-01'
                ObjInvoiceFilter.FromDate = dtSta;

                DateTime dtEnd = amPeriod.ToDate;
                strEDate = dtEnd.ToString("yyyy-MM-dd");
                int PayDays;
                // Same payment-days rule as above, applied here for every period mode; int.Parse
                // throws on non-numeric text, which the catch reports.
                if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0") //To Get Control on ToDate 21/05/2016
                {
                    PayDays = int.Parse(txtPaymentDays.Text.ToString());
                    dtEnd = dtpDueDate.Value;
                    dtEnd = dtEnd.AddDays(-PayDays);
                }
                ObjInvoiceFilter.ToDate = dtEnd;
                ObjInvoiceFilter.DueDate = dtpDueDate.Value;

                // "User" is the combo's unselected text and maps to 0; any other text assumes
                // SelectedItem is an AmisysItem.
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
                string sInv;
                String strSt = "0", strEn = "0";

                #region InvoiceFrom ToInvoice
                // The invoice box takes one number or a range "a-b". Each bound is converted by
                // GetInvoiceNumber, and non-numeric text throws, which the catch reports.
                if (txtInvoiceNo.Text.ToString() != "")
        {
                    string Rtxt = txtInvoiceNo.Text.ToString();
                    if (Rtxt.Contains("-"))
                    {
                        int i = Rtxt.Length;

                        // A bound left out stays "0": "-25" becomes 0..25, and "10-" becomes 10
                        // and 0, which the swap below turns into 0..10.
                        int DashPos = Rtxt.IndexOf('-');
                        if (DashPos > 0) strSt = Rtxt.Substring(0, DashPos);
                        if (i != DashPos + 1) strEn = Rtxt.Substring(DashPos + 1);
                        String strTemp = "";
                        // Reversed bounds are swapped, so "30-12" searches 12..30.
                        if (long.Parse(strSt) > int.Parse(strEn))
                        {
                            strTemp = strSt;
                            strSt = strEn;
                            strEn = strTemp;
                        }
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strSt));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strEn));
                    }
                    else
                    {
                        // A single number is used as both the start and the end of the range.
                        strSt = txtInvoiceNo.Text;
                        strEn = txtInvoiceNo.Text;
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;

                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strSt));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strEn));
                    }

                }
                else
                {
                    sInv = "";
                    ObjInvoiceFilter.InvoiceNo = sInv;
                }
                #endregion

                #region Customer
                // Only one of CustId and HasteId is assigned on each call, chosen by the
                // Customer/Haste combo.
                if (cmbFilter.Text == "Customer")
                { ObjInvoiceFilter.CustId = (long)alstFilter.SelId; }
                else
                { ObjInvoiceFilter.HasteId = (long)alstFilter.SelId; }
                #endregion
                ObjInvoiceFilter.AgentId = (long)alstagent.SelId;

                #region LRNo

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

                //cashbill,creditbill.all
                #region CashBill CreditBill Alll
                if (cmbPaidType.Text == "----All Bills----")
                {
                    ObjInvoiceFilter.BillType = "";
                }
                else
                {
                    ObjInvoiceFilter.BillType = cmbPaidType.Text.ToString();
                }

                #endregion
                #endregion

                #region Invoicetype

                // As with BillType, "--ALL--" maps to an empty string and any other choice is
                // passed on as its combo text.
                if (cmbRegisterd.Text == "--ALL--")
                {
                    ObjInvoiceFilter.GstInvoiceType = ""; //added for gst bill
                }
                else
                {
                    ObjInvoiceFilter.GstInvoiceType = cmbRegisterd.Text.ToString();
                }
                #endregion

                #region Local OutStation

                // The text choice is reduced to a one-letter code, "L" or "O", with empty meaning
                // both.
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
                    ObjInvoiceFilter.LocalOutStation = ""; //Local & OutStation
                }
                #endregion

                #region Commission

                // Commission status maps to "T" for generated and "F" for not generated, with
                // empty meaning all bills.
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
                    ObjInvoiceFilter.CommFlag = "";//for all Bill
                }

                #endregion

                #region AmountFrom

                // -1 is the value used when a bound is not given. A lone "." in either box clears
                // the bound rather than failing to parse. Example: From "100" and To empty gives
                // AmountFrom 100 and AmountTo -1.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                    else
                    {
                        // When From is greater than To, a message is shown and the grid is
                        // not filled.
                        if (Convert.ToDouble(txtAmountFrom.Text.ToString()) > Convert.ToDouble(txtAmountTo.Text.ToString()))
                        {
                            // Returning here skips FillGV, so the grid keeps its previous rows
                            // until the range is corrected.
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
                #endregion

                #region AmountTo
                // Builds AmountTo the same way; the reversed-range case has already returned
                // above, so the normal path stores the To value.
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
                #endregion

                // "0" here is the "---ALL---" row added by fill_comboSales1.
                ObjInvoiceFilter.SalesId = long.Parse(cmbsales.SelectedValue.ToString());

                if (txtTransport.Text.Length > 0)
                {
                    ObjInvoiceFilter.TransportName = txtTransport.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.TransportName = "";
                }
                #region cashcredit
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
                #endregion

                // Passed as typed, with no empty check, unlike the other text filters.
                ObjInvoiceFilter.DeliveryBy = txtDeliveryBy.Text.ToString();

                // Cleared before the reload because the rows it would apply to are about to be
                // replaced.
                chkSelectAll.Checked = false;
                // Challan status maps to "Y" or "N", with empty meaning all.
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
                // Tells the filter whether to apply the received-date range from amisysPeriod1.
                if (checkBox1.Checked)
                {
                    ObjInvoiceFilter.LastYearFlagRcvdDate = "T";
                }
                else
                {
                    ObjInvoiceFilter.LastYearFlagRcvdDate = "F";
                }

                ObjInvoiceFilter.RFromDate = amisysPeriod1.FromDate;
                ObjInvoiceFilter.RToDate = amisysPeriod1.ToDate;
                // Month name and id from the main picker travel with the dates so month-wise
                // selections can be honored.
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;
                ObjInvoiceFilter.CommAccId = Program.oGlobal.CommissionAcc;
                FillGV(ObjInvoiceFilter);

            }
            catch (Exception exn)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exn.Message + " Source : " + exn.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// Returns amPeriod's range unchanged unless the last-year box is ticked and the INI says
        /// the financial year does not run from January to December. In that case it spans from
        /// April 1 of the previous year to March 31 of the current financial year's closing year.
        /// </summary>
        public void GET_Date(ref DateTime dtF, ref DateTime dtT)
        {
            dtF = amPeriod.FromDate;
            dtT = amPeriod.ToDate;

            if (chkshowLastyer.Checked)
            {
                //If year having Jan 1 to Dec 31, flag value will be 1 else 2
                int flagy = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year", "F"));
                if (flagy == 1)
                {
                    dtF = amPeriod.FromDate;
                    dtT = amPeriod.ToDate;
                }
                else
                {
                    //CurrentYear=2016-2017
                    //PreYear=2015-2016
                    string pr = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year1", "F");
                    string c = Program.CurrentYear;

                    // Year1 is expected to begin with a four-digit year, and CurrentYear to be
                    // "yyyy-yyyy" so that characters 5 to 8 are its second year; shorter strings
                    // make Substring throw.
                    pr = pr.Substring(0, 4);
                    c = c.Substring(5, 4);

                    // ToDateTime parses the "yyyy-MM-dd" text built here, giving April 1 of the
                    // earlier year and March 31 of the later one.
                    dtF = System.Convert.ToDateTime("" + pr + "-04-01"); //1 Apr 2015
                    dtT = System.Convert.ToDateTime("" + c + "-03-31"); //31 mar 2016
                }
            }
        }





        #region AddColumns
        /// <summary>
        /// Rebuilds the grid columns from the saved layout named "DBSalesGInvoiceList".
        /// </summary>
        public void AddColumns()
        {

            try
            {


                // Existing columns are removed first so that repeated activations do not stack
                // duplicate columns.
                dataGridView1.Columns.Clear();

                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;


                AmiGridView.SetGridViewList("DBSalesGInvoiceList", ref dataGridView1, "T");
                dataGridView1.AllowUserToDeleteRows = false;
                // With auto-generation off, binding data does not add extra columns, so only the
                // columns from the saved layout appear.
                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception exn)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exn.Message + " Source : " + exn.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region WithAddress
        /// <summary>
        /// Same INI rule as the print-preview box: only "T" or "F" changes the address box, and any
        /// other value, a missing key included, leaves it as it was.
        /// </summary>
        public void With_Address_CheckBox()
        {
            try
            {
                string ini = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "WithAddress", "");
                if (ini.ToString() == "T")
                {
                    ChkWithAddress.Checked = true;
                }
                else if (ini.ToString() == "F")
                {
                    ChkWithAddress.Checked = false;
                }
            }
            catch (Exception exn)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exn.Message + " Source : " + exn.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion    
    }    
}
