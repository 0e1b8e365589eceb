/*
 * Shows a filterable list of sales invoices in a grid. Most loading happens in the Activated
 * handler. When GvId is set, it refreshes only the edited row. On the first pass, with UpdateAFlag
 * at "T", it builds the grid columns, fills every filter combo from fixed lists and company INI
 * settings, sets a default period and loads the grid. On any other pass it resets the flag and
 * just reloads. Fill_InviceGridView copies every filter control into the one shared
 * ObjInvoiceFilter and hands it to FillGV. Each handler catches its own exceptions, shows the
 * message and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ABM_6.Forms;
using System.Linq;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceSSCOrderList : Form
    {
        /// <summary>
        /// A non-zero GvId together with intRow at 0 or above makes the next activation call
        /// Update_FillGV instead of rebuilding the list. The handler then sets GvId back to 0 so
        /// the refresh happens once.
        /// </summary>
        public long InvoiceId = 0, GvId = 0;
        /// <summary>
        /// intRow is the grid row index checked alongside GvId in the Activated handler; a negative
        /// value blocks the single-row refresh even when GvId is set.
        /// </summary>
        public int UpdateId = 0, intRow = 0;
        public string DataField, DataValue, InvoiceType, Originaldup, UpdateFlag;
        public string[] itemType, ReportNameInvoice;
        /// <summary>
        /// Every catch block builds its text here from the form name, the method name, the
        /// exception message and its source, then shows it and writes it to the exception log.
        /// </summary>
        private string LogMessage;
        public DateTime SDate, EDate;
        /// <summary>
        /// Set by Fill_InviceGridView to the period start as yyyy-MM-dd text.
        /// </summary>
        public string strSDate = "";
        /// <summary>
        /// Set from amPeriod.ToDate as yyyy-MM-dd before any payment-days adjustment, so it can
        /// differ from the end date placed in the filter.
        /// </summary>
        public string strEDate = "";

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
        private ObbeNix.ObbeNixGrid alstFilter;
        private ObbeNix.ObbeNixGrid alstagent;
        private Label label2;
        private Button btnPrintNew;
        private CheckBox chkWithPymtDays;
        private CheckBox ChkWithAddress;
        private GroupBox groupBox1;
        private Button btnManualClear;
        /// <summary>
        /// Period picker whose FromDate, ToDate, Period mode, MonthName and MonthId feed the
        /// invoice filter.
        /// </summary>
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private ComboBox cmbOrderBy;
        private Label label15;
        private Label label52;
        private ComboBox cmbRegisterd;
        private ComboBox cmbLocalOutStation;
        private CheckBox chkEmail;
        private TextBox txtDeliveryBy;
        private Label label16;
        private Button btndelivery;

        ABM6_Account.Account objAcc = new ABM6_Account.Account();
        /// <summary>
        /// "T" makes the next activation run the full setup. Any other value makes it only reset
        /// this flag to "T" and reload the grid, keeping the current filter controls as they are.
        /// </summary>
        public string UpdateAFlag = "T";
        public frmGInvoiceSSCOrderList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// One filter object is reused for every reload. Fill_InviceGridView overwrites most fields
        /// each time, but strStartNum and strEndNum are only assigned when an invoice number is
        /// typed, and otherwise they keep what they held before.
        /// </summary>
        Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();
        ToolTip DescTip = new ToolTip();

        /// <summary>
        /// The Activated handler sets this to "F" while it rebuilds the form and back to "T" once
        /// loading is done.
        /// </summary>
        public string FilterFlag = "F";
        string MailId = "";
        /// <summary>
        /// fill_comboSales1 declares its own local dt, so this field is not filled there.
        /// </summary>
        DataTable dt = new DataTable();
        private IContainer components = null;
        /// <summary>
        /// Only applies the theme and the user rights, with start and end log lines. Filter setup
        /// and the grid load are done in the Activated handler, which also applies the theme and
        /// rights again on its first pass.
        /// </summary>
        private void frmGInvoiceSSCOrderList_Load(object sender, EventArgs e)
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }


        /// <summary>
        /// Fills the report list with fixed names. The dashed entries are ordinary items that act
        /// as visual separators between groups.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Invoice1");
                cmbPrintList.Items.Add("Multiple Invoices");
                cmbPrintList.Items.Add("Challan");
                cmbPrintList.Items.Add("-------------");
                cmbPrintList.Items.Add("E-WayBill-Gen");
                cmbPrintList.Items.Add("E-WayBill-Print");
                cmbPrintList.Items.Add("E-WayBill(ShipTo)-Print");
                cmbPrintList.Items.Add("E-WayBill-Cancel");
                cmbPrintList.Items.Add("E-WayBill-Transport");
                cmbPrintList.Items.Add("E-WayBill-GeneratePDF");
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

                // The default report is read from the Invoice section under the key
                // DefaultrReport, spelled as it stands, and falls back to "Invoice" when the key
                // is missing.
                string strDefault = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "DefaultrReport", "Invoice");
                cmbPrintList.Text = strDefault;
                cmbOrderBy.Items.Clear();
                cmbOrderBy.Items.Add("Date");
                cmbOrderBy.Items.Add("InvNo");
                // Order-by starts on its first item, "Date".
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
        /// Only an INI value of exactly "T" or "F" changes the check box; an empty or other value
        /// leaves the state it already had.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string check = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "PrintPreview", "");
                if (check == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (check == "F")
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
        /// Fills the sales-account combo from the data layer and makes its first row an "---ALL---"
        /// entry with id 0.
        /// </summary>
        public void fill_comboSales1()
        {
            try
            {
                DataTable dt = new DataTable();
                int i = 0;
                // A blank row is added before the call, and after the call row 0 is overwritten
                // with the ALL entry, so the code relies on row 0 existing at that point.
                dt.Rows.Add();
                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpSales.ToString(), 0, 0, "0", "G",
                Program.oGlobal.GSTSalesRetrunAcc.ToString(), ref dt);

                // DataTable column lookup by name ignores case here, so am_accname matches the
                // AM_AccName column used as DisplayMember.
                dt.Rows[0]["am_accname"] = "---ALL---";
                dt.Rows[0]["am_accid"] = "0";

                if (dt.Rows.Count > 0)
                {
                    cmbsales.DisplayMember = "AM_AccName";
                    cmbsales.ValueMember = "AM_AccId";
                    cmbsales.DataSource = dt;
                }
                // Index 0 selects the ALL row, which Fill_InviceGridView parses as SalesId 0.
                cmbsales.SelectedIndex = i;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }



        }
        private void frmGInvoiceSSCOrderList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                btnPrintNew.Visible = true;
                // Returning from an edit: only the changed row is refreshed, and all the filter
                // setup below is skipped.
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
                        Weldano.AmiTheme2016.ApplyTheme(this);
                        Program.oGlobal.UserStatus(this, Program.LstUserRights);
                        AddColumns();



                        // The choice made here decides whether Fill_InviceGridView reads the
                        // alstFilter selection as a customer id or a haste id.
                        cmbFilter.Items.Clear();
                        cmbFilter.Items.Add("Customer");
                        cmbFilter.Items.Add("Haste");
                        cmbFilter.Text = cmbFilter.Items[0].ToString();




                        Fill_InvoiceType();
                        Fill_ComboPrint();
                        Fill_ComboUser();

                        With_Address_CheckBox();

                        // Pressing Escape now triggers btnCancel.
                        CancelButton = btnCancel;

                        // Period "M" gives a month-wise default, and any other value a date-wise
                        // range. PeriodDays defaults to 7. A non-numeric INI value makes int.Parse
                        // throw, and the outer catch then stops the rest of the setup.
                        string Period = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "Period", "D");
                        int PeriodDays = int.Parse(ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "PeriodDays", "7"));
                        if (Period == "M")
                        {

                            // Both dates are set to today before the mode ends up as MONTHWISE.
                            amPeriod.FromDate = Convert.ToDateTime(DateTime.Now);
                            amPeriod.ToDate = Convert.ToDateTime(DateTime.Now);
                            amPeriod.Period = "DATEWISE";
                            amPeriod.Period = "MONTHWISE";

                        }
                        else
                        {
                            amPeriod.Period = "DATEWISE";
                            string MM;
                            string YY = DateTime.Now.Year.ToString();
                            int dd = DateTime.Now.Day;
                            MM = DateTime.Now.Month.ToString();
                            string Date;

                            // The start date is built as day/month/year text and parsed in that
                            // layout, whatever the machine's culture. If
                            // today is past the first PeriodDays days of the month, the list
                            // starts PeriodDays days back. For example, on the 20th with
                            // PeriodDays 7 it starts on the 13th. Otherwise it starts on the 1st,
                            // so the default range never reaches into the previous month.
                            if (dd > PeriodDays)
                            {
                                // This branch needs dd > PeriodDays, so the computed day is at
                                // least 1.
                                Date = (dd - PeriodDays) + "/" + MM + "/" + YY;
                            }
                            else
                            {
                                Date = "01/" + MM + "/" + YY;
                            }

                            amPeriod.FromDate = DateTime.ParseExact(Date, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                            // ToDate takes the current time of day as well as today's date.
                            amPeriod.ToDate = DateTime.Now;
                        }



                        cmbCashCredit.Items.Clear();
                        cmbCashCredit.Items.Add("Cash/Credit");
                        cmbCashCredit.Items.Add("Cash");
                        cmbCashCredit.Items.Add("Credit");
                        cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();


                        cmbsendSMS.Items.Clear();
                        cmbsendSMS.Items.Add("L.R.No");
                        cmbsendSMS.Items.Add("DueBill");
                        cmbsendSMS.Text = cmbsendSMS.Items[0].ToString();


                        // Must run before Fill_InviceGridView, which parses cmbsales.SelectedValue
                        // for the sales id.
                        fill_comboSales1();

                        // Any choice other than the first is passed to the filter as BillType,
                        // using the same text shown in the list.
                        cmbPaidType.Items.Clear();
                        cmbPaidType.Items.Add("----All Bills----");
                        cmbPaidType.Items.Add("Paid Bills");
                        cmbPaidType.Items.Add("PartPaid Bills");
                        cmbPaidType.Items.Add("UnPaid Bills");
                        cmbPaidType.Items.Add("Fully UnPaid Bills");
                        cmbPaidType.Items.Add("Due Bills");
                        cmbPaidType.Items.Add("ManualClear Bill");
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

                        // The first grid load comes after every combo is filled, because
                        // Fill_InviceGridView reads their text and selections.
                        Fill_InviceGridView();
                        FilterFlag = "T";
                        Fill_PrintPreview_CheckBox();

                    }
                    else
                    {
                        // Skipping setup once: the flag goes back to "T" so the activation after
                        // this one rebuilds everything again.
                        UpdateAFlag = "T";
                        Fill_InviceGridView();

                    }
                }
                // Every activation resets the radio choice to "all" and moves focus to the period
                // picker.
                rdall.Checked = true;
                amPeriod.Focus();
                //Right Click Menu
                Program.oGlobal.CMenuStrip.Items.Clear();
                // The menu strip lives on Program.oGlobal, so it is cleared and refilled with this
                // form's handlers on each activation and then attached to the grid.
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
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reads every filter control into ObjInvoiceFilter and passes it to FillGV. An amount
        /// range with From greater than To shows a message and returns before FillGV is reached. A
        /// parse failure on invoice number, payment days or amounts is caught and shown instead.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                DateTime dtFrom, dtTo;

                // With the last-year box checked and a period other than DATEWISE, GET_Date may
                // replace the range with a whole financial year. Payment days can then replace the
                // end date, and the result is written back into amPeriod so the picker shows it.
                if (chkshowLastyer.Checked)
                {
                    if (amPeriod.Period != "DATEWISE")
                    {
                        dtFrom = amPeriod.FromDate; dtTo = amPeriod.ToDate;
                        GET_Date(ref dtFrom, ref dtTo);
                        if ((txtPaymentDays.Text != "") && (txtPaymentDays.Text.ToString() != "0"))
                        {
                            int iPaymentDays = int.Parse(txtPaymentDays.Text.ToString());
                            dtTo = dtpDueDate.Value;
                            dtTo = dtTo.AddDays(-iPaymentDays);

                        }
                        amPeriod.FromDate = dtFrom; amPeriod.ToDate = dtTo;
                    }
                }
                DateTime fromdate = amPeriod.FromDate;
                strSDate = fromdate.ToString("yyyy-MM-dd");

                ObjInvoiceFilter.FromDate = fromdate;
                DateTime tillDate = amPeriod.ToDate;
                strEDate = tillDate.ToString("yyyy-MM-dd");
                // A non-zero payment-days value replaces the end date with the due date minus that
                // many days. For example, a due date of the 31st with 30 days gives the 1st of
                // that month as ToDate. The period start is not changed.
                if ((txtPaymentDays.Text != "") && (txtPaymentDays.Text.ToString() != "0"))
                {
                    int iPaymentDays = int.Parse(txtPaymentDays.Text.ToString());
                    tillDate = dtpDueDate.Value;
                    tillDate = tillDate.AddDays(-iPaymentDays);
                }
                ObjInvoiceFilter.ToDate = tillDate;
                ObjInvoiceFilter.DueDate = dtpDueDate.Value;
                // The placeholder text "User" means no user filter (0). Any other text takes the
                // Value of the selected AmisysItem.
                if (CmbUser.Text != "User")
                    ObjInvoiceFilter.UserId = ((Weldano.AmisysItem)CmbUser.SelectedItem).Value;
                else
                    ObjInvoiceFilter.UserId = 0;
                if (txtCity.Text != "")
                {
                    ObjInvoiceFilter.City = txtCity.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.City = "";
                }
                string iString = "0";
                string iNum = "0";
                // A range uses "low-high" in either order. For example, "120-100" splits into 120
                // and 100 and is swapped to 100 and 120. "50-" keeps iNum at "0" and swaps to 0
                // and 50. "-50" keeps iString at "0", giving 0 to 50. A single number is used as
                // both ends. Each end is converted by GetInvoiceNumber, and InvoiceNo keeps the
                // raw text.
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    string strNum = txtInvoiceNo.Text.ToString();
                    if (strNum.Contains("-"))
                    {

                        int iLength = strNum.Length;
                        int iIndexofStr = strNum.IndexOf("-");
                        if (iIndexofStr > 0)
                            iString = strNum.Substring(0, iIndexofStr);
                        if (iLength != iIndexofStr + 1)
                            iNum = strNum.Substring(iIndexofStr + 1);
                        string sTemp = "";
                        if (long.Parse(iString) > int.Parse(iNum))
                        {
                            sTemp = iString;
                            iString = iNum;
                            iNum = sTemp;
                        }

                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(iString));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(iNum));
                    }
                    else
                    {
                        iString = txtInvoiceNo.Text;
                        iNum = txtInvoiceNo.Text;
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(iString));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(iNum));

                    }
                }
                else
                {
                    // With no invoice number, only InvoiceNo is cleared; strStartNum and strEndNum
                    // are left as they were.
                    ObjInvoiceFilter.InvoiceNo = "";
                }



                // The one selection list serves both filters, so the id not chosen is forced to 0.
                if (cmbFilter.Text == "Customer")
                {
                    ObjInvoiceFilter.CustId = alstFilter.SelId;
                    ObjInvoiceFilter.HasteId = 0;
                }
                else
                {
                    ObjInvoiceFilter.HasteId = alstFilter.SelId;
                    ObjInvoiceFilter.CustId = 0;
                }

                ObjInvoiceFilter.AgentId = alstagent.SelId;


                if (txtLrNo.Text.Length > 0)
                {
                    ObjInvoiceFilter.LRNo = txtLrNo.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.LRNo = "";
                }
                // "----All Bills----" becomes an empty BillType; other choices pass their display
                // text, for example "Due Bills".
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
                // "Local" becomes "L" and "OutStation" becomes "O"; the combined first entry gives
                // an empty value.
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
                    ObjInvoiceFilter.LocalOutStation = "";
                }
                // When both amount boxes hold text, a lone "." in either one gives AmountFrom -1.
                // With only From filled, AmountFrom is that number; with From empty, it is -1. For
                // example, From "500" with To empty gives AmountFrom 500 and AmountTo -1.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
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
                // AmountTo mirrors the From logic: a lone "." gives -1, only To filled uses its
                // number, and an empty To gives -1.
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

                // The ALL row selected by fill_comboSales1 gives SalesId 0.
                ObjInvoiceFilter.SalesId = long.Parse(cmbsales.SelectedValue.ToString());

                if (txtTransport.Text.Length > 0)
                {
                    ObjInvoiceFilter.TransportName = txtTransport.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.TransportName = "";
                }
                // "Cash/Credit" leaves CashCredit empty; the other two choices pass their own
                // text.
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
                ObjInvoiceFilter.DeliveryBy = txtDeliveryBy.Text.ToString();




                // Select-all is cleared before every reload so it never stays checked over a new
                // result set.
                chkSelectAll.Checked = false;

                // DateWise receives the picker's MonthName text, and AmiMonthId receives its
                // MonthId.
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;
                ObjInvoiceFilter.CommAccId = Program.oGlobal.CommissionAcc;
                // FillGV receives the filter only after every field above has been set for this
                // reload.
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
        /// Both dates start as the picker's own values. With the last-year box checked and the INI
        /// Year value not 1, they become 1 April of the Year1 start year to 31 March of the end
        /// year. Fill_InviceGridView only calls this when the box is checked.
        /// </summary>
        public void GET_Date(ref DateTime dtF, ref DateTime dtT)
        {
            dtF = amPeriod.FromDate;
            dtT = amPeriod.ToDate;

            if (chkshowLastyer.Checked)
            {
                // A Year value of 1 keeps the picker's own dates. Any other number switches to a
                // whole April-to-March financial year. A missing key counts as 1.
                int yr = int.Parse(ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year", "1"));
                if (yr == 1)
                {
                    dtF = amPeriod.FromDate;
                    dtT = amPeriod.ToDate;
                }
                else
                {
                    // Year1 must begin with a four-digit year. The end year is the four characters
                    // from index 5 of Program.CurrentYear; for a value shaped yyyy-yyyy, that is
                    // the second year.
                    string y1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year1", "F");
                    string y2 = Program.CurrentYear;

                    y1 = y1.Substring(0, 4);
                    y2 = y2.Substring(5, 4);

                    dtF = Convert.ToDateTime(y1 + "-04-01");
                    dtT = Convert.ToDateTime(y2 + "-03-31");
                }
            }
        }

        /// <summary>
        /// Rebuilds the grid columns from the stored layout for the key DBSalesGInvoiceList, passed
        /// by ref so the helper works on this grid.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                Weldano.AmiGridView.SetGridViewList("DBSalesGInvoiceList", ref dataGridView1, "T");

                dataGridView1.AllowUserToDeleteRows = false;


                // With auto-generation off, binding data adds no columns beyond those the layout
                // created.
                dataGridView1.AutoGenerateColumns = false;
                // Leaves the blank new-row line at the bottom of the grid.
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
        /// As with print preview, only "T" or "F" in the WithAddress key changes the box; other
        /// values keep its current state.
        /// </summary>
        public void With_Address_CheckBox()
        {
            try
            {
                string with_address = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "WithAddress", "");
                if (with_address.ToString() == "T")
                {
                    ChkWithAddress.Checked = true;
                }
                else if (with_address.ToString() == "F")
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
        /// InvTypeOption "T" hides the invoice-type picker. Otherwise InvoiceTypeCount entries
        /// named InvoiceType0, InvoiceType1 and so on are read from the INI, and each is split at
        /// its first comma into a value part and a text part. For example, "5,Tax Invoice" gives
        /// "5" and "Tax Invoice".
        /// </summary>
        public void Fill_InvoiceType()
        {
            try
            {
                string strIniValue;
                // The array holds 10 entries, so InvoiceTypeCount values from 1 to 10 fit it; each
                // entry must also contain a comma for the split to work.
                string[] InvoiceT = new string[10];
                string ValueTypeGroup, intValueType, bl_printremark;

                string invtype = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                if (invtype.ToString() == "T")
                {
                    lblInvoiceType.Visible = false;
                    cmbInvoiceType.Visible = false;
                }
                else
                {
                    lblInvoiceType.Visible = true;
                    cmbInvoiceType.Visible = true;
                    ValueTypeGroup = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvoiceTypeCount", "");

                    cmbInvoiceType.Items.Clear();
                    for (int i = 0; i < int.Parse(ValueTypeGroup.ToString()); i++)
                    {
                        strIniValue = "InvoiceType" + i.ToString();
                        InvoiceT[i] = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", strIniValue, "");

                        intValueType = InvoiceT[i].Substring(0, (InvoiceT[i].IndexOf(',')));
                        // The length is the total length minus the value part and the comma, which
                        // keeps everything after the first comma.
                        InvoiceT[i] = InvoiceT[i].Substring(InvoiceT[i].IndexOf(',') + 1, InvoiceT[i].Length - intValueType.Length - 1);
                        bl_printremark = InvoiceT[i];

                        cmbInvoiceType.Items.Add(new Weldano.AmisysItem(intValueType, 0, InvoiceT[i], 0));

                    }
                    // The first type read from the INI becomes the initial selection.
                    cmbInvoiceType.Text = cmbInvoiceType.Items[0].ToString();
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
        /// Styles the grid by fixed column positions, so columns 0 to 4 must already exist. A
        /// shorter layout throws, and the catch shows the error. Rows alternate white and pink, and
        /// the selected row is white on blue.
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
                dataGridView1.RowsDefaultCellStyle.BackColor = Color.White;
                dataGridView1.AlternatingRowsDefaultCellStyle.BackColor = Color.Pink;
                dataGridView1.RowsDefaultCellStyle.SelectionBackColor = Color.Blue;
                dataGridView1.RowsDefaultCellStyle.SelectionForeColor = Color.White;
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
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
