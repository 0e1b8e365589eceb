/*
 * Lists sales invoices in a grid, filtered by period, invoice number or range, customer or haste,
 * agent, L.R. number, amount, payment state, registration type, commission state, cash or credit,
 * challan receipt and user, and opens a chosen invoice for editing. Each activation of the form
 * either calls Update_FillGV for a row marked by GvId and intRow, or, when UpdateAFlag is "T",
 * rebuilds the grid columns, fills the filter combos and the period from company INI settings, and
 * loads the grid. Fill_InviceGridView copies the control values into the shared InvoiceFilter
 * object and hands it to FillGV, which reads the rows into dt and binds them. btnEdit_Click
 * settles on one row, runs several checks and opens frmGInvoiceNew for it.
 */
#region Using Directives
using System;
using System.Data;
using System.Windows.Forms;
using Weldano;
using ObbeNix;
using ABM_6.Properties;

using ClassLibrary1;
using System.Drawing;
#endregion

namespace ABM_6.Forms.GInvoice
{
    /// <summary>
    /// Summary description for frmGInvoiceList.
    /// </summary>
    public partial class frmGInvoiceList : System.Windows.Forms.Form
    {
        private ABM6_Account.Account objAcc = new ABM6_Account.Account();
        /// <summary>
        /// "T" makes the next activation run the full setup and fill. Any other value makes
        /// activation skip the setup, refill the grid and set the flag back to "T".
        /// </summary>
        public string UpdateAFlag = "T";
        /// <summary>
        /// One filter object is reused for every fill. Only the fields each run assigns are
        /// replaced. CustId or HasteId is set, never both, and strStartNum and strEndNum are set
        /// only when an invoice number is typed, so the others keep values from earlier runs.
        /// </summary>
        private InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
        private ToolTip DescTip = new ToolTip();
        /// <summary>
        /// Set to "F" while activation fills the controls and to "T" once it is done.
        /// </summary>
        public string FilterFlag = "F";
        /// <summary>
        /// GvId holds the IM_Id of the invoice picked for editing. A nonzero GvId together with
        /// intRow &gt;= 0 makes the next activation call Update_FillGV and then clear both.
        /// </summary>
        public long InvoiceId, GvId;
        /// <summary>
        /// intRow is the grid row index of that invoice, and -1 means no pending row. As an int
        /// field it starts at 0, but GvId starts at 0 too, so the first activation still takes the
        /// full path.
        /// </summary>
        public int UpdateId, intRow;
        public string DataField, DataValue, InvoiceType, Originaldup, UpdateFlag;
        public string[] itemType = new string[1];
        public string[] ReportNameInvoice = new string[1];
        public string WhatsAppNo = "";
        private string LogMessage;
        public DateTime SDate;
        public DateTime EDate;
        /// <summary>
        /// strSDate and strEDate are written by Fill_InviceGridView as "yyyy-MM-dd" text of the
        /// period's From and To dates. strEDate is taken before any payment-days adjustment.
        /// </summary>
        public string strSDate;
        public string strEDate;
        private string MailId = "", WhatsappNo = "";
        /// <summary>
        /// Replaced by a new table on every FillGV call and bound as the grid's DataSource.
        /// </summary>
        private DataTable dt = new DataTable();
        private System.ComponentModel.IContainer components = null;
        #region Controls

        private System.Windows.Forms.ComboBox cmbFilter;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Button btnFilter;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtInvoiceNo;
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
        private System.Windows.Forms.ComboBox cmbyesno;
        private System.Windows.Forms.DateTimePicker dtpDueDate;
        private System.Windows.Forms.RadioButton rdgeneomm;
        private System.Windows.Forms.RadioButton rdwogeneomm;
        private System.Windows.Forms.RadioButton rdall;
        private System.Windows.Forms.TextBox txtSerch;
        private System.Windows.Forms.GroupBox gbWork1;
        private System.Windows.Forms.ComboBox CmbUser;
        private System.Windows.Forms.CheckBox chkShowreference;
        private ObbeNixGrid alstFilter;
        private ObbeNixGrid alstagent;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnPrintNew;
        private System.Windows.Forms.CheckBox chkWithPymtDays;
        private System.Windows.Forms.CheckBox ChkWithAddress;
        private System.Windows.Forms.GroupBox groupBox1;
        private AmisysPeriodL.AmisysPeriodL weldanoPeriod1;
        private System.Windows.Forms.CheckBox checkBox1;
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        #endregion

        private ComboBox cmbCommission;
        private Label label13;
        private Label label15;
        private Panel panel1;
        private Label label52;
        private ComboBox cmbRegisterd;
        private CheckBox chkEmail;
        private CheckBox chkWhatsapp;
        #region form Events

        public frmGInvoiceList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only the theme and user rights are applied here. The controls and grid are filled in
        /// frmGInvoiceList_Activated, which runs after Load and again each time the form is
        /// activated.
        /// </summary>
        private void frmGInvoiceList_Load(object sender, System.EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // Every handler in this form follows this pattern: the exception text, form name
                // and method name are shown in a message box and written to the exception log, and
                // nothing is rethrown to the caller.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The entries are fixed text. The dashed lines are added as ordinary items that serve as
        /// separators.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Invoice");
                cmbPrintList.Items.Add("Invoice1");
                cmbPrintList.Items.Add("InvoiceList");
                cmbPrintList.Items.Add("InvoiceDetail");
                cmbPrintList.Items.Add("-------------");
                cmbPrintList.Items.Add("GST Summary");
                cmbPrintList.Items.Add("GST Summary-Details");
                cmbPrintList.Items.Add("GST Summary-HSNDetails");
                cmbPrintList.Items.Add("TCS Summary");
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
                // Reads the default report from the Invoice section of the company INI file, using
                // "Invoice" when the key is absent.
                string strdefault = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "DefaultrReport", "Invoice");
                cmbPrintList.Text = strdefault;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                // "T" checks the box and "F" clears it. Any other value, including the empty
                // default for a missing key, leaves the box as the designer set it.
                string ChkPrev = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "PrintPreview", "");
                if (ChkPrev == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (ChkPrev == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void fill_comboSales1()
        {
            try
            {
                DataTable dtSales = new DataTable();
                int intI = 0;
                // The table has no columns when this row is added. The read is expected to add its
                // columns and rows, so that row 0 can then become the "---ALL---" entry with id 0.
                // DataTable looks up "am_accname" case-insensitively when no exact-case column
                // exists.
                dtSales.Rows.Add();
                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpSales.ToString(), 0, 0, "0", "G", Program.oGlobal.GSTSalesRetrunAcc.ToString(), ref dtSales);
                dtSales.Rows[0]["am_accname"] = "---ALL---";
                dtSales.Rows[0]["am_accid"] = "0";

                if (dtSales.Rows.Count > 0)
                {
                    cmbsales.DisplayMember = "AM_AccName";
                    cmbsales.ValueMember = "AM_AccId";
                    cmbsales.DataSource = dtSales;
                }

                // Index 0 selects the "---ALL---" entry. Fill_InviceGridView parses the selected
                // value, so that entry gives SalesId 0.
                cmbsales.SelectedIndex = intI;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Form Activated
        private void frmGInvoiceList_Activated(object sender, System.EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // The print button is made visible on every activation, whichever path follows.
                btnPrintNew.Visible = true;

                // After an edit, GvId and intRow are still set by btnEdit_Click. Only that row is
                // refreshed and the filters are left as they were.
                if (GvId != 0 && intRow >= 0)
                {
                    Update_FillGV();
                    GvId = 0;
                    intRow = -1;
                }
                else
                {
                    FilterFlag = "F";
                    if (UpdateAFlag == "T")
                    {
                        AmiTheme2016.ApplyTheme(this);
                        Program.oGlobal.UserStatus(this, Program.LstUserRights);

                        AddColumns();

                        cmbFilter.Items.Clear();
                        cmbFilter.Items.Add("Customer");
                        cmbFilter.Items.Add("Haste");
                        // Decides whether the selection in alstFilter is sent as CustId or as
                        // HasteId.
                        cmbFilter.Text = cmbFilter.Items[0].ToString();
                        Fill_ComboPrint();
                        Fill_ComboUser();
                        With_Address_CheckBox();

                        // Makes the Esc key press btnCancel, which closes the form.
                        CancelButton = btnCancel;


                        string gstrPeriod = INIAccess.INIRead(Program.oGlobal.CompanyIni,
                                                      "DBSalesGInvoiceList", "Period", "D");
                        // A non-numeric PeriodDays value makes int.Parse throw. The catch below
                        // then ends the whole setup, so the grid is not filled.
                        int gintPeriodDays = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni,
                                                      "DBSalesGInvoiceList", "PeriodDays", "7"));

                        // "M" sets both dates to today and then puts the period control in month
                        // mode. Any other value builds a date range ending today.
                        if (gstrPeriod == "M")
                        {
                            amPeriod.FromDate = Convert.ToDateTime(System.DateTime.Now);
                            amPeriod.ToDate = Convert.ToDateTime(System.DateTime.Now);
                            amPeriod.Period = "DATEWISE";
                            amPeriod.Period = "MONTHWISE";
                        }
                        else
                        {
                            amPeriod.Period = "DATEWISE";
                            string StrMonth = System.DateTime.Now.Month.ToString(); ;
                            string StrYear = System.DateTime.Now.Year.ToString();
                            int inDays = System.DateTime.Now.Day;
                            string StrStartDate;

                            // The range never reaches back into the previous month. If today is
                            // the 20th and PeriodDays is 7, the start is the 13th. If today is the
                            // 5th or the 7th, the start is the 1st.
                            if (inDays > gintPeriodDays)
                                StrStartDate = (inDays - gintPeriodDays) + "/" + StrMonth + "/" + StrYear;
                            else
                                StrStartDate = "01/" + StrMonth + "/" + StrYear;

                            // The start date is built as day/month/year text and is read
                            // with that exact format, whatever the current culture.
                            amPeriod.FromDate = DateTime.ParseExact(StrStartDate, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                            amPeriod.ToDate = System.DateTime.Now;
                        }

                        // In each of these combos the first item means no restriction.
                        // Fill_InviceGridView turns it into an empty filter value.
                        this.cmbCashCredit.Items.Clear();
                        this.cmbCashCredit.Items.Add("Cash/Credit");
                        this.cmbCashCredit.Items.Add("Cash");
                        this.cmbCashCredit.Items.Add("Credit");
                        this.cmbCashCredit.Text = this.cmbCashCredit.Items[0].ToString();


                        cmbyesno.Items.Clear();
                        cmbyesno.Items.Add("--ALL--");
                        cmbyesno.Items.Add("Received Challan");
                        cmbyesno.Items.Add("Not Received");
                        cmbyesno.Text = cmbyesno.Items[0].ToString();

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

                        // Must run before Fill_InviceGridView, which parses
                        // cmbsales.SelectedValue. If nothing is selected, that value is null and
                        // the fill ends in its catch.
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

                        Fill_PrintPreview_CheckBox();

                        // The first fill happens only after every filter control has its default
                        // value.
                        Fill_InviceGridView();
                        FilterFlag = "T";
                    }
                    else
                    {
                        // Resets the flag so that this lighter path is taken only once. Example:
                        // code that sets UpdateAFlag to "F" before this form is activated again
                        // gets a plain grid refresh and keeps the filters the user chose.
                        UpdateAFlag = "T";
                        Fill_InviceGridView();
                    }
                    rdall.Checked = true;
                    amPeriod.Focus();
                    // The second period control stays hidden, but its dates are still copied into
                    // RFromDate and RToDate on every fill.
                    weldanoPeriod1.Visible = false;

                    // The context menu comes from Program.oGlobal and may be shared. It is cleared
                    // and refilled with this form's Edit, Delete and Print handlers on each
                    // activation, so it always calls the form that is currently active.
                    Program.oGlobal.CMenuStrip.Items.Clear();
                    Program.oGlobal.CMenuStrip.Items.Add("&Edit", Resources.Edit, new System.EventHandler(this.btnEdit_Click));
                    Program.oGlobal.CMenuStrip.Items.Add("&Delete", Resources.Delete, new System.EventHandler(this.btnDelete_Click));
                    Program.oGlobal.CMenuStrip.Items.Add("&Print", Resources.Print, new System.EventHandler(this.btnPrintNew_Click));

                    this.dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;

                    FilterFlag = "T";
                    Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region other functions

        public void Fill_InviceGridView()
        {
            try
            {
                DateTime dtTo;
                DateTime dtFrom=amPeriod.FromDate;
                // The From date goes into the filter unchanged. Only the To date can be moved
                // below.
                strSDate = dtFrom.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = dtFrom;
                dtTo = amPeriod.ToDate;
                strEDate = dtTo.ToString("yyyy-MM-dd");
                // A payment-days value replaces the period's To date with the due date minus that
                // many days. Example: due date the 30th and 15 days gives a To date of the 15th.
                // Non-numeric text makes int.Parse throw and ends the fill in the catch.
                if (this.txtPaymentDays.Text != "" && this.txtPaymentDays.Text.ToString() != "0")
                {
                    
                    int intTotdays = int.Parse(this.txtPaymentDays.Text.ToString());
                    dtTo = dtpDueDate.Value;
                    dtTo = dtTo.AddDays(-intTotdays);
                    

                }
                ObjInvoiceFilter.ToDate = dtTo;
                ObjInvoiceFilter.DueDate = dtpDueDate.Value;
                // The sort order comes from the company INI file and is "D" when the key is
                // absent.
                ObjInvoiceFilter.OrderByFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni,
                                                             "DBSalesGInvoiceList", "OrderFlag", "D");

                // "User" is the placeholder text, which maps to user id 0; any other text expects
                // SelectedItem to be a AmisysItem.
                if (this.CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((AmisysItem)this.CmbUser.SelectedItem).Value;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }

                if (this.txtCity.Text != "")
                {
                    ObjInvoiceFilter.City = this.txtCity.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.City = "";
                }

                #region conditional statements

                string InvNo;
                string strinvnostart = "0", strinvnoend = "0";
                // Text such as "100-120" is split at the first dash into a range, and a reversed
                // range such as "120-100" is swapped. "-50" gives 0 to 50. "100-" gives start 100
                // and end 0, which the swap turns into 0 to 100. Text after a second dash fails to
                // parse, and the fill ends in the catch.
                if (this.txtInvoiceNo.Text.ToString() != "")
                {
                    string strinvno = this.txtInvoiceNo.Text.ToString();
                    if (strinvno.Contains("-"))
                    {
                        int index = strinvno.Length;
                        int cutoff = strinvno.IndexOf("-");
                        if (cutoff > 0) strinvnostart = strinvno.Substring(0, cutoff);
                        if (cutoff != (index - 1)) strinvnoend = strinvno.Substring(cutoff + 1);

                        string strtemp = "";
                        if ((long.Parse(strinvnostart)) > int.Parse(strinvnoend))
                        {
                            strtemp = strinvnostart;
                            strinvnostart = strinvnoend;
                            strinvnoend = strtemp;
                        }
                        // InvoiceNo keeps the raw typed text. The two range ends are converted
                        // through GetInvoiceNumber before they go into the filter.
                        ObjInvoiceFilter.InvoiceNo = this.txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strinvnostart));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strinvnoend));

                    }
                    else
                    {
                        // A single number is used as both ends of the range.
                        strinvnostart = this.txtInvoiceNo.Text;
                        strinvnoend = this.txtInvoiceNo.Text;
                        ObjInvoiceFilter.InvoiceNo = this.txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strinvnostart));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strinvnoend));

                    }
                }
                else
                {
                    // With no invoice number only InvoiceNo is cleared. strStartNum and strEndNum
                    // keep whatever an earlier run stored.
                    InvNo = "";
                    ObjInvoiceFilter.InvoiceNo = InvNo;
                }




                if (cmbFilter.Text == "Customer")
                {
                    // alstFilter holds either a customer or a haste, depending on cmbFilter, so
                    // its id goes to the matching field.
                    ObjInvoiceFilter.CustId = this.alstFilter.SelId;
                }
                else
                {
                    ObjInvoiceFilter.HasteId = this.alstFilter.SelId;
                }
                ObjInvoiceFilter.AgentId = this.alstagent.SelId;

                if (this.txtLrNo.Text.Length > 0)
                {
                    ObjInvoiceFilter.LRNo = this.txtLrNo.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.LRNo = "";
                }

                // Any choice other than the first is passed as its visible text, for example "Paid
                // Bills" or "Due Bills".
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

                // The commission combo maps to "T" for generated, "F" for not generated and "" for
                // all bills.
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

                if (this.txtAmountFrom.Text.Length > 0 && this.txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                    else
                    {
                        // When From is greater than To, a message is shown and the grid is not filled.
                        if (Convert.ToDouble(txtAmountFrom.Text.ToString()) > Convert.ToDouble(txtAmountTo.Text.ToString()))
                        {
                            MessageBox.Show("Starting Amount Should Be Less then Ending Amount ");
                            txtAmountFrom.Focus();
                            // Returning here skips FillGV, so the grid keeps the rows it already
                            // showed. Example: From 500 and To 200.
                            return;
                        }
                        else
                        {
                            ObjInvoiceFilter.AmountFrom = Convert.ToDouble(this.txtAmountFrom.Text.ToString());
                        }
                    }
                }
                else if (this.txtAmountFrom.Text.Length > 0)
                {
                    ObjInvoiceFilter.AmountFrom = Convert.ToDouble(this.txtAmountFrom.Text.ToString());
                }
                else
                {
                    ObjInvoiceFilter.AmountFrom = -1;
                }

                if (this.txtAmountFrom.Text.Length > 0 && this.txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountTo = -1;
                    }
                    else
                    {
                        // The same reversed-range case as above, which has already returned.
                        if (Convert.ToDouble(txtAmountTo.Text.ToString()) < Convert.ToDouble(txtAmountFrom.Text.ToString()))
                        {
                            MessageBox.Show("Ending Amount Should Be Less then Starting Amount ");
                            txtAmountTo.Focus();
                        }
                        else
                        {
                            ObjInvoiceFilter.AmountTo = Convert.ToDouble(this.txtAmountTo.Text.ToString());
                        }
                    }
                }
                else if (this.txtAmountTo.Text.Length > 0)
                {
                    ObjInvoiceFilter.AmountTo = Convert.ToDouble(this.txtAmountTo.Text.ToString());
                }
                else
                {
                    ObjInvoiceFilter.AmountTo = -1;
                }
                // Reads the account id bound to the selected sales entry. "---ALL---" gives 0.
                ObjInvoiceFilter.SalesId = long.Parse(cmbsales.SelectedValue.ToString());

                if (this.cmbCashCredit.Text == "Cash")
                {
                    ObjInvoiceFilter.CashCredit = "Cash";
                }
                else if (this.cmbCashCredit.Text == "Credit")
                {
                    ObjInvoiceFilter.CashCredit = "Credit";
                }
                else
                {
                    ObjInvoiceFilter.CashCredit = "";
                }

                // The select-all box is cleared before the grid is refilled.
                chkSelectAll.Checked = false;
                if (cmbyesno.Text == "Received Challan")
                {
                    ObjInvoiceFilter.ChallanRcvd = "Y";
                }
                else if (this.cmbyesno.Text == "Not Received")
                {
                    ObjInvoiceFilter.ChallanRcvd = "N";
                }
                else
                {
                    ObjInvoiceFilter.ChallanRcvd = "";
                }

                if (checkBox1.Checked)
                {
                    ObjInvoiceFilter.LastYearFlagRcvdDate = "T";
                }
                else
                {
                    ObjInvoiceFilter.LastYearFlagRcvdDate = "F";
                }


                ObjInvoiceFilter.RFromDate = weldanoPeriod1.FromDate;
                ObjInvoiceFilter.RToDate = weldanoPeriod1.ToDate;

                // The period control's month name and month id go into the filter together with
                // its dates.
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;

                ObjInvoiceFilter.CommAccId = Program.oGlobal.CommissionAcc;
                #endregion

                FillGV(ObjInvoiceFilter);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void AddColumns()
        {
            try
            {
                // Existing columns are removed first, so repeated activations do not add duplicate
                // columns.
                this.dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // Builds the grid columns from the saved "DBSalesGInvoiceList" layout.
                AmiGridView.SetGridViewList("DBSalesGInvoiceList", ref dataGridView1, "T");

                dataGridView1.AllowUserToDeleteRows = false;
                // With auto-generation off, binding dt later shows only the columns defined by
                // that layout.
                dataGridView1.AutoGenerateColumns = false;
                // Keeps the blank new row at the bottom of the grid. btnEdit_Click skips it by
                // comparing the current row index with Rows.Count - 1.
                dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void With_Address_CheckBox()
        {
            try
            {
                // Same rule as the print-preview box. "T" checks, "F" clears, and any other value
                // leaves the designer state.
                string Address = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "WithAddress", "");
                if (Address.ToString() == "T")
                {
                    ChkWithAddress.Checked = true;
                }
                else if (Address.ToString() == "F")
                {
                    ChkWithAddress.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Button Events
        private void btnEdit_Click(object sender, System.EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                int j = 0;
                // When CurrentRowFlag is "T", the invoice comes from Get_Selected_Invoices, which
                // returns a count in j and an id in GvId. Otherwise it comes from the grid's
                // current row.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref j, ref GvId);
                    // A count of zero or of more than one is refused. Column 0 of every row is
                    // then set to 0 and focus goes back to the current row.
                    if ((j) > 1 || j == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        for (int i1 = 0; i1 < dataGridView1.Rows.Count; i1++)
                        {
                            dataGridView1[0, i1].Value = 0;
                        }
                        dataGridView1.Focus();
                        if (dataGridView1.CurrentRow != null) dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    // Nothing happens when there is no current row, or when the current row is the
                    // blank new row.
                    if (this.dataGridView1.CurrentRow == null)
                        return;

                    if (!((dataGridView1.Rows.Count - 1) == dataGridView1.CurrentRow.Index))
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                        return;
                }

                // Rows whose second cell has a light-yellow background cannot be edited. The test
                // compares the colour names as text.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }
                // An invoice with an agent commission id above 0 cannot be edited.
                if (Convert.ToInt64(dataGridView1["AgentCommId", intRow].Value.ToString()) > 0)
                {
                    MessageBox.Show(" You can not  Edit This Record", "Message" ,MessageBoxButtons.OK , MessageBoxIcon.Warning);
                    return;
                }
                // When Validate_InvoiceEdit returns true, the user is warned that an amount has
                // been received and must confirm before the edit goes on.
                bool boolMasterValidate = Program.ObjInvoiceDL.Validate_InvoiceEdit(GvId);
                if (boolMasterValidate)
                {
                    DialogResult dlg = MessageBox.Show("Amount Received against this bill." + System.Environment.NewLine +
                        "  You Want Edit This Record", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlg == DialogResult.No)
                        return;
                }

                // When Validate_InvoiceDelete_IsGST returns true, editing here is refused and the
                // message is also written to the log.
                boolMasterValidate = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);
                if (boolMasterValidate)
                {
                    LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + Environment.NewLine;
                    LogMessage = LogMessage + " To edit or Delete this record please go to Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                string strInvNo = dataGridView1["IM_StrInvNo", intRow].Value.ToString();

                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + strInvNo);
                // GvId and intRow stay set on this form. When it is activated again after the
                // edit, only that row is refreshed.
                frmGInvoiceNew frmMdi = new frmGInvoiceNew();
                frmMdi.SaveFlag = "Edit";
                frmMdi.Flag = "N";
                frmMdi.GvId = Convert.ToInt64(GvId.ToString());
                frmMdi.MdiParent = this.MdiParent;
                // The edit form is opened as a child of the same MDI parent. Its data is filled
                // after Show, so its Load has already run.
                frmMdi.Show();
                frmMdi.Fill_ControlsWithData(GvId);

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region public function
        public void FillGV(InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                // A new table is used for every call, so rows from the previous filter are dropped
                // when the grid is rebound. The filter comes in as a parameter, and the field of
                // the same name is not read here.
                dt = new DataTable();
                Program.ObjInvoiceDL.ReadAll_InvoiceList_GST(ref dt, ObjInvoiceFilter, 0);
                this.dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                this.dataGridView1.DataSource = dt;

                // Runs after binding, so it sees the rows that have just been loaded.
                Set_Color_CalculateTotal();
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
