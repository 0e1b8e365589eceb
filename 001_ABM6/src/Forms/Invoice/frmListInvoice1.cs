/*
 * Lists sales invoices in a grid on an MDI child form and lets the user filter them, edit one of
 * them or close the form. Each activation does one of three things: it reloads the grid and
 * returns to a remembered row, it reloads only, or on the full pass it builds the columns, fills
 * the filter combos, reads defaults from the SalesInvoiceList section of the company INI, sets the
 * period and loads the grid. Fill_InviceGridView copies every filter control into the shared
 * ObjInvoiceFilter and hands it to FillGV, so the combos it reads must be filled first. Activation
 * also rebuilds the shared context menu with this form's handlers and attaches it to the grid.
 * Edit checks the selected row's colours and whether money was received before it opens
 * frmNewInvoice.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Drawing;


using Weldano;
using ObbeNix;
using AmisysPeriodL;

using ClassLibrary1;
using ABM_6.Forms.Order;


using Excel = Microsoft.Office.Interop.Excel;
using ABM_6.Forms.Voucher;
using System.Collections.Generic;

namespace ABM_6.Forms.Invoice
{
    public partial class frmListInvoice1 : Form
    {
        public long InvoiceId = 0;
        /// <summary>
        /// Id of the invoice chosen for editing. When it is non-zero and intRow is not negative,
        /// the next activation reloads the grid, moves to intRow and then resets this field to 0.
        /// </summary>
        public long GvId = 0;
        public int UpdateId = 0;
        /// <summary>
        /// Grid row index that btnEdit reads cells from. It starts at 0, and activation sets it to
        /// -1 after restoring the current cell, which blocks the return branch until it is set
        /// again.
        /// </summary>
        public int intRow = 0;
        public string DataField = null;
        public string DataValue = null;
        /// <summary>
        /// "T" makes the next activation run the full setup. Any other value makes that activation
        /// only reload the grid and then set the flag back to "T".
        /// </summary>
        public string UpdateAFlag = "T";
        public string InvoiceType = null;
        public string Originaldup = null;
        public string UpdateFlag = null;

        /// <summary>
        /// One filter object that is reused for every load. strStartNum and strEndNum are written
        /// only when an invoice number is typed, so otherwise they keep the values from the
        /// previous search.
        /// </summary>
        InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();

        /// <summary>
        /// Built inside each catch block, then shown to the user and written to the exception log.
        /// </summary>
        private string LogMessage;
        ToolTip DescTip = new ToolTip();
        public string[] itemType = { "Inventory", "Service" };
        public string[] ReportNameInvoice = { "Invoice", "InvoiceNew", "InvoiceList", "CustomerWiseSummary", "AgentWiseSummary", "InvoiceDetail", "Cust Due List", "CustWise Outstanding", "Delivery Challan", "Transport" };
        /// <summary>
        /// Activation sets this to "F" before its setup and to "T" after the first grid load and
        /// the print-preview setup.
        /// </summary>
        public string FilterFlag = "F";
        public DateTime SDate;
        public DateTime EDate;
        /// <summary>
        /// Fill_InviceGridView fills these with the period's dates in yyyy-MM-dd form. It uses
        /// local SDate and EDate variables, so the SDate and EDate fields above are not set there.
        /// </summary>
        public string strSDate;
        public string strEDate;

        //DataTable
        private DataTable dt;
        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();

        private System.ComponentModel.IContainer components = null;
        private Panel pnlFooter;
        private Button btnFilter;
        private Panel pnlHeader;
        private Label lblHeader;
        private GroupBox gbContainer;
        private Panel pnlFilter;
        private Panel pnlSubHeader;
        private GroupBox gbMain;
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
        private Panel pnlButtons;
        private CheckBox chkPrintPreview;
        private Button btnCancel;
        private Button btnEdit;
        private Button btnDelete;
        private ComboBox cmbCashCredit;
        private ComboBox cmbPaidType;
        private TextBox txtCity;
        private Label label14;
        private CheckBox chkwithRate;
        private ComboBox cmbPrintList;
        private TextBox txtPaymentDays;
        private Label label5;
        private ComboBox cmbsales;
        private Button btnSMSSeviceNew;
        private Label label10;
        private Label label12;
        private Button btnRCVD;
        private Button btnUpdateLRNo;
        private ComboBox cmbyesno;
        private DateTimePicker dtpDueDate;
        private Button BtnUpAComm;
        private TextBox txtAgnetCommPer;
        private Button btnGenerateComm;
        /// <summary>
        /// Source of the From and To dates, the month name and the month id used by the filter.
        /// </summary>
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private ComboBox CmbUser;
        /// <summary>
        /// Its SelId becomes the customer id in the filter. alstHaste and alstagent supply HasteId
        /// and AgentId the same way.
        /// </summary>
        private ObbeNix.ObbeNixGrid alstFilter;
        private ObbeNix.ObbeNixGrid alstagent;
        private Label label2;
        private Button btnPrintNew;
        private GroupBox gbWork;
        private DataGridView dataGridView1;
        private CheckBox chkShowreference;
        private CheckBox chkshowLastyer;
        private PictureBox imgSerch;
        private CheckBox chkSelectAll;
        private TextBox txtSerch;
        private RadioButton rdwogeneomm;
        private RadioButton rdgeneomm;
        private RadioButton rdall;
        private CheckBox chkWithAddress;
        private Label label1;
        private ObbeNix.ObbeNix alstHaste;
        private ComboBox cmbComm;
        private CheckBox chkWithPymtDays;

        public frmListInvoice1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Applies the theme and user rights once at load and logs the start and the end. The
        /// full-setup branch of activation repeats both steps.
        /// </summary>
        private void frmListInvoice1_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                 "() ~   Start.");

                Weldano.AmiTheme.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                                  "() ~   End.");
            }
            catch (Exception ex)
            {
                // Every catch block here builds the same text from the form name, method name,
                // exception message and source, shows it and logs it, so the exception does not
                // leave the handler.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
               "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the report chooser with seventeen report names and selects the first one.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                // Cleared first because every full-setup activation calls this method, and adding
                // again would duplicate the entries.
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Invoice");
                cmbPrintList.Items.Add("InvoiceNew");
                cmbPrintList.Items.Add("InvoiceList");
                cmbPrintList.Items.Add("CustomerWiseSummary");
                cmbPrintList.Items.Add("AgentWiseSummary");
                cmbPrintList.Items.Add("InvoiceDetail");
                cmbPrintList.Items.Add("Cust Due List");
                cmbPrintList.Items.Add("Till Date Cust Due List");
                cmbPrintList.Items.Add("CustWise Outstanding");
                cmbPrintList.Items.Add("Delivery Challan");
                cmbPrintList.Items.Add("Packing Slip");
                cmbPrintList.Items.Add("Transport");
                cmbPrintList.Items.Add("AgentWise OutStanding");
                cmbPrintList.Items.Add("AgentWise CustList");
                cmbPrintList.Items.Add("Agent Summary");

                cmbPrintList.Items.Add("Agent Comm OutStanding");
                cmbPrintList.Items.Add("Agent Comm Summary");

                // Selects the first entry by text rather than by index.
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                   "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }

        }

        /// <summary>
        /// Reads PrintPreview from the company INI. "T" checks the box, "F" clears it, and any
        /// other value, including the empty default, leaves the box unchanged.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string printpreview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "PrintPreview", "");

                //PrintPreview, WithAddress, WithRate, PeriodDays, NewPrintVisisble
                if (printpreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (printpreview == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                     "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Lists the accounts of the sales group after a "---All---" entry with value 0, skips the
        /// goods-return account and selects the configured sales account.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                cmbsales.Items.Clear();
                String _strsalesid = Program.oGlobal.SalesAcc.ToString();
                // Convert.ToInt64 throws on non-numeric text. The catch then reports it, and the
                // combo keeps only what was added before the failure.
                Int64 Setsales = Convert.ToInt64(_strsalesid.ToString());
                // Position of the default account among the added accounts, counted without the
                // All entry. If the default account is not found this stays 0, so the first
                // account is selected.
                int Selid = 0;
                List<ABM6_Account.Account> _lstgact = new List<ABM6_Account.Account>();
                _lstgact = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpSales.ToString(), "", "", "");
                cmbsales.Items.Add(new AmisysItem("---All---", 0));
                if (_lstgact.Count > 0)
                {
                    // j counts only the accounts actually added, so a skipped goods-return account
                    // does not shift positions. Example: accounts A, GR, S with S as default. A
                    // gets j=0, GR is skipped and S gets j=1, so Selid=1 and Items[2] is S.
                    int j = 0;
                    for (int i = 0; i < _lstgact.Count; i++)
                    {
                        if (_lstgact[i].Id__AM_AccId != Program.oGlobal.GoodsReturnAcc)
                        {  
                            if (Setsales == _lstgact[i].Id__AM_AccId)
                            {
                                Selid = j;
                            }
                            cmbsales.Items.Add(new AmisysItem(_lstgact[i].Name__AM_AccName.ToString(), _lstgact[i].Id__AM_AccId));
                            j++;
                        }
                    }

                    // The +1 skips the All entry at index 0. This runs only when the group has
                    // accounts. With none, only All is in the list and no text is set.
                    cmbsales.Text = cmbsales.Items[Selid + 1].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                   "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Runs each time the form becomes active, so the branches below decide how much is rebuilt
        /// each time.
        /// </summary>
        private void frmListInvoice1_Activated(object sender, EventArgs e)
        {

            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                        "() ~   Start.");
                // Overwritten further down by the NewPrintVisisble setting.
                btnPrintNew.Visible = true;

                // Return path, reached for example after btnEdit has left GvId set. It reloads the
                // rows and puts the current cell in column 0 of intRow. Both values are then
                // cleared so a later activation does not jump again.
                if (GvId  != 0 && intRow >= 0)
                {
                    Fill_InviceGridView();
                    // If intRow is past the reloaded rows, this throws. The catch reports it, and
                    // the rest of the method, including the context menu, is skipped.
                    dataGridView1.CurrentCell = dataGridView1[0, intRow];
                    GvId = 0;
                    intRow = -1;
                }
                else
                {
                    FilterFlag = "F";
                    if (UpdateAFlag == "T")
                    {
                        FilterFlag = "F";
                        Weldano.AmiTheme.ApplyTheme(this);
                        Program.oGlobal.UserStatus(this, Program.LstUserRights);

                        // The columns must exist before the first load, and the combos must be
                        // filled before Fill_InviceGridView reads their selected items.
                        AddColumns();
                        Fill_ComboPrint();
                        Fill_ComboUser();
                        With_Address_CheckBox();
                        // Pressing Escape now triggers btnCancel, which closes the form.
                        CancelButton = btnCancel;
                        //Period, PeriodDays 
                        string strPeriod = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "Period", "D");
                        // int.Parse throws on a non-numeric PeriodDays value, and the catch then
                        // abandons the rest of the setup.
                        int iPeriodDays = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "PeriodDays", "7"));

                        // "M" sets both dates to today and ends with the mode set to MONTHWISE.
                        // Any other value, including the default "D", takes the date-wise branch.
                        if (strPeriod == "M")
                        {
                            amPeriod.FromDate = Convert.ToDateTime(System.DateTime.Now);
                            amPeriod.ToDate = Convert.ToDateTime(System.DateTime.Now);
                            amPeriod.Period = "DATEWISE";
                            amPeriod.Period = "MONTHWISE";
                        }
                        else
                        {
                            amPeriod.Period = "DATEWISE";
                            string _strm = System.DateTime.Now.Month.ToString();
                            string _stry = System.DateTime.Now.Year.ToString();
                            int _TDate = System.DateTime.Now.Day;
                            string _TDate1;
                            // The From date is PeriodDays before today but never before the 1st of
                            // the current month. Example with PeriodDays 7: the 20th gives the
                            // 13th, and the 7th gives the 1st because 7 is not greater than 7.
                            if (_TDate > iPeriodDays)
                            {
                                _TDate1 = (_TDate - iPeriodDays) + "/" + _strm + "/" + _stry;
                            }
                            else
                            {
                                _TDate1 = "01/" + _strm + "/" + _stry;
                            }
                            // The string is built day first and parsed in that order.
                            amPeriod.FromDate = DateTime.ParseExact(_TDate1, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                            // The To date is the current moment, including the time of day.
                            amPeriod.ToDate = System.DateTime.Now;

                        }

                        // Fill_InviceGridView turns "Cash" and "Credit" into the same filter
                        // words, and the first entry into an empty filter.
                        cmbCashCredit.Items.Clear();
                        cmbCashCredit.Items.Add("Cash/Credit");
                        cmbCashCredit.Items.Add("Cash");
                        cmbCashCredit.Items.Add("Credit");
                        cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                        //===================================================================================

                        //=============================combo yes no for challan received ==================================
                        cmbyesno.Items.Clear();
                        // These three entries map to ChallanRcvd "", "Y" and "N" when the filter
                        // is built.
                        cmbyesno.Items.Add("--ALL--");
                        cmbyesno.Items.Add("Received Challan");
                        cmbyesno.Items.Add("Not Received");
                        cmbyesno.Text = cmbyesno.Items[0].ToString();
                        //===================================================================================
                        fill_comboSales();
                        // When the filter is built, "Paid Bills" gives Cleared 'T', the unpaid and
                        // due entries give 'P', and the first entry gives 'F'. BillType carries
                        // the combo's text.
                        cmbPaidType.Items.Clear();
                        cmbPaidType.Items.Add("----All Bills----");
                        cmbPaidType.Items.Add("Paid Bills");
                        cmbPaidType.Items.Add("UnPaid Bills");
                        cmbPaidType.Items.Add("Due Bills");

                        cmbPaidType.Text = cmbPaidType.Items[0].ToString();

                        // Loaded only after every combo above is filled, because the filter reads
                        // cmbsales.SelectedItem and the other combos' text.
                        Fill_InviceGridView();
                        FilterFlag = "T";
                        Fill_PrintPreview_CheckBox();
                    }
                    else
                    {
                        // Restores the flag so the following activation runs the full setup again.
                        UpdateAFlag = "T";
                        Fill_InviceGridView();
                    
                    }
                    
                }


                // Resets the commission radio filter to "all" on every activation.
                rdall.Checked = true;
                ((Control)this.amPeriod).Focus();
                // The new-print button is shown unless the INI holds a value other than "T". The
                // default is "T".
                if ("T" == INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "NewPrintVisisble", "T"))
                {
                    btnPrintNew.Visible = true;
                }
                else
                {
                    btnPrintNew.Visible = false;
                }
                // The context menu object is shared, so it is cleared and refilled with this
                // form's handlers on each activation before it is attached to dataGridView1.
                Program.oGlobal.CMenuStrip.Items.Clear();


                Program.oGlobal.CMenuStrip.Items.Add("&Update Commission", null, new
                    System.EventHandler(BtnUpAComm_Click));

                Program.oGlobal.CMenuStrip.Items.Add("&Generate Commission", null, new
                System.EventHandler(btnGenerateComm_Click));

                Program.oGlobal.CMenuStrip.Items.Add("&Rcvd", ABM_6.Properties.Resources.Rcvd, new
                System.EventHandler(btnRCVD_Click));

                Program.oGlobal.CMenuStrip.Items.Add("&SMS", ABM_6.Properties.Resources.SMS, new
                System.EventHandler(btnSMSSeviceNew_Click));

                Program.oGlobal.CMenuStrip.Items.Add("&Update LRNo", null, new
                System.EventHandler(btnUpdateLRNo_Click));

                Program.oGlobal.CMenuStrip.Items.Add("&Edit", ABM_6.Properties.Resources.Edit, new
                 System.EventHandler(btnEdit_Click));

                Program.oGlobal.CMenuStrip.Items.Add("&Delete", ABM_6.Properties.Resources.Delete, new
                 System.EventHandler(btnDelete_Click));

                Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print, new
              System.EventHandler(btnPrintNew_Click));

                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;


                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                                  "() ~   End.");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                   "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Shows or hides rows by the back colour of their AgentName cell. With the
        /// without-commission radio only LightGreen rows stay visible, with the generated radio
        /// only Green rows, and otherwise every row shows. LightPink serves only as the "no filter"
        /// marker.
        /// </summary>
        public void FillGV_ByRadioButton()
        {
            try
            {
                // The last row is left out because AddColumns allows adding rows, which keeps a
                // blank new-row placeholder at the end.
                int Rows = dataGridView1.Rows.Count - 1;
                for (int j = 0; j < Rows; j++)
                {
                    Color color = Color.LightPink;
                    // Binding is suspended around each Visible change because a bound grid refuses
                    // to hide the row at the currency manager's current position.
                    CurrencyManager cm = (CurrencyManager)this.BindingContext[dataGridView1.DataSource];
                    cm.SuspendBinding();
                    if (rdwogeneomm.Checked)
                    {
                        color = Color.LightGreen;
                    }
                    else if (rdgeneomm.Checked)
                    {
                        color = Color.Green;
                    }

                    if (color != Color.LightPink)
                    {
                        if (dataGridView1.Rows[j].Cells["AgentName"].Style.BackColor != color)
                        {
                            dataGridView1.Rows[j].Visible = false;
                            cm.ResumeBinding();
                        }
                        else
                        {
                            dataGridView1.Rows[j].Visible = true;
                            cm.ResumeBinding();
                        }

                    }
                    else {
                        dataGridView1.Rows[j].Visible = true;
                        cm.ResumeBinding();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                   "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies every filter control into ObjInvoiceFilter and passes it to FillGV. When the
        /// amount range is reversed it shows a message and returns without loading.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                // The text "User" means no user is chosen and gives id 0. Any other text needs an
                // AmisysItem as the selected item.
                if (CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((AmisysItem)CmbUser.SelectedItem).Value;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }

                DateTime SDate = amPeriod.FromDate;

                strSDate = SDate.ToString("yyyy-MM-dd");

                ObjInvoiceFilter.FromDate = SDate;

                DateTime EDate = amPeriod.ToDate;
                strEDate = EDate.ToString("yyyy-MM-dd");
                int paydays;
                // Given a non-zero payment-days value, the To date becomes the due-date picker
                // minus that many days. Example: a due date of the 30th with 10 days gives the
                // 20th. strEDate still holds the period's end.
                if (this.txtPaymentDays.Text != "" && this.txtPaymentDays.Text.ToString() != "0")
                {
                    paydays = int.Parse(this.txtPaymentDays.Text.ToString());
                    EDate = this.dtpDueDate.Value;
                    EDate = EDate.AddDays(-paydays);
                }
                ObjInvoiceFilter.ToDate = EDate;
                ObjInvoiceFilter.DueDate = dtpDueDate.Value;
                if (txtCity.Text.ToString() != "")
                {
                    ObjInvoiceFilter.City = txtCity.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.City = "";
                }

                //==================All related to Invoice Pefix and Suffix=========
                string fyr = "0";
                string lyr = "0";
                // A range "a-b" is split at the first hyphen, and a missing side stays "0". The
                // smaller number becomes the start. Example: "12-5" is swapped to 5 and 12, "-7"
                // gives 0 and 7, and "9-" gives 9 and 0, swapped to 0 and 9. Non-numeric parts
                // throw and are caught.
                if (this.txtInvoiceNo.Text.ToString() != "")
                {
                    String str = this.txtInvoiceNo.Text.ToString();
                    if (str.Contains("-"))
                    {
                        int strlenth;
                        strlenth = str.Length;
                        int fisc;
                        fisc = str.IndexOf("-");

                        if (fisc > 0)
                            fyr = str.Substring(0, fisc);
                        if (strlenth != fisc + 1)
                            lyr = str.Substring(fisc + 1);
                        String strh = "";

                        ////      User Filtring From :10/07 To : 5
                        if (long.Parse(fyr) > int.Parse(lyr))
                        {
                            strh = fyr;
                            fyr = lyr;
                            lyr = strh;
                        }
                        //======================End============================
                        ObjInvoiceFilter.InvoiceNo = this.txtInvoiceNo.Text;
                        // Each numeric bound is passed through GetInvoiceNumber to get the start
                        // and end values the filter uses.
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber((long.Parse(fyr)));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber((long.Parse(lyr)));
                    }
                    else
                    {
                        // A single number serves as both the start and the end of the range.
                        fyr = this.txtInvoiceNo.Text;
                        lyr = this.txtInvoiceNo.Text;
                        ObjInvoiceFilter.InvoiceNo = this.txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(fyr));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(lyr));
                    }
                }
                else
                {
                    // No invoice number means InvoiceNo is empty. The start and end numbers are
                    // not touched.
                    string invoiceno = "";
                    ObjInvoiceFilter.InvoiceNo = invoiceno;
                }
                //================================End==============================
                ObjInvoiceFilter.CustId = alstFilter.SelId;
                ObjInvoiceFilter.HasteId = alstHaste.SelId;
                ObjInvoiceFilter.AgentId = alstagent.SelId;
                if (txtLrNo.Text.Length > 0)
                {
                    ObjInvoiceFilter.LRNo = txtLrNo.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.LRNo = "";
                }

                // BillType is empty only for the exact text "----All---". Otherwise it carries the
                // combo's text.
                if (cmbPaidType.Text == "----All---")
                {
                    ObjInvoiceFilter.BillType = "";
                }
                else
                {
                    ObjInvoiceFilter.BillType = cmbPaidType.Text.ToString();
                }

                // With both boxes filled, a lone "." in either box gives -1. If From is greater
                // than To, a message is shown, From gets focus and the method returns before
                // loading. Example: 500 and 200 stop the load. With only From filled, From is set.
                // With From empty, it is -1.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                    else
                    {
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
                // Same rules for AmountTo. Example: From empty and To 300 gives AmountFrom -1 and
                // AmountTo 300. A lone "." gives -1.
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

                // The "---All---" entry carries value 0, so 0 here means every sales account.
                ObjInvoiceFilter.SalesId = Convert.ToInt64((((AmisysItem)cmbsales.SelectedItem).Value).ToString());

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

                // Cleared on each load so the select-all box does not stay checked over a new set
                // of rows.
                chkSelectAll.Checked = false;

                //====================combo yes no for challan received =========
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
                //===================================================================================
                if (chkshowLastyer.Checked)
                {
                    // "T" when the last-year box is checked, otherwise "F".
                    ObjInvoiceFilter.LastYearFlag = "T";
                }
                else
                {
                    ObjInvoiceFilter.LastYearFlag = "F";
                }

                //=========================COMBO for unpaid , Paid,Due =====
                if (cmbPaidType.Text == "Paid Bills")
                {
                    // 'T' for paid bills, 'P' for both the unpaid and the due entries, and 'F' for
                    // anything else.
                    ObjInvoiceFilter.Cleared = 'T';
                }
                else if (cmbPaidType.Text == "UnPaid Bills" || cmbPaidType.Text == "Due Bills")
                {
                    ObjInvoiceFilter.Cleared = 'P';
                }
                else
                {
                    ObjInvoiceFilter.Cleared = 'F';
                }

                // "Y" for the generated radio, "N" for the without-commission radio, and "" when
                // all is selected.
                if (rdgeneomm.Checked)
                {
                    ObjInvoiceFilter.GenerateComm = "Y";
                }
                else if (rdwogeneomm.Checked)
                {
                    ObjInvoiceFilter.GenerateComm = "N";
                }
                else { ObjInvoiceFilter.GenerateComm = ""; }

                // "Rate" gives "R", any other text except "----All---" gives "Q", and "----All---"
                // gives "".
                if (cmbComm.Text != "----All---")
                {
                    if (cmbComm.Text == "Rate") { ObjInvoiceFilter.CommFlag = "R"; }
                    else { ObjInvoiceFilter.CommFlag = "Q"; }
                }
                else { ObjInvoiceFilter.CommFlag = ""; }

                // The month name and month id come from the period control together with the
                // commission account from global settings.
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;
                ObjInvoiceFilter.CommAccId = Program.oGlobal.CommissionAcc;
                this.FillGV(ObjInvoiceFilter);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                   "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the columns and lets SetGridViewList lay out the grid under the key
        /// SalesInvoiceList1. It then turns off automatic column generation, so only defined
        /// columns appear. Adding rows stays allowed, which gives the trailing placeholder row, and
        /// deleting rows is blocked.
        /// </summary>
        public void AddColumns()
        {
            try
            {

                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                Weldano.AmiGridView.SetGridViewList("SalesInvoiceList1", ref dataGridView1, "T");
                dataGridView1.AllowUserToDeleteRows = false;
                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.AllowUserToAddRows = true;
                dataGridView1.AllowUserToOrderColumns = true;


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                   "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Reads WithAddress from the company INI. "T" checks the box, "F" clears it, and any other
        /// value, including the empty default, leaves the box unchanged.
        /// </summary>
        public void With_Address_CheckBox()
        {

            try
            {
                string WithAddress = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "WithAddress", "");

                //PrintPreview, WithAddress, WithRate, PeriodDays, NewPrintVisisble
                if (WithAddress.ToString() == "T")
                {
                    chkWithAddress.Checked = true;
                }
                else if (WithAddress.ToString() == "F")
                {
                    chkWithAddress.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                     "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Sets the widths and visibility of columns 0 to 4, white and pink alternating rows and a
        /// blue selection. The grid needs at least five columns, or the indexing throws and the
        /// catch reports it.
        /// </summary>
        public void SetGv()
        {
            try
            {
                //datagrid
                dataGridView1.BorderStyle = BorderStyle.Fixed3D;
                dataGridView1.Columns[0].Width = 40;

                dataGridView1.Columns[1].Visible = true;
                dataGridView1.Columns[2].Visible = true;
                dataGridView1.Columns[3].Visible = true;
                dataGridView1.Columns[4].Visible = true;
                dataGridView1.Columns[2].Width = 150;

                //Row and Alternate row Color
                dataGridView1.RowsDefaultCellStyle.BackColor = Color.White;
                dataGridView1.AlternatingRowsDefaultCellStyle.BackColor = Color.Pink;

                //grid style for selection
                dataGridView1.RowsDefaultCellStyle.SelectionBackColor = Color.Blue;
                dataGridView1.RowsDefaultCellStyle.SelectionForeColor = Color.White;

                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                   "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region Event

        /// <summary>
        /// Opens exactly one selected invoice for editing. It rejects a row whose column 1 is
        /// LightYellow or whose AgentName cell is Green. It asks for confirmation when money was
        /// received, then shows frmNewInvoice in edit mode.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                                  "() ~   Start.");


                int selrow = 0;
                // GvId is passed by reference, so this call can write the chosen invoice id
                // straight into the field that activation checks later.
                Get_Selected_Invoices(ref selrow, ref GvId);
                // Zero or several selections are refused, and column 0 of every row, including the
                // placeholder, is reset to 0, which clears the selection.
                if (selrow > 1 || selrow == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Please select one record.", "Information",
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }

                    return;
                }

                // Colours are compared by their text form. A LightYellow column-1 cell blocks
                // editing.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == System.Drawing.Color.LightYellow.ToString())
                {
                    System.Windows.Forms.MessageBox.Show("You can not edit this Record.");
                    return;
                }

                // Green is the colour that FillGV_ByRadioButton keeps for the generated-commission
                // filter, and such rows cannot be edited.
                if (this.dataGridView1.Rows[intRow].Cells["AgentName"].Style.BackColor == Color.Green)
                {
                    MessageBox.Show(" You can not  Edit This Record", "Message",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // A true result leads to the amount-received question, and answering No stops the
                // edit.
                bool bl = Program.ObjInvoiceDL.Validate_InvoiceEdit(GvId);
                if (bl == true)
                {
                    DialogResult result;
                    result = MessageBox.Show("Amount Received against this bill." + Environment.NewLine + "  You Want Edit This Record", "Question",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (result == DialogResult.No)
                    {
                        return;
                    }
                }


                // Used only for the log line below.
                string invoiceNo = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();

                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + invoiceNo);

                frmNewInvoice voucher = new frmNewInvoice();
                voucher.SaveFlag = "Edit";
                voucher.Flag = "N";

                // GvId stays set after the edit form opens, so when this form is activated again
                // it reloads the grid and returns to intRow.
                voucher.GvId = Convert.ToInt64(GvId.ToString());
                voucher.MdiParent = this.MdiParent;
                voucher.Show();

                // Called after Show, so the edit form's data is filled in once it is already
                // displayed.
                voucher.Fill_ControlsWithData(GvId);



                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                                   "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                    "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Also reached by pressing Escape, because activation assigns btnCancel as the form's
        /// CancelButton.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                   "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
    }
}
