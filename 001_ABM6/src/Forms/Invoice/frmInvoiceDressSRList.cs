/*
 * Lists sales-return invoices in a grid and lets the user filter them, edit, delete, view or print
 * them. The filters cover period, invoice number range, customer, agent, haste, amount range, LR
 * number, transport, city, user and cash/credit. Activated sets up the controls and calls
 * Fill_InviceGridView, which copies the filter controls into the shared ObjInvoiceFilter with
 * InvType "SR". FillGV then loads the result into the field dt and binds it, and
 * Set_Color_CalculateTotal colours the rows and writes totals into the grid's last row. Column 0
 * holds per-row ticks, set by CellClick and chkSelectAll, which most action handlers read and then
 * clear. Edit and delete leave the chosen row in intRow and its id in GvId, and Activated checks
 * those two fields to choose between a plain refresh and a full rebuild.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ABM6_Account;
using ABM6_Item;
using ABM6_Reports;
using Weldano;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using AmisysPeriodL;
using ABM_6.MDI;
using ABM_6.Reports.Master;
using System.Linq;
using System.Globalization;
using ClassLibrary1;
 
namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceDressSRList : Form
    {
        public long InvoiceId;
        /// <summary>
        /// Id of the invoice picked for edit or delete. btnEdit_Click, btnDelete_Click,
        /// btnUpdateLRNo_Click and Read_InvoiceData_ToPrint set it. When the form is activated
        /// again with GvId non-zero and intRow not negative, Activated only refreshes the grid and
        /// then resets GvId to 0 and intRow to -1. DELETE_Function deletes whatever id it holds, so
        /// it must be set before that call.
        /// </summary>
        public long GvId;
        public string UpdateFlag;
        public int UpdateId;
        public string DataField;
        public string DataValue;
        public string InvoiceType;
        public string Originaldup;
        /// <summary>
        /// Copy types returned by frmInvoiceMultiTypeNew. Read_InvoiceData_ToPrintNew stages each
        /// ticked invoice once per entry. An empty array makes the print methods return without
        /// printing.
        /// </summary>
        public string[] itemType;
        /// <summary>
        /// Report names from the same dialog, kept without the .rpt extension. The print methods
        /// append the extension and read no more than the first two entries.
        /// </summary>
        public string[] ReportNameInvoice;
        /// <summary>
        /// Grid row index of the record last acted on. -1 means no pending row, and Activated tests
        /// it together with GvId. Edit, delete, LR update, the print paths and
        /// Get_Selected_Invoices overwrite it.
        /// </summary>
        public int intRow = -1;
        string LogMessage;
        /// <summary>
        /// A single filter object reused by every refresh. Fill_InviceGridView fills it from the
        /// controls and passes it to FillGV, whose parameter shadows this field.
        /// </summary>
        InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
        /// <summary>
        /// "F" while Activated rebuilds the combo boxes. The SelectedIndexChanged handlers of
        /// CmbUser and cmbCashCredit requery only when it is "T". Without it, filling those combos
        /// would run a query at each step. Activated sets it to "T" at its end.
        /// </summary>
        public string FilterFlag = "F";
        public DateTime SDate;
        public DateTime EDate;
        /// <summary>
        /// The current period bounds as yyyy-MM-dd text. Fill_InviceGridView refreshes strSDate and
        /// strEDate on every call.
        /// </summary>
        public string strSDate;
        public string strEDate;
        /// <summary>
        /// The DataTable from the last FillGV call. Totals, the search box and the search-leave
        /// rebind all read it, so it must be loaded before any of those run.
        /// </summary>
        DataTable dt;
      
        public frmInvoiceDressSRList()
        {
            InitializeComponent();
        }

        #region Form Level Methods

        /// <summary>
        /// Logs the start and end of loading, then applies the theme and the current user's rights
        /// to the controls. Activated repeats both calls on every activation, and it is Activated,
        /// not Load, that fills the grid.
        /// </summary>
        private void frmInvoiceDressSRList_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reads PrintPreview from the SalesInvoiceList section of the company INI file. "T" ticks
        /// chkPrintPreview, "F" clears it, and any other value leaves the box as it was. In most
        /// print paths the box chooses between opening a viewer and printing directly.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string PrintPreviewFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "PrintPreview", "");
                if (PrintPreviewFlag == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (PrintPreviewFlag == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills cmbCashCredit with the accounts of the sales group and preselects the one whose id
        /// matches SalesAccId in the SalesInvoiceNew INI section. Each item is an AmisysItem that
        /// pairs an account name with its id.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                cmbCashCredit.Items.Clear();
                string salesAccIdSt = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "SalesAccId", "");

                // Convert.ToInt64 throws on text that is not a whole number. The catch then
                // reports it, and the combo stays empty because it was cleared first.
                long Id = Convert.ToInt64(salesAccIdSt.ToString());
                int i = 0;
                List<ABM6_Account.Account> LstCampany = new List<ABM6_Account.Account>();
                LstCampany = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpSales.ToString(),"","","");

                if (LstCampany.Count > 0)
                {
                    for (int l = 0; l < LstCampany.Count; l++)
                    {
                        // Records the position of the account whose id matches the INI value. If
                        // several match, the last one wins. If none match, i stays 0 and the first
                        // account is shown. Example: account ids 5, 9, 12 with SalesAccId 9 give i
                        // = 1, so the second name is selected.
                        if (Id == LstCampany[l].Id__AM_AccId)
                        {
                            i = l;
                        }
                        cmbCashCredit.Items.Add(new AmisysItem(LstCampany[l].Name__AM_AccName.ToString(), LstCampany[l].Id__AM_AccId));
                    }
                    // Setting Text on a drop-down list selects the item with that text. This
                    // raises cmbSales_SelectedIndexChanged, which requeries only while FilterFlag
                    // is "T".
                    cmbCashCredit.Text = cmbCashCredit.Items[i].ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs on every activation: when the form first opens and when it comes back to the front
        /// after an edit or another window. It chooses a light refresh or a full rebuild of filters
        /// and columns, then re-points the shared context menu at this form's handlers.
        /// </summary>
        private void frmInvoiceDressSRList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                // True after btnEdit_Click or btnDelete_Click, which set both fields. It is also
                // true after btnUpdateLRNo_Click. In that case only the grid is reloaded and the
                // user's filter choices are kept. Resetting the fields afterwards makes the next
                // activation a full rebuild.
                if (GvId != 0 && intRow >= 0)
                {
                    Fill_InviceGridView();
                    intRow = -1;
                    GvId = 0;
                }
                else
                {
                    // Holds back the requery in the combo handlers until all defaults are in
                    // place. Without it, each combo fill below would query with half-set filters.
                    FilterFlag = "F";
                    // Rebuilds the columns before any data is bound. Every later access by column
                    // name, such as IM_Id, IM_BillAmt and Pcs, depends on this layout.
                    AddColumns();
                    // With btnFilter as AcceptButton, pressing Enter on the form runs the same
                    // refresh as the Filter button.
                    AcceptButton = btnFilter;
                    cmbSearch.Height = 21;

                    // These three texts drive btnPrintNew_Click. "Invoice" goes to Print_Invoice1,
                    // and either list entry goes to Print_InvoiceListNew, where
                    // "SalesReturnDetail" picks the detail report.
                    cmbPrintList.Items.Clear();
                    cmbPrintList.Items.Add("Invoice");
                    cmbPrintList.Items.Add("SalesReturnList");
                    cmbPrintList.Items.Add("SalesReturnDetail");
                    cmbPrintList.Text = cmbPrintList.Items[0].ToString();


                    // Both calls run while FilterFlag is "F". So the SelectedIndexChanged raised
                    // when Fill_ComboUser sets CmbUser.Text does not requery.
                    Fill_ComboUser();
                    With_Address_CheckBox();
                    CancelButton = btnCancel;
                    // Period "M" starts the list in month mode. Any other value, including the
                    // default "D", starts a date range that reaches PeriodDays back from today.
                    // int.Parse throws if PeriodDays is not a number, and the catch then stops the
                    // rest of the rebuild.
                    string SPeriod = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "Period", "D");
                    int SPeriodDays = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "PeriodDays", "7"));

                    if (SPeriod == "M")
                    {
                        amPeriod.FromDate = Convert.ToDateTime(DateTime.Now);
                        amPeriod.ToDate = Convert.ToDateTime(DateTime.Now);
                        amPeriod.Period = "DATEWISE";
                        amPeriod.Period = "MONTHWISE";
                    }
                    else
                    {
                        amPeriod.Period = "DATEWISE";
                        string strM = DateTime.Now.Month.ToString();
                        string strY = DateTime.Now.Year.ToString();
                        int DD = DateTime.Now.Day;
                        string Somestring;

                        // Example with PeriodDays 7: on the 20th the range starts on the 13th. On
                        // the 5th, and also on the 7th, the day is not above 7, so the range
                        // starts on the 1st of the month and never crosses into the previous
                        // month.
                        if (DD > SPeriodDays)
                        {
                            // This builds a day/month/year string, which is parsed below with
                            // that exact pattern whatever the current culture.
                            Somestring = (DD - SPeriodDays) + "/" + strM + "/" + strY;
                        }
                        else
                        {
                            Somestring = "01/" + strM + "/" + strY;
                        }
                        amPeriod.FromDate = DateTime.ParseExact(Somestring, "d/M/yyyy", CultureInfo.InvariantCulture);
                        amPeriod.ToDate = DateTime.Now;
                    }

                    // Index 0 is a placeholder. Fill_InviceGridView sends "Cash" or "Credit" as
                    // they are and an empty value for any other text. Setting Text raises
                    // cmbSales_SelectedIndexChanged, which is ignored while FilterFlag is still
                    // "F".
                    cmbCashCredit.Items.Clear();
                    cmbCashCredit.Items.Add("Cash/Credit");
                    cmbCashCredit.Items.Add("Cash");
                    cmbCashCredit.Items.Add("Credit");
                    cmbCashCredit.Text =   cmbCashCredit.Items[0].ToString() ;
                    // The single query of the rebuild path. It runs only after the user, period
                    // and cash/credit controls hold their defaults.
                    Fill_InviceGridView();
                    Fill_PrintPreview_CheckBox();
                }
                // CMenuStrip lives on Program.oGlobal, not on this form. Clearing it first means
                // only this form's Edit, Delete and Print handlers appear on the grid's
                // right-click menu.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", ABM_6.Properties.Resources.Edit, btnEdit_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", ABM_6.Properties.Resources.Delete, btnDelete_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print, btnPrintNew_Click);
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                amPeriod.Focus();
                // From here on, changes in the user and cash/credit combos requery the grid at
                // once.
                FilterFlag = "T";
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Copies every filter control into ObjInvoiceFilter and reloads the grid through FillGV.
        /// This is the common refresh behind the Filter button, Enter on the form, the picker and
        /// text-change handlers, Activated, the LR update and DELETE_Function. A parse failure in
        /// the number or amount boxes throws before FillGV, so the catch reports it and the grid
        /// keeps its previous rows.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                // "User" is the placeholder that Fill_ComboUser adds first with value 0. Leaving
                // it selected sends UserId 0. Any other entry sends that user's id taken from the
                // AmisysItem.
                if (CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((AmisysItem)CmbUser.SelectedItem).Value;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }
                DateTime d;
                d = amPeriod.FromDate;
                // The period control's DateTime values go to the filter unchanged, so a ToDate set
                // from DateTime.Now keeps its time of day. The text copies hold only the date
                // part.
                strSDate = d.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = d;

                d = amPeriod.ToDate;
                strEDate = d.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.ToDate = d;

                string strStNumber = "0";
                string strEdNumber = "0";

                // The invoice box takes either a single number or a range written "a-b". Both
                // bounds are passed through GetInvoiceNumber to fill strStartNum and strEndNum,
                // and the raw text goes to InvoiceNo.
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    string strInvNo = txtInvoiceNo.Text.ToString();
                    if (strInvNo.Contains("-") == true)
                    {
                        int len = strInvNo.Length;
                        int Pos = strInvNo.IndexOf("-");
                        // An empty side of the dash keeps its "0" default. Example: "-50" gives
                        // Pos 0, so the start stays "0" and the end becomes "50". "50-" has
                        // nothing after the dash, so the end stays "0".
                        if (Pos > 0) strStNumber = strInvNo.Substring(0, Pos);
                        if (len != Pos + 1) strEdNumber = strInvNo.Substring(Pos + 1);

                        string strInterChange="";
                        // Puts the bounds in ascending order. Example: "120-105" swaps to start
                        // 105 and end 120. "50-", with start 50 and end 0, also swaps to the range
                        // 0 to 50.
                        if (long.Parse(strStNumber) > int.Parse(strEdNumber))
                        {
                            strInterChange = strStNumber;
                            strStNumber = strEdNumber;
                            strEdNumber = strInterChange;
                        }
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum =   Program.ObjInvoiceDL.GetInvoiceNumber (long.Parse(strStNumber));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber (long.Parse(strEdNumber));
                    }
                    else
                    {
                        // A single number becomes a one-value range. Example: "118" gives start
                        // and end 118. Text that is not a number makes long.Parse throw.
                        strStNumber = txtInvoiceNo.Text;
                        strEdNumber = txtInvoiceNo.Text;
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strStNumber));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strEdNumber));
                    }
                }
                else
                {
                    string s = "";
                    ObjInvoiceFilter.InvoiceNo = s;
                }
                // SelId is 0 until the user picks something in a picker, because
                // InitializeComponent sets it to 0. That value is sent as the no-choice id.
                ObjInvoiceFilter.CustId = alstCustomer.SelId;
                ObjInvoiceFilter.AgentId = alstAgent.SelId;
                ObjInvoiceFilter.HasteId = alstHaste.SelId;             
                if (txtLrNo.Text.Length > 0)
                {
                    ObjInvoiceFilter.LRNo = txtLrNo.Text.ToString(); ;

                }
                else
                {
                    ObjInvoiceFilter.LRNo = "";
                }

                // Sets the invoice type that the sales return query is given through this filter.
                ObjInvoiceFilter.InvType = "SR";
                // An amount bound of -1 means "no bound". A box holding only "." is treated as
                // empty. When both bounds are given and From is greater than To, a message is
                // shown and the grid is not refilled.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    // A "." in either box sets both bounds to -1, because the To block below
                    // checks the same condition. Example: From "." and To "300" give AmountFrom -1
                    // and AmountTo -1.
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

                // Works out AmountTo with the same rules as AmountFrom above: "." in either box
                // gives -1, an empty To gives -1, and otherwise the To text is converted.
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
                if (txtTransport.Text.Length > 0)
                {
                    ObjInvoiceFilter.TransportName = txtTransport.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.TransportName = "";
                }
                // Only the exact texts "Cash" and "Credit" pass through. The "Cash/Credit"
                // placeholder sends an empty value.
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
                if (txtCity.Text != "")
                {
                    ObjInvoiceFilter.City = txtCity.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.City = "";
                }
                 
                // The rebound rows start with empty tick cells, so Select All is cleared to match
                // before FillGV binds the new table.
                chkSelectAll.Checked = false;
                FillGV(ObjInvoiceFilter);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Replaces every column, including the Check column created in InitializeComponent, with
        /// the layout that AmiGridView.SetGridViewList builds for the DBSalesReturnList section.
        /// Column 0 of that layout is treated everywhere as the tick column.
        /// </summary>
        public void AddColumns()
        {
            try
            {

                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("DBSalesReturnList", ref dataGridView1,"T");

                dataGridView1.AllowUserToDeleteRows = false;
                // With AutoGenerateColumns off, binding dt shows only the columns set up here.
                // Extra data columns such as OnAccAmt stay in the bound rows without appearing in
                // the grid.
                dataGridView1.AutoGenerateColumns = false;
                // The extra new row this enables stays last in the grid. Set_Color_CalculateTotal
                // writes the totals there, and the selection and tick loops skip it through
                // Rows.Count - 1.
                dataGridView1.AllowUserToAddRows = true;
                dataGridView1.AllowUserToOrderColumns = true;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reads WithAddress from the SalesInvoiceList INI section. "T" ticks ChkWithAddress, "F"
        /// clears it, and any other value keeps the ticked state set in InitializeComponent. The
        /// box becomes Y or N in the print paths, passed as cWithAddress, strWithAddress or the
        /// HeaderVisible parameter.
        /// </summary>
        public void  With_Address_CheckBox()
        {
            try
            {
                string WithAdd = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "WithAddress", "");
                if (WithAdd.ToString() == "T")
                {
                    ChkWithAddress.Checked=true;
                }
                else if (WithAdd.ToString() == "F")
                {
                    ChkWithAddress.Checked=false;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Widens the first column, forces columns 1 to 4 visible and applies white, pink and blue
        /// row colours. It needs at least five columns, and with fewer the index throws and the
        /// catch reports it.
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
 
       
        /// <summary>
        /// Picks one invoice and opens it in frmInvoiceDressSRNew for editing. When the global
        /// CurrentRowFlag is "T", exactly one ticked row is required; otherwise the current row is
        /// used. The choice is left in GvId and intRow, which makes the next activation of this
        /// form a plain refresh.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int cntchk = 0;
                // In tick mode, Get_Selected_Invoices stops counting at two and sets GvId and
                // intRow from the ticked row. With no tick GvId keeps its old value, but the count
                // of 0 stops the edit here.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref cntchk, ref GvId);
                    if (cntchk > 1 || cntchk == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        // Clears the tick from every row so the user can start over. The current
                        // cell is then moved to column 0 of the current row.
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        { dataGridView1[0, i].Value = 0; }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null) { return; }
                    // The last grid row is the totals row and has no IM_Id, so choosing it does
                    // nothing.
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
        
                Boolean BlnValidate;
                // Validate_InvoiceEdit returning true means this return may not be edited. In that
                // case the edit form never opens.
                BlnValidate = Program.ObjInvoiceDL.Validate_InvoiceEdit(GvId);
                if (BlnValidate)
                {
                    LogMessage = "Sorry... This Record Can Not Be Edited.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                // intRow points at the ticked row in tick mode or at the current row otherwise.
                // Both branches above set it before this read.
                string strInvoiceNoText = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + strInvoiceNoText);              
                // The edit form opens as a non-modal MDI child sharing this form's parent.
                // Fill_ControlsWithData runs after Show, so the form exists before its controls
                // are filled for the chosen id.
                frmInvoiceDressSRNew objFrmInvoiceNew = new frmInvoiceDressSRNew();
                objFrmInvoiceNew.SaveFlag = "Edit";
                objFrmInvoiceNew.Flag = "N";
                objFrmInvoiceNew.ItemId = Convert.ToInt64(GvId.ToString());
                objFrmInvoiceNew.GvId = Convert.ToInt64(GvId.ToString());
                objFrmInvoiceNew.MdiParent = this.MdiParent;
                objFrmInvoiceNew.Show();
                objFrmInvoiceNew.Fill_ControlsWithData(GvId);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads a fresh DataTable through ReadAll_SalesReturnList_Datatable, binds it and
        /// recolours. Replacing the field dt matters because the totals, search and search-leave
        /// code all read it.
        /// </summary>
        public void FillGV(InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                dt = new DataTable();
                Program.ObjInvoiceDL.ReadAll_SalesReturnList_Datatable(ref dt, ObjInvoiceFilter);

                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;

                // Binding recreates the grid rows, so colours and totals have to be applied again
                // right after.
                dataGridView1.DataSource = dt;
                Set_Color_CalculateTotal();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Pink marks a row whose OnAccAmt is above zero. The bill amount and piece count are then
        /// summed into the last grid row, which is the extra row kept by AllowUserToAddRows. Each
        /// grid row is coloured from the data row bound to it, so the colouring follows the grid's
        /// order. Sorting by a column header calls this method again.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {
                // The loop runs over dt's row count, and each grid row at that index is coloured
                // from its own bound DataRowView. The totals row lies past the last data index and
                // is handled separately below.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (Convert.ToDouble(((DataRowView)dataGridView1.Rows[i].DataBoundItem)["OnAccAmt"].ToString()) > 0)
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                    }
                    else
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.White;
                    }
                }
                // Compute returns DBNull when the table has no rows, and its ToString is empty, so
                // no total is written. Example: bill amounts 1200 and 350.5 put 1550.5 in the
                // IM_BillAmt cell of the totals row.
                if (dt.Compute("Sum(IM_BillAmt)", "") != null && dt.Compute("Sum(IM_BillAmt)", "").ToString() != "")
                {
                    dataGridView1["IM_BillAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_BillAmt)", "");
                }
                if (dt.Compute("Sum(Pcs)", "") != null && dt.Compute("Sum(Pcs)", "").ToString() != "")
                {
                    dataGridView1["Pcs", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(Pcs)", "");
                }
                dataGridView1.Focus();
                // The totals row is recoloured last so that it stands apart from the data rows.
                // Its colours come from Program rather than from the grid's default styles.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Deletes the return whose id is in GvId through DeleteInvoice_SalesReturn, confirms it to
        /// the user and reloads the grid with the current filters. btnDelete_Click calls it after
        /// the user answers Yes.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                Program.ObjInvoiceDL.DeleteInvoice_SalesReturn(GvId);

                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                Program.oGlobal.objLog.WriteLog(LogMessage);

                Fill_InviceGridView();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Picks one invoice the same way as btnEdit_Click, asks for confirmation showing its
        /// invoice number, and on Yes hands over to DELETE_Function.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                int cntchk = 0;
                // Tick mode requires exactly one ticked row. The other mode uses the current row
                // and ignores the totals row.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref cntchk, ref GvId);
                    if (cntchk > 1 || cntchk == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        { dataGridView1[0, i].Value = 0; }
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
                    {
                        return;
                    }
                }

                // intRow was set by whichever branch ran above, so the number shown in the
                // question belongs to the same row as GvId.
                string strInvoiceNoText = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                string str;
                str = "Are You sure want to delete This Invoice No : " + strInvoiceNoText + " Record";
                DialogResult dlgResult = MessageBox.Show(str, "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                // A Yes/No box returns one of those two results. No only writes a log line and
                // leaves the data as it is.
                switch (dlgResult)
                {
                    case System.Windows.Forms.DialogResult.Yes:
                        DELETE_Function();
                        break;

                    case System.Windows.Forms.DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                        break;
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Print Reports


        /// <summary>
        /// Records the current row's index in intRow and runs Print_Report only when cmbPrintList
        /// shows the text "Print".
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow Cr = new DataGridViewRow();
                Cr = dataGridView1.CurrentRow;
                intRow = Cr.Index;
                if (cmbPrintList.Text == "Print")
                {
                    Print_Report();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints the ticked invoices through Read_InvoiceData_ToPrintNew("Invoice"). It then
        /// clears Select All and the tick in every row so the next print starts from nothing.
        /// </summary>
        private void Print_Report()
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");
                int rows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < rows; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Stages each ticked invoice into the report table and then previews or prints a report
        /// chosen by PrintFlag. Transport and InvoiceList use it. It reads the invoice type option
        /// from the SalesInvoiceList INI section and, when that option is on, asks frmInvoiceType
        /// for the copy type and report. The staging goes through Print or Print_InvoiceList, one
        /// invoice at a time.
        /// </summary>
        public void Read_InvoiceData_ToPrint(string PrintFlag)
        {
            try
            {
                int rows = dataGridView1.Rows.Count;
                string InvoiceTypeOption = "";
                string ReportName = "";

                List<long> intIds = new List<long>();
                DataGridViewRow Cr = new DataGridViewRow();
                Cr = dataGridView1.CurrentRow;
                intRow = Cr.Index;
                // Ticked rows give the ids to print, whether visible or not. For each unticked row
                // GvId is set to the current row's id, so after the loop GvId is the current row's
                // id when any row is unticked.
                for (int i = 0; i < rows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        intIds.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                    }
                    else
                    {
                        GvId = Convert.ToInt64(dataGridView1["IM_Id", Cr.Index].Value.ToString());
                    }
                }
                int cnt = intIds.Count;
                // Empties the report table before new rows are staged. This runs before the tick
                // count is checked, so with nothing ticked the table is still emptied and the type
                // dialog may still open.
                int intRes = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice objInvoice = new ABM6_Invoice.Defination.Invoice();
                char cWithAddress = 'T';
                InvoiceTypeOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    // With InvTypeOption "T" the dialog supplies the copy type and report name
                    // through Program.oGlobal. Both being empty means the dialog gave no choice,
                    // and nothing is staged. Otherwise "Original" and RInvoiceD are used.
                    if (InvoiceTypeOption.ToString() == "T")
                    {
                        frmInvoiceType ObjFrmInvoiceType = new frmInvoiceType();
                        ObjFrmInvoiceType.ShowDialog();
                        Originaldup = Program.oGlobal.InvoiceType;
                        ReportName = Program.oGlobal.ReportName;
                        if (Originaldup == "" && ReportName == "")
                        {
                            return;
                        }
                    }
                    else
                    {
                        Originaldup = "Original";
                        ReportName = "RInvoiceD";
                    }
                }
                else
                {
                    Originaldup = "Original";
                    ReportName = "RInvoiceD";
                }
                for (int i = 0; i < cnt; i++)
                {
                    Int64 id = Convert.ToInt64(intIds[i].ToString());
                    objInvoice = Program.ObjInvoiceDL.Read_InvoiceNew(id);
                    // For challan and packing slip without With Rate, Remarks3 is set to "False"
                    // on the invoice object before staging.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked != true)
                        {
                            objInvoice.Remarks3__IM_Remarks3 = "False";
                        }

                    }
                    if (ChkWithAddress.Checked == true)
                    {
                        cWithAddress = 'Y';
                    }
                    else
                    {
                        cWithAddress = 'N';
                    }
                    // InvoiceList rows are staged through Print_InvoiceList and every other flag
                    // through Print. Each receives the copy type, the Y or N address flag and the
                    // print flag.
                    if (PrintFlag == "InvoiceList")
                    {
                        intRes = Program.ObjInvoiceDL.Print_InvoiceList(objInvoice, Originaldup, cWithAddress, PrintFlag);
                    }
                    else
                    {
                        intRes = Program.ObjInvoiceDL.Print(objInvoice, Originaldup, cWithAddress, PrintFlag);
                    }
                }
                // With no ticked rows the user is told and nothing is shown. The report table has
                // already been cleared by this point.
                if (cnt == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (cnt != 0)
                {
                    rptViewerCustomer printrptsales = new rptViewerCustomer();
                    // Picks the report file from PrintFlag. Challan and Packing Slip share
                    // ChallanNew.rpt, while Transport and InvoiceList have their own files. Any
                    // other flag uses ReportName as the earlier choice left it.
                    if (PrintFlag == "Challan")
                    {
                        printrptsales.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        printrptsales.ReportName = "Transport.rpt";
                        ReportName = "Transport.rpt";

                    }
                    else if (PrintFlag == "InvoiceList")
                    {
                        printrptsales.ReportName = "InvoiceList.rpt";
                        ReportName = "InvoiceList.rpt";

                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        printrptsales.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";

                    }
                    else
                    {
                        printrptsales.ReportName = ReportName.ToString();
                    }
                    printrptsales.ReportPath = Program.oGlobal.RptPath;
                    printrptsales.ParameterFieldCount = 3;
                    string[] item = new string[10];
                    item[0] = Program.oGlobal.MacId.ToString();
                    // Unticked Preview prints straight to the printer with the machine id as the
                    // only filled parameter. Ticked Preview opens the viewer with that id in
                    // item[0]. The machine id lets the report pick the rows this workstation
                    // staged.
                    if (chkPrintPreview.Checked != true)
                    {
                        rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, item);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        printrptsales.item[0] = Program.oGlobal.MacId.ToString();
                        printrptsales.Show();
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns the ids of all ticked rows as a comma-separated string and their count through
        /// intSelRecs. Example: ticks on rows with ids 14 and 22 give "14,22" and a count of 2. It
        /// returns an empty string when nothing is ticked and null when an exception is caught.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int rows = dataGridView1.Rows.Count;
                string strIds = "";
                intSelRecs = 0;
                for (int i = 0; i < rows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long intId = 0;
                        intId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        strIds = strIds + intId.ToString() + ",";
                        intSelRecs = intSelRecs + 1;
                    }
                }
                // Trims the trailing comma that the loop leaves after the last id.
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Makes the whole grid editable only while the current cell is in column 0 of a data row,
        /// so the tick can be changed there. Moving to any other column or to the totals row locks
        /// the grid again.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewCell cell = dataGridView1.CurrentCell;
            int rowC = dataGridView1.Rows.Count;
            int col = cell.ColumnIndex;
            int row = cell.RowIndex;
            if (col == 0 && row != rowC - 1)
            {
                dataGridView1.ReadOnly = false;
            }
            else
            {
                dataGridView1.ReadOnly = true;
            }
        }

        /// <summary>
        /// Prints the ticked rows with Transport.rpt through Read_InvoiceData_ToPrint, then clears
        /// Select All and every tick.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {

                Read_InvoiceData_ToPrint("Transport");
                int rows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < rows; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
        /// <summary>
        /// Runs the common refresh. It is also the form's AcceptButton, so Enter reaches it.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try { Fill_InviceGridView(); }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills CmbUser with the "User" placeholder of value 0 first and then one AmisysItem per
        /// entry in Program.lstUser. It leaves the placeholder selected, so a fresh list is not
        /// limited to one user.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();
                CmbUser.Items.Add(new AmisysItem("User", 0));
                if (Program.lstUser.Count > 0)
                {
                    for (int l = 0; l < Program.lstUser.Count; l++)
                    {
                        CmbUser.Items.Add(new AmisysItem(Program.lstUser[l].User__UM_User.ToString(), Program.lstUser[l].ID__UM_Id));
                    }
                }
                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// cmbSearch is a simple-style combo that starts hidden. It grows to 100 pixels and comes
        /// to the front while it holds text, and it shrinks back to 21 when emptied.
        /// </summary>
        private void cmbSearch_TextChanged(object sender, EventArgs e)
        {
            if (cmbSearch.Text.ToString() == "")
            {
                cmbSearch.Height = 21;
            }
            else
            {
                cmbSearch.Height = 100;
                cmbSearch.BringToFront();
                cmbSearch.BringToFront();
            }
        }

        private void cmbSearch_KeyUp(object sender, KeyEventArgs e)
        {

        }

        private void pnlFilter_Paint(object sender, PaintEventArgs e)
        {

        }
        /// <summary>
        /// Runs when the customer picker is about to open its list. It places the popup relative to
        /// gbWork, sets its size and company object, and limits it to the customer account group.
        /// </summary>
        private void alstFilter_ShowList()
        {
            try
            {
                alstCustomer.X_Axis = gbWork.Location.X + 450;
                alstCustomer.Y_Axis = gbWork.Location.Y + 90;
                alstCustomer.objCmp = Program.MyCmp2;
                alstCustomer.W_Width = 420;
                alstCustomer.H_Height = 350;
                alstCustomer.strSectionName = "UserAccountList12";
                alstCustomer.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Choosing a customer refreshes the grid at once with that customer as a filter.
        /// </summary>
        private void alstFilter_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void amPeriod_PeriodChanged()
        {

        }

        private void alstFilter_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Packing slip print. It stages the ticked, visible rows with the "Packing Slip" flag,
        /// then clears Select All and every tick.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Packing Slip");
                int rows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < rows; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Delivery challan print through Read_InvoiceData_ToPrintNew("Challan"), followed by
        /// clearing every tick.
        /// </summary>
        private void btnChalln_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Challan");
                int rows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < rows; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvoiceNo_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// A CheckBox changes Checked before raising Click, so the test below sees the new state.
        /// It ticks with 1 or unticks with 0 every row except the last, which is the totals row.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkSelectAll.Checked == true)
                {

                    int rows = dataGridView1.Rows.Count;
                    // Example: a grid of 6 rows, 5 data rows plus totals, sets rows 0 to 4.
                    for (int i = 0; i < rows - 1; i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                    
                }
                else if (chkSelectAll.Checked == false)
                {

                    int rows = dataGridView1.Rows.Count;
                    for (int i = 0; i < rows - 1; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
 
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Opens frmUpdateLRNo for the current row's invoice. After the dialog closes it reloads
        /// the grid and clears the ticks, so a changed LR number shows at once. GvId and intRow
        /// keep this row, so the next activation is a plain refresh.
        /// </summary>
        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow Cr = new DataGridViewRow();
                Cr = dataGridView1.CurrentRow;
                intRow = Cr.Index;
                GvId = Convert.ToInt64(dataGridView1["IM_Id", Cr.Index].Value.ToString());
                frmUpdateLRNo ObjFrmUpdateLRNo = new frmUpdateLRNo();
                ObjFrmUpdateLRNo.SaveFlag = "Edit";
                ObjFrmUpdateLRNo.Flag = "N";
                ObjFrmUpdateLRNo.ItemId = Convert.ToInt64(GvId.ToString());
                // ShowDialog blocks until the LR dialog closes, so the refresh below sees the
                // saved value.
                ObjFrmUpdateLRNo.ShowDialog();
                Fill_InviceGridView();
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
                 
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Enter, char 13, in the customer picker sends a Tab, which moves focus to the next
        /// control instead of being handled there.
        /// </summary>
        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)13)
                {

                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Every key press in the transport box opens the frmList picker over the transport keyword
        /// list. The picked text is then written back into the box and focus moves on with Tab.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string stxt = txtTransport.Text.ToString();
                AmisysItem objitem;
                frmList objList = new frmList();
                objList.strKeyCode = "Transport";
                objList.Text = "Transport";
                objList.intKeyNo = 12;
                // KeyValue 65 to 90 are the letter keys A to Z. Such a key's name seeds the
                // picker's search text, e.g. "D" for the D key. Other keys, Enter and Tab
                // included, still open the picker, just without seed text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    objList.InputText = e.KeyCode.ToString();
                }

                List<Keyword> clkeyword = new List<Keyword>();
                // The keyword entries returned by FillList become the picker items, each pairing
                // its KeyValue text with its GrpNo as the value.
                clkeyword = Program.ObjKeywordDL.FillList(12);
                List<Weldano.AmisysItem> Lst;
                Lst = new List<AmisysItem>();

                for (int p = 0; p < clkeyword.Count; p++)
                {
                    Lst.Add(new AmisysItem(clkeyword[p].KeyValue__Z_KeyValue, clkeyword[p].GrpNo__Z_GrpNo));
                }

                objList.Myitems = Lst;
                objList.X_Axis = gbWork.Location.X + 60;
                objList.Y_Axis = gbWork.Location.Y + 20;
                objList.W_Width = 320;
                objList.H_Height = 350;
                // Tells the picker whether Enter opened it, so that it can act on that key.
                if (e.KeyCode == Keys.Return) objList.EnterKeyPressed = true;
                else objList.EnterKeyPressed = false;
                objList.ShowDialog();

                objitem = objList.SelItem;
                // Setting Text raises txtTransport_TextChanged, which refreshes the grid with the
                // chosen transport before the Tab is sent.
                txtTransport.Text = objitem.Text;
                SendKeys.Send("{TAB}");
 
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }       
        /// <summary>
        /// KeyPreview is on, so the form sees keys typed in its child controls first. Enter
        /// anywhere on the form then refreshes the grid.
        /// </summary>
        private void frmInvoiceDressSRList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)13)
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            
        }

        /// <summary>
        /// Prints the ticked rows with InvoiceList.rpt through
        /// Read_InvoiceData_ToPrint("InvoiceList"), then clears every tick.
        /// </summary>
        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("InvoiceList");
                int rows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < rows; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the ticked invoices with InvoiceList.rpt. The ids go to Insert_Data_In_RptInvoice
        /// as one comma-separated string rather than one invoice at a time. The preview choice and
        /// the tick reset work as in the other print handlers.
        /// </summary>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {
                int rows = dataGridView1.Rows.Count;
                string ReportName = "";

                List<long> intIds = new List<long>();
                DataGridViewRow Cr = new DataGridViewRow();
                Cr = dataGridView1.CurrentRow;
                intRow = Cr.Index;
                string strIds = "";
                int intSelRecs = 0;
                strIds = Get_Selected_Invoices(ref intSelRecs);
                if (intSelRecs <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // Empties the report table and then stages all ticked ids in a single call. The
                // report reads those rows by the machine id passed as its first parameter.
                int intRes4 = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                intRes4 = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strIds);

                rptViewerCustomer printrptsales = new rptViewerCustomer();
                printrptsales.ReportName = "InvoiceList.rpt";
                ReportName = "InvoiceList.rpt";

                printrptsales.ReportPath = Program.oGlobal.RptPath;
                printrptsales.ParameterFieldCount = 3;
                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();
                if (chkPrintPreview.Checked != true)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, item);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    printrptsales.item[0] = Program.oGlobal.MacId.ToString();
                    printrptsales.Show();
                }

                int rows1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < rows1; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the ticked invoices as a sales register. Like btnInvoiceList1_Click, it stages
        /// them with one Insert_Data_In_RptInvoice call and opens SalesRegister.rpt. Preview and
        /// direct printing follow chkPrintPreview, and every tick is cleared at the end.
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            try
            {
                int rows = dataGridView1.Rows.Count;
                string InvoiceTypeOption = "";
                string ReportName = "";

                List<long> intIds = new List<long>();
                DataGridViewRow Cr = new DataGridViewRow();
                Cr = dataGridView1.CurrentRow;
                intRow = Cr.Index;
                string strIds = "";
                int intSelRecs = 0;
                strIds = Get_Selected_Invoices(ref intSelRecs);
                if (intSelRecs <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                int intRes = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice objInvoice = new ABM6_Invoice.Defination.Invoice();
                 InvoiceTypeOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
                
                    Originaldup = "Original";
               
                // Stages every ticked id in one call after the report table was emptied above.
                int intRes4 = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strIds);
                rptViewerCustomer printrptsales = new rptViewerCustomer();
                printrptsales.ReportName = "SalesRegister.rpt";
                ReportName = "SalesRegister.rpt";
 
                printrptsales.ReportPath = Program.oGlobal.RptPath;
                printrptsales.ParameterFieldCount = 3;
                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();
                if (chkPrintPreview.Checked != true)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, item);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    printrptsales.item[0] = Program.oGlobal.MacId.ToString();
                    printrptsales.Show();
                }
                int rows1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < rows1; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Handles cmbCashCredit. It refreshes only when FilterFlag is "T", so the Text assignments
        /// made while Activated rebuilds the combo do not query.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try  { if (FilterFlag == "T") Fill_InviceGridView(); }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds a due list for the chosen customer or agent over the current period and always
        /// opens it in the viewer, whatever the Preview box says. The report table is emptied
        /// before Insert_DueData_In_RptInvoiceNew stages the rows.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {
                string dueType = "";
                long custAgentId = 0;
                int intRes = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                if (alstCustomer.SelId > 0)
                {
                    dueType = "C";
                    custAgentId = alstCustomer.SelId;
                }
                // The agent test comes second, so an agent choice overrides a customer choice.
                // Example: customer 12 and agent 30 both picked give type "A" and id 30. With
                // neither picked, the type stays empty and the id 0.
                if (alstAgent.SelId > 0)
                {
                    dueType = "A";
                    custAgentId = alstAgent.SelId;
                }
                 intRes = Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(  custAgentId,dueType,amPeriod.FromDate,amPeriod.ToDate); 

                rptViewerCustomer printrptsales = new rptViewerCustomer();
                printrptsales.ReportName = "CustomerDueList.rpt";
                printrptsales.ReportPath = Program.oGlobal.RptPath;
                printrptsales.ParameterFieldCount = 3;
                printrptsales.item[0] = Program.oGlobal.MacId.ToString();
                printrptsales.Show();

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same staging as btnDueList_Click, with an agent choice taking precedence over a customer
        /// choice, but it opens AgentDueList.rpt.
        /// </summary>
        private void btnAgenDuelist_Click(object sender, EventArgs e)
        {
            try
            {
                string dueType = "";
                long custAgentId = 0;
                int intRes = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                if (alstCustomer.SelId > 0)
                {
                    dueType = "C";
                    custAgentId = alstCustomer.SelId;
                }
                if (alstAgent.SelId > 0)
                {
                    dueType = "A";
                    custAgentId = alstAgent.SelId;
                }
                intRes = Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(  custAgentId,dueType,amPeriod.FromDate,amPeriod.ToDate); 

                rptViewerCustomer printrptsales = new rptViewerCustomer();
                printrptsales.ReportName = "AgentDueList.rpt";
                printrptsales.ReportPath = Program.oGlobal.RptPath;
                printrptsales.ParameterFieldCount = 3;
                printrptsales.item[0] = Program.oGlobal.MacId.ToString();
                printrptsales.Show();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label14_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Every change to the city text, typed or set by the picker, refreshes the grid.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            try { Fill_InviceGridView(); }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Every key press in the city box opens frmList over the city keyword list, seeded with
        /// the letter key's name for A to Z. The chosen entry is written back to the box, the grid
        /// is refreshed and focus moves on with Tab.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem objitem;

                frmList objList = new frmList();
                objList.strKeyCode = "City";
                objList.Text = "City";
                objList.intKeyNo = 2;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    objList.InputText = e.KeyCode.ToString();
                }

                List<Keyword> clkeyword = new List<Keyword>();
                clkeyword = Program.ObjKeywordDL.FillList(2);
                List<Weldano.AmisysItem> Lst;
                Lst = new List<AmisysItem>();

                for (int p = 0; p < clkeyword.Count; p++)
                {
                    Lst.Add(new AmisysItem(clkeyword[p].KeyValue__Z_KeyValue, clkeyword[p].GrpNo__Z_GrpNo));
                }

                objList.Myitems = Lst;
                objList.X_Axis = gbWork.Location.X + 250;
                objList.Y_Axis = gbWork.Location.Y + 20;
                objList.W_Width = 300;
                objList.H_Height = 350;
                objList.ShowDialog();

                objitem = objList.SelItem;

                // Setting Text raises txtCity_TextChanged, which refreshes the grid. The call that
                // follows refreshes it again with the same filters.
                txtCity.Text = objitem.Text;
                Fill_InviceGridView();
                SendKeys.Send("{TAB}");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Invoice print of the ticked, visible rows through
        /// Read_InvoiceData_ToPrintNew("Invoice"). Afterwards Select All and every tick are
        /// cleared.
        /// </summary>
        private void btnInvoiceNew_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");
                int rows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < rows; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Stages each ticked, visible invoice into the report table through
        /// InsertData_FromInvoice_ToRptInvoice, then previews or prints the report chosen by
        /// PrintFlag. The buttons pass "Invoice", "Packing Slip" or "Challan". Unlike
        /// Read_InvoiceData_ToPrint, it checks the tick count before touching the report table. For
        /// invoices it reads its copy types and report names from the DBSalesReturnList INI section
        /// and dialog.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {
            try
            {
                int rows = dataGridView1.Rows.Count;
                string InvoiceTypeOption = "";
                string ReportName = "";

                List<long> intIds = new List<long>();
                DataGridViewRow Cr = new DataGridViewRow();
                Cr = dataGridView1.CurrentRow;
                intRow = Cr.Index;
                // Only rows that are both ticked and visible count. Rows hidden in the grid are
                // left out even when they are ticked.
                for (int i = 0; i < rows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            intIds.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                        }
                    }

                }
                int cnt = intIds.Count;

                // Returns before the report table is emptied or any dialog opens, so a print with
                // nothing ticked changes nothing.
                if (cnt == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }



                int intRes = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice objInvoice = new ABM6_Invoice.Defination.Invoice();
                char cWithAddress = 'T';
                InvoiceTypeOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesReturnList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    // With InvTypeOption "T", frmInvoiceMultiTypeNew supplies the copy types in
                    // item and the matching report names. Otherwise a single "Original" copy with
                    // report RInvoiceD is used.
                    if (InvoiceTypeOption.ToString() == "T")
                    {
                        frmInvoiceMultiTypeNew ObjFrmInvoiceType = new frmInvoiceMultiTypeNew();
                        ObjFrmInvoiceType.SectionName = "DBSalesReturnList";
                        ObjFrmInvoiceType.ShowDialog();
                        itemType = ObjFrmInvoiceType.item;
                        ReportNameInvoice = ObjFrmInvoiceType.ReportNameInvoice;
                        if (itemType.Length == 0)
                        {
                            return;
                        }
                    }
                    else
                    {
                        Originaldup = "Original";
                        ReportName = "RInvoiceD";
                        itemType = new string[] { Originaldup };
                        ReportNameInvoice = new string[] { ReportName };
                    }
                }
                else
                {
                    // Challan and packing slip stage a single "Original" copy. Their report names
                    // come from the chain below, so ReportNameInvoice is not needed on these
                    // flags.
                    Originaldup = "Original";

                }
                for (int i = 0; i < cnt; i++)
                {
                    string strWithRate = "";
                    long iId = long.Parse(intIds[i].ToString());
                    // strWithRate starts empty for each invoice. It becomes "False" only for
                    // challan or packing slip when With Rate is unticked, and it is passed to the
                    // staging call.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked != true)
                        {
                            strWithRate = "False";
                        }

                    }
                    if (ChkWithAddress.Checked == true)
                    {
                        cWithAddress = 'Y';
                    }
                    else
                    {
                        cWithAddress = 'N';
                    }


                    // An invoice print stages one row set per copy type. Example: 2 ticked
                    // invoices with two copy types give 4 staging calls. Other flags stage each
                    // invoice once.
                    if (PrintFlag == "Invoice")
                    {
                        for (int j = 0; j < itemType.Length; j++)
                        {
                            Originaldup = itemType[j].ToString();
                            // Each staging row is tagged "DBSalesReturnList"; PrintFlag keeps the
                            // caller's value for the later rows and the report-name chain below.
                            string strStageFlag = "DBSalesReturnList";
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(iId, Originaldup, strWithRate, strStageFlag, cWithAddress);
                        }
                    }
                    else
                    {
                        string strStageFlag = "DBSalesReturnList";
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(iId, Originaldup, strWithRate, strStageFlag, cWithAddress);
                    }

                }
                if (cnt != 0)
                {


                    rptViewerCustomer printrptsales = new rptViewerCustomer();
                    // Challan and Packing Slip share ChallanNew.rpt. Any other flag, in practice
                    // "Invoice", uses the first report name from the dialog or the default, with
                    // ".rpt" appended.
                    if (PrintFlag == "Challan")
                    {
                        printrptsales.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        printrptsales.ReportName = "Transport.rpt";
                        ReportName = "Transport.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        printrptsales.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";

                    }
                    else
                    {
                        printrptsales.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                        ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                    }
                    printrptsales.ReportPath = Program.oGlobal.RptPath;
                    printrptsales.ParameterFieldCount = 3;
                    string[] item = new string[10];
                    item[0] = Program.oGlobal.MacId.ToString();
                    // Direct printing sends the report name, path, parameter count 3 and the
                    // machine id. Preview puts the same id in the viewer's item[0] so the report
                    // shows this workstation's staged rows.
                    if (chkPrintPreview.Checked != true)
                    {
                        rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, item); 
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        printrptsales.item[0] = Program.oGlobal.MacId.ToString();
                        printrptsales.Show();
                    }

                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region Controls

        /// <summary>
        /// Routes the key through KeyPressValidation so the From box accepts only a decimal number.
        /// </summary>
        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAmountFrom, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rejects any key other than a digit, Backspace or a single decimal point by setting
        /// Handled. It judges by the box text before the key is added. Example: with "12." in the
        /// box a second "." is blocked while "5" passes, and with "12" the "." passes.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // Once the text holds a point, only digits 0 to 9 (char 48 to 57) and Backspace
                // (char 8) are allowed.
                if (t.Text.Contains('.'))
                {
                    if (((e.KeyChar < (char)48) || (e.KeyChar > (char)57)) && e.KeyChar != (char)8)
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
                    // Before any point is typed, the point itself is allowed as well. A box
                    // holding only "." is what Fill_InviceGridView treats as no bound.
                    if (((e.KeyChar < (char)48) || (e.KeyChar > (char)57)) && e.KeyChar != (char)8 && e.KeyChar != '.')
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Every change to the transport text, typed or set by the picker, refreshes the grid.
        /// </summary>
        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            try { Fill_InviceGridView(); }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        private void cmbInvoiceType_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }

        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            Set_Color_CalculateTotal();
        }
        /// <summary>
        /// When the search box is left empty, it puts back the prompt text and rebinds the grid to
        /// a plain DataView over dt.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text.Length.Equals(0))
                {
                    // The prompt text raises TextChanged, and txtSerch_TextChanged skips this
                    // exact text, so no search runs for it.
                    txtSerch.Text = "type what you looking";
                    // A new DataView with no row filter shows every row of dt again. The totals in
                    // the last row are not recalculated here.
                    DataView dv = new DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = dv;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Searches only for real input. AmiGridView.Serch_New receives the grid, the box and dt by
        /// reference.
        /// </summary>
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            if (txtSerch.Text != "type what you looking")
                AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
        }

        /// <summary>
        /// Refreshes the grid when another user is picked, but only after Activated has set
        /// FilterFlag to "T".
        /// </summary>
        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                    Fill_InviceGridView();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens frmTranaction as a modal dialog for the double-clicked row. It passes the row's
        /// id, number, date, customer name and bill amount, plus the table and section names the
        /// dialog reads.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                frmTranaction objFrmInvoice = new frmTranaction();
                DataGridViewRow Cr = new DataGridViewRow();
                Cr = dataGridView1.CurrentRow;
                // This local intRow hides the field, so a double-click leaves the field and the
                // refresh test in Activated untouched.
                int intRow = Cr.Index;

                // The totals row has no IM_Id value, so double-clicking it opens nothing.
                if (dataGridView1["IM_Id", intRow].Value != null && dataGridView1["IM_Id", intRow].Value.ToString() != "")
                {
                    Int64 iId = Convert.ToInt64(dataGridView1["IM_Id", intRow].Value.ToString());

                    objFrmInvoice.Id = iId;
                    objFrmInvoice.InvoiceNum = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                    objFrmInvoice.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", intRow].Value.ToString());
                    objFrmInvoice.AccName = dataGridView1["CustName", intRow].Value.ToString();
                    objFrmInvoice.Amt = dataGridView1["IM_BillAmt", intRow].Value.ToString();
                    objFrmInvoice.TableName = "invoice_transaction";
                    objFrmInvoice.SectionName = "SalesReturnTransactionList";
                    objFrmInvoice.StartPosition = FormStartPosition.CenterParent;               

                    objFrmInvoice.ShowDialog();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Sends "Invoice" to Print_Invoice1 and any other list choice, "SalesReturnList" or
        /// "SalesReturnDetail", to Print_InvoiceListNew.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            string strBillNo = cmbPrintList.Text;
            if (cmbPrintList.Text == "Invoice")
            {
                Print_Invoice1();
            }
            else
            {
                Print_InvoiceListNew();
            }
        }

        /// <summary>
        /// Prints the ticked returns by passing their ids to the report as parameters instead of
        /// staging them. The report names, and a second id list in Ids, come from
        /// frmInvoiceMultiTypeNew opened with InvoiceFlag "OLD". When the dialog gives two
        /// different report names, two viewers open.
        /// </summary>
        public void Print_Invoice1()
        {
            // Rows.Count - 1 keeps the totals row out of the scan.
            int rows = dataGridView1.Rows.Count - 1;
            int intSelRecs = 0;
            string strIds = "";

            List<long> intIds = new List<long>();
            for (int i = 0; i < rows; i++)
            {

                long intId = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    intId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    strIds = strIds + intId.ToString() + ",";
                    intSelRecs = intSelRecs + 1;
                }

            }
            if (intSelRecs == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // With at least one tick, as checked just above, the string ends in a comma, which is
            // trimmed here. Example: ids 14 and 22 give "14,22".
            strIds = strIds.Substring(0, strIds.Length - 1);

            string InvoiceTypeOption = "";

            InvoiceTypeOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesReturnList", "InvTypeOption", "");
           
            // The dialog returns the chosen copy types, an id list and the report names. No copy
            // types means the user made no choice, and the print stops.
            frmInvoiceMultiTypeNew ObjFrmInvoiceType = new frmInvoiceMultiTypeNew();
            ObjFrmInvoiceType.SectionName = "DBSalesReturnList";
                ObjFrmInvoiceType.InvoiceFlag = "OLD";
            ObjFrmInvoiceType.ShowDialog();
            itemType = ObjFrmInvoiceType.item;
            string strIds1 = ObjFrmInvoiceType.Ids;
            ReportNameInvoice = ObjFrmInvoiceType.ReportNameInvoice;
            if (itemType.Length == 0)
            {
                return;
            }
            int cnt2 = itemType.Length;
            string cWithAddress = "N";
            if (ChkWithAddress.Checked == true)
            {
                cWithAddress = "Y";
            }
            else
            {
                cWithAddress = "N";
            }

            string strReportNewName;
            rptViewer reportViewer1 = new rptViewer();

            // The first name is the report for the first viewer. The comparison name moves to the
            // second entry when there is one. Example: names X and X open one viewer, names X and
            // Y open two, and a single name X opens one.
            reportViewer1.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
            strReportNewName = ReportNameInvoice[0].ToString() + ".rpt";
            if (ReportNameInvoice.Length > 1)
            {
                strReportNewName = ReportNameInvoice[1].ToString() + ".rpt";
            }
             
            if (strReportNewName == reportViewer1.ReportName)
            {
                reportViewer1.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    reportViewer1.DirectPrint = "T";
                }
                string maxcntr;
                // MaxCounter1 from the DBSalesReturnList section goes to the report as DMFactor,
                // defaulting to "20" when absent.
                maxcntr = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesReturnList", "MaxCounter1", "20");
                List<AmisysItem> Lst = new List<AmisysItem>();
                // Every viewer gets the same five parameters. These are the address flag, the
                // ticked ids, the dialog's ids, the DMFactor value and the company name.
                Lst.Add(new AmisysItem("HeaderVisible", 0, cWithAddress, 0));
                Lst.Add(new AmisysItem("strIds1", 0, strIds, 0));
                Lst.Add(new AmisysItem("strIds2", 0, strIds1, 0));
                Lst.Add(new AmisysItem("DMFactor", 0, maxcntr, 0));
                Lst.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                reportViewer1.ParameterList = Lst;
                    
                reportViewer1.Show();
            }
            else
            {

                // Different report names: the first viewer shows the first report. Then a new
                // viewer is created for the second name with an identical parameter list.
                reportViewer1.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    reportViewer1.DirectPrint = "T";
                }
                string maxcntr;
                maxcntr = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesReturnList", "MaxCounter1", "20");
                List<AmisysItem> Lst = new List<AmisysItem>();
                Lst.Add(new AmisysItem("HeaderVisible", 0, cWithAddress, 0));
                Lst.Add(new AmisysItem("strIds1", 0, strIds, 0));
                Lst.Add(new AmisysItem("strIds2", 0, strIds1, 0));
                Lst.Add(new AmisysItem("DMFactor", 0, maxcntr, 0));
                Lst.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                reportViewer1.ParameterList = Lst;
                reportViewer1.Show();


                reportViewer1 = new rptViewer();
                reportViewer1.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                reportViewer1.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    reportViewer1.DirectPrint = "T";
                }
                maxcntr = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesReturnList", "MaxCounter1", "20");
                Lst = new List<AmisysItem>();
                Lst.Add(new AmisysItem("HeaderVisible", 0, cWithAddress, 0));
                Lst.Add(new AmisysItem("strIds1", 0, strIds, 0));
                Lst.Add(new AmisysItem("strIds2", 0, strIds1, 0));
                Lst.Add(new AmisysItem("DMFactor", 0, maxcntr, 0));
                Lst.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                reportViewer1.ParameterList = Lst;
                reportViewer1.Show();

            }

        }



        /// <summary>
        /// Prints a sales return list or detail report for the ticked, visible rows, depending on
        /// cmbPrintList. The ids go to the report as the strIds1 parameter together with the
        /// address flag and a payment-days flag of "N". Afterwards every tick is cleared.
        /// </summary>
        public void Print_InvoiceListNew()
        {
            try
            {
                string strIds = "";
                DateTime fromDate;
                DateTime toDate;
                fromDate = amPeriod.FromDate;
                toDate = amPeriod.ToDate;

                // The id array is sized to the data rows, which excludes the totals row. The loop
                // below still walks every grid row.
                int rows = dataGridView1.Rows.Count - 1;

                int intGenRecs = 0;
                int intAccRecs = 0;

                long[] intGeneralIds = new long[rows];
                long[] intAccessoryIds = new long[rows];


                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long intId = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // The id comes from the cell at column index 2, whatever column the
                            // grid layout places there, not from IM_Id by name.
                            intId = long.Parse(dataGridView1[2, i].Value.ToString());
                            strIds = strIds + intId.ToString() + ",";
                            intGeneralIds[intGenRecs] = intId;
                            intGenRecs = intGenRecs + 1;
                        }
                    }
                }
                if (intGenRecs > 0 || intAccRecs > 0)
                {
                    string strWithAddress = "Y";
                    if (ChkWithAddress.Checked == true)
                    {
                        strWithAddress = "Y";
                    }
                    else
                    {
                        strWithAddress = "N";
                    }

                    strIds = strIds.Substring(0, strIds.Length - 1);

                    string strPaymentDaysFlag = "N";
                    string strListReportName = "rptSalesReturnList.rpt";
                    // Detail mode swaps in the detail report. Both reports get the same three
                    // parameters.
                    if (cmbPrintList.Text == "SalesReturnDetail")
                    {
                        strListReportName = "rptSalesReturnDetailsList.rpt";
                    }
                    string strMonth = "From :  " + fromDate.ToShortDateString() + "   To :  " + toDate.ToShortDateString();


                    rptViewer ObjrptViewer = new rptViewer();
                    List<AmisysItem> Lst = new List<AmisysItem>();


                    
                    // strIds holds at least one id here because intGenRecs was positive, so the
                    // viewer opens. Preview is not consulted: this path always shows the viewer.
                    if (strIds.Length > 0)
                    {
                        ObjrptViewer.ReportName = strListReportName;
                        ObjrptViewer.ReportPath = Program.oGlobal.RptPath;
                        Lst.Add(new AmisysItem("HeaderVisible", 0, strWithAddress, 0));
                        Lst.Add(new AmisysItem("strIds1", 0, strIds, 0));
                        Lst.Add(new AmisysItem("PymtDaysFlag", 0, strPaymentDaysFlag, 0));
                        string strReportChoice = "";
                        strReportChoice = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString());

                        ObjrptViewer.ParameterList = Lst;
                        ObjrptViewer.Show();


                    }

              
                    chkSelectAll.Checked = false;
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }

                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }


            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the ticked returns by handing id arrays to rptViewer rather than strings or
        /// staged rows. The copy types, report names and report ids come from
        /// frmInvoiceMultiTypeNew. When the first two report names differ, two viewers open and
        /// split the report ids between them.
        /// </summary>
        public void Print_SalesReturn_Invoice()
        {
            int rows = dataGridView1.Rows.Count - 1;
            int iCnt = 0;
            // Sized to the data row count. Slots past the ticked count stay 0. Example: 5 data
            // rows with ticks on ids 8 and 11 give 8, 11, 0, 0, 0.
            long[] intIds = new long[rows];

            List<long> intIds2 = new List<long>();
            for (int i = 0; i < rows; i++)
            {

                long intId = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    intId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    intIds[iCnt] = intId;
                    iCnt = iCnt + 1;
                }

            }
            if (iCnt == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            string InvoiceTypeOption = "";

            InvoiceTypeOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesReturnList", "InvTypeOption", "");

            frmInvoiceMultiTypeNew ObjFrmInvoiceType = new frmInvoiceMultiTypeNew();
            ObjFrmInvoiceType.SectionName = "DBSalesReturnList";
            ObjFrmInvoiceType.ShowDialog();
            itemType = ObjFrmInvoiceType.item;
            ReportNameInvoice = ObjFrmInvoiceType.ReportNameInvoice;
            // itemid holds one report id per copy type, in the same order as item. The split below
            // relies on that order.
            long[] intIds1 = ObjFrmInvoiceType.itemid;

            if (itemType.Length == 0)
            {
                return;
            }
            int cnt2 = itemType.Length;
            string cWithAddress = "N";
            if (ChkWithAddress.Checked == true)
            {
                cWithAddress = "Y";
            }
            else
            {
                cWithAddress = "N";
            }

            string strReportNewName;
            rptViewer reportViewer1 = new rptViewer();

            reportViewer1.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
            strReportNewName = ReportNameInvoice[0].ToString() + ".rpt";
            if (ReportNameInvoice.Length > 1)
            {
                strReportNewName = ReportNameInvoice[1].ToString() + ".rpt";
            }

            // One report name: the viewer gets every report id from the dialog.
            if (strReportNewName == reportViewer1.ReportName)
            {
                reportViewer1.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    reportViewer1.DirectPrint = "T";
                }
                string maxcntr;
                maxcntr = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesReturnList", "MaxCounter1", "20");
                List<AmisysItem> Lst = new List<AmisysItem>();
                Lst.Add(new AmisysItem("HeaderVisible", 0, cWithAddress, 0));
                Lst.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                Lst.Add(new AmisysItem("DMFactor", 0, maxcntr, 0));
                reportViewer1.ParameterList = Lst;
                reportViewer1.intid = intIds;
                reportViewer1.Rptid = intIds1;
                reportViewer1.Show();
            }
            else
            {

                reportViewer1.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    reportViewer1.DirectPrint = "T";
                }
                string maxcntr;
                maxcntr = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesReturnList", "MaxCounter1", "20");
                List<AmisysItem> Lst = new List<AmisysItem>();
                Lst.Add(new AmisysItem("HeaderVisible", 0, cWithAddress, 0));
                Lst.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                Lst.Add(new AmisysItem("DMFactor", 0, maxcntr, 0));
                reportViewer1.ParameterList = Lst;
                reportViewer1.intid = intIds;
                // Two report names: the first viewer gets only the first report id and the second
                // viewer gets the rest. Example: three copy types with report ids a, b, c give a
                // to the first viewer and b, c to the second.
                long[] intid = new long[1];
                intid[0] = intIds1[0];
                reportViewer1.Rptid = intid;
                reportViewer1.Show();


                reportViewer1 = new rptViewer();
                reportViewer1.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                reportViewer1.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    reportViewer1.DirectPrint = "T";
                }
                maxcntr = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesReturnList", "MaxCounter1", "20");
                Lst = new List<AmisysItem>();
                Lst.Add(new AmisysItem("HeaderVisible", 0, cWithAddress, 0));
                Lst.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                Lst.Add(new AmisysItem("DMFactor", 0, maxcntr, 0));
                reportViewer1.ParameterList = Lst;
                reportViewer1.intid = intIds;
                // The array holds one slot fewer than the number of copy types, filled from the
                // second report id onward.
                long[] intid1 = new long[itemType.Length - 1];
                for (int j = 1; j < itemType.Length; j++)
                {
                    intid1[j-1] = intIds1[j];
                }
                reportViewer1.Rptid = intid1 ;
                reportViewer1.Show();

            }

        }

        /// <summary>
        /// Resets the globally shared customer, item, supplier and agent selections to 0 when this
        /// list closes.
        /// </summary>
        private void frmInvoiceDressSRList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;

            // A form closed with Close is disposed. A fresh instance is stored in
            // Program.frmZSalesReturnList in place of this one.
            Program.frmZSalesReturnList =  new frmInvoiceDressSRList();

        }

        /// <summary>
        /// Runs each time the agent picker opens. It places the popup relative to gbWork and
        /// reloads the agent account group, so newly added agents appear.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = gbWork.Location.X + 400;
                alstAgent.Y_Axis = gbWork.Location.Y + 20;
                alstAgent.W_Width = 375;
                alstAgent.H_Height = 350;
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo( Program.oGlobal.GrpAgent.ToString());
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs each time the haste picker opens. It positions the popup and reloads its items from
        /// the haste account group.
        /// </summary>
        private void alstHaste_ShowList()
        {
            try
            {
                alstHaste.X_Axis = gbWork.Location.X + 560;
                alstHaste.Y_Axis = gbWork.Location.Y + 25;
                alstHaste.W_Width = 300;
                alstHaste.H_Height = 350;
                alstHaste.Items = Program.ObjAccountDL.GetAccountListByGroupNo( Program.oGlobal.GrpHaste.ToString());
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Picking a haste or, below, an agent refreshes the grid at once with that choice as a
        /// filter.
        /// </summary>
        private void alstHaste_SelIndexChanged()
        {
            Fill_InviceGridView();
        }

        private void alstAgent_SelIndexChanged()
        {
            Fill_InviceGridView();
        }

        /// <summary>
        /// Counts the ticked data rows, stopping as soon as a second tick is found, and reports the
        /// last counted row through intID and intRow. Edit and delete proceed only when exactly one
        /// tick is found. With no tick, intID keeps the caller's value.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref Int64 intID)
        {
            try
            {

                int rows = dataGridView1.Rows.Count;

                intSelRecs = 0;
                // rows - 1 leaves the totals row out.
                for (int i = 0; i < rows - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        intID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = i;
                        // Stops at the second tick, since callers only need to know that more than
                        // one is ticked. Example: ticks on rows 2 and 5 return at row 5 with a
                        // count of 2 and intRow 5.
                        if (intSelRecs > 1)
                        {
                            return;
                        }
                    }
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any click on a data row toggles its tick in column 0, whichever cell was clicked, so the
        /// user can tick rows without aiming at the tick box. The totals row is skipped.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
            {
                return;
            }
            // A value of "1" is cleared to 0, and any other value, including an empty cell,
            // becomes 1. Example: the first click on a fresh row ticks it, and a second click
            // clears it.
            if (dataGridView1[0, dataGridView1.CurrentRow.Index].Value != null && dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString() == "1")
            {
                dataGridView1[0, dataGridView1.CurrentRow.Index].Value = 0;
            }
            else
            {
                dataGridView1[0, dataGridView1.CurrentRow.Index].Value = 1;
            }
        }

    }
}
