/*
 * Shows sales invoices in a grid and lets the user narrow them by period, invoice number range,
 * party, agent, amounts and many dropdown filters. The Activated handler does most of the work. On
 * the first full activation it fills every dropdown, sets the default period from the company INI
 * file and loads the grid. Later activations either refresh one edited row, when GvId and intRow
 * are set, or reload the whole grid once, when UpdateAFlag is not "T". Fill_InviceGridView copies
 * the controls into a fresh InvoiceFilter and passes it to FillGV, and the load, activation and
 * fill methods each catch, show and log their own exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ABM6_Account;
using Weldano;
using System.Data.Odbc;
using System.Reflection;
using MySql.Data.MySqlClient;
using System.Data;
using Excel = Microsoft.Office.Interop.Excel;
using ObbeNix;
using ClassLibrary1;
using System.Globalization;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressDiscList : Form
    {
        /// <summary>
        /// A caller sets this to any value other than "T" to make the next activation reload the
        /// grid once. That activation then sets it back to "T".
        /// </summary>
        public string UpdateAFlag = "T";
        public long InvoiceId;
        private ABM6_Account.Account objAcc = new ABM6_Account.Account();
        /// <summary>
        /// Paired with intRow. When GvId is non-zero and intRow is zero or more, the next
        /// activation only calls Update_FillGV and then resets both to 0 and -1, so each setting
        /// triggers one row refresh.
        /// </summary>
        public long GvId;
        public int UpdateId;
        public int intRow;
        public string DataField;
        public string DataValue;
        /// <summary>
        /// Replaced at the start of every grid load, so values from an earlier search never leak
        /// into the next filter.
        /// </summary>
        private InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
        private ToolTip DescTip = new ToolTip();
        /// <summary>
        /// Held at "F" while an activation refills controls, and set to "T" once it has finished.
        /// </summary>
        public string FilterFlag = "F";
        public string InvoiceType;
        public string Originaldup;
        public string MailId = "";
        private string WhatsAppNo = "";
        public string UpdateFlag;
        private DataTable dt = new DataTable();
        public string[] itemType;
        public string[] ReportNameInvoice;
        string LogMessage;
        /// <summary>
        /// Set on the first full activation so that the dropdowns, the period and the menu setup
        /// inside that branch run only once per form instance.
        /// </summary>
        private bool ScreenLoaded;
        public DateTime SDate;
        public DateTime EDate;
        /// <summary>
        /// Period bounds as "yyyy-MM-dd" text. strEDate is taken from the period's end date before
        /// any payment-days shift, so it can differ from the ToDate sent in the filter.
        /// </summary>
        public string strSDate;
        public string strEDate;

        private System.Windows.Forms.ComboBox cmbFilter;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Button btnFilter;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Check;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtInvoiceNo;
        private System.Windows.Forms.TextBox txtTransport;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtAmountTo;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtAmountFrom;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtLrNo;
        private System.Windows.Forms.Button btnInvoiceList1;
        private System.Windows.Forms.Button btnInvoiceList;
        private System.Windows.Forms.CheckBox chkPrintPreview;
        private System.Windows.Forms.Button btnPackingSlip;
        private System.Windows.Forms.Button btnTransport;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnsalesRegister;
        private System.Windows.Forms.ComboBox cmbCashCredit;
        private System.Windows.Forms.Button btnDueList;
        private System.Windows.Forms.ComboBox cmbPaidType;
        private System.Windows.Forms.Button btnAgenDuelist;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.CheckBox chkwithRate;
        private System.Windows.Forms.Button btnChalln;
        private System.Windows.Forms.Button btnInvoiceNew;
        private System.Windows.Forms.ComboBox cmbPrintList;
        private System.Windows.Forms.TextBox txtPaymentDays;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cmbsales;
        private System.Windows.Forms.Button btnSMSSeviceNew;
        private System.Windows.Forms.CheckBox chkSelectAll;
        private System.Windows.Forms.ComboBox cmbsendSMS;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button btnRCVD;
        private System.Windows.Forms.Button btnUpdateLRNo;
        private System.Windows.Forms.ComboBox cmbyesno;
        private System.Windows.Forms.DateTimePicker dtpDueDate;
        private System.Windows.Forms.Button BtnUpAComm;
        private System.Windows.Forms.TextBox txtAgnetCommPer;
        private System.Windows.Forms.Button btnGenerateComm;
        private System.Windows.Forms.RadioButton rdgeneomm;
        private System.Windows.Forms.RadioButton rdwogeneomm;
        private System.Windows.Forms.RadioButton rdall;
        private System.Windows.Forms.TextBox txtSerch;
        private System.Windows.Forms.GroupBox gbWork1;
        private System.Windows.Forms.ComboBox CmbUser;
        private System.Windows.Forms.CheckBox chkshowLastyer;
        private System.Windows.Forms.CheckBox chkShowreference;
        private ObbeNix.ObbeNixGrid alstFilter;
        private ObbeNix.ObbeNixGrid alstagent;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnPrintNew;
        private System.Windows.Forms.CheckBox chkWithPymtDays;
        private System.Windows.Forms.CheckBox ChkWithAddress;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtBaleNo;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Button btnManualClear;
        private AmisysPeriodL.AmisysPeriodL amisysPeriod1;
        private System.Windows.Forms.CheckBox checkBox1;
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private System.Windows.Forms.ComboBox cmbCommission;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox cmbOrderBy;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ComboBox cmbLocalOutStation;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.ComboBox cmbRegisterd;
        private System.Windows.Forms.CheckBox chkEmail;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.CheckBox chkWhatsapp;
        private System.Windows.Forms.ComboBox cmbFilterByInvoices;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.ComboBox cmbMSME;
        private System.Windows.Forms.CheckBox chkwhatsappnew;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds only the designer controls. Dropdowns, the period and grid rows are filled on the
        /// first activation, not here.
        /// </summary>
        public frmGInvoiceDressDiscList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only logs, applies the theme and applies user rights. Data loading waits for Activated,
        /// which applies the theme and rights again on its first full pass.
        /// </summary>
        private void frmGInvoiceDressDiscList_Load(object sender, EventArgs e)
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
                // All catch blocks in this form use the same text, "Err ~ form ~ method() :
                // message Source : source". It is shown to the user and then written to the
                // exception log, and the method returns without rethrowing.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Fills the print and action dropdown with fixed entries, using dashed entries to split
        /// them into groups. It then picks the default entry from the INI file and resets the
        /// order-by dropdown.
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
                cmbPrintList.Items.Add("Challan-Image");
                cmbPrintList.Items.Add("Challan-Double");
                cmbPrintList.Items.Add("Packing Slip");
                cmbPrintList.Items.Add("Packing Slip-Double");
                cmbPrintList.Items.Add("Packing Slip-Triplicate");
                cmbPrintList.Items.Add("Transport");
                cmbPrintList.Items.Add("Transport Sticker");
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
                string val = "";
                // Reads key DefaultrReport from section Invoice. If the key is missing, the value
                // falls back to "Invoice".
                val = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "DefaultrReport", "Invoice");
                cmbPrintList.Text = val;

                cmbOrderBy.Items.Clear();
                cmbOrderBy.Items.Add("Date");
                cmbOrderBy.Items.Add("InvNo");
                // The dropdown always starts at "Date". The grid load takes its order flag from
                // INI key OrderFlag, not from this dropdown.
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
        /// Sets the print preview checkbox from INI key PrintPreview.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string val = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "PrintPreview", "");
                // Only "T" and "F" change the checkbox. Any other value, including the empty
                // default when the key is absent, leaves the checkbox as the designer set it.
                if (val == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (val == "F")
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
        /// Loads the sales accounts into cmbsales. Row 0 is then relabelled "---ALL---" with id
        /// "0". Fill_InviceGridView parses the selected value with long.Parse, so the value member
        /// must stay numeric text.
        /// </summary>
        public void fill_comboSales1()
        {
            try
            {
                DataTable AccTable = new DataTable();
                int index = 0;
                AccTable.Rows.Add();
                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpSales.ToString(), 0, 0, "0", "G", Program.oGlobal.GSTSalesRetrunAcc.ToString(), ref AccTable);
                // This runs after the read, so whatever the read left in row 0 is overwritten with
                // the "all" entry.
                AccTable.Rows[0]["am_accname"] = "---ALL---";
                AccTable.Rows[0]["am_accid"] = "0";
                if (AccTable.Rows.Count > 0)
                {
                    cmbsales.DisplayMember = "AM_AccName";
                    cmbsales.ValueMember = "AM_AccId";
                    cmbsales.DataSource = AccTable;
                }

                // index is never changed from 0, so the "---ALL---" entry is selected after each
                // refill.
                cmbsales.SelectedIndex = index;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Each activation follows one of three paths. A pending row refresh wins and returns
        /// early. On the first activation while UpdateAFlag is "T", the screen is fully built. A
        /// flag other than "T" gives one grid reload. All paths except the row refresh then rebuild
        /// the context menu.
        /// </summary>
        private void frmGInvoiceDressDiscList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                btnPrintNew.Visible = true;
                // Runs only when a caller has set both GvId and intRow. Resetting them afterwards
                // keeps the next activation from refreshing the same row again.
                if (GvId != 0 && intRow >= 0)
                {
                    Update_FillGV();

                    GvId = 0;
                    intRow = -1;
                    // This path skips the flag handling, radio reset and menu rebuild below, so
                    // the existing menu stays attached to the grid.
                    return;
                }
                FilterFlag = "F";

                // On the first activation, "T" means the whole screen is built: combos, period,
                // grid and menu. Any other
                // value only reloads the grid once and then switches back to "T", so a caller that
                // sets it to something else gets exactly one lighter activation.
                if (UpdateAFlag == "T" && !ScreenLoaded)
                {
                    ScreenLoaded = true;
                    AmiTheme2016.ApplyTheme(this);
                    Program.oGlobal.UserStatus(this, Program.LstUserRights);
                    AddColumns();
                    cmbFilter.Items.Clear();
                    cmbFilter.Items.Add("Customer");
                    cmbFilter.Items.Add("Haste");
                    // This choice decides whether the grid load stores alstFilter's selected id as
                    // CustId ("Customer") or as HasteId (any other text).
                    cmbFilter.Text = cmbFilter.Items[0].ToString();

                    Fill_ComboPrint();
                    Fill_ComboUser();
                    With_Address_CheckBox();
                    CancelButton = btnCancel;
                    // "M" starts a monthly period on today. Any other value gives a date range
                    // reaching back PeriodDays days, which defaults to 7.
                    string val = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "Period", "D");
                    // A non-numeric PeriodDays value throws here. The catch reports it, and
                    // because ScreenLoaded is already true, the rest of this setup is not
                    // attempted on later activations.
                    int Days = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "PeriodDays", "7"));
                    if (val == "M")
                    {
                        amPeriod.FromDate = Convert.ToDateTime(DateTime.Now);
                        amPeriod.ToDate = Convert.ToDateTime(DateTime.Now);
                        amPeriod.Period = "DATEWISE";
                        amPeriod.Period = "MONTHWISE";
                    }
                    else
                    {
                        amPeriod.Period = "DATEWISE";
                        string mth = DateTime.Now.Month.ToString();
                        string yr = DateTime.Now.Year.ToString();
                        int d = DateTime.Now.Day;
                        string sdt;
                        // The start day never goes before the 1st of the current month. With day
                        // 20 and Days 7 the string is "13/M/yyyy". With day 5, or with day 7 and
                        // Days 7, the start is "01".
                        if (d > Days)
                        {
                            sdt = (d - Days) + "/" + mth + "/" + yr;
                        }
                        else
                        {
                            sdt = "01/" + mth + "/" + yr;
                        }

                        // The "d/M/yyyy" pattern with invariant culture matches the string built
                        // just above, whatever the machine's date settings are.
                        amPeriod.FromDate = DateTime.ParseExact(sdt, "d/M/yyyy", CultureInfo.InvariantCulture);
                        amPeriod.ToDate = DateTime.Now;
                    }
                    cmbMSME.Items.Clear();
                    cmbMSME.Items.Add("MSME");
                    cmbMSME.Items.Add("Yes");
                    cmbMSME.Items.Add("No");
                    cmbMSME.Text = cmbMSME.Items[0].ToString();

                    // The first entry of each dropdown here acts as a placeholder.
                    // Fill_InviceGridView turns most of them into an empty filter value, but
                    // cmbMSME's text, including "MSME", is passed on unchanged.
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
                    // This must run before Fill_InviceGridView below, because the grid load reads
                    // cmbsales.SelectedValue and parses it as a number.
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

                    cmbFilterByInvoices.Items.Clear();
                    cmbFilterByInvoices.Items.Add("----All Bills----");
                    cmbFilterByInvoices.Items.Add("Generated/UnGenerated Invoices");
                    cmbFilterByInvoices.Items.Add("Cancelled EInvoices");
                    cmbFilterByInvoices.Text = cmbFilterByInvoices.Items[0].ToString();
                    Fill_PrintPreview_CheckBox();

                    // The grid loads last, so every filter control already holds its default when
                    // the filter is built.
                    Fill_InviceGridView();
                    FilterFlag = "T";

                }
                else if (UpdateAFlag != "T")
                {

                    // The flag is reset before loading, so a single change by a caller produces
                    // exactly one reload.
                    UpdateAFlag = "T";
                    Fill_InviceGridView();
                }
                // Runs on every activation that gets past the row-refresh path. The received-date
                // period control stays hidden, but its dates are still read into RFromDate and
                // RToDate.
                rdall.Checked = true;
                amPeriod.Focus();
                amisysPeriod1.Visible = false;

                // The menu strip is shared through Program.oGlobal. It is cleared and rebuilt here
                // so its items call this form's handlers before it is attached to the grid.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Update Commission", null, BtnUpAComm_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Generate Commission", null, btnGenerateComm_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Rcvd", ABM_6.Properties.Resources.Rcvd, btnRCVD_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&SMS", ABM_6.Properties.Resources.SMS, btnSMSSeviceNew_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Update LRNo", null, btnUpdateLRNo_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", ABM_6.Properties.Resources.Edit, btnEdit_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", ABM_6.Properties.Resources.Delete, btnDelete_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print, btnPrintNew_Click);
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                FilterFlag = "T";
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
        /// Reads every filter control into a new InvoiceFilter and passes it to FillGV. It returns
        /// without loading when the starting amount is above the ending amount. A parse failure in
        /// any field is caught and reported, and the grid keeps its old rows.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                ObjInvoiceFilter = new InvoiceFilter();
                DateTime StDate, EdDate;
                int Days;
                // Applies only when the last-year box is ticked and the period is not date-wise.
                if (chkshowLastyer.Checked == true)
                {
                    if (amPeriod.Period != "DATEWISE")
                    {
                        StDate = amPeriod.FromDate;
                        EdDate = amPeriod.ToDate;
                        // GET_Date adjusts both dates by reference. The results are written back
                        // to amPeriod, so the period control shows the dates that the filter then
                        // reads.
                        GET_Date(ref StDate, ref EdDate);
                        // A non-empty payment-days value other than "0" replaces the end date with
                        // the due date minus that many days.
                        if ((txtPaymentDays.Text != "") && (txtPaymentDays.Text.ToString() != "0"))
                        {
                            Days = int.Parse(txtPaymentDays.Text.ToString());
                            EdDate = dtpDueDate.Value;
                            EdDate = EdDate.AddDays(-Days);
                        }
                        amPeriod.FromDate = StDate;
                        amPeriod.ToDate = EdDate;
                    }
                }
                DateTime fdt = amPeriod.FromDate;
                strSDate = fdt.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = fdt;

                DateTime tdt = amPeriod.ToDate;
                strEDate = tdt.ToString("yyyy-MM-dd");
                // The same shift is applied to the filter's ToDate. For example, a due date of the
                // 30th with 15 days gives the 15th. An empty box or "0" keeps the period end, and
                // non-numeric text throws into the catch.
                if ((txtPaymentDays.Text != "") && (txtPaymentDays.Text.ToString() != "0"))
                {
                    Days = int.Parse(txtPaymentDays.Text.ToString());
                    tdt = dtpDueDate.Value;
                    tdt = tdt.AddDays(-Days);
                }
                ObjInvoiceFilter.ToDate = tdt;
                // DueDate is always taken from the picker, whether or not payment days are
                // entered.
                ObjInvoiceFilter.DueDate = dtpDueDate.Value;
                ObjInvoiceFilter.MSME = cmbMSME.Text.ToString();
                ObjInvoiceFilter.OrderByFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "OrderFlag", "D");
                // "User" is the placeholder text and maps to UserId 0. Any other text casts the
                // selected item to AmisysItem and uses its Value.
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

                String StartNum, EndNum;
                String filter;
                StartNum = "0";
                EndNum = "0";
                // The box takes either a single number or a range written as "start-end". Both
                // bounds pass through GetInvoiceNumber, while InvoiceNo keeps the raw text.
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    String x = txtInvoiceNo.Text.ToString();

                    if (x.Contains("-"))
                    {
                        int istrleng = x.Length;
                        int istrPos = x.IndexOf("-");
                        // Missing sides keep "0". "-5" gives start 0 and end 5. "5-" gives end 0,
                        // and the swap below turns that into 0 to 5.
                        if (istrPos > 0)
                            StartNum = x.Substring(0, istrPos);
                        if (istrleng != istrPos + 1)
                            EndNum = x.Substring(istrPos + 1);
                        string er = "";
                        // When the start is larger than the end, the two are swapped. "30-12"
                        // becomes start 12 and end 30.
                        if (long.Parse(StartNum) > int.Parse(EndNum))
                        {
                            er = StartNum;
                            StartNum = EndNum;
                            EndNum = er;

                        }
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(StartNum));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(EndNum));
                    }
                    else
                    {
                        // A single number is used as both bounds, so exactly one invoice number is
                        // searched.
                        StartNum = txtInvoiceNo.Text;
                        EndNum = txtInvoiceNo.Text;
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(StartNum));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(EndNum));

                    }

                }
                else
                {
                    filter = "";
                    ObjInvoiceFilter.InvoiceNo = filter;
                }

                // Only one of CustId or HasteId is set. The other keeps its default because the
                // filter object was just created.
                if (cmbFilter.Text == "Customer")
                {
                    ObjInvoiceFilter.CustId = alstFilter.SelId;
                }
                else
                {
                    ObjInvoiceFilter.HasteId = alstFilter.SelId;
                }
                // AgentId is always copied from the agent picker, whatever the other filters hold.
                ObjInvoiceFilter.AgentId = alstagent.SelId;
                if (txtLrNo.Text.Length > 0)
                    ObjInvoiceFilter.LRNo = txtLrNo.Text.ToString();
                else
                    ObjInvoiceFilter.LRNo = "";
                if (txtBaleNo.Text.Length > 0)
                    ObjInvoiceFilter.BaleNo = txtBaleNo.Text.ToString();
                else
                    ObjInvoiceFilter.BaleNo = "";

                // Placeholder entries map to an empty string. Other entries pass their display
                // text as the bill type.
                if (cmbPaidType.Text == "----All Bills----")
                    ObjInvoiceFilter.BillType = "";
                else
                    ObjInvoiceFilter.BillType = cmbPaidType.Text.ToString();

                if (cmbRegisterd.Text == "--ALL--")
                    ObjInvoiceFilter.GstInvoiceType = "";
                else
                    ObjInvoiceFilter.GstInvoiceType = cmbRegisterd.Text.ToString();

                // Local maps to "L", OutStation to "O", and the combined entry to an empty string.
                if (cmbLocalOutStation.Text == "Local")
                    ObjInvoiceFilter.LocalOutStation = "L";
                else if (cmbLocalOutStation.Text == "OutStation")
                    ObjInvoiceFilter.LocalOutStation = "O";
                else
                    ObjInvoiceFilter.LocalOutStation = "";


                // Generated maps to "T", UnGenerate to "F", and the all-bills entry to an empty
                // string.
                if (cmbCommission.Text == "Generated")
                    ObjInvoiceFilter.CommFlag = "T";
                else if (cmbCommission.Text == "UnGenerate")
                    ObjInvoiceFilter.CommFlag = "F";
                else
                    ObjInvoiceFilter.CommFlag = "";

                // -1 means no bound on that side, and a lone "." counts as no bound. When the
                // start is above the end, a message is shown and the grid is not loaded.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if ((txtAmountFrom.Text == ".") || (txtAmountTo.Text == "."))
                        ObjInvoiceFilter.AmountFrom = -1;
                    else
                    {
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
                        ObjInvoiceFilter.AmountFrom = Convert.ToDouble(txtAmountFrom.Text.ToString());
                    else
                        ObjInvoiceFilter.AmountFrom = -1;
                }
                // This mirrors the starting-amount block. When the start is above the end, that
                // block has already returned, so the message here is only reached if that check
                // passed.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if ((txtAmountFrom.Text == ".") || (txtAmountTo.Text == "."))
                        ObjInvoiceFilter.AmountTo = -1;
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
                        ObjInvoiceFilter.AmountTo = Convert.ToDouble(txtAmountTo.Text.ToString());
                    else
                        ObjInvoiceFilter.AmountTo = -1;
                }
                // The "---ALL---" entry parses to 0. A null SelectedValue would throw here and be
                // reported by the catch.
                ObjInvoiceFilter.SalesId = long.Parse(cmbsales.SelectedValue.ToString());
                if (txtTransport.Text.Length > 0)
                    ObjInvoiceFilter.TransportName = txtTransport.Text.ToString();
                else
                    ObjInvoiceFilter.TransportName = "";
                if (cmbCashCredit.Text == "Cash")
                    ObjInvoiceFilter.CashCredit = "Cash";
                else if (cmbCashCredit.Text == "Credit")
                    ObjInvoiceFilter.CashCredit = "Credit";
                else
                    ObjInvoiceFilter.CashCredit = "";
                // Select-all is cleared before the reload, so it does not stay ticked over rows
                // that were never selected.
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

                // The received-date flag becomes "T" or "F" from checkBox1. Its range comes from
                // the hidden amisysPeriod1 control.
                if (checkBox1.Checked == true)
                    ObjInvoiceFilter.LastYearFlagRcvdDate = "T";
                else
                    ObjInvoiceFilter.LastYearFlagRcvdDate = "F";

                ObjInvoiceFilter.RFromDate = amisysPeriod1.FromDate;
                ObjInvoiceFilter.RToDate = amisysPeriod1.ToDate;

                // Month details come from the main period control, along with the commission
                // account from the global settings.
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;
                ObjInvoiceFilter.CommAccId = Program.oGlobal.CommissionAcc;
                // "Generated/UnGenerated Invoices" maps to "F" and "Cancelled EInvoices" to "T".
                // The all-bills entry sends an empty string.
                if (cmbFilterByInvoices.Text == "Generated/UnGenerated Invoices")
                    ObjInvoiceFilter.EInvoiceCancelled = "F";
                else if (cmbFilterByInvoices.Text == "Cancelled EInvoices")
                    ObjInvoiceFilter.EInvoiceCancelled = "T";
                else
                    ObjInvoiceFilter.EInvoiceCancelled = "";


                // FillGV receives the complete filter. It is reached only if every parse above
                // succeeded and the amount range passed its check.
                FillGV(ObjInvoiceFilter);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }

        }
    }

}
