/*
 * Lists purchase challans in dataGridView1 and runs actions on them: editing, viewing, deleting,
 * changing the supplier, generating purchase bills, manual clearing, stock transfer and several
 * printouts. Activated either refreshes one row, reloads the grid, or does the full first-time
 * setup, which fills the filter controls, sets the default period and then calls
 * Fill_InviceGridView. Fill_InviceGridView turns the filter controls into an InvoiceFilter and
 * calls FillGV, which reads rows into the shared DataTable dt; Set_Color_CalculateTotal then
 * colours the rows and writes column totals into the grid's last, empty row. Handlers find their
 * target either through the tick boxes in column 0 or through the current row, and they hand the
 * chosen challan to the next activation through GvId and intRow.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ABM6_Challan.DataLayer;

namespace ABM_6.Forms.Challan
{
    public partial class frmListPurchaseChallan : Form
    {
        public long InvoiceId;
        /// <summary>
        /// IM_Id of the challan being acted on. When it is above zero and intRow is zero or more,
        /// the next Activated calls Update_FillGV to refresh only this challan.
        /// Set_Color_CalculateTotal resets it to 0 at the end of every grid load.
        /// </summary>
        public long GvId;
        public string UpdateFlag;
        public int UpdateId;
        /// <summary>
        /// Grid row index of the challan in GvId. Set_Color_CalculateTotal moves the current cell
        /// back to this row and then sets it to -1. Setting it to -1 makes Activated skip the
        /// single-row refresh, as btndirectInvoice_Click does.
        /// </summary>
        public int intRow;
        public string DataField;
        public string DataValue;
        public string InvoiceType;
        public string Originaldup;
        private string LogMessage;
        public DateTime SDate;
        public DateTime EDate;
        public string strSDate;
        public string strEDate;
        /// <summary>
        /// Rows behind the grid, shared by loading, single-row refresh, delete, totals and search.
        /// FillGV replaces it on every load; Update_FillGV and DELETE_Function swap it for a sorted
        /// copy, so any reference to an older table goes stale.
        /// </summary>
        private DataTable dt;
        /// <summary>
        /// Set to "T" by the purchase and stock buttons. On the next activation, when no single-row
        /// refresh is pending, Activated then reloads the whole grid with the current filters
        /// instead of redoing the setup, and puts the flag back to "F".
        /// </summary>
        public string DirectFlag = "F";
        /// <summary>
        /// Comma-separated IM_Id values of the ticked challans. Built by Get_Selected_Invoices and
        /// handed to the purchase forms, which load their lines from these challans.
        /// </summary>
        private string strInvoicesList = "";
        /// <summary>
        /// Filter object that is rebuilt on every Fill_InviceGridView. Update_FillGV reuses the
        /// last one and only sets EditId, so a single-row refresh uses the same period and filters
        /// as the last full load and needs that load to have run first.
        /// </summary>
        Weldano.InvoiceFilter ObjInvoiceFilter;
        PChallanDL ObjChallanPDL = new PChallanDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Guards the combo-box SelectedIndexChanged handlers. Activated sets it to "F" while it
        /// refills and preselects the combos, so each assignment does not start its own reload, and
        /// sets it back to "T" once setup is done.
        /// </summary>
        public string FilterFlag = "F";

        public frmListPurchaseChallan()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Only applies the theme and user rights. Activated repeats both and does the real setup,
        /// because Activated runs again each time the form is activated.
        /// </summary>
        private void frmListPurchaseChallan_Load(object sender, EventArgs e)
        {
            try
            {
                // Logging follows the same pattern in every method: the form name and the method
                // name are taken by reflection, and each entry is marked Start, End or Err.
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
        /// Sets the print-preview box from the company INI file, section SalesInvoiceList, key
        /// PrintPreview. "T" ticks it and "F" clears it. Any other value, including the empty
        /// default, leaves the box as it was.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string PrintPreview = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "PrintPreview", "");
                if (PrintPreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (PrintPreview == "F")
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
        /// Picks one of three paths on each activation: refresh one returning row, reload
        /// everything after a purchase or stock action, or do the full setup. A failure in any step
        /// lands in the shared catch and stops the remaining setup steps.
        /// </summary>
        private void frmListPurchaseChallan_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // Visibility of the stock-transfer button is worked out again on every activation,
                // so it follows Program.SpecialPassword as it stands at that moment.
                if(Program.SpecialPassword)
                {
                    btnStockTransfer.Visible = true;
                }
                else
                {
                    btnStockTransfer.Visible = false;
                }
                
                // Taken after Edit, View and the GST purchase button have stored the challan's id
                // and row. Only that challan is read again, which keeps the rest of the grid, its
                // order and any search in place. Both fields are then zeroed so the next
                // activation does not repeat the refresh.
                if (GvId > 0 && intRow >= 0)
                {
                    Update_FillGV();
                    intRow = 0;
                    GvId = 0;
                }
                else if (DirectFlag == "T")
                {
                    Fill_InviceGridView();
                    intRow = 0;
                    GvId = 0;
                    DirectFlag = "F";
                }
                else
                {
                    // Full setup. FilterFlag goes to "F" first so that the Text assignments below
                    // do not each start a reload. The columns are rebuilt before any data is
                    // bound.
                    FilterFlag = "F";
                    AddColumns();
                    cmbFilter.Items.Clear();
                    cmbFilter.Items.Add("Supplier");
                    cmbFilter.Items.Add("Supp Agent");
                    // Preselecting "Supplier" matters because alstFilter_ShowList reads this text
                    // to decide which account group the account picker lists.
                    cmbFilter.Text = cmbFilter.Items[0].ToString();

                    // These three hand-added entries are replaced further down, when
                    // fill_combocategory binds the combo to the category table with "---ALL---" as
                    // its first row.
                    cmbCategory.Items.Clear();
                    cmbCategory.Items.Add("----All----");
                    cmbCategory.Items.Add("Finished Purchase");
                    cmbCategory.Items.Add("RawMaterial Purchase");
                    cmbCategory.Text = cmbCategory.Items[0].ToString();

                    // With Enter bound to the Filter button, Enter runs Fill_InviceGridView.
                    // Escape is bound to Cancel a few steps later, so Escape closes the form.
                    this.AcceptButton = this.btnFilter;
                    Fill_InvoiceType();
                    With_Address_CheckBox();
                    this.CancelButton = this.btnCancel;
                    // The default period comes from the company INI file, section
                    // DBPurchaseChallanList. Period defaults to "D" (a day range) and PeriodDays
                    // defaults to 7. A PeriodDays value that is not a number makes int.Parse
                    // throw, and the rest of the setup is skipped.
                    string periodType = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBPurchaseChallanList", "Period", "D");
                    int daysto = int.Parse(ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBPurchaseChallanList", "PeriodDays", "7"));
                    // Month mode sets both dates to now and leaves the period control in
                    // MONTHWISE. How the month range is worked out from that is up to the
                    // AmisysPeriodL control.
                    if (periodType == "M")
                    {
                        amPeriod.FromDate = Convert.ToDateTime(System.DateTime.Now);
                        amPeriod.ToDate = Convert.ToDateTime(System.DateTime.Now);
                        amPeriod.Period = "DATEWISE";
                        amPeriod.Period = "MONTHWISE";

                    }
                    else
                    {
                        // Day mode starts the range PeriodDays before today but never before the
                        // 1st of the current month. With PeriodDays 7: on day 20 the start is day
                        // 13; on day 5, or on day 7 itself, the start is day 1.
                        amPeriod.Period = "DATEWISE";
                        string mon = DateTime.Now.Month.ToString();
                        string year = DateTime.Now.Year.ToString();
                        int day = DateTime.Now.Day;
                        string stdate;
                        if (day > daysto)
                        {
                            // The start date is built as day/month/year text and parsed by
                            // Convert.ToDateTime with the current culture. The result is therefore
                            // correct only under a day-first date format.
                            stdate = (day - daysto) + "/" + mon + "/" + year;

                        }
                        else
                        {
                            stdate = "01/" + mon + "/" + year;
                        }
                        amPeriod.FromDate = Convert.ToDateTime(stdate);
                        amPeriod.ToDate = System.DateTime.Now;
                    }

                    // These choices map onto ObjInvoiceFilter.Cleared in Fill_InviceGridView:
                    // Generated gives 'T', UnGenerated gives 'F', and the first entry gives 'A'.
                    cmbPaidType.Items.Clear();

                    cmbPaidType.Items.Add("----All Bills----");
                    cmbPaidType.Items.Add("Generated");
                    cmbPaidType.Items.Add("UnGenerated");
                    cmbPaidType.Text = cmbPaidType.Items[0].ToString();

                    // These choices map onto ObjInvoiceFilter.Status: Cleared gives "T", UnCleared
                    // gives "F", and the first entry gives "A".
                    cmbStatus.Items.Clear();
                    cmbStatus.Items.Add("----All Bills----");
                    cmbStatus.Items.Add("Cleared");
                    cmbStatus.Items.Add("UnCleared");
                    cmbStatus.Text = cmbStatus.Items[0].ToString();
                    // All filter sources, including the INI-driven check boxes and the user list,
                    // are in place before the first Fill_InviceGridView, so the first load uses
                    // these defaults.
                    fill_combocategory();
                    Fill_PrintPreview_CheckBox();
                    Fill_ComboUser();
                    Fill_ComboPrint();
                    Fill_InviceGridView();
                    strInvoicesList = "";

                    // The context menu is a single shared strip held on Program.oGlobal. It is
                    // cleared and refilled with this form's handlers on each full setup, so
                    // right-click actions run the same code as the footer buttons.
                    Program.oGlobal.CMenuStrip.Items.Clear();
                    Program.oGlobal.CMenuStrip.Items.Add("&Update Supplier", ABM_6.Properties.Resources.Supplier, this.btnSupp_Click);
                    Program.oGlobal.CMenuStrip.Items.Add("&Generate Purchase", ABM_6.Properties.Resources.Purchase, this.btndirectInvoice_Click);
                    Program.oGlobal.CMenuStrip.Items.Add("&View", ABM_6.Properties.Resources.View, this.BtnView_Click);
                    Program.oGlobal.CMenuStrip.Items.Add("&Edit", ABM_6.Properties.Resources.Edit, this.btnEdit_Click);
                    Program.oGlobal.CMenuStrip.Items.Add("&Delete", ABM_6.Properties.Resources.Delete, this.btnDelete_Click);
                    Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print, this.btnPrint_Click_1);
                    dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                    amPeriod.Focus();
                    // Only from this point on do changes in the category, paid-type, status and
                    // user combos reload the grid.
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
        /// <summary>
        /// Reads every filter control into a new InvoiceFilter and then calls FillGV. If both
        /// amount bounds are numbers and From is greater than To, it shows a message and returns
        /// before FillGV, so the grid keeps its previous rows.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                this.ObjInvoiceFilter = new Weldano.InvoiceFilter();
                string invoiceNoFlag;
                string accType;
                long invoiceId = 0;
                DateTime sDate = amPeriod.FromDate;
                // The period is kept twice: as DateTime values on the filter and as yyyy-MM-dd
                // text in the public fields strSDate and strEDate.
                strSDate = sDate.ToString("yyyy-MM-dd");
                this.ObjInvoiceFilter.FromDate = sDate;
                DateTime eDate = amPeriod.ToDate;
                strEDate = eDate.ToString("yyyy-MM-dd");
                this.ObjInvoiceFilter.ToDate = eDate;
                if (txtCity.Text != "")
                {
                    this.ObjInvoiceFilter.City = txtCity.Text.ToString();
                }
                else
                {
                    this.ObjInvoiceFilter.City = "";
                }
                // Bounds of the challan-number range. Each side keeps "0" when the text gives no
                // value for it.
                string from = "0", to = "0";
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    string InvNo = txtInvoiceNo.Text.ToString();
                    // Range form "from-to". Examples: "25-10" gives 25 and 10, which are swapped
                    // to 10..25. "-40" gives 0..40, because a dash at position 0 leaves from at
                    // "0". "12-" gives 12 and 0, swapped to 0..12. Each bound is turned into a
                    // stored number by GetInvoiceNumber.
                    if (InvNo.Contains("-"))
                    {
                        int n = InvNo.Length;
                        int t = InvNo.IndexOf("-");
                        if (t > 0)
                            from = InvNo.Substring(0, t);
                        if (n != (t + 1))
                            to = InvNo.Substring(t + 1);
                        
                        string temp = "";
                        if (long.Parse(from) > int.Parse(to))
                        {
                            temp = from;
                            from = to;
                            to = temp;
                        }
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = ObjChallanPDL.GetInvoiceNumber(long.Parse(from));
                        ObjInvoiceFilter.strEndNum = ObjChallanPDL.GetInvoiceNumber(long.Parse(to));

                    }
                    else
                    {
                        // A single number becomes a range with the same start and end. Text that
                        // is not a number makes long.Parse throw, and the outer catch shows the
                        // error without reloading.
                        from = txtInvoiceNo.Text;
                        to = txtInvoiceNo.Text;
                        this.ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = ObjChallanPDL.GetInvoiceNumber(long.Parse(from));
                        ObjInvoiceFilter.strEndNum = ObjChallanPDL.GetInvoiceNumber(long.Parse(to));
                    }
                }
                else
                {
                    // With no number entered, InvoiceNo is empty and strStartNum and strEndNum
                    // keep the values of a freshly made InvoiceFilter.
                    invoiceNoFlag = "";
                    this.ObjInvoiceFilter.InvoiceNo = invoiceNoFlag;
                }
                accType = cmbFilter.Text.ToString();
                this.ObjInvoiceFilter.FilterAccType = accType;

                // SelId of the account picker, 0 before any pick, goes into CustId. Which account
                // group it comes from depends on cmbFilter, through alstFilter_ShowList.
                invoiceId = this.alstFilter.SelId;
                this.ObjInvoiceFilter.CustId = invoiceId;

                if (txtLrNo.Text.Length > 0)
                {
                    this.ObjInvoiceFilter.LRNo = txtLrNo.Text.ToString();
                }
                else
                {
                    this.ObjInvoiceFilter.LRNo = "";
                }
                this.ObjInvoiceFilter.CustRefNo = txtPurcInvNo.Text.ToString();
                
                // Amount bounds use -1 to mean "no bound". A lone "." in either box turns both
                // bounds into -1. Example: From "500" and To "" give AmountFrom 500 and AmountTo
                // -1.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        this.ObjInvoiceFilter.AmountFrom = -1;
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
                            this.ObjInvoiceFilter.AmountFrom = Convert.ToDouble(txtAmountFrom.Text.ToString());
                        }
                    }

                }
                else
                {
                    if (txtAmountFrom.Text.Length > 0)
                    {
                        this.ObjInvoiceFilter.AmountFrom = Convert.ToDouble(txtAmountFrom.Text.ToString());
                    }
                    else
                    {
                        this.ObjInvoiceFilter.AmountFrom = -1;
                    }
                }

                // AmountTo follows the same rules as AmountFrom: -1 when the box is empty or
                // either box holds only ".", otherwise the To text as a number.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        this.ObjInvoiceFilter.AmountTo = -1;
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
                            this.ObjInvoiceFilter.AmountTo = Convert.ToDouble(txtAmountTo.Text.ToString());
                        }
                    }
                }
                else
                {
                    if (txtAmountTo.Text.Length > 0)
                    {
                        this.ObjInvoiceFilter.AmountTo = Convert.ToDouble(txtAmountTo.Text.ToString());
                    }
                    else
                    {
                        this.ObjInvoiceFilter.AmountTo = -1;
                    }
                }

                if (txtTransport.Text.Length > 0)
                {
                    this.ObjInvoiceFilter.TransportName = txtTransport.Text.ToString();
                }
                else
                {
                    this.ObjInvoiceFilter.TransportName = "";
                }
                // The select-all box is cleared because the reload creates new grid rows with no
                // ticks. Setting Checked in code does not raise Click, so chkSelectAll_Click does
                // not run here.
                this.chkSelectAll.Checked = false;
                // The "User" entry stands for all users (0). Any other entry is an AmisysItem made
                // by Fill_ComboUser, whose Value is that user's id.
                if (CmbUser.Text != "User")
                {
                    this.ObjInvoiceFilter.UserId = ((Weldano.AmisysItem)CmbUser.SelectedItem).Value;
                }
                else
                {
                    this.ObjInvoiceFilter.UserId = 0;

                }
                // "---ALL---" is the row that fill_combocategory writes at index 0. It is sent as
                // an empty Category; any other choice sends the category name.
                if (cmbCategory.Text != "---ALL---")
                {
                    this.ObjInvoiceFilter.Category = cmbCategory.Text;
                }
                else
                {
                    this.ObjInvoiceFilter.Category = "";

                }
                if (cmbPaidType.Text == "Generated")
                {
                    this.ObjInvoiceFilter.Cleared = 'T';
                }
                else if (cmbPaidType.Text == "UnGenerated")
                {
                    this.ObjInvoiceFilter.Cleared = 'F';
                }
                else
                {
                    this.ObjInvoiceFilter.Cleared = 'A';
                }
                if (cmbStatus.Text == "Cleared")
                {
                    this.ObjInvoiceFilter.Status = "T";
                }
                else if (cmbStatus.Text == "UnCleared")
                {
                    this.ObjInvoiceFilter.Status = "F";
                }
                else
                {
                    this.ObjInvoiceFilter.Status = "A";
                }
                FillGV();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the grid columns from the DBPurchaseChallanList column setup. With
        /// AutoGenerateColumns off, only those columns show the DataTable fields.
        /// AllowUserToAddRows leaves one empty row at the bottom. The code uses that row as the
        /// totals row, which is why most loops stop at Rows.Count - 1.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                this.dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                Weldano.AmiGridView.SetGridViewList("DBPurchaseChallanList", ref this.dataGridView1, "T");
                this.dataGridView1.AllowUserToDeleteRows = false;
                this.dataGridView1.AutoGenerateColumns = false;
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
        /// Chooses the address radio button from the SalesInvoiceList WithAddress key: "T" selects
        /// With Address, "F" selects Without Address. Any other value keeps the designer default,
        /// With Address.
        /// </summary>
        public void With_Address_CheckBox()
        {
            try
            {
                string WithAddress = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "WithAddress", "");
                if (WithAddress.ToString() == "T")
                {
                    this.OptWithAddress.Checked = true;
                    this.optWithoutAdd.Checked = false;
                }
                else if (WithAddress.ToString() == "F")
                {
                    this.OptWithAddress.Checked = false;
                    this.optWithoutAdd.Checked = true;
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
        /// Builds the print-type combo from the SalesInvoiceList section unless InvTypeOption is
        /// "T", in which case the combo is hidden. InvoiceTypeCount gives the number of keys
        /// InvoiceType0, InvoiceType1 and so on to read. Each key holds two parts separated by a
        /// comma.
        /// </summary>
        public void Fill_InvoiceType()
        {
            try
            {
                string invoiceType;
                // At most ten entries fit in this array. A larger InvoiceTypeCount throws an index
                // error, and so does an empty or non-numeric count, or a count of 0 when the first
                // item is selected. All of these are caught and shown.
                string[] strArr = new string[10];
                string invoiceCount;
                string invoiceData;
                string fname;
                string optionData = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
                if (optionData.ToString() == "T")
                {
                    this.cmbInvoiceType.Visible = false;
                }
                else
                {
                    this.cmbInvoiceType.Visible = true;
                    invoiceCount = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvoiceTypeCount", "");
                    this.cmbInvoiceType.Items.Clear();
                    for (int i = 0; i < int.Parse(invoiceCount.ToString()); i++)
                    {
                        invoiceType = "InvoiceType" + i.ToString();
                        strArr[i] = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", invoiceType, "");
                        // The text before the first comma is split off here. An entry without a
                        // comma gives IndexOf -1, and Substring then throws.
                        invoiceData = strArr[i].Substring(0, strArr[i].IndexOf(','));
                        // Keeps everything after the first comma: total length minus the first
                        // part minus the comma. Read_InvoiceData_ToPrintNew later uses the item's
                        // Text as the copy name and its Text2 plus ".rpt" as the report file.
                        strArr[i] = strArr[i].Substring(strArr[i].IndexOf(',') + 1, strArr[i].Length - invoiceData.Length - 1);
                        fname = strArr[i];
                        this.cmbInvoiceType.Items.Add(new Weldano.AmisysItem(invoiceData, 0, strArr[i], 0));
                    }
                    this.cmbInvoiceType.Text = this.cmbInvoiceType.Items[0].ToString();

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
        /// Opens one challan in frmPurchaseChallanGSTNew. How the challan is chosen depends on
        /// Program.oGlobal.CurrentRowFlag: with "T", exactly one tick box must be set; otherwise
        /// the current row is used. Frozen rows are refused, and rows with received metres open
        /// read-only.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                int intSelRecs = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    // Zero or several ticks: every tick is cleared and focus returns to the
                    // current cell, so the user starts the selection again.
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
                    else if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }
                // This check reads the colour that Set_Color_CalculateTotal left in column 1. The
                // green and light-blue marks are painted after the yellow one and overwrite it, so
                // only rows that end up yellow are refused here.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You Can Not Edit This Record.");
                    return;
                }
                if (dataGridView1["IM_Cleared", intRow].Value.ToString() == "T")
                {
                    LogMessage = "Sorry... This Record Can Not Be Edited";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                double rqty = 0;
                if (dataGridView1["RcvdMtrs", intRow].Value != null && dataGridView1["RcvdMtrs", intRow].Value.ToString() != "")
                {
                    rqty = Convert.ToDouble(dataGridView1["RcvdMtrs", intRow].Value.ToString());
                }

                // Once any metres have been received against the challan, the form opens in View
                // mode, with a message that only the HSN can still be updated.
                if (rqty > 0)
                {
                    LogMessage = "Sorry... This Record Can Not Be Edited.. You can update HSN";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    string invoiceNo = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                    Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + invoiceNo);
                    // The form opens without blocking, and Fill_ControlsWithData is called after
                    // Show. GvId and intRow stay set, so when this list is activated again it
                    // refreshes that challan through Update_FillGV.
                    frmPurchaseChallanGSTNew frm = new frmPurchaseChallanGSTNew();
                    frm.SaveFlag = "View";
                    frm.Flag = "N";
                    frm.GvId = Convert.ToInt64(GvId.ToString());
                    frm.MdiParent = this.MdiParent;
                    frm.Show();
                    frm.Fill_ControlsWithData(GvId);

                }
                else
                {
                    string invoiceNo = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                    Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + invoiceNo);
                    frmPurchaseChallanGSTNew frm = new frmPurchaseChallanGSTNew();
                    frm.SaveFlag = "Edit";
                    frm.Flag = "N";
                    frm.GvId = Convert.ToInt64(GvId.ToString());
                    frm.MdiParent = this.MdiParent;
                    frm.Show();
                    frm.Fill_ControlsWithData(GvId);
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
        /// Binds the category combo to the category table and inserts an "all" entry. Any exception
        /// is swallowed silently; the combo then keeps the three entries added in Activated.
        /// </summary>
        public void fill_combocategory()
        {
            try
            {
                DataTable _dt = new DataTable();
                // The blank row is added before the read, so the category rows are expected to
                // follow it. Row 0 is then overwritten as "---ALL---" with id 0, which
                // Fill_InviceGridView treats as no category filter.
                _dt.Rows.Add();
                Program.ObjItemDL.ReadAll_Category("A", 2, ref _dt);
                _dt.Rows[0]["CM_Name"] = "---ALL---";
                _dt.Rows[0]["CM_Id"] = "0";


                if (_dt.Rows.Count > 0)
                {
                    cmbCategory.DisplayMember = "CM_Name";
                    cmbCategory.ValueMember = "CM_Id";
                    // Binding raises SelectedIndexChanged. During Activated, FilterFlag is still
                    // "F" at this point, so no reload starts.
                    cmbCategory.DataSource = _dt;
                    cmbCategory.SelectedIndex = 0;
                }
            }
            catch (Exception)
            {

            }
        }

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
        /// Loads the grid from scratch with the current ObjInvoiceFilter. The new table is bound
        /// directly, and rows are then coloured and the totals row filled. Because a new table is
        /// made each time, tick boxes and any search are reset.
        /// </summary>
        public void FillGV()
        {
            try
            {
                dt = new DataTable();
                this.ObjChallanPDL.ReadAll_ChallanList_dt(ref dt, ObjInvoiceFilter);
                this.dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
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
        /// Refreshes a single challan without a full reload. The last filter is reused with EditId
        /// set to GvId, and the first returned row replaces the matching row in dt. The table is
        /// then sorted again and re-bound. The method has no try/catch of its own, so errors go to
        /// the calling handler.
        /// </summary>
        public void Update_FillGV()
        {
            //****  WHEN UPDATE FUNCTIONS FOR NEW CHALLAN  FOR DELETE OLD ROW FROM DATATABLE AND ADDED NEW ROW ****/
            DataTable dt_New = new DataTable();
            // EditId stays on the shared filter until the next Fill_InviceGridView replaces the
            // filter object.
            this.ObjInvoiceFilter.EditId = GvId;
            this.ObjChallanPDL.ReadAll_ChallanList_dt(ref dt_New, ObjInvoiceFilter);
            // If the read returns nothing, the old row stays in dt unchanged. The table is still
            // re-sorted and the colours and totals are still recomputed.
            if (dt_New.Rows.Count > 0)
            {
                // This throws an index error when GvId is not present in dt, for example when it
                // is 0.
                DataRow[] row = dt.Select("IM_Id='" + GvId + "'");
                int index = dt.Rows.IndexOf(row[0]);
                dt.Rows.RemoveAt(index);
                dt.ImportRow(dt_New.Rows[0]);
            }
            //****  WHEN UPDATE FUNCTIONS FOR NEW CHALLAN  FOR DELETE OLD ROW FROM DATATABLE AND ADDED NEW ROW ****/

            DataView dtview = new DataView(dt);
            // ImportRow appends the refreshed row at the end of the table. Sorting by date and
            // then by challan number puts it back into place. ToTable gives a new table, which is
            // why dt is reassigned and re-bound.
            dtview.Sort = " IM_date Asc, IM_InvoiceNo Asc";
            dt = dtview.ToTable();
            this.dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            dataGridView1.DataSource = dt;
            Set_Color_CalculateTotal();
        }

        /// <summary>
        /// Colours each data row from its status and then writes column totals into the bottom row.
        /// It also moves the current cell back to the row being worked on and clears GvId and
        /// intRow, so every load consumes that pending target.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1.Rows.Count - 1 != i)
                    {
                        // A cleared challan (IM_Cleared "T") gets the whole row light green.
                        if (dataGridView1["IM_Cleared", i].Value.ToString() == "T")
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                        }
                        // A row whose IM_Year differs from Program.CurrentYear gets yellow on the
                        // tick, column 1, IM_Id and IM_InvoiceNo cells. Edit and Delete read that
                        // yellow to refuse the row.
                        if (dataGridView1["IM_Year", i].Value.ToString() != Program.CurrentYear)
                        {
                            this.dataGridView1[0, i].Style.BackColor = Color.LightYellow;
                            this.dataGridView1[1, i].Style.BackColor = Color.LightYellow;
                            this.dataGridView1["IM_Id", i].Style.BackColor = Color.LightYellow;
                            this.dataGridView1["IM_InvoiceNo", i].Style.BackColor = Color.LightYellow;
                        }

                        double quantityMeters = Convert.ToDouble(dataGridView1["PendingMtrs", i].Value.ToString());
                        if (quantityMeters == 0 || dataGridView1["IM_RMClear", i].Value.ToString() == "T")
                        {
                            this.dataGridView1[0, i].Style.BackColor = Color.Green;
                            this.dataGridView1[1, i].Style.BackColor = Color.Green;
                            this.dataGridView1["IM_Id", i].Style.BackColor = Color.Green;
                            this.dataGridView1["IM_InvoiceNo", i].Style.BackColor = Color.Green;
                            this.dataGridView1["IM_Date", i].Style.BackColor = Color.Green;
                        }
                        else
                        {
                            double acqty = Convert.ToDouble(dataGridView1["RcvdMtrs", i].Value.ToString());
                            if (acqty > 0)
                            {
                                this.dataGridView1[0, i].Style.BackColor = Color.LightBlue;
                                this.dataGridView1[1, i].Style.BackColor = Color.LightBlue;
                                this.dataGridView1["IM_Id", i].Style.BackColor = Color.LightBlue;
                                this.dataGridView1["IM_InvoiceNo", i].Style.BackColor = Color.LightBlue;
                                this.dataGridView1["IM_Date", i].Style.BackColor = Color.LightBlue;
                            }
                        }

                    }
                }
                // Sums are taken over the whole of dt, not just the visible rows. Compute gives
                // DBNull when there are no rows, which turns into "" and skips the assignment,
                // leaving the totals row blank.
                if (dt.Compute("Sum(IM_BillAmt)", "") != null && dt.Compute("Sum(IM_BillAmt)", "").ToString() != "")
                {
                    dataGridView1["IM_BillAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_BillAmt)", "");
                }
                if (dt.Compute("Sum(Mtrs)", "") != null && dt.Compute("Sum(Mtrs)", "").ToString() != "")
                {
                    dataGridView1["Mtrs", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(Mtrs)", "");
                }
                if (dt.Compute("Sum(RcvdMtrs)", "") != null && dt.Compute("Sum(RcvdMtrs)", "").ToString() != "")
                {
                    dataGridView1["RcvdMtrs", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(RcvdMtrs)", "");
                }
                if (dt.Compute("Sum(PendingMtrs)", "") != null && dt.Compute("Sum(PendingMtrs)", "").ToString() != "")
                {
                    dataGridView1["PendingMtrs", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(PendingMtrs)", "");
                }
                if (dt.Compute("Sum(ManualQty)", "") != null && dt.Compute("Sum(ManualQty)", "").ToString() != "")
                {
                    dataGridView1["ManualQty", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(ManualQty)", "");
                }
                dataGridView1.Focus();

                // The bottom row is styled with the program-wide totals colours so that it stands
                // apart from the data rows.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
                // The current cell moves back to the refreshed row only when a single-row refresh
                // passed a target. Both fields are then cleared, so the target does not survive
                // into the next load.
                if (intRow >= 0 && GvId > 0)
                {
                    dataGridView1.CurrentCell = dataGridView1[0, intRow];
                }
                intRow = -1;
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
        /// Deletes the challan in GvId from the database first and then removes the row from dt
        /// locally instead of reading the list again. If the id is missing from dt, the database
        /// delete has already happened when Select fails, and the error is shown.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                ObjChallanPDL.DeleteChallan(GvId);
                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                DataRow[] row = dt.Select("IM_Id='" + GvId + "'");
                int index = dt.Rows.IndexOf(row[0]);
                dt.Rows.RemoveAt(index);

                DataView dtview = new DataView(dt);
                dtview.Sort = " IM_date Asc, IM_InvoiceNo Asc";
                dt = dtview.ToTable();
                this.dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                // GvId is zeroed before Set_Color_CalculateTotal so that the current cell is not
                // moved to a row index that no longer matches.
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
        /// Uses the same one-record selection as Edit. Before asking for confirmation it refuses,
        /// in this order: yellow rows, rows with received metres, and cleared challans. Only the
        /// answer Yes calls DELETE_Function.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                double rqty = 0;
                int intSelRecs = 0;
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
                    else if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You Can Not Delete This Record.");
                    return;
                }
                if (dataGridView1["RcvdMtrs", intRow].Value != null && dataGridView1["RcvdMtrs", intRow].Value.ToString() != "")
                {
                    rqty = Convert.ToDouble(dataGridView1["RcvdMtrs", intRow].Value.ToString());
                }
                if (rqty > 0)
                {
                    LogMessage = "You can not delete this Record";
                    MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                if (dataGridView1["IM_Cleared", intRow].Value.ToString() == "T")
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                string invoiceNo = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                switch (MessageBox.Show("Are You sure want to delete This Invoice No : " + invoiceNo + " Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                        break;
                }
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
        /// Returns the ticked, visible challan ids as a comma-separated list and their count in
        /// intSelRecs. Example: ticks on challans 12, 15 and 20 give "12,15,20" and a count of 3;
        /// no ticks give "" and 0. Rows hidden by the search are left out. On an exception it
        /// returns null.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                long invoiceId;
                string ids_Name = "";
                int DataRowCount = dataGridView1.Rows.Count;
                intSelRecs = 0;

                // The scan includes the totals row. Its tick cell is empty, so Convert.ToBoolean
                // gives false for it.
                for (int i = 0; i < DataRowCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        invoiceId = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            invoiceId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            ids_Name = ids_Name + invoiceId.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }


                if (intSelRecs > 0)
                {
                    ids_Name = ids_Name.Substring(0, ids_Name.Length - 1);
                }
                else
                {
                    ids_Name = "";
                }
                return ids_Name;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Prints the transport slip for the ticked challans. All of them must share the same
        /// supplier (IM_CustId) and the same transport. The button is hidden in the designer;
        /// btnPrint_Click_1 calls this handler when the print list shows "Transport".
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            int intSelRecs = 0;
            string returnStr = "";
            try
            {
                returnStr = Get_Selected_Invoices(ref intSelRecs);
                if (returnStr == "")
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                char WithAddress = 'Y';
                if (OptWithAddress.Checked)
                {
                    WithAddress = 'Y';
                }
                else if (optWithoutAdd.Checked)
                {
                    WithAddress = 'N';
                }
                int DataRowCount = dataGridView1.Rows.Count;
                int j = 0;
                Int64 custid = 0;
                Int64 invoiceId = 0;
                string CInvNo = "";
                string ctransport = "";
                // The first ticked row sets the supplier and transport that every later ticked row
                // must match. Its IM_Id is the one passed to the report table.
                for (int i = 0; i < DataRowCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        string Series = "";
                        if (j == 0)
                        {
                            custid = Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString());
                            ctransport = dataGridView1["IM_Transport", i].Value.ToString();
                            invoiceId = Convert.ToInt64(dataGridView1["IM_Id", i].Value.ToString());
                        }
                        if (custid != Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString()))
                        {
                            MessageBox.Show("Select Same Cutomer", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        if (ctransport != dataGridView1["IM_Transport", i].Value.ToString())
                        {
                            MessageBox.Show("Select Same Transport", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        Series = dataGridView1["IM_InvoiceNo", i].Value.ToString();
                        // Only the part after the first dash is kept. Example: "PC-101" and "205"
                        // give "101,205".
                        if (Series.Contains('-'))
                        {
                            int t = Series.IndexOf('-');
                            Series = Series.Substring(t + 1, Series.Length - (t + 1));
                        }
                        CInvNo = CInvNo + Series + ",";
                        j++;
                    }


                }
                if (returnStr != "")
                {
                    CInvNo = CInvNo.Substring(0, CInvNo.Length - 1);
                }
                // The report table is cleared with Delete_rpt_invoice(0) and then receives one row
                // holding the joined numbers, the count and the address flag. The report reads it
                // with MacId as its first parameter; the other slots of the Pass array stay null.
                int result = ObjChallanPDL.Delete_rpt_invoice(0);
                result = ObjChallanPDL.Insert_SingleData_In_RptInvoice(invoiceId, CInvNo, intSelRecs, WithAddress);

                string RptFileName = "";
                Reports.Master.rptViewerCustomer frmViewReport = new Reports.Master.rptViewerCustomer();

                frmViewReport.ReportName = "TransportChallan.rpt";
                RptFileName = "TransportChallan.rpt";

                frmViewReport.ReportPath = Program.oGlobal.RptPath;
                frmViewReport.ParameterFieldCount = 3;
                string[] Pass = new string[10];

                Pass[0] = Program.oGlobal.MacId.ToString();




                // Without preview the report is sent straight to the printer. With preview the
                // viewer window opens instead.
                if (chkPrintPreview.Checked == false)
                {
                    Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(RptFileName, Program.oGlobal.RptPath, 3, Pass);

                }
                else if (chkPrintPreview.Checked == true)
                {
                    frmViewReport.item[0] = Program.oGlobal.MacId.ToString();
                    frmViewReport.Show();
                }

                // After printing, every tick is cleared by hand. Setting chkSelectAll.Checked in
                // code does not raise its Click handler.
                int datagridrow = dataGridView1.Rows.Count;
                this.chkSelectAll.Checked = false;
                for (int i = 0; i < datagridrow; i++)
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
        /// Prepares the account picker before it opens: position relative to gbWork, size, list
        /// section, and account group. cmbFilter decides the group: supplier or supplier agent. Any
        /// other text leaves the group unchanged.
        /// </summary>
        private void alstFilter_ShowList()
        {
            try
            {
                this.alstFilter.X_Axis = this.gbWork.Location.X + 465;
                this.alstFilter.Y_Axis = this.gbWork.Location.Y + 90;
                this.alstFilter.objCmp = Program.MyCmp2;
                this.alstFilter.W_Width = 420;
                this.alstFilter.H_Height = 350;
                this.alstFilter.strSectionName = "UserAccountList12";
                if (cmbFilter.Text.ToString() == "Supplier")
                {
                    this.alstFilter.GrpNo = Program.oGlobal.GrpSupplier.ToString();
                }
                else if (cmbFilter.Text.ToString() == "Supp Agent")
                {
                    this.alstFilter.GrpNo = Program.oGlobal.GrpSupplierAgent.ToString();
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
        /// Picking an account reloads the grid at once, with the new SelId as the supplier filter.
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
        /// Sets or clears every data-row tick, stopping before the totals row. Hooked to Click
        /// rather than CheckedChanged, so the code's own assignments to Checked do not run this
        /// loop.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkSelectAll.Checked == true)
                {
                    int DataRowCount = dataGridView1.Rows.Count;
                    for (int i = 0; i < DataRowCount - 1; i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    int DataRowCount = dataGridView1.Rows.Count;
                    for (int i = 0; i < DataRowCount - 1; i++)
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
        /// Any key in the transport box opens the keyword list for group 12 as a modal dialog. For
        /// A to Z (key values 65 to 90) the letter is passed in as the starting text. Enter is
        /// flagged so the dialog can react to it.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string searchValue = this.txtTransport.Text.ToString();
                Weldano.AmisysItem selItem;
                MDI.frmList frmKeyWord = new MDI.frmList();
                frmKeyWord.strKeyCode = "Transport";
                frmKeyWord.intKeyNo = 12;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmKeyWord.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> keywordList = new List<ABM6_Item.Keyword>();
                keywordList = Program.ObjKeywordDL.FillList(12);
                List<Weldano.AmisysItem> myiItem = new List<Weldano.AmisysItem>();
                for (int i = 0; i < keywordList.Count; i++)
                {
                    myiItem.Add(new Weldano.AmisysItem(keywordList[i].KeyValue__Z_KeyValue, keywordList[i].GrpNo__Z_GrpNo));
                }
                frmKeyWord.Myitems = myiItem;
                frmKeyWord.X_Axis = this.txtTransport.Location.X + 135;
                frmKeyWord.Y_Axis = this.txtTransport.Location.Y;
                frmKeyWord.W_Width = 320;
                frmKeyWord.H_Height = 350;
                if (e.KeyCode == Keys.Return) frmKeyWord.EnterKeyPressed = true; else frmKeyWord.EnterKeyPressed = false;
                frmKeyWord.ShowDialog();
                selItem = frmKeyWord.SelItem;
                // A null SelItem after the dialog throws here and is shown by the catch. Assigning
                // the text raises TextChanged, which reloads the grid. The Tab sent afterwards
                // moves focus to the next control.
                this.txtTransport.Text = selItem.Text;
                SendKeys.Send("{TAB}");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// KeyPreview is on, so an Enter anywhere on the form reaches this handler and reloads the
        /// grid, on top of the Filter button being the AcceptButton.
        /// </summary>
        private void frmListPurchaseChallan_KeyPress(object sender, KeyPressEventArgs e)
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

        /// <summary>
        /// Prints PChallanListNew.rpt for the ticked challans. This button is hidden in the
        /// designer. It reads the current row before anything else, so with no current row
        /// theRow.Index throws and the catch shows the error.
        /// </summary>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {
                int intRowCount = dataGridView1.Rows.Count;
                List<long> invIDs = new List<long>();
                DataGridViewRow theRow = new DataGridViewRow();
                theRow = dataGridView1.CurrentRow;
                intRow = theRow.Index;

                string Invoice_Id_Numbers = "";
                int intSelRecs = 0;
                Invoice_Id_Numbers = Get_Selected_Invoices(ref intSelRecs);

                if (intSelRecs <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;

                }
                // The report table is cleared and then filled from the comma-separated id list.
                // The report receives MacId as its first parameter, the same way as the transport
                // slip.
                int result = ObjChallanPDL.Delete_rpt_invoice(0);
                char WithAddress = 'Y';
                if (OptWithAddress.Checked)
                {
                    WithAddress = 'Y';
                }
                else if (optWithoutAdd.Checked)
                {
                    WithAddress = 'N';
                }
                result = ObjChallanPDL.Insert_Data_In_RptInvoice(Invoice_Id_Numbers, WithAddress);
                string RptFileName = "";
                Reports.Master.rptViewerCustomer frmViewReport = new Reports.Master.rptViewerCustomer();

                frmViewReport.ReportName = "PChallanListNew.rpt";
                RptFileName = "PChallanListNew.rpt";

                frmViewReport.ReportPath = Program.oGlobal.RptPath;
                frmViewReport.ParameterFieldCount = 3;
                string[] Pass = new string[10];

                Pass[0] = Program.oGlobal.MacId.ToString();

                if (chkPrintPreview.Checked == false)
                {
                    Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(RptFileName, Program.oGlobal.RptPath, 3, Pass);

                }
                else if (chkPrintPreview.Checked == true)
                {
                    frmViewReport.item[0] = Program.oGlobal.MacId.ToString();
                    frmViewReport.Show();
                }
                int datagridrow = dataGridView1.Rows.Count;
                this.chkSelectAll.Checked = false;
                for (int i = 0; i < datagridrow; i++)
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

        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if(FilterFlag == "T")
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
        /// Reloads only after setup has finished (FilterFlag "T"), so Activated's preselection of
        /// this combo does not start a reload.
        /// </summary>
        private void cmbPaidType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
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
        /// This handler has no FilterFlag guard, so every change to the city text reloads the grid,
        /// including the text set by txtCity_KeyDown.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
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
        /// Like txtTransport_KeyDown, but it uses keyword group 2 (City) and opens the list at a
        /// fixed position and width instead of next to the box.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem selItem;
                MDI.frmList frmKeyWord = new MDI.frmList();
                frmKeyWord.strKeyCode = "City";
                frmKeyWord.intKeyNo = 2;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmKeyWord.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> keywordList = new List<ABM6_Item.Keyword>();
                keywordList = Program.ObjKeywordDL.FillList(2);
                List<Weldano.AmisysItem> myiItem = new List<Weldano.AmisysItem>();
                for (int i = 0; i < keywordList.Count; i++)
                {
                    myiItem.Add(new Weldano.AmisysItem(keywordList[i].KeyValue__Z_KeyValue, keywordList[i].GrpNo__Z_GrpNo));
                }
                frmKeyWord.Myitems = myiItem;
                frmKeyWord.X_Axis = 220;
                frmKeyWord.Y_Axis = 60;
                frmKeyWord.W_Width = 300;
                frmKeyWord.H_Height = 350;
                frmKeyWord.ShowDialog();
                selItem = frmKeyWord.SelItem;
                this.txtCity.Text = selItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the report table with one row per ticked, visible challan and then prints or
        /// previews the report chosen by PrintFlag. "Challan", "Transport" and "Packing Slip" use
        /// fixed report files. "Invoice" takes its copy name and report file from cmbInvoiceType.
        /// Any other flag prints as "Original".
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {
            try
            {
                int DataRowCount = dataGridView1.Rows.Count;
                string ids_Name = "";
                string RptFileName = "";
                List<long> invIDs = new List<long>();
                DataGridViewRow theRow = new DataGridViewRow();
                theRow = dataGridView1.CurrentRow;
                intRow = theRow.Index;
                int j = 0;
                for (int i = 0; i < DataRowCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {

                        if (dataGridView1.Rows[i].Visible)
                        {
                            invIDs.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));


                        }
                    }
                }

                int DocFlag = invIDs.Count;
                if (DocFlag == 0)
                {
                    MessageBox.Show("Please Select Any Challan To print", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int result = ObjChallanPDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();

                //***************For Validation********
                char WithAddress = 'T';
                // InvTypeOption is read here from the DBPurchaseChallanList section, while
                // Fill_InvoiceType decides the combo's visibility from the SalesInvoiceList
                // section. ids_Name is reused to hold this value.
                ids_Name = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBPurchaseChallanList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (ids_Name.ToString() == "T")
                    {
                        // RptFileName is still empty at this point. With the option at "T" and no
                        // Originaldup set by a caller, nothing is printed.
                        if (Originaldup == "" && RptFileName == "")
                        {
                            return;
                        }
                    }
                    else
                    {
                        Originaldup = ((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        RptFileName = ((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                    }
                }
                else
                {
                    Originaldup = "Original";


                }
                //************End Of Validation**********

                for (j = 0; j < DocFlag; j++)
                {
                    // The with-rate flag is "False" only for Challan and Packing Slip when the
                    // With Rate box is clear; otherwise it stays empty.
                    string chkWithRate = "";
                    long gvCustomerid = long.Parse(invIDs[j].ToString());
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked == false)
                        {
                            chkWithRate = "False";
                        }
                    }
                    if (OptWithAddress.Checked)
                    {
                        WithAddress = 'Y';
                    }
                    else if (optWithoutAdd.Checked)
                    {
                        WithAddress = 'N';
                    }
                    // One call per challan, each with the same copy name, rate flag, print type
                    // and address flag.
                    ObjChallanPDL.InsertData_FromChallan_ToRptInvoice(gvCustomerid, Originaldup, chkWithRate, PrintFlag, WithAddress);



                }


                if (DocFlag == 0)
                {
                    MessageBox.Show("Please Select Any Challan To print", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (DocFlag != 0)
                {
                    Reports.Master.rptViewerCustomer frmViewReport = new Reports.Master.rptViewerCustomer();
                    // For "Invoice", and any other flag, the report name comes from RptFileName as
                    // set in the validation step above.
                    if (PrintFlag == "Challan")
                    {
                        frmViewReport.ReportName = "ChallanDouble.rpt";
                        RptFileName = "ChallanDouble.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        frmViewReport.ReportName = "Transport.rpt";
                        RptFileName = "Transport.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        frmViewReport.ReportName = "ChallanNew.rpt";
                        RptFileName = "ChallanNew.rpt";
                    }
                    else
                    {
                        frmViewReport.ReportName = RptFileName.ToString();
                    }
                    frmViewReport.ReportPath = Program.oGlobal.RptPath;
                    frmViewReport.ParameterFieldCount = 3;
                    string[] Pass = new string[10];

                    Pass[0] = Program.oGlobal.MacId.ToString();
                    if (chkPrintPreview.Checked == false)
                    {
                        Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(RptFileName, Program.oGlobal.RptPath, 3, Pass);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {

                        frmViewReport.item[0] = Program.oGlobal.MacId.ToString();
                        frmViewReport.Show();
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

        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAmountFrom, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Filters keystrokes for the amount boxes. Digits and Backspace (8) always pass. A dot
        /// (46) passes only while the text has none. Example: with "12.5" in the box a second dot
        /// is dropped. Pasted text is not checked, which is why Fill_InviceGridView also handles a
        /// lone ".".
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains("."))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8)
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8 && e.KeyChar != (char)46)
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
        /// Every change to the transport text reloads the grid, including the value set by
        /// txtTransport_KeyDown.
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

        /// <summary>
        /// Opens frmPurchaseNew to build a purchase bill from the ticked challans. Every ticked
        /// challan must be uncleared and belong to the same supplier. DirectFlag is set before any
        /// check, so even after a refused selection the next activation reloads the whole grid.
        /// </summary>
        private void btndirectInvoice_Click(object sender, EventArgs e)
        {
            try
            {
                int intSelRecs = 0;
                DirectFlag = "T";
                strInvoicesList = Get_Selected_Invoices(ref intSelRecs);
                int intRowCount = dataGridView1.Rows.Count;
                int j = 0;
                Int64 custid = 0;
                for (int i = 0; i < intRowCount; i++)
                {
                    if (dataGridView1.Rows[i].Visible && Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        string tempClear = dataGridView1["IM_Cleared", i].Value.ToString();
                        if (tempClear == "T")
                        {
                            LogMessage = "Sorry... This Is Already Cleared";
                            MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            Program.oGlobal.objLog.WriteLog(LogMessage);
                            return;
                        }
                        if (j == 0)
                        {
                            custid = Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString());
                        }
                        if (custid != Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString()))
                        {
                            MessageBox.Show("Select Same Cutomer", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        // GvId ends up holding the last ticked challan. intRow is -1, so
                        // Activated's single-row refresh is skipped and the DirectFlag full reload
                        // runs instead.
                        GvId = Convert.ToInt64(dataGridView1["IM_Id", i].Value.ToString());
                        intRow = -1;
                        j++;
                    }
                }
                if (intSelRecs <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;

                }
                ABM_6.Forms.InvoiceP.frmPurchaseNew frmInvoice = new ABM_6.Forms.InvoiceP.frmPurchaseNew();
                frmInvoice.SaveFlag = "New";
                frmInvoice.Flag = "N";
                frmInvoice.strChallanId = strInvoicesList;
                frmInvoice.SelectedChallanNo = intSelRecs;

                frmInvoice.DirectFlag = "T";
                frmInvoice.MdiParent = this.MdiParent;
                frmInvoice.Show();
                // The form is shown first and then loaded from the challan id list, together with
                // the count in SelectedChallanNo.
                frmInvoice.Fill_DirectData_FromChallan(strInvoicesList);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the chosen challan read-only in frmPurchaseChallanGSTNew. The one-record selection
        /// is the same as in Edit but without the status checks. GvId stays set, so the row is
        /// refreshed when this list is activated again.
        /// </summary>
        private void BtnView_Click(object sender, EventArgs e)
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
                    else if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());

                    }
                    else
                    {
                        return;
                    }
                }
                frmPurchaseChallanGSTNew frm = new frmPurchaseChallanGSTNew();
                frm.SaveFlag = "View";
                frm.Flag = "N";
                frm.GvId = Convert.ToInt64(GvId.ToString());
                frm.MdiParent = this.MdiParent;
                frm.Show();
                frm.Fill_ControlsWithData(GvId);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens frmPchallanSupp as a modal dialog to change the supplier of an uncleared challan.
        /// It passes the id, current supplier, name and reference number. Because the dialog
        /// blocks, Update_FillGV can refresh the row as soon as it closes, and that refresh also
        /// clears GvId for the next activation.
        /// </summary>
        private void btnSupp_Click(object sender, EventArgs e)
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
                    else if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }
                string tempClear = dataGridView1["IM_Cleared", intRow].Value.ToString();
                if (tempClear == "T")
                {
                    LogMessage = "Sorry...  you can not change supplier Name for this challan";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                frmPchallanSupp frmSupp = new frmPchallanSupp();
                frmSupp.ItemId = GvId;
                frmSupp.SuppId = Convert.ToInt32(dataGridView1["IM_CustId", intRow].Value.ToString());
                frmSupp.SuppName = dataGridView1["CustName", intRow].Value.ToString();
                frmSupp.InvNo = dataGridView1["IM_CustRefNo", intRow].Value.ToString();
                frmSupp.ShowDialog();
                Update_FillGV();
               
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lets only digits, Backspace (8) and a single dash (45) into the challan-number box. This
        /// keeps the text to the "n" or "from-to" forms that Fill_InviceGridView parses. Pasted
        /// text is not checked.
        /// </summary>
        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtInvoiceNo.Text.Contains("-"))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8)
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8 && e.KeyChar != (char)45)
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
        /// When the search box is left empty, the placeholder text goes back in and the full dt is
        /// bound again through a DataView, then coloured and totalled.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text.Length.Equals(0))
                {
                    // Setting the placeholder raises TextChanged. txtSerch_TextChanged skips its
                    // search for this exact text.
                    this.txtSerch.Text = "type what you looking";
                    DataView dv = new DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = dv;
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
        /// Searches with each change except the placeholder. The rows shown come from Serch_New
        /// acting on the grid and dt.
        /// </summary>
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            if (this.txtSerch.Text != "type what you looking")
            {
                Weldano.AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }
        }
        /// <summary>
        /// Keeps the grid read-only except in the tick column (column 0) of data rows, so only the
        /// selection boxes can be edited. The local names are swapped: RowIndex holds the column
        /// index and ColumIndex holds the row index. Example: in a 10-row grid, entering column 0
        /// of row 9, the totals row, keeps the grid read-only.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell cell = this.dataGridView1.CurrentCell;
                int tr = dataGridView1.Rows.Count;
                int RowIndex = (cell.ColumnIndex), ColumIndex = (cell.RowIndex);
                if ((RowIndex != 0) || (ColumIndex == tr - 1))
                { this.dataGridView1.ReadOnly = true; }
                else
                { this.dataGridView1.ReadOnly = false; }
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
            try
            {
                if (FilterFlag == "T")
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
        /// Fills the user combo with an "all users" entry ("User", id 0) followed by every entry of
        /// Program.lstUser, each carrying its user id. The first entry is selected.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                this.CmbUser.Items.Clear();
                this.CmbUser.Items.Add(new Weldano.AmisysItem("User", 0));
                if (Program.lstUser.Count > 0)
                {
                    for (int i = 0; i < Program.lstUser.Count; i++)
                    {

                        this.CmbUser.Items.Add(new Weldano.AmisysItem(Program.lstUser[i].User__UM_User, Program.lstUser[i].ID__UM_Id));

                    }
                }
                this.CmbUser.Text = this.CmbUser.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the transaction dialog for the current row, reading and writing
        /// purchasechallan_transaction. The totals row has no IM_Id and is skipped. Any other empty
        /// cell used here makes a conversion throw, which the catch shows.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                ABM_6.Forms.Invoice.frmTranaction frmRemark = new ABM_6.Forms.Invoice.frmTranaction();
                DataGridViewRow theRow = new DataGridViewRow();
                theRow = dataGridView1.CurrentRow;
                int rIndex = theRow.Index;
                if (dataGridView1["IM_Id", rIndex].Value != null && dataGridView1["IM_Id", rIndex].Value.ToString() != "")
                {
                    Int64 invId = Convert.ToInt64(dataGridView1["IM_Id", rIndex].Value.ToString());
                    frmRemark.Id = invId;
                    frmRemark.InvoiceNum = dataGridView1["IM_InvoiceNo", rIndex].Value.ToString();
                    frmRemark.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", rIndex].Value.ToString());
                    frmRemark.AccName = dataGridView1["CustName", rIndex].Value.ToString();
                    frmRemark.Amt = dataGridView1["IM_BillAmt", rIndex].Value.ToString();
                    frmRemark.TableName = "purchasechallan_transaction";
                    frmRemark.SectionName = "PurchaseChallanTransactionList";
                    frmRemark.StartPosition = FormStartPosition.CenterParent;
                    frmRemark.ShowDialog();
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
        /// Previews or prints the challan copy through rptViewer, passing the ticked ids as the
        /// report parameter strIds1. Only data rows are scanned; the totals row is excluded. The
        /// heading text and report file follow cmbPrintList.
        /// </summary>
        public void Print_DelivaryChallan_Double()
        {
            int intRowCount = dataGridView1.Rows.Count - 1;
            int intsel_recs = 0;
            List<long> invIDs = new List<long>();
            string ids_Name = "";
            for (int i = 0; i < intRowCount; i++)
            {
                long gvCustomerid = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        gvCustomerid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        ids_Name = ids_Name + gvCustomerid.ToString() + ",";
                        intsel_recs = intsel_recs + 1;

                    }
                }
            }

            // With nothing ticked it only shows a warning. There is no try/catch in this method,
            // so other errors go to the caller's handler.
            if (intsel_recs == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else
            {
                ids_Name = ids_Name.Substring(0, ids_Name.Length - 1);
                string WithAdd = "N";
                if (OptWithAddress.Checked)
                {
                    WithAdd = "Y";
                }
                else
                {
                    WithAdd = "N";
                }
                string hdName = "P U R C H A S E  C H A L L A N";
                Reports.Master.rptViewer frmViewReport = new Reports.Master.rptViewer();
                frmViewReport.ReportName = "rptPurchaseChallan.Rpt";
                if (cmbPrintList.Text == "Challan")
                {
                    hdName = "D E L I V E R Y  C H A L L A N";
                    frmViewReport.ReportName = "rptPurchaseChallan.Rpt";
                }
                else if (cmbPrintList.Text == "Transport")
                {
                    frmViewReport.ReportName = "rptTransportCopy.Rpt";
                    hdName = "T R A N S P O R T  S L I P";
                }
                frmViewReport.ReportPath = Program.oGlobal.RptPath;
                // DirectPrint "T" is set when preview is off. Show is called in both cases, and
                // what DirectPrint changes is up to rptViewer.
                if (chkPrintPreview.Checked == false)
                {
                    frmViewReport.DirectPrint = "T";
                }
                // DMFactor is read from MaxCounter1 in the DBPurchaseChallanList section,
                // defaulting to "10", and is passed to the report as text.
                string MaxCounter1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBPurchaseChallanList", "MaxCounter1", "10");
                List<Weldano.AmisysItem> param = new List<Weldano.AmisysItem>();
                param.Add(new Weldano.AmisysItem("HeaderVisible", 0, WithAdd, 0));
                param.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                param.Add(new Weldano.AmisysItem("DMFactor", 0, MaxCounter1, 0));
                param.Add(new Weldano.AmisysItem("Header", 0, hdName, 0));
                param.Add(new Weldano.AmisysItem("strIds1", 0, ids_Name, 0));
                frmViewReport.ParameterList = param;
                frmViewReport.Show();
            }
        }

        /// <summary>
        /// Sends the Print button to one of three routines by the chosen print type: Challan goes
        /// to Print_DelivaryChallan_Double, Transport to the transport slip handler, and
        /// ChallanList (any other text) to Print_InvoiceListNew.
        /// </summary>
        private void btnPrint_Click_1(object sender, EventArgs e)
        {
            try
            {
                if (cmbPrintList.Text == "Challan")
                {
                    Print_DelivaryChallan_Double();
                }
                else if (cmbPrintList.Text == "Transport")
                {
                    btnTransport_Click(sender, e);
                }
                else
                {
                    Print_InvoiceListNew();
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
        /// The print types listed here are exactly the three texts that btnPrint_Click_1 checks
        /// for.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                this.cmbPrintList.Items.Clear();
                this.cmbPrintList.Items.Add("Challan");
                this.cmbPrintList.Items.Add("ChallanList");
                this.cmbPrintList.Items.Add("Transport");
                this.cmbPrintList.Text = this.cmbPrintList.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void chkshowLastyer_CheckedChanged(object sender, EventArgs e)
        {
            Fill_InviceGridView();
        }

        /// <summary>
        /// Clears the globally selected customer, item, supplier and agent ids. It then stores a
        /// fresh instance in Program.frmZChallanPurchaseList, since a form closed after Show is
        /// disposed and cannot be shown again.
        /// </summary>
        private void frmListPurchaseChallan_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZChallanPurchaseList = new frmListPurchaseChallan();
        }
        /// <summary>
        /// Finds the single ticked challan for the one-record actions. It sets intID and intRow to
        /// each ticked row it meets and stops at the second tick. intSelRecs is therefore 0, 1 or
        /// 2. Example: ticks on rows 3 and 7 end with intSelRecs 2, intRow 7 and that row's IM_Id,
        /// which callers reject as more than one.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                int DataRowCount = dataGridView1.Rows.Count;
                intSelRecs = 0;

                for (int i = 0; i < DataRowCount - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {

                        intID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = i;
                        if (intSelRecs > 1)
                            return;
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
        /// Same checks as btndirectInvoice_Click, but it opens frmGPurchaseDressNew and reads
        /// PurchaseInvoiceEntryFlag (default "F") from the INI file for it.
        /// </summary>
        private void btnGSTInvoice_Click(object sender, EventArgs e)
        {
            try
            {
                int intSelRecs = 0;
                DirectFlag = "T";
                strInvoicesList = Get_Selected_Invoices(ref intSelRecs);
                int intRowCount = dataGridView1.Rows.Count;
                int j = 0;
                Int64 custid = 0;
                for (int i = 0; i < intRowCount; i++)
                {
                    if (dataGridView1.Rows[i].Visible && Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        string tempClear = dataGridView1["IM_Cleared", i].Value.ToString();
                        if (tempClear == "T")
                        {
                            LogMessage = "Sorry... This Is Already Cleared";
                            MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            Program.oGlobal.objLog.WriteLog(LogMessage);
                            return;
                        }
                        if (j == 0)
                        {
                            custid = Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString());
                        }
                        if (custid != Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString()))
                        {
                            MessageBox.Show("Select Same Cutomer", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        GvId = Convert.ToInt64(dataGridView1["IM_Id", i].Value.ToString());
                        // Unlike btndirectInvoice_Click, intRow keeps the last ticked row. The
                        // next activation therefore takes the single-row refresh for that challan,
                        // and DirectFlag stays "T" until a later activation reloads everything.
                        intRow = i;
                        j++;
                    }
                }

                if (intSelRecs <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;

                }
                ABM_6.Forms.GPurchase.frmGPurchaseDressNew frmInvoice = new ABM_6.Forms.GPurchase.frmGPurchaseDressNew();
                frmInvoice.SaveFlag = "New";
                frmInvoice.Flag = "N";
                frmInvoice.strChallanId = strInvoicesList;
                frmInvoice.SelectedChallanNo = intSelRecs;

                frmInvoice.DirectFlag = "T";
                frmInvoice.MdiParent = this.MdiParent;
                frmInvoice.EntryNumberFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBPurchaseChallanList", "PurchaseInvoiceEntryFlag", "F");
                frmInvoice.Show();
                frmInvoice.Fill_DirectData_FromChallan(strInvoicesList);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the manual-clear dialog for the current row, whatever the ticks say. When it
        /// closes, Update_FillGV refreshes that challan so its colour and totals change. GvId and
        /// intRow are cleared afterwards.
        /// </summary>
        private void btnManualClear_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.CurrentRow == null)
                {
                    return;
                }
                ABM_6.Forms.Invoice.frmManualClear frmRemark = new ABM_6.Forms.Invoice.frmManualClear();
                intRow = dataGridView1.CurrentRow.Index;
                if (dataGridView1["IM_Id", intRow].Value != null && dataGridView1["IM_Id", intRow].Value.ToString() != "")
                {
                    Int64 invId = Convert.ToInt64(dataGridView1["IM_Id", intRow].Value.ToString());
                    GvId = invId;
                    frmRemark.Id = invId;
                    frmRemark.InvoiceNum = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                    frmRemark.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", intRow].Value.ToString());
                    frmRemark.AccName = dataGridView1["CustName", intRow].Value.ToString();
                    frmRemark.Amt = dataGridView1["IM_BillAmt", intRow].Value.ToString();
                    frmRemark.StartPosition = FormStartPosition.CenterParent;
                    frmRemark.ShowDialog();
                }
                Update_FillGV();
                GvId = 0;
                intRow = -1;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints rptPurchaseChallanStatus for the ticked, visible challans, with the period in the
        /// header. Rows whose sixth column reads "reference" go to a second id list. Only the first
        /// list is passed to the report.
        /// </summary>
        public void Print_InvoiceListNew()
        {
            try
            {
                string ids_Name = "";
                string ids_Name1 = "";
                DateTime sdate = amPeriod.FromDate;
                DateTime edate = amPeriod.ToDate;
                int reccount = dataGridView1.Rows.Count - 1;
                int cnt = 0;
                int cnt1 = 0;
                long[] assessablevalue = new long[reccount];
                long[] assessablevalue1 = new long[reccount];
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long gvCustomerid = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            // Column 5 is read by position, so this split depends on the column
                            // order that SetGridViewList sets for DBPurchaseChallanList.
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                gvCustomerid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                ids_Name1 = ids_Name1 + gvCustomerid.ToString() + ",";
                                assessablevalue1[cnt1] = gvCustomerid;
                                cnt1++;
                            }
                            else
                            {
                                gvCustomerid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                ids_Name = ids_Name + gvCustomerid.ToString() + ",";
                                assessablevalue[cnt] = gvCustomerid;
                                cnt++;
                            }
                        }
                    }
                }
                if (cnt == 0 && cnt1 == 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (ids_Name.Length > 0)
                {
                    ids_Name = ids_Name.Substring(0, ids_Name.Length - 1);
                }
                if (ids_Name1.Length > 0)
                {
                    ids_Name1 = ids_Name1.Substring(0, ids_Name1.Length - 1);
                }
                string WithAdd = "Y";
                if (OptWithAddress.Checked)
                {
                    WithAdd = "Y";
                }
                else
                {
                    WithAdd = "N";
                }
                string RptFileName = "";
                RptFileName = "rptPurchaseChallanStatus.rpt";

                // Example header: "From :  " + start date + "   To :  " + end date. The dates are
                // in the short format of the current culture.
                string Header = "From :  " + sdate.ToShortDateString() + "   To :  " + edate.ToShortDateString();
                Reports.Master.rptViewer frmViewReport = new Reports.Master.rptViewer();
                List<Weldano.AmisysItem> param = new List<Weldano.AmisysItem>();
                if (ids_Name.Length > 1)
                {
                    frmViewReport.ReportName = RptFileName;
                    frmViewReport.ReportPath = Program.oGlobal.RptPath;


                    param.Add(new Weldano.AmisysItem("HeaderVisible", 0, WithAdd, 0));
                    param.Add(new Weldano.AmisysItem("strIds1", 0, ids_Name, 0));
                    param.Add(new Weldano.AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    param.Add(new Weldano.AmisysItem("Header", 0, Header, 0));
                    frmViewReport.ParameterList = param;
                    frmViewReport.Show();
                }
                // The ticks are cleared even when no report was opened, for example when only
                // "reference" rows were ticked.
                int datagridrow = dataGridView1.Rows.Count;
                this.chkSelectAll.Checked = false;
                for (int i = 0; i < datagridrow; i++)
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
        /// Has the same FilterFlag guard as the other combos, so the status preselection in
        /// Activated does not reload.
        /// </summary>
        private void cmbStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

        /// <summary>
        /// Sends the ticked challans to PurchaseChallan_ToStockMaster and reports "Done". The
        /// button is only visible with Program.SpecialPassword. DirectFlag is set before the
        /// selection check, so the next activation reloads the whole grid. The handler has no
        /// try/catch of its own.
        /// </summary>
        private void btnStockTransfer_Click(object sender, EventArgs e)
        {
            
            
                int intSelRecs = 0;
                DirectFlag = "T";
               
                string strInvoicesID = Get_Selected_Invoices(ref intSelRecs);
                if (intSelRecs <= 0)
                {

                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;

                }
                ObjChallanPDL.PurchaseChallan_ToStockMaster(strInvoicesID);
                MessageBox.Show("Done");
            
           
           
        }

        /// <summary>
        /// Also raised when fill_combocategory binds the table. FilterFlag is still "F" then, so
        /// only choices made after setup reload the grid.
        /// </summary>
        private void cmbCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }
    }
}
