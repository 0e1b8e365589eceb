/*
 * Shows a filterable grid of agent commission payment records and lets the user edit, view, delete
 * or print the ticked or current rows. The first Activated event loads the combos, sets the
 * default date range from the company INI file and fills the grid. Fill_InviceGridView copies
 * every filter control into one reused InvoiceFilter. FillGV then loads a fresh DataTable from
 * Program.ObjInvoiceDL, binds it and lets Set_Color_CalculateTotal colour the rows and write
 * column sums into the grid's last row. The combos must be filled before the first refresh,
 * because the refresh casts their selected items. FilterFlag stays "F" while setup runs so that
 * combo change events do not refresh early, and GvId with intRow carries the chosen record to the
 * edit, view and delete paths.
 */
namespace ABM_6.Forms.Voucher
{
    using Weldano;
    using ABM_6.MDI;
    using ABM_6.Reports.Master;
    using ABM6_Invoice.Defination;
    using ABM6_Item;
    using ObbeNix;
    using AmisysPeriodL;
    using ClassLibrary1;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;
    

    /// <summary>
    /// The form is kept in Program.frmZPaymentCommList, and FormClosed swaps in a new instance, so
    /// each reopening starts with blnInitDone false and runs the full setup again.
    /// </summary>
    public class frmAgentcommPymtList : System.Windows.Forms.Form
    {
        public long InvoiceId = 0L;
        /// <summary>
        /// Id of the record picked for edit, view or delete, read from the IM_Id or IM_ID grid
        /// column. While it is non-zero and intRow is at least 0, the next Activated only refreshes
        /// the grid and then clears both values.
        /// </summary>
        public long GvId = 0L;
        public string UpdateFlag;
        public int UpdateId;

        /// <summary>
        /// Grid row index of the picked record, or -1 for none. The edit, delete and view handlers,
        /// the print handlers and Get_Selected_Invoices(ref int, ref long) all set it, and the
        /// edit, delete and view paths read IM_InvoiceNo from this row.
        /// </summary>
        public int intRow = -1;

        public string DataField;
        public string DataValue;

        public string InvoiceType;
        public string Originaldup;

        /// <summary>
        /// Both arrays are filled from frmInvoiceMultiTypeNew after its dialog closes. An empty
        /// itemType means the user picked nothing and printing stops. ReportNameInvoice[0], and [1]
        /// when present, give the base names of the report files.
        /// </summary>
        public string[] itemType;
        public string[] ReportNameInvoice;

        /// <summary>
        /// Holds the last message both shown to the user and written to the log, so the two always
        /// match.
        /// </summary>
        private string LogMessage;
        public DateTime SDate;
        public DateTime EDate;
        /// <summary>
        /// Text copies of the active date range in yyyy-MM-dd form, rewritten on every grid
        /// refresh.
        /// </summary>
        public string strSDate;
        public string strEDate;
        /// <summary>
        /// Result table of the latest query. The grid binds to it, the search box filters it, and
        /// the footer totals are computed from it with DataTable.Compute.
        /// </summary>
        private DataTable dt;
        /// <summary>
        /// One filter object reused by every refresh. Most fields are overwritten each time, but
        /// strStartNum and strEndNum are only assigned when an entry number is typed, so they keep
        /// their previous values while InvoiceNo is empty.
        /// </summary>
        private InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
        /// <summary>
        /// "F" while the first Activated fills the combos and "T" afterwards. The
        /// SelectedIndexChanged handlers refresh only on "T", so setting a combo's first item
        /// during setup does not run a query while other combos are still empty.
        /// </summary>
        public string FilterFlag = "F";
        /// <summary>
        /// Set on the first Activated so that the one-time setup does not run again each time the
        /// MDI child regains focus.
        /// </summary>
        private bool blnInitDone = false;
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
        private DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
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
        private Label label5;
        private ComboBox cmbCashCredit;
        /// <summary>
        /// Designer container, released in Dispose when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Only builds the controls; data loading waits for the first Activated event.
        /// </summary>
        public frmAgentcommPymtList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Every handler in the form catches all exceptions and routes them here, so a failure
        /// never leaves the handler. The user sees a box naming the form, method, message and
        /// source, and the same text is written to the exception log.
        /// </summary>
        private void LogError(Exception ex, string methodName)
        {
            LogMessage = "Err ~ " + this.Name + " ~  " + methodName + "()  :   " + ex.Message + " Source : " + ex.Source;
            MessageBox.Show(LogMessage);
            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
        }

        /// <summary>
        /// Loads the accounts of the TDS group with a leading "---ALL---" item whose value is 0.
        /// Fill_InviceGridView casts cmbTDS.SelectedItem to AmisysItem and uses its Value as
        /// TDSAccId, so this must run before the first refresh.
        /// </summary>
        public void fill_comboTDS()
        {
            try
            {
                cmbTDS.Items.Clear();
                string strGroupNo = Program.oGlobal.GrpTdsGroup.ToString();
                List<ABM6_Account.Account> lstAccounts = Program.ObjAccountDL.ReadAllAccountByGroupNo(strGroupNo, "", "", "");
                cmbTDS.Items.Add(new AmisysItem("---ALL---", 0L, "", 0d));
                if (lstAccounts.Count > 0)
                {
                    for (int i = 0; i < lstAccounts.Count; i++)
                    {
                        cmbTDS.Items.Add(new AmisysItem(lstAccounts[i].Name__AM_AccName.ToString(), lstAccounts[i].Id__AM_AccId, lstAccounts[i].AccDetails.ContactPerson1__AD_CtPerson1, 0d));
                    }
                }
                // Setting Text on a DropDownList combo selects the item with that text, here the
                // "---ALL---" item at index 0. The resulting SelectedIndexChanged is ignored while
                // FilterFlag is still "F".
                cmbTDS.Text = cmbTDS.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogError(ex, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Applies the theme and the user's rights when the form loads; all data setup is deferred
        /// to the first Activated.
        /// </summary>
        private void frmAgentcommPymtList_Load(object sender, EventArgs e)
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
                LogError(ex, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Fills the sales account combo from one of two sources chosen by the INI key
        /// AllGroupAccountComm. "T" loads the sales group accounts through the data layer into
        /// dtSales. Any other value builds a one-row table holding only the configured commission
        /// account. Either way the combo is bound with am_accid as its value, which
        /// Fill_InviceGridView parses as a long into SalesId.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                DataTable dtSales = new DataTable();
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "AllGroupAccountComm", "F") == "T")
                {
                    Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpSales.ToString(), 0L, 0L, "0", "C", Program.oGlobal.GSTSalesRetrunAcc.ToString(), ref dtSales);
                }
                else
                {
                    long commissionAccId = Program.oGlobal.CommissionAcc;
                    string commissionAccName = Program.ObjAccountDL.GetName(commissionAccId);
                    dtSales.Columns.Add("am_accid", typeof(long));
                    dtSales.Columns.Add("am_accname", typeof(string));
                    dtSales.Columns.Add("am_prefix", typeof(string));
                    // Adds an empty row, which the next three lines then fill by column name.
                    dtSales.Rows.Add(new object[0]);
                    dtSales.Rows[0]["am_accid"] = commissionAccId;
                    dtSales.Rows[0]["am_accname"] = commissionAccName;
                    dtSales.Rows[0]["am_prefix"] = commissionAccName;
                }
                // With no rows the combo is left unbound and has no selected value.
                if (dtSales.Rows.Count > 0)
                {
                    cmbsales.DisplayMember = "am_accname";
                    cmbsales.ValueMember = "am_accid";
                    cmbsales.DataSource = dtSales;
                    cmbsales.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                LogError(ex, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Runs on each activation of the MDI child and takes one of three paths. Returning from
        /// the edit or view form with GvId and intRow set refreshes the grid and clears them. The
        /// first activation performs the full setup. Any other activation does neither. On every
        /// path the shared context menu is rebuilt, because Program.oGlobal.CMenuStrip is global
        /// and another form may have put its own items there.
        /// </summary>
        private void frmAgentcommPymtList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (GvId != 0L && intRow >= 0)
                {
                    Fill_InviceGridView();
                    intRow = -1;
                    GvId = 0L;
                }
                else if (!blnInitDone)
                {
                    // The flag is set before the setup steps, so an exception part-way through
                    // still stops the setup from being retried on later activations.
                    blnInitDone = true;
                    AmiTheme2016.ApplyTheme(this);
                    FilterFlag = "F";
                    AddColumns();
                    // Enter triggers the Filter button and Esc triggers Cancel, which closes the
                    // form.
                    AcceptButton = btnFilter;
                    cmbSearch.Height = 21;
                    CancelButton = btnCancel;
                    // Period is "M" for month-wise or anything else for a date range; PeriodDays,
                    // default 7, is the length of that range in days.
                    string strPeriod = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBAgentCommPaymentList", "Period", "D");
                    // A non-numeric PeriodDays value makes int.Parse throw. The rest of the setup
                    // is then skipped and reported through LogError, and because blnInitDone is
                    // already true it is not retried.
                    int periodDays = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBAgentCommPaymentList", "PeriodDays", "7"));
                    // Both period controls are set to today and their Period goes through DATEWISE
                    // before MONTHWISE, so MONTHWISE is always assigned over a different value
                    // even though the designer already set MONTHWISE.
                    if (strPeriod == "M")
                    {
                        amPeriod.FromDate = Convert.ToDateTime(DateTime.Now);
                        amPeriod.ToDate = Convert.ToDateTime(DateTime.Now);
                        amPeriod.Period = "DATEWISE";
                        amPeriod.Period = "MONTHWISE";
                        weldanoPeriod1.FromDate = Convert.ToDateTime(DateTime.Now);
                        weldanoPeriod1.ToDate = Convert.ToDateTime(DateTime.Now);
                        weldanoPeriod1.Period = "DATEWISE";
                        weldanoPeriod1.Period = "MONTHWISE";
                    }
                    else
                    {
                        amPeriod.Period = "DATEWISE";
                        weldanoPeriod1.Period = "DATEWISE";
                        string strMonth = DateTime.Now.Month.ToString();
                        string strYear = DateTime.Now.Year.ToString();
                        int day = DateTime.Now.Day;
                        string strFromDate;
                        // The start date goes back periodDays days but never before the first of
                        // the month. For example, with periodDays 7 the 20th gives the 13th, while
                        // the 5th or the 7th gives the 1st, because day must be strictly greater
                        // than periodDays.
                        if (day > periodDays)
                        {
                            // The date is built as day/month/year text and parsed with that
                            // exact order, whatever the current culture's date order.
                            strFromDate = (day - periodDays) + "/" + strMonth + "/" + strYear;
                        }
                        else
                        {
                            strFromDate = "01/" + strMonth + "/" + strYear;
                        }
                        amPeriod.FromDate = DateTime.ParseExact(strFromDate, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        // The end date is DateTime.Now, so it carries the current time of day, not
                        // midnight.
                        amPeriod.ToDate = DateTime.Now;
                        weldanoPeriod1.FromDate = DateTime.ParseExact(strFromDate, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        weldanoPeriod1.ToDate = DateTime.Now;
                    }
                    // The combos are filled before Fill_InviceGridView, because that method reads
                    // CmbUser, cmbTDS and cmbsales selections and would throw on an empty combo.
                    Fill_ComboPrint();
                    Fill_ComboUser();
                    With_Address_CheckBox();
                    Fill_PrintPreview_CheckBox();
                    fill_comboTDS();
                    fill_comboSales();
                    // These texts are matched literally in Fill_InviceGridView: "Paid Bills" maps
                    // to Cleared 'T', "UnPaid Bills" and "Due Bills" both map to 'P', and anything
                    // else maps to 'F'.
                    cmbPaidType.Items.Clear();
                    cmbPaidType.Items.Add("----All Bills----");
                    cmbPaidType.Items.Add("Paid Bills");
                    cmbPaidType.Items.Add("UnPaid Bills");
                    cmbPaidType.Items.Add("Due Bills");
                    cmbPaidType.Text = cmbPaidType.Items[0].ToString();
                    // "----All Bills----" becomes an empty CashCredit filter; "Credit" and "Cash"
                    // are passed to the filter as the text itself.
                    cmbCashCredit.Items.Clear();
                    cmbCashCredit.Items.Add("----All Bills----");
                    cmbCashCredit.Items.Add("Credit");
                    cmbCashCredit.Items.Add("Cash");
                    cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                    Fill_InviceGridView();
                    // The first query runs while FilterFlag is still "F"; only after it do combo
                    // changes trigger refreshes.
                    FilterFlag = "T";
                    amPeriod.Focus();
                }
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // The grid's right-click menu offers Edit, Delete and Print through the same
                // handlers as the footer buttons.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", Properties.Resources.Edit, new EventHandler(btnEdit_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", Properties.Resources.Delete, new EventHandler(btnDelete_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Print", Properties.Resources.Print, new EventHandler(btnPrint_Click));
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogError(ex, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Gathers every filter control into ObjInvoiceFilter and hands it to FillGV. Invalid
        /// number text makes the parse calls throw, and the refresh then ends in LogError with the
        /// grid unchanged.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                // The "User" item added first by Fill_ComboUser stands for all users. It is
                // recognised by its text, and a real user selection supplies its Value as UserId.
                if (CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((AmisysItem)CmbUser.SelectedItem).Value;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 0L;
                }
                DateTime fromDate = amPeriod.FromDate;
                strSDate = fromDate.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = fromDate;
                DateTime toDate = amPeriod.ToDate;
                strEDate = toDate.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.ToDate = toDate;
                string strStartNo = "0";
                string strEndNo = "0";
                // Entry-number text is either one number or a range "a-b". For example, "15-20"
                // gives 15 to 20 and "20-15" is swapped to 15 to 20. "-20" keeps start "0" and
                // gives 0 to 20. "15-" keeps end "0" and, after the swap, gives 0 to 15. Each end
                // goes through GetInvoiceNumber to fill strStartNum and strEndNum, and InvoiceNo
                // keeps the raw text.
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    string strInvoiceNo = txtInvoiceNo.Text.ToString();
                    if (strInvoiceNo.Contains("-"))
                    {
                        int length = strInvoiceNo.Length;
                        int dashIndex = strInvoiceNo.IndexOf("-");
                        if (dashIndex > 0) strStartNo = strInvoiceNo.Substring(0, dashIndex);
                        if (length != dashIndex + 1) strEndNo = strInvoiceNo.Substring(dashIndex + 1);
                        string strTemp = "";
                        if (long.Parse(strStartNo) > int.Parse(strEndNo))
                        {
                            strTemp = strStartNo;
                            strStartNo = strEndNo;
                            strEndNo = strTemp;
                        }
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strStartNo));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strEndNo));
                    }
                    else
                    {
                        // A single number is used as both ends of the range, so "12" searches 12
                        // to 12.
                        strStartNo = txtInvoiceNo.Text;
                        strEndNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strStartNo));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strEndNo));
                    }
                }
                else
                {
                    ObjInvoiceFilter.InvoiceNo = "";
                }
                // Party picked in alstFilter; the designer starts SelId at 0.
                ObjInvoiceFilter.CustId = (long)alstFilter.SelId;
                if (txtCity.Text != "")
                {
                    ObjInvoiceFilter.City = txtCity.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.City = "";
                }
                if (cmbCashCredit.Text == "----All Bills----")
                {
                    ObjInvoiceFilter.CashCredit = "";
                }
                else
                {
                    ObjInvoiceFilter.CashCredit = cmbCashCredit.Text.ToString();
                }
                // AmountFrom of -1 means no lower bound. When both boxes have text, a lone "." in
                // either one drops the bound. A From value larger than To shows a message, focuses
                // From and returns before any query, so the grid keeps its old rows. For example,
                // From "500" with To "100" stops here. With only From typed, its value is used
                // unless it is just ".".
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountFrom = -1d;
                    }
                    else if (Convert.ToDouble(txtAmountFrom.Text.ToString()) > Convert.ToDouble(txtAmountTo.Text.ToString()))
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
                else if (txtAmountFrom.Text.Length > 0 && txtAmountFrom.Text != ".")
                {
                    ObjInvoiceFilter.AmountFrom = Convert.ToDouble(txtAmountFrom.Text.ToString());
                }
                else
                {
                    ObjInvoiceFilter.AmountFrom = -1d;
                }
                // AmountTo follows the same rules, with -1 meaning no upper bound. For example,
                // only To "1000" gives AmountFrom -1 and AmountTo 1000.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountTo = -1d;
                    }
                    else if (Convert.ToDouble(txtAmountTo.Text.ToString()) < Convert.ToDouble(txtAmountFrom.Text.ToString()))
                    {
                        MessageBox.Show("Ending Amount Should Be Less then Starting Amount ");
                        txtAmountTo.Focus();
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountTo = Convert.ToDouble(txtAmountTo.Text.ToString());
                    }
                }
                else if (txtAmountTo.Text.Length > 0 && txtAmountTo.Text != ".")
                {
                    ObjInvoiceFilter.AmountTo = Convert.ToDouble(txtAmountTo.Text.ToString());
                }
                else
                {
                    ObjInvoiceFilter.AmountTo = -1d;
                }
                // Throws if cmbsales was never bound, since SelectedValue is then null.
                ObjInvoiceFilter.SalesId = long.Parse(cmbsales.SelectedValue.ToString());
                if (cmbPaidType.Text == "Paid Bills")
                {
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
                // The new result set arrives with no ticks, so the Select All box is cleared to
                // match.
                chkSelectAll.Checked = false;
                // The "---ALL---" item carries Value 0, so choosing it sets TDSAccId to 0.
                ObjInvoiceFilter.TDSAccId = ((AmisysItem)cmbTDS.SelectedItem).Value;
                // Received-date bounds are copied on every call, even while weldanoPeriod1 is
                // hidden.
                ObjInvoiceFilter.RFromDate = weldanoPeriod1.FromDate;
                ObjInvoiceFilter.RToDate = weldanoPeriod1.ToDate;
                // When checkBox1 is ticked, the received-date range from weldanoPeriod1 is
                // applied as well as the entry-date range.
                if (checkBox1.Checked)
                {
                    ObjInvoiceFilter.Receiveddtflag = true;
                }
                else
                {
                    ObjInvoiceFilter.Receiveddtflag = false;
                }
                FillGV(ObjInvoiceFilter);
            }
            catch (Exception ex)
            {
                LogError(ex, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Rebuilds the grid columns from the saved layout named DBAgentCommPaymentList through
        /// AmiGridView.SetGridViewList. Columns.Clear also removes the designer's Check column, so
        /// column 0 is whatever that layout puts first. Every tick read and write in this form uses
        /// that column.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("DBAgentCommPaymentList", ref dataGridView1, "T");
                dataGridView1.AllowUserToDeleteRows = false;
                // With AutoGenerateColumns off, binding dt adds no columns; only the layout's
                // columns are shown and filled.
                dataGridView1.AutoGenerateColumns = false;
                // Allowing added rows keeps the empty new-row slot at the bottom of the grid.
                // Set_Color_CalculateTotal writes the totals into that slot, and most loops here
                // stop at Rows.Count - 1 to leave it out.
                dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception ex)
            {
                LogError(ex, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Styles the grid by column index, so it needs at least five columns; fewer throw and are
        /// reported through LogError.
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
                LogError(ex, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Picks exactly one record and opens it in frmAgentcommPymtNew in Edit mode. When
        /// Program.oGlobal.CurrentRowFlag is "T" the record must be the single ticked row;
        /// otherwise it is the current row, excluding the last row, which holds the totals.
        /// Validate_InvoiceDeleteEdit_ForComm returning true refuses the edit with a warning.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int selCount = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // That overload stops counting at the second ticked row, so selCount ends as
                    // 0, 1 or 2, and it also sets intRow.
                    Get_Selected_Invoices(ref selCount, ref GvId);
                    if (selCount > 1 || selCount == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        // On a wrong selection count all ticks are cleared and the cursor goes to
                        // column 0 of the current row, so the user can tick one row again.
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
                    // The last grid row is the totals row, so a current cell there does nothing.
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }
                bool blnUsed = Program.ObjInvoiceDL.Validate_InvoiceDeleteEdit_ForComm(GvId);
                if (blnUsed)
                {
                    LogMessage = "Sorry... This Record Can Not Be Edited.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                // intRow points at the chosen row in both selection modes, so the number logged
                // here belongs to GvId.
                string strInvoiceNo = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + strInvoiceNo);
                // GvId is left set, so when this list is activated again it refreshes once to show
                // the edited data and then clears GvId and intRow.
                frmAgentcommPymtNew frm = new frmAgentcommPymtNew();
                frm.SaveFlag = "Edit";
                frm.Flag = "N";
                frm.ItemId = Convert.ToInt64(GvId.ToString());
                frm.GvId = Convert.ToInt64(GvId.ToString());
                frm.GvEditId = Convert.ToInt64(GvId.ToString());
                frm.MdiParent = MdiParent;
                // The edit form is shown first, and Fill_ControlsWithData then loads the record
                // into its controls.
                frm.Show();
                frm.Fill_ControlsWithData(GvId);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogError(ex, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Closing raises FormClosed, which resets the global selections and replaces the form
        /// instance.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                LogError(ex, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Loads a new DataTable through the data layer with the given filter, binds it to the
        /// grid, and then recolours and totals. The parameter has the same name as the field and
        /// hides it inside this method. The dt field is replaced each time, so search and totals
        /// always work on the latest result.
        /// </summary>
        public void FillGV(InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                dt = new DataTable();
                Program.ObjInvoiceDL.ReadAll_AgentCommList_Payment_Agency_DataTable(ref dt, ObjInvoiceFilter);
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                Set_Color_CalculateTotal();
            }
            catch (Exception ex)
            {
                LogError(ex, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Colours each data row by payment state and writes column sums into the last grid row.
        /// For example, PendingAmt 0 gives green, 300 pending on an IM_BillAmt of 1000 gives blue,
        /// and 1000 pending gives pink. A row whose Im_CashCredit is "Cash" is turned green
        /// whatever its pending amount.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {
                for (int row = 0; row < dataGridView1.Rows.Count - 1; row++)
                {
                    if (dataGridView1.Rows.Count - 1 != row)
                    {
                        if (Convert.ToDouble(dataGridView1["PendingAmt", row].Value.ToString()) == 0d)
                        {
                            dataGridView1.Rows[row].DefaultCellStyle.BackColor = Color.LightGreen;
                        }
                        else if (Convert.ToDouble(dataGridView1["PendingAmt", row].Value) < Convert.ToDouble(dataGridView1["IM_BillAmt", row].Value))
                        {
                            dataGridView1.Rows[row].DefaultCellStyle.BackColor = Color.LightBlue;
                        }
                        else
                        {
                            dataGridView1.Rows[row].DefaultCellStyle.BackColor = Color.LightPink;
                        }
                        // The layout may not include Im_CashCredit, so that column is checked for
                        // before its cells are read.
                        if (dataGridView1.Columns.Contains("Im_CashCredit"))
                        {
                            if (dataGridView1["Im_CashCredit", row].Value != null && dataGridView1["Im_CashCredit", row].Value.ToString() == "Cash")
                            {
                                dataGridView1.Rows[row].DefaultCellStyle.BackColor = Color.LightGreen;
                            }
                        }
                    }
                }
                // Compute returns DBNull when the table has no rows or the column is all null; its
                // ToString is empty, so such a total is left blank.
                if (dt.Compute("Sum(IM_BillAmt)", "") != null && dt.Compute("Sum(IM_BillAmt)", "").ToString() != "")
                {
                    dataGridView1["IM_BillAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_BillAmt)", "");
                }
                if (dt.Compute("Sum(IM_TotalAmt01)", "") != null && dt.Compute("Sum(IM_TotalAmt01)", "").ToString() != "")
                {
                    dataGridView1["IM_TotalAmt01", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_TotalAmt01)", "");
                }
                if (dt.Compute("Sum(IM_Charges05Amt)", "") != null && dt.Compute("Sum(IM_Charges05Amt)", "").ToString() != "")
                {
                    dataGridView1["IM_Charges05Amt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_Charges05Amt)", "");
                }
                if (dt.Compute("Sum(RcvdAmount)", "") != null && dt.Compute("Sum(RcvdAmount)", "").ToString() != "")
                {
                    dataGridView1["RcvdAmount", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(RcvdAmount)", "");
                }
                if (dt.Compute("Sum(PendingAmt)", "") != null && dt.Compute("Sum(PendingAmt)", "").ToString() != "")
                {
                    dataGridView1["PendingAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(PendingAmt)", "");
                }
                // The totals row gets the colours set in Program, so it stands apart from the
                // coloured data rows.
                dataGridView1.Focus();
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception ex)
            {
                LogError(ex, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Deletes the record in GvId through the agency delete call, confirms, logs and reloads
        /// the grid. btnDelete_Click clears GvId afterwards.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                Program.ObjInvoiceDL.DeleteInvoice_ForAgentComm_agency(GvId);
                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogError(ex, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Uses the same selection rules as btnEdit_Click, checks the record with
        /// Validate_InvoiceDeleteEdit_ForComm_Agency, and asks for confirmation showing the entry
        /// number before deleting.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int selCount = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref selCount, ref GvId);
                    if (selCount > 1 || selCount == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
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
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }
                bool blnUsed = Program.ObjInvoiceDL.Validate_InvoiceDeleteEdit_ForComm_Agency(GvId);
                if (blnUsed)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                string strInvoiceNo = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                // The box offers only Yes and No; No just logs the choice.
                switch (MessageBox.Show("Are You sure want to delete This Invoice No : " + strInvoiceNo + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                        break;
                }
                // GvId is reset after Delete so that the next activation does not take the
                // refresh-only path.
                GvId = 0L;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogError(ex, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Also reached with Enter, because btnFilter is the form's AcceptButton.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogError(ex, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Lists Program.lstUser after a leading "User" item with value 0, which
        /// Fill_InviceGridView treats as no user filter.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();
                CmbUser.Items.Add(new AmisysItem("User", 0L));
                if (Program.lstUser.Count > 0)
                {
                    for (int i = 0; i < Program.lstUser.Count; i++)
                    {
                        CmbUser.Items.Add(new AmisysItem(Program.lstUser[i].User__UM_User.ToString(), Program.lstUser[i].ID__UM_Id));
                    }
                }
                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogError(ex, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Runs when the party picker asks to show its list. It places the popup relative to gbWork
        /// at 400 by 350 and limits it to the supplier account group.
        /// </summary>
        private void alstFilter_ShowList()
        {
            try
            {
                alstFilter.X_Axis = gbWork.Location.X + 530;
                alstFilter.Y_Axis = gbWork.Location.Y + 120;
                alstFilter.W_Width = 400;
                alstFilter.H_Height = 350;
                alstFilter.MainPartyFlag = "";
                alstFilter.MainPartyId = 0L;
                alstFilter.objCmp = Program.MyCmp2;
                alstFilter.GrpNo = Program.oGlobal.GrpSupplier.ToString();
            }
            catch (Exception ex)
            {
                LogError(ex, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// A new party choice refreshes the grid at once, with no FilterFlag check.
        /// </summary>
        private void alstFilter_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogError(ex, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Enter moves focus to the next control instead of being taken by the picker.
        /// </summary>
        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogError(ex, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// KeyPreview is on, so Enter pressed in any control reaches this handler and refreshes the
        /// grid.
        /// </summary>
        private void frmAgentcommPymtList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogError(ex, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Refreshes only after setup, when FilterFlag is "T".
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
                LogError(ex, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAmountFrom, e);
            }
            catch (Exception ex)
            {
                LogError(ex, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void txtAmountTo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAmountTo, e);
            }
            catch (Exception ex)
            {
                LogError(ex, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Lets through digits, backspace (character 8) and a single '.'. Once the text holds a
        /// '.', further dots are refused, but the position of the dot is not checked. A box holding
        /// only "." is treated by Fill_InviceGridView as an empty bound.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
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
            catch (Exception ex)
            {
                LogError(ex, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// A column-header click runs the colour and totals pass again, so the row colours and the
        /// footer are redone after the user sorts.
        /// </summary>
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            Set_Color_CalculateTotal();
        }

        /// <summary>
        /// Same scheme as KeyPressValidation, with '-' as the single separator, so the box can hold
        /// a number or one range such as "15-20".
        /// </summary>
        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtInvoiceNo.Text.Contains("-"))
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
            catch (Exception ex)
            {
                LogError(ex, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Any key in the city box opens a frmList picker filled from keyword group 2. A letter
        /// key, key codes 65 to 90, is passed on as the picker's starting text. The chosen text is
        /// written into txtCity, which raises TextChanged and refreshes the grid, and focus then
        /// moves to the next control.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem selItem;
                frmList frm = new frmList();
                frm.strKeyCode = "City";
                frm.Text = "City";
                frm.intKeyNo = 2L;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }
                // The same number as intKeyNo selects which keyword list fills the picker.
                List<Keyword> lstKeywords = Program.ObjKeywordDL.FillList(2L);
                List<AmisysItem> lstItems = new List<AmisysItem>();
                for (int i = 0; i < lstKeywords.Count; i++)
                {
                    lstItems.Add(new AmisysItem(lstKeywords[i].KeyValue__Z_KeyValue, (long)lstKeywords[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = lstItems;
                frm.X_Axis = gbWork.Location.X + 700;
                frm.Y_Axis = gbWork.Location.Y - 30;
                frm.W_Width = 300;
                frm.H_Height = 350;
                frm.ShowDialog();
                selItem = frm.SelItem;
                txtCity.Text = selItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogError(ex, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Reads PrintPreview from the INI file with default "T". A value other than "T" or "F"
        /// leaves the designer state, which is unchecked.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string strPreview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBAgentCommPaymentList", "PrintPreview", "T");
                if (strPreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (strPreview == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogError(ex, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// btnPrint_Click dispatches on these exact texts, so renaming an entry needs the matching
        /// branch changed there too.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Invoice");
                cmbPrintList.Items.Add("AgentCommList");
                cmbPrintList.Items.Add("AgentCommListDetails");
                cmbPrintList.Items.Add("AgentCommDueList");
                cmbPrintList.Items.Add("GST Summary");
                cmbPrintList.Items.Add("TDS List");
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogError(ex, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Reads WithAddress from the INI file with default "T". Any other value keeps the
        /// designer's checked state.
        /// </summary>
        public void With_Address_CheckBox()
        {
            try
            {
                string strWithAddress = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBAgentCommPaymentList", "WithAddress", "T");
                if (strWithAddress.ToString() == "T")
                {
                    ChkWithAddress.Checked = true;
                }
                else if (strWithAddress.ToString() == "F")
                {
                    ChkWithAddress.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogError(ex, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Prints the ticked rows as invoices through Read_InvoiceData_ToPrintNew and then clears
        /// every tick and the Select All box.
        /// </summary>
        private void btnPrint_Click1(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");
                int rowCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < rowCount; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogError(ex, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Collects the IM_ID of each visible ticked row and clears the report staging data with
        /// Delete_rpt_invoice(0). For the "Invoice" flag with INI InvTypeOption "T" it asks for the
        /// copy types. It stages one insert per invoice and copy type, then prints directly or
        /// opens a preview, depending on chkPrintPreview.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {
            try
            {
                int rowCount = dataGridView1.Rows.Count;
                string strInvTypeOption = "";
                string strReportName = "";
                List<long> lstIds = new List<long>();
                DataGridViewRow currentRow = dataGridView1.CurrentRow;
                intRow = currentRow.Index;
                for (int i = 0; i < rowCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        // Rows hidden by the search are skipped even if ticked.
                        if (dataGridView1.Rows[i].Visible)
                        {
                            lstIds.Add(long.Parse(dataGridView1["IM_ID", i].Value.ToString()));
                        }
                    }
                }
                int selCount = lstIds.Count;
                if (selCount == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                Program.ObjInvoiceDL.Delete_rpt_invoice(0L);
                ABM6_Invoice.Defination.Invoice objInvoice = new ABM6_Invoice.Defination.Invoice();
                // 'T' is only a starting value; inside the loop it becomes 'Y' or 'N' from the
                // With Address box.
                char chrWithAddress = 'T';
                strInvTypeOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBAgentCommPaymentList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (strInvTypeOption.ToString() == "T")
                    {
                        ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew frmType = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
                        frmType.SectionName = "AgentCommListAgency";
                        frmType.ShowDialog();
                        itemType = frmType.item;
                        ReportNameInvoice = frmType.ReportNameInvoice;
                        if (itemType.Length == 0)
                        {
                            return;
                        }
                    }
                }
                else
                {
                    Originaldup = "Original";
                }
                // Inserts are nested per invoice and copy type, so two invoices with two copy
                // types stage four rows.
                for (int i = 0; i < selCount; i++)
                {
                    string strOption = "";
                    long invoiceId = long.Parse(lstIds[i].ToString());
                    if (ChkWithAddress.Checked)
                    {
                        chrWithAddress = 'Y';
                    }
                    else
                    {
                        chrWithAddress = 'N';
                    }
                    if (PrintFlag == "Invoice")
                    {
                        for (int type = 0; type < itemType.Length; type++)
                        {
                            Originaldup = itemType[type].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoiceAgent_ToRptInvoice_Agency(invoiceId, Originaldup, strOption, PrintFlag, chrWithAddress);
                        }
                    }
                }
                // Challan, Transport and Packing Slip flags map to fixed report files; any other
                // flag uses the first name returned by the type dialog.
                rptViewerCustomer viewer = new rptViewerCustomer();
                if (selCount != 0)
                {
                    if (PrintFlag == "Challan")
                    {
                        viewer.ReportName = "ChallanNew.rpt";
                        strReportName = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        viewer.ReportName = "Transport.rpt";
                        strReportName = "Transport.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        viewer.ReportName = "ChallanNew.rpt";
                        strReportName = "ChallanNew.rpt";
                    }
                    else
                    {
                        viewer.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                        strReportName = ReportNameInvoice[0].ToString() + ".rpt";
                    }
                    viewer.ReportPath = Program.oGlobal.RptPath;
                    // Only the first of the ten parameter slots is filled, with the machine id;
                    // the report reads three parameters.
                    viewer.ParameterFieldCount = 3;
                    string[] parameters = new string[10];
                    parameters[0] = Program.oGlobal.MacId.ToString();
                    if (!chkPrintPreview.Checked)
                    {
                        rptViewerCustomer.MyDirect_PrintToPrinter(strReportName, Program.oGlobal.RptPath, 3, parameters);
                    }
                    else if (chkPrintPreview.Checked)
                    {
                        viewer.item[0] = Program.oGlobal.MacId.ToString();
                        viewer.Show();
                    }
                }
            }
            catch (Exception ex)
            {
                LogError(ex, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Prints the TDS list for the visible ticked rows. It stages their ids with the With
        /// Address flag and the TDS combo's display text, then prints TDSList.rpt directly or in
        /// preview, and finally clears all ticks.
        /// </summary>
        private void btntds_Click(object sender, EventArgs e)
        {
            try
            {
                string strReportName = "";
                DataGridViewRow currentRow = dataGridView1.CurrentRow;
                intRow = currentRow.Index;
                string strIds = "";
                int selCount = 0;
                strIds = Get_Selected_Invoices(ref selCount);
                if (selCount < 1)
                {
                    MessageBox.Show("Please Select Any Record To Print", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    chkSelectAll.Focus();
                    return;
                }
                Program.ObjInvoiceDL.Delete_rpt_invoice(0L);
                char chrWithAddress = 'T';
                if (ChkWithAddress.Checked)
                {
                    chrWithAddress = 'Y';
                }
                else
                {
                    chrWithAddress = 'N';
                }
                // The TDS account is passed as its display text, not its id.
                Program.ObjInvoiceDL.Insert_Data_In_RptInvoiceTdS_Agency(strIds, chrWithAddress, cmbTDS.Text.ToString());
                rptViewerCustomer viewer = new rptViewerCustomer();
                viewer.ReportName = "TDSList.rpt";
                strReportName = "TDSList.rpt";
                viewer.ReportPath = Program.oGlobal.RptPath;
                viewer.ParameterFieldCount = 3;
                string[] parameters = new string[10];
                parameters[0] = Program.oGlobal.MacId.ToString();
                if (!chkPrintPreview.Checked)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(strReportName, Program.oGlobal.RptPath, 3, parameters);
                }
                else if (chkPrintPreview.Checked)
                {
                    viewer.item[0] = Program.oGlobal.MacId.ToString();
                    viewer.Show();
                }
                chkSelectAll.Checked = false;
                for (int rowCount = dataGridView1.Rows.Count, i = 0; i < rowCount; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogError(ex, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Builds comma-separated lists of IM_Id and IM_Challanids from the visible ticked rows,
        /// for example "5,9", and opens CommisionVoucherListBrokerDetail1.rpt. Its parameters
        /// include the cash and bank account ids and the value of Program.oGlobal.chrg2. The report
        /// name is set only when the print combo shows AgentCommListDetails, the only text that
        /// leads here.
        /// </summary>
        public void Print_AgentCommDetail()
        {
            try
            {
                string strIds = "";
                string strVchIds = "";
                int selCount = 0;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long id = 0L;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strIds = strIds + id.ToString() + ",";
                            strVchIds = strVchIds + dataGridView1["IM_Challanids", i].Value + ",";
                            selCount++;
                        }
                    }
                }
                if (selCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // Drops the trailing comma left by the loop from both lists.
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                    strVchIds = strVchIds.Substring(0, strVchIds.Length - 1);
                }
                string strHeaderVisible = "Y";
                if (ChkWithAddress.Checked)
                {
                    strHeaderVisible = "Y";
                }
                else
                {
                    strHeaderVisible = "N";
                }
                rptViewer viewer = new rptViewer();
                if (cmbPrintList.Text == "AgentCommListDetails")
                {
                    viewer.ReportName = "CommisionVoucherListBrokerDetail1.rpt";
                }
                string strBankAccIds = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpCash + "," + Program.oGlobal.GrpBank);
                viewer.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> lstParameters = new List<AmisysItem>();
                lstParameters.Add(new AmisysItem("HeaderVisible", 0L, strHeaderVisible, 0d));
                lstParameters.Add(new AmisysItem("StrIds", 0L, strIds, 0d));
                lstParameters.Add(new AmisysItem("StrBankAccIds", 0L, strBankAccIds, 0d));
                lstParameters.Add(new AmisysItem("StrSRAccIds", 0L, Program.oGlobal.chrg2.ToString(), 0d));
                lstParameters.Add(new AmisysItem("strVchIds", 0L, strVchIds, 0d));
                viewer.ParameterList = lstParameters;
                viewer.Show();
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogError(ex, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Sends the print request to one routine chosen by the print combo's text. Reading the
        /// current row first means printing with no current row throws and goes to LogError.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow currentRow = dataGridView1.CurrentRow;
                intRow = currentRow.Index;
                string strPrint = cmbPrintList.Text.ToString();
                if (strPrint == "Invoice")
                {
                    Print_AgentComm();
                }
                else if (strPrint == "AgentCommList")
                {
                    Print_InvoiceList();
                }
                else if (strPrint == "AgentCommListDetails")
                {
                    Print_AgentCommDetail();
                }
                else if (strPrint == "TDS List")
                {
                    // The TDS list reuses the same handler and passes the original sender and
                    // event arguments on.
                    btntds_Click(sender, e);
                }
                else if (cmbPrintList.Text == "AgentCommDueList" || strPrint == "GST Summary" || strPrint == "GST Summary-Details" || strPrint == "CustWise GST Summary" || strPrint == "CustWise GST Summary-Details")
                {
                    Print_GSTSummary();
                }
            }
            catch (Exception ex)
            {
                LogError(ex, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Prints a summary for the visible ticked rows over the main date range. The report file
        /// depends on the combo text: GST Summary, AgentCommDueList or CustWise GST Summary. The
        /// header line and the date parameters use ToShortDateString, so they follow the current
        /// culture's short date format.
        /// </summary>
        public void Print_GSTSummary()
        {
            try
            {
                string strIds = "";
                DateTime fromDate = amPeriod.FromDate;
                DateTime toDate = amPeriod.ToDate;
                int selCount = 0;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long id = 0L;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strIds = strIds + id.ToString() + ",";
                            selCount++;
                        }
                    }
                }
                if (selCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                string strHeaderVisible = "Y";
                if (ChkWithAddress.Checked)
                {
                    strHeaderVisible = "Y";
                }
                else
                {
                    strHeaderVisible = "N";
                }
                // Sort order is always "D"; no control changes it.
                string strOrderBy = "D";
                rptViewer viewer = new rptViewer();
                if (cmbPrintList.Text == "GST Summary")
                {
                    viewer.ReportName = "rptSalesGSTSummaryAgency.rpt";
                }
                else if (cmbPrintList.Text == "AgentCommDueList")
                {
                    viewer.ReportName = "rptAgencyCommDueList.rpt";
                }
                else if (cmbPrintList.Text == "CustWise GST Summary")
                {
                    viewer.ReportName = "rptSalesGSTSummaryAgency_Cust.rpt";
                }
                string strHeader = "From :  " + fromDate.ToShortDateString() + "   To :  " + toDate.ToShortDateString();
                viewer.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> lstParameters = new List<AmisysItem>();
                lstParameters.Add(new AmisysItem("HeaderVisible", 0L, strHeaderVisible, 0d));
                lstParameters.Add(new AmisysItem("strIds1", 0L, strIds, 0d));
                lstParameters.Add(new AmisysItem("OrderBy", 0L, strOrderBy, 0d));
                lstParameters.Add(new AmisysItem("CurrentYear", 0L, Program.CurrentYear, 0d));
                lstParameters.Add(new AmisysItem("Header", 0L, strHeader, 0d));
                lstParameters.Add(new AmisysItem("FromDate", 0L, fromDate.ToShortDateString(), 0d));
                lstParameters.Add(new AmisysItem("ToDate", 0L, toDate.ToShortDateString(), 0d));
                viewer.ParameterList = lstParameters;
                viewer.Show();
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogError(ex, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Builds the seven named parameters shared by both reports that Print_AgentComm may open.
        /// DMFactor comes from INI MaxCounter1 with default "20", and the other values come from
        /// the arguments and the Program settings.
        /// </summary>
        private List<AmisysItem> Get_AgentCommParameters(string strHeaderVisible, string strIds1, string strIds2, string strYear)
        {
            string strMaxCounter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBAgentCommPaymentList", "MaxCounter1", "20");
            List<AmisysItem> lstParameters = new List<AmisysItem>();
            lstParameters.Add(new AmisysItem("HeaderVisible", 0L, strHeaderVisible, 0d));
            lstParameters.Add(new AmisysItem("strIds1", 0L, strIds1, 0d));
            lstParameters.Add(new AmisysItem("strIds2", 0L, strIds2, 0d));
            lstParameters.Add(new AmisysItem("DMFactor", 0L, strMaxCounter, 0d));
            lstParameters.Add(new AmisysItem("FooterName", 0L, Program.CmpName, 0d));
            lstParameters.Add(new AmisysItem("CurrentYear", 0L, Program.CurrentYear, 0d));
            lstParameters.Add(new AmisysItem("Year", 0L, strYear, 0d));
            return lstParameters;
        }

        /// <summary>
        /// Prints ticked rows with the reports picked in frmInvoiceMultiTypeNew. This method has no
        /// try block, so exceptions surface in btnPrint_Click's handler. Its loop stops before the
        /// totals row and, unlike the other print paths, does not check row visibility.
        /// </summary>
        public void Print_AgentComm()
        {
            int rowCount = dataGridView1.Rows.Count - 1;
            int selCount = 0;
            string strIds = "";
            string strTypeIds = "";
            for (int i = 0; i < rowCount; i++)
            {
                long id = 0L;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    strIds = strIds + id.ToString() + ",";
                    selCount++;
                }
            }
            if (selCount == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // selCount is above zero here, so the list is non-empty and the trailing comma can be
            // removed safely.
            strIds = strIds.Substring(0, strIds.Length - 1);
            ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew frmType = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
            frmType.SectionName = "DBAgentCommPaymentList";
            frmType.ShowDialog();
            itemType = frmType.item;
            // Ids from the type dialog is passed as strIds2 next to the invoice ids.
            strTypeIds = frmType.Ids;
            ReportNameInvoice = frmType.ReportNameInvoice;
            if (itemType.Length == 0)
            {
                return;
            }
            string strHeaderVisible = "N";
            if (ChkWithAddress.Checked)
            {
                strHeaderVisible = "Y";
            }
            else
            {
                strHeaderVisible = "N";
            }
            rptViewer viewer = new rptViewer();
            // Joins the characters at positions 2–3 and 7–8 of Program.CurrentYear with a dash, so
            // CurrentYear must be at least nine characters long.
            string strYear = Program.CurrentYear.Substring(2, 2);
            strYear = strYear + "-" + Program.CurrentYear.Substring(7, 2);
            viewer.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
            string strSecondReport = ReportNameInvoice[0].ToString() + ".rpt";
            // A second report is used only when the dialog returned more than one name, and it
            // opens only when that name differs from the first.
            if (ReportNameInvoice.Length > 1)
            {
                strSecondReport = ReportNameInvoice[1].ToString() + ".rpt";
            }
            viewer.ReportPath = Program.oGlobal.RptPath;
            // With preview off, DirectPrint "T" is set on the viewer.
            if (!chkPrintPreview.Checked)
            {
                viewer.DirectPrint = "T";
            }
            viewer.ParameterList = Get_AgentCommParameters(strHeaderVisible, strIds, strTypeIds, strYear);
            viewer.Show();
            if (strSecondReport != viewer.ReportName)
            {
                viewer = new rptViewer();
                viewer.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                viewer.ReportPath = Program.oGlobal.RptPath;
                if (!chkPrintPreview.Checked)
                {
                    viewer.DirectPrint = "T";
                }
                viewer.ParameterList = Get_AgentCommParameters(strHeaderVisible, strIds, strTypeIds, strYear);
                viewer.Show();
            }
        }

        /// <summary>
        /// Prints AgentCommList.rpt for the visible ticked rows. It clears and then fills the
        /// staging data with Insert_Data_In_RptInvoice_Agency, prints directly or previews, and
        /// clears every tick afterwards.
        /// </summary>
        public void Print_InvoiceList()
        {
            try
            {
                string strReportName = "";
                DataGridViewRow currentRow = dataGridView1.CurrentRow;
                intRow = currentRow.Index;
                string strIds = "";
                int selCount = 0;
                strIds = Get_Selected_Invoices(ref selCount);
                if (selCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                Program.ObjInvoiceDL.Delete_rpt_invoice(0L);
                Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_Agency(strIds);
                rptViewerCustomer viewer = new rptViewerCustomer();
                viewer.ReportName = "AgentCommList.rpt";
                strReportName = "AgentCommList.rpt";
                viewer.ReportPath = Program.oGlobal.RptPath;
                viewer.ParameterFieldCount = 3;
                string[] parameters = new string[10];
                parameters[0] = Program.oGlobal.MacId.ToString();
                if (!chkPrintPreview.Checked)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(strReportName, Program.oGlobal.RptPath, 3, parameters);
                }
                else if (chkPrintPreview.Checked)
                {
                    viewer.item[0] = Program.oGlobal.MacId.ToString();
                    viewer.Show();
                }
                int rowCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < rowCount; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogError(ex, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Returns the IM_ID of each visible ticked row as a comma-separated list, for example
        /// "5,9", and sets the count by reference. With no ticks it returns an empty string and
        /// count 0; on an exception it returns null after LogError.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int rowCount = dataGridView1.Rows.Count;
                string strIds = "";
                intSelRecs = 0;
                for (int i = 0; i < rowCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long id = 0L;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            id = long.Parse(dataGridView1["IM_ID", i].Value.ToString());
                            strIds = strIds + id.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    strIds = "";
                }
                return strIds;
            }
            catch (Exception ex)
            {
                LogError(ex, MethodBase.GetCurrentMethod().Name);
                return null;
            }
        }

        /// <summary>
        /// Refreshes only after setup, when FilterFlag is "T".
        /// </summary>
        private void cmbTDS_SelectedIndexChanged(object sender, EventArgs e)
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
                LogError(ex, MethodBase.GetCurrentMethod().Name);
            }
        }

        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Ticks or unticks every row except the last (totals) row, hidden rows included. It
        /// handles Click rather than CheckedChanged, so code that sets chkSelectAll.Checked does
        /// not change the ticks; the print handlers clear the ticks themselves.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                int rowCount;
                if (chkSelectAll.Checked)
                {
                    rowCount = dataGridView1.Rows.Count;
                    for (int i = 0; i < rowCount - 1; i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if (!chkSelectAll.Checked)
                {
                    rowCount = dataGridView1.Rows.Count;
                    for (int i = 0; i < rowCount - 1; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                LogError(ex, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// When the search box is left empty, the placeholder text returns and the grid is rebound
        /// to an unfiltered view of dt. Setting the placeholder raises TextChanged, which ignores
        /// that text.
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
                }
            }
            catch (Exception ex)
            {
                LogError(ex, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Any text other than the placeholder filters the grid over dt through
        /// AmiGridView.Serch_New.
        /// </summary>
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            if (txtSerch.Text != "type what you looking")
            {
                AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }
        }

        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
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
                LogError(ex, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Clears the four shared selection ids in Program.oGlobal and stores a new, not yet set-up
        /// instance in Program.frmZPaymentCommList.
        /// </summary>
        private void frmAgentcommPymtList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0L;
            Program.oGlobal.SelectedItemId = 0L;
            Program.oGlobal.SelectedSupplierId = 0L;
            Program.oGlobal.SelectedAgentId = 0L;
            Program.frmZPaymentCommList = new frmAgentcommPymtList();
        }

        /// <summary>
        /// Scans the ticked rows, leaving out the last (totals) row and not checking visibility,
        /// and stops at the second tick, so the count is 0, 1 or 2. intID and intRow hold the last
        /// ticked row seen. With no ticks both keep their previous values.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                int rowCount = dataGridView1.Rows.Count;
                intSelRecs = 0;
                for (int i = 0; i < rowCount - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        intID = long.Parse(dataGridView1["IM_ID", i].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = i;
                        if (intSelRecs > 1)
                        {
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogError(ex, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// The grid is read-only except while the current cell is in column 0 of a data row, so
        /// only the tick boxes can be changed and the totals row cannot.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewCell cell = dataGridView1.CurrentCell;
            int rowCount = dataGridView1.Rows.Count;
            int columnIndex = cell.ColumnIndex;
            int rowIndex = cell.RowIndex;
            if (columnIndex != 0 || rowIndex == rowCount - 1)
            {
                dataGridView1.ReadOnly = true;
            }
            else
            {
                dataGridView1.ReadOnly = false;
            }
        }

        /// <summary>
        /// Not gated by FilterFlag, so every change to the city text, typed or set by the picker,
        /// runs a query.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            Fill_InviceGridView();
        }

        /// <summary>
        /// fill_comboSales binds and selects during setup while FilterFlag is "F", so no query runs
        /// then.
        /// </summary>
        private void cmbsales_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

        /// <summary>
        /// Uses the same selection rules as btnEdit_Click but runs no usage check, and opens the
        /// record in View mode. GvId stays set, so the list refreshes once when it is activated
        /// again.
        /// </summary>
        private void btnView_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int selCount = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref selCount, ref GvId);
                    if (selCount > 1 || selCount == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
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
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }
                string strInvoiceNo = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("View Id : " + GvId + " and  InvNo : " + strInvoiceNo);
                frmAgentcommPymtNew frm = new frmAgentcommPymtNew();
                frm.SaveFlag = "View";
                frm.Flag = "N";
                frm.ItemId = Convert.ToInt64(GvId.ToString());
                frm.GvId = Convert.ToInt64(GvId.ToString());
                frm.GvEditId = Convert.ToInt64(GvId.ToString());
                frm.MdiParent = MdiParent;
                frm.Show();
                frm.Fill_ControlsWithData(GvId);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogError(ex, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// The received-date range control is shown only while its filter box is ticked.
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
        /// Refreshes only after setup, when FilterFlag is "T".
        /// </summary>
        private void cmbCashCredit_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout and event wiring. The Check column and the grid's AllowUserToAddRows =
        /// false set here are replaced at run time: AddColumns clears the columns and turns added
        /// rows on. KeyPreview is set here, and the form-level Enter handler depends on it.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAgentcommPymtList));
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
            this.label5 = new Label();
            this.cmbCashCredit = new ComboBox();
            this.pnlFooter.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.gbWork.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gbWork1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgSerch)).BeginInit();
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
            this.cmbPaidType.Size = new Size(114, 23);
            this.cmbPaidType.TabIndex = 15;
            this.cmbPaidType.SelectedIndexChanged += new EventHandler(this.cmbPaidType_SelectedIndexChanged);
            // 
            // btnFilter
            // 
            this.btnFilter.FlatStyle = FlatStyle.Flat;
            this.btnFilter.Font = new Font("Arial", 9F, FontStyle.Bold);
            this.btnFilter.ForeColor = Color.Purple;
            this.btnFilter.Location = new Point(930, 13);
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
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.cmbCashCredit);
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
            this.label4.Location = new Point(816, 16);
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
            this.amPeriod.Month = "1";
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
            this.CmbUser.Location = new Point(834, 14);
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
            this.txtCity.Size = new Size(114, 21);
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
            this.weldanoPeriod1.Month = "1";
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
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] { this.Check });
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
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.label5.ForeColor = Color.Purple;
            this.label5.Location = new Point(811, 43);
            this.label5.Name = "label5";
            this.label5.Size = new Size(87, 17);
            this.label5.TabIndex = 36;
            this.label5.Text = "Cash/Credit : ";
            // 
            // cmbCashCredit
            // 
            this.cmbCashCredit.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbCashCredit.FormattingEnabled = true;
            this.cmbCashCredit.Location = new Point(900, 39);
            this.cmbCashCredit.Name = "cmbCashCredit";
            this.cmbCashCredit.Size = new Size(96, 23);
            this.cmbCashCredit.TabIndex = 35;
            this.cmbCashCredit.SelectedIndexChanged += new EventHandler(this.cmbCashCredit_SelectedIndexChanged);
            // 
            // frmAgentcommPymtList
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.ClientSize = new Size(1019, 672);
            this.Controls.Add(this.gbMain);
            this.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.KeyPreview = true;
            this.Name = "frmAgentcommPymtList";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "frmInvoiceList";
            this.WindowState = FormWindowState.Maximized;
            this.Load += new EventHandler(this.frmAgentcommPymtList_Load);
            this.Activated += new EventHandler(this.frmAgentcommPymtList_Activated);
            this.FormClosed += new FormClosedEventHandler(this.frmAgentcommPymtList_FormClosed);
            this.KeyPress += new KeyPressEventHandler(this.frmAgentcommPymtList_KeyPress);
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.gbWork.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbWork1.ResumeLayout(false);
            this.gbWork1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgSerch)).EndInit();
            this.gbMain.ResumeLayout(false);
            this.gbMain.PerformLayout();
            this.ResumeLayout(false);
        }

    }
}
