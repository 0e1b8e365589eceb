/*
 * Lists agent-commission invoice records in a grid filtered by period, supplier, entry-number
 * range, city, amount range, bill status, TDS account, user and sales account, and lets the user
 * view, edit, delete, print or send WhatsApp messages for the ticked rows. The Activated handler
 * seeds every filter control once and then sets FilterFlag to "T". After that, Fill_InviceGridView
 * copies the control values into the shared ObjInvoiceFilter, and FillGV loads a new table into dt
 * and binds it. Set_Color_CalculateTotal then colours the rows and writes column sums into the
 * grid's last row. Row selection comes from the check cells in column 0, and most actions skip
 * that last totals row. GvId and intRow carry the chosen record between the action handlers and
 * the next activation.
 */
namespace ABM_6.Forms.Invoice
{
    using ABM6_Account;
    using ABM6_Invoice;
    using ABM6_Invoice.Defination;
    using ABM6_Item;
    using Weldano;
    using ObbeNix;
    using AmisysPeriodL;
    using ClassLibrary1;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;

    /// <summary>
    /// When this form closes, its FormClosed handler stores a new instance in
    /// Program.frmZAgentCommList, so each later opening starts with FilterFlag "F" and goes through
    /// the full setup again.
    /// </summary>
    public class frmAgentcomm1GPAList : Form
    {
        public long InvoiceId = 0;
        /// <summary>
        /// One filter object is reused for every reload. Each call to Fill_InviceGridView
        /// overwrites its fields in order, so an early return on a reversed amount range leaves the
        /// later fields holding the previous load's values.
        /// </summary>
        private Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();
        /// <summary>
        /// IM_Id of the record picked for edit, view or delete. While it is nonzero and intRow is
        /// at least 0, the next activation only reloads the grid. btnDelete_Click resets it to 0
        /// after the confirmation step, but the edit and view handlers leave it set.
        /// </summary>
        public long GvId = 0;
        /// <summary>
        /// Holds "F" until the first activation has filled every control, then "T". The combo
        /// SelectedIndexChanged handlers reload the grid only when it is "T", so filling the combos
        /// during setup does not start partial loads.
        /// </summary>
        public string FilterFlag = "F";
        public string UpdateFlag;
        public int UpdateId;
        public string DataField;
        public string DataValue;
        public string InvoiceType;
        /// <summary>
        /// Copy-type text passed to each staging insert. The Invoice print path takes it from
        /// itemType, and any other print flag sets it to "Original".
        /// </summary>
        public string Originaldup;
        /// <summary>
        /// Copy types returned by frmInvoiceMultiTypeNew. An empty array makes both invoice print
        /// paths return without printing.
        /// </summary>
        public string[] itemType;
        /// <summary>
        /// Report base names returned by the same dialog. Element 0 names the first .rpt file, and
        /// Print_AgentComm also opens element 1 when a second, different name is present.
        /// </summary>
        public string[] ReportNameInvoice;
        /// <summary>
        /// Shared buffer for message-box text and log lines. Every catch block and several success
        /// paths overwrite it.
        /// </summary>
        private string LogMessage;
        public DateTime SDate;
        public DateTime EDate;
        /// <summary>
        /// yyyy-MM-dd text of the period bounds, rewritten on each call to Fill_InviceGridView from
        /// amPeriod.
        /// </summary>
        public string strSDate;
        public string strEDate;
        /// <summary>
        /// A value of -1 means no row is pending. Edit, view, delete, the print methods and
        /// Get_Selected_Invoices(ref, ref) all set it, and the Activated handler puts it back to -1
        /// after its reload.
        /// </summary>
        public int intRow = -1;         // Used Row of DataGrid View
        private DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        /// <summary>
        /// Table most recently filled by FillGV. The totals in Set_Color_CalculateTotal, the text
        /// search and the search-box reset all read it, so it must stay the table behind the grid's
        /// rows.
        /// </summary>
        private DataTable dt;
        private IContainer components = null;
        private Label label6;
        private Panel pnlFooter;
        private Button btnFilter;
        private ComboBox cmbItemGrp;
        private Label label1;
        private Panel pnlHeader;
        private Label lblHeader;
        private GroupBox gbWork;
        private DataGridView dataGridView1;
        private TextBox txtFilter;
        private GroupBox gbMain;
        private DataGridViewCheckBoxColumn Check;
        private ComboBox cmbSearch;
        private Label label3;
        private TextBox txtInvoiceNo;
        private Label label8;
        private TextBox txtAmountFrom;
        private Button btnCancel;
        private Button btnEdit;
        private Button btnDelete;
        private ComboBox cmbPaidType;
        private ComboBox cmbsales;
        private Label label7;
        private CheckBox chkSelectAll;
        private Label label10;
        private Label label2;
        private Label label9;
        private TextBox txtAmountTo;
        private Label label12;
        private TextBox txtCity;
        private Label label14;
        private ComboBox cmbPrintList;
        private Button btnPrint;
        private CheckBox chkPrintPreview;
        private ComboBox cmbTDS;
        private Label label27;
        private TextBox txtSerch;
        private PictureBox imgSerch;
        private Label label4;
        private ComboBox CmbUser;
        private GroupBox gbWork1;
        private AmisysPeriodL amPeriod;
        private ObbeNixGrid alstFilter;
        private CheckBox ChkWithAddress;
        private GroupBox groupBox1;
        private Button btnView;
        private CheckBox checkBox1;
        private AmisysPeriodL weldanoPeriod1;
        private Button button3;

        /// <summary>
        /// Only the designer layout is built here. Filters, combos and grid columns are set up
        /// later, on the first activation.
        /// </summary>
        public frmAgentcomm1GPAList()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Rebuilds cmbTDS from the accounts in the configured TDS group, putting a "---ALL---"
        /// entry with value 0 first. Fill_InviceGridView casts the selected item to AmisysItem and
        /// sends its Value as TDSAccId, so index 0 sends 0.
        /// </summary>
        public void fill_comboTDS()
        {
            try
            {
                this.cmbTDS.Items.Clear();
                string lString = "0";
                lString = Program.oGlobal.GrpTdsGroup.ToString();
                List<Account> lstAccount = new List<Account>();

                lstAccount = Program.ObjAccountDL.ReadAllAccountByGroupNo(lString, "", "", "");
                this.cmbTDS.Items.Add(new AmisysItem("---ALL---", 0, "", 0));
                if (lstAccount.Count > 0)
                {
                    for (int intRowNo = 0; intRowNo < lstAccount.Count; intRowNo++)
                    {
                        this.cmbTDS.Items.Add(new AmisysItem(lstAccount[intRowNo].Name__AM_AccName.ToString(), lstAccount[intRowNo].Id__AM_AccId, lstAccount[intRowNo].AccDetails.ContactPerson1__AD_CtPerson1, 0));
                    }
                }
                // Setting the text selects the ALL entry. During setup FilterFlag is "F", so the
                // SelectedIndexChanged handler this raises does not reload the grid.
                this.cmbTDS.Text = this.cmbTDS.Items[0].ToString();
            }
            catch (Exception exp)
            {
                // Every handler in this form uses the same catch block. It builds "Err ~ form ~
                // method() : message Source : source", shows it, writes it to the exception log
                // and does not rethrow, so the caller carries on after the failed call.
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Runs once, before the first Activated. It applies only the theme and the user-rights
        /// state; the filter and grid setup wait for the Activated handler.
        /// </summary>
        private void frmAgentcomm1GPAList_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception exp)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Binds cmbsales to a DataTable whose am_accid column Fill_InviceGridView parses as
        /// SalesId. The company INI key Common/AllGroupAccountComm chooses between two lists. With
        /// "T", the list holds every account read for the sales group, with an ALL row (id 0) on
        /// top. With any other value, it holds a single row for the configured commission account.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                DataTable dtTable = new DataTable();
                //if group is checked to see all account commission
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "AllGroupAccountComm", "F") == "T")
                {
                    // The blank row is added before the read so that it sits at index 0 and can be
                    // turned into the "---ALL---" row. The read must add the am_accname and
                    // am_accid columns to the passed table, because the next lines write to them
                    // by name.
                    dtTable.Rows.Add();
                    Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpSales.ToString(), 0, 0, "0", "C", Program.oGlobal.GSTSalesRetrunAcc.ToString(), ref dtTable);
                    dtTable.Rows[0]["am_accname"] = "---ALL---";
                    dtTable.Rows[0]["am_accid"] = "0";
                }
                else //ony specific account commission voucher
                {
                    // Single-account mode: the list holds only the commission account, so
                    // SelectedIndex 0 fixes SalesId to that account's id.
                    long commissionAccNo = Program.oGlobal.CommissionAcc;
                    string commissionName = Program.ObjAccountDL.GetName(commissionAccNo);
                    // No read fills this table, so its three columns are created by hand.
                    // am_prefix receives the account name as well.
                    dtTable.Columns.Add("am_accid", typeof(long));
                    dtTable.Columns.Add("am_accname", typeof(string));
                    dtTable.Columns.Add("am_prefix", typeof(string));
                    dtTable.Rows.Add();
                    dtTable.Rows[0]["am_accid"] = commissionAccNo;
                    dtTable.Rows[0]["am_accname"] = commissionName;
                    dtTable.Rows[0]["am_prefix"] = commissionName;
                }
                // Both branches add a row, so this test passes whenever no exception was thrown.
                // DisplayMember and ValueMember are set before DataSource, so SelectedValue
                // returns the am_accid value and not the row object.
                if (dtTable.Rows.Count > 0)
                {
                    this.cmbsales.DisplayMember = "am_accname";
                    this.cmbsales.ValueMember = "am_accid";
                    this.cmbsales.DataSource = dtTable;
                    this.cmbsales.SelectedIndex = 0;
                }
            }
            catch (Exception exp)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Runs each time the form gains focus. When an edit set GvId and intRow, it only reloads
        /// the grid and clears both. Otherwise, until the first load has set FilterFlag to "T", it
        /// resets filters, columns and combos to defaults.
        /// </summary>
        private void frmAgentcomm1GPAList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // btnView_Click and the early returns of btnDelete_Click also leave GvId and
                // intRow set. Those paths therefore also cause one reload with the current filters
                // on the next activation.
                if (this.GvId != 0 && this.intRow >= 0)
                {
                    this.Fill_InviceGridView();
                    this.intRow = -1;
                    this.GvId = 0;
                }
                else if (this.FilterFlag != "T")
                {
                    AmiTheme2016.ApplyTheme(this);
                    // Set to "F" explicitly so that none of the combo fills below can reload the
                    // grid through its SelectedIndexChanged handler.
                    this.FilterFlag = "F";
                    // The columns are rebuilt from the saved layout before any data is bound,
                    // because the grid does not generate columns from the table.
                    this.AddColumns();
                    // Enter presses Filter and Esc presses Cancel, which closes the form.
                    this.AcceptButton = this.btnFilter;
                    this.cmbSearch.Height = 21;
                    this.CancelButton = this.btnCancel;
                    // The default period comes from the DBAgentCommAgencyList section. "M" selects
                    // a month-wise period; any other value selects a date-wise period that starts
                    // PeriodDays days back (7 if the key is missing).
                    string lString = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBAgentCommAgencyList", "Period", "D");
                    // A PeriodDays value that is not a whole number makes Convert.ToInt32 throw
                    // into the catch. The rest of the setup is skipped and FilterFlag stays "F",
                    // so the next activation runs the setup again.
                    int lInt = Convert.ToInt32(INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBAgentCommAgencyList", "PeriodDays", "7"));
                    if (lString == "M")
                    {
                        // Both dates start at today, and Period is set to DATEWISE before
                        // MONTHWISE, so the final assignment always changes the value from
                        // something other than MONTHWISE.
                        this.amPeriod.FromDate = Convert.ToDateTime(System.DateTime.Now);
                        this.amPeriod.ToDate = Convert.ToDateTime(System.DateTime.Now);
                        this.amPeriod.Period = "DATEWISE";

                        this.amPeriod.Period = "MONTHWISE";

                        // The received-date period in weldanoPeriod1 gets the same defaults as
                        // amPeriod, so both ranges agree until the user changes one.
                        this.weldanoPeriod1.FromDate = Convert.ToDateTime(System.DateTime.Now);
                        this.weldanoPeriod1.ToDate = Convert.ToDateTime(System.DateTime.Now);
                        this.weldanoPeriod1.Period = "DATEWISE";

                        this.weldanoPeriod1.Period = "MONTHWISE";
                    }
                    else
                    {
                        this.amPeriod.Period = "DATEWISE";
                        this.weldanoPeriod1.Period = "DATEWISE";

                        string lStringMonth = System.DateTime.Now.Month.ToString();
                        string lStringYear = System.DateTime.Now.Year.ToString();
                        int lIntDays = System.DateTime.Now.Day;

                        string lStringDate;
                        // Example with PeriodDays 7: on day 20 the start text is "13/M/yyyy",
                        // while on day 5, and also on day 7 because the test is strict, it is
                        // "01/M/yyyy". The start therefore never goes back into the previous
                        // month.
                        if (lIntDays > lInt)
                        {
                            lStringDate = (lIntDays - lInt).ToString() + "/" + lStringMonth + "/" + lStringYear;
                        }
                        else
                        {
                            lStringDate = "01/" + lStringMonth + "/" + lStringYear;
                        }

                        // The "d/M/yyyy" pattern accepts both the unpadded day and month built
                        // above and the padded "01". The invariant culture keeps parsing
                        // independent of the machine's date settings.
                        this.amPeriod.FromDate = DateTime.ParseExact(lStringDate, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        this.amPeriod.ToDate = System.DateTime.Now;

                        this.weldanoPeriod1.FromDate = DateTime.ParseExact(lStringDate, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        this.weldanoPeriod1.ToDate = System.DateTime.Now;
                    }
                    // Every fill here must finish before Fill_InviceGridView runs, because that
                    // method reads CmbUser, the selected AmisysItem of cmbTDS and
                    // cmbsales.SelectedValue.
                    this.Fill_ComboPrint();
                    this.Fill_ComboUser();
                    this.With_Address_CheckBox();
                    this.Fill_PrintPreview_CheckBox();
                    this.fill_comboTDS();
                    this.fill_comboSales();
                    // The four paid-type texts are matched literally in Fill_InviceGridView to
                    // pick the Cleared code, so any rename must be made in both places.
                    this.cmbPaidType.Items.Clear();
                    this.cmbPaidType.Items.Add("----All Bills----");
                    this.cmbPaidType.Items.Add("Paid Bills");
                    this.cmbPaidType.Items.Add("UnPaid Bills");
                    this.cmbPaidType.Items.Add("Due Bills");
                    this.cmbPaidType.Text = this.cmbPaidType.Items[0].ToString();
                    this.Fill_InviceGridView();
                    // From here on, changes to the user, TDS, sales and paid-type combos reload
                    // the grid immediately.
                    this.FilterFlag = "T";
                }
                // Runs on every activation, so the current user's rights are applied again each
                // time the form regains focus.
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                // The shared context menu is cleared and rebuilt on every activation, so its Edit,
                // Delete and Print items call this form's handlers and do not pile up across
                // activations.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", ABM_6.Properties.Resources.Edit, new EventHandler(this.btnEdit_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", ABM_6.Properties.Resources.Delete, new EventHandler(this.btnDelete_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print, new EventHandler(this.btnPrint_Click));
                this.dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                this.amPeriod.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception exp)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Copies every filter control into ObjInvoiceFilter and hands it to FillGV. It casts the
        /// selected items of CmbUser and cmbTDS to AmisysItem and parses cmbsales.SelectedValue. A
        /// missing selection in any of these throws into the catch and leaves the grid as it was.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                // "User" is the placeholder entry with value 0, so selecting it or any real user
                // both lead to a numeric UserId, with 0 meaning no user filter.
                if (this.CmbUser.Text != "User")
                {
                    this.ObjInvoiceFilter.UserId = ((AmisysItem)this.CmbUser.SelectedItem).Value;
                }
                else
                {
                    this.ObjInvoiceFilter.UserId = 0;
                }

                DateTime lDate = this.amPeriod.FromDate;
                this.strSDate = lDate.ToString("yyyy-MM-dd");
                this.ObjInvoiceFilter.FromDate = lDate;
                lDate = this.amPeriod.ToDate;
                this.strEDate = lDate.ToString("yyyy-MM-dd");
                this.ObjInvoiceFilter.ToDate = lDate;

                string lstartString = "0";
                string lendString = "0";

                string lString;
                // The entry-number box accepts "n" or "a-b", since txtInvoiceNo_KeyPress allows
                // digits and a single dash. A reversed range is swapped, so "15-7" becomes start 7
                // and end 15. Each bound is then turned into a number string by GetInvoiceNumber.
                if (this.txtInvoiceNo.Text.ToString() != "")
                {
                    string lStr = this.txtInvoiceNo.Text.ToString();
                    if (lStr.Contains("-"))
                    {
                        int len = lStr.Length;
                        int dashIndex = lStr.IndexOf("-");
                        // A missing side stays "0". "-12" gives the range 0 to 12, and "12-" gives
                        // start 12 and end 0, which the swap turns into 0 to 12. A lone "-" gives
                        // 0 to 0.
                        if (dashIndex > 0) lstartString = lStr.Substring(0, dashIndex);
                        if (len != dashIndex + 1) lendString = lStr.Substring(dashIndex + 1);
                        string lswapString = "";
                        if (long.Parse(lstartString) > Convert.ToInt32(lendString))
                        {
                            lswapString = lstartString;
                            lstartString = lendString;
                            lendString = lswapString;
                        }
                        // InvoiceNo keeps the raw text from the box, alongside the two resolved
                        // bounds.
                        this.ObjInvoiceFilter.InvoiceNo = this.txtInvoiceNo.Text;
                        this.ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(lstartString));
                        this.ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(lendString));
                    }
                    else
                    {
                        // A single number becomes a range whose start and end are the same value.
                        lstartString = this.txtInvoiceNo.Text;
                        lendString = this.txtInvoiceNo.Text;
                        this.ObjInvoiceFilter.InvoiceNo = this.txtInvoiceNo.Text;
                        this.ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(lstartString));
                        this.ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(lendString));
                    }
                }
                else
                {
                    // With an empty box only InvoiceNo is cleared. strStartNum and strEndNum keep
                    // the values from the last load that had an entry number.
                    lString = "";
                    this.ObjInvoiceFilter.InvoiceNo = lString;
                }
                // SelId of the supplier picker is 0 until a supplier is chosen, because the
                // designer sets it to 0.
                this.ObjInvoiceFilter.CustId = (long)this.alstFilter.SelId;
                if (this.txtCity.Text != "")
                {
                    this.ObjInvoiceFilter.City = this.txtCity.Text.ToString();
                }
                else
                {
                    this.ObjInvoiceFilter.City = "";
                }

                if (this.cmbPaidType.Text == "----All---") { this.ObjInvoiceFilter.BillType = ""; }
                else { this.ObjInvoiceFilter.BillType = this.cmbPaidType.Text.ToString(); }

                // Both amount boxes are filled. A lone "." in either box counts as no bound (-1).
                // If From exceeds To, a message is shown and the grid is not reloaded.
                if (this.txtAmountFrom.Text.Length > 0 && this.txtAmountTo.Text.Length > 0)
                {
                    if (this.txtAmountFrom.Text == "." || this.txtAmountTo.Text == ".")
                    {
                        this.ObjInvoiceFilter.AmountFrom = -1;
                    }
                    else
                    {
                        if (Convert.ToDouble(this.txtAmountFrom.Text.ToString()) > Convert.ToDouble(this.txtAmountTo.Text.ToString()))
                        {
                            MessageBox.Show("Starting Amount Should Be Less then Ending Amount ");
                            this.txtAmountFrom.Focus();
                            return;
                        }
                        else
                        {
                            this.ObjInvoiceFilter.AmountFrom = Convert.ToDouble(this.txtAmountFrom.Text.ToString());
                        }
                    }
                }
                else
                {
                    // With only one box filled, From takes that box's value, or -1 when From
                    // itself is empty. Text that is not a number, such as a lone ".", throws into
                    // the catch and the grid keeps its rows.
                    if (txtAmountFrom.Text.Length > 0) { this.ObjInvoiceFilter.AmountFrom = Convert.ToDouble(this.txtAmountFrom.Text.ToString()); }
                    else { this.ObjInvoiceFilter.AmountFrom = -1; }
                }

                // Same rules as the From bound, applied to AmountTo. A reversed range has already
                // returned above.
                if (this.txtAmountFrom.Text.Length > 0 && this.txtAmountTo.Text.Length > 0)
                {
                    if (this.txtAmountFrom.Text == "." || this.txtAmountTo.Text == ".")
                    {
                        this.ObjInvoiceFilter.AmountTo = -1;
                    }
                    else
                    {
                        if (Convert.ToDouble(this.txtAmountTo.Text.ToString()) < Convert.ToDouble(this.txtAmountFrom.Text.ToString()))
                        {
                            MessageBox.Show("Ending Amount Should Be Less then Starting Amount ");
                            this.txtAmountTo.Focus();
                        }
                        else
                        {
                            this.ObjInvoiceFilter.AmountTo = Convert.ToDouble(this.txtAmountTo.Text.ToString());
                        }
                    }
                }
                else
                {
                    if (txtAmountTo.Text.Length > 0) { this.ObjInvoiceFilter.AmountTo = Convert.ToDouble(this.txtAmountTo.Text.ToString()); }
                    else { this.ObjInvoiceFilter.AmountTo = -1; }
                }

                // The ALL row of the sales list holds "0", and single-account mode holds the
                // commission account id. Both parse as long.
                this.ObjInvoiceFilter.SalesId = long.Parse(this.cmbsales.SelectedValue.ToString());
                // Cleared codes: "T" for Paid Bills, "P" for both UnPaid Bills and Due Bills, and
                // "F" for any other text, including the all-bills entry.
                if (this.cmbPaidType.Text == "Paid Bills") { this.ObjInvoiceFilter.Cleared = 'T'; }
                else if (this.cmbPaidType.Text == "UnPaid Bills" || this.cmbPaidType.Text == "Due Bills") { this.ObjInvoiceFilter.Cleared = 'P'; }
                else { this.ObjInvoiceFilter.Cleared = 'F'; }

                // A reload replaces every row and its check cell, so Select All is unticked to
                // match. Setting Checked does not raise Click, so chkSelectAll_Click does not run
                // here.
                this.chkSelectAll.Checked = false;
                // Sends 0 when the ALL entry is selected, otherwise the chosen TDS account id.
                this.ObjInvoiceFilter.TDSAccId = ((AmisysItem)this.cmbTDS.SelectedItem).Value;

                // The received-date range is copied on every load, even while checkBox1 is
                // unchecked. It travels together with Receiveddtflag, which mirrors checkBox1.
                this.ObjInvoiceFilter.RFromDate = weldanoPeriod1.FromDate;
                this.ObjInvoiceFilter.RToDate = weldanoPeriod1.ToDate;

                if (this.checkBox1.Checked)
                {
                    this.ObjInvoiceFilter.Receiveddtflag = true;
                }

                else { this.ObjInvoiceFilter.Receiveddtflag = false; }


                FillGV(this.ObjInvoiceFilter);

            }
            catch (Exception exp)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Clears all columns, including the designer's Check column, and lets
        /// AmiGridView.SetGridViewList build them from the DBAgentCommAgencyList layout. The rest
        /// of the form uses column 0 as the check box and looks cells up by name (IM_Id,
        /// IM_InvoiceNo, IM_Year, PendingAmt, IM_BillAmt and the summed columns), so the layout
        /// must provide those names.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                this.dataGridView1.Columns.Clear();
                this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("DBAgentCommAgencyList", ref this.dataGridView1, "T");
                this.dataGridView1.AllowUserToDeleteRows = false;
                // With AutoGenerateColumns off, binding dt shows only the layout's columns, so
                // their data property names must match dt's column names.
                this.dataGridView1.AutoGenerateColumns = false;
                // Keeps an empty new-row at the bottom. Set_Color_CalculateTotal writes the sums
                // into it, and the action handlers treat Rows.Count - 1 as that totals row.
                this.dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception exp)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Sets widths and visibility for columns 0 to 4 and alternating white and pink rows. A
        /// grid with fewer than five columns throws into the catch, and the later settings are
        /// skipped.
        /// </summary>
        public void SetGv()
        {
            try
            {
                this.dataGridView1.BorderStyle = BorderStyle.Fixed3D;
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
            catch (Exception exp)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Resolves one record, then opens frmAgentcommNewAgency in Edit mode. When CurrentRowFlag
        /// is "T", exactly one ticked row must exist. Otherwise the current row is used, and doing
        /// nothing is the result for no current row or for the totals row.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int lInt = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // Get_Selected_Invoices stops counting at 2, so lInt is 0, 1 or 2. It also
                    // moves intRow to the last ticked row it saw.
                    this.Get_Selected_Invoices(ref lInt, ref this.GvId);
                    if (lInt > 1 || lInt == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        // On a wrong count every check cell is cleared, the totals row included,
                        // and focus goes to column 0 of the current row.
                        for (int intRowNo = 0; intRowNo < dataGridView1.Rows.Count; intRowNo++)
                        {
                            dataGridView1[0, intRowNo].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];

                        return;
                    }
                }
                else
                {
                    if (this.dataGridView1.CurrentRow == null)
                        return;

                    // The last row holds the totals, not a record, so it cannot be edited.
                    if (this.dataGridView1.Rows.Count - 1 != this.dataGridView1.CurrentRow.Index)
                    {
                        this.intRow = this.dataGridView1.CurrentRow.Index;
                        this.GvId = long.Parse(this.dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                        return;
                }

                // Set_Color_CalculateTotal paints cells 0 to 3 LightYellow for rows from a year
                // other than Program.CurrentYear, so the colour of cell 1 marks a locked row.
                // dataGridView1_ColumnHeaderMouseClick repaints after a header click, keeping this
                // test in step with the rows.
                if (this.dataGridView1[1, this.intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }

                // A true result from Validate_InvoiceDeleteEdit_ForComm blocks the edit. Delete
                // uses the _Agency variant of this check.
                bool flag = Program.ObjInvoiceDL.Validate_InvoiceDeleteEdit_ForComm(this.GvId);
                if (flag == true)
                {
                    this.LogMessage = "Sorry... This Record Can Not Be Edited.";
                    MessageBox.Show(this.LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Program.oGlobal.objLog.WriteLog(this.LogMessage);
                    return;
                }

                // The entry number is read only for the log line.
                string lStr = this.dataGridView1["IM_InvoiceNo", this.intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + this.GvId.ToString() + " and  InvNo : " + lStr);
                // The same id goes into ItemId, GvId and GvEditId of the editor. The editor is
                // shown first and filled afterwards through Fill_ControlsWithData.
                frmAgentcommNewAgency obj = new frmAgentcommNewAgency();
                obj.SaveFlag = "Edit";
                obj.Flag = "N";
                obj.ItemId = Convert.ToInt64(this.GvId.ToString());
                obj.GvId = Convert.ToInt64(this.GvId.ToString());
                obj.GvEditId = Convert.ToInt64(this.GvId.ToString());
                obj.MdiParent = this.MdiParent;
                obj.Show();
                obj.Fill_ControlsWithData(this.GvId);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception exp)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Closing raises FormClosed, which clears the global selected ids and stores a new
        /// instance of this form.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception exp)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Creates a new dt on each call and lets the data layer fill it by ref from the filter.
        /// Binding a new DataSource rebuilds the grid rows and drops earlier ticks and colours, so
        /// Set_Color_CalculateTotal runs straight after.
        /// </summary>
        public void FillGV(Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                this.dt = new DataTable();
                Program.ObjInvoiceDL.ReadAll_AgentCommList_Agency_DataTable(ref this.dt, ObjInvoiceFilter);
                this.dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                this.dataGridView1.DataSource = this.dt;
                Set_Color_CalculateTotal();
            }
            catch (Exception exp)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Colours each data row by its pending amount, marks rows from other years, then writes
        /// sums taken from dt into the last grid row. Any exception, such as a missing column or an
        /// empty PendingAmt, ends the work at that point through the catch.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {
                // The loop stops before the last grid row, the new-row placeholder that receives
                // the totals.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (this.dataGridView1.Rows.Count - 1 == i) { continue; }
                    if (Convert.ToDouble(dataGridView1["PendingAmt", i].Value.ToString()) == 0) { dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen; }
                    else if (Convert.ToDouble(dataGridView1["PendingAmt", i].Value) < Convert.ToDouble(dataGridView1["IM_BillAmt", i].Value))
                    { dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue; }
                    else { dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink; }

                    // IM_Year is compared as text with Program.CurrentYear. Only cells 0 to 3 turn
                    // LightYellow, and the edit and delete handlers test cell 1 for that colour.
                    if (dataGridView1["IM_Year", i].Value.ToString() != Program.CurrentYear)
                    {
                        dataGridView1[0, i].Style.BackColor = Color.LightYellow;
                        dataGridView1[1, i].Style.BackColor = Color.LightYellow;
                        dataGridView1[2, i].Style.BackColor = Color.LightYellow;
                        dataGridView1[3, i].Style.BackColor = Color.LightYellow;
                        dataGridView1.Rows[i].Cells[0].Style.ForeColor = Color.Black;
                        dataGridView1.Rows[i].Cells[1].Style.ForeColor = Color.Black;
                        dataGridView1.Rows[i].Cells[2].Style.ForeColor = Color.Black;
                        dataGridView1.Rows[i].Cells[3].Style.ForeColor = Color.Black;
                    }
                }

                // Each sum is written only when Compute returns non-empty text. For a table with
                // no rows Sum returns DBNull, whose text is "", so the totals row stays blank.
                if (this.dt.Compute("Sum(IM_BillAmt)", "") != null && this.dt.Compute("Sum(IM_BillAmt)", "").ToString() != "")
                {
                    // The target cell in the placeholder row is found by column name, so the grid
                    // must contain a column with each summed name.
                    dataGridView1["IM_BillAmt", dataGridView1.Rows.Count - 1].Value = this.dt.Compute("Sum(IM_BillAmt)", "");
                }
                if (this.dt.Compute("Sum(IM_TotalAmt01)", "") != null && this.dt.Compute("Sum(IM_TotalAmt01)", "").ToString() != "")
                {
                    dataGridView1["IM_TotalAmt01", dataGridView1.Rows.Count - 1].Value = this.dt.Compute("Sum(IM_TotalAmt01)", "");
                }
                if (this.dt.Compute("Sum(IM_Charges05Amt)", "") != null && this.dt.Compute("Sum(IM_Charges05Amt)", "").ToString() != "")
                {
                    dataGridView1["IM_Charges05Amt", dataGridView1.Rows.Count - 1].Value = this.dt.Compute("Sum(IM_Charges05Amt)", "");
                }
                if (this.dt.Compute("Sum(RcvdAmount)", "") != null && this.dt.Compute("Sum(RcvdAmount)", "").ToString() != "")
                {
                    dataGridView1["RcvdAmount", dataGridView1.Rows.Count - 1].Value = this.dt.Compute("Sum(RcvdAmount)", "");
                }
                if (this.dt.Compute("Sum(PendingAmt)", "") != null && this.dt.Compute("Sum(PendingAmt)", "").ToString() != "")
                {
                    dataGridView1["PendingAmt", dataGridView1.Rows.Count - 1].Value = this.dt.Compute("Sum(PendingAmt)", "");
                }
                dataGridView1.Focus();
                // The totals row takes the program-wide last-row colours, which also overwrite any
                // colour it would otherwise show.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception exp)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Deletes the record with id GvId, shows and logs the confirmation, then reloads with the
        /// current filters. btnDelete_Click calls it only after the user answers Yes. An exception
        /// from the delete skips both the message and the reload.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + this.GvId);
                Program.ObjInvoiceDL.DeleteInvoice_ForAgentComm_agency(this.GvId);
                this.LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(this.LogMessage);
                this.Fill_InviceGridView();
            }
            catch (Exception exp)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Resolves one record the same way btnEdit_Click does, checks the year lock and the
        /// _Agency delete validation, then asks for confirmation before DELETE_Function runs.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int lInt = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref lInt, ref GvId);
                    if (lInt > 1 || lInt == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        for (int intRowNo = 0; intRowNo < dataGridView1.Rows.Count; intRowNo++)
                        {
                            dataGridView1[0, intRowNo].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }

                }

                else
                {
                    if (this.dataGridView1.CurrentRow == null)
                        return;

                    if (this.dataGridView1.Rows.Count - 1 != this.dataGridView1.CurrentRow.Index)
                    {
                        this.intRow = this.dataGridView1.CurrentRow.Index;
                        this.GvId = long.Parse(this.dataGridView1["IM_Id", intRow].Value.ToString());
                    }

                    else
                        return;
                }

                // Rows from another year are locked against deletion by the same LightYellow test
                // used for editing.
                if (this.dataGridView1[1, this.intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not Delete this Record.");
                    return;
                }

                bool flag = Program.ObjInvoiceDL.Validate_InvoiceDeleteEdit_ForComm_Agency(this.GvId);
                if (flag == true)
                {
                    this.LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(this.LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Program.oGlobal.objLog.WriteLog(this.LogMessage);
                    return;
                }
                string lStr = this.dataGridView1["IM_InvoiceNo", this.intRow].Value.ToString();
                // Only Yes deletes; No only writes a log line.
                switch (MessageBox.Show("Are You sure want to delete This Invoice No : " + lStr + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        this.DELETE_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                        break;
                }
                // GvId is cleared so the next activation does not take this as a return from an
                // edit. intRow keeps its value, but the Activated test needs both values to be
                // set.
                this.GvId = 0;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception exp)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
            }
            catch (Exception exp)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// The same reload also runs from Enter, because btnFilter is the form's AcceptButton.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                this.Fill_InviceGridView();
            }
            catch (Exception exp)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Puts the placeholder "User" (value 0) first, then one entry per Program.lstUser item
        /// with its user id as the value. Setting the text selects the placeholder.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                this.CmbUser.Items.Clear();

                this.CmbUser.Items.Add(new AmisysItem("User", 0));
                if (Program.lstUser.Count > 0)
                {
                    for (int i = 0; i < Program.lstUser.Count; i++)
                    {
                        this.CmbUser.Items.Add(new AmisysItem(Program.lstUser[i].User__UM_User.ToString(), Program.lstUser[i].ID__UM_Id));
                    }
                }
                this.CmbUser.Text = this.CmbUser.Items[0].ToString();
            }
            catch (Exception exp)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Handler for the supplier picker's ShowList event. It places the popup 530 and 120 pixels
        /// from gbWork's origin, sizes it 400 by 350, and limits it to the supplier group through
        /// GrpNo.
        /// </summary>
        private void alstFilter_ShowList()
        {
            try
            {
                this.alstFilter.X_Axis = this.gbWork.Location.X + 530;
                this.alstFilter.Y_Axis = this.gbWork.Location.Y + 120;
                this.alstFilter.W_Width = 400;
                this.alstFilter.H_Height = 350;
                this.alstFilter.MainPartyFlag = "";
                this.alstFilter.MainPartyId = 0;
                this.alstFilter.objCmp = Program.MyCmp2;
                this.alstFilter.GrpNo = Program.oGlobal.GrpSupplier.ToString();
            }
            catch (Exception exp)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Picking a supplier reloads at once with its SelId. Unlike the combo handlers, this one
        /// does not check FilterFlag.
        /// </summary>
        private void alstFilter_SelIndexChanged()
        {
            try
            {
                this.Fill_InviceGridView();
            }
            catch (Exception exp)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void amPeriod_PeriodChanged()
        {
        }

        /// <summary>
        /// Enter in the supplier picker moves focus to the next control by sending TAB.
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
            catch (Exception exp)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// KeyPreview is on, so an Enter pressed in any control also reaches this handler and
        /// reloads the grid.
        /// </summary>
        private void frmAgentcomm1GPAList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 13)
                {
                    this.Fill_InviceGridView();
                }
            }
            catch (Exception exp)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Reloads only after the setup in the Activated handler has set FilterFlag to "T".
        /// </summary>
        private void cmbPaidType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.FilterFlag == "T")
                {
                    this.Fill_InviceGridView();
                }
            }
            catch (Exception exp)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Restricts the From box to amount characters through KeyPressValidation.
        /// </summary>
        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref this.txtAmountFrom, e);
            }
            catch (Exception exp)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void txtAmountTo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref this.txtAmountTo, e);
            }
            catch (Exception exp)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Allows digits and Backspace (char 8) always, and a "." only while the box has none;
        /// every other key is swallowed by setting Handled. Example: in "12", a "." is accepted,
        /// but in "12.5" a second "." is rejected. Pasted text does not pass through this handler.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains(".")) //If user user already pressed DOT then reject other dot.
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != (char)8))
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != (char)8) && (e.KeyChar != '.'))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception exp)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// A header click re-sorts the rows, so colours, year marks and totals are worked out again
        /// from the new order.
        /// </summary>
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            this.Set_Color_CalculateTotal();
        }

        /// <summary>
        /// Same filter as KeyPressValidation, with "-" in place of "." as the single allowed
        /// separator, so the box holds "n" or "a-b" for the range parsing in Fill_InviceGridView.
        /// </summary>
        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtInvoiceNo.Text.Contains("-")) //If user already pressed dash then reject other dash.
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != (char)8))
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != (char)8) && (e.KeyChar != '-'))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception exp)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Any key pressed in the city box, Tab and arrows included, opens the modal frmList over
        /// keyword group 2. A letter key (KeyValue 65 to 90) is passed as the starting search text.
        /// The chosen item's Text replaces the box text, which raises txtCity_TextChanged and
        /// reloads the grid, and a TAB then moves focus on.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem SelItem;
                ABM_6.MDI.frmList obj = new ABM_6.MDI.frmList();
                obj.strKeyCode = "City";
                obj.Text = "City";
                obj.intKeyNo = 2;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    obj.InputText = e.KeyCode.ToString();
                }
                List<Keyword> lstKeyword = new List<Keyword>();
                lstKeyword = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> lstWeldano = new List<AmisysItem>();

                for (int i = 0; i < lstKeyword.Count; i++)
                {
                    // Each keyword becomes an AmisysItem of its KeyValue and GrpNo for the list
                    // form.
                    lstWeldano.Add(new AmisysItem(lstKeyword[i].KeyValue__Z_KeyValue, lstKeyword[i].GrpNo__Z_GrpNo));
                }

                obj.Myitems = lstWeldano;
                obj.X_Axis = this.gbWork.Location.X + 700;
                obj.Y_Axis = this.gbWork.Location.Y - 30;
                obj.W_Width = 300;
                obj.H_Height = 350;
                obj.ShowDialog();
                // If the list form returns no selection, SelItem is null, the next line throws
                // into the catch, and the city text stays as it was.
                SelItem = obj.SelItem;
                this.txtCity.Text = SelItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception exp)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Reads PrintPreview from the DBAgentCommAgencyList section, defaulting to "T". Only "T"
        /// or "F" change the box; any other value keeps its current state, which the designer
        /// leaves unchecked.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string strPrint = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBAgentCommAgencyList", "PrintPreview", "T");
                if (strPrint == "T")
                {
                    this.chkPrintPreview.Checked = true;
                }
                else if (strPrint == "F")
                {
                    this.chkPrintPreview.Checked = false;
                }
            }
            catch (Exception exp)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// These texts must match those tested in btnPrint_Click. For "Invoice1", Print_AgentComm
        /// passes the final "1" as InvoiceFlag, while "Invoice" sends "0".
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                this.cmbPrintList.Items.Clear();
                this.cmbPrintList.Items.Add("Invoice");
                this.cmbPrintList.Items.Add("Invoice1");
                this.cmbPrintList.Items.Add("AgentCommList");
                this.cmbPrintList.Items.Add("AgentCommListDetails");
                this.cmbPrintList.Items.Add("GST Summary");
                this.cmbPrintList.Text = this.cmbPrintList.Items[0].ToString();
            }
            catch (Exception exp)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        /// <summary>
        /// Reads WithAddress the same way, defaulting to "T". Any value other than "T" or "F" keeps
        /// the designer's checked state.
        /// </summary>
        public void With_Address_CheckBox()
        {
            try
            {
                string strPrint = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBAgentCommAgencyList", "WithAddress", "T");
                if (strPrint.ToString() == "T")
                {
                    this.ChkWithAddress.Checked = true;
                }
                else if (strPrint.ToString() == "F")
                {
                    this.ChkWithAddress.Checked = false;
                }
            }
            catch (Exception exp)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Prints through Read_InvoiceData_ToPrintNew("Invoice"), then unticks Select All and
        /// clears every check cell.
        /// </summary>
        private void btnPrint_Click1(object sender, EventArgs e)
        {
            try
            {
                this.Read_InvoiceData_ToPrintNew("Invoice");
                int lcount = this.dataGridView1.Rows.Count;
                this.chkSelectAll.Checked = false;
                for (int i = 0; i < lcount; i++)
                {
                    this.dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception exp)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Collects IM_ID from the ticked, visible rows, clears the report staging data with
        /// Delete_rpt_invoice(0), inserts one staging row per invoice and copy type, then prints or
        /// previews the chosen report. It first reads CurrentRow.Index, so a grid without a current
        /// row throws into the catch before anything is printed.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {
            try
            {
                int lNoOfRows = this.dataGridView1.Rows.Count;
                string lEmailFile = "";
                string strRptName = "";
                List<long> lInvoiceList = new List<long>();
                DataGridViewRow lRow = new DataGridViewRow();
                lRow = this.dataGridView1.CurrentRow;
                this.intRow = lRow.Index;

                for (int i = 0; i < lNoOfRows; i++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value) == true)
                    {
                        if (this.dataGridView1.Rows[i].Visible == true)
                        {
                            lInvoiceList.Add(long.Parse(this.dataGridView1["IM_ID", i].Value.ToString()));
                        }
                    }
                }
                int lCount = lInvoiceList.Count;
                if (lCount == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                int lRetvalue = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                Invoice lInvoice = new Invoice();
                char lChar = 'T';

                // For the Invoice flag, the INI value "T" opens the copy-type dialog. With any
                // other value, itemType and ReportNameInvoice keep whatever an earlier dialog left
                // in them.
                lEmailFile = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBAgentCommAgencyList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (lEmailFile.ToString() == "T")
                    {
                        frmInvoiceMultiTypeNew obj = new frmInvoiceMultiTypeNew();
                        obj.SectionName = "AgentCommListAgency";
                        obj.ShowDialog();
                        this.itemType = obj.item;
                        this.ReportNameInvoice = obj.ReportNameInvoice;
                        if (this.itemType.Length == 0)
                            return;
                    }
                }
                else
                    this.Originaldup = "Original";

                for (int j = 0; j < lCount; j++)
                {
                    strRptName = "";
                    long lId = long.Parse(lInvoiceList[j].ToString());

                    if (ChkWithAddress.Checked) { lChar = 'Y'; }
                    else { lChar = 'N'; }

                    if (PrintFlag == "Invoice")
                    {

                        // Example: two ticked invoices and two chosen copy types give four
                        // inserts, made invoice by invoice.
                        for (int i = 0; i < this.itemType.Length; i++)
                        {
                            Originaldup = this.itemType[i].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoiceAgent_ToRptInvoice_Agency(lId, Originaldup, strRptName, PrintFlag, lChar);
                        }
                    }
                }

                ABM_6.Reports.Master.rptViewerCustomer obj1 = new ABM_6.Reports.Master.rptViewerCustomer();
                if (lCount != 0)
                {
                    if (PrintFlag == "Challan")
                    {
                        obj1.ReportName = "ChallanNew.rpt";
                        strRptName = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        obj1.ReportName = "Transport.rpt";
                        strRptName = "Transport.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        obj1.ReportName = "ChallanNew.rpt";
                        strRptName = "ChallanNew.rpt";
                    }
                    else
                    {
                        // Any print flag other than Challan, Transport and Packing Slip uses the
                        // first report name returned by the copy-type dialog.
                        obj1.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                        strRptName = ReportNameInvoice[0].ToString() + ".rpt";
                    }
                    obj1.ReportPath = Program.oGlobal.RptPath;
                    // Both the direct-print and the preview path pass Program.oGlobal.MacId as the
                    // first report parameter.
                    obj1.ParameterFieldCount = 3;
                    string[] item = new string[10];
                    item[0] = Program.oGlobal.MacId.ToString();
                    // An unticked Print Preview sends the report straight to the printer; a ticked
                    // one opens the viewer window.
                    if (!chkPrintPreview.Checked)
                    {
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strRptName, Program.oGlobal.RptPath, 3, item);
                    }
                    else if (chkPrintPreview.Checked)
                    {
                        obj1.item[0] = Program.oGlobal.MacId.ToString();
                        obj1.Show();
                    }
                }
            }
            catch (Exception exp)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Stages the ticked, visible rows as a comma-separated IM_ID list, together with the
        /// with-address flag and the TDS combo text, then prints or previews TDSList.rpt and clears
        /// all ticks. btnPrint_Click calls it when the print list reads "TDS List".
        /// </summary>
        private void btntds_Click(object sender, EventArgs e)
        {
            try
            {
                int lNoOfRows = this.dataGridView1.Rows.Count;
                string lEmailFile = "";
                DataGridViewRow lRow = new DataGridViewRow();
                lRow = this.dataGridView1.CurrentRow;
                // CurrentRow.Index is read first, so a grid without a current row throws into the
                // catch before anything is staged.
                this.intRow = lRow.Index;
                string lIds = "";
                int chkcount = 0;
                // Example: ticked rows with ids 12, 15 and 20 give "12,15,20" and a count of 3. On
                // an exception the text is null.
                lIds = Get_Selected_Invoices(ref chkcount);
                if (chkcount < 1)
                {
                    MessageBox.Show("Please Select Any Record To Print", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.chkSelectAll.Focus();
                    return;
                }

                int lRetvalue = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                char lChar = 'T';

                if (ChkWithAddress.Checked) { lChar = 'Y'; }
                else { lChar = 'N'; }

                // The TDS account is passed by its display text, so the ALL choice sends
                // "---ALL---".
                lRetvalue = Program.ObjInvoiceDL.Insert_Data_In_RptInvoiceTdS_Agency(lIds, lChar, this.cmbTDS.Text.ToString());

                ABM_6.Reports.Master.rptViewerCustomer obj1 = new ABM_6.Reports.Master.rptViewerCustomer();
                obj1.ReportName = "TDSList.rpt";
                lEmailFile = "TDSList.rpt";
                obj1.ReportPath = Program.oGlobal.RptPath;
                obj1.ParameterFieldCount = 3;
                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();
                if (!chkPrintPreview.Checked)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(lEmailFile, Program.oGlobal.RptPath, 3, item);
                }
                else if (chkPrintPreview.Checked)
                {
                    obj1.item[0] = Program.oGlobal.MacId.ToString();
                    obj1.Show();
                }

                this.chkSelectAll.Checked = false;
                int lcount = this.dataGridView1.Rows.Count;
                for (int i = 0; i < lcount; i++)
                {
                    this.dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception exp)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Same steps as Print_InvoiceList, but it stages rows through
        /// Insert_Data_In_RptInvoice_AgentDetail_Agency and prints AgentCommListDetail.rpt.
        /// </summary>
        public void Print_AgentCommDetail()
        {
            try
            {
                int lNoOfRows = this.dataGridView1.Rows.Count;
                string lEmailFile = "";
                List<long> lInvoiceList = new List<long>();
                DataGridViewRow lRow = new DataGridViewRow();
                lRow = this.dataGridView1.CurrentRow;
                this.intRow = lRow.Index;
                string lIds = "";
                int chkcount = 0;
                lIds = Get_Selected_Invoices(ref chkcount);
                if (chkcount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                int lRetvalue = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                lRetvalue = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_AgentDetail_Agency(lIds);

                ABM_6.Reports.Master.rptViewerCustomer obj1 = new ABM_6.Reports.Master.rptViewerCustomer();
                obj1.ReportName = "AgentCommListDetail.rpt";
                lEmailFile = "AgentCommListDetail.rpt";
                obj1.ReportPath = Program.oGlobal.RptPath;
                obj1.ParameterFieldCount = 3;
                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();
                if (!chkPrintPreview.Checked)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(lEmailFile, Program.oGlobal.RptPath, 3, item);
                }
                else if (chkPrintPreview.Checked)
                {
                    obj1.item[0] = Program.oGlobal.MacId.ToString();
                    obj1.Show();
                }

                int lcount = this.dataGridView1.Rows.Count;
                this.chkSelectAll.Checked = false;
                for (int i = 0; i < lcount; i++)
                {
                    this.dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception exp)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Sends the print-list choice to its print method. CurrentRow.Index is read first, so with
        /// no current row nothing prints and the catch shows the error. A text that matches no
        /// branch does nothing.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow lRow = new DataGridViewRow();
                lRow = this.dataGridView1.CurrentRow;
                this.intRow = lRow.Index;
                string lstrPrintList = cmbPrintList.Text.ToString();
                if (lstrPrintList == "Invoice" || lstrPrintList == "Invoice1")
                {
                    this.Print_AgentComm();
                }
                else if (lstrPrintList == "AgentCommList")
                {
                    this.Print_InvoiceList();
                }
                else if (lstrPrintList == "AgentCommListDetails")
                {
                    this.Print_AgentCommDetail();
                }
                else if (lstrPrintList == "TDS List")
                {
                    this.btntds_Click(sender, e);
                }
                else if (lstrPrintList == "GST Summary" || cmbPrintList.Text == "GST Summary-Details" || cmbPrintList.Text == "CustWise GST Summary" || cmbPrintList.Text == "CustWise GST Summary-Details")
                {
                    Print_GSTSummary();
                }
            }
            catch (Exception exp)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Builds the ticked, visible IM_Id list itself, then opens rptViewer with named parameters
        /// instead of staging rows. The report name is set only for "GST Summary" and "CustWise GST
        /// Summary".
        /// </summary>
        public void Print_GSTSummary()
        {
            try
            {
                string lIds = "";
                int rowcount = dataGridView1.Rows.Count - 1;
                DateTime lFromDate = this.amPeriod.FromDate;
                DateTime lToDate = this.amPeriod.ToDate;
                int chkcount = 0;
                long lId;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value) == true)
                    {
                        lId = 0;
                        if (this.dataGridView1.Rows[i].Visible == true)
                        {
                            lId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            lIds = lIds + lId.ToString() + ",";
                            chkcount = chkcount + 1;
                        }
                    }
                }

                if (chkcount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // The trailing comma is cut, so "5,9," becomes "5,9".
                if (lIds.Length > 0) { lIds = lIds.Substring(0, lIds.Length - 1); }

                string lStrHeaderVisible = "Y";
                // The "Y" set just above is always replaced here, from the With Address box.
                if (ChkWithAddress.Checked) { lStrHeaderVisible = "Y"; }
                else { lStrHeaderVisible = "N"; }

                string lStrOrderBy = "D";

                ABM_6.Reports.Master.rptViewer obj = new ABM_6.Reports.Master.rptViewer();
                if (cmbPrintList.Text == "GST Summary") { obj.ReportName = "rptSalesGSTSummaryAgency.rpt"; }
                else if (cmbPrintList.Text == "CustWise GST Summary") { obj.ReportName = "rptSalesGSTSummaryAgency_Cust.rpt"; }
                // The header and date parameters use the current culture's short date format for
                // the amPeriod bounds.
                string strHeader = "From :  " + lFromDate.ToShortDateString() + "   To :  " + lToDate.ToShortDateString();
                obj.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> objPara = new List<AmisysItem>();

                objPara.Add(new AmisysItem("HeaderVisible", 0, lStrHeaderVisible, 0));
                objPara.Add(new AmisysItem("strIds1", 0, lIds, 0));
                objPara.Add(new AmisysItem("OrderBy", 0, lStrOrderBy, 0));
                objPara.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                objPara.Add(new AmisysItem("Header", 0, strHeader, 0));
                objPara.Add(new AmisysItem("FromDate", 0, lFromDate.ToShortDateString(), 0));
                objPara.Add(new AmisysItem("ToDate", 0, lToDate.ToShortDateString(), 0));

                obj.ParameterList = objPara;
                obj.Show();

                // Ticks are cleared only when the report opened without an exception.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    this.dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception exp)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Has no try/catch of its own, so its exceptions reach btnPrint_Click's catch. The loop
        /// stops before the totals row and, unlike Get_Selected_Invoices, does not test row
        /// visibility.
        /// </summary>
        public void Print_AgentComm()
        {
            int rowcount = dataGridView1.Rows.Count - 1;
            int chkcount = 0;
            string lIds = "";
            string lIds1 = "";
            List<long> selId = new List<long>();
            for (int i = 0; i < rowcount; i++)
            {
                long lId = 0;
                if (Convert.ToBoolean(this.dataGridView1[0, i].Value) == true)
                {
                    lId = long.Parse(this.dataGridView1["IM_Id", i].Value.ToString());
                    lIds = lIds + lId.ToString() + ",";
                    chkcount = chkcount + 1;
                }
            }

            if (chkcount == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // Safe to cut one character here, because the count check above ensures at least one
            // id and its comma.
            lIds = lIds.Substring(0, lIds.Length - 1);

            string lStrOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBAgentCommAgencyList", "InvTypeOption", "T");
            frmInvoiceMultiTypeNew obj1 = new frmInvoiceMultiTypeNew();
            obj1.SectionName = "DBAgentCommAgencyList";
            // "Invoice" sends flag "0"; any other text, such as "Invoice1", sends its last
            // character.
            if (cmbPrintList.Text == "Invoice")
            {
                obj1.InvoiceFlag = "0";
            }
            else
            {
                obj1.InvoiceFlag = cmbPrintList.Text.Substring(cmbPrintList.Text.Length - 1);
            }
            // The modal dialog returns the copy types in item, a second id list in Ids (passed as
            // strIds2) and the report names.
            obj1.ShowDialog();
            this.itemType = obj1.item;
            lIds1 = obj1.Ids;
            ReportNameInvoice = obj1.ReportNameInvoice;
            if (this.itemType.Length == 0)
                return;



            int reportCount = this.itemType.Length;

            string lStrHeaderVisible = "N";
            if (ChkWithAddress.Checked) { lStrHeaderVisible = "Y"; }
            else { lStrHeaderVisible = "N"; }
            ABM_6.Reports.Master.rptViewer obj = new ABM_6.Reports.Master.rptViewer();
            // Takes the characters at positions 2 to 3 and 7 to 8 of Program.CurrentYear. For a
            // value shaped like "2023-2024" this gives "23-24".
            string Year = Program.CurrentYear.Substring(2, 2);
            Year = Year + "-" + Program.CurrentYear.Substring(7, 2);
            obj.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
            string strRptName = ReportNameInvoice[0].ToString() + ".rpt";
            // strRptName equals obj.ReportName when the dialog returned one name, or two equal
            // names. In that case one viewer opens; otherwise one viewer opens for each report,
            // with the same parameters.
            if (ReportNameInvoice.Length > 1) { strRptName = ReportNameInvoice[1].ToString() + ".rpt"; }

            if (strRptName == obj.ReportName)
            {
                obj.ReportPath = Program.oGlobal.RptPath;
                // DirectPrint "T" prints without showing the report when Print Preview is
                // unticked.
                if (!chkPrintPreview.Checked) { obj.DirectPrint = "T"; }
                // MaxCounter1 defaults to "20" and is passed as the DMFactor parameter.
                string strMaxCounter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBAgentCommAgencyList", "MaxCounter1", "20");
                List<AmisysItem> objPara = new List<AmisysItem>();
                objPara.Add(new AmisysItem("HeaderVisible", 0, lStrHeaderVisible, 0));
                objPara.Add(new AmisysItem("strIds1", 0, lIds, 0));
                objPara.Add(new AmisysItem("strIds2", 0, lIds1, 0));
                objPara.Add(new AmisysItem("DMFactor", 0, strMaxCounter, 0));
                objPara.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                objPara.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                objPara.Add(new AmisysItem("Year", 0, Year, 0));
                obj.ParameterList = objPara;
                obj.Show();
            }
            else
            {
                obj.ReportPath = Program.oGlobal.RptPath;
                if (!chkPrintPreview.Checked) { obj.DirectPrint = "T"; }
                string strMaxCounter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBAgentCommAgencyList", "MaxCounter1", "20");
                List<AmisysItem> objPara = new List<AmisysItem>();
                objPara.Add(new AmisysItem("HeaderVisible", 0, lStrHeaderVisible, 0));
                objPara.Add(new AmisysItem("strIds1", 0, lIds, 0));
                objPara.Add(new AmisysItem("strIds2", 0, lIds1, 0));
                objPara.Add(new AmisysItem("DMFactor", 0, strMaxCounter, 0));
                objPara.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                objPara.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                objPara.Add(new AmisysItem("Year", 0, Year, 0));
                obj.ParameterList = objPara;
                obj.Show();


                obj = new ABM_6.Reports.Master.rptViewer();
                obj.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                obj.ReportPath = Program.oGlobal.RptPath;
                if (!chkPrintPreview.Checked) { obj.DirectPrint = "T"; }
                strMaxCounter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBAgentCommAgencyList", "MaxCounter1", "20");
                objPara = new List<AmisysItem>();
                objPara.Add(new AmisysItem("HeaderVisible", 0, lStrHeaderVisible, 0));
                objPara.Add(new AmisysItem("strIds1", 0, lIds, 0));
                objPara.Add(new AmisysItem("strIds2", 0, lIds1, 0));
                objPara.Add(new AmisysItem("DMFactor", 0, strMaxCounter, 0));
                objPara.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                objPara.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                objPara.Add(new AmisysItem("Year", 0, Year, 0));
                obj.ParameterList = objPara;
                obj.Show();
            }
        }

        /// <summary>
        /// Stages the ticked, visible rows through Insert_Data_In_RptInvoice_Agency after clearing
        /// old staging data, prints or previews AgentCommList.rpt, then clears every tick.
        /// </summary>
        public void Print_InvoiceList()
        {
            try
            {
                int lNoOfRows = this.dataGridView1.Rows.Count;
                string lEmailFile = "";
                List<long> lInvoiceList = new List<long>();
                DataGridViewRow lRow = new DataGridViewRow();
                lRow = this.dataGridView1.CurrentRow;
                this.intRow = lRow.Index;
                string lIds = "";
                int chkcount = 0;
                lIds = Get_Selected_Invoices(ref chkcount);
                if (chkcount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                int lRetvalue = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                lRetvalue = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_Agency(lIds);

                ABM_6.Reports.Master.rptViewerCustomer obj1 = new ABM_6.Reports.Master.rptViewerCustomer();
                obj1.ReportName = "AgentCommList.rpt";
                lEmailFile = "AgentCommList.rpt";
                obj1.ReportPath = Program.oGlobal.RptPath;
                obj1.ParameterFieldCount = 3;
                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();
                if (!chkPrintPreview.Checked)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(lEmailFile, Program.oGlobal.RptPath, 3, item);
                }
                else if (chkPrintPreview.Checked)
                {
                    obj1.item[0] = Program.oGlobal.MacId.ToString();
                    obj1.Show();
                }

                int lcount = this.dataGridView1.Rows.Count;
                this.chkSelectAll.Checked = false;
                for (int i = 0; i < lcount; i++)
                {
                    this.dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception exp)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Returns the IM_ID values of the ticked, visible rows joined by commas and sets
        /// intSelRecs to their count. Convert.ToBoolean of a null cell value is false, so unticked
        /// rows and the placeholder row are skipped. On an exception it returns null, and the count
        /// may be partial.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int lNoOfRows = this.dataGridView1.Rows.Count;
                string lStr = "";
                intSelRecs = 0;
                for (int i = 0; i < lNoOfRows; i++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value) == true)
                    {
                        long lId = 0;
                        if (this.dataGridView1.Rows[i].Visible == true)
                        {
                            lId = long.Parse(this.dataGridView1["IM_ID", i].Value.ToString());
                            lStr = lStr + lId.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }

                // Example: ids 4 and 9 build "4,9,", which is cut to "4,9". No ticks gives "".
                if (intSelRecs > 0)
                    lStr = lStr.Substring(0, lStr.Length - 1);
                else
                    lStr = "";
                return lStr;
            }
            catch (Exception exp)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Reloads only after setup, so filling the TDS combo in the Activated handler does not
        /// load the grid.
        /// </summary>
        private void cmbTDS_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.FilterFlag == "T")
                {
                    this.Fill_InviceGridView();
                }
            }
            catch (Exception exp)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Click drives this handler, not CheckedChanged, so the Checked = false set during reloads
        /// and prints does not touch the rows. It writes 1 or 0 into column 0 of every row except
        /// the last. Hidden rows are ticked too, but Get_Selected_Invoices(ref int),
        /// Print_GSTSummary and Read_InvoiceData_ToPrintNew skip them.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                int lNoOfRows;

                if (chkSelectAll.Checked)
                {
                    lNoOfRows = dataGridView1.Rows.Count;
                    for (int i = 0; i < lNoOfRows - 1; i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    lNoOfRows = dataGridView1.Rows.Count;
                    for (int i = 0; i < lNoOfRows - 1; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
            }
            catch (Exception exp)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// When the box is left empty, it shows the prompt text and rebinds the grid to a new
        /// DataView of dt, bringing back every loaded row.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text.Length.Equals(0))
                {
                    // Setting the prompt raises TextChanged, and that handler skips the search
                    // because the text equals the prompt.
                    txtSerch.Text = "type what you looking";
                    DataView dv = new DataView(this.dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = dv;
                }
            }
            catch (Exception exp)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Runs the shared search on each change, passing the grid, the box and dt by ref. The
        /// prompt text is excluded so that resetting the box does not filter rows.
        /// </summary>
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            if (txtSerch.Text != "type what you looking")
            {
                AmiGridView.Serch_New(ref dataGridView1, ref this.txtSerch, ref this.dt);
            }
        }

        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.FilterFlag == "T")
                {
                    this.Fill_InviceGridView();
                }
            }
            catch (Exception exp)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Clears the global customer, item, supplier and agent selections, then replaces
        /// Program.frmZAgentCommList with a new form, so the next opening runs the full setup
        /// again.
        /// </summary>
        private void frmAgentcomm1GPAList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZAgentCommList = new frmAgentcomm1GPAList();
        }

        /// <summary>
        /// Counts the ticked rows, excluding the last, and stops at 2. intID and intRow take the
        /// last ticked row seen. Example: with rows 3 and 8 ticked, the count is 2, the id comes
        /// from row 8 and the loop stops. With none ticked, the count is 0 and intID keeps the
        /// caller's earlier value. Row visibility is not tested.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                int lNoOfRows = this.dataGridView1.Rows.Count;
                intSelRecs = 0;
                for (int i = 0; i < lNoOfRows - 1; i++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value) == true)
                    {
                        intID = long.Parse(this.dataGridView1["IM_ID", i].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = i;
                        if (intSelRecs > 1)
                        {
                            break;
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// The grid is editable only while the current cell is in column 0 of a data row, so the
        /// check box can be toggled while other cells and the totals row stay read-only.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewCell dgvcell = this.dataGridView1.CurrentCell;
            int rowcount = this.dataGridView1.Rows.Count;
            int lCol = dgvcell.ColumnIndex;
            int lRow = dgvcell.RowIndex;

            if (lCol != 0 || lRow == rowcount - 1)
            {
                dataGridView1.ReadOnly = true;
            }
            else
            {
                dataGridView1.ReadOnly = false;
            }
        }

        /// <summary>
        /// Reloads on every change to the city text, without checking FilterFlag, including the
        /// text set by the city list.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            this.Fill_InviceGridView();
        }

        /// <summary>
        /// Reloads only once FilterFlag is "T", so binding the sales list during setup does not
        /// trigger a load.
        /// </summary>
        private void cmbsales_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.FilterFlag == "T")
            {
                this.Fill_InviceGridView();
            }
        }
        /// <summary>
        /// Resolves one record exactly as btnEdit_Click does and opens the same editor in View
        /// mode. It applies neither the year lock nor the edit validation.
        /// </summary>
        private void btnView_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int lInt = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref lInt, ref this.GvId);
                    if (lInt > 1 || lInt == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        for (int intRowNo = 0; intRowNo < dataGridView1.Rows.Count; intRowNo++)
                        {
                            dataGridView1[0, intRowNo].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];

                        return;
                    }
                }
                else
                {
                    if (this.dataGridView1.CurrentRow == null)
                        return;

                    if (this.dataGridView1.Rows.Count - 1 != this.dataGridView1.CurrentRow.Index)
                    {
                        this.intRow = this.dataGridView1.CurrentRow.Index;
                        this.GvId = long.Parse(this.dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                        return;
                }

                string lStr = this.dataGridView1["IM_InvoiceNo", this.intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("View Id : " + this.GvId.ToString() + " and  InvNo : " + lStr);
                frmAgentcommNewAgency obj = new frmAgentcommNewAgency();
                obj.SaveFlag = "View";
                obj.Flag = "N";
                obj.ItemId = Convert.ToInt64(this.GvId.ToString());
                obj.GvId = Convert.ToInt64(this.GvId.ToString());
                obj.GvEditId = Convert.ToInt64(this.GvId.ToString());
                obj.MdiParent = this.MdiParent;
                obj.Show();
                obj.Fill_ControlsWithData(this.GvId);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception exp)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Shows or hides the received-date period. It does not reload the grid; the next reload
        /// reads checkBox1 to set Receiveddtflag.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox1.Checked)
            {
                weldanoPeriod1.Visible = true;
            }
            else
            {
                weldanoPeriod1.Visible = false;
            }
        }

        /// <summary>
        /// The success message is shown only when sendWhatsup returns false.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            if (!sendWhatsup())
                MessageBox.Show("Sent Successfully");
        }


        /// <summary>
        /// Returns true when nothing is ticked or an exception occurs, and false after the send
        /// loop ends, so button3_Click shows its success text only in that case. Ticked rows are
        /// read without a visibility test.
        /// </summary>
        public bool sendWhatsup()
        {
            try
            {
                bool lBoolReturn = false;
                int rowcount = dataGridView1.Rows.Count;
                string lStrIds = "";

                int chkcount = 0;
                long lId;
                for (int i = 0; i < rowcount; i++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value) == true)
                    {
                        lId = 0;
                        lId = long.Parse(this.dataGridView1["IM_Id", i].Value.ToString());
                        lStrIds = lStrIds + lId.ToString() + ",";
                        chkcount = chkcount + 1;
                    }
                }

                // The trailing comma is cut when at least one row is ticked. With none ticked, a
                // message is shown and true is returned.
                if (chkcount > 0) { lStrIds = lStrIds.Substring(0, lStrIds.Length - 1); }
                else { lStrIds = ""; MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk); return true; }

                List<Account> lAccount = new List<Account>();
                List<Invoice> lInvoice = new List<Invoice>();
                if (lStrIds != "")
                {
                    // lAccount is filled by ref alongside the returned invoices, and the loop
                    // pairs the two lists by index. lAccount needs one entry per invoice in the
                    // same order, or the indexing throws into the catch.
                    lInvoice = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref lAccount, lStrIds);
                    for (int listIndex = 0; listIndex < lInvoice.Count; listIndex++)
                    {
                        SmsVariable objVar = new SmsVariable();
                        objVar.Prefix = lInvoice[listIndex].Prefix__IM_Prefix;
                        objVar.InvNo = lInvoice[listIndex].InvNo__IM_InvNo;
                        objVar.InvoiceNo = lInvoice[listIndex].InvoiceNumber__IM_InvoiceNo;
                        objVar.InvDate = lInvoice[listIndex].Date__IM_Date;
                        objVar.LrNo = lInvoice[listIndex].LRNo__IM_LRNo;
                        objVar.LrDate = lInvoice[listIndex].LRDate__IM_LRDate;
                        objVar.Amount = lInvoice[listIndex].BillAmt__IM_BillAmt;
                        objVar.TransportName = lInvoice[listIndex].TransportName__IM_Transport;
                        objVar.CustName = lInvoice[listIndex].CustName;
                        objVar.SuppName = lInvoice[listIndex].SuppName;
                        objVar.AgentName = lInvoice[listIndex].AgentName;
                        objVar.CustRefNo = lInvoice[listIndex].CustRefNo__IM_CustRefNo;

                        // An empty WhatsApp number falls back to the account's first contact
                        // mobile. An account with neither number is skipped without a message.
                        if (String.IsNullOrEmpty(lAccount[listIndex].WhatsappNo__AM_WhatsappNo))
                        {
                            lAccount[listIndex].WhatsappNo__AM_WhatsappNo = lAccount[listIndex].AccDetails.CtMob1__AD_CtMob1;
                        }
                        if (lAccount[listIndex].WhatsappNo__AM_WhatsappNo != null && lAccount[listIndex].WhatsappNo__AM_WhatsappNo.ToString() != "")
                        {
                            // The @-tokens in this template are passed with objVar and the company
                            // name to Weldano.sms.Create_Message_Invoice_Whatsapp, which builds
                            // the text that is sent.
                            string lMessage = "Supplier : @suppname" + "@newl" + "Bill No : @custrefno" + "@newl" + "Bill Date : @invdate" + "@newl" + "LR No : @lrno" + "@newl" + "LR Date : @lrdate" + "@newl"  + "Transport : @trana" + "@newl" + "Bill Amt : @invamt";

                            string lphoneno = lAccount[listIndex].WhatsappNo__AM_WhatsappNo.ToString();
                            string message = Weldano.sms.Create_Message_Invoice_Whatsapp(lMessage, Program.CmpName, objVar);

                            // One call is made per account that has a number. Its result is not
                            // read, so the return value of this method does not depend on it.
                            Program.ObjAccountDL.callWhatsAPP_api(lphoneno, message, "", "");
                        }
                    }
                }

                return lBoolReturn;
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        /// <summary>
        /// Disposes the designer's component container when present, then the form through the base
        /// class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer layout: a header panel, the filter group with the access-key labels
        /// &amp;0 to &amp;7, the grid group with the grid, sales combo and search box, and the
        /// footer with the action buttons. It also attaches every event handler used above. Check
        /// is the only column added here, and AddColumns removes it on the first activation.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmAgentcomm1GPAList));
            this.label6 = new Label();
            this.pnlFooter = new Panel();
            this.btnView = new Button();
            this.ChkWithAddress = new CheckBox();
            this.cmbPrintList = new ComboBox();
            this.btnDelete = new Button();
            this.btnCancel = new Button();
            this.btnEdit = new Button();
            this.btnPrint = new Button();
            this.chkPrintPreview = new CheckBox();
            this.cmbPaidType = new ComboBox();
            this.btnFilter = new Button();
            this.cmbItemGrp = new ComboBox();
            this.label1 = new Label();
            this.pnlHeader = new Panel();
            this.lblHeader = new Label();
            this.gbWork = new GroupBox();
            this.groupBox1 = new GroupBox();
            this.alstFilter = new ObbeNixGrid();
            this.label10 = new Label();
            this.label4 = new Label();
            this.amPeriod = new AmisysPeriodL();
            this.CmbUser = new ComboBox();
            this.cmbTDS = new ComboBox();
            this.txtAmountFrom = new TextBox();
            this.label27 = new Label();
            this.txtInvoiceNo = new TextBox();
            this.txtCity = new TextBox();
            this.label8 = new Label();
            this.label14 = new Label();
            this.txtAmountTo = new TextBox();
            this.label2 = new Label();
            this.label9 = new Label();
            this.label12 = new Label();
            this.label3 = new Label();
            this.gbWork1 = new GroupBox();
            this.checkBox1 = new CheckBox();
            this.txtFilter = new TextBox();
            this.weldanoPeriod1 = new AmisysPeriodL();
            this.chkSelectAll = new CheckBox();
            this.dataGridView1 = new DataGridView();
            this.Check = new DataGridViewCheckBoxColumn();
            this.cmbsales = new ComboBox();
            this.imgSerch = new PictureBox();
            this.txtSerch = new TextBox();
            this.label7 = new Label();
            this.cmbSearch = new ComboBox();
            this.gbMain = new GroupBox();
            this.button3 = new Button();
            this.pnlFooter.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.gbWork.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gbWork1.SuspendLayout();
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((ISupportInitialize)(this.imgSerch)).BeginInit();
            this.gbMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = Color.IndianRed;
            this.label6.Location = new Point(97, 0);
            this.label6.Name = "label6";
            this.label6.Size = new Size(145, 17);
            this.label6.TabIndex = 10;
            this.label6.Text = "Type Searching words :";
            this.label6.Visible = false;
            // 
            // pnlFooter
            // 
            this.pnlFooter.BorderStyle = BorderStyle.Fixed3D;
            this.pnlFooter.Controls.Add(this.button3);
            this.pnlFooter.Controls.Add(this.btnView);
            this.pnlFooter.Controls.Add(this.ChkWithAddress);
            this.pnlFooter.Controls.Add(this.cmbPrintList);
            this.pnlFooter.Controls.Add(this.btnDelete);
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Controls.Add(this.btnEdit);
            this.pnlFooter.Controls.Add(this.btnPrint);
            this.pnlFooter.Controls.Add(this.chkPrintPreview);
            this.pnlFooter.Location = new Point(6, 624);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new Size(1010, 43);
            this.pnlFooter.TabIndex = 2;
            // 
            // btnView
            // 
            this.btnView.FlatStyle = FlatStyle.Flat;
            this.btnView.Font = new Font("Arial", 9F, FontStyle.Bold);
            this.btnView.ForeColor = Color.Purple;
            this.btnView.Location = new Point(737, 4);
            this.btnView.Name = "btnView";
            this.btnView.Size = new Size(47, 24);
            this.btnView.TabIndex = 169;
            this.btnView.Text = "&View";
            this.btnView.UseVisualStyleBackColor = true;
            this.btnView.Click += new EventHandler(this.btnView_Click);
            // 
            // ChkWithAddress
            // 
            this.ChkWithAddress.AutoSize = true;
            this.ChkWithAddress.Checked = true;
            this.ChkWithAddress.CheckState = CheckState.Checked;
            this.ChkWithAddress.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.ChkWithAddress.Location = new Point(8, 3);
            this.ChkWithAddress.Name = "ChkWithAddress";
            this.ChkWithAddress.Size = new Size(107, 21);
            this.ChkWithAddress.TabIndex = 168;
            this.ChkWithAddress.Text = "With Address";
            this.ChkWithAddress.UseVisualStyleBackColor = true;
            // 
            // cmbPrintList
            // 
            this.cmbPrintList.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPrintList.FormattingEnabled = true;
            this.cmbPrintList.Location = new Point(236, 4);
            this.cmbPrintList.Name = "cmbPrintList";
            this.cmbPrintList.Size = new Size(154, 23);
            this.cmbPrintList.TabIndex = 10;
            // 
            // btnDelete
            // 
            this.btnDelete.FlatStyle = FlatStyle.Flat;
            this.btnDelete.Font = new Font("Arial", 9F, FontStyle.Bold);
            this.btnDelete.ForeColor = Color.Purple;
            this.btnDelete.Location = new Point(830, 3);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new Size(63, 24);
            this.btnDelete.TabIndex = 14;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = FlatStyle.Flat;
            this.btnCancel.Font = new Font("Arial", 9F, FontStyle.Bold);
            this.btnCancel.ForeColor = Color.Purple;
            this.btnCancel.Location = new Point(892, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(65, 24);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.FlatStyle = FlatStyle.Flat;
            this.btnEdit.Font = new Font("Arial", 9F, FontStyle.Bold);
            this.btnEdit.ForeColor = Color.Purple;
            this.btnEdit.Location = new Point(787, 3);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new Size(44, 24);
            this.btnEdit.TabIndex = 13;
            this.btnEdit.Text = "&Edit";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new EventHandler(this.btnEdit_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.FlatStyle = FlatStyle.Flat;
            this.btnPrint.Font = new Font("Arial", 9F, FontStyle.Bold);
            this.btnPrint.ForeColor = Color.Purple;
            this.btnPrint.Location = new Point(396, 4);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new Size(45, 24);
            this.btnPrint.TabIndex = 11;
            this.btnPrint.Text = "&Print";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new EventHandler(this.btnPrint_Click);
            // 
            // chkPrintPreview
            // 
            this.chkPrintPreview.AutoSize = true;
            this.chkPrintPreview.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.chkPrintPreview.Location = new Point(122, 3);
            this.chkPrintPreview.Name = "chkPrintPreview";
            this.chkPrintPreview.Size = new Size(104, 21);
            this.chkPrintPreview.TabIndex = 9;
            this.chkPrintPreview.Text = "Prin&t Preview";
            this.chkPrintPreview.UseVisualStyleBackColor = true;
            // 
            // cmbPaidType
            // 
            this.cmbPaidType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPaidType.FormattingEnabled = true;
            this.cmbPaidType.Location = new Point(695, 39);
            this.cmbPaidType.Name = "cmbPaidType";
            this.cmbPaidType.Size = new Size(148, 23);
            this.cmbPaidType.TabIndex = 15;
            this.cmbPaidType.SelectedIndexChanged += new EventHandler(this.cmbPaidType_SelectedIndexChanged);
            // 
            // btnFilter
            // 
            this.btnFilter.FlatStyle = FlatStyle.Flat;
            this.btnFilter.Font = new Font("Arial", 9F, FontStyle.Bold);
            this.btnFilter.ForeColor = Color.Purple;
            this.btnFilter.Location = new Point(864, 12);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new Size(66, 25);
            this.btnFilter.TabIndex = 18;
            this.btnFilter.Text = "&Filter";
            this.btnFilter.UseVisualStyleBackColor = true;
            this.btnFilter.Click += new EventHandler(this.btnFilter_Click);
            // 
            // cmbItemGrp
            // 
            this.cmbItemGrp.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbItemGrp.ForeColor = Color.Blue;
            this.cmbItemGrp.FormattingEnabled = true;
            this.cmbItemGrp.Location = new Point(90, 7);
            this.cmbItemGrp.Name = "cmbItemGrp";
            this.cmbItemGrp.Size = new Size(18, 23);
            this.cmbItemGrp.TabIndex = 3;
            this.cmbItemGrp.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(14, 10);
            this.label1.Name = "label1";
            this.label1.Size = new Size(87, 17);
            this.label1.TabIndex = 2;
            this.label1.Text = "Group Name:";
            this.label1.Visible = false;
            // 
            // pnlHeader
            // 
            this.pnlHeader.BorderStyle = BorderStyle.Fixed3D;
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Controls.Add(this.cmbItemGrp);
            this.pnlHeader.Controls.Add(this.label1);
            this.pnlHeader.Controls.Add(this.label6);
            this.pnlHeader.Location = new Point(6, 13);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new Size(1010, 25);
            this.pnlHeader.TabIndex = 0;
            // 
            // lblHeader
            // 
            this.lblHeader.BackColor = Color.Turquoise;
            this.lblHeader.BorderStyle = BorderStyle.Fixed3D;
            this.lblHeader.Font = new Font("Microsoft Sans Serif", 17F, FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.ForeColor = SystemColors.ControlLightLight;
            this.lblHeader.Location = new Point(378, 3);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new Size(433, 43);
            this.lblHeader.TabIndex = 2;
            this.lblHeader.Text = "AGENT COMM  LIST";
            this.lblHeader.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // gbWork
            // 
            this.gbWork.Controls.Add(this.groupBox1);
            this.gbWork.Controls.Add(this.gbWork1);
            this.gbWork.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.gbWork.Location = new Point(6, 34);
            this.gbWork.Name = "gbWork";
            this.gbWork.Size = new Size(1010, 560);
            this.gbWork.TabIndex = 1;
            this.gbWork.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.alstFilter);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.amPeriod);
            this.groupBox1.Controls.Add(this.CmbUser);
            this.groupBox1.Controls.Add(this.btnFilter);
            this.groupBox1.Controls.Add(this.cmbTDS);
            this.groupBox1.Controls.Add(this.txtAmountFrom);
            this.groupBox1.Controls.Add(this.label27);
            this.groupBox1.Controls.Add(this.txtInvoiceNo);
            this.groupBox1.Controls.Add(this.txtCity);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.txtAmountTo);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.cmbPaidType);
            this.groupBox1.Location = new Point(4, 11);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(1002, 68);
            this.groupBox1.TabIndex = 27;
            this.groupBox1.TabStop = false;
            // 
            // alstFilter
            // 
            this.alstFilter.Location = new Point(443, 15);
            this.alstFilter.Name = "alstFilter";
            this.alstFilter.SelId = 0;
            this.alstFilter.SelText = "";
            this.alstFilter.Size = new Size(191, 22);
            this.alstFilter.TabIndex = 3;
            this.alstFilter.SelIndexChanged += new ObbeNixGrid.SelItemListHandler(this.alstFilter_SelIndexChanged);
            this.alstFilter.ShowList += new ObbeNixGrid.ShowListHandler(this.alstFilter_ShowList);
            this.alstFilter.KeyPress += new KeyPressEventHandler(this.alstFilter_KeyPress);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.label10.ForeColor = Color.Black;
            this.label10.Location = new Point(6, 13);
            this.label10.Name = "label10";
            this.label10.Size = new Size(15, 17);
            this.label10.TabIndex = 0;
            this.label10.Text = "&0";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.label4.ForeColor = Color.Black;
            this.label4.Location = new Point(846, 40);
            this.label4.Name = "label4";
            this.label4.Size = new Size(15, 17);
            this.label4.TabIndex = 16;
            this.label4.Text = "&7";
            // 
            // amPeriod
            // 
            this.amPeriod.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.amPeriod.FromDate = new DateTime(2000, 4, 1, 0, 0, 0, 0);
            this.amPeriod.Location = new Point(23, 10);
            this.amPeriod.Month = "0";
            this.amPeriod.Name = "amPeriod";
            this.amPeriod.Period = "MONTHWISE";
            this.amPeriod.Size = new Size(328, 26);
            this.amPeriod.TabIndex = 1;
            this.amPeriod.ToDate = new DateTime(2000, 3, 31, 0, 0, 0, 0);
            // 
            // CmbUser
            // 
            this.CmbUser.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CmbUser.FormattingEnabled = true;
            this.CmbUser.Location = new Point(864, 38);
            this.CmbUser.Name = "CmbUser";
            this.CmbUser.Size = new Size(66, 23);
            this.CmbUser.TabIndex = 17;
            this.CmbUser.SelectedIndexChanged += new EventHandler(this.CmbUser_SelectedIndexChanged);
            // 
            // cmbTDS
            // 
            this.cmbTDS.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbTDS.FormattingEnabled = true;
            this.cmbTDS.Location = new Point(247, 37);
            this.cmbTDS.Name = "cmbTDS";
            this.cmbTDS.Size = new Size(104, 23);
            this.cmbTDS.TabIndex = 9;
            this.cmbTDS.SelectedIndexChanged += new EventHandler(this.cmbTDS_SelectedIndexChanged);
            // 
            // txtAmountFrom
            // 
            this.txtAmountFrom.Location = new Point(444, 38);
            this.txtAmountFrom.Name = "txtAmountFrom";
            this.txtAmountFrom.Size = new Size(71, 21);
            this.txtAmountFrom.TabIndex = 11;
            this.txtAmountFrom.TextAlign = HorizontalAlignment.Right;
            this.txtAmountFrom.KeyPress += new KeyPressEventHandler(this.txtAmountFrom_KeyPress);
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.label27.ForeColor = Color.Purple;
            this.label27.Location = new Point(186, 42);
            this.label27.Name = "label27";
            this.label27.Size = new Size(48, 17);
            this.label27.TabIndex = 8;
            this.label27.Text = "&4 TDS :";
            // 
            // txtInvoiceNo
            // 
            this.txtInvoiceNo.Location = new Point(78, 38);
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.Size = new Size(101, 21);
            this.txtInvoiceNo.TabIndex = 7;
            this.txtInvoiceNo.KeyPress += new KeyPressEventHandler(this.txtInvoiceNo_KeyPress);
            // 
            // txtCity
            // 
            this.txtCity.Location = new Point(695, 15);
            this.txtCity.Name = "txtCity";
            this.txtCity.Size = new Size(148, 21);
            this.txtCity.TabIndex = 5;
            this.txtCity.TextChanged += new EventHandler(this.txtCity_TextChanged);
            this.txtCity.KeyDown += new KeyEventHandler(this.txtCity_KeyDown);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.label8.ForeColor = Color.IndianRed;
            this.label8.Location = new Point(357, 43);
            this.label8.Name = "label8";
            this.label8.Size = new Size(82, 17);
            this.label8.TabIndex = 10;
            this.label8.Text = "&5 Amt From :";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.label14.ForeColor = Color.Black;
            this.label14.Location = new Point(642, 19);
            this.label14.Name = "label14";
            this.label14.Size = new Size(47, 17);
            this.label14.TabIndex = 4;
            this.label14.Text = "&2 City :";
            // 
            // txtAmountTo
            // 
            this.txtAmountTo.Location = new Point(563, 38);
            this.txtAmountTo.Name = "txtAmountTo";
            this.txtAmountTo.Size = new Size(71, 21);
            this.txtAmountTo.TabIndex = 13;
            this.txtAmountTo.TextAlign = HorizontalAlignment.Right;
            this.txtAmountTo.KeyPress += new KeyPressEventHandler(this.txtAmountTo_KeyPress);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.label2.ForeColor = Color.Black;
            this.label2.Location = new Point(642, 43);
            this.label2.Name = "label2";
            this.label2.Size = new Size(45, 17);
            this.label2.TabIndex = 14;
            this.label2.Text = "&6 Bill : ";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.label9.ForeColor = Color.IndianRed;
            this.label9.Location = new Point(525, 43);
            this.label9.Name = "label9";
            this.label9.Size = new Size(29, 17);
            this.label9.TabIndex = 12;
            this.label9.Text = "To :";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.label12.ForeColor = Color.Black;
            this.label12.Location = new Point(357, 16);
            this.label12.Name = "label12";
            this.label12.Size = new Size(67, 17);
            this.label12.TabIndex = 2;
            this.label12.Text = "&1 Supplier";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.label3.ForeColor = Color.IndianRed;
            this.label3.Location = new Point(6, 42);
            this.label3.Name = "label3";
            this.label3.Size = new Size(74, 17);
            this.label3.TabIndex = 6;
            this.label3.Text = "&3 Entry No:";
            // 
            // gbWork1
            // 
            this.gbWork1.Controls.Add(this.checkBox1);
            this.gbWork1.Controls.Add(this.txtFilter);
            this.gbWork1.Controls.Add(this.weldanoPeriod1);
            this.gbWork1.Controls.Add(this.chkSelectAll);
            this.gbWork1.Controls.Add(this.dataGridView1);
            this.gbWork1.Controls.Add(this.cmbsales);
            this.gbWork1.Controls.Add(this.imgSerch);
            this.gbWork1.Controls.Add(this.txtSerch);
            this.gbWork1.Location = new Point(4, 76);
            this.gbWork1.Name = "gbWork1";
            this.gbWork1.Size = new Size(1002, 481);
            this.gbWork1.TabIndex = 185;
            this.gbWork1.TabStop = false;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Font = new Font("Microsoft Sans Serif", 9F);
            this.checkBox1.Location = new Point(260, 14);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new Size(151, 19);
            this.checkBox1.TabIndex = 184;
            this.checkBox1.Text = "Filter by Received Date";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new EventHandler(this.checkBox1_CheckedChanged);
            // 
            // txtFilter
            // 
            this.txtFilter.Location = new Point(24, 97);
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.Size = new Size(110, 21);
            this.txtFilter.TabIndex = 26;
            this.txtFilter.Visible = false;
            // 
            // weldanoPeriod1
            // 
            this.weldanoPeriod1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.weldanoPeriod1.FromDate = new DateTime(2000, 4, 1, 0, 0, 0, 0);
            this.weldanoPeriod1.Location = new Point(414, 10);
            this.weldanoPeriod1.Month = "0";
            this.weldanoPeriod1.Name = "weldanoPeriod1";
            this.weldanoPeriod1.Period = "MONTHWISE";
            this.weldanoPeriod1.Size = new Size(328, 26);
            this.weldanoPeriod1.TabIndex = 183;
            this.weldanoPeriod1.ToDate = new DateTime(2000, 3, 31, 0, 0, 0, 0);
            this.weldanoPeriod1.Visible = false;
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.AutoSize = true;
            this.chkSelectAll.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.chkSelectAll.Location = new Point(6, 13);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Size = new Size(79, 21);
            this.chkSelectAll.TabIndex = 0;
            this.chkSelectAll.Text = "Select &All";
            this.chkSelectAll.UseVisualStyleBackColor = true;
            this.chkSelectAll.Click += new EventHandler(this.chkSelectAll_Click);
            this.chkSelectAll.CheckedChanged += new EventHandler(this.chkSelectAll_CheckedChanged);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            dataGridViewCellStyle1.BackColor = Color.FromArgb(255, 192, 192);
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.SelectionBackColor = Color.FromArgb(192, 192, 255);
            this.dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.BorderStyle = BorderStyle.Fixed3D;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
            this.Check});
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = Color.FromArgb(255, 128, 128);
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.Location = new Point(4, 39);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = Color.FromArgb(255, 128, 128);
            dataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            this.dataGridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView1.RowTemplate.DefaultCellStyle.BackColor = Color.FromArgb(255, 192, 192);
            this.dataGridView1.RowTemplate.DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.dataGridView1.RowTemplate.DefaultCellStyle.SelectionBackColor = Color.FromArgb(192, 192, 255);
            this.dataGridView1.Size = new Size(979, 438);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(this.dataGridView1_ColumnHeaderMouseClick);
            this.dataGridView1.CellClick += new DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.dataGridView1.CellEnter += new DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            // 
            // Check
            // 
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.NullValue = false;
            this.Check.DefaultCellStyle = dataGridViewCellStyle4;
            this.Check.HeaderText = "";
            this.Check.Name = "Check";
            this.Check.ReadOnly = true;
            this.Check.Width = 20;
            // 
            // cmbsales
            // 
            this.cmbsales.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbsales.FormattingEnabled = true;
            this.cmbsales.Location = new Point(110, 10);
            this.cmbsales.Name = "cmbsales";
            this.cmbsales.Size = new Size(144, 23);
            this.cmbsales.TabIndex = 9;
            this.cmbsales.SelectedIndexChanged += new EventHandler(this.cmbsales_SelectedIndexChanged);
            // 
            // imgSerch
            // 
            this.imgSerch.BackColor = Color.Transparent;
            this.imgSerch.BackgroundImage = ((Image)(resources.GetObject("imgSerch.BackgroundImage")));
            this.imgSerch.BackgroundImageLayout = ImageLayout.Stretch;
            this.imgSerch.Location = new Point(936, 13);
            this.imgSerch.Name = "imgSerch";
            this.imgSerch.Size = new Size(27, 18);
            this.imgSerch.TabIndex = 19;
            this.imgSerch.TabStop = false;
            // 
            // txtSerch
            // 
            this.txtSerch.Location = new Point(748, 11);
            this.txtSerch.Name = "txtSerch";
            this.txtSerch.Size = new Size(250, 21);
            this.txtSerch.TabIndex = 14;
            this.txtSerch.TextChanged += new EventHandler(this.txtSerch_TextChanged);
            this.txtSerch.Leave += new EventHandler(this.txtSerch_Leave);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = Color.Purple;
            this.label7.Location = new Point(97, 151);
            this.label7.Name = "label7";
            this.label7.Size = new Size(84, 13);
            this.label7.TabIndex = 8;
            this.label7.Text = "&4 Comm A/c :";
            this.label7.Visible = false;
            // 
            // cmbSearch
            // 
            this.cmbSearch.DropDownStyle = ComboBoxStyle.Simple;
            this.cmbSearch.FormattingEnabled = true;
            this.cmbSearch.Location = new Point(96, 210);
            this.cmbSearch.Name = "cmbSearch";
            this.cmbSearch.Size = new Size(141, 33);
            this.cmbSearch.TabIndex = 28;
            this.cmbSearch.Visible = false;
            // 
            // gbMain
            // 
            this.gbMain.Controls.Add(this.cmbSearch);
            this.gbMain.Controls.Add(this.pnlFooter);
            this.gbMain.Controls.Add(this.pnlHeader);
            this.gbMain.Controls.Add(this.gbWork);
            this.gbMain.Controls.Add(this.label7);
            this.gbMain.Location = new Point(0, 0);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new Size(1036, 669);
            this.gbMain.TabIndex = 6;
            this.gbMain.TabStop = false;
            // 
            // button3
            // 
            this.button3.FlatStyle = FlatStyle.Flat;
            this.button3.Font = new Font("Arial", 8.25F, FontStyle.Bold);
            this.button3.ForeColor = Color.Purple;
            this.button3.Location = new Point(481, 5);
            this.button3.Name = "button3";
            this.button3.Size = new Size(104, 24);
            this.button3.TabIndex = 190;
            this.button3.Text = "&WhatsAppNew";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new EventHandler(this.button3_Click);
            // 
            // frmAgentcomm1GPAList
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.ClientSize = new Size(1019, 672);
            this.Controls.Add(this.gbMain);
            this.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.KeyPreview = true;
            this.Name = "frmAgentcomm1GPAList";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "frmInvoiceList";
            this.WindowState = FormWindowState.Maximized;
            this.Load += new EventHandler(this.frmAgentcomm1GPAList_Load);
            this.Activated += new EventHandler(this.frmAgentcomm1GPAList_Activated);
            this.FormClosed += new FormClosedEventHandler(this.frmAgentcomm1GPAList_FormClosed);
            this.KeyPress += new KeyPressEventHandler(this.frmAgentcomm1GPAList_KeyPress);
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.gbWork.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbWork1.ResumeLayout(false);
            this.gbWork1.PerformLayout();
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            ((ISupportInitialize)(this.imgSerch)).EndInit();
            this.gbMain.ResumeLayout(false);
            this.gbMain.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
