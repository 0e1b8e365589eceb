/*
 * Lists GST sales invoices for a chosen period and set of filters, and lets the user edit, delete,
 * manually clear, print, e-mail or send messages for the bills picked in that list. On activation
 * the filter controls are filled once, then Fill_InviceGridView copies their values into the
 * shared InvoiceFilter and FillGV loads the matching rows into the form-level table dt.
 * Set_Color_CalculateTotal then colours each row by payment state and writes column totals into
 * the grid's last row. Bills are picked either by the tick column at index 0 or by the current
 * row, and GvId and intRow carry the invoice and grid row an action works on. After a change to a
 * single invoice, Update_FillGV re-reads only that invoice and swaps it into dt instead of
 * reloading the whole list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using ClassLibrary1;
using System.IO;
using ABM6_Invoice;

using Weldano;
using ObbeNix;
using System.Drawing;
using System.Linq;
using System.Web;

using System.Diagnostics;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDravinixList : Form
    {
        public Int64 InvoiceId;
        /// <summary>
        /// IM_Id of the invoice the current action targets, 0 when none. btnEdit_Click leaves it
        /// set while the edit form is open, so the next Activated sees a non-zero value and
        /// refreshes only that invoice. Delete, manual clear, the received-challan toggle and the
        /// LR number update reset it to 0 once they finish.
        /// </summary>
        public Int64 GvId;
        public int UpdateId;
        /// <summary>
        /// Grid row index paired with GvId; -1 means no row is pending. Activated needs it to be 0
        /// or more, together with a non-zero GvId, before it takes the single-row refresh path.
        /// Set_Color_CalculateTotal uses it to put the current cell back after a reload.
        /// </summary>
        public int intRow;
        /// <summary>
        /// Of these, only Originaldup is read in this class. Read_InvoiceData_ToPrint passes it to
        /// the print calls as the copy type: either the value picked in the invoice type dialog or
        /// "Original".
        /// </summary>
        public string DataField, DataValue, InvoiceType, Originaldup, UpdateFlag;
        private string LogMessage;
        /// <summary>
        /// Holds the components that the form's Dispose override releases when the form is
        /// disposed.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// Account returned by the message dialog in btnSMSSeviceNew_Click. sendSMS_WhatsApp reads
        /// its contact tick flags and mobile numbers to decide which chat links to open.
        /// </summary>
        private ABM6_Account.Account objAcc = new ABM6_Account.Account();
        /// <summary>
        /// Filled from frmInvoiceMultiTypeNew in Print_Invoice1_Working: itemType holds the chosen
        /// copies (an empty array means the dialog was cancelled), and ReportNameInvoice holds one
        /// or two report names without the .rpt extension.
        /// </summary>
        public string[] itemType;
        public string[] ReportNameInvoice;
        /// <summary>
        /// "T" makes the next Activated rebuild every filter control and reload the grid. Any other
        /// value makes it only reload the grid with the current filters, then set the flag back to
        /// "T".
        /// </summary>
        public string UpdateAFlag = "T";
        public DateTime SDate;
        public DateTime EDate;
        /// <summary>
        /// Set to the period bounds as yyyy-MM-dd strings on every reload. The payment-days shift
        /// applies to the filter's ToDate only, not to strEDate.
        /// </summary>
        public string strSDate, strEDate;
        /// <summary>
        /// A single filter object reused by every reload. Update_FillGV passes it unchanged, so a
        /// single-row refresh uses the filter values from the last full load.
        /// </summary>
        InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
        ToolTip DescTip = new ToolTip();
        /// <summary>
        /// The combo box change handlers reload the grid only while this is "T". Activated sets it
        /// to "F" before filling the combos, so each Items.Add or selection made during setup does
        /// not trigger a query partway through.
        /// </summary>
        public string FilterFlag = "F";

        /// <summary>
        /// Recipient address found by btnPrintNew_Click when E-Mail is ticked. Every print routine
        /// that supports mailing passes it as ToEmail.
        /// </summary>
        public string MailId = "";

        /// <summary>
        /// Table behind the grid. FillGV, Update_FillGV, DELETE_Function and the search handlers
        /// each replace or rebind it, and the totals are summed from it rather than from the grid
        /// cells.
        /// </summary>
        System.Data.DataTable dt = new System.Data.DataTable();
        public frmGInvoiceDravinixList()
        {
            InitializeComponent();
        }
        private void frmGInvoiceDravinixList_Load(object sender, EventArgs e)
        {
            try
            {

                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // Applies only the theme and user rights here. The controls are filled in
                // Activated, which runs after Load and again on every return to the form.
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception exc)
            {
                // Every handler in this form uses the same catch pattern: the message carries the
                // form name, the method name taken by reflection, the exception text and its
                // source. It is shown to the user and then written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the report picker and the print sort order. Each text in cmbPrintList is a routing
        /// key that btnPrintNew_Click compares word for word, so renaming an item here changes
        /// which print routine runs.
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
                // Separator entries have no branch of their own in btnPrintNew_Click, so choosing
                // one falls through to Print_InvoiceListNew_Working with its default report.
                cmbPrintList.Items.Add("-------------");
                cmbPrintList.Items.Add("GST Summary");
                cmbPrintList.Items.Add("GST Summary-Details");
                cmbPrintList.Items.Add("GST Summary-HSNDetails");
                cmbPrintList.Items.Add("TCS Summary");
                cmbPrintList.Items.Add("-------------");
                cmbPrintList.Items.Add("Cust Due List");

                // The starting report comes from the company INI key "DefaultrReport" in section
                // "Invoice" and falls back to "Invoice". Setting Text on this drop-down-list combo
                // selects the item with the same text.
                string strDefault = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "DefaultrReport", "Invoice");
                cmbPrintList.Text = strDefault;

                cmbOrderBy.Items.Clear();
                cmbOrderBy.Items.Add("Date");
                cmbOrderBy.Items.Add("InvNo");
                // Defaults the order to "Date". The list print routines turn this text into "D"
                // for date and "N" for anything else.
                cmbOrderBy.Text = cmbOrderBy.Items[0].ToString();
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Only "T" or "F" in the company INI changes the Preview box. Any other value, including
        /// the empty default, leaves it as it is, so preview stays off unless something else ticked
        /// it.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string myString = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "PrintPreview", "");
                if (myString == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (myString == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the sales accounts into cmbsales, with an added first entry "---ALL---" whose id
        /// is "0". Fill_InviceGridView passes that id as SalesId, so 0 stands for all sales
        /// accounts.
        /// </summary>
        public void fill_comboSales1()
        {
            try
            {
                System.Data.DataTable dt = new System.Data.DataTable();
                int NId = 0;
                // The row is added before the read so that, once the read has filled the table,
                // the code can overwrite row 0 with the all-accounts label and id.
                dt.Rows.Add();
                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpSales.ToString(), 0, 0, "0", "G", Program.oGlobal.GSTSalesRetrunAcc.ToString(), ref dt);
                dt.Rows[0]["am_accname"] = "---ALL---";
                dt.Rows[0]["am_accid"] = "0";
                if (dt.Rows.Count > 0)
                {
                    this.cmbsales.DisplayMember = "AM_AccName";
                    this.cmbsales.ValueMember = "AM_AccId";
                    this.cmbsales.DataSource = dt;
                }
                // NId stays 0, so the all-accounts entry is always selected after a refill.
                cmbsales.SelectedIndex = NId;
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs on every return to the form. It either refreshes one edited invoice, fully rebuilds
        /// the filters and grid, or reloads the grid with the current filters. In every path except
        /// the single-row refresh it then reinstalls the shared context menu for this grid.
        /// </summary>
        private void frmGInvoiceDravinixList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");


                // The Print button is shown again on every activation.
                btnPrintNew.Visible = true;

                // Return path from an edit: btnEdit_Click left GvId and intRow set, so only that
                // invoice is re-read and swapped into dt. Both values are then reset so the next
                // activation takes the normal path. This path returns before the context menu is
                // reinstalled.
                if (GvId != 0 && intRow >= 0)
                {
                    Update_FillGV();
                    GvId = 0;
                    intRow = -1;
                    return;
                }

                FilterFlag = "F";

                if (UpdateAFlag == "T")
                {

                    // Theme and rights are applied again because the rebuild below adds columns
                    // and items after Load applied them the first time.
                    Weldano.AmiTheme2016.ApplyTheme(this);
                    Program.oGlobal.UserStatus(this, Program.LstUserRights);


                    // The columns must exist before any data is bound, because the table is bound
                    // with AutoGenerateColumns turned off.
                    AddColumns();
                    this.Fill_ComboPrint();
                    this.Fill_ComboUser();
                    With_Address_CheckBox();
                    // Pressing Escape clicks btnCancel, which closes the form.
                    CancelButton = btnCancel;
                    // Period "M" starts the picker month-wise. Any other value, including the
                    // default "D", starts a date range that reaches back PeriodDays days (7 by
                    // default) within the current month. A PeriodDays value that is not a number
                    // makes int.Parse throw, which skips the rest of the setup and shows the
                    // error.
                    string strPeriod = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "Period", "D");
                    int intPeriodDays = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "PeriodDays", "7"));

                    // Both date bounds are first set to now in date-wise mode, and then the picker
                    // is switched to month-wise.
                    if (strPeriod == "M")
                    {
                        // Datewise
                        amPeriod.FromDate = Convert.ToDateTime(DateTime.Now);
                        amPeriod.ToDate = Convert.ToDateTime(DateTime.Now);
                        amPeriod.Period = "DATEWISE";

                        // Monthwise
                        amPeriod.Period = "MONTHWISE";
                    }
                    else
                    {
                        // Datewise
                        amPeriod.Period = "DATEWISE";
                        // Example: with PeriodDays 7, day 20 of a month gives a start of day 13 of
                        // the same month. On day 7 or earlier the start is the 1st, because the
                        // test is strictly greater, so the range never reaches into the previous
                        // month.
                        string myMonth, myYear, myFromDate;
                        myMonth = (DateTime.Now.Month).ToString();
                        myYear = (DateTime.Now.Year).ToString();
                        int myDay = DateTime.Now.Day;
                        if (myDay > intPeriodDays)
                        {
                            myFromDate = (myDay - intPeriodDays).ToString() + "/" + myMonth + "/" + myYear;
                        }
                        else
                        {
                            myFromDate = "01/" + myMonth + "/" + myYear;
                        }
                        // The start date is built as a day/month/year string and read with
                        // that exact pattern, so the machine culture does not change it.
                        amPeriod.FromDate = DateTime.ParseExact(myFromDate, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        amPeriod.ToDate = DateTime.Now;
                    }

                    // The texts of these entries are compared in Fill_InviceGridView. The first
                    // entry of each combo stands for no filter.
                    cmbCashCredit.Items.Clear();
                    cmbCashCredit.Items.Add("Cash/Credit");
                    cmbCashCredit.Items.Add("Cash");
                    cmbCashCredit.Items.Add("Credit");
                    cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

                    // This combo is hidden in the form layout but is still read by the filter. It
                    // therefore stays on its first entry, which maps to an empty LocalOutStation
                    // value.
                    cmbLocalOutStation.Items.Clear();
                    cmbLocalOutStation.Items.Add("Local & OutStation");
                    cmbLocalOutStation.Items.Add("Local");
                    cmbLocalOutStation.Items.Add("OutStation");
                    cmbLocalOutStation.Text = cmbLocalOutStation.Items[0].ToString();

                    // The chosen text is passed as GstInvoiceType, except "--ALL--", which becomes
                    // an empty string. Print_GSTSummary also uses it as the report sub-header.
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



                    // Selecting the first sales entry here fires cmbSales_SelectedIndexChanged,
                    // but FilterFlag is still "F", so no reload happens.
                    fill_comboSales1();

                    // Apart from the first entry, each label text is passed as BillType exactly as
                    // shown, so the data layer has to recognise these exact strings.
                    cmbPaidType.Items.Clear();
                    cmbPaidType.Items.Add("----All Bills----");
                    cmbPaidType.Items.Add("Paid Bills");
                    cmbPaidType.Items.Add("PartPaid Bills");
                    cmbPaidType.Items.Add("UnPaid Bills");
                    cmbPaidType.Items.Add("Fully UnPaid Bills");
                    cmbPaidType.Items.Add("Due Bills");
                    cmbPaidType.Items.Add("ManualClear Bill");
                    cmbPaidType.Text = cmbPaidType.Items[0].ToString();

                    Fill_PrintPreview_CheckBox();

                    // First load with every control now at its default value.
                    Fill_InviceGridView();

                    FilterFlag = "T";
                }
                else
                {
                    // Reload without rebuilding the controls; the flag goes back to "T" so the
                    // following activation rebuilds them again.
                    UpdateAFlag = "T";
                    Fill_InviceGridView();
                }

                // The global context menu is shared between forms. It is cleared and refilled on
                // each activation so that its items call this form's handlers, and is then
                // attached to this grid.
                amPeriod.Focus();
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&SMS", global::ABM_6.Properties.Resources.SMS, new System.EventHandler(this.btnSMSSeviceNew_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", global::ABM_6.Properties.Resources.Edit, new System.EventHandler(this.btnEdit_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", global::ABM_6.Properties.Resources.Delete, new System.EventHandler(this.btnDelete_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Print", global::ABM_6.Properties.Resources.Print, new System.EventHandler(this.btnPrintNew_Click));
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;

                // Set here as well so the plain-reload path also leaves the change handlers
                // active.
                FilterFlag = "T";
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        /// <summary>
        /// Copies every filter control into ObjInvoiceFilter and then calls FillGV. The order of
        /// the steps does not matter, but every field has to be set on each call, because the
        /// filter object is reused between loads.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                // The local SDate and EDate hide the form fields of the same names. Only strSDate
                // and strEDate are stored on the form.
                DateTime SDate = amPeriod.FromDate;
                strSDate = SDate.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = SDate;
                DateTime EDate = amPeriod.ToDate;
                strEDate = EDate.ToString("yyyy-MM-dd");

                // A payment-days value moves the upper date bound to the due date minus that many
                // days. Example: due date the 30th with 15 days gives ToDate the 15th, so only
                // bills dated 15 or more days before the due date are listed. "0" or an empty box
                // keeps the period's ToDate.
                if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0")
                {
                    int DueDatesDays = int.Parse(txtPaymentDays.Text.ToString());
                    EDate = dtpDueDate.Value;
                    EDate = EDate.AddDays(-DueDatesDays);
                }
                ObjInvoiceFilter.ToDate = EDate;
                // DueDate is always sent, even when no payment days are entered.
                ObjInvoiceFilter.DueDate = dtpDueDate.Value;

                // This form has no amount range controls, so both bounds are always sent as -1.
                ObjInvoiceFilter.AmountFrom = -1;
                ObjInvoiceFilter.AmountTo = -1;

                // The list order comes from the INI key "OrderFlag" (default "D"), not from
                // cmbOrderBy, which only affects printing.
                ObjInvoiceFilter.OrderByFlag = INIAccess.INIRead(
                    Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "OrderFlag", "D");

                // The "User" entry added by Fill_ComboUser means no user filter and is sent as 0.
                // Any other entry supplies its AmisysItem value as the user id.
                if (CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((AmisysItem)CmbUser.SelectedItem).Value;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }

                string stInvoice = "";
                string invStart = "0";
                string invLast = "0";
                // Invoice number input is either a single number or a range written "a-b".
                // Example: "10-25" gives start 10 and end 25, and "25-10" is swapped to the same
                // range. "-5" leaves start at "0", and "5-" leaves end at "0" and is then swapped,
                // so both give 0 to 5. Each bound is turned into a stored number by
                // GetInvoiceNumber.
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    string invwithmonth = txtInvoiceNo.Text.ToString();
                    if (invwithmonth.Contains("-") == true)
                    {
                        int strlenth = invwithmonth.Length;
                        int lno = invwithmonth.IndexOf("-");
                        if (lno > 0) invStart = invwithmonth.Substring(0, lno);

                        if (strlenth != (lno + 1)) invLast = invwithmonth.Substring(lno + 1);
                        string swt = "";
                        // Swaps the bounds when they were typed in reverse, so the start is never
                        // above the end.
                        if (long.Parse(invStart) > int.Parse(invLast))
                        {
                            swt = invStart;
                            invStart = invLast;
                            invLast = swt;
                        }
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(invStart));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(invLast));
                    }
                    else
                    {
                        // A single number becomes a range whose start and end are the same.
                        invStart = txtInvoiceNo.Text;
                        invLast = txtInvoiceNo.Text;
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(invStart));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(invLast));
                    }
                }
                else
                {
                    stInvoice = "";
                    ObjInvoiceFilter.InvoiceNo = stInvoice;
                }

                // SelId of the customer picker is 0 when no customer is chosen.
                ObjInvoiceFilter.CustId = alstFilter.SelId;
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
                
                // Maps the display text to the one-letter code the filter expects: "L", "O", or
                // empty for both.
                if (cmbLocalOutStation.Text=="Local")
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


                // Ticks are lost when the grid is rebound, so Select All is cleared to match.
                chkSelectAll.Checked = false;

                // SelectedValue is the AM_AccId of the chosen sales account. The all-accounts
                // entry gives "0".
                ObjInvoiceFilter.SalesId = long.Parse(cmbsales.SelectedValue.ToString());
                // Both month fields come from the period picker and are sent even in date-wise
                // mode.
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;
                ObjInvoiceFilter.CommAccId = Program.oGlobal.CommissionAcc;


                FillGV(ObjInvoiceFilter);
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Rebuilds the grid columns from the saved layout in section "DBSalesGInvoiceList".
        /// AutoGenerateColumns is off, so only those columns are shown when dt is bound, and any
        /// column name used elsewhere in this form must come from that layout.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Columns.Clear();

                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;


                AmiGridView.SetGridViewList("DBSalesGInvoiceList", ref dataGridView1, "T");

                dataGridView1.AllowUserToDeleteRows = false;
                dataGridView1.AutoGenerateColumns = false;
                // The trailing new row is kept on purpose, overriding the layout's setting.
                // Set_Color_CalculateTotal writes the column totals into the last row, and the
                // loops over invoices stop one short of Rows.Count to skip it.
                dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same rule as the Preview box: only "T" or "F" in the INI key "WithAddress" changes the
        /// box, so with any other value the box stays ticked as set in the form layout.
        /// </summary>
        public void With_Address_CheckBox()
        {
            try
            {
                string myString = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "WithAddress", "");
                if (myString.ToString() == "T")
                {
                    ChkWithAddress.Checked = true;
                }
                else if (myString.ToString() == "F")
                {
                    ChkWithAddress.Checked = false;
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Picks one invoice, refuses it when its grid colours or data checks forbid editing, and
        /// opens the GST invoice entry form on it in edit mode.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");


                int intSelRecs = 0;
                // CurrentRowFlag "T" means actions use the ticked rows; otherwise they use the
                // highlighted row.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // Fills intSelRecs, GvId and intRow from the ticked rows, and stops counting
                    // at the second tick.
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);

                    // Anything other than exactly one tick is refused. All ticks are cleared and
                    // the cursor goes back to the first cell of the current row.
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int n = 0; n < dataGridView1.Rows.Count; n++)
                        {
                            dataGridView1[0, n].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    // The last grid row holds the totals, so choosing it does nothing.
                    if (dataGridView1.CurrentRow == null) { return; }
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    { return; }
                }

                // A light yellow background on column 1 marks a bill from another year (see
                // Set_Color_CalculateTotal). The colours are compared through their names.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == System.Drawing.Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }

                // A bill with an agent commission id above 0 cannot be edited.
                if (Convert.ToInt64(dataGridView1["AgentCommId", intRow].Value.ToString()) > 0)
                {
                    MessageBox.Show(" You can not  Edit This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // A true result means an amount has been received against the bill; the user may
                // still go ahead after confirming.
                bool rslt = Program.ObjInvoiceDL.Validate_InvoiceEdit(GvId);
                if (rslt == true)
                {
                    DialogResult ans = MessageBox.Show("Amount Received against this bill." + Environment.NewLine + "  You Want Edit This Record", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (ans == DialogResult.No)
                    {
                        return;
                    }
                }

                // A true result refuses the edit and points the user to another invoice list.
                rslt = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId );
                if (rslt == true )
                {
                    LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + Environment.NewLine;
                    LogMessage += " To edit or Delete this record please go to Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                string strInvno = dataGridView1["IM_StrInvNo", intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + strInvno);


                // The entry form is shown without blocking and then filled with the invoice's
                // data. GvId and intRow stay set, so when focus returns here Activated refreshes
                // just this row.
                frmGInvoiceDravinixNew obj1 = new frmGInvoiceDravinixNew();
                obj1.SaveFlag = "Edit";
                obj1.Flag = "N";
                obj1.GvId = Convert.ToInt64(GvId.ToString());

                obj1.MdiParent = this.MdiParent;
                obj1.Show();
                obj1.Fill_ControlsWithData(GvId);


                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the invoices that match the filter into a new table, binds it and applies the
        /// colours and totals. TaxTypeId is always set to 10 and the id argument is 0, so the read
        /// returns the whole filtered list.
        /// </summary>
        public void FillGV(InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                dt = new System.Data.DataTable();
                ObjInvoiceFilter.TaxTypeId = 10;
                Program.ObjInvoiceDL.ReadAll_InvoiceList_UPl(ref dt, ObjInvoiceFilter, 0);

                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                Set_Color_CalculateTotal();


            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sets each invoice row's background and Flag value from its payment fields, marks special
        /// rows, writes the column sums into the last row and puts the cursor back on a row. Any
        /// exception ends the method without a message, because its catch block is empty.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {
                // Stops before the last row, which is the totals row.
                for (int k = 0; k < dataGridView1.Rows.Count - 1; k++)
                {
                    if ((dataGridView1.Rows.Count - 1) != k)
                    {
                        // DueDays is the number of whole days since the invoice date, counted only
                        // for rows with money still pending. Example: a bill dated 10 days and a
                        // few hours ago shows 10, because TimeSpan.Days drops the part of a day.
                        if (Convert.ToDouble(dataGridView1["PendingAmt", k].Value.ToString()) != 0)
                        {
                            TimeSpan ts = DateTime.Now - Convert.ToDateTime(dataGridView1["IM_Date", k].Value.ToString());
                            int iDays = 0;
                            iDays = ts.Days;
                            dataGridView1["DueDays", k].Value = iDays.ToString();
                        }

                        // Clear. No Red Colour
                        if (Convert.ToDouble(dataGridView1["PendingAmt", k].Value.ToString()) <= 0)
                        {
                            dataGridView1.Rows[k].DefaultCellStyle.BackColor = Color.LightGreen;
                            dataGridView1["Flag", k].Value = "C";
                        }
                        else if (dataGridView1["IM_CashCredit" ,k].Value.ToString() == "Cash")
                        {
                            dataGridView1.Rows[k].DefaultCellStyle.BackColor = Color.LightGreen;
                            dataGridView1["Flag", k].Value = "C";
                        }
                        else if (Convert.ToDouble(dataGridView1["SRAmt", k].Value.ToString()) > 0)
                        {
                            dataGridView1.Rows[k].DefaultCellStyle.BackColor = Color.LightBlue;
                            dataGridView1["Flag", k].Value = "P";
                        }
                        else if (Convert.ToDouble(dataGridView1["RcvdAmount", k].Value.ToString()) > 0)
                        {
                            dataGridView1.Rows[k].DefaultCellStyle.BackColor = Color.LightBlue;
                            dataGridView1["Flag", k].Value = "P";
                        }

                        else if (Convert.ToDouble(dataGridView1["SRAmt", k].Value.ToString()) > 0)
                        {
                            dataGridView1.Rows[k].DefaultCellStyle.BackColor = Color.LightBlue;
                            dataGridView1["Flag", k].Value = "P";
                        }
                        else
                        {
                            dataGridView1.Rows[k].DefaultCellStyle.BackColor = Color.LightPink;
                            dataGridView1["Flag", k].Value = "F";
                        }

                        // A manually cleared bill always ends sea green with Flag "C", whatever
                        // the rules above chose.
                        if (dataGridView1["IM_RMClear", k].Value.ToString() == "T")
                        {
                            dataGridView1.Rows[k].DefaultCellStyle.BackColor = Color.LightSeaGreen;
                            dataGridView1["Flag", k].Value = "C";
                        }

                        // A row with a sales return gets dark blue with white text on its first
                        // eight cells, on top of the row colour set above.
                        if (Convert.ToDouble(dataGridView1["SRAmt", k].Value.ToString()) > 0)
                        {
                            dataGridView1.Rows[k].Cells[0].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[k].Cells[1].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[k].Cells[2].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[k].Cells[3].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[k].Cells[4].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[k].Cells[5].Style.BackColor = Color.DarkBlue;

                            dataGridView1.Rows[k].Cells[6].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[k].Cells[7].Style.BackColor = Color.DarkBlue;

                            dataGridView1.Rows[k].Cells[0].Style.ForeColor = Color.White;
                            dataGridView1.Rows[k].Cells[1].Style.ForeColor = Color.White;
                            dataGridView1.Rows[k].Cells[2].Style.ForeColor = Color.White;
                            dataGridView1.Rows[k].Cells[3].Style.ForeColor = Color.White;
                            dataGridView1.Rows[k].Cells[4].Style.ForeColor = Color.White;
                            dataGridView1.Rows[k].Cells[5].Style.ForeColor = Color.White;

                            dataGridView1.Rows[k].Cells[6].Style.ForeColor = Color.White;
                            dataGridView1.Rows[k].Cells[7].Style.ForeColor = Color.White;
                        }

                        // The yellow-green AgentName cell is the mark that
                        // Get_Selected_PaidInvoices tests for bills with agent commission.
                        if (Convert.ToInt64(dataGridView1["AgentCommId", k].Value.ToString()) > 0)
                        {
                            dataGridView1["AgentName", k].Style.BackColor = Color.YellowGreen;
                        }

                        // A bill from a year other than Program.CurrentYear gets light yellow on
                        // its first four cells. Edit, delete and manual clear read this colour
                        // from column 1 or 3 to block such rows.
                        if (dataGridView1["IM_Year", k].Value.ToString() != Program.CurrentYear)
                        {
                            dataGridView1[0, k].Style.BackColor = Color.LightYellow;
                            dataGridView1[1, k].Style.BackColor = Color.LightYellow;
                            dataGridView1[2, k].Style.BackColor = Color.LightYellow;
                            dataGridView1[3, k].Style.BackColor = Color.LightYellow;
                            
                            dataGridView1.Rows[k].Cells[0].Style.ForeColor = Color.Black;
                            dataGridView1.Rows[k].Cells[1].Style.ForeColor = Color.Black;
                            dataGridView1.Rows[k].Cells[2].Style.ForeColor = Color.Black;
                            dataGridView1.Rows[k].Cells[3].Style.ForeColor = Color.Black;
                        }



                    }
                }
                // Each total is summed over the whole of dt, not just the visible rows. Compute
                // returns DBNull for an empty table, and its text is "", so an empty list leaves
                // the totals row blank.
                if ((dt.Compute("Sum(IM_GTotalAmt01)", "")) != null
                    && (dt.Compute("Sum(IM_GTotalAmt01)", "").ToString()) != "")
                {
                    dataGridView1["IM_GTotalAmt01", dataGridView1.Rows.Count - 1].Value = (dt.Compute("Sum(IM_GTotalAmt01)", ""));
                }
                if ((dt.Compute("Sum(IM_GDiscAmt)", "")) != null
                    && (dt.Compute("Sum(IM_GDiscAmt)", "").ToString()) != "")
                {
                    dataGridView1["IM_GDiscAmt", dataGridView1.Rows.Count - 1].Value = (dt.Compute("Sum(IM_GDiscAmt)", ""));
                }
                if ((dt.Compute("Sum(IM_GTaxable)", "")) != null
                    && (dt.Compute("Sum(IM_GTaxable)", "").ToString()) != "")
                {
                    dataGridView1["IM_GTaxable", dataGridView1.Rows.Count - 1].Value = (dt.Compute("Sum(IM_GTaxable)", ""));
                }

                if ((dt.Compute("Sum(IM_GCGST)", "")) != null
                    && (dt.Compute("Sum(IM_GCGST)", "").ToString()) != "")
                {
                    dataGridView1["IM_GCGST", dataGridView1.Rows.Count - 1].Value = (dt.Compute("Sum(IM_GCGST)", ""));
                }
                if ((dt.Compute("Sum(IM_GSGST)", "")) != null
                    && (dt.Compute("Sum(IM_GSGST)", "").ToString()) != "")
                {
                    dataGridView1["IM_GSGST", dataGridView1.Rows.Count - 1].Value = (dt.Compute("Sum(IM_GSGST)", ""));
                }
                if ((dt.Compute("Sum(IM_GIGST)", "")) != null
                    && (dt.Compute("Sum(IM_GIGST)", "").ToString()) != "")
                {
                    dataGridView1["IM_GIGST", dataGridView1.Rows.Count - 1].Value = (dt.Compute("Sum(IM_GIGST)", ""));
                }

                //IM_GST
                if ((dt.Compute("Sum(IM_GST)", "")) != null
                    && (dt.Compute("Sum(IM_GST)", "").ToString()) != "")
                {
                    dataGridView1["IM_GST", dataGridView1.Rows.Count - 1].Value = (dt.Compute("Sum(IM_GST)", ""));
                }

                if ((dt.Compute("Sum(IM_BillAmt)", "")) != null
                    && (dt.Compute("Sum(IM_BillAmt)", "").ToString()) != "")
                {
                    dataGridView1["IM_BillAmt", dataGridView1.Rows.Count - 1].Value = (dt.Compute("Sum(IM_BillAmt)", ""));
                }
                if ((dt.Compute("Sum(RcvdAmount)", "")) != null
                    && (dt.Compute("Sum(RcvdAmount)", "").ToString()) != "")
                {
                    dataGridView1["RcvdAmount", dataGridView1.Rows.Count - 1].Value = (dt.Compute("Sum(RcvdAmount)", ""));
                }
                if ((dt.Compute("Sum(PendingAmt)", "")) != null
                    && (dt.Compute("Sum(PendingAmt)", "").ToString()) != "")
                {
                    dataGridView1["PendingAmt", dataGridView1.Rows.Count - 1].Value = (dt.Compute("Sum(PendingAmt)", ""));
                }

                if ((dt.Compute("Sum(SRAmt)", "")) != null
                    && (dt.Compute("Sum(SRAmt)", "").ToString()) != "")
                {
                    dataGridView1["SRAmt", dataGridView1.Rows.Count - 1].Value = (dt.Compute("Sum(SRAmt)", ""));
                }

                // The quantity totals are written only if the saved layout has those columns; the
                // other totals assume their columns exist.
                if ((dt.Compute("Sum(Pcs)", "")) != null
                    && (dt.Compute("Sum(Pcs)", "").ToString()) != "")
                {
                    if (dataGridView1.Columns.Contains("Pcs"))
                    {
                        dataGridView1["Pcs", dataGridView1.Rows.Count - 1].Value = (dt.Compute("Sum(Pcs)", ""));
                    }
                }
                

                if ((dt.Compute("Sum(IM_PCS)", "")) != null
                    && (dt.Compute("Sum(IM_PCS)", "").ToString()) != "")
                {
                    if (dataGridView1.Columns.Contains("IM_PCS"))
                    {
                        dataGridView1["IM_PCS", dataGridView1.Rows.Count - 1].Value = (dt.Compute("Sum(IM_PCS)", ""));
                    }
                }

                if ((dt.Compute("Sum(IM_MTRS)", "")) != null
                    && (dt.Compute("Sum(IM_MTRS)", "").ToString()) != "")
                {
                    if (dataGridView1.Columns.Contains("IM_MTRS"))
                    {
                        dataGridView1["IM_MTRS", dataGridView1.Rows.Count - 1].Value = (dt.Compute("Sum(IM_MTRS)", ""));
                    }
                }


                dataGridView1.Focus();
                // Total Row BackColour
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
                // Both branches reselect a row after a refresh. If GvId is set, the row is found
                // again by id, because sorting or re-importing can move it.
                if (intRow >= 0)
                {
                    // If no row in dt has that id, the Select result is empty and reading its
                    // first element throws, which ends the method through the empty catch.
                    if (GvId > 0)
                    {
                        DataRow[] Mydr1 =
                            dt.Select("IM_Id = " + GvId.ToString());
                        intRow = dt.Rows.IndexOf(Mydr1[0]);

                        // The index found in dt is used directly as the grid row index.
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                    }
                    else
                    {
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                        // -1 marks that no reselection is pending.
                        intRow = -1;
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Re-reads only the invoice GvId with the last filter and swaps it into dt, then sorts by
        /// date and invoice number and rebinds the grid. The invoice must already be a row of dt,
        /// because the old row is found by id before it is removed. There is no catch block here,
        /// so errors reach the caller's handler.
        /// </summary>
        public void Update_FillGV()
        {
            DataTable dtnew = new System.Data.DataTable();
            Program.ObjInvoiceDL.ReadAll_InvoiceList_GST(ref dtnew, ObjInvoiceFilter, GvId);
            // When the read returns nothing, dt is left as it was but is still re-sorted and
            // rebound below.
            if (dtnew.Rows.Count > 0)
            {
                DataRow[] Mydr1 =
                    dt.Select("IM_Id='" + GvId + "'");


                int intno = dt.Rows.IndexOf(Mydr1[0]);

                dt.Rows.RemoveAt(intno);
                // ImportRow adds the fresh row at the end of the table; the sort below puts it
                // back in date order.
                dt.ImportRow(dtnew.Rows[0]);
            }
            DataView dv = new DataView(dt);
            // The grid order after a single-row refresh is date then invoice number, which may
            // differ from the order set by OrderFlag on a full load.
            dv.Sort = " IM_date Asc, IM_InvoiceNo Asc";
            dt = dv.ToTable();

            dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            dataGridView1.DataSource = dt;
            Set_Color_CalculateTotal();


        }

        /// <summary>
        /// Deletes GvId in the data layer first, then removes its row from dt instead of reloading
        /// the list. GvId is reset before recolouring, so the reselection in
        /// Set_Color_CalculateTotal uses the old intRow. Example: deleting row 4 of 10 puts the
        /// cursor on the new row 4, which used to be row 5.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                Program.ObjInvoiceDL.DeleteInvoice(GvId,false);
                LogMessage = "Record Deleted Successfully.";

                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);
           
                // Delete DataRow//
                DataRow[] Mydr1 =
                    dt.Select("IM_Id='" + GvId + "'");

                int intno = dt.Rows.IndexOf(Mydr1[0]);
                dt.Rows.RemoveAt(intno);
                DataView dv = new DataView(dt);
                dv.Sort = " IM_date Asc, IM_InvoiceNo Asc";
                dt = dv.ToTable();

                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;

                GvId = 0;

                Set_Color_CalculateTotal();
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Picks one invoice the same way as btnEdit_Click, runs the blocking checks, and deletes
        /// it only after the user confirms.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");


                int intSelRecs = 0;

                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);

                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int n = 0; n < dataGridView1.Rows.Count; n++)
                        {
                            dataGridView1[0, n].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];

                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null) { return; }
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    { return; }
                }

                // Bills from another year, marked light yellow in column 1, cannot be deleted.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == System.Drawing.Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }

                // A credit bill with an amount above 0 and Flag "C" or "P" is refused, so of these
                // only fully unpaid "F" bills can go. Example: a credit bill with 200 received is
                // "P" and refused, while a cash bill passes this check. A manually cleared credit
                // bill also carries "C" and is refused.
                if(Convert.ToDouble(dataGridView1["IM_BillAmt", intRow].Value.ToString()) > 0)
                {
                    if ((dataGridView1["Flag", intRow].Value.ToString() == "C" || dataGridView1["Flag", intRow].Value.ToString() == "P")
                             && dataGridView1["IM_CashCredit", intRow].Value.ToString() != "Cash")
                    {
                        LogMessage = "User can not delete this record";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        return;
                    }
                }

                if (Convert.ToInt64(dataGridView1["AgentCommId", intRow].Value.ToString()) > 0)
                {
                    LogMessage = "User can not delete this record ... Agent Commission Generated";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                // A true result means the data layer forbids the delete.
                bool rslt = Program.ObjInvoiceDL.Validate_InvoiceDelete(GvId.ToString());
                if (rslt == true)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                // Same data check as in btnEdit_Click: such invoices can only be changed from
                // another list.
                rslt = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);
                if (rslt == true)
                {
                    LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + Environment.NewLine;
                    LogMessage += " To edit or Delete this record please go to Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                string strInvno = dataGridView1["IM_StrInvNo", intRow].Value.ToString();

                
                DialogResult dr = MessageBox.Show("Are You sure want to delete This Invoice No : " + strInvno + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (dr)
                {
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                        break;
                }
                // Reset whatever the user answered, so a later activation does not mistake this id
                // for a pending edit.
                GvId = 0;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Collects the ticked invoices, runs the data layer's per-invoice print step for each, and
        /// then opens or directly prints the report chosen by PrintFlag. Any ticked row whose
        /// column 5 is empty or says "reference" stops the whole print before anything is staged.
        /// </summary>
        public void Read_InvoiceData_ToPrint(string PrintFlag)
        {
            try
            {
                int intCount = dataGridView1.Rows.Count;
                string strIds2 = "";
                string strIds = "";
                List<Int64> lstIDs = new List<Int64>();

                System.Windows.Forms.DataGridViewRow CuorRow = new DataGridViewRow();
                CuorRow = dataGridView1.CurrentRow;
                // The current row must exist, because its index is read without a null check.
                intRow = CuorRow.Index;
                for (int ii = 0; ii < intCount; ii++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, ii].Value) == true)
                    {

                        if (dataGridView1[5, ii].Value != null && dataGridView1[5, ii].Value.ToString() != "reference")
                        {
                            lstIDs.Add(Int64.Parse(dataGridView1["IM_Id", ii].Value.ToString()));
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }

                if (lstIDs.Count == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Please select one record.", "Information", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }


                int intActCount = lstIDs.Count;
                // The report staging data is cleared before the loop adds each invoice through
                // Print or Print_InvoiceList.
                int Retval = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice objBI = new ABM6_Invoice.Defination.Invoice();

                char lChkWithAddress = 'T';

                // With InvTypeOption "T" an invoice print first asks for the copy type and report.
                // If both come back empty, the user cancelled and nothing is printed.
                strIds2 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");

                if (PrintFlag == "Invoice")
                {
                    if (strIds2.ToString() == "T")
                    {
                        ABM_6.Forms.Invoice.frmInvoiceType ofrmInvoice_Type = new ABM_6.Forms.Invoice.frmInvoiceType();
                        ofrmInvoice_Type.ShowDialog();

                        Originaldup = Program.oGlobal.InvoiceType;
                        strIds = Program.oGlobal.ReportName;
                        if (Originaldup == "" && strIds == "")
                        {
                            return;
                        }
                    }
                }
                else
                {
                    // All print types other than "Invoice" are staged as the original copy.
                    Originaldup = "Original";
                }




                for (int j = 0; j < intActCount; j++)
                {
                    Int64 Itemp = Convert.ToInt64(lstIDs[j].ToString());

                    objBI = Program.ObjInvoiceDL.Read_InvoiceNew(Itemp);

                    // The with-address choice is passed as the character 'Y' or 'N'.
                    if (ChkWithAddress.Checked == true)
                    {
                        lChkWithAddress = 'Y';
                    }
                    else
                    {
                        lChkWithAddress = 'N';
                    }

                    if (PrintFlag == "InvoiceList")
                    {
                        Retval = Program.ObjInvoiceDL.Print_InvoiceList(objBI, Originaldup,
                            lChkWithAddress, PrintFlag);
                    }
                    else
                    {
                        Retval = Program.ObjInvoiceDL.Print(objBI, Originaldup,
                            lChkWithAddress, PrintFlag);
                    }


                }
                if (intActCount == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (intActCount != 0)
                {
                    Reports.Master.rptViewerCustomer frm = new Reports.Master.rptViewerCustomer();
                    // The report file depends on PrintFlag. For "Invoice" the name chosen in the
                    // type dialog is used; both "Challan" and "Packing Slip" use ChallanNew.rpt.
                    if (PrintFlag == "Challan")
                    {
                        frm.ReportName = "ChallanNew.rpt";
                        strIds = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        frm.ReportName = "Transport.rpt";
                        strIds = "Transport.rpt";
                    }
                    else if (PrintFlag == "InvoiceList")
                    {
                        frm.ReportName = "InvoiceList.rpt";
                        strIds = "InvoiceList.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        frm.ReportName = "ChallanNew.rpt";
                        strIds = "ChallanNew.rpt";
                    }
                    else
                    {
                        frm.ReportName = strIds.ToString();
                    }
                    frm.ReportPath = Program.oGlobal.RptPath;
                    // The viewer gets three parameter fields, and item[0] carries this machine's
                    // id, which both the preview and the direct print receive.
                    frm.ParameterFieldCount = 3;
                    string[] item = new string[10];
                    item[0] = Program.oGlobal.MacId.ToString();


                    if (!chkPrintPreview.Checked)
                    {
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strIds, Program.oGlobal.RptPath, 3, item);
                    }
                    else if (chkPrintPreview.Checked)
                    {
                        frm.item[0] = Program.oGlobal.MacId.ToString();
                        frm.Show();
                    }
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns the IM_Id values of the ticked, visible rows joined by commas, and puts their
        /// count in intSelRecs. Example: ticked ids 12 and 15 give "12,15" and a count of 2; with
        /// no ticks it returns "" and 0. On error it returns null.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int intCount = dataGridView1.Rows.Count;
                string strIDs = "";
                long retval = 0;
                intSelRecs = 0;
                for (int ii = 0; ii < intCount; ii++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, ii].Value) == true)
                    {
                        retval = 0;
                        if (dataGridView1.Rows[ii].Visible == true)
                        {
                            retval = Int64.Parse(dataGridView1["IM_Id", ii].Value.ToString());
                            strIDs = strIDs + retval.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    strIDs = strIDs.Substring(0, strIDs.Length - 1);
                }
                else
                {
                    strIDs = "";
                }
                return strIDs;
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Same list as Get_Selected_Invoices, and also sets Result to true when any picked bill is
        /// not cleared ("C") or has the agent commission mark. Result is only ever set to true
        /// here, so the caller must pass it in as false.
        /// </summary>
        public string Get_Selected_PaidInvoices(ref int intSelRecs,ref bool Result)
        {
            try
            {
                int intCount = dataGridView1.Rows.Count;
                string strIDs = "";
                long retval = 0;
                intSelRecs = 0;
                for (int ii = 0; ii < intCount; ii++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, ii].Value) == true)
                    {
                        retval = 0;
                        if (dataGridView1.Rows[ii].Visible == true)
                        {
                            if (dataGridView1["Flag", ii].Value.ToString() != "C" || dataGridView1["AgentName", ii].Style.BackColor == System.Drawing.Color.YellowGreen)
                            {
                                Result = true;
                            }

                            retval = Int64.Parse(dataGridView1["IM_Id", ii].Value.ToString());
                            strIDs = strIDs + retval.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    strIDs = strIDs.Substring(0, strIDs.Length - 1);
                }
                else
                {
                    strIDs = "";
                }
                return strIDs;
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }


        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints the transport report for the ticked invoices and then clears every tick, whether
        /// or not the print succeeded.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("Transport");
                int intCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < intCount; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }  
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills the user combo with a leading "User" entry of value 0, followed by each user from
        /// Program.lstUser with that user's id as its value.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();

                CmbUser.Items.Add(new AmisysItem("User", 0));

                if (Program.lstUser.Count > 0)
                {
                    for (int i = 0; i < Program.lstUser.Count; i++)
                    {
                        CmbUser.Items.Add(new AmisysItem(Program.lstUser[i].User__UM_User.ToString(), Program.lstUser[i].ID__UM_Id));
                    }
                }
                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void gbMain_Enter(object sender, EventArgs e)
        {

        }
        private void cmbSearch_TextChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Clears the chosen customer, so the next reload is not filtered by customer.
        /// </summary>
        private void cmbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                alstFilter.SelId = 0;
                alstFilter.SelText = "";
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void pnlFilter_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Sets the position and source of the customer list before it opens. The position is a
        /// fixed offset from gbWork, and the list is limited to the customer group under section
        /// "UserAccountList12".
        /// </summary>
        private void alstFilter_ShowList()
        {
            try
            {
                alstFilter.X_Axis = gbWork.Location.X + 430;
                alstFilter.Y_Axis = gbWork.Location.Y + 96;
                alstFilter.objCmp = Program.MyCmp2;
                alstFilter.strSectionName = "UserAccountList12"; 
                alstFilter.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Choosing a customer reloads at once; unlike the combo handlers, this does not check
        /// FilterFlag.
        /// </summary>
        private void alstFilter_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Click runs after the box has toggled, so Checked already shows the new state. Every row
        /// except the totals row is ticked (1) or unticked (0).
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkSelectAll.Checked == true)
                {
                    int intCount = dataGridView1.Rows.Count;
                    for (int i = 0; i < intCount - 1; i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    int intCount = dataGridView1.Rows.Count;
                    for (int i = 0; i < intCount - 1; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the LR number dialog for the current row and then refreshes that invoice. If the
        /// current row is the totals row, GvId keeps whatever value it had before.
        /// </summary>
        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow CuorRow = new DataGridViewRow();
                CuorRow = dataGridView1.CurrentRow;
                intRow = CuorRow.Index;
                if (intRow != dataGridView1.Rows.Count - 1)
                {
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                new ABM_6.Forms.Invoice.frmUpdateLRNo()
                {
                    SaveFlag = "Edit",
                    Flag = "N",
                    ItemId = Convert.ToInt64(GvId.ToString())
                }.ShowDialog();
                Update_FillGV();
                GvId = 0;
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter in the customer picker moves focus to the next control.
                if (e.KeyChar == '\r')
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// KeyPreview is on, so Enter pressed in almost any control reaches this handler and
        /// reloads the list with the current filters.
        /// </summary>
        private void frmGInvoiceDravinixList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("InvoiceList");
                int intCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < intCount; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Stages the ticked ids in the report table and prints InvoiceListNew.rpt, then clears all
        /// ticks. It returns early with a warning when nothing is ticked.
        /// </summary>
        public void Print_InvoiceListOld()
        {
            try
            {
                string strIds = "";
                DataGridViewRow CuorRow = new DataGridViewRow();
                CuorRow = dataGridView1.CurrentRow;
                intRow = CuorRow.Index;

                string strIDs = "";
                int intSelRecs = 0;
                strIDs = Get_Selected_Invoices(ref intSelRecs);
                if (intSelRecs <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int Retval = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                Retval = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strIDs);

                Reports.Master.rptViewerCustomer frm = new Reports.Master.rptViewerCustomer();
                frm.ReportName = "InvoiceListNew.rpt";
                strIds = "InvoiceListNew.rpt";
                frm.ReportPath = Program.oGlobal.RptPath;
                frm.ParameterFieldCount = 3;
                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();

                if (!chkPrintPreview.Checked)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strIds, Program.oGlobal.RptPath, 3, item);
                }
                else if (chkPrintPreview.Checked)
                {
                    frm.item[0] = Program.oGlobal.MacId.ToString();
                    frm.Show();
                }

                int intCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < intCount; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints list-style reports for the ticked, visible rows. It splits them by column 5 into
        /// normal rows and "reference" rows, and each non-empty group gets its own report: strIds
        /// for normal rows and strIds1 for reference rows. Example: ticking two normal bills and
        /// one reference bill opens both reports.
        /// </summary>
        public void Print_InvoiceListNew_Working()
        {
            try
            {
                string strIDs = "";
                string strIDss = "";

                DateTime SDate = amPeriod.FromDate;
                DateTime EDate = amPeriod.ToDate;

                int intCount = dataGridView1.Rows.Count - 1;

                int cntNRI = 0;
                int cntref = 0;
                Int64[] ArrNRI = new Int64[intCount];
                Int64[] ArrReff = new Int64[intCount];

                for (int ii = 0; ii < dataGridView1.Rows.Count; ii++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, ii].Value) == true)
                    {
                        Int64 retval = 0;

                        if (dataGridView1.Rows[ii].Visible == true)
                        {
                            if (dataGridView1[5, ii].Value != null && dataGridView1[5, ii].Value.ToString() == "reference")
                            {
                                retval = Int64.Parse(dataGridView1["IM_Id", ii].Value.ToString());
                                strIDss = strIDss + retval.ToString() + ",";
                                ArrReff[cntref] = retval;
                                cntref++;
                            }
                            else
                            {
                                retval = Int64.Parse(dataGridView1["IM_Id", ii].Value.ToString());
                                strIDs = strIDs + retval.ToString() + ",";
                                ArrNRI[cntNRI] = retval;
                                cntNRI++;
                            }
                        }
                    }
                }
                if (cntNRI == 0 && cntref == 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (strIDs.Length > 0)
                {
                    strIDs = strIDs.Substring(0, strIDs.Length - 1);
                }
                if (strIDss.Length > 0)
                {
                    strIDss = strIDss.Substring(0, strIDss.Length - 1);
                }

                string lChkWithAddress = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    lChkWithAddress = "Y";
                }
                else
                {
                    lChkWithAddress = "N";
                }

                string lChkWithPymtDays = "N";
                string lADOrderBy = "D";
                if (cmbOrderBy.Text == "Date")
                {
                    lADOrderBy = "D";
                }
                else
                {
                    lADOrderBy = "N";
                }

                string strIds = "";
                string strIds1 = "";

                // Report names are chosen by the print list text. Choices without a companion name
                // keep the default reference report, OPReferenceList1.rpt.
                strIds = "rptInvoiceList.rpt";
                strIds1 = "OPReferenceList1.rpt";
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    strIds = "rptCustomerWiseSummary.rpt";
                    strIds1 = "OPCustWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    strIds = "rptAgentWiseSummary.rpt";
                    strIds1 = "OPAgentWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Cust Due List")
                {
                    strIds = "rptCustDueList.rpt";
                    strIds1 = "OPInvoiceList1.rpt";
                }
                else if (cmbPrintList.Text == "Till Date Cust Due List")
                {
                    strIds = "rptTillDateCustomerDueList.rpt";
                }
                else if (cmbPrintList.Text == "CustWise Outstanding")
                {
                    strIds = "rptCustDueListL.rpt";
                    strIds1 = "OPrptCustomerDueListL.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise OutStanding")
                {
                    strIds = "rptAgentWiseDueList.rpt";
                    strIds1 = "OPrptAgentWiseDueList.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise CustList")
                {
                    strIds = "AgentCustSummary1.rpt";
                    strIds1 = "OPAgentCustSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent Summary")
                {
                    strIds = "AgentSummary1.rpt";
                    strIds1 = "OPAgentSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent Comm OutStanding")
                {
                    strIds = "GSTCommissionBillList.rpt";
                    strIds1 = "GSTCommissionBillList.rpt";
                }
                else if (cmbPrintList.Text == "Agent Comm Summary")
                {
                    strIds = "GSTCommissionBillSummary.rpt";
                    strIds1 = "GSTCommissionBillSummary.rpt";
                }
                else if (cmbPrintList.Text == "Agent OutStanding Detail")
                {
                    strIds = "rptAgentWiseDueDetailList.rpt";
                }
                else if (cmbPrintList.Text == "OutStandingDetail")
                {
                    strIds = "rptAgentWiseDueDetailList.rpt";
                }
                else if (cmbPrintList.Text == "OutStanding")
                {
                    strIds = "rptOutstandingCust.rpt";
                }
                else if (cmbPrintList.Text == "Cust Due List OnAccontDetail")
                {
                    strIds = "rptCustDueListDetail.rpt";
                }
                else if (cmbPrintList.Text == "InvoiceList1")
                {
                    strIds = "rptInvoiceList1.rpt";
                }

                // Dates in the header use the machine's short date format, while Todate below is
                // always yyyy-MM-dd.
                string Header = "From :  " + SDate.ToShortDateString() + "   To :  " + EDate.ToShortDateString();

                Reports.Master.rptViewer objRpt = new Reports.Master.rptViewer();

                List<AmisysItem> paralist = new List<AmisysItem>();
                if (strIDs.Length > 0)
                {
                    objRpt.ReportName = strIds;
                    objRpt.ReportPath = Program.oGlobal.RptPath;
                    paralist.Add(new AmisysItem("HeaderVisible", 0, lChkWithAddress, 0));
                    paralist.Add(new AmisysItem("strIds1", 0, strIDs, 0));
                    paralist.Add(new AmisysItem("PymtDaysFlag", 0, lChkWithPymtDays, 0));
                    paralist.Add(new AmisysItem("OrderBy", 0, lADOrderBy, 0));
                    paralist.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    paralist.Add(new AmisysItem("Header", 0, Header, 0));

                    string Str_Todate = amPeriod.ToDate.ToString("yyyy-MM-dd");
                    paralist.Add(new AmisysItem("Todate", 0, Str_Todate.ToString(), 0));

                    string Str_HeaderName = "CUSTOMER DUE LIST";
                    paralist.Add(new AmisysItem("HeaderName", 0, Str_HeaderName, 0));

                    string BankAccIds = "";
                    // The bank and cash group ids are joined with a comma, and GetIds turns them
                    // into the account id list the report expects.
                    BankAccIds = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString());
                    paralist.Add(new AmisysItem("BankAccIds", 0, BankAccIds, 0));

                    paralist.Add(new AmisysItem("CommIds", 0, Program.oGlobal.CommissionAcc.ToString(), 0));
                    paralist.Add(new AmisysItem("BankId", 0, Program.oGlobal.GrpBank.ToString(), 0));
                    paralist.Add(new AmisysItem("CashId", 0, Program.oGlobal.GrpCash.ToString(), 0));
                    paralist.Add(new AmisysItem("DiscId", 0, Program.oGlobal.ReceiptDiscAcc.ToString(), 0));
                    paralist.Add(new AmisysItem("GRId", 0, Program.oGlobal.GoodsReturnAcc.ToString(), 0));
                    paralist.Add(new AmisysItem("RDId", 0, Program.oGlobal.RateDiffAcc.ToString(), 0));
                    objRpt.ParameterList = paralist;

                    // In e-mail mode the viewer is loaded with the mail flag and MailId instead of
                    // being shown.
                    if (chkEmail.Checked == true)
                    {
                        objRpt.blnmail = true;
                        objRpt.ToEmail = MailId;
                        objRpt.Load_Function();
                    }
                    else
                    {
                        objRpt.Show();
                    }
                }

                if (strIDss.Length > 0)
                {
                    objRpt = new Reports.Master.rptViewer();
                    objRpt.ReportName = strIds1;
                    objRpt.ReportPath = Program.oGlobal.RptPath;
                    paralist = new List<AmisysItem>();
                    paralist.Add(new AmisysItem("HeaderVisible", 0, lChkWithAddress, 0));
                    paralist.Add(new AmisysItem("strIds1", 0, strIDss, 0));
                    paralist.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    objRpt.ParameterList = paralist;

                    if (chkEmail.Checked == true)
                    {
                        objRpt.blnmail = true;
                        objRpt.ToEmail = MailId;
                        objRpt.Load_Function();
                    }
                    else
                    {
                        objRpt.Show();
                    }
                }

                // The ticks are cleared after printing, so the next print starts with nothing
                // selected.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The same FilterFlag gate is used by every combo box filter handler, so combo changes
        /// made during Activated's setup do not reload.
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
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Stages the due data for the chosen customer (0 when none) with flag "C" over the
        /// picker's dates, and then previews CustomerDueList.rpt.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {
                string strFlag = "";
                long CustId = 0;
                int Retval = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                strFlag = "C";
                CustId = alstFilter.SelId;
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(CustId, strFlag, amPeriod.FromDate, amPeriod.ToDate);

                Reports.Master.rptViewerCustomer frm = new Reports.Master.rptViewerCustomer();
                frm.ReportName = "CustomerDueList.rpt";
                frm.ReportPath = Program.oGlobal.RptPath;
                frm.ParameterFieldCount = 3;
                frm.item[0] = Program.oGlobal.MacId.ToString();
                frm.Show();
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbPaidType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lets through digits, backspace (char 8) and a single '.'. Example: "12" accepts '.',
        /// giving "12.", after which a second '.' is blocked because the text already holds one.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.') == true)
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbInvoiceType_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void btnSendSMS_Click(object sender, EventArgs e)
        {
            try
            {
                int intCount = dataGridView1.Rows.Count;
                string strIDs = "";
                int intSelRecs = 0;
                for (int ii = 0; ii < intCount; ii++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, ii].Value) == true)
                    {

                        long retval = 0;
                        retval = 0;
                        retval = Int64.Parse(dataGridView1["IM_Id", ii].Value.ToString());
                        strIDs = strIDs + retval.ToString() + ",";
                        intSelRecs++;
                    }
                }
                if (intSelRecs > 0)
                {
                    strIDs = strIDs.Substring(0, strIDs.Length - 1);
                }
                else
                {
                    strIDs = "";
                }
                List<ABM6_Account.Account> lstLogo = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> ListReference = new List<ABM6_Invoice.Defination.Invoice>();
                if (strIDs != "")
                {
                    ListReference = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref lstLogo, strIDs);
                    for (int i = 0; i < ListReference.Count; i++)
                    {
                        string strOldDesc = "Your bill no @Invno dated @Invdate bill ammount @invamt is Due @Cmpname";
                        string strDesc = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SMS1", strOldDesc);
                        // The number and a comma start each line, so the file is the number
                        // followed by the message text.
                        string strSMS = lstLogo[i].AccDetails.Mobile1__AD_Mobile1.ToString() + ",";
                        
                        bool Cont = strDesc.Contains("@");
                        int kk = 0;
                        while (Cont)
                        {
                            string varvlu1 = "";
                            // The walk runs only while the template holds an '@', and the text
                            // after the last token is added once it ends.
                            int r = strDesc.IndexOf("@");
                            varvlu1 = strDesc.Substring(0, r);
                            strSMS += varvlu1;

                            strDesc = strDesc.Substring(r);

                            int rr = strDesc.IndexOf(" ");
                            // A token with no space after it runs to the end of the template.
                            if (rr < 0) rr = strDesc.Length;

                            // A token runs up to the next space or the end of the text, and is
                            // replaced along with its value. Unknown tokens are copied as they are.
                            if (rr > 0)
                            {
                                varvlu1 = strDesc.Substring(0, rr);
                                if (varvlu1 == "@Invno")
                                {
                                    strSMS = strSMS + ListReference[i].InvoiceNumber__IM_InvoiceNo.ToString() + " ";
                                    strDesc = strDesc.Substring(rr);
                                }
                                else if (varvlu1 == "@Invdate")
                                {
                                    strSMS = strSMS + ListReference[i].Date__IM_Date.ToShortDateString() + " ";
                                    strDesc = strDesc.Substring(rr);
                                }
                                else if (varvlu1 == "@invamt")
                                {
                                    strSMS = strSMS + ListReference[i].BillAmt__IM_BillAmt.ToString() + " ";
                                    strDesc = strDesc.Substring(rr);
                                }
                                else if (varvlu1 == "@Cmpname")
                                {
                                    strSMS = strSMS + Program.CmpName.ToString();
                                    strDesc = strDesc.Substring(rr);
                                }
                                else
                                {
                                    strSMS = strSMS + varvlu1;
                                    strDesc = strDesc.Substring(rr);
                                }
                                // When the only thing left is "@Cmpname", it is replaced at once
                                // and the walk ends.
                                if (strDesc == "@Cmpname")
                                {
                                    strDesc = "";
                                    strSMS = strSMS + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (strDesc == "@Cmpname")
                                {
                                    strDesc = "";
                                    strSMS = strSMS + Program.CmpName.ToString();
                                }
                            }
                            Cont = strDesc.Contains("@");
                            kk++;
                        }
                        // Adds whatever text followed the last token.
                        strSMS += strDesc;

                        string strnewpath = AppDomain.CurrentDomain.BaseDirectory;
                        // SMS\Outbox is only created in the same step that creates SMS, but these
                        // files are written directly into SMS.
                        if (!System.IO.Directory.Exists(strnewpath + @"\SMS"))
                        {
                            System.IO.Directory.CreateDirectory(strnewpath + @"\SMS");
                            if (!System.IO.Directory.Exists(strnewpath + @"\SMS\Outbox"))
                            {
                                System.IO.Directory.CreateDirectory(strnewpath + @"\SMS\Outbox");
                            }
                        }
                        // The file name pattern is CompanyCode_yyyyMMdd_HHmmss_InvNo.csv. Two
                        // writes for the same invoice within one second use the same name, and
                        // FileMode.Create overwrites the earlier file.
                        string strname = (DateTime.Now.Year).ToString() + (DateTime.Now.Date.Month).ToString("00")
                                       + (DateTime.Now.Date.Day).ToString("00") + "_" + (DateTime.Now.Hour).ToString("00")
                                      + (DateTime.Now.Minute).ToString("00") + (DateTime.Now.Second).ToString("00");
                        string strfilename = strnewpath + @"SMS\" + Program.CmpCode.ToString() + "_" + strname + "_"
                                      + ListReference[i].InvNo__IM_InvNo.ToString() + ".csv";

                        System.IO.FileStream objF2 = new System.IO.FileStream(strfilename, FileMode.Create, FileAccess.Write);
                        System.IO.StreamWriter objW2 = new StreamWriter(objF2);
                        objW2.WriteLine(strSMS);
                        objW2.Close();

                    }
                    MessageBox.Show("Success......");
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbPrintList_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Only digits and backspace are accepted, so typed values always parse in
        /// Fill_InviceGridView.
        /// </summary>
        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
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
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbCashCredit_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbyesno_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Picks one invoice the same way as btnEdit_Click, passes its current IM_RcvdChallan value
        /// to Update_challan_RcvdFlag and then refreshes that row.
        /// </summary>
        private void btnRCVD_Click(object sender, EventArgs e)
        {
            try
            {
                int intSelRecs = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);

                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int n = 0; n < dataGridView1.Rows.Count; n++)
                        {
                            dataGridView1[0, n].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null) { return; }
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    { return; }

                }

                string flag = dataGridView1["IM_RcvdChallan", intRow].Value.ToString();

                Program.ObjInvoiceDL.Update_challan_RcvdFlag(GvId, flag);

                MessageBox.Show("Record Update Successfully");

                Update_FillGV();
                GvId = 0;
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Allows digits, backspace and one '-', which is the range form Fill_InviceGridView
        /// parses. Example: typing "10", '-', "25" gives "10-25", and a second '-' is then blocked.
        /// </summary>
        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtInvoiceNo.Text.Contains("-") == true)
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '-')
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region Print InvoiceList New

        /// <summary>
        /// Prints rptInvoiceDetailsList.rpt for the ticked, visible rows. A first pass stops
        /// everything if any ticked row is a "reference" row, and a second pass collects the ids.
        /// The sort is always by date, and the report is always shown, never mailed.
        /// </summary>
        public void Print_InvoiceListdetailNew_Working()
        {
            try
            {
                string strIDs = "";
                int intCount = dataGridView1.Rows.Count - 1;

                for (int ii = 0; ii < intCount; ii++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, ii].Value) == true)
                    {
                        if (dataGridView1.Rows[ii].Visible == true)
                        {

                            if (dataGridView1[5, ii].Value != null && dataGridView1[5, ii].Value.ToString() == "reference")
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;

                            }
                        }
                    }
                }

                DateTime SDate = amPeriod.FromDate;
                DateTime EDate = amPeriod.ToDate;


                int cntNRI = 0;
                Int64[] ArrNRI = new Int64[intCount];
                for (int ii = 0; ii < dataGridView1.Rows.Count; ii++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, ii].Value) == true)
                    {
                        Int64 retval = 0;

                        if (dataGridView1.Rows[ii].Visible == true)
                        {
                            retval = Int64.Parse(dataGridView1["IM_Id", ii].Value.ToString());
                            strIDs = strIDs + retval.ToString() + ",";
                            ArrNRI[cntNRI] = retval;
                            cntNRI++;
                        }
                    }
                }
                if (cntNRI > 0)
                { }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (strIDs.Length > 0)
                {
                    strIDs = strIDs.Substring(0, strIDs.Length - 1);
                }

                string lChkWithAddress = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    lChkWithAddress = "Y";
                }
                else
                {
                    lChkWithAddress = "N";
                }

                string lChkWithPymtDays = "N";
                

                Reports.Master.rptViewer objRpt = new Reports.Master.rptViewer();
                objRpt.ReportName = "rptInvoiceDetailsList.rpt";
                
                string Header = "From :  " + SDate.ToShortDateString() + "   To :  " + EDate.ToShortDateString();
                objRpt.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> paralist = new List<AmisysItem>();

                paralist.Add(new AmisysItem("HeaderVisible", 0, lChkWithAddress, 0));
                paralist.Add(new AmisysItem("strIds1", 0, strIDs, 0));
                paralist.Add(new AmisysItem("PymtDaysFlag", 0, lChkWithPymtDays, 0));
                paralist.Add(new AmisysItem("OrderBy", 0, "D", 0));

                paralist.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                paralist.Add(new AmisysItem("Header", 0, Header, 0));

                objRpt.ParameterList = paralist;
                objRpt.Show();

                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        /// <summary>
        /// Prints one of the GST or TCS summary reports for the ticked, visible rows. The report
        /// file is chosen from the print list text; the filter dates, sort order and registration
        /// type are passed as report parameters.
        /// </summary>
        public void Print_GSTSummary()
        {
            try
            {
                string strIDs = "";



                int intCount = dataGridView1.Rows.Count - 1;
                DateTime SDate = amPeriod.FromDate;
                DateTime EDate = amPeriod.ToDate;

                int intSelRecs = 0;
                for (int ii = 0; ii < dataGridView1.Rows.Count; ii++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, ii].Value) == true)
                    {

                        long retval = 0;
                        retval = 0;
                        if (dataGridView1.Rows[ii].Visible == true)
                        {
                            retval = Int64.Parse(dataGridView1["IM_Id", ii].Value.ToString());
                            strIDs = strIDs + retval.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs == 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (strIDs.Length > 0)
                {
                    strIDs = strIDs.Substring(0, strIDs.Length - 1);
                }

                string lChkWithAddress = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    lChkWithAddress = "Y";
                }
                else
                {
                    lChkWithAddress = "N";
                }

                string lADOrderBy = "D";
                if (cmbOrderBy.Text == "Date")
                {
                    lADOrderBy = "D";
                }
                else
                {
                    lADOrderBy = "N";
                }


                Reports.Master.rptViewer objRpt = new Reports.Master.rptViewer();
                if (cmbPrintList.Text == "GST Summary")
                {
                    objRpt.ReportName = "rptSalesGSTSummary.rpt";
                }
                else if (cmbPrintList.Text == "TCS Summary")
                {

                    objRpt.ReportName = "rptSalesTCSSummary.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary-HSNDetails")
                {

                    objRpt.ReportName = "rptSalesGSTSummaryHSNDetails.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary-Details")
                {
                    objRpt.ReportName = "rptSalesGSTSummaryDetails.rpt";
                }
                else if (cmbPrintList.Text == "CustWise GST Summary")
                {
                    objRpt.ReportName = "rptSalesGSTSummary_Cust.rpt";
                }
                else if (cmbPrintList.Text == "CustWise GST Summary-Details")
                {
                    objRpt.ReportName = "rptSalesGSTSummaryDetails_Cust.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary1")
                {
                    objRpt.ReportName = "rptSalesGSTSummary1.rpt";
                }

                string Header = "From :  " + SDate.ToShortDateString() + "   To :  " + EDate.ToShortDateString();
                objRpt.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> paralist = new List<AmisysItem>();
                paralist.Add(new AmisysItem("HeaderVisible", 0, lChkWithAddress, 0));
                paralist.Add(new AmisysItem("strIds1", 0, strIDs, 0));
                paralist.Add(new AmisysItem("OrderBy", 0, lADOrderBy, 0));
                paralist.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                paralist.Add(new AmisysItem("Header", 0, Header, 0));
                paralist.Add(new AmisysItem("FromDate", 0, SDate.ToShortDateString(), 0));
                paralist.Add(new AmisysItem("ToDate", 0, EDate.ToShortDateString(), 0));

                // The registration filter becomes the report sub-header, and "--ALL--" gives none.
                if (cmbRegisterd.Text != "--ALL--")
                {
                    paralist.Add(new AmisysItem("SubHeader", 0, cmbRegisterd.Text.ToString(), 0));
                }
                else
                {
                    paralist.Add(new AmisysItem("SubHeader", 0,"", 0));
                }
                objRpt.ParameterList = paralist;

                if (chkEmail.Checked == true)
                {
                    objRpt.blnmail = true;
                    objRpt.ToEmail = MailId;
                    objRpt.Load_Function();
                }
                else
                {
                    objRpt.Show();
                }

                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// When the search box is left empty, the placeholder text is put back and the grid is
        /// rebound to all of dt, which removes any search filter. Setting the placeholder fires
        /// TextChanged, which ignores that exact text.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";
                    DataView dv = new DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = dv;
                    Set_Color_CalculateTotal();
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            // The placeholder text is skipped, so restoring it does not run a search.
            if (txtSerch.Text != "type what you looking")
            {
                Weldano.AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }
        }
        /// <summary>
        /// Lets only the tick column of invoice rows be edited by switching the whole grid's
        /// ReadOnly each time a cell is entered. Example: entering column 0 of row 3 allows
        /// ticking; entering column 2, or any cell of the totals row, makes the grid read-only.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int rowCount = dataGridView1.Rows.Count;
                int columnI = cell.ColumnIndex;
                int rowI = cell.RowIndex;

                if (columnI == 0 && rowI != rowCount - 1)
                {
                    dataGridView1.ReadOnly = false;
                }
                else
                {
                    dataGridView1.ReadOnly = true;
                }

            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }
        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void CmbUser_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Switches the period picker to month-wise with the "-------All-------" month and reloads.
        /// </summary>
        private void chkshowLastyer_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                amPeriod.Period = "MONTHWISE";
                amPeriod.Month = "-------All-------";
                Fill_InviceGridView();
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void rdwogeneomm_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void chkShowreference_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the transaction dialog for the double-clicked invoice, passing its id, number,
        /// date, customer and bill amount. Double-clicking the totals row does nothing.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                ABM_6.Forms.Invoice.frmTranaction obj = new ABM_6.Forms.Invoice.frmTranaction();
                DataGridViewRow CuorRow = new DataGridViewRow();
                CuorRow = dataGridView1.CurrentRow;
                int intInvoiceRow = CuorRow.Index;

                if (dataGridView1.Rows.Count - 1 == intInvoiceRow)
                {
                    return;
                }
                Int64 intInvoiceId = Convert.ToInt64(dataGridView1["IM_Id", intInvoiceRow].Value.ToString());
                obj.Id = intInvoiceId ;
                obj.InvoiceNum = dataGridView1["IM_StrInvNo", intInvoiceRow].Value.ToString() ;
                obj.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", intInvoiceRow].Value.ToString());
                obj.AccName = dataGridView1["CustName", intInvoiceRow].Value.ToString();
                obj.Amt = dataGridView1["IM_BillAmt", intInvoiceRow].Value.ToString();
                obj.TableName = "invoice_transaction";

                obj.StartPosition = FormStartPosition.CenterParent;
                obj.ShowDialog();
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void lblHeader_Click(object sender, EventArgs e)
        {

        }

        private void alstagent_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region "invoice print Challan Print Delevari Chlln Print"

        /// <summary>
        /// Prints the ticked invoices with the report set picked in frmInvoiceMultiTypeNew.
        /// Reference and hidden rows are not checked here. The flag's last character tells the
        /// dialog which invoice layout was chosen, and "Invoice" is sent as "0". Example:
        /// "Invoice3" sends "3".
        /// </summary>
        public void Print_Invoice1_Working(string strFlag)
        {
            int intCount = dataGridView1.Rows.Count - 1;
            int intSelRecs = 0;
            string strIDs = "";
            string strIds = "";
            List<long> lstIDs = new List<long>();



            for (int ii = 0; ii < intCount; ii++)
            {
                long retval = 0;
                if (Convert.ToBoolean(dataGridView1[0, ii].Value) == true)
                {
                    retval = Int64.Parse(dataGridView1["IM_Id", ii].Value.ToString());
                    strIDs = strIDs + retval.ToString() + ",";
                    intSelRecs = intSelRecs + 1;
                }
            }
            if (intSelRecs == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                strIDs = strIDs.Substring(0, strIDs.Length - 1);

                string strInvTypeOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                Forms.Invoice.frmInvoiceMultiTypeNew objInvoice_Type = new Forms.Invoice.frmInvoiceMultiTypeNew();
                objInvoice_Type.SectionName = "DBSalesGInvoiceList";
                if (strFlag == "Invoice")
                {
                    objInvoice_Type.InvoiceFlag = "0";
                }
                else
                {
                    objInvoice_Type.InvoiceFlag = strFlag.Substring(strFlag.Length - 1);
                }

                objInvoice_Type.ShowDialog();
                itemType = objInvoice_Type.item;
                strIds = objInvoice_Type.Ids;
                ReportNameInvoice = objInvoice_Type.ReportNameInvoice;

                // An empty selection from the dialog means it was cancelled, and nothing is
                // printed.
                if (itemType.Length == 0)
                {
                    return;
                }


                int intActCount = itemType.Length;
         
                string lWithEcommerce = "N";
                if (ChkWithAddress.Checked == true)
                {
                    lWithEcommerce = "Y";
                }
                else
                {
                    lWithEcommerce = "N";
                }

                Reports.Master.rptViewer objRpt = new Reports.Master.rptViewer();
                // With one report name only that report runs. With two names, both run in turn
                // with the same parameters. Example: names "A" and "B" run A.rpt and then B.rpt.
                objRpt.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                string strReportName = ReportNameInvoice[0].ToString() + ".rpt";

                if (ReportNameInvoice.Length > 1)
                {
                    strReportName = ReportNameInvoice[1].ToString() + ".rpt";
                }

                // DMFactor comes from the INI key "MaxCounter1" (default "20"). The state name and
                // state code are fixed text.
                string max = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");

                List<AmisysItem> paralist = new List<AmisysItem>();
                if (strReportName == objRpt.ReportName)
                {
                    objRpt.ReportPath = Program.oGlobal.RptPath;
                    // With Preview unticked the viewer prints directly instead of showing the
                    // report.
                    if (!chkPrintPreview.Checked)
                    {
                        objRpt.DirectPrint = "T";
                    }
                    paralist.Add(new AmisysItem("HeaderVisible", 0, lWithEcommerce, 0));
                    paralist.Add(new AmisysItem("strIds1", 0, strIDs, 0));
                    paralist.Add(new AmisysItem("strIds2", 0, strIds, 0));
                    paralist.Add(new AmisysItem("DMFactor", 0, max, 0));
                    paralist.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    paralist.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    paralist.Add(new AmisysItem("State", 0, "Gujarat", 0));
                    paralist.Add(new AmisysItem("StateCode", 0, "24", 0));
                    paralist.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                    objRpt.ParameterList = paralist;


                    if (chkEmail.Checked == true)
                    {
                        objRpt.blnmail = true;
                        objRpt.ToEmail = MailId;
                        objRpt.Load_Function();
                    }
                    else
                    {
                        objRpt.Show();
                    }

                }
                else
                {
                    objRpt.ReportPath = Program.oGlobal.RptPath;
                    if (!chkPrintPreview.Checked)
                    {
                        objRpt.DirectPrint = "T";
                    }
                    max = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    paralist = new List<AmisysItem>();
                    paralist.Add(new AmisysItem("HeaderVisible", 0, lWithEcommerce, 0));
                    paralist.Add(new AmisysItem("strIds1", 0, strIDs, 0));
                    paralist.Add(new AmisysItem("strIds2", 0, strIds, 0));
                    paralist.Add(new AmisysItem("DMFactor", 0, max, 0));
                    paralist.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    paralist.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    paralist.Add(new AmisysItem("State", 0, "Gujarat", 0));
                    paralist.Add(new AmisysItem("StateCode", 0, "24", 0));
                    paralist.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                    objRpt.ParameterList = paralist;

                    if (chkEmail.Checked == true)
                    {
                        objRpt.blnmail = true;
                        objRpt.ToEmail = MailId;
                        objRpt.Load_Function();
                    }
                    else
                    {
                        objRpt.Show();
                    }

                    objRpt = new Reports.Master.rptViewer();
                    objRpt.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                    objRpt.ReportPath = Program.oGlobal.RptPath;
                    if (!chkPrintPreview.Checked)
                    {
                        objRpt.DirectPrint = "T";
                    }
                    max = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    paralist = new List<AmisysItem>();
                    paralist.Add(new AmisysItem("HeaderVisible", 0, lWithEcommerce, 0));
                    paralist.Add(new AmisysItem("strIds1", 0, strIDs, 0));
                    paralist.Add(new AmisysItem("strIds2", 0, strIds, 0));
                    paralist.Add(new AmisysItem("DMFactor", 0, max, 0));
                    paralist.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    paralist.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    paralist.Add(new AmisysItem("State", 0, "Gujarat", 0));
                    paralist.Add(new AmisysItem("StateCode", 0, "24", 0));
                    paralist.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                    objRpt.ParameterList = paralist;

                    if (chkEmail.Checked == true)
                    {
                        objRpt.blnmail = true;
                        objRpt.ToEmail = MailId;
                        objRpt.Load_Function();
                    }
                    else
                    {
                        objRpt.Show();
                    }
                }
            }
        }

        /// <summary>
        /// Prints the packing slip for the ticked, visible rows; any ticked "reference" row stops
        /// the print. The double layout is used only when the print list says "Packing
        /// Slip-Double".
        /// </summary>
        public void Print_DelivaryChallan()
        {
            int intCount = dataGridView1.Rows.Count - 1;
            int intSelRecs = 0;
            List<long> lstIDs = new List<long>();
            string strIDs = "";
            for (int ii = 0; ii < intCount; ii++)
            {
                long retval = 0;
                if (Convert.ToBoolean(dataGridView1[0, ii].Value) == true)
                {
                    if (dataGridView1.Rows[ii].Visible == true)
                    {

                        if (dataGridView1[5, ii].Value != null && dataGridView1[5, ii].Value.ToString() != "reference")
                        {
                            retval = Int64.Parse(dataGridView1["IM_Id", ii].Value.ToString());
                            strIDs = strIDs + retval.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }
            if (intSelRecs == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                strIDs = strIDs.Substring(0, strIDs.Length - 1);
                string lChkWithAddress = "N";
                if (ChkWithAddress.Checked == true)
                {
                    lChkWithAddress = "Y";
                }
                else
                {
                    lChkWithAddress = "N";
                }
                
                string Header = "P A C K I N G   S L I P";

              
                Reports.Master.rptViewer objRpt = new Reports.Master.rptViewer();
                if (cmbPrintList.Text == "Packing Slip-Double")
                {
                    objRpt.ReportName = "rptPackingSlipDouble.Rpt";
                }
                else
                {
                    objRpt.ReportName = "rptPackingSlip.Rpt";
                }



                objRpt.ReportPath = Program.oGlobal.RptPath;
                if (!chkPrintPreview.Checked)
                {
                    objRpt.DirectPrint = "T";
                }
                // This counter is read from section "ChallanList", not from the invoice list
                // section.
                string max = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");

                List<AmisysItem> paralist = new List<AmisysItem>();

                paralist.Add(new AmisysItem("HeaderVisible", 0, lChkWithAddress, 0));
                paralist.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                paralist.Add(new AmisysItem("DMFactor", 0, max, 0));
                paralist.Add(new AmisysItem("Header", 0, Header, 0));

                paralist.Add(new AmisysItem("strIds1", 0, strIDs, 0));
                objRpt.ParameterList = paralist;
                objRpt.Show();
            }
        }

        /// <summary>
        /// In e-mail mode, first checks that every ticked bill belongs to one customer and that
        /// this customer has an e-mail address stored in MailId. It then sends the print to the
        /// routine that matches the print list text. Unlisted texts, including the separators, go
        /// to Print_InvoiceListNew_Working.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkEmail.Checked == true)
                {
                    int intSelRecs = 0;
                    Int64 CustId = 0;
                    for (int ii = 0; ii < dataGridView1.Rows.Count; ii++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, ii].Value) == true)
                        {
                            // The first ticked row sets the customer, and any later row with a
                            // different IM_CustId stops the e-mail.
                            if (intSelRecs == 0)
                            {
                                CustId = Convert.ToInt64(dataGridView1["IM_CustId", ii].Value.ToString());
                            }
                            if (CustId != Convert.ToInt64(dataGridView1["IM_CustId", ii].Value.ToString()))
                            {
                                MessageBox.Show("Select Same Cutomer", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            intSelRecs++;
                        }
                    }
                    if (intSelRecs == 0)
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    DataTable dtAccount = new DataTable();
                    // The first row of the account read must exist, because AD_Email is taken from
                    // it without a row count check.
                    Program.ObjAccountDL.ReadAccountNew_DataTable(CustId, ref dtAccount);
                    MailId = "";
                    if (dtAccount.Rows[0]["AD_Email"] != null && dtAccount.Rows[0]["AD_Email"].ToString() != "")
                    {
                        MailId = dtAccount.Rows[0]["AD_Email"].ToString();
                    }
                    if (MailId.ToString().Trim().Length == 0)
                    {
                        MessageBox.Show("Add E-Mail Id In This Customer ");
                        return;
                    }
                }

                string strPrint = cmbPrintList.Text;
                if (strPrint == "Invoice" || strPrint == "Invoice1" || strPrint == "Invoice2" || strPrint == "Invoice3" || strPrint == "Invoice4")
                {
                    Print_Invoice1_Working(strPrint);
                }
                else if (strPrint == "GST Summary" || strPrint == "TCS Summary" || strPrint == "GST Summary-HSNDetails"
                    || strPrint == "GST Summary-Details" || strPrint == "CustWise GST Summary" || strPrint == "CustWise GST Summary-Details")
                {
                    Print_GSTSummary();
                }
                else if (cmbPrintList.Text == "Invoice Trasport")
                {
                    Print_HasteInvoice_Working();
                }
                else if (strPrint == "Challan" || strPrint == "Challan Trasport" || strPrint == "Challan-Double"
                    || strPrint == "Packing Slip-Double" || strPrint == "Packing Slip-Triplicate" || strPrint == "Packing Slip" || strPrint == "Transport")
                {
                    Print_DelivaryChallan_Double_Working();
                }
                else if (strPrint == "InvoiceDetail")
                {
                    Print_InvoiceListdetailNew_Working();
                }
                else
                {
                    Print_InvoiceListNew_Working();
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints rptInvoiceChallan.Rpt for the ticked, visible rows, using the print list text as
        /// the report header. Any ticked "reference" row stops the print.
        /// </summary>
        public void Print_Challan()
        {
            int intCount = dataGridView1.Rows.Count - 1;
            int intSelRecs = 0;
            List<long> lstIDs = new List<long>();
            string strIDs = "";
            for (int ii = 0; ii < intCount; ii++)
            {
                long retval = 0;
                if (Convert.ToBoolean(dataGridView1[0, ii].Value) == true)
                {
                    if (dataGridView1.Rows[ii].Visible == true)
                    {
                        if (dataGridView1[5, ii].Value != null && dataGridView1[5, ii].Value.ToString() != "reference")
                        {
                            retval = Int64.Parse(dataGridView1["IM_Id", ii].Value.ToString());
                            strIDs = strIDs + retval.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }
            if (intSelRecs == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                strIDs = strIDs.Substring(0, strIDs.Length - 1);
                string lChkWithAddress = "N";
                if (ChkWithAddress.Checked == true)
                {
                    lChkWithAddress = "Y";
                }
                else
                {
                    lChkWithAddress = "N";
                }

                Reports.Master.rptViewer objRpt = new Reports.Master.rptViewer();
                objRpt.ReportName = "rptInvoiceChallan.Rpt";
                objRpt.ReportPath = Program.oGlobal.RptPath;
                if (!chkPrintPreview.Checked)
                {
                    objRpt.DirectPrint = "T";
                }
                string max = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter", "20");

                List<AmisysItem> paralist = new List<AmisysItem>();
                paralist.Add(new AmisysItem("HeaderVisible", 0, lChkWithAddress, 0));
                paralist.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                paralist.Add(new AmisysItem("DMFactor", 0, max, 0));
                paralist.Add(new AmisysItem("Header", 0, cmbPrintList.Text, 0));
                paralist.Add(new AmisysItem("strIds1", 0, strIDs, 0));
                objRpt.ParameterList = paralist;
                objRpt.Show();
            }
        }

        /// <summary>
        /// Clears the shared selected customer, item, supplier and agent ids. It stores a new,
        /// unshown instance in Program.frmZGInvoiceList, because a form that has been closed cannot
        /// be shown again.
        /// </summary>
        private void frmGInvoiceDravinixList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZGInvoiceList = new frmGInvoiceDravinixList();
        }
        #endregion

        /// <summary>
        /// Counts the ticked rows, skipping the totals row, and stops as soon as a second tick is
        /// found. intSelRecs therefore ends as 0, 1 or 2, and intID and intRow hold the last ticked
        /// row seen. The callers accept only a count of exactly 1.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs,ref Int64 intID)
        {
            try
            {

                int intCount = dataGridView1.Rows.Count;
                intSelRecs = 0;
                for (int ii = 0; ii < intCount-1; ii++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, ii].Value) == true)
                    {
                        intID = Int64.Parse(dataGridView1["IM_Id", ii].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = ii;
                        if (intSelRecs > 1)
                        {
                            return;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        #region "Haste Invoice Print"

            /// <summary>
            /// Prints rptGInvoiceHDReport.rpt for the ticked rows, with strIds2 fixed to "1".
            /// Reference and hidden rows are not checked here.
            /// </summary>
            public void Print_HasteInvoice_Working()
            {
                int intCount = dataGridView1.Rows.Count - 1;
                int intSelRecs = 0;
                Int64[] lstIDs = new Int64[intCount];
                List<Int64> items = new List<Int64>();
                string strIDs = "";
                string strIDs1 = "";
                for (int ii = 0; ii < intCount; ii++)
                {
                    Int64 retval = 0;
                    if (Convert.ToBoolean(dataGridView1[0, ii].Value) == true)
                    {
                        retval = Int64.Parse(dataGridView1["IM_Id", ii].Value.ToString());
                        lstIDs[intSelRecs] = retval;
                        strIDs = strIDs + retval.ToString() + ",";
                        intSelRecs = intSelRecs + 1;
                    }
                }



                if (intSelRecs > 0)
                {
                    strIDs = strIDs.Substring(0, strIDs.Length - 1);
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int intActCount = 1;


                long[] ItemType = new long[intActCount];
                {
                    ItemType[0] = 1;
                    strIDs1 = "1";
                }
                string lWithEcommerce = "N";
                if (ChkWithAddress.Checked == true)
                {
                    lWithEcommerce = "Y";
                }
                else
                {
                    lWithEcommerce = "N";
                }


                Reports.Master.rptViewer objRpt = new Reports.Master.rptViewer();
                objRpt.ReportName = "rptGInvoiceHDReport.rpt";


                objRpt.ReportPath = Program.oGlobal.RptPath;
                if (!chkPrintPreview.Checked)
                {
                    objRpt.DirectPrint = "T";
                }
                string max = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                List<AmisysItem> paralist = new List<AmisysItem>();
                paralist.Add(new AmisysItem("HeaderVisible", 0, lWithEcommerce, 0));
                paralist.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                paralist.Add(new AmisysItem("DMFactor", 0, max, 0));

                paralist.Add(new AmisysItem("strIds1", 0, strIDs, 0));
                paralist.Add(new AmisysItem("strIds2", 0, strIDs1, 0));
                paralist.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                objRpt.ParameterList = paralist;

                if (chkEmail.Checked == true)
                {
                    objRpt.blnmail = true;
                    objRpt.ToEmail = MailId;
                    objRpt.Load_Function();
                }
                else
                {
                    objRpt.Show();
                }
            }

        #endregion

        private void chkWithPymtDays_Click(object sender, EventArgs e)
        {
            Fill_InviceGridView();
        }

        /// <summary>
        /// Toggles the manual-clear mark on the highlighted bill after the user confirms. Example:
        /// a pink "F" bill becomes cleared ("T") and shows sea green after the refresh, and
        /// pressing again offers to unclear it. The refresh runs even when the user answers No.
        /// </summary>
        private void btnManualClear_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.CurrentRow == null) { return; }
                if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                {
                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                else
                { return; }

                // Bills from another year, marked light yellow in column 3, cannot be cleared.
                if (dataGridView1[3, intRow].Style.BackColor.ToString() == System.Drawing.Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not Clear this Record.");
                    return;
                }

                string ManualClear = "F";
                if (dataGridView1["IM_RMClear", intRow].Value != null &&
                    dataGridView1["IM_RMClear", intRow].Value.ToString() != "")
                {
                    ManualClear = dataGridView1["IM_RMClear", intRow].Value.ToString();
                }

                string strFlag = "F";
                if (dataGridView1["Flag", intRow].Value != null &&
                    dataGridView1["Flag", intRow].Value.ToString() != "")
                {
                    strFlag = dataGridView1["Flag", intRow].Value.ToString();
                }
                // A bill that is already cleared ("C") but not manually cleared is refused,
                // because nothing is pending to clear by hand.
                if (strFlag == "C" && ManualClear == "F")
                {
                    MessageBox.Show("This bill is already Clear");
                    return;
                }

                if (ManualClear == "T")
                {

                    DialogResult dr = MessageBox.Show("Record is Already  Cleared..Are You sure want to Unclear this Record?", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    switch (dr)
                    {
                        case DialogResult.Yes:
                            if (GvId > 0)
                            {
                                Program.ObjInvoiceDL.ManualClear_Bill(GvId, "F");
                                LogMessage = "Bill UnClear Successfully.";

                                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                Program.oGlobal.objLog.WriteLog(LogMessage);
                            }
                            break;
                        case DialogResult.No:
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;
                    }
                }
                else
                {
                    DialogResult dr = MessageBox.Show("Are You sure want to Clear this Record", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    switch (dr)
                    {
                        case DialogResult.Yes:
                            if (GvId > 0)
                            {
                                Program.ObjInvoiceDL.ManualClear_Bill(GvId, "T");
                                LogMessage = "Bill  Clear Successfully.";

                                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                Program.oGlobal.objLog.WriteLog(LogMessage);
                            }
                            break;
                        case DialogResult.No:
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;
                    }
                }

                Update_FillGV();
                GvId = 0;

            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sorting by a column header reorders the rows, so the row colours and the totals row are
        /// applied again.
        /// </summary>
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            Set_Color_CalculateTotal();
        }

        #region "Delivary Challan PrintDouble"

            /// <summary>
            /// Prints a challan, packing slip or transport copy for the ticked, visible rows; any
            /// ticked "reference" row stops the print. The report file and header come from the
            /// print list text. Example: "Challan Trasport" uses rptHasteChallan.Rpt with the
            /// delivery challan header. A text not listed keeps DeliveryChallanReport.Rpt with the
            /// packing slip header.
            /// </summary>
            public void Print_DelivaryChallan_Double_Working()
            {
                int intCount = dataGridView1.Rows.Count - 1;
                int intSelRecs = 0;

                List<Int64> lstIDs = new List<Int64>();
                string strIDs = "";
                for (int ii = 0; ii < intCount; ii++)
                {
                    Int64 retval = 0;
                    if (Convert.ToBoolean(dataGridView1[0, ii].Value) == true)
                    {
                        if (dataGridView1.Rows[ii].Visible == true)
                        {

                            if (dataGridView1[5, ii].Value != null && dataGridView1[5, ii].Value.ToString() != "reference")
                            {
                                retval = Int64.Parse(dataGridView1["IM_Id", ii].Value.ToString());
                                strIDs = strIDs + retval.ToString() + ",";
                                intSelRecs = intSelRecs + 1;
                            }
                            else
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }
                }
                if (intSelRecs == 0)
                {
                    MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    strIDs = strIDs.Substring(0, strIDs.Length - 1);
                    string lChkWithAddress = "N";
                    if (ChkWithAddress.Checked == true)
                    {
                        lChkWithAddress = "Y";
                    }
                    else
                    {
                        lChkWithAddress = "N";
                    }

                    string Header = "D E L I V E R Y  C H A L L A N";

               

                    Reports.Master.rptViewer objRpt = new Reports.Master.rptViewer();
                    objRpt.ReportName = "DeliveryChallanReport.Rpt";
                    
                    if (cmbPrintList.Text == "Challan")
                    {
                        Header = "D E L I V E R Y  C H A L L A N";
                        objRpt.ReportName = "rptInvoiceChallan.Rpt";
                    }
                    else if (cmbPrintList.Text == "Challan-Double")
                    {
                        objRpt.ReportName = "DeliveryChallanReport.Rpt";
                        Header = "D E L I V E R Y  C H A L L A N";
                    }
                    else if (cmbPrintList.Text == "Packing Slip-Double")
                    {
                        objRpt.ReportName = "rptPackingSlipDouble.Rpt";
                        Header = "P A C K I N G   S L I P";
                    }
                    else if (cmbPrintList.Text == "Packing Slip-Triplicate")
                    {
                        objRpt.ReportName = "rptPackingSlipTriplicate.Rpt";
                        Header = "P A C K I N G   S L I P";
                    }
                    else if (cmbPrintList.Text == "Packing Slip")
                    {
                        objRpt.ReportName = "rptInvoiceChallan.Rpt";
                        Header = "P A C K I N G   S L I P";
                    }
                    else if (cmbPrintList.Text == "Challan Trasport")
                    {
                        objRpt.ReportName = "rptHasteChallan.Rpt";
                        Header = "D E L I V E R Y  C H A L L A N";
                    }
                    else
                    {
                        Header = "P A C K I N G   S L I P";
                    }
                    objRpt.ReportPath = Program.oGlobal.RptPath;
                    // "Transport" falls into the default branch above and then has its report
                    // replaced here.
                    if(cmbPrintList.Text == "Transport")
                    {
                        objRpt.ReportName = "rptTransportCopy.Rpt";
                    }

                    if (!chkPrintPreview.Checked)
                    {
                        objRpt.DirectPrint = "T";
                    }
                    string max = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");

                    List<AmisysItem> paralist = new List<AmisysItem>();
                    paralist.Add(new AmisysItem("HeaderVisible", 0, lChkWithAddress, 0));
                    paralist.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    paralist.Add(new AmisysItem("DMFactor", 0, max, 0));
                    paralist.Add(new AmisysItem("Header", 0, Header, 0));
                    paralist.Add(new AmisysItem("strIds1", 0, strIDs, 0));
                    objRpt.ParameterList = paralist;
                    if (chkEmail.Checked == true)
                    {
                        objRpt.blnmail = true;
                        objRpt.ToEmail = MailId;
                        objRpt.Load_Function();
                    }
                    else
                    {
                        objRpt.Show();
                    }
                }
            }

        #endregion

        /// <summary>
        /// Sends one template to every ticked invoice's contacts through the SMS gateway. A true
        /// return tells the caller to stop: nothing ticked, no contact number, or an error. Flag
        /// "C" reads customer contacts; any other flag reads agent contacts.
        /// </summary>
        public bool sendSMS(string SMSDesc, string strFlag)
        {
            try
            {
                bool Result = false;
                int intCount = dataGridView1.Rows.Count;
                string strIDs = "";
                int intSelRecs = 0;
                for (int ii = 0; ii < intCount; ii++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, ii].Value) == true)
                    {
                        Int64 retval = 0;
                        retval = 0;
                        retval = Int64.Parse(dataGridView1["IM_Id", ii].Value.ToString());
                        strIDs = strIDs + retval.ToString() + ",";
                        intSelRecs++;
                    }
                }
                if (intSelRecs > 0)
                {
                    strIDs = strIDs.Substring(0, strIDs.Length - 1);
                }
                else
                {
                    strIDs = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                List<ABM6_Account.Account> lstLogo = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> ListReference = new List<ABM6_Invoice.Defination.Invoice>();
                if (strIDs != "")
                {
                    if (strFlag == "C")
                    {
                        ListReference = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref lstLogo, strIDs);
                    }
                    else
                    {
                        ListReference = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref lstLogo, strIDs);
                    }
                    for (int i = 0; i < ListReference.Count; i++)
                    {
                       
                        string strWhatnumber = "";
                        // The numbers are joined here only to test whether any exists; each one is
                        // sent to separately below.
                        if (lstLogo[i].AccDetails.CtMob1__AD_CtMob1 != null && lstLogo[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            strWhatnumber = lstLogo[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        if (lstLogo[i].AccDetails.CtMob2__AD_CtMob2 != null && lstLogo[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            strWhatnumber += lstLogo[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                        }
                        if (lstLogo[i].AccDetails.CtMob3__AD_CtMob3 != null && lstLogo[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            strWhatnumber += lstLogo[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                        }
                        if (lstLogo[i].AccDetails.CtMob4__AD_CtMob4 != null && lstLogo[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            strWhatnumber += lstLogo[i].AccDetails.CtMob4__AD_CtMob4.ToString();
                        }
                        if (lstLogo[i].AccDetails.CtMob5__AD_CtMob5 != null && lstLogo[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            strWhatnumber += lstLogo[i].AccDetails.CtMob5__AD_CtMob5.ToString();
                        }
                        // One contact without any number stops the whole send, including the
                        // invoices that come after it.
                        if (strWhatnumber == "")
                        {
                            MessageBox.Show("Enter  Number First");
                            Result = true;
                            return true;
                        }


                        Weldano.SmsVariable clsVariable = new Weldano.SmsVariable();
                        clsVariable.Prefix = ListReference[i].Prefix__IM_Prefix;
                        clsVariable.InvNo = ListReference[i].InvNo__IM_InvNo;
                        clsVariable.InvoiceNo = ListReference[i].InvoiceNumber__IM_InvoiceNo;
                        clsVariable.InvDate = ListReference[i].Date__IM_Date;
                        clsVariable.LrNo = ListReference[i].LRNo__IM_LRNo;
                        clsVariable.LrDate = ListReference[i].LRDate__IM_LRDate;
                        clsVariable.Amount = ListReference[i].BillAmt__IM_BillAmt;
                        clsVariable.TransportName = ListReference[i].TransportName__IM_Transport;
                        clsVariable.CustName = ListReference[i].CustName;
                        clsVariable.AgentName = ListReference[i].AgentName;


                        // Each of up to five non-empty contact numbers gets its own message for
                        // this invoice.
                        if (lstLogo[i].AccDetails.CtMob1__AD_CtMob1 != null && lstLogo[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            strWhatnumber = lstLogo[i].AccDetails.CtMob1__AD_CtMob1.ToString();

                            Send_Message(SMSDesc, strWhatnumber, ListReference[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (lstLogo[i].AccDetails.CtMob2__AD_CtMob2 != null && lstLogo[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            strWhatnumber = lstLogo[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                            Send_Message(SMSDesc, strWhatnumber, ListReference[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (lstLogo[i].AccDetails.CtMob3__AD_CtMob3 != null && lstLogo[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            strWhatnumber = lstLogo[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                            Send_Message(SMSDesc, strWhatnumber, ListReference[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (lstLogo[i].AccDetails.CtMob4__AD_CtMob4 != null && lstLogo[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            strWhatnumber = lstLogo[i].AccDetails.CtMob4__AD_CtMob4.ToString();
                            Send_Message(SMSDesc, strWhatnumber, ListReference[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (lstLogo[i].AccDetails.CtMob5__AD_CtMob5 != null && lstLogo[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            strWhatnumber = lstLogo[i].AccDetails.CtMob5__AD_CtMob5.ToString();
                            Send_Message(SMSDesc, strWhatnumber, ListReference[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }

                    
                    }
                }

                return Result;
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }


        /// <summary>
        /// Fills the template from the invoice variables and sends it through the gateway with the
        /// global SMS login. Only when the gateway answers "OK" is a CSV line written to
        /// SMS\Outbox. That line holds the number followed by the template as it was passed in, not
        /// the filled text.
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo, Weldano.SmsVariable clsVariable)
        {
            string strdesc = Weldano.sms.Create_Message_Invoice(Desc, Program.CmpName, clsVariable);
            string Result ="";

            Result = Weldano.sms.SendSMS_GateWay_New(Number, strdesc, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
            if (Result == "OK")
            {
                string strnewpath = AppDomain.CurrentDomain.BaseDirectory;
                if (!System.IO.Directory.Exists(strnewpath + @"\SMS"))
                {
                    System.IO.Directory.CreateDirectory(strnewpath + @"\SMS");
                }
                if (!System.IO.Directory.Exists(strnewpath + @"\SMS\Outbox"))
                {
                    System.IO.Directory.CreateDirectory(strnewpath + @"\SMS\Outbox");
                }
                string strname = (DateTime.Now.Year).ToString() + (DateTime.Now.Date.Month).ToString("00")
                               + (DateTime.Now.Date.Day).ToString("00") + "_" + (DateTime.Now.Hour).ToString("00")
                              + (DateTime.Now.Minute).ToString("00") + (DateTime.Now.Second).ToString("00");
                string strfilename = strnewpath + @"SMS\Outbox\" + Program.CmpCode.ToString() + "_" + strname + "_"
                              + InvNo + ".csv";

                System.IO.FileStream objF2 = new System.IO.FileStream(strfilename, FileMode.Create, FileAccess.Write);
                System.IO.StreamWriter objW2 = new StreamWriter(objF2);

                Desc = Number + "," + Desc;
                objW2.WriteLine(Desc);
                objW2.Close();
            }
        }

        /// <summary>
        /// Opens the message dialog for the first ticked bill's customer and then sends what was
        /// chosen there. Type 1 sends gateway SMS for customer, then agent, then self templates,
        /// stopping at the first send that returns true. Any other type opens a chat message for
        /// the customer instead.
        /// </summary>
        private void btnSMSSeviceNew_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow CuorRow = new DataGridViewRow();
                CuorRow = dataGridView1.CurrentRow;
                intRow = CuorRow.Index;

                // A null IM_Id on the current row, as on the totals row, cancels the send.
                if (dataGridView1["IM_Id", intRow].Value == null)
                {
                    return;
                }

                ABM_6.Forms.Invoice.frmsmsNew frmsms = new ABM_6.Forms.Invoice.frmsmsNew();
                bool Result = false;
                Int64 CustIds = 0;
                for (int intCountrow = 0; intCountrow < dataGridView1.Rows.Count - 1; intCountrow++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, intCountrow].Value))
                    {
                        if (CustIds == 0)
                        {
                            CustIds = Int64.Parse(dataGridView1["IM_CustId", intCountrow].Value.ToString());
                            break;
                        }
                    }
                }

                frmsms.CustId = CustIds;
                frmsms.ShowDialog();
                // The account chosen in the dialog is kept for sendSMS_WhatsApp, which takes its
                // contact numbers from it.
                this.objAcc = frmsms.ObjAcc;
              
                if (1==frmsms.ReturnSMSType) { 
                 string[] item, itemS, itemA, sMSDescription, sMSDescriptionSelf, strMSDescriptionAgent;
                item = frmsms.Item;
                itemS = frmsms.ItemS;
                itemA = frmsms.ItemA;
                sMSDescription = frmsms.SMSDescription;
                sMSDescriptionSelf = frmsms.SMSDescriptionSelf;
                strMSDescriptionAgent = frmsms.SMSAgentDescriptionAgent;
                if (item != null && item.Length > 0)
                {
                    for (int i = 0; i < item.Length; i++)
                    {
                        // sendSMS sends to every ticked invoice on each call, so each template in
                        // the list reaches all of them.
                        Result = sendSMS(sMSDescription[i], "C");
                        if (Result)
                        {
                            return;
                        }
                    }
                }
                if (itemA != null && itemA.Length > 0)
                {
                    for (int i = 0; i < itemA.Length; i++)
                    {
                        Result = sendSMS(strMSDescriptionAgent[i], "A");
                        if (Result)
                        {
                            return;
                        }
                    }
                }

                if (itemS != null && itemS.Length > 0)
                {
                        for (int i = 0; i < itemS.Length; i++)
                    {
                        Result = sendSMS(sMSDescriptionSelf[i], "S");
                        if (Result)
                        {
                            return;
                        }
                    }
                }
                MessageBox.Show("OK");
                }
                else
                {
                    string[] item = frmsms.Item;
                    string[] sMSDescription = frmsms.SMSDescription;
                    if (sMSDescription != null && sMSDescription.Length > 0)
                    {
                        Result = sendSMS_WhatsApp(sMSDescription, item, "C");
                        if (Result)
                        {
                            return;
                        }
                    }

                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbLocalOutStation_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

        private void cmbRegisterd_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

        /// <summary>
        /// Only the button caption changes here. btnPrintNew_Click reads chkEmail itself to choose
        /// between mailing and printing.
        /// </summary>
        private void chkEmail_CheckedChanged(object sender, EventArgs e)
        {
            if (chkEmail.Checked == true)
            {
                btnPrintNew.Text = "E-Mail";
            }
            else
            {
                btnPrintNew.Text = "&Print";
            }
        }


        /// <summary>
        /// Builds one message for the ticked bills and opens a web chat link for each ticked
        /// contact number of objAcc. All ticked bills must belong to one customer; a second
        /// customer stops the send with Result still false. It returns true when nothing is ticked
        /// or an error occurs.
        /// </summary>
        public bool sendSMS_WhatsApp(string[] SMSDescription, string[] itemType, string strFlag)
        {
            try
            {
                string SMSDesc1 = "";
                string strMsg = "";

                bool Result = false;
                int intCount = dataGridView1.Rows.Count;
                int intSelRecs = 0;
                string strCustId = "";
                for (int ii = 0; ii < intCount; ii++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, ii].Value) == true)
                    {
                        if (strCustId == "")
                        {
                            strCustId = dataGridView1["IM_CustId", ii].Value.ToString();
                        }
                        else
                        {
                            if (strCustId != dataGridView1["IM_CustId", ii].Value.ToString())
                            {
                                MessageBox.Show("Please Select Same Custmoers Bill For Send To Whatsapp ", "", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                return Result;

                            }
                        }
                        Weldano.SmsVariable clsVariable = new Weldano.SmsVariable();
                        if (dataGridView1.Columns.Contains("IM_InvoiceNo") == true)
                        {
                            clsVariable.InvoiceNo = dataGridView1["IM_InvoiceNo", ii].Value.ToString();
                        }
                        if (dataGridView1.Columns.Contains("IM_CustRefNo") == true)
                        {
                            clsVariable.CustRefNo = dataGridView1["IM_CustRefNo", ii].Value.ToString();
                        }
                        clsVariable.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", ii].Value.ToString());
                        clsVariable.LrNo = dataGridView1["IM_LRNo", ii].Value.ToString();
                        clsVariable.LrDate = Convert.ToDateTime(dataGridView1["IM_LRDate", ii].Value.ToString());
                        clsVariable.Amount = Convert.ToDouble(dataGridView1["IM_BillAmt", ii].Value.ToString());
                        clsVariable.TransportName = dataGridView1["IM_Transport", ii].Value.ToString();
                        if (dataGridView1.Columns.Contains("CustName") == true)
                        {
                            clsVariable.CustName = dataGridView1["CustName", ii].Value.ToString();
                        }

                        if (dataGridView1.Columns.Contains("SuppName") == true)
                        {
                            clsVariable.SuppName = dataGridView1["SuppName", ii].Value.ToString();
                        }

                        if (dataGridView1.Columns.Contains("AgentName") == true)
                        {
                            clsVariable.AgentName = dataGridView1["AgentName", ii].Value.ToString();
                        }

                        // Each bill adds the first template's filled text, and the second
                        // template's text when one was given, with each block followed by a blank
                        // line.
                        SMSDesc1 = SMSDescription[0];
                        strMsg += Weldano.sms.Create_Message_Invoice_Whatsapp(SMSDesc1, Program.CmpName, clsVariable);
                        strMsg += Environment.NewLine + Environment.NewLine;

                        if (SMSDescription.Length > 1)
                        {
                            SMSDesc1 = SMSDescription[1];
                            strMsg += Weldano.sms.Create_Message_Invoice_Whatsapp(SMSDesc1, Program.CmpName, clsVariable);
                            strMsg += Environment.NewLine + Environment.NewLine;
                        }

                        intSelRecs++;
                    }
                }
                if (intSelRecs > 0)
                {
                    string finaltxt = "";
                    // The first dialog item is placed in asterisks as the heading. Example: "Acme"
                    // becomes "*Acme*" above the bill blocks.
                    string strPartyname = "*" + itemType[0] + "*";
                    finaltxt = strPartyname + Environment.NewLine + Environment.NewLine + strMsg;
                    string strfooter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "amicompanyfooter", "T");
                    // The footer is wrapped in asterisks, so the "F" setting is tested in its
                    // wrapped form "*F*".
                    strfooter = "*" + strfooter + "*";

            
                    if (strfooter != "*F*")
                    {
                        // Footer rules: "T" adds the company name in asterisks, "F" adds nothing,
                        // and any other INI value is added with the asterisks already wrapped
                        // around it.
                        finaltxt = finaltxt + (strfooter == "*T*" ? "*" + Program.CmpName + "*" : strfooter);
                    }

                    // The text is percent-encoded for the URL, with line breaks sent as "%0A".
                    finaltxt = Uri.EscapeDataString(finaltxt.Replace("\r\n", "\n"));

                    string url = "";
                    // Counts the links opened, with one link for each ticked contact (1 to 3) that
                    // has a number. The number is preceded by a fixed prefix.
                    int strpno = 0;
                        if (objAcc.AccDetails.CtChk1__AD_CtChk1 == 'T')
                        {
                            if (objAcc.AccDetails.CtMob1__AD_CtMob1 != "")
                            {
                                url = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob1__AD_CtMob1 + "&text=" + finaltxt;
                                System.Diagnostics.Process.Start(url);
                                strpno = strpno + 1;
                            }
                        }
                        if (objAcc.AccDetails.CtChk2__AD_CtChk2 == 'T')
                        {
                            if (objAcc.AccDetails.CtMob2__AD_CtMob2 != "")
                            {
                                url = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob2__AD_CtMob2 + "&text=" + finaltxt;
                                System.Diagnostics.Process.Start(url);
                                strpno = strpno + 1;
                            }
                        }
                        if (objAcc.AccDetails.CtChk3__AD_CtChk3 == 'T')
                        {
                            if (objAcc.AccDetails.CtMob3__AD_CtMob3 != "")
                            {
                                url = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob3__AD_CtMob3 + "&text=" + finaltxt;
                                System.Diagnostics.Process.Start(url);
                                strpno = strpno + 1;
                            }
                        }

                        // When no contact number was used, a link without a phone number is
                        // opened.
                        if (strpno == 0)
                        {
                            url = "https://web.whatsapp.com/send/?app_absent=1&text=" + finaltxt;
                            System.Diagnostics.Process.Start(url);
                        }

                }
                else
                {
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }

                return Result;
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }


    }
}
