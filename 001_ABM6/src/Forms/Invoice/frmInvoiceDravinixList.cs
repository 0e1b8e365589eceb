/*
 * Shows sales invoices in a grid, filtered by period, customer, invoice number or range, user,
 * payment status, GST registration type, local/outstation, cash/credit and sales account, and acts
 * on them with edit, delete, manual clear, print or e-mail, and SMS. Data flows from the filter
 * controls through Fill_InviceGridView into the shared ObjInvoiceFilter, then FillGV loads the
 * DataTable dt and binds it, and Set_Color_CalculateTotal colors each row by status, writes a Flag
 * code, fills the trailing totals row and restores the cursor. The Activated handler does the
 * one-time setup, and later brings back a single edited row through Update_FillGV using GvId and
 * intRow. Edit, delete and receipt actions take either the one checked row in column 0 or the
 * current row, depending on Program.oGlobal.CurrentRowFlag. FilterFlag keeps combo change handlers
 * from reloading the grid while setup fills the lists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using System.Linq;
using System.Windows.Forms;
using ABM_6.Reports.Master;
using System.IO;
using Weldano;
using ABM6_Account;
using ClassLibrary1;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceDravinixList : Form
    {
        #region FormConstructor

        /// <summary>
        /// Only builds the controls. Lists, filters, columns and data are all filled later by
        /// frmInvoiceDravinixList_Activated, so a new instance shows nothing until it is activated.
        /// </summary>
        public frmInvoiceDravinixList()
        {
            InitializeComponent();
        }

        #endregion FormConstructor

        #region FormVariable

        public long InvoiceId;
        /// <summary>
        /// Id of the invoice being edited, deleted, cleared or updated. When it is non-zero and
        /// intRow is at least 0 at activation, Activated refreshes just that invoice instead of
        /// reloading everything. Delete, manual clear and the LR/received actions set it back to 0
        /// when they finish.
        /// </summary>
        public long GvId = 0;
        public int UpdateId = 0;
        /// <summary>
        /// Grid row index of the invoice being acted on, with -1 for none. Set_Color_CalculateTotal
        /// uses it to put the cursor back after a reload. With the start value 0 and GvId 0, the
        /// first activation does the full setup.
        /// </summary>
        public int intRow = 0;
        public string DataField;
        public string DataValue;
        public string InvoiceType = "";
        /// <summary>
        /// Copy label passed to the per-invoice print calls. Read_InvoiceData_ToPrint takes it from
        /// the invoice-type dialog, or sets "Original" for any print flag other than "Invoice".
        /// </summary>
        public string Originaldup;
        public string UpdateFlag = "T";
        /// <summary>
        /// Report type ids returned by frmInvoiceMultiTypeNew in Print_Invoice1_Working. An empty
        /// array there means the dialog was closed without a choice and nothing is printed.
        /// </summary>
        public string[] itemType;
        /// <summary>
        /// Report file names without the extension, returned by the same dialog. One or two entries
        /// decide whether one or two report viewers open.
        /// </summary>
        public string[] ReportNameInvoice;
        /// <summary>
        /// Shared buffer for every error and status message. Each handler builds it as "Err ~ form
        /// ~ method() : message Source : source", shows it and writes it to the exception log.
        /// </summary>
        private string LogMessage = string.Empty;
        public DateTime SDate;
        public DateTime EDate;
        /// <summary>
        /// Period bounds as yyyy-MM-dd text, refreshed on each Fill_InviceGridView. strEDate keeps
        /// the period end, not the end after it is moved back for payment days.
        /// </summary>
        public string strSDate;
        public string strEDate;
        /// <summary>
        /// "T" makes the next activation rebuild every list, the period and the columns. Any other
        /// value makes the next activation only reload the grid and set the flag back to "T".
        /// </summary>
        public string UpdateAFlag = "T";
        /// <summary>
        /// One filter object reused across loads. Update_FillGV rereads a single invoice with
        /// whatever the last Fill_InviceGridView and FillGV left in it, TaxTypeId included.
        /// </summary>
        private Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();
        private ToolTip DescTip = new ToolTip();
        /// <summary>
        /// Set to "F" while Activated fills the combos, so their SelectedIndexChanged handlers do
        /// not reload the grid once for each item set in code. It is set to "T" when setup ends,
        /// and from then on every filter change reloads.
        /// </summary>
        public string FilterFlag = "F";
        /// <summary>
        /// Customer e-mail set by btnPrintNew_Click when E-Mail is checked. The print methods copy
        /// it to the report viewer as ToEmail.
        /// </summary>
        public string MailId = "";

        #endregion FormVariable

        #region FormLoad

        /// <summary>
        /// Only applies the theme and user rights and writes start/end log lines. Data loading is
        /// left to the Activated handler, which runs after Load.
        /// </summary>
        private void frmInvoiceDravinixList_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the report list and the order-by list. The chosen report name later drives the
        /// dispatch in btnPrintNew_Click.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Invoice");
                cmbPrintList.Items.Add("InvoiceList");
                cmbPrintList.Items.Add("InvoiceList1");
                cmbPrintList.Items.Add("InvoiceDetail");
                cmbPrintList.Items.Add("GST Summary");
                cmbPrintList.Items.Add("GST Summary-Details");
                cmbPrintList.Items.Add("Cust Due List");

                //Default Report load
                String DefaultReport = "Invoice"; //Default
                // The default report comes from key DefaultrReport in section Invoice of the
                // company INI, with "Invoice" as the fallback, so the literal assigned just above
                // only matters if reading the file throws.
                DefaultReport = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "DefaultrReport", "Invoice");
                this.cmbPrintList.Text = DefaultReport;

                //Order BY
                cmbOrderBy.Items.Clear();
                // The order-by choice is read only by the list and GST summary prints, which send
                // "D" for Date and "N" for anything else. Grid loading takes its order from the
                // INI OrderFlag key instead.
                cmbOrderBy.Items.Add("Date");
                cmbOrderBy.Items.Add("InvNo");
                cmbOrderBy.Text = cmbOrderBy.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets the Preview box from INI key PrintPreview. "T" checks it, "F" clears it, and any
        /// other value, including the empty fallback, leaves it as it was (unchecked in the
        /// designer).
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                String stringPrintPreview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "PrintPreview", "");
                // When Preview is unchecked, the print methods send DirectPrint "T" or call the
                // direct print routine instead of showing a viewer.
                if (stringPrintPreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (stringPrintPreview == "F")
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

        /// <summary>
        /// Binds the sales-account combo to a DataTable with an added first row standing for all
        /// accounts. Fill_InviceGridView later parses the selected value as SalesId.
        /// </summary>
        public void fill_comboSales1()
        {
            DataTable dtComboAcc = new DataTable();
            int inRow = 0;
            try
            {
                // A blank row is added before the read so that, once the account rows are appended
                // by reference, row 0 is free to be renamed as the "---ALL---" entry just below.
                dtComboAcc.Rows.Add();
                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpSales.ToString(), 0, 0, "0", "G", Program.oGlobal.GSTSalesRetrunAcc.ToString(), ref dtComboAcc);

                // Row 0 becomes the all-accounts entry with id "0", which Fill_InviceGridView
                // passes through as SalesId 0.
                dtComboAcc.Rows[0]["am_accname"] = "---ALL---";
                dtComboAcc.Rows[0]["am_accid"] = "0";

                if (dtComboAcc.Rows.Count > 0)
                {
                    this.cmbsales.DisplayMember = "AM_AccName";
                    this.cmbsales.ValueMember = "AM_AccId";
                    // Setting DataSource raises SelectedIndexChanged.
                    // cmbSales_SelectedIndexChanged ignores it while FilterFlag is "F", which it
                    // is during the Activated setup that calls this method.
                    this.cmbsales.DataSource = dtComboAcc;
                }
                // Index 0 is the "---ALL---" row, so every setup starts unfiltered by sales
                // account.
                this.cmbsales.SelectedIndex = inRow;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs every time the form gains focus, including on return from the edit form or from a
        /// dialog. It takes one of three paths: a single-row refresh after an edit, a full setup
        /// when UpdateAFlag is "T", or a plain reload otherwise. It then rebuilds the shared
        /// context menu and sets FilterFlag to "T".
        /// </summary>
        private void frmInvoiceDravinixList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                btnPrintNew.Visible = true;

                // btnEdit_Click leaves GvId and intRow set and shows the edit form without
                // blocking, so the next activation lands here. Only that invoice is reread and
                // re-sorted. Resetting both values keeps later activations from doing it again,
                // and the early return skips the context-menu rebuild.
                if (this.GvId != 0 && this.intRow >= 0)
                {
                    Update_FillGV();
                    this.GvId = 0;
                    this.intRow = -1;
                    return;
                }
                // Turns off reloads from the combo handlers while the lists below are refilled.
                // Each Items.Clear/Add/Text step can fire SelectedIndexChanged.
                FilterFlag = "F";
                // Full setup: theme, rights, grid columns, combo lists, period, then one load.
                // Columns must exist before Fill_InviceGridView, because FillGV binds with
                // AutoGenerateColumns off.
                if (UpdateAFlag == "T")
                {
                    Weldano.AmiTheme2016.ApplyTheme(this);
                    Program.oGlobal.UserStatus(this, Program.LstUserRights);
                    AddColumns();

                    Fill_ComboPrint();
                    Fill_ComboUser();
                    With_Address_CheckBox();
                    this.CancelButton = btnCancel;
                    // Period mode comes from INI key Period ("M" for month-wise, anything else
                    // date-wise). PeriodDays, default 7, sets how far back the date-wise start
                    // goes.
                    String strPeriod = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "Period", "D");
                    // int.Parse throws on a non-numeric PeriodDays value. The catch below then
                    // shows the error and the rest of the setup, including the first load, does
                    // not run.
                    int PeriodDays = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "PeriodDays", "7"));
                    if (strPeriod == "M")
                    {
                        // Month-wise start: both dates are set to today and the control is then
                        // left in MONTHWISE mode. The month actually used comes from the control's
                        // own MonthName and MonthId, read in Fill_InviceGridView.
                        this.amPeriod.FromDate = Convert.ToDateTime(System.DateTime.Now);
                        this.amPeriod.ToDate = Convert.ToDateTime(System.DateTime.Now);
                        this.amPeriod.Period = "DATEWISE";
                        this.amPeriod.Period = "MONTHWISE";
                    }
                    else
                    {
                        // Date-wise start ends today. The computed start date is worked through in
                        // the comment below.
                        this.amPeriod.Period = "DATEWISE";
                        string strMonth = System.DateTime.Now.Month.ToString();
                        string strYear = System.DateTime.Now.Year.ToString();
                        int CurrentDay = System.DateTime.Now.Day;

                        // Start of the date-wise range, built as a day/month/year string and
                        // parsed with that fixed pattern. For example, on day 20 with PeriodDays
                        // 7 it is the 13th of this month. On day 5 it is clamped to the 1st, so
                        // the range never reaches into last month.
                        string strPeroStartDate;
                        if (CurrentDay > PeriodDays)
                        {
                            strPeroStartDate = (CurrentDay - PeriodDays) + "/" + strMonth + "/" + strYear;
                        }
                        else
                        {
                            strPeroStartDate = "01" + "/" + strMonth + "/" + strYear;
                        }

                        this.amPeriod.FromDate = DateTime.ParseExact(strPeroStartDate, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        this.amPeriod.ToDate = System.DateTime.Now;

                    }

                    // Item 0 of each of these lists is the catch-all text that Fill_InviceGridView
                    // maps to an empty filter value, so every filter starts unrestricted.
                    cmbCashCredit.Items.Clear();
                    cmbCashCredit.Items.Add("Cash/Credit");
                    cmbCashCredit.Items.Add("Cash");
                    cmbCashCredit.Items.Add("Credit");
                    cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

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

                    // Called after the fixed lists so that all filter combos hold their defaults
                    // before the first load reads them.
                    fill_comboSales1();

                    // Fill_InviceGridView sends the selected text itself as BillType, except
                    // "----All Bills----", which becomes an empty string, so these item texts must
                    // match what the invoice reader expects.
                    cmbPaidType.Items.Clear();
                    cmbPaidType.Items.Add("----All Bills----");
                    cmbPaidType.Items.Add("Paid Bills");
                    cmbPaidType.Items.Add("PartPaid Bills");
                    cmbPaidType.Items.Add("UnPaid Bills");
                    cmbPaidType.Items.Add("Due Bills");
                    cmbPaidType.Items.Add("ManualClear Bill");
                    cmbPaidType.Text = cmbPaidType.Items[0].ToString();

                    // The print settings are read from the INI after the combos, before the first
                    // load. With_Address_CheckBox was applied earlier in the same setup.
                    Fill_PrintPreview_CheckBox();
                    // First load for this setup. FilterFlag is set to "T" only afterwards, so this
                    // is the single load of the full setup.
                    Fill_InviceGridView();
                    FilterFlag = "T";
                }
                else
                {
                    // Plain-reload path: the flag goes back to "T" so the next activation does the
                    // full setup again unless something sets it otherwise.
                    UpdateAFlag = "T";
                    Fill_InviceGridView();
                }
                amPeriod.Focus();

                // Program.oGlobal.CMenuStrip is shared, so it is cleared and refilled on each
                // activation so that its SMS, Edit, Delete and Print items call this form's
                // handlers.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&SMS", Properties.Resources.SMS, new System.EventHandler(btnSMSSeviceNew_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", Properties.Resources.Edit, new System.EventHandler(btnEdit_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", Properties.Resources.Delete, new System.EventHandler(btnDelete_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Print", Properties.Resources.Print, new System.EventHandler(btnPrintNew_Click));
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;

                // From here on, combo changes, the customer picker and Enter key presses reload
                // the grid.
                FilterFlag = "T";
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion FormLoad

        #region FunctionPrJ

        /// <summary>
        /// Reads every filter control into ObjInvoiceFilter and calls FillGV. All of the filter
        /// buttons, combos, the Enter key and the customer picker reach the grid through here.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                DateTime sdate = amPeriod.FromDate;
                DateTime datePaymentDays;
                // The text form of the start date is kept in strSDate. The DateTime itself goes
                // into the filter.
                strSDate = sdate.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = sdate;
                DateTime edate = amPeriod.ToDate;
                strEDate = edate.ToString("yyyy-MM-dd");
                // Payment-days mode: when a non-zero number is entered, the end date becomes the
                // due date minus that many days. For example, due date 30 March with 10 days gives
                // an end date of 20 March. An empty box or "0" keeps the period end.
                if (txtPaymentDays.Text.ToString() != "")
                {
                    if (txtPaymentDays.Text.ToString() != "0")
                    {
                        // txtPaymentDays_KeyPress only lets digits and backspace in, so this parse
                        // normally sees digits. A value too large for int throws and is reported
                        // by the catch below.
                        int paymentdays = int.Parse(txtPaymentDays.Text.ToString());

                        datePaymentDays = dtpDueDate.Value;
                        datePaymentDays = datePaymentDays.AddDays(-paymentdays);

                        edate = datePaymentDays;
                    }
                }

                // ToDate is the possibly moved end date. DueDate is always the picker value,
                // whether or not payment days are used.
                ObjInvoiceFilter.ToDate = edate;
                ObjInvoiceFilter.DueDate = dtpDueDate.Value;
                ObjInvoiceFilter.AmountFrom = -1;
                ObjInvoiceFilter.AmountTo = -1;
                // Order comes from INI key OrderFlag (default "D"), not from cmbOrderBy, which
                // only affects the printed lists.
                ObjInvoiceFilter.OrderByFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "OrderFlag", "D");

                // "User" is the placeholder added first by Fill_ComboUser with value 0. Any other
                // text means a real user item, whose Value is taken as UserId.
                if (CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((Weldano.AmisysItem)CmbUser.SelectedItem).Value;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }
                // Both range ends start as "0". With a hyphen, each side is split out, a missing
                // side stays "0", and the two are swapped if reversed. For example, "25-10" gives
                // 10 to 25, "-25" gives 0 to 25, and "10-" gives 0 to 10 after the swap. Without a
                // hyphen, both ends are the same number.
                string invno1 = "0", invno2 = "0";

                if (txtInvoiceNo.Text.ToString() != "")
                {
                    String InvoceType = txtInvoiceNo.Text.ToString();

                    // txtInvoiceNo_KeyPress allows at most one hyphen, and only digits besides it,
                    // so the text splits into at most two numeric parts.
                    if (InvoceType.Contains("-"))
                    {
                        int intSlashCnt = InvoceType.Length;
                        int intSlashLoc = InvoceType.IndexOf("-");
                        // A hyphen at position 0 leaves invno1 at "0", so the range starts from
                        // the bottom.
                        if (intSlashLoc > 0)
                            invno1 = InvoceType.Substring(0, intSlashLoc);
                        // A hyphen as the last character leaves invno2 at "0". The swap below then
                        // turns, for example, "10-" into the range 0 to 10.
                        if (intSlashCnt != intSlashLoc + 1)
                            invno2 = InvoceType.Substring(intSlashLoc + 1);

                        // Swap 
                        string tmpSwap = "";
                        if (long.Parse(invno1) > int.Parse(invno2))
                        {
                            tmpSwap = invno1;
                            invno1 = invno2; invno2 = tmpSwap;
                        }

                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        // Each end is turned from the typed number into the stored invoice number
                        // form by GetInvoiceNumber. The raw text is also kept in InvoiceNo.
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(Convert.ToInt64(invno1));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(Convert.ToInt64(invno2));
                    }
                    else
                    {
                        // A single number sets both ends to the same value, so only that invoice
                        // number matches.
                        invno1 = txtInvoiceNo.Text;
                        invno2 = txtInvoiceNo.Text;

                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(Convert.ToInt64(invno1));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(Convert.ToInt64(invno2));

                    }
                }
                else
                {
                    // An empty InvoiceNo tells the reader not to filter by number. strStartNum and
                    // strEndNum keep whatever the last numbered search left in them.
                    String GetText = "";
                    ObjInvoiceFilter.InvoiceNo = GetText;
                }

                // The customer comes from the picker's selected id. cmbFilter_SelectedIndexChanged
                // sets it to 0 when it clears the picker.
                ObjInvoiceFilter.CustId = (long)alstFilter.SelId;
                // The catch-all status item maps to an empty BillType. Other items go through as
                // their display text, for example "Due Bills".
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

                // Local/outstation is sent as the codes "L" and "O", with an empty string for the
                // catch-all item.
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
                // A reload replaces every row, so the select-all box is cleared to match the new,
                // unchecked rows.
                chkSelectAll.Checked = false;
                // The sales-account combo is bound in fill_comboSales1. Its "---ALL---" row
                // carries value 0.
                ObjInvoiceFilter.SalesId = long.Parse(cmbsales.SelectedValue.ToString());
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;
                ObjInvoiceFilter.CommAccId = Program.oGlobal.CommissionAcc;

                // FillGV fetches and binds the rows, then colors them and writes the totals.
                FillGV(ObjInvoiceFilter);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the grid columns from the saved layout for section DBSalesInvoiceList. Every
        /// column this form reads by name (IM_Id, PendingAmt, Flag, AgentCommId and others) has to
        /// be in that layout.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // The layout helper defines the columns. With AutoGenerateColumns turned off
                // below, dt columns that the layout does not map are not shown.
                AmiGridView.SetGridViewList("DBSalesInvoiceList", ref dataGridView1, "T");
                this.dataGridView1.AllowUserToDeleteRows = false;
                // Bound data fills only the layout's columns, so column positions such as 0 (the
                // check box) and 5 (the column tested for "reference") stay fixed regardless of
                // the query.
                this.dataGridView1.AutoGenerateColumns = false;
                // This overrides the designer's false. The extra row at the end is the one every
                // loop skips and Set_Color_CalculateTotal uses for totals.
                this.dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets With Address from INI key WithAddress: "T" checks it, "F" clears it, and anything
        /// else leaves the designer default (checked). The print methods send it as "Y" or "N".
        /// </summary>
        public void With_Address_CheckBox()
        {
            try
            {
                String WithAddress = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "WithAddress", "");
                if (WithAddress.ToString() == "T")
                {
                    ChkWithAddress.Checked = true;
                }
                else if (WithAddress.ToString() == "F")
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

        #endregion FunctionPrj

        #region btnEvents

        /// <summary>
        /// Opens the selected invoice in frmGInvoiceRSHNew for editing after a chain of refusals:
        /// last-year rows, agent-commission rows, a confirmation when money has been received, and
        /// invoices that Validate_InvoiceDelete_NotGST flags. GvId and intRow are left set so that
        /// Activated refreshes just this row afterwards.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int intSelRecs = 0;

                // With CurrentRowFlag "T", the target is the one checked row.
                // Get_Selected_Invoices fills GvId and intRow, and stops counting at a second
                // checked row.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    // Zero or several checked rows is refused. All check boxes are then cleared,
                    // including the totals row, so the user starts the selection again.
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        // Uses the row count rather than the checked rows, so every row is
                        // unchecked whichever rows were checked.
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];

                        return;
                    }
                }
                else
                {
                    // Current-row mode: no current row, or the trailing totals row, means there is
                    // nothing to edit.
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    // The last grid row is the totals row written by Set_Color_CalculateTotal, not
                    // an invoice.
                    if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
                    {
                        return;
                    }
                    else
                    {
                        this.intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                }
                // LightYellow on column 1 is set by Set_Color_CalculateTotal when IM_Year differs
                // from Program.CurrentYear, so this refuses other-year invoices. Colors are
                // compared by their string form, for example "Color [LightYellow]".
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }

                // A positive AgentCommId, the same test that marks AgentName YellowGreen in the
                // grid, blocks editing outright.
                if (Convert.ToInt64(dataGridView1["AgentCommId", intRow].Value.ToString()) > 0)
                {
                    MessageBox.Show(" You can not  Edit This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                bool flag;
                // A true result from Validate_InvoiceEdit means money has been received against
                // the bill. The user may still go on after answering Yes.
                flag = Program.ObjInvoiceDL.Validate_InvoiceEdit(GvId);
                if (flag == true)
                {
                    DialogResult Result1 = MessageBox.Show("Amount Received against this bill." + Environment.NewLine + "  You Want Edit This Record", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (Result1 == DialogResult.No)
                    {
                        return;
                    }
                }
                // The same check is used by delete. A true result sends the user to the other
                // invoice list, and the edit stops here.
                flag = Program.ObjInvoiceDL.Validate_InvoiceDelete_NotGST(GvId);
                if (flag == true)
                {
                    LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + Environment.NewLine;
                    LogMessage += " To edit or Delete this record please go to Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                string strNum = dataGridView1["IM_StrInvNo", intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + this.GvId + " and  InvNo : " + strNum);
                // The edit form is an MDI child shown without blocking. It must be shown before
                // Fill_ControlsWithData loads the invoice into it. When the user returns,
                // Activated sees GvId and intRow and refreshes that one row.
                GInvoice.frmGInvoiceRSHNew frm = new GInvoice.frmGInvoiceRSHNew();
                frm.SaveFlag = "Edit";
                frm.Flag = "N";
                frm.GvId = Convert.ToInt64(GvId.ToString());
                frm.MdiParent = this.MdiParent;
                frm.Show();
                frm.Fill_ControlsWithData(GvId);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Also runs on Esc, because the full setup in Activated makes btnCancel the form's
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The table bound to the grid. FillGV replaces it on each load, and Update_FillGV,
        /// DELETE_Function, the totals and the search all work on this same instance.
        /// </summary>
        private DataTable dt = new DataTable();

        /// <summary>
        /// Loads the invoices for the filter into a fresh dt, binds it and runs the coloring and
        /// totals pass. The argument is the shared ObjInvoiceFilter field, so the changes made here
        /// persist on it.
        /// </summary>
        public void FillGV(Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                dt = new DataTable();
                // TaxTypeId is set to 1 on the shared filter, so Update_FillGV's later
                // single-invoice reads with the same filter carry it too.
                ObjInvoiceFilter.TaxTypeId = 1;
                // The final 0 asks for the whole list. Single-invoice refreshes use
                // ReadAll_InvoiceList_GST with GvId instead.
                Program.ObjInvoiceDL.ReadAll_InvoiceList_UPl(ref dt, ObjInvoiceFilter, 0);
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                // Binding replaces the grid rows and drops any per-row styles and checks, so the
                // coloring pass has to run after every bind.
                dataGridView1.DataSource = dt;
                Set_Color_CalculateTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Colors every invoice row by payment state, writes the Flag code that delete and manual
        /// clear read, fills DueDays, writes column sums into the trailing row and puts the cursor
        /// back. It also runs after a header-click sort and after the search box is cleared,
        /// because re-binding or re-sorting rows loses their styles.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {
                // Stops one short of the end, so the trailing totals row gets no status color or
                // flag.
                for (int iLoop = 0; iLoop < dataGridView1.Rows.Count - 1; iLoop++)
                {
                    if (dataGridView1.Rows.Count - 1 != iLoop)
                    {
                        // DueDays is whole days since the invoice date, counted only while
                        // something is pending. An invoice 10 days and 5 hours old with 500
                        // pending shows "10". Paid rows keep what the query returned.
                        if ((double.Parse(dataGridView1["PendingAmt", iLoop].Value.ToString()) != 0))
                        {
                            TimeSpan ts = DateTime.Now - Convert.ToDateTime(dataGridView1["IM_Date", iLoop].Value.ToString());
                            int differenceInDays = 0;
                            differenceInDays = ts.Days;

                            dataGridView1["DueDays", iLoop].Value = differenceInDays.ToString();
                        }
                        if (Convert.ToDouble(dataGridView1["PendingAmt", iLoop].Value.ToString()) <= 0)
                        {
                            // The first matching rule wins: nothing pending, then cash bill (both
                            // "C", green), then a sales return (SRAmt above 0) or any amount
                            // received ("P", blue), otherwise "F" (pink). For example, a credit
                            // bill of 1000 with 200 received and 800 pending becomes "P".
                            dataGridView1.Rows[iLoop].DefaultCellStyle.BackColor = Color.LightGreen; //Clear
                            dataGridView1["Flag", iLoop].Value = "C";
                        }
                        else if (dataGridView1["IM_CashCredit", iLoop].Value.ToString() == "Cash")
                        {
                            dataGridView1.Rows[iLoop].DefaultCellStyle.BackColor = Color.LightGreen; //Clear
                            dataGridView1["Flag", iLoop].Value = "C";
                        }
                        else if (Convert.ToDouble(dataGridView1["SRAmt", iLoop].Value.ToString()) > 0)
                        {
                            dataGridView1.Rows[iLoop].DefaultCellStyle.BackColor = Color.LightBlue;
                            dataGridView1["Flag", iLoop].Value = "P"; // Sales Return
                        }
                        else if ((Convert.ToDouble(dataGridView1["RcvdAmount", iLoop].Value.ToString()) > 0))
                        {
                            dataGridView1.Rows[iLoop].DefaultCellStyle.BackColor = Color.LightBlue;
                            dataGridView1["Flag", iLoop].Value = "P";
                        }
                        else if ((Convert.ToDouble(dataGridView1["SRAmt", iLoop].Value.ToString()) > 0))
                        {
                            dataGridView1.Rows[iLoop].DefaultCellStyle.BackColor = Color.LightBlue;
                            dataGridView1["Flag", iLoop].Value = "P";
                        }
                        else
                        {
                            dataGridView1.Rows[iLoop].DefaultCellStyle.BackColor = Color.LightPink; //Pending
                            dataGridView1["Flag", iLoop].Value = "F";
                        }

                        // A manual clear overrides the rules above. The row turns sea green with
                        // Flag "C", whatever is still pending. btnManualClear_Click tells these
                        // rows apart from normally cleared ones by IM_RMClear.
                        if (dataGridView1["IM_RMClear", iLoop].Value.ToString() == "T")
                        {
                            dataGridView1.Rows[iLoop].DefaultCellStyle.BackColor = Color.LightSeaGreen; //Clear
                            dataGridView1["Flag", iLoop].Value = "C";
                        }
                        // A sales return also darkens the first eight cells with white text. This
                        // runs before the year check, so for a last-year row, cells 0 to 3 end up
                        // LightYellow with black text and cells 4 to 7 stay dark blue.
                        if (Convert.ToDouble(dataGridView1["SRAmt", iLoop].Value.ToString()) > 0)
                        {
                            dataGridView1.Rows[iLoop].Cells[0].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[iLoop].Cells[1].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[iLoop].Cells[2].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[iLoop].Cells[3].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[iLoop].Cells[4].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[iLoop].Cells[5].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[iLoop].Cells[6].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[iLoop].Cells[7].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[iLoop].Cells[0].Style.ForeColor = Color.White;
                            dataGridView1.Rows[iLoop].Cells[1].Style.ForeColor = Color.White;
                            dataGridView1.Rows[iLoop].Cells[2].Style.ForeColor = Color.White;
                            dataGridView1.Rows[iLoop].Cells[3].Style.ForeColor = Color.White;
                            dataGridView1.Rows[iLoop].Cells[4].Style.ForeColor = Color.White;
                            dataGridView1.Rows[iLoop].Cells[5].Style.ForeColor = Color.White;
                            dataGridView1.Rows[iLoop].Cells[6].Style.ForeColor = Color.White;
                            dataGridView1.Rows[iLoop].Cells[7].Style.ForeColor = Color.White;
                        }
                        // The YellowGreen AgentName cell marks agent commission.
                        // Get_Selected_PaidInvoices tests this exact color.
                        if (Convert.ToInt64(dataGridView1["AgentCommId", iLoop].Value.ToString()) > 0)
                        {
                            dataGridView1["AgentName", iLoop].Style.BackColor = Color.YellowGreen;
                        }
                        // Rows from a different year get LightYellow on cells 0 to 3. Edit and
                        // delete test cell 1 for this color, and manual clear tests cell 3, to
                        // refuse such rows.
                        if (dataGridView1["IM_Year", iLoop].Value.ToString() != Program.CurrentYear)
                        {
                            dataGridView1[0, iLoop].Style.BackColor = System.Drawing.Color.LightYellow;
                            dataGridView1[1, iLoop].Style.BackColor = System.Drawing.Color.LightYellow;
                            dataGridView1[2, iLoop].Style.BackColor = System.Drawing.Color.LightYellow;
                            dataGridView1[3, iLoop].Style.BackColor = System.Drawing.Color.LightYellow;
                            dataGridView1.Rows[iLoop].Cells[0].Style.ForeColor = Color.Black;
                            dataGridView1.Rows[iLoop].Cells[1].Style.ForeColor = Color.Black;
                            dataGridView1.Rows[iLoop].Cells[2].Style.ForeColor = Color.Black;
                            dataGridView1.Rows[iLoop].Cells[3].Style.ForeColor = Color.Black;
                        }
                    }
                }
                // Total
                if ((dt.Compute("Sum(IM_GTotalAmt01)", "")) != null && (dt.Compute("Sum(IM_GTotalAmt01)", "")).ToString() != "")
                {
                    // Each sum comes from dt, not from the grid, and goes into the trailing row.
                    // Compute returns DBNull when dt has no rows, whose text is empty, so the sum
                    // is skipped then.
                    dataGridView1["IM_GTotalAmt01", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GTotalAmt01)", "");
                }
                if ((dt.Compute("Sum(IM_GDiscAmt)", "")) != null && (dt.Compute("Sum(IM_GDiscAmt)", "")).ToString() != "")
                {
                    dataGridView1["IM_GDiscAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GDiscAmt)", "");
                }
                if ((dt.Compute("Sum(IM_GTaxable)", "")) != null && (dt.Compute("Sum(IM_GTaxable)", "")).ToString() != "")
                {
                    dataGridView1["IM_GTaxable", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GTaxable)", "");
                }
                if ((dt.Compute("Sum(IM_GCGST)", "")) != null && (dt.Compute("Sum(IM_GCGST)", "")).ToString() != "")
                {
                    dataGridView1["IM_GCGST", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GCGST)", "");
                }
                if ((dt.Compute("Sum(IM_GSGST)", "")) != null && (dt.Compute("Sum(IM_GSGST)", "")).ToString() != "")
                {
                    dataGridView1["IM_GSGST", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GSGST)", "");
                }
                if ((dt.Compute("Sum(IM_GIGST)", "")) != null && (dt.Compute("Sum(IM_GIGST)", "")).ToString() != "")
                {
                    dataGridView1["IM_GIGST", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GIGST)", "");
                }
                if ((dt.Compute("Sum(IM_GST)", "")) != null && (dt.Compute("Sum(IM_GST)", "")).ToString() != "")
                {
                    dataGridView1["IM_GST", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GST)", "");
                }
                if ((dt.Compute("Sum(IM_BillAmt)", "")) != null && (dt.Compute("Sum(IM_BillAmt)", "")).ToString() != "")
                {
                    dataGridView1["IM_BillAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_BillAmt)", "");
                }
                if ((dt.Compute("Sum(RcvdAmount)", "")) != null && (dt.Compute("Sum(RcvdAmount)", "")).ToString() != "")
                {
                    dataGridView1["RcvdAmount", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(RcvdAmount)", "");
                }
                if ((dt.Compute("Sum(PendingAmt)", "")) != null && (dt.Compute("Sum(PendingAmt)", "")).ToString() != "")
                {
                    dataGridView1["PendingAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(PendingAmt)", "");
                }
                if ((dt.Compute("Sum(SRAmt)", "")) != null && (dt.Compute("Sum(SRAmt)", "")).ToString() != "")
                {
                    dataGridView1["SRAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(SRAmt)", "");
                }
                if ((dt.Compute("Sum(Pcs)", "")) != null && (dt.Compute("Sum(Pcs)", "")).ToString() != "")
                {
                    // These three sums are written only if the grid layout has the column. The sum
                    // itself still needs the column in dt, and if it is missing the exception goes
                    // to the empty catch at the end, which also skips the cursor restore.
                    if (dataGridView1.Columns.Contains("Pcs"))
                    {
                        dataGridView1["Pcs", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(Pcs)", "");
                    }
                }
                if ((dt.Compute("Sum(IM_PCS)", "")) != null && (dt.Compute("Sum(IM_PCS)", "")).ToString() != "")
                {
                    if (dataGridView1.Columns.Contains("IM_PCS"))
                    {
                        dataGridView1["IM_PCS", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_PCS)", "");
                    }
                }
                if ((dt.Compute("Sum(IM_MTRS)", "")) != null && (dt.Compute("Sum(IM_MTRS)", "")).ToString() != "")
                {
                    if (dataGridView1.Columns.Contains("IM_MTRS"))
                    {
                        dataGridView1["IM_MTRS", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_MTRS)", "");
                    }
                }

                // The totals row gets the program-wide last-row colors, which overwrite any status
                // color it might have.
                dataGridView1.Focus();
                // Applied after the loop, so whatever the loop did, the totals row always ends
                // with these colors.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

                // Restores the cursor to the edited invoice by id, because a reload may have moved
                // it to another index.
                if (intRow >= 0)
                {
                    if (GvId > 0)
                    {
                        // After Update_FillGV's re-sort or a delete, the invoice may sit at a new
                        // index. Its dt index is used as the grid index because the grid is bound
                        // straight to dt.
                        DataRow[] MasterRow = dt.Select("IM_Id = " + GvId);
                        intRow = dt.Rows.IndexOf(MasterRow[0]);
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                    }
                    else
                    {
                        // With no id, the saved index is used once and then cleared. After a
                        // delete, for example of row 3, the cursor lands on whatever row now sits
                        // at index 3.
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                        intRow = -1;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Refreshes one invoice in place without a full reload. The new copy of GvId's row
        /// replaces the old one in dt, the table is re-sorted by date and number and rebound, and
        /// then it is recolored. It has no catch of its own, so errors go to the calling handler.
        /// </summary>
        public void Update_FillGV()
        {
            DataTable Dtable = new DataTable();
            // Uses the last filter stored in ObjInvoiceFilter together with GvId, so the row comes
            // back only if it still matches that filter.
            Program.ObjInvoiceDL.ReadAll_InvoiceList_GST(ref Dtable, ObjInvoiceFilter, GvId);

            // If the reader returns nothing, the old row stays in dt unchanged.
            if (Dtable.Rows.Count > 0)
            {
                DataRow[] MasterRow = dt.Select("IM_Id='" + GvId + "'");
                int RowId = dt.Rows.IndexOf(MasterRow[0]);
                dt.Rows.RemoveAt(RowId);
                // ImportRow adds the new copy at the end. The sort below moves it back to its
                // place by date and number.
                dt.ImportRow(Dtable.Rows[0]);
            }

            // Sorting through a DataView and ToTable gives a new, ordered table. dt is replaced
            // with it, so later Select and Compute calls see the sorted rows.
            DataView dw = new DataView(dt);
            dw.Sort = " IM_date Asc, IM_InvoiceNo Asc";
            dt = dw.ToTable();

            dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            dataGridView1.DataSource = dt;
            // The restore step inside the coloring pass finds GvId's new index when intRow is
            // still 0 or more.
            Set_Color_CalculateTotal();
        }

        /// <summary>
        /// Deletes GvId in the database, then removes it from dt, re-sorts, rebinds and recolors
        /// without reloading. btnDelete_Click calls it only after every refusal check and a Yes
        /// answer.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                // The second argument is passed as false. The grid is changed only after this call
                // returns, so if it throws, the grid keeps the row.
                Program.ObjInvoiceDL.DeleteInvoice(GvId, false);

                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);

                // The id is matched as quoted text, as in Update_FillGV.
                DataRow[] MasterRow = dt.Select("IM_Id='" + GvId + "'");
                int RowId = dt.Rows.IndexOf(MasterRow[0]);
                dt.Rows.RemoveAt(RowId);

                DataView dw = new DataView(dt);
                dw.Sort = " IM_date Asc, IM_InvoiceNo Asc";
                dt = dw.ToTable();

                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                // GvId is cleared before recoloring, so the cursor restore uses intRow alone and
                // then sets it to -1, leaving the cursor on the row that followed the deleted one.
                GvId = 0;
                Set_Color_CalculateTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Deletes one invoice after the checks below, using the same two ways of choosing a row as
        /// btnEdit_Click. GvId is reset at the end whatever the answer.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int intSelRecs = 0;

                // Checked-row mode, as in edit: exactly one checked row, or the check boxes are
                // cleared and the method returns.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];

                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
                    {
                        return;
                    }
                    else
                    {
                        this.intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                }
                // LightYellow on cell 1 marks an invoice from another year, which cannot be
                // deleted here.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }
                // A credit bill with an amount that is cleared ("C") or partly paid ("P") is
                // refused. Cash bills pass, even though their Flag is always "C". For example, a
                // credit bill of 1000 with Flag "P" stops here, and a cash bill of 1000 goes on to
                // the next checks.
                if (Convert.ToDouble(dataGridView1["IM_BillAmt", intRow].Value.ToString()) > 0)
                {
                    if (dataGridView1["Flag", intRow].Value.ToString() == "C" || dataGridView1["Flag", intRow].Value.ToString() == "P")
                    {
                        if (dataGridView1["IM_CashCredit", intRow].Value.ToString() != "Cash")
                        {
                            LogMessage = "User can not delete this record";
                            MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            Program.oGlobal.objLog.WriteLog(LogMessage);
                            return;
                        }
                    }
                }

                // Agent commission, shown as a positive AgentCommId, blocks deletion.
                if (Convert.ToInt64(dataGridView1["AgentCommId", intRow].Value.ToString()) > 0)
                {
                    LogMessage = "User can not delete this record ... Agent Commission Generated";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                bool flag;
                // Two database checks follow: Validate_InvoiceDelete, then the same check edit
                // uses. Either one returning true stops the delete with a message.
                flag = Program.ObjInvoiceDL.Validate_InvoiceDelete(GvId.ToString());
                if (flag == true)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                flag = Program.ObjInvoiceDL.Validate_InvoiceDelete_NotGST(GvId);
                if (flag == true)
                {
                    LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + Environment.NewLine;
                    LogMessage += " To edit or Delete this record please go to Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                string strNum = dataGridView1["IM_StrInvNo", intRow].Value.ToString();
                // The message shows the invoice's display number, IM_StrInvNo. Only Yes deletes,
                // and No is just logged.
                DialogResult Result = MessageBox.Show("Are You sure want to delete This Invoice No : " + strNum + " Record", "Confirmation Delete",
                  MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (Result)
                {
                    case DialogResult.Yes:
                        {
                            DELETE_Function();
                            break;
                        }
                    case DialogResult.No:
                        {
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;
                        }
                }
                // Cleared on every path that reaches here, so a later activation does not try to
                // refresh a deleted or skipped invoice.
                this.GvId = 0;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints checked invoices one by one through the data layer, then opens or directly prints
        /// a report chosen by PrintFlag. The transport and invoice-list buttons call it with
        /// "Transport" and "InvoiceList".
        /// </summary>
        public void Read_InvoiceData_ToPrint(string PrintFlag)
        {
            try
            {
                int iRowCount = dataGridView1.Rows.Count;
                string strNum = "";
                string intType = "";
                List<long> _InvoiceId = new List<long>();
                DataGridViewRow dr1 = new DataGridViewRow();
                // intRow is set to the current row as a side effect, which the next coloring pass
                // uses to restore the cursor.
                dr1 = dataGridView1.CurrentRow;
                intRow = dr1.Index;
                for (int i = 0; i < iRowCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        // A checked row whose column 5 is empty or says "reference" stops the
                        // whole print before anything is staged.
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            _InvoiceId.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
                // Nothing is staged or printed without at least one usable checked row.
                if (_InvoiceId.Count == 0)
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int i1 = _InvoiceId.Count;

                // Clears the report staging, by id 0, before the per-invoice print calls below.
                int OK = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice Invoiceinfo = new ABM6_Invoice.Defination.Invoice();
                char AddressFlag = 'T';
                // With INI InvTypeOption "T", an "Invoice" print asks for the copy type and report
                // in frmInvoiceType. Otherwise Originaldup and intType keep their previous values.
                strNum = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (strNum.ToString() == "T")
                    {
                        // The dialog returns its choices through Program.oGlobal.InvoiceType and
                        // Program.oGlobal.ReportName rather than through properties of its own.
                        frmInvoiceType frm = new frmInvoiceType();
                        frm.ShowDialog();
                        Originaldup = Program.oGlobal.InvoiceType;
                        intType = Program.oGlobal.ReportName;

                        // Both values empty means the dialog was dismissed, so printing stops
                        // before any invoice is read.
                        if ((Originaldup == "") && (intType == ""))
                        {
                            return;
                        }
                    }
                    else
                    {
                    }
                }
                else
                {
                    // Every print flag other than "Invoice" prints as "Original".
                    Originaldup = "Original";
                }

                for (int i = 0; i < i1; i++)
                {
                    // Invoices are read and printed in grid order, one call per invoice.
                    long lngInvoiceId = Convert.ToInt64(_InvoiceId[i].ToString());

                    Invoiceinfo = Program.ObjInvoiceDL.Read_InvoiceNew(lngInvoiceId);
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                    }
                    // The address flag is set to 'Y' or 'N' inside the loop, so its starting 'T'
                    // is never sent.
                    if (ChkWithAddress.Checked)
                    {
                        AddressFlag = 'Y';
                    }
                    else
                    {
                        AddressFlag = 'N';
                    }

                    // "InvoiceList" goes through Print_InvoiceList. All other flags go through
                    // Print.
                    if (PrintFlag == "InvoiceList")
                    {
                        OK = Program.ObjInvoiceDL.Print_InvoiceList(Invoiceinfo, Originaldup, AddressFlag, PrintFlag);
                    }
                    else
                    {
                        OK = Program.ObjInvoiceDL.Print(Invoiceinfo, Originaldup, AddressFlag, PrintFlag);
                    }
                }
                if (i1 == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (i1 != 0)
                {
                    // Report file by flag: Challan and Packing Slip both use ChallanNew.rpt, and
                    // Transport and InvoiceList have their own. Anything else uses the report name
                    // the invoice-type dialog returned.
                    rptViewerCustomer rep = new rptViewerCustomer();
                    if (PrintFlag == "Challan")
                    {
                        rep.ReportName = "ChallanNew.rpt";
                        intType = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        rep.ReportName = "Transport.rpt";
                        intType = "Transport.rpt";
                    }
                    else if (PrintFlag == "InvoiceList")
                    {
                        rep.ReportName = "InvoiceList.rpt";
                        intType = "InvoiceList.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        rep.ReportName = "ChallanNew.rpt";
                        intType = "ChallanNew.rpt";
                    }
                    else
                    {
                        // For "Invoice" without the dialog, intType is still empty here, so the
                        // report name is empty too.
                        rep.ReportName = intType.ToString();
                    }
                    rep.ReportPath = Program.oGlobal.RptPath;
                    rep.ParameterFieldCount = 3;
                    string[] item = new string[10];
                    // The machine id is the report's first parameter in both the direct and the
                    // preview path.
                    item[0] = Program.oGlobal.MacId.ToString();
                    // Unchecked Preview prints straight to the printer through the static helper.
                    // Checked Preview opens the viewer.
                    if (!chkPrintPreview.Checked)
                    {
                        rptViewerCustomer.MyDirect_PrintToPrinter(intType, Program.oGlobal.RptPath, 3, item);
                    }
                    else if (chkPrintPreview.Checked)
                    {
                        rep.item[0] = Program.oGlobal.MacId.ToString();
                        rep.Show();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns the ids of the visible checked rows as a comma list and counts them in
        /// intSelRecs. Checked ids 12 and 15 give "12,15" and 2. None gives "" and 0. On an
        /// exception it returns null.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int iRowCount = dataGridView1.Rows.Count;
                String _SalesId = "";
                intSelRecs = 0;

                for (int i = 0; i < iRowCount; i++)
                {
                    // Convert.ToBoolean reads the check cell, which the code sets to 1 or 0, and
                    // true/false from the user also counts.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long lngId = 0;

                        // Rows hidden by the search are skipped even when checked.
                        if ((dataGridView1.Rows[i].Visible == true))
                        {
                            lngId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            _SalesId = _SalesId + lngId + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                // Removes the trailing comma left by the loop. With no rows, Substring is never
                // reached.
                if (intSelRecs > 0)
                {
                    _SalesId = _SalesId.Substring(0, _SalesId.Length - 1);
                }
                else
                {
                    _SalesId = "";
                }
                return _SalesId;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // null tells the caller an error was already shown. The caller must check for it
                // before using the string.
                return null;
            }
        }

        /// <summary>
        /// Same comma list and count as Get_Selected_Invoices, and also sets Result to true if any
        /// selected row is not cleared (Flag other than "C") or carries agent commission
        /// (YellowGreen AgentName). It never sets Result to false, so the caller has to pass false
        /// in.
        /// </summary>
        public String Get_Selected_PaidInvoices(ref int intSelRecs, ref bool Result)
        {
            try
            {
                int iRowCount = dataGridView1.Rows.Count;
                String _SalesId = "";
                intSelRecs = 0;

                for (int i = 0; i < iRowCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long lngId = 0;

                        if ((dataGridView1.Rows[i].Visible == true))
                        {
                            // Reads the Flag and color written by Set_Color_CalculateTotal, so it
                            // only gives sensible results after a coloring pass.
                            if (dataGridView1["Flag", i].Value.ToString() != "C" || dataGridView1["AgentName", i].Style.BackColor == Color.YellowGreen)
                            {
                                Result = true;
                            }
                            lngId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            _SalesId = _SalesId + lngId + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    _SalesId = _SalesId.Substring(0, _SalesId.Length - 1);
                }
                else
                {
                    _SalesId = "";
                }
                return _SalesId;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the transport report for the checked rows, then clears the select-all box and
        /// every check box, including the totals row.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("Transport");
                int iRowCount = dataGridView1.Rows.Count;
                // Runs whether or not the print went ahead, so checks are always cleared
                // afterwards.
                chkSelectAll.Checked = false;
                for (int i = 0; i < iRowCount; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads with the current filter values. Pressing Enter anywhere on the form does the
        /// same.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Item 0 is the "User" placeholder with value 0. Fill_InviceGridView tests for that text
        /// to mean no user filter.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();
                // Each entry is an AmisysItem whose Value is the user id. Fill_InviceGridView
                // casts SelectedItem back to this type.
                CmbUser.Items.Add(new AmisysItem("User", 0));
                if (Program.lstUser.Count > 0)
                {
                    for (int i = 0; i < Program.lstUser.Count; i++)
                    {
                        CmbUser.Items.Add(new AmisysItem(Program.lstUser[i].User__UM_User.ToString(), Program.lstUser[i].ID__UM_Id));
                    }
                }
                // Selects the placeholder, so a new setup starts without a user filter.
                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion btnEvent

        #region FormEvents

        private void gbMain_Enter(object sender, EventArgs e)
        {
        }

        private void cmbSearch_TextChanged(object sender, EventArgs e)
        {
        }

        #endregion FormEvents

        #region GridViewEvents

        /// <summary>
        /// Clears the customer picker's id and text, so the next load sets CustId to 0.
        /// </summary>
        private void cmbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                alstFilter.SelId = 0;
                alstFilter.SelText = "";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void pnlFilter_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Sets up the customer picker before its list opens: screen position as offsets from
        /// gbWork, the connection in Program.MyCmp2, the saved list layout "UserAccountList12" and
        /// the customer group.
        /// </summary>
        private void alstFilter_ShowList()
        {
            try
            {
                // The list is placed relative to gbWork's location, so moving gbWork moves the
                // popup with it.
                alstFilter.X_Axis = this.gbWork.Location.X + 430;
                alstFilter.Y_Axis = this.gbWork.Location.Y + 96;
                alstFilter.objCmp = Program.MyCmp2;
                alstFilter.strSectionName = "UserAccountList12";
                alstFilter.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Choosing a customer reloads the grid at once, with no FilterFlag check, since setup
        /// never changes the picker.
        /// </summary>
        private void alstFilter_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Checks or clears column 0 on every row except the trailing totals row, following the
        /// box's Checked state. Hidden search rows are included, though the selection helpers skip
        /// hidden rows.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.chkSelectAll.Checked == true)
                {
                    int iRowCount = dataGridView1.Rows.Count;
                    // Stops before the last row so the totals row is never selected.
                    for (int i = 0; i < iRowCount - 1; i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if (this.chkSelectAll.Checked == false)
                {
                    int iRowCount = dataGridView1.Rows.Count;
                    for (int i = 0; i < iRowCount - 1; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens frmUpdateLRNo for the current invoice as a modal dialog, then refreshes that
        /// invoice. On the totals row GvId is not set here, so the dialog gets whatever id it
        /// already held.
        /// </summary>
        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dr1 = new DataGridViewRow();
                dr1 = dataGridView1.CurrentRow;
                intRow = dr1.Index;
                // The totals row has no IM_Id to parse, so it is skipped.
                if (intRow != dataGridView1.Rows.Count - 1)
                {
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                frmUpdateLRNo frm = new frmUpdateLRNo();
                frm.SaveFlag = "Edit";
                frm.Flag = "N";
                frm.ItemId = Convert.ToInt64(GvId.ToString());
                frm.ShowDialog();
                // ShowDialog blocks, so the refresh runs only after the dialog closes. GvId is
                // cleared afterwards so Activated does not refresh the same row again.
                Update_FillGV();
                GvId = 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Turns Enter in the customer picker into Tab, moving focus to the next control.
        /// </summary>
        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Enter)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// KeyPreview is on, so Enter pressed in any control reaches here first and reloads the
        /// grid.
        /// </summary>
        private void frmInvoiceDravinixList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Enter)
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion GridViewEvents

        /// <summary>
        /// Prints the checked invoices as an invoice list through Read_InvoiceData_ToPrint, then
        /// clears all checks, as btnTransport_Click does.
        /// </summary>
        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("InvoiceList");
                int iRowCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < iRowCount; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Older list print: stages the checked ids with Insert_Data_In_RptInvoice and opens
        /// InvoiceListNew.rpt, passing the machine id.
        /// </summary>
        public void Print_InvoiceListOld()
        {
            try
            {
                int iRowCount = dataGridView1.Rows.Count;
                string strNum = "";
                List<long> _SalesId = new List<long>();
                DataGridViewRow dr1 = new DataGridViewRow();
                dr1 = dataGridView1.CurrentRow;
                intRow = dr1.Index;
                string strID = "";
                int intSelRecs = 0;
                // intSelRecs counts only visible checked rows. If an error makes the helper return
                // null, intSelRecs stays 0 and the message below stops the print.
                strID = Get_Selected_Invoices(ref intSelRecs);
                if (intSelRecs <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The staging is cleared, then refilled for exactly the selected ids, before the
                // report reads it.
                int OK = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                OK = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strID);

                rptViewerCustomer rep = new rptViewerCustomer();
                // strNum holds the same file name for the direct-print path, which takes the name
                // rather than the viewer.
                rep.ReportName = "InvoiceListNew.rpt";
                strNum = "InvoiceListNew.rpt";
                rep.ReportPath = Program.oGlobal.RptPath;
                rep.ParameterFieldCount = 3;
                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();

                // Preview decides between a direct print and the viewer. The checks are cleared in
                // either case.
                if (!chkPrintPreview.Checked)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(strNum, Program.oGlobal.RptPath, 3, item);
                }
                else if (chkPrintPreview.Checked)
                {
                    rep.item[0] = Program.oGlobal.MacId.ToString();
                    rep.Show();
                }
                int iRowCount1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < iRowCount1; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the checked rows as a list or summary report chosen in the print list. Ordinary
        /// rows and "reference" rows (by column 5) go to separate reports, mstrFilename and
        /// strFilename, and each report opens only if it has ids. All id lists are passed as comma
        /// lists in parameter strIds1.
        /// </summary>
        public void Print_InvoiceListNew_Working()
        {
            try
            {
                string GourpIds = "", refIds = "";
                DateTime fromdate = amPeriod.FromDate;
                DateTime Todate = amPeriod.ToDate;
                // The arrays are sized to the rows before the totals row, and get one slot per
                // checked row.
                int dataCount = dataGridView1.Rows.Count - 1;
                int cntGroup = 0, cntRefrence = 0;
                long[] _LedId = new long[dataCount];
                long[] _RefId = new long[dataCount];
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long lngId = 0;
                        if ((dataGridView1.Rows[i].Visible == true))
                        {
                            // Column 5 reading "reference" sends the row to the second report.
                            // Every other checked visible row goes to the first.
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                lngId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                refIds = refIds + lngId + ",";
                                _RefId[cntRefrence] = lngId;
                                cntRefrence++;
                            }
                            else
                            {
                                lngId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                GourpIds = GourpIds + lngId + ",";
                                _LedId[cntGroup] = lngId;
                                cntGroup++;
                            }
                        }
                    }
                }
                // With nothing checked in either group, no report opens.
                if (cntGroup <= 0 && cntRefrence <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Trailing commas are removed only from lists that have something in them.
                if (GourpIds.Length > 0)
                {
                    GourpIds = GourpIds.Substring(0, GourpIds.Length - 1);
                }
                if (refIds.Length > 0)
                {
                    refIds = refIds.Substring(0, refIds.Length - 1);
                }
                string strWithAddress = "Y";
                if (ChkWithAddress.Checked)
                {
                    strWithAddress = "Y";
                }
                else
                {
                    strWithAddress = "N";
                }
                string strPaymentDays = "N";
                // The order-by combo maps "Date" to "D" and every other choice to "N".
                string strOrderBy = "D";
                if (cmbOrderBy.Text == "Date")
                {
                    strOrderBy = "D";
                }
                else
                {
                    strOrderBy = "N";
                }
                string mstrFilename = "";
                string strFilename = "";
                // Default report pair, kept for any print-list text not matched below. Branches
                // that set only mstrFilename leave the reference report at OPReferenceList1.rpt.
                mstrFilename = "rptInvoiceList.rpt";
                strFilename = "OPReferenceList1.rpt";
                // Report names are picked by exact print-list text, so renaming an item in
                // Fill_ComboPrint changes which branch runs.
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    mstrFilename = "rptCustomerWiseSummary.rpt";
                    strFilename = "OPCustWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    mstrFilename = "rptAgentWiseSummary.rpt";
                    strFilename = "OPAgentWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Cust Due List")
                {
                    mstrFilename = "rptCustDueList.rpt";
                    strFilename = "OPInvoiceList1.rpt";
                }
                else if (cmbPrintList.Text == "Till Date Cust Due List")
                {
                    // For this choice and the few below that set only the main file, reference
                    // rows still go to the default second report.
                    mstrFilename = "rptTillDateCustomerDueList.rpt";
                }
                else if (cmbPrintList.Text == "CustWise Outstanding")
                {
                    mstrFilename = "rptCustDueListL.rpt";
                    strFilename = "OPrptCustomerDueListL.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise OutStanding")
                {
                    mstrFilename = "rptAgentWiseDueList.rpt";
                    strFilename = "OPrptAgentWiseDueList.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise CustList")
                {
                    mstrFilename = "AgentCustSummary1.rpt";
                    strFilename = "OPAgentCustSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent Summary")
                {
                    mstrFilename = "AgentSummary1.rpt";
                    strFilename = "OPAgentSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent Comm OutStanding")
                {
                    mstrFilename = "GSTCommissionBillList.rpt";
                    strFilename = "GSTCommissionBillList.rpt";
                }
                else if (cmbPrintList.Text == "Agent Comm Summary")
                {
                    mstrFilename = "GSTCommissionBillSummary.rpt";
                    strFilename = "GSTCommissionBillSummary.rpt";
                }
                else if (cmbPrintList.Text == "Agent OutStanding Detail")
                {
                    mstrFilename = "rptAgentWiseDueDetailList.rpt";
                }
                else if (cmbPrintList.Text == "OutStandingDetail")
                {
                    mstrFilename = "rptAgentWiseDueDetailList.rpt";
                }
                else if (cmbPrintList.Text == "OutStanding")
                {
                    mstrFilename = "rptOutstandingCust.rpt";
                }
                else if (cmbPrintList.Text == "Cust Due List OnAccontDetail")
                {
                    mstrFilename = "rptCustDueListDetail.rpt";
                }
                else if (cmbPrintList.Text == "InvoiceList1")
                {
                    mstrFilename = "rptInvoiceList1.rpt";
                }
                // The header shows the period from the date control in short-date form, not the
                // date moved back for payment days.
                string strHeader = "From :  " + fromdate.ToShortDateString() + "   To :  " + Todate.ToShortDateString();
                rptViewer rep = new rptViewer();
                List<AmisysItem> rptParameter = new List<AmisysItem>();
                // The main report gets the full parameter set: address flag, ids, payment-days
                // flag (always "N" here), order, year, header, end date, header title and the
                // account and group ids below.
                if (GourpIds.Length > 0)
                {
                    rep.ReportName = mstrFilename;
                    rep.ReportPath = Program.oGlobal.RptPath;
                    rptParameter.Add(new AmisysItem("HeaderVisible", 0, strWithAddress, 0));
                    rptParameter.Add(new AmisysItem("strIds1", 0, GourpIds, 0));
                    rptParameter.Add(new AmisysItem("PymtDaysFlag", 0, strPaymentDays, 0));
                    rptParameter.Add(new AmisysItem("OrderBy", 0, strOrderBy, 0));
                    rptParameter.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    rptParameter.Add(new AmisysItem("Header", 0, strHeader, 0));
                    string strTodate = amPeriod.ToDate.ToString("yyyy-MM-dd");
                    rptParameter.Add(new AmisysItem("Todate", 0, strTodate.ToString(), 0));
                    string headerName = "CUSTOMER DUE LIST";
                    rptParameter.Add(new AmisysItem("HeaderName", 0, headerName, 0));
                    string AccIds = "";
                    // Bank and cash group ids are joined with a comma and turned into account ids
                    // by GetIds, which the report receives as BankAccIds.
                    AccIds = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString());

                    rptParameter.Add(new AmisysItem("BankAccIds", 0, AccIds, 0));
                    rptParameter.Add(new AmisysItem("CommIds", 0, Program.oGlobal.CommissionAcc.ToString(), 0));
                    rptParameter.Add(new AmisysItem("BankId", 0, Program.oGlobal.GrpBank.ToString(), 0));
                    rptParameter.Add(new AmisysItem("CashId", 0, Program.oGlobal.GrpCash.ToString(), 0));
                    rptParameter.Add(new AmisysItem("DiscId", 0, Program.oGlobal.ReceiptDiscAcc.ToString(), 0));
                    rptParameter.Add(new AmisysItem("GRId", 0, Program.oGlobal.GoodsReturnAcc.ToString(), 0));
                    rptParameter.Add(new AmisysItem("RDId", 0, Program.oGlobal.RateDiffAcc.ToString(), 0));

                    // The parameter list is assigned before Load_Function or Show, which read it.
                    rep.ParameterList = rptParameter;
                    // E-mail mode sends the report to MailId, set by btnPrintNew_Click, through
                    // Load_Function instead of opening the viewer.
                    if (chkEmail.Checked)
                    {
                        rep.blnmail = true;
                        rep.ToEmail = MailId;
                        rep.Load_Function();
                    }
                    else
                    {
                        rep.Show();
                    }
                }
                // The second report gets a new viewer and a smaller set of parameters: address
                // flag, reference ids and year.
                if (refIds.Length > 0)
                {
                    rep = new rptViewer();
                    rep.ReportName = strFilename;
                    rep.ReportPath = Program.oGlobal.RptPath;
                    rptParameter = new List<AmisysItem>();
                    rptParameter.Add(new AmisysItem("HeaderVisible", 0, strWithAddress, 0));
                    rptParameter.Add(new AmisysItem("strIds1", 0, refIds, 0));
                    rptParameter.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    rep.ParameterList = rptParameter;

                    if (chkEmail.Checked)
                    {
                        rep.blnmail = true;
                        rep.ToEmail = MailId;
                        rep.Load_Function();
                    }
                    else
                    {
                        rep.Show();
                    }
                }
                // Checks are cleared after printing, including on the totals row.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads on a sales-account change only once setup has set FilterFlag to "T".
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens CustomerDueList.rpt for the picked customer and the period. The due data is staged
        /// first with customer type "C".
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {
                String cType = "";
                long lngType = 0;

                // Staging is cleared before the due rows are inserted, so the report shows only
                // this run's data.
                int OK = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                cType = "C";

                // The picker's id is passed as is. Without a chosen customer it is whatever the
                // picker holds, 0 after a reset.
                lngType = alstFilter.SelId;

                // The period comes straight from the date control. Payment days and the other grid
                // filters are not applied.
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(lngType, cType, amPeriod.FromDate, amPeriod.ToDate);
                rptViewerCustomer rep = new rptViewerCustomer();

                rep.ReportName = "CustomerDueList.rpt";
                rep.ReportPath = Program.oGlobal.RptPath;
                rep.ParameterFieldCount = 3;
                // The machine id goes in as the first report parameter, as in the other
                // rptViewerCustomer prints.
                rep.item[0] = Program.oGlobal.MacId.ToString();
                rep.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Payment-status changes reload only after setup.
        /// </summary>
        private void cmbPaidType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lets digits (codes 48 to 57) and backspace (8) through, and one decimal point (46) only
        /// while the text has none. With "12.5" in the box, another "." is blocked. Other
        /// characters set Handled to true and do not appear.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // Once the text contains a point, only digits and backspace are accepted.
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < (char)48 || e.KeyChar > (char)57) && e.KeyChar != (char)8)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    // No point yet, so one is allowed alongside digits and backspace.
                    if ((e.KeyChar < (char)48 || e.KeyChar > (char)57) && e.KeyChar != (char)8 && e.KeyChar != (char)46)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads on every character typed, with no FilterFlag check.
        /// </summary>
        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbInvoiceType_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Writes one SMS line per selected invoice to a .csv file under the program's SMS folder.
        /// The template comes from INI SMS/SMS1, with the placeholders replaced. All checked rows
        /// count, visible or not.
        /// </summary>
        private void btnSendSMS_Click(object sender, EventArgs e)
        {
            try
            {
                int iRowCount = dataGridView1.Rows.Count;
                string strID = "";
                int intSelRecs = 0;
                // Column 0 only is tested, with no visibility or totals-row check.
                for (int i = 0; i < iRowCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long lngId = 0;

                        // A checked row whose IM_Id is not a number throws here, and the catch
                        // below ends the whole run.
                        lngId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        strID = strID + lngId + ",";
                        intSelRecs = intSelRecs + 1;
                    }
                }
                if (intSelRecs > 0)
                {
                    strID = strID.Substring(0, strID.Length - 1);
                }
                else
                {
                    strID = "";
                }

                List<ABM6_Account.Account> _a = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> _i = new List<ABM6_Invoice.Defination.Invoice>();

                if (strID != "")
                {
                    // The call fills the account list by reference and returns the invoices. _a[j]
                    // is taken as the account for _i[j], so the two lists must line up one for
                    // one.
                    _i = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref _a, strID);

                    for (int j = 0; j < _i.Count; j++)
                    {
                        string stringSMS1 = "Your bill no @Invno dated @Invdate bill ammount @invamt is Due @Cmpname";
                        // The INI template replaces the built-in one when present. It is reread
                        // for each invoice because the scan below uses it up.
                        string strMsg = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SMS1", stringSMS1);
                        // Each line starts with the account's first mobile number and a comma,
                        // then the filled-in message.
                        string strIds1 = _a[j].AccDetails.Mobile1__AD_Mobile1.ToString() + ",";

                        bool check = strMsg.Contains("@");
                        int ik = 0;
                        // The placeholder scan replaces a known "@token" followed by a space, or
                        // @Cmpname at the end; other "@" text and the text after the last
                        // placeholder are copied as they are. For example, "Bill @Invno due
                        // @Cmpname" becomes "Bill 123 due <company>". A template without "@" never
                        // enters the loop, and IndexOf returning -1 there would make Substring
                        // throw.
                        while (check == true)
                        {
                            string strtemp = "";
                            int k123 = strMsg.IndexOf("@");
                            strtemp = strMsg.Substring(0, k123);
                            strIds1 = strIds1 + strtemp;
                            strMsg = strMsg.Substring(k123);

                            int kk2 = strMsg.IndexOf(" ");

                            if (kk2 > 0)
                            {
                                strtemp = strMsg.Substring(0, kk2);

                                if (strtemp == "@Invno")
                                {
                                    strIds1 = strIds1 + _i[j].InvoiceNumber__IM_InvoiceNo.ToString() + " ";
                                    strMsg = strMsg.Substring(kk2);
                                }
                                else if (strtemp == "@Invdate")
                                {
                                    strIds1 = strIds1 + _i[j].Date__IM_Date.ToShortDateString() + " ";
                                    strMsg = strMsg.Substring(kk2);
                                }
                                else if (strtemp == "@invamt")
                                {
                                    strIds1 = strIds1 + _i[j].BillAmt__IM_BillAmt.ToString() + " ";
                                    strMsg = strMsg.Substring(kk2);
                                }
                                else if (strtemp == "@Cmpname")
                                {
                                    strIds1 = strIds1 + Program.CmpName.ToString() + " ";
                                    strMsg = strMsg.Substring(kk2);
                                }
                                else
                                {
                                    strIds1 = strIds1 + strtemp;
                                    strMsg = strMsg.Substring(kk2);
                                }
                                // @Cmpname as the whole remainder is what ends the loop.
                                if (strMsg == "@Cmpname")
                                {
                                    strMsg = "";
                                    strIds1 = strIds1 + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (strMsg == "@Cmpname")
                                {
                                    strMsg = "";
                                    strIds1 = strIds1 + Program.CmpName.ToString();
                                }
                                else
                                {
                                    strIds1 = strIds1 + strMsg;
                                    strMsg = "";
                                }
                            }
                            check = strMsg.Contains("@");
                            ik++;
                        }
                        // Whatever is left after the last placeholder, or the whole template when
                        // it has none, is added as is.
                        strIds1 = strIds1 + strMsg;

                        string spath;
                        spath = AppDomain.CurrentDomain.BaseDirectory;
                        // The Outbox folder is created only in the same pass as the SMS folder.
                        // This method writes into the SMS folder itself.
                        if (!Directory.Exists(spath + "\\SMS"))
                        {
                            Directory.CreateDirectory(spath + "\\SMS");
                            if (!Directory.Exists(spath + "\\SMS\\Outbox"))
                            {
                                Directory.CreateDirectory(spath + "\\SMS\\Outbox");
                            }
                        }

                        string d1, dates;
                        FileStream fs;
                        StreamWriter sw;
                        // The time stamp has the form yyyyMMdd_HHmmss. Two invoices with the same
                        // number in the same second would get the same file name.
                        dates = System.DateTime.Now.Date.Year + System.DateTime.Now.Date.Month.ToString("00") + System.DateTime.Now.Date.Day.ToString("00") + "_" + System.DateTime.Now.Hour.ToString("00") + System.DateTime.Now.Minute.ToString("00") + System.DateTime.Now.Second.ToString("00");
                        // File name: company code, time stamp and invoice number, with a .csv
                        // extension.
                        d1 = spath + "SMS\\" + Program.CmpCode.ToString() + "_" + dates + "_" + _i[j].InvNo__IM_InvNo.ToString() + ".csv";
                        // FileMode.Create overwrites a file of the same name, so each file holds
                        // one line.
                        fs = new FileStream(d1, FileMode.Create, FileAccess.Write);
                        sw = new StreamWriter(fs);
                        sw.WriteLine(strIds1);
                        sw.Close();
                    }
                    // Shown only when at least one row was checked, after every file has been
                    // written.
                    MessageBox.Show("Success......");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbPrintList_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Payment days accepts only digits and backspace, so Fill_InviceGridView's int.Parse gets
        /// whole numbers.
        /// </summary>
        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // 48 to 57 are the codes of '0' to '9', and 8 is backspace. Everything else is
                // blocked.
                if ((e.KeyChar < (char)48 || e.KeyChar > (char)57) && e.KeyChar != (char)8)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPaymentDays_TextChanged(object sender, EventArgs e)
        {
        }

        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Cash/credit changes reload only after setup.
        /// </summary>
        private void cmbCashCredit_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads only after setup, like the other filter combos.
        /// </summary>
        private void cmbyesno_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sends the selected invoice's IM_RcvdChallan value to Update_challan_RcvdFlag, then
        /// refreshes that row. The row is chosen the same two ways as in edit and delete.
        /// </summary>
        private void btnRCVD_Click(object sender, EventArgs e)
        {
            try
            {
                int intSelRecs = 0;
                // Checked-row mode needs exactly one checked row. Otherwise the boxes are cleared
                // and nothing is updated.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];

                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
                    {
                        return;
                    }
                    else
                    {
                        this.intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                }
                string RcvdCheck;
                // The value is taken from the grid as displayed. The data layer decides what to
                // store from it.
                RcvdCheck = dataGridView1["IM_RcvdChallan", intRow].Value.ToString();
                // The database is updated before the success message. The refresh below then shows
                // the stored state.
                Program.ObjInvoiceDL.Update_challan_RcvdFlag(GvId, RcvdCheck);
                MessageBox.Show("Record Update Successfully");
                // With GvId still set, the refresh rereads this invoice and the coloring pass puts
                // the cursor back on it.
                Update_FillGV();
                this.GvId = 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Invoice number accepts digits, backspace and one hyphen (45) for a range. After "10-2",
        /// another "-" is blocked. This keeps the split in Fill_InviceGridView to two numeric
        /// parts.
        /// </summary>
        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // A hyphen is already there, so only digits and backspace remain allowed.
                if (txtInvoiceNo.Text.Contains('-'))
                {
                    if ((e.KeyChar < (char)48 || e.KeyChar > (char)57) && e.KeyChar != (char)8)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    // No hyphen yet: digits, backspace or a single hyphen.
                    if ((e.KeyChar < (char)48 || e.KeyChar > (char)57) && e.KeyChar != (char)8 && e.KeyChar != (char)45)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens rptInvoiceDetailsList.rpt for the checked visible rows, after refusing the whole
        /// print if any of them is a "reference" row. Order is always date ("D") and the report
        /// always opens in the viewer.
        /// </summary>
        public void Print_InvoiceListdetailNew_Working()
        {
            try
            {
                string strInvoiceIds = "";
                int dataCount = dataGridView1.Rows.Count - 1;
                // The first pass only looks for "reference" rows and skips the totals row.
                for (int i = 0; i < dataCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if ((dataGridView1.Rows[i].Visible == true))
                        {
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }
                }
                DateTime fromdate = amPeriod.FromDate;
                DateTime Todate = amPeriod.ToDate;
                int RecCounter = 0;
                long[] InvoiceID = new long[dataCount];
                // The second pass collects the ids. InvoiceID has one slot per row before the
                // totals row.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long lngId = 0;
                        if ((dataGridView1.Rows[i].Visible == true))
                        {
                            lngId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strInvoiceIds = strInvoiceIds + lngId + ",";
                            InvoiceID[RecCounter] = lngId;
                            RecCounter++;
                        }
                    }
                }
                // Nothing checked means no report.
                if (RecCounter <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (strInvoiceIds.Length > 0)
                {
                    strInvoiceIds = strInvoiceIds.Substring(0, strInvoiceIds.Length - 1);
                }

                string strWithAddress = "Y";
                if (ChkWithAddress.Checked)
                {
                    strWithAddress = "Y";
                }
                else
                {
                    strWithAddress = "N";
                }
                string strPaymentDays = "N";

                string strHeader = "From :  " + fromdate.ToShortDateString() + "   To :  " + Todate.ToShortDateString();

                rptViewer rep = new rptViewer();
                rep.ReportName = "rptInvoiceDetailsList.rpt";
                rep.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> rptParameter = new List<AmisysItem>();
                rptParameter.Add(new AmisysItem("HeaderVisible", 0, strWithAddress, 0));
                rptParameter.Add(new AmisysItem("strIds1", 0, strInvoiceIds, 0));
                rptParameter.Add(new AmisysItem("PymtDaysFlag", 0, strPaymentDays, 0));
                // Order is fixed to date here, whatever cmbOrderBy says.
                rptParameter.Add(new AmisysItem("OrderBy", 0, "D", 0));
                rptParameter.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                rptParameter.Add(new AmisysItem("Header", 0, strHeader, 0));
                rep.ParameterList = rptParameter;
                // No e-mail or direct-print branch here. The viewer always opens.
                rep.Show();
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens one of the GST summary reports for the checked visible rows, picked by the
        /// print-list text, with the period and the registration filter as a sub-header. In e-mail
        /// mode the report goes to MailId instead of the viewer.
        /// </summary>
        public void Print_GSTSummary()
        {
            try
            {
                string strInvoiceIds = "";
                int dataCount = dataGridView1.Rows.Count - 1;
                DateTime fromdate = amPeriod.FromDate;
                DateTime Todate = amPeriod.ToDate;
                int RecCounter = 0;
                // All checked visible rows count, "reference" rows included.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long lngId = 0;
                        if ((dataGridView1.Rows[i].Visible == true))
                        {
                            lngId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strInvoiceIds = strInvoiceIds + lngId + ",";
                            RecCounter++;
                        }
                    }
                }
                if (RecCounter <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (strInvoiceIds.Length > 0)
                {
                    strInvoiceIds = strInvoiceIds.Substring(0, strInvoiceIds.Length - 1);
                }

                string strWithAddress = "Y";
                if (ChkWithAddress.Checked)
                {
                    strWithAddress = "Y";
                }
                else
                {
                    strWithAddress = "N";
                }
                string strOrderBy = "D";
                if (cmbOrderBy.Text == "Date")
                {
                    strOrderBy = "D";
                }
                else
                {
                    strOrderBy = "N";
                }
                // Only the texts below set a report name. btnPrintNew_Click sends four GST texts
                // here, and each one matches a branch.
                rptViewer rep = new rptViewer();
                // The basic and detailed summaries, each with a customer-wise version, map to
                // their own files.
                if (cmbPrintList.Text == "GST Summary")
                {
                    rep.ReportName = "rptSalesGSTSummary.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary-Details")
                {
                    rep.ReportName = "rptSalesGSTSummaryDetails.rpt";
                }
                else if (cmbPrintList.Text == "CustWise GST Summary")
                {
                    rep.ReportName = "rptSalesGSTSummary_Cust.rpt";
                }
                else if (cmbPrintList.Text == "CustWise GST Summary-Details")
                {
                    rep.ReportName = "rptSalesGSTSummaryDetails_Cust.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary1")
                {
                    rep.ReportName = "rptSalesGSTSummary1.rpt";
                }
                string strHeader = "From :  " + fromdate.ToShortDateString() + "   To :  " + Todate.ToShortDateString();
                rep.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> rptParameter = new List<AmisysItem>();
                rptParameter.Add(new AmisysItem("HeaderVisible", 0, strWithAddress, 0));
                rptParameter.Add(new AmisysItem("strIds1", 0, strInvoiceIds, 0));
                rptParameter.Add(new AmisysItem("OrderBy", 0, strOrderBy, 0));
                rptParameter.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                rptParameter.Add(new AmisysItem("Header", 0, strHeader, 0));
                // FromDate and ToDate go as short-date text, so their form follows the machine's
                // date settings.
                rptParameter.Add(new AmisysItem("FromDate", 0, fromdate.ToShortDateString(), 0));
                rptParameter.Add(new AmisysItem("ToDate", 0, Todate.ToShortDateString(), 0));
                // The registration filter's text becomes the sub-header, and "--ALL--" gives an
                // empty sub-header.
                if (cmbRegisterd.Text != "--ALL--")
                {
                    rptParameter.Add(new AmisysItem("SubHeader", 0, cmbRegisterd.Text.ToString(), 0));
                }
                else
                {
                    rptParameter.Add(new AmisysItem("SubHeader", 0, "", 0));
                }
                rep.ParameterList = rptParameter;
                // E-mail mode loads the report and sends it without showing the viewer.
                if (chkEmail.Checked)
                {
                    rep.blnmail = true;
                    rep.ToEmail = MailId;
                    rep.Load_Function();
                }
                else
                {
                    rep.Show();
                }
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// When the search box is left empty, it gets the hint text back and the grid is rebound to
        /// all of dt.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                // Leaving the box with text in it keeps the current search results.
                if (txtSerch.Text.Length.Equals(0))
                {
                    // The hint text fires TextChanged, and txtSerch_TextChanged skips it, so no
                    // search runs for it.
                    txtSerch.Text = "type what you looking";

                    // A DataView over dt is bound, so every row comes back. The coloring pass is
                    // rerun because rebinding drops styles and the totals row.
                    DataView dw = new DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = dw;
                    Set_Color_CalculateTotal();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Searches on every change except the hint text. Serch_New gets the grid, the box and dt
        /// by reference.
        /// </summary>
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            // The hint string must match the one set in txtSerch_Leave exactly, or the hint itself
            // would be searched for.
            if (txtSerch.Text != "type what you looking")
            {
                Weldano.AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }
        }

        /// <summary>
        /// Makes the grid editable only when the cursor enters column 0 of an invoice row, so only
        /// the check box can be changed. In a 10-row grid, cell (0,4) is editable, while (0,9), the
        /// totals row, and every other column are read-only.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell currentCell;
                currentCell = this.dataGridView1.CurrentCell;
                int Count = dataGridView1.Rows.Count;
                int Col = currentCell.ColumnIndex;
                int Row = currentCell.RowIndex;

                // Either condition alone makes the grid read-only: a column other than the check
                // box, or the trailing totals row.
                if (!(Col == 0) || Row == (Count - 1))
                {
                    dataGridView1.ReadOnly = true;
                }
                else
                {
                    dataGridView1.ReadOnly = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The user combo handler wired in the designer. It reloads only after setup.
        /// </summary>
        private void CmbUser_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Switches the period to month-wise with the "-------All-------" month and reloads at
        /// once.
        /// </summary>
        private void chkshowLastyer_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Mode is set before the month, and the load runs after both.
                amPeriod.Period = "MONTHWISE";
                amPeriod.Month = "-------All-------";
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void rdwogeneomm_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Reloads with the current filters, with no FilterFlag check.
        /// </summary>
        private void chkShowreference_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the transaction dialog for the invoice on the current row, passing its id, display
        /// number, date, customer name and bill amount. The totals row does nothing.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                frmTranaction frm = new frmTranaction();
                DataGridViewRow dr1 = new DataGridViewRow();
                dr1 = dataGridView1.CurrentRow;
                int ggbId = dr1.Index;
                // The totals row carries sums, not an invoice, so double-clicking it returns here.
                if (dataGridView1.Rows.Count - 1 == ggbId)
                {
                    return;
                }
                long Id = Convert.ToInt64(dataGridView1["IM_Id", ggbId].Value.ToString());
                frm.Id = Id;
                frm.InvoiceNum = dataGridView1["IM_StrInvNo", ggbId].Value.ToString();
                frm.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", ggbId].Value.ToString());
                frm.AccName = dataGridView1["CustName", ggbId].Value.ToString();
                frm.Amt = dataGridView1["IM_BillAmt", ggbId].Value.ToString();
                // The dialog is given the table name "invoice_transaction" as text.
                frm.TableName = "invoice_transaction";
                frm.StartPosition = FormStartPosition.CenterParent;
                frm.ShowDialog();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void lblHeader_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Reloads on agent selection, with no FilterFlag check.
        /// </summary>
        private void alstagent_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the checked invoices with the report or reports picked in frmInvoiceMultiTypeNew.
        /// strFlag is the print-list text, for example "Invoice" or "Invoice3". It has no catch of
        /// its own, so errors reach btnPrintNew_Click's catch.
        /// </summary>
        public void Print_Invoice1_Working(string strFlag)
        {
            int dataCount = dataGridView1.Rows.Count - 1;
            int cnt = 0;
            string strSales = "";
            string typeDes = "";
            long[] _SalesId = new long[dataCount];
            // Loops over the rows before the totals row and checks neither visibility nor the
            // "reference" column.
            for (int i = 0; i < dataCount; i++)
            {
                long lngId = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    lngId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    strSales = strSales + lngId + ",";
                    cnt++;
                }
            }
            // Nothing checked stops here, before the dialog opens.
            if (cnt == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else
            {
                strSales = strSales.Substring(0, strSales.Length - 1);
                string strInvTypes = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "");
                frmInvoiceMultiTypeNew frm = new frmInvoiceMultiTypeNew();
                frm.SectionName = "DBSalesInvoiceList";

                // The dialog's InvoiceFlag is "0" for plain "Invoice".
                if (strFlag == "Invoice")
                {
                    frm.InvoiceFlag = "0";
                }
                else
                {
                    // For numbered choices, it is the last character: "Invoice3" gives "3".
                    frm.InvoiceFlag = strFlag.Substring(strFlag.Length - 1);
                }

                // Modal. The dialog's item, Ids and ReportNameInvoice values are read only after
                // it closes.
                frm.ShowDialog();
                itemType = frm.item;
                typeDes = frm.Ids;
                ReportNameInvoice = frm.ReportNameInvoice;

                // An empty item array means the user picked nothing, so no report opens.
                if (itemType.Length == 0)
                {
                    return;
                }
                int ReportCnt = itemType.Length;
                string strWithAddress = "N";
                if (ChkWithAddress.Checked)
                {
                    strWithAddress = "Y";
                }
                else
                {
                    strWithAddress = "N";
                }

                rptViewer rep = new rptViewer();
                // The first report name always goes to the first viewer, with ".rpt" added.
                rep.ReportName = ReportNameInvoice[0].ToString() + ".rpt";

                string strFile = ReportNameInvoice[0].ToString() + ".rpt";
                // A second name, if there is one, is compared with the first below. With {"A"}, or
                // {"A","A"}, one viewer opens. With {"A","B"}, A.rpt and then B.rpt open with the
                // same parameters.
                if (ReportNameInvoice.Length > 1)
                {
                    strFile = ReportNameInvoice[1].ToString() + ".rpt";
                }
                // DMFactor comes from INI MaxCounter1, default "20", and is passed to the report
                // as text.
                String MaxCount = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");
                List<AmisysItem> rptParameter = new List<AmisysItem>();
                // Single-report path: the same name twice counts as one report.
                if (strFile == rep.ReportName)
                {
                    rep.ReportPath = Program.oGlobal.RptPath;
                    if (!chkPrintPreview.Checked)
                    {
                        // With Preview unchecked, the viewer is asked to print directly.
                        rep.DirectPrint = "T";
                    }
                    rptParameter.Add(new AmisysItem("HeaderVisible", 0, strWithAddress, 0));
                    rptParameter.Add(new AmisysItem("strIds1", 0, strSales, 0));
                    rptParameter.Add(new AmisysItem("strIds2", 0, typeDes, 0));
                    rptParameter.Add(new AmisysItem("DMFactor", 0, MaxCount, 0));
                    rptParameter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    rptParameter.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    // State and StateCode are sent as fixed values in all three parameter lists of
                    // this method.
                    rptParameter.Add(new AmisysItem("State", 0, "Gujarat", 0));
                    rptParameter.Add(new AmisysItem("StateCode", 0, "24", 0));
                    rptParameter.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                    rep.ParameterList = rptParameter;
                    if (chkEmail.Checked)
                    {
                        rep.blnmail = true;
                        rep.ToEmail = MailId;
                        rep.Load_Function();
                    }
                    else
                    {
                        rep.Show();
                    }
                }
                else
                {
                    // Two-report path: the first report gets a full parameter set, then a new
                    // viewer is built for the second.
                    rep.ReportPath = Program.oGlobal.RptPath;
                    if (!chkPrintPreview.Checked)
                    {
                        rep.DirectPrint = "T";
                    }
                    MaxCount = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");
                    rptParameter = new List<AmisysItem>();
                    rptParameter.Add(new AmisysItem("HeaderVisible", 0, strWithAddress, 0));
                    rptParameter.Add(new AmisysItem("strIds1", 0, strSales, 0));
                    rptParameter.Add(new AmisysItem("strIds2", 0, typeDes, 0));
                    rptParameter.Add(new AmisysItem("DMFactor", 0, MaxCount, 0));
                    rptParameter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    rptParameter.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    rptParameter.Add(new AmisysItem("State", 0, "Gujarat", 0));
                    rptParameter.Add(new AmisysItem("StateCode", 0, "24", 0));
                    rptParameter.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                    rep.ParameterList = rptParameter;
                    if (chkEmail.Checked)
                    {
                        rep.blnmail = true;
                        rep.ToEmail = MailId;
                        rep.Load_Function();
                    }
                    else
                    {
                        rep.Show();
                    }
                    // A new viewer, so the second report does not reuse the first one's settings.
                    // Its parameters are the same as the first one's.
                    rep = new rptViewer();
                    rep.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                    rep.ReportPath = Program.oGlobal.RptPath;
                    if (!chkPrintPreview.Checked)
                    {
                        rep.DirectPrint = "T";
                    }
                    MaxCount = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");
                    rptParameter = new List<AmisysItem>();
                    rptParameter.Add(new AmisysItem("HeaderVisible", 0, strWithAddress, 0));
                    rptParameter.Add(new AmisysItem("strIds1", 0, strSales, 0));
                    rptParameter.Add(new AmisysItem("strIds2", 0, typeDes, 0));
                    rptParameter.Add(new AmisysItem("DMFactor", 0, MaxCount, 0));
                    rptParameter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    rptParameter.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    rptParameter.Add(new AmisysItem("State", 0, "Gujarat", 0));
                    rptParameter.Add(new AmisysItem("StateCode", 0, "24", 0));
                    rptParameter.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                    rep.ParameterList = rptParameter;
                    if (chkEmail.Checked)
                    {
                        rep.blnmail = true;
                        rep.ToEmail = MailId;
                        rep.Load_Function();
                    }
                    else
                    {
                        rep.Show();
                    }
                }
            }
        }

        /// <summary>
        /// Prints a packing slip for the checked visible rows, in the double form when "Packing
        /// Slip-Double" is chosen and the single form otherwise. Any checked "reference" row stops
        /// the print.
        /// </summary>
        public void Print_DelivaryChallan()
        {
            int dataCount = dataGridView1.Rows.Count - 1;
            int cnt = 0;
            List<long> _SalesId = new List<long>();
            string Ids = "";
            for (int i = 0; i < dataCount; i++)
            {
                long lngId = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    if ((dataGridView1.Rows[i].Visible == true))
                    {
                        // An empty column 5 is refused the same way as "reference".
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            lngId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());

                            Ids = Ids + lngId + ",";
                            cnt++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }
            if (cnt == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else
            {
                Ids = Ids.Substring(0, Ids.Length - 1);

                string strWithAddress = "N";
                if (ChkWithAddress.Checked)
                {
                    strWithAddress = "Y";
                }
                else
                {
                    strWithAddress = "N";
                }
                string Header = "P A C K I N G   S L I P";
                rptViewer rep = new rptViewer();
                // Only the exact text "Packing Slip-Double" picks the double report.
                if (cmbPrintList.Text == "Packing Slip-Double")
                {
                    rep.ReportName = "rptPackingSlipDouble.Rpt";
                }
                else
                {
                    rep.ReportName = "rptPackingSlip.Rpt";
                }
                rep.ReportPath = Program.oGlobal.RptPath;
                if (!chkPrintPreview.Checked)
                {
                    rep.DirectPrint = "T";
                }

                // DMFactor comes from section ChallanList, key MaxCounter1, default "20".
                string MaxCount = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
                List<AmisysItem> rptParameter = new List<AmisysItem>();
                rptParameter.Add(new AmisysItem("HeaderVisible", 0, strWithAddress, 0));
                rptParameter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                rptParameter.Add(new AmisysItem("DMFactor", 0, MaxCount, 0));
                rptParameter.Add(new AmisysItem("Header", 0, Header, 0));
                rptParameter.Add(new AmisysItem("strIds1", 0, Ids, 0));

                rep.ParameterList = rptParameter;
                // Always opens the viewer, or prints directly if DirectPrint was set. There is no
                // e-mail branch here.
                rep.Show();
            }
        }

        /// <summary>
        /// Checks the e-mail target when E-Mail is checked, then sends the job to the print method
        /// that matches the print-list text. Any text not listed falls through to
        /// Print_InvoiceListNew_Working.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {

                // E-mail mode needs every checked row to belong to one customer, because the
                // report goes to a single address.
                if (chkEmail.Checked)
                {
                    int intSelRecs = 0;
                    long AccId = 0;
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                        {
                            // The first checked row sets the customer that every later checked row
                            // is compared with.
                            if (intSelRecs == 0)
                            {
                                AccId = Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString());
                            }
                            // Checked rows for customers 7, 7 and 9 stop at the third row with a
                            // warning, and nothing is printed.
                            if (AccId != Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString()))
                            {
                                MessageBox.Show("Select Same Cutomer", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            intSelRecs = intSelRecs + 1;

                        }
                    }
                    if (intSelRecs <= 0)
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    DataTable dtable = new DataTable();
                    // The customer record is read to find AD_Email. Row 0 of the result is used.
                    Program.ObjAccountDL.ReadAccountNew_DataTable(AccId, ref dtable);
                    MailId = "";
                    // A null or empty e-mail field leaves MailId empty, and the next check stops
                    // the print.
                    if (dtable.Rows[0]["AD_Email"] != null && dtable.Rows[0]["AD_Email"].ToString() != "")
                    {
                        MailId = dtable.Rows[0]["AD_Email"].ToString();
                    }
                    // A whitespace-only address counts as missing.
                    if (MailId.ToString().Trim().Length == 0)
                    {
                        MessageBox.Show("Add E-Mail Id In This Customer ");
                        return;
                    }
                }
                // The five invoice texts go to Print_Invoice1_Working, which uses the text to set
                // the dialog's InvoiceFlag.
                if (cmbPrintList.Text == "Invoice" || cmbPrintList.Text == "Invoice1" || cmbPrintList.Text == "Invoice2" || cmbPrintList.Text == "Invoice3" || cmbPrintList.Text == "Invoice4")
                {
                    Print_Invoice1_Working(cmbPrintList.Text);
                }
                else if (cmbPrintList.Text == "GST Summary" || cmbPrintList.Text == "GST Summary-Details" || cmbPrintList.Text == "CustWise GST Summary" || cmbPrintList.Text == "CustWise GST Summary-Details")
                {
                    Print_GSTSummary();
                }
                else if (cmbPrintList.Text == "Invoice Trasport")
                {
                    // The transport invoice uses the fixed report rptGInvoiceHDReport.rpt.
                    Print_HasteInvoice_Working();
                }
                else if (cmbPrintList.Text == "Challan" || cmbPrintList.Text == "Challan Trasport" || cmbPrintList.Text == "Challan-Double" || cmbPrintList.Text == "Packing Slip-Double" || cmbPrintList.Text == "Packing Slip-Triplicate" || cmbPrintList.Text == "Packing Slip" || cmbPrintList.Text == "Transport")
                {
                    // Every challan, packing slip and transport text goes to one method, which
                    // picks the report and header from the same text.
                    Print_DelivaryChallan_Double_Working();
                }
                else if (cmbPrintList.Text == "InvoiceDetail")
                {
                    Print_InvoiceListdetailNew_Working();
                }
                else
                {
                    // Everything else, including "InvoiceList", "InvoiceList1" and "Cust Due
                    // List", is treated as a list report.
                    Print_InvoiceListNew_Working();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints rptInvoiceChallan.Rpt for the checked visible rows, refusing any checked
        /// "reference" row. The print-list text is used as the report header.
        /// </summary>
        public void Print_Challan()
        {
            int dataCount = dataGridView1.Rows.Count - 1;
            int cnt = 0;
            List<long> _SalesId = new List<long>();
            string Ids = "";
            for (int i = 0; i < dataCount; i++)
            {
                long lngId = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    if ((dataGridView1.Rows[i].Visible == true))
                    {
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            lngId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());

                            Ids = Ids + lngId + ",";
                            cnt++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }
            if (cnt == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else
            {
                Ids = Ids.Substring(0, Ids.Length - 1);

                string strWithAddress = "N";
                if (ChkWithAddress.Checked)
                {
                    strWithAddress = "Y";
                }
                else
                {
                    strWithAddress = "N";
                }
                rptViewer rep = new rptViewer();
                rep.ReportName = "rptInvoiceChallan.Rpt";
                rep.ReportPath = Program.oGlobal.RptPath;
                if (!chkPrintPreview.Checked)
                {
                    rep.DirectPrint = "T";
                }
                // This uses INI key MaxCounter in section ChallanList. The other challan prints
                // read MaxCounter1.
                string MaxCount = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter", "20");
                List<AmisysItem> rptParameter = new List<AmisysItem>();
                rptParameter.Add(new AmisysItem("HeaderVisible", 0, strWithAddress, 0));
                rptParameter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                rptParameter.Add(new AmisysItem("DMFactor", 0, MaxCount, 0));
                // The header is whatever the print list shows, not a fixed title.
                rptParameter.Add(new AmisysItem("Header", 0, cmbPrintList.Text, 0));
                rptParameter.Add(new AmisysItem("strIds1", 0, Ids, 0));
                rep.ParameterList = rptParameter;
                rep.Show();
            }
        }

        /// <summary>
        /// Clears the global selections so the next form does not start with this form's customer,
        /// item, supplier or agent.
        /// </summary>
        private void frmInvoiceDravinixList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // A closed form cannot be shown again, so Program.frmZInvoiceList is given a fresh
            // instance for the next time it is opened.
            Program.frmZInvoiceList = new frmInvoiceDravinixList();
        }

        /// <summary>
        /// Counts checked rows before the totals row and stops at the second. intSelRecs ends as 0,
        /// 1 or 2, and intID and intRow point at the last checked row seen. With none checked,
        /// intID keeps the value it came in with.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                int iRowCount = dataGridView1.Rows.Count;

                intSelRecs = 0;

                // Stops before the totals row, which can never be checked through select-all.
                for (int i = 0; i < iRowCount - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        // Set on each checked row, so with two checked rows the caller gets the
                        // second one's id. The callers treat any count other than 1 as an error
                        // anyway.
                        intID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = i;
                        // Returning at two is enough, since the callers only need to know whether
                        // exactly one row is checked.
                        if (intSelRecs > 1)
                        {
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints rptGInvoiceHDReport.rpt for the checked rows before the totals row, with no
        /// visibility or "reference" check. In e-mail mode the report goes to MailId.
        /// </summary>
        public void Print_HasteInvoice_Working()
        {
            int dataCount = dataGridView1.Rows.Count - 1;
            int cnt = 0;
            long[] InId = new long[dataCount];
            List<long> _lstLId = new List<long>();
            string strLIds = "";
            string strLedgerId = "";

            // Each checked id is added to the comma list strLIds.
            for (int i = 0; i < dataCount; i++)
            {
                long lngId = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    lngId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    InId[cnt] = lngId;
                    strLIds = strLIds + lngId.ToString() + ",";
                    cnt++;
                }
            }
            if (cnt <= 0)
            {
                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                strLIds = strLIds.Substring(0, strLIds.Length - 1);
                int TaxIdCount = 1;
                long[] _Ids = new long[TaxIdCount];
                _Ids[0] = 1;
                // strIds2 is always "1" here.
                strLedgerId = "1";

                string strWithAddress = "N";
                if (ChkWithAddress.Checked)
                {
                    strWithAddress = "Y";
                }
                else
                {
                    strWithAddress = "N";
                }
                rptViewer rep = new rptViewer();
                // With Preview unchecked, DirectPrint sends the report straight to the printer.
                rep.ReportName = "rptGInvoiceHDReport.rpt";
                rep.ReportPath = Program.oGlobal.RptPath;
                if (!chkPrintPreview.Checked)
                {
                    rep.DirectPrint = "T";
                }

                string MaxCount = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");
                List<AmisysItem> rptParameter = new List<AmisysItem>();
                rptParameter.Add(new AmisysItem("HeaderVisible", 0, strWithAddress, 0));
                rptParameter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                rptParameter.Add(new AmisysItem("DMFactor", 0, MaxCount, 0));
                rptParameter.Add(new AmisysItem("strIds1", 0, strLIds, 0));
                rptParameter.Add(new AmisysItem("strIds2", 0, strLedgerId, 0));
                rptParameter.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                rep.ParameterList = rptParameter;
                if (chkEmail.Checked)
                {
                    rep.blnmail = true;
                    rep.ToEmail = MailId;
                    rep.Load_Function();
                }
                else
                {
                    rep.Show();
                }
            }
        }

        /// <summary>
        /// Reloads with the current filters.
        /// </summary>
        private void chkWithPymtDays_Click(object sender, EventArgs e)
        {
            Fill_InviceGridView();
        }

        /// <summary>
        /// Marks the current invoice as manually cleared, or undoes that, after a confirmation,
        /// then refreshes the row. It uses only the current row, whatever CurrentRowFlag says.
        /// </summary>
        private void btnManualClear_Click(object sender, EventArgs e)
        {
            try
            {
                // No current row, or the totals row, means there is no invoice to clear.
                if (dataGridView1.CurrentRow == null)
                {
                    return;
                }
                if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
                {
                    return;
                }
                else
                {
                    this.intRow = dataGridView1.CurrentRow.Index;
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                // Other-year rows are detected on cell 3, which the year check colors LightYellow
                // together with cells 0 to 2.
                if (dataGridView1[3, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not Clear this Record.");
                    return;
                }

                // A missing or empty IM_RMClear counts as "F", meaning not manually cleared.
                string ManClr = "F";
                if (dataGridView1["IM_RMClear", intRow].Value != null && dataGridView1["IM_RMClear", intRow].Value.ToString() != "")
                {
                    ManClr = dataGridView1["IM_RMClear", intRow].Value.ToString();
                }
                // The status comes from the Flag written by the coloring pass. A missing one
                // counts as "F".
                string ReceiptStatus = "F";
                if (dataGridView1["Flag", intRow].Value != null && dataGridView1["Flag", intRow].Value.ToString() != "")
                {
                    ReceiptStatus = dataGridView1["Flag", intRow].Value.ToString();
                }
                // A row that is "C" without a manual clear is already paid or is a cash bill, so
                // there is nothing to clear. Manually cleared rows are also "C", but their
                // IM_RMClear is "T", so they go on to the unclear branch.
                if (ReceiptStatus == "C" && ManClr == "F")
                {
                    MessageBox.Show("This bill is already Clear");
                    return;
                }

                // A manually cleared bill can be uncleared after Yes, which stores "F".
                if (ManClr == "T")
                {
                    DialogResult Result = MessageBox.Show("Record is Already  Cleared..Are You sure want to Unclear this Record?", "Confirmation Delete",
                      MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    switch (Result)
                    {
                        case DialogResult.Yes:
                            {
                                if (GvId > 0)
                                {
                                    Program.ObjInvoiceDL.ManualClear_Bill(GvId, "F");
                                    LogMessage = "Bill UnClear Successfully.";
                                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    Program.oGlobal.objLog.WriteLog(LogMessage);
                                }
                                break;
                            }
                        case DialogResult.No:
                            {
                                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                                break;
                            }
                    }
                }
                else
                {
                    // Any other bill can be cleared after Yes, which stores "T". The coloring pass
                    // then turns it sea green with Flag "C".
                    DialogResult Result = MessageBox.Show("Are You sure want to Clear this Record", "Confirmation",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    switch (Result)
                    {
                        case DialogResult.Yes:
                            {
                                if (GvId > 0)
                                {
                                    // GvId is checked to be positive before the database call,
                                    // though a row was always picked above.
                                    Program.ObjInvoiceDL.ManualClear_Bill(GvId, "T");
                                    LogMessage = "Bill  Clear Successfully.";
                                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    Program.oGlobal.objLog.WriteLog(LogMessage);
                                }
                                break;
                            }
                        case DialogResult.No:
                            {
                                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                                break;
                            }
                    }
                }
                // Refreshes after either answer, so the row shows the stored state. GvId is still
                // set, so the cursor returns to the same invoice.
                Update_FillGV();
                this.GvId = 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sorting by a header reorders the rows and loses their styles, so colors, flags, due days
        /// and totals are all written again.
        /// </summary>
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            Set_Color_CalculateTotal();
        }

        /// <summary>
        /// Prints a challan, packing slip or transport copy for the checked visible rows, picking
        /// report and header from the print-list text. Any checked "reference" row stops the print.
        /// </summary>
        public void Print_DelivaryChallan_Double_Working()
        {
            int dataCount = dataGridView1.Rows.Count - 1;
            int cnt = 0;
            List<long> _SalesId = new List<long>();
            string Ids = "";
            for (int i = 0; i < dataCount; i++)
            {
                long lngId = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    if ((dataGridView1.Rows[i].Visible == true))
                    {
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            lngId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());

                            Ids = Ids + lngId + ",";
                            cnt++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }
            if (cnt == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else
            {
                Ids = Ids.Substring(0, Ids.Length - 1);

                string strWithAddress = "N";
                if (ChkWithAddress.Checked)
                {
                    strWithAddress = "Y";
                }
                else
                {
                    strWithAddress = "N";
                }
                // Defaults before the branches: delivery-challan header and
                // DeliveryChallanReport.Rpt.
                string Header = "D E L I V E R Y  C H A L L A N";
                rptViewer rep = new rptViewer();
                // "Challan" and "Packing Slip" both use rptInvoiceChallan.Rpt, with different
                // headers.
                rep.ReportName = "DeliveryChallanReport.Rpt";
                if (cmbPrintList.Text == "Challan")
                {
                    Header = "D E L I V E R Y  C H A L L A N";
                    rep.ReportName = "rptInvoiceChallan.Rpt";
                }
                else if (cmbPrintList.Text == "Challan-Double")
                {
                    rep.ReportName = "DeliveryChallanReport.Rpt";
                    Header = "D E L I V E R Y  C H A L L A N";
                }
                else if (cmbPrintList.Text == "Packing Slip-Double")
                {
                    rep.ReportName = "rptPackingSlipDouble.Rpt";
                    Header = "P A C K I N G   S L I P";
                }
                else if (cmbPrintList.Text == "Packing Slip-Triplicate")
                {
                    rep.ReportName = "rptPackingSlipTriplicate.Rpt";
                    Header = "P A C K I N G   S L I P";
                }
                else if (cmbPrintList.Text == "Packing Slip")
                {
                    rep.ReportName = "rptInvoiceChallan.Rpt";
                    Header = "P A C K I N G   S L I P";
                }
                else if (cmbPrintList.Text == "Challan Trasport")
                {
                    rep.ReportName = "rptHasteChallan.Rpt";
                    Header = "D E L I V E R Y  C H A L L A N";
                }
                else
                {
                    Header = "P A C K I N G   S L I P";
                }
                rep.ReportPath = Program.oGlobal.RptPath;
                // "Transport" goes through the final else, which gives the packing-slip header and
                // the default report. The report name is then replaced with rptTransportCopy.Rpt.
                if (cmbPrintList.Text == "Transport")
                {
                    rep.ReportName = "rptTransportCopy.Rpt";
                }
                if (!chkPrintPreview.Checked)
                {
                    rep.DirectPrint = "T";
                }

                // Uses MaxCounter1 from section ChallanList, default "20", like
                // Print_DelivaryChallan.
                string MaxCount = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
                List<AmisysItem> rptParameter = new List<AmisysItem>();
                rptParameter.Add(new AmisysItem("HeaderVisible", 0, strWithAddress, 0));
                rptParameter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                rptParameter.Add(new AmisysItem("DMFactor", 0, MaxCount, 0));
                rptParameter.Add(new AmisysItem("Header", 0, Header, 0));
                rptParameter.Add(new AmisysItem("strIds1", 0, Ids, 0));
                rep.ParameterList = rptParameter;
                if (chkEmail.Checked)
                {
                    rep.blnmail = true;
                    rep.ToEmail = MailId;
                    rep.Load_Function();
                }
                else
                {
                    rep.Show();
                }
            }
        }

        /// <summary>
        /// Sends SMSDesc to the contact numbers of each checked invoice's customer (strFlag "C") or
        /// agent (any other flag). It returns true when the caller should stop: nothing checked, an
        /// account with no numbers, or an error. It returns false when everything was sent.
        /// </summary>
        public bool sendSMS(string SMSDesc, string strFlag)
        {
            try
            {
                bool blnFilter = false;
                int iRowCount = dataGridView1.Rows.Count;
                string strID = "";
                int intSelRecs = 0;
                for (int i = 0; i < iRowCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long lngId = 0;
                        lngId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        strID = strID + lngId + ",";
                        intSelRecs = intSelRecs + 1;
                    }
                }
                // The id list covers every checked row, visible or not.
                if (intSelRecs > 0)
                {
                    strID = strID.Substring(0, strID.Length - 1);
                }
                else
                {
                    strID = "";
                    // No selection also returns true, so btnSMSSeviceNew_Click stops and skips its
                    // final "OK".
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }

                List<ABM6_Account.Account> lstCust = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> lstInvoice = new List<ABM6_Invoice.Defination.Invoice>();

                if (strID != "")
                {
                    // Both readers fill lstCust by reference, and the code pairs lstCust[i] with
                    // lstInvoice[i].
                    if (strFlag == "C")
                    {
                        lstInvoice = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref lstCust, strID);
                    }
                    else
                    {
                        lstInvoice = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref lstCust, strID);
                    }
                    // One pass per invoice: check that numbers exist, build the values for the
                    // template, then send once per number.
                    for (int i = 0; i < lstInvoice.Count; i++)
                    {
                        string strMsg = "";

                        // The five contact numbers are joined only to test whether any exists. The
                        // joined text is never sent.
                        if (lstCust[i].AccDetails.CtMob1__AD_CtMob1 != null && lstCust[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            strMsg = lstCust[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        if (lstCust[i].AccDetails.CtMob2__AD_CtMob2 != null && lstCust[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            strMsg += lstCust[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                        }
                        if (lstCust[i].AccDetails.CtMob3__AD_CtMob3 != null && lstCust[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            strMsg += lstCust[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                        }
                        if (lstCust[i].AccDetails.CtMob4__AD_CtMob4 != null && lstCust[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            strMsg += lstCust[i].AccDetails.CtMob4__AD_CtMob4.ToString();
                        }
                        if (lstCust[i].AccDetails.CtMob5__AD_CtMob5 != null && lstCust[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            strMsg += lstCust[i].AccDetails.CtMob5__AD_CtMob5.ToString();
                        }

                        // The first account without any number stops the whole run, and earlier
                        // invoices are already sent.
                        if (strMsg == "")
                        {
                            MessageBox.Show("Enter  Number First");
                            blnFilter = true;
                            return true;
                        }

                        // The values from the invoice that the message template can use, handed to
                        // Create_Message_Invoice in Send_Message.
                        Weldano.SmsVariable clsVariable = new SmsVariable();
                        clsVariable.Prefix = lstInvoice[i].Prefix__IM_Prefix;
                        clsVariable.InvNo = lstInvoice[i].InvNo__IM_InvNo;
                        clsVariable.InvoiceNo = lstInvoice[i].InvoiceNumber__IM_InvoiceNo;
                        clsVariable.InvDate = lstInvoice[i].Date__IM_Date;
                        clsVariable.LrNo = lstInvoice[i].LRNo__IM_LRNo;
                        clsVariable.LrDate = lstInvoice[i].LRDate__IM_LRDate;
                        clsVariable.Amount = lstInvoice[i].BillAmt__IM_BillAmt;
                        clsVariable.TransportName = lstInvoice[i].TransportName__IM_Transport;
                        clsVariable.CustName = lstInvoice[i].CustName;
                        clsVariable.AgentName = lstInvoice[i].AgentName;

                        // Each non-empty number gets its own message. An account with CtMob1 and
                        // CtMob3 set receives two.
                        if (lstCust[i].AccDetails.CtMob1__AD_CtMob1 != null && lstCust[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            strMsg = lstCust[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                            Send_Message(SMSDesc, strMsg, lstInvoice[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (lstCust[i].AccDetails.CtMob2__AD_CtMob2 != null && lstCust[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            strMsg = lstCust[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                            Send_Message(SMSDesc, strMsg, lstInvoice[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (lstCust[i].AccDetails.CtMob3__AD_CtMob3 != null && lstCust[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            strMsg = lstCust[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                            Send_Message(SMSDesc, strMsg, lstInvoice[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (lstCust[i].AccDetails.CtMob4__AD_CtMob4 != null && lstCust[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            strMsg = lstCust[i].AccDetails.CtMob4__AD_CtMob4.ToString();
                            Send_Message(SMSDesc, strMsg, lstInvoice[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (lstCust[i].AccDetails.CtMob5__AD_CtMob5 != null && lstCust[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            strMsg = lstCust[i].AccDetails.CtMob5__AD_CtMob5.ToString();
                            Send_Message(SMSDesc, strMsg, lstInvoice[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                    }
                }
                // false here means every selected invoice was handled.
                return blnFilter;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // An exception counts as a stop too, so the caller does not go on to the next
                // template.
                return true;
            }
        }

        /// <summary>
        /// Builds the message from the template and the invoice values, sends it to one number
        /// through the gateway, and on success appends a log line to a .csv file in SMS\Outbox.
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo, Weldano.SmsVariable clsVariable)
        {
            String strDesc = "";
            string SMSMessage = "";

            // Placeholders in Desc are filled from clsVariable and the company name.
            strDesc = Weldano.sms.Create_Message_Invoice(Desc, Program.CmpName, clsVariable);

            // Gateway user and password come from the global settings. The reply text decides
            // whether the send is logged.
            SMSMessage = Weldano.sms.SendSMS_GateWay_New(Number, strDesc, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);

            // Only the reply "OK" writes a log line. Any other reply is not recorded here.
            if (SMSMessage == "OK")
            {
                string spath;
                spath = AppDomain.CurrentDomain.BaseDirectory;
                if (!Directory.Exists(spath + "\\SMS"))
                {
                    Directory.CreateDirectory(spath + "\\SMS");
                }
                if (!Directory.Exists(spath + "\\SMS\\Outbox"))
                {
                    Directory.CreateDirectory(spath + "\\SMS\\Outbox");
                }

                string d1, dates;
                FileStream fs;
                StreamWriter sw;
                dates = System.DateTime.Now.Date.Year + System.DateTime.Now.Date.Month.ToString("00") + System.DateTime.Now.Date.Day.ToString("00") + "_" + System.DateTime.Now.Hour.ToString("00") + System.DateTime.Now.Minute.ToString("00") + System.DateTime.Now.Second.ToString("00");
                // The name has the same form as in btnSendSMS_Click: company code, yyyyMMdd_HHmmss
                // and invoice number. It is written into the Outbox folder.
                d1 = spath + "SMS\\Outbox\\" + Program.CmpCode.ToString() + "_" + dates + "_" + InvNo + ".csv";
                // FileMode.Append lets several numbers for one invoice in the same second go into
                // one file, one line each.
                fs = new FileStream(d1, FileMode.Append, FileAccess.Write);
                sw = new StreamWriter(fs);
                Desc = Number + "," + Desc;
                sw.WriteLine(Desc);
                sw.Close();
            }
        }

        /// <summary>
        /// Asks frmsms for customer and agent templates, then sends each chosen template to the
        /// checked invoices through sendSMS. The current row has to hold an invoice id, and the
        /// totals row returns at once.
        /// </summary>
        private void btnSMSSeviceNew_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dr1 = new DataGridViewRow();
                dr1 = dataGridView1.CurrentRow;
                intRow = dr1.Index;
                // A current row with no IM_Id, such as the totals row, ends the action before the
                // dialog opens.
                if (dataGridView1["IM_Id", intRow].Value == null)
                {
                    return;
                }
                string[] strIds, strSMSId, strIdsA, strSMSIdA;
                frmsms frm = new frmsms();
                bool blnresult = false;
                // Modal. Item/SMSDescription hold the customer choices and
                // ItemA/SMSAgentDescriptionAgent the agent ones. Each pair is read as matching
                // arrays, index by index.
                frm.ShowDialog();
                strIds = frm.Item;
                strSMSId = frm.SMSDescription;

                strIdsA = frm.ItemA;
                strSMSIdA = frm.SMSAgentDescriptionAgent;

                // Each customer template is sent to every checked invoice. Two templates and three
                // checked rows mean sendSMS runs twice, each time going over all three invoices.
                if (strIds != null && strIds.Length > 0)
                {
                    for (int i = 0; i < strIds.Length; i++)
                    {
                        // A true result ends the whole action at once, so agent templates and the
                        // final "OK" are skipped.
                        blnresult = sendSMS(strSMSId[i], "C");
                        if (blnresult)
                        {
                            return;
                        }
                    }
                }
                // Agent templates follow the same way, with flag "A", which makes sendSMS read
                // agent numbers.
                if (strIdsA != null && strIdsA.Length > 0)
                {
                    for (int i = 0; i < strIdsA.Length; i++)
                    {
                        blnresult = sendSMS(strSMSIdA[i], "A");
                        if (blnresult)
                        {
                            return;
                        }
                    }
                }
                // Reached only when no sendSMS call asked to stop.
                MessageBox.Show("OK");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads only after setup. This combo is hidden in the designer, so only code can change
        /// it.
        /// </summary>
        private void cmbLocalOutStation_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

        /// <summary>
        /// Invoice-type changes reload only after setup.
        /// </summary>
        private void cmbRegisterd_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

        /// <summary>
        /// The print button's caption shows the current mode. "&amp;Print" gives it the Alt+P
        /// shortcut, and "E-Mail" has none.
        /// </summary>
        private void chkEmail_CheckedChanged(object sender, EventArgs e)
        {
            if (chkEmail.Checked)
            {
                btnPrintNew.Text = "E-Mail";
            }
            else
            {
                btnPrintNew.Text = "&Print";
            }
        }

        private void label15_Click(object sender, EventArgs e)
        {

        }
    }
}
