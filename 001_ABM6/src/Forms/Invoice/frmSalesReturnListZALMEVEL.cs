/*
 * Lists sales-return records (the filter type is fixed to "SR") in a grid and lets the user
 * filter, edit, delete and print them. Fill_InviceGridView copies every filter control into the
 * shared ObjInvoiceFilter and hands it to FillGV. FillGV asks Program.ObjInvoiceDL for a
 * DataTable, binds it and writes the IM_BillAmt and Pcs totals into the grid's trailing row. Rows
 * are picked through the check-box column at index 0: edit and delete accept exactly one checked
 * row when Program.oGlobal.CurrentRowFlag is "T", otherwise they act on the current row, and
 * either way the target goes into GvId and intRow. The Activated handler does full setup of
 * columns, combos, period and rows, or only reloads rows when GvId and intRow are set, and
 * FilterFlag holds combo-driven reloads back while setup runs. The print paths empty a report
 * table, fill it for each checked record, then print directly or open a viewer, as the preview box
 * says.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Linq;
using Weldano;
using ABM_6.Reports.Master;
using System.Collections.Generic;
using ABM_6.MDI;
using ClassLibrary1;
using System.Drawing;
using ABM6_Invoice.Defination;
using ABM6_Item;
using System.Drawing.Printing;

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnListZALMEVEL : Form
    {
        public Int64 InvoiceId = 0;
        /// <summary>
        /// Id of the record that the last edit, delete, LR-number or print action worked on, read
        /// from the IM_Id column. It is passed by ref into Get_Selected_Invoices and read by
        /// DELETE_Function. A nonzero value together with intRow &gt;= 0 makes the next Activated
        /// only reload rows, and Activated then sets it back to 0.
        /// </summary>
        public Int64 GvId = 0;
        public string UpdateFlag;
        public int UpdateId;
        public string DataField;
        public string DataValue;
        public string InvoiceType;
        /// <summary>
        /// Copy label handed to the data layer with each printed record. It is "Original" for
        /// non-invoice flags. Otherwise it is the Text of the chosen invoice-type item, the value
        /// from Program.oGlobal.InvoiceType, or each entry of itemType in turn.
        /// </summary>
        public string Originaldup;
        /// <summary>
        /// Copy labels for an "Invoice" print. Read_InvoiceData_ToPrintNew inserts each checked
        /// record once per element, so two labels and three records give six inserts. An empty
        /// array returned by the type dialog ends the print.
        /// </summary>
        public string[] itemType;
        /// <summary>
        /// Report base names without the ".rpt" suffix, in the order the type dialog or combo
        /// supplied them. The print routines use element 0, and Print_SalesReturn_Invoice also
        /// reads element 1 when there is more than one.
        /// </summary>
        public string[] ReportNameInvoice;
        /// <summary>
        /// Text buffer for the message box and the log. Each handler and catch block overwrites it
        /// before use, so it carries nothing from one call to the next.
        /// </summary>
        string LogMessage;
        /// <summary>
        /// Grid row index of the record being acted on; -1 means none is pending. Edit, delete,
        /// print and LR-number paths set it, DELETE_Function removes the row at this index, and
        /// Activated resets it to -1 after its reload-only path.
        /// </summary>
        public int intRow = -1;
        public DateTime SDate;
        public DateTime EDate;
        public string strSDate, strEDate;
        /// <summary>
        /// Table bound by the latest FillGV call. The search box handlers filter and rebind from
        /// it, so it is replaced by a new table on every reload rather than added to.
        /// </summary>
        private DataTable dt;

        //For Filter.
        InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
        /// <summary>
        /// Set to "F" while Activated fills the combos, so that setting their Text does not fire a
        /// reload through cmbSales_SelectedIndexChanged or CmbUser_SelectedIndexChanged while the
        /// filters are half built. It becomes "T" once setup is done. The city and transport text
        /// handlers do not look at it.
        /// </summary>
        public string FilterFlag = "F";
        public frmSalesReturnListZALMEVEL()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Applies the theme and the current user's rights when the form loads. Activated repeats
        /// both on every activation, so they are set again whenever the user comes back to the
        /// form.
        /// </summary>
        private void frmSalesReturnListZALMEVEL_Load(object sender, EventArgs e)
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
                // Every catch block in this form builds the same text: form name, the failing
                // method's name read through reflection, the exception message and its source. The
                // text is shown to the user and written to the exception log, and the method then
                // ends without rethrowing, so callers carry on.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sets the print-preview box from the PrintPreview key in the SalesInvoiceList section of
        /// the company INI. "T" checks it and "F" clears it. Any other value, including the empty
        /// default when the key is missing, leaves the box as it already is.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string chk = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "PrintPreview", "");
                if (chk == "T")
                {
                    chkPrintPreview.Checked = true;

                }
                else if (chk == "F")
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
        /// Runs whenever the form becomes active, not only on first show, so it also runs when the
        /// user returns from a form this list opened. It picks either a reload-only path or full
        /// setup. On both paths it rebuilds the shared context menu, moves focus to the period
        /// control and ends with FilterFlag set to "T".
        /// </summary>
        private void frmSalesReturnListZALMEVEL_Activated(object sender, EventArgs e)
            {

            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                // After an action such as edit, delete or LR-number update has left GvId and
                // intRow set, only the rows are reloaded, using the filters already on screen.
                // Both markers are then cleared, so the next activation does full setup again.
                if (GvId != 0 && intRow >= 0)
                {
                    Fill_InviceGridView();
                    intRow = -1;
                    GvId = 0;
                }
                else
                {
                    // Full setup sets FilterFlag to "F" first because filling CmbUser, cmbSales
                    // and cmbCashCredit sets their Text, which would otherwise reload the grid
                    // several times. The one load happens at the Fill_InviceGridView call further
                    // down.
                    FilterFlag = "F";
                    // Columns are rebuilt on every full setup, so any column order or width the
                    // user changed is replaced by what the grid list definition provides.
                    AddColumns();

                    // Enter on the form now clicks Filter, which reloads the grid from the current
                    // filter values.
                    this.AcceptButton = btnFilter;
                    // Collapsed height for the search combo. cmbSearch_TextChanged grows it to 100
                    // once it holds text and shrinks it back when it is emptied.
                    cmbSearch.Height = 21;
                    // The print list gets a single "Print" entry, so btnPrintNew_Click takes the
                    // Print_Report route. Its "PrintNew" branch runs only if an entry with that
                    // text is put in the list.
                    cmbPrintList.Items.Clear();
                    cmbPrintList.Items.Add("Print");
                    cmbPrintList.Text = cmbPrintList.Items[0].ToString();

                    Fill_ComboUser();
                    fill_comboSales();
                    Fill_InvoiceType();
                    With_Address_CheckBox();

                    // Esc now triggers btnCancel, whose handler closes the form.
                    this.CancelButton = btnCancel;

                    // Period type and day count come from the company INI, with defaults "D" and
                    // "7". A PeriodDays value that is not a whole number makes int.Parse throw.
                    // The catch then skips the rest of setup, including the first grid load, the
                    // context menu and setting FilterFlag to "T".
                    string strPeriodType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "Period", "D");
                    int intPeriodDays = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "PeriodDays", "7"));

                    // In month mode both dates are set to today, and the control is then switched
                    // through "DATEWISE" to "MONTHWISE", so it ends in month mode. The range it
                    // shows is whatever AmisysPeriodL derives for that mode.
                    if (strPeriodType == "M")
                    {
                        amPeriod.FromDate = Convert.ToDateTime(System.DateTime.Now);
                        amPeriod.ToDate = Convert.ToDateTime(System.DateTime.Now);
                        amPeriod.Period = "DATEWISE";
                        amPeriod.Period = "MONTHWISE";
                    }
                    else
                    {
                        // Any other period type gives a date range that ends today and reaches
                        // back PeriodDays days, but never before the 1st of the current month.
                        amPeriod.Period = "DATEWISE";
                        string strMonth, strYear;
                        strMonth = System.DateTime.Now.Month.ToString();
                        strYear = System.DateTime.Now.Year.ToString();

                        int day = System.DateTime.Now.Day;
                        string dateval;
                        // Worked numbers with PeriodDays 7: on the 20th the start is the 13th. On
                        // the 5th the start is the 1st, and so is it on the 7th, since the test is
                        // strictly greater than.
                        if (day > intPeriodDays)
                        {
                            // The string is built day/month/year and read back with that fixed
                            // pattern, whatever the machine's culture.
                            dateval = (day - intPeriodDays).ToString() + "/" + strMonth + "/" + strYear;
                        }
                        else
                        {
                            dateval = "01/" + strMonth + "/" + strYear;
                        }

                        amPeriod.FromDate = DateTime.ParseExact(dateval, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        amPeriod.ToDate = System.DateTime.Now;
                    }

                    // The first entry, "Cash/Credit", maps to an empty CashCredit value in
                    // Fill_InviceGridView, which means no cash/credit restriction. Setting Text
                    // here raises SelectedIndexChanged, which is ignored because FilterFlag is
                    // still "F".
                    cmbCashCredit.Items.Clear();
                    cmbCashCredit.Items.Add("Cash/Credit");
                    cmbCashCredit.Items.Add("Cash");
                    cmbCashCredit.Items.Add("Credit");
                    cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

                    // One grid load for the whole setup, run after every filter control has its
                    // default value. The preview box is read from the INI afterwards.
                    Fill_InviceGridView();
                    Fill_PrintPreview_CheckBox();


                }
                // The context menu is one shared object. It is cleared and refilled on each
                // activation so that its Edit, Delete and Print items call this form's handlers
                // and do not pile up across activations.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("Edit", Properties.Resources.Edit, new EventHandler(btnEdit_Click));
                Program.oGlobal.CMenuStrip.Items.Add("Delete", Properties.Resources.Delete, new EventHandler(btnDelete_Click));
                Program.oGlobal.CMenuStrip.Items.Add("Print", Properties.Resources.Print, new EventHandler(btnPrintNew_Click));
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                amPeriod.Focus();
                // From here on, a change in the user, sales-account or cash/credit combo reloads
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
        /// <summary>
        /// Builds the filter from the screen and loads the grid. ObjInvoiceFilter is a field reused
        /// across calls, so each property written here replaces the previous call's value and any
        /// property not written keeps it. The method returns without reloading when the From amount
        /// is above the To amount. Any parse failure ends in the catch, and the old rows stay on
        /// screen.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                // The "User" placeholder added first by Fill_ComboUser sends UserId 0. Any other
                // selection is read as the AmisysItem's Value, so the combo must hold only
                // AmisysItem objects.
                if (CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((AmisysItem)CmbUser.SelectedItem).Value;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }

                DateTime fdate;

                fdate = amPeriod.FromDate;
                // Both bounds come straight from the period control. strSDate and strEDate keep
                // the same dates as "yyyy-MM-dd" text.
                strSDate = fdate.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = fdate;


                DateTime tdate;
                tdate = amPeriod.ToDate;
                strEDate = tdate.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.ToDate = tdate;


                string StartInvnNo = "0";
                string EndInvNo = "0";
                // The invoice number text is either one number or a range "a-b". Each bound is
                // converted through Program.ObjInvoiceDL.GetInvoiceNumber, and the results go into
                // strStartNum and strEndNum. Text that does not parse as a number throws and ends
                // in the catch.
                if (txtInvoiceNo.Text.ToString() != "")
                {

                    string strInvno = txtInvoiceNo.Text.ToString();
                    if (strInvno.Contains("-"))
                    {
                        // Worked cases: "15-8" splits to 15 and 8 and is swapped to 8..15. "12-"
                        // leaves the end at "0" and is swapped to 0..12. "-5" leaves the start at
                        // "0" and gives 0..5.
                        int intLength, index;
                        intLength = strInvno.Length;

                        // Getting index of -
                        index = strInvno.IndexOf('-');
                        if (index > 0)
                            StartInvnNo = strInvno.Substring(0, index);
                        if (intLength != index + 1)
                            EndInvNo = strInvno.Substring(index + 1);

                        // Swapping it.
                        string ab = "";
                        if (long.Parse(StartInvnNo) > int.Parse(EndInvNo))
                        {
                            ab = StartInvnNo;
                            StartInvnNo = EndInvNo;
                            EndInvNo = ab;
                        }

                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;

                        // Getting new rage.
                        ObjInvoiceFilter.strStartNum = (Program.ObjInvoiceDL.GetInvoiceNumber(Convert.ToInt64(StartInvnNo)));
                        ObjInvoiceFilter.strEndNum = (Program.ObjInvoiceDL.GetInvoiceNumber(Convert.ToInt64(EndInvNo)));
                    }
                    else
                    {
                        // A single number is used as both ends, so "42" searches 42..42.
                        StartInvnNo = txtInvoiceNo.Text;
                        EndInvNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = (Program.ObjInvoiceDL.GetInvoiceNumber(Convert.ToInt64(StartInvnNo)));
                        ObjInvoiceFilter.strEndNum = (Program.ObjInvoiceDL.GetInvoiceNumber(Convert.ToInt64(EndInvNo)));
                    }
                }
                else
                {
                    string invoiceno = "";
                    ObjInvoiceFilter.InvoiceNo = invoiceno;
                }

                //Step 4: Customer
                ObjInvoiceFilter.CustId = alstCustomer.SelId;

                //Step 5: Agent
                ObjInvoiceFilter.AgentId = alstAgent.SelId;

                //Step 6: Haste
                ObjInvoiceFilter.HasteId = alstHaste.SelId;

                //Step 7: LR No
                if (txtLrNo.Text.Length > 0)
                {
                    ObjInvoiceFilter.LRNo = txtLrNo.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.LRNo = "";
                }

                // Invoice Type (Hard Coded)

                ObjInvoiceFilter.InvType = "SR";

                //Step 8 : Sales account
                if (cmbSales.Text == "---All---")
                {
                    // The "---All---" entry, first in the list filled by fill_comboSales, sends
                    // SalesId 0. Every other entry is an AmisysItem carrying the account id.
                    ObjInvoiceFilter.SalesId = 0;
                }
                else
                {
                    ObjInvoiceFilter.SalesId = ((AmisysItem)cmbSales.SelectedItem).Value;
                }

                //Step 9: Amount
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    // For the amount bounds, a box that is empty or holds only "." gives -1 for
                    // that bound. When both boxes are filled and either is just ".", both bounds
                    // become -1, so From "." with To "50" sends -1 and -1.
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                    else
                    {
                        // When From is above To, a message is shown and the grid is not reloaded.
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
                    // When only From is given, From "100" with To empty sends 100, and the block
                    // below sends -1 for To.
                    if (txtAmountFrom.Text.Length > 0 && txtAmountFrom.Text != ".")
                    {
                        ObjInvoiceFilter.AmountFrom = Convert.ToDouble(txtAmountFrom.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                }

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
                    if (txtAmountTo.Text.Length > 0 && txtAmountTo.Text != ".")
                    {
                        ObjInvoiceFilter.AmountTo = Convert.ToDouble(txtAmountTo.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountTo = -1;
                    }
                }

                //Step 10: Transport
                if (txtTransport.Text.Length > 0)
                {
                    ObjInvoiceFilter.TransportName = txtTransport.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.TransportName = "";
                }

                //Step 11: Cash/Credit
                if (cmbCashCredit.Text == "Cash")
                {
                    ObjInvoiceFilter.CashCredit = "Cash";
                }
                else if (cmbCashCredit.Text == "Credit")
                {
                    ObjInvoiceFilter.CashCredit = "Credit";
                }
                else//All
                {
                    // Any text other than "Cash" or "Credit", including the "Cash/Credit" entry,
                    // sends an empty string.
                    ObjInvoiceFilter.CashCredit = "";
                }

                //Step 12: Selected City
                if (txtCity.Text != "")
                {
                    ObjInvoiceFilter.City = txtCity.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.City = "";
                }
                // The select-all box is cleared because the reload replaces the rows it had
                // checked.
                chkSelectAll.Checked = false;
                //Display Rows in Grid.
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
        /// Recreates the grid's columns from the "DBSalesReturnList" list definition through
        /// Weldano.AmiGridView.SetGridViewList, after clearing every column, including the Check
        /// column set up in InitializeComponent. The rest of the form reads check values from
        /// column 0. It also looks up columns named IM_Id, IM_InvoiceNo, IM_Date, CustName,
        /// IM_BillAmt and Pcs, so the definition must provide them.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                Weldano.AmiGridView.SetGridViewList("DBSalesReturnList", ref dataGridView1, "T");

                dataGridView1.AllowUserToDeleteRows = false;
                // With automatic columns off, binding shows only the columns defined here. A
                // column the data layer returns but the definition lacks is not shown.
                dataGridView1.AutoGenerateColumns = false;
                // Keeps the grid's trailing new row. FillGV writes the totals into it, edit and
                // delete refuse it, and several row loops stop one short of Rows.Count to skip it.
                dataGridView1.AllowUserToAddRows = true;

                dataGridView1.AllowUserToOrderColumns = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Same rule as Fill_PrintPreview_CheckBox, applied to the WithAddress key. "T" checks the
        /// box and "F" clears it. Anything else keeps its current state, which starts checked.
        /// </summary>
        public void With_Address_CheckBox()
        {
            try
            {
                string Invoicecount = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "WithAddress", "");
                if (Invoicecount.ToString() == "T")
                {
                    ChkWithAddress.Checked = true;
                }
                else if (Invoicecount.ToString() == "F")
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
        /// <summary>
        /// Decides how the invoice print gets its copy type. With InvTypeOption "T", the label and
        /// combo are hidden and the print routine asks through a dialog instead. Otherwise the
        /// combo is filled from InvoiceTypeCount entries named InvoiceType0, InvoiceType1 and so
        /// on.
        /// </summary>
        public void Fill_InvoiceType()
        {
            try
            {

                string ColumnName;
                // The array has room for ten entries. An InvoiceTypeCount above 10 throws when the
                // eleventh entry is stored, and the method ends in the catch with the combo partly
                // filled.
                string[] InvType = new string[10];
                string Id;
                string InvPrintReportName;
                string Invcount;

                string SelectedPrintType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
                if (SelectedPrintType.ToString() == "T")
                {
                    lblInvoiceType.Visible = false;
                    cmbInvoiceType.Visible = false;
                }
                else
                {
                    lblInvoiceType.Visible = true;
                    cmbInvoiceType.Visible = true;
                    // An empty or non-numeric count makes int.Parse throw. A count of 0 leaves the
                    // combo empty, and Items[0] then throws. Both cases end in the catch.
                    Invcount = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvoiceTypeCount", "");
                    cmbInvoiceType.Items.Clear();

                    for (int i = 0; i < int.Parse(Invcount.ToString()); i++)
                    {
                        ColumnName = "InvoiceType" + i.ToString();
                        InvType[i] = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", ColumnName, "");
                        // Each entry has the form "first,rest". Text before the first comma is
                        // passed as the item's first argument and everything after it as the
                        // third. For "Duplicate,RptDup", IndexOf gives 9, so the first part is
                        // "Duplicate" and Substring(10, 16 - 9 - 1) gives "RptDup". An entry with
                        // no comma makes Substring throw.
                        Id = InvType[i].Substring(0, InvType[i].IndexOf(','));
                        InvType[i] = InvType[i].Substring(InvType[i].IndexOf(',') + 1, InvType[i].Length - Id.Length - 1);
                        InvPrintReportName = InvType[i];
                        cmbInvoiceType.Items.Add(new AmisysItem(Id, 0, InvType[i], 0));
                    }
                    // The first entry becomes the default selection. The print routines read the
                    // selected item's Text as the copy label and its Text2 plus ".rpt" as the
                    // report file.
                    cmbInvoiceType.Text = cmbInvoiceType.Items[0].ToString();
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
        /// Sets widths, visibility and row colours by column index, so it needs at least five
        /// columns. An index past the last column throws and ends in the catch.
        /// </summary>
        public void SetGv()
        {
            try
            {
                dataGridView1.BorderStyle = BorderStyle.Fixed3D;
                dataGridView1.Columns[0].Width = 40;               
                dataGridView1.Columns[1].Visible = true;//Id               
                dataGridView1.Columns[2].Visible = true;//Invoice No.
                dataGridView1.Columns[3].Visible = true;//Date              
                dataGridView1.Columns[4].Visible = true;// Customer Name            
                dataGridView1.Columns[2].Width = 150;


                dataGridView1.RowsDefaultCellStyle.BackColor = Color.White;
                dataGridView1.AlternatingRowsDefaultCellStyle.BackColor = Color.Pink;
                this.dataGridView1.RowsDefaultCellStyle.SelectionBackColor = Color.Blue;
                this.dataGridView1.RowsDefaultCellStyle.SelectionForeColor = Color.White;
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Opens the selected sales return for editing. Which record is used depends on
        /// Program.oGlobal.CurrentRowFlag: with "T" it must be the one checked row, otherwise it is
        /// the grid's current row. Records the data layer refuses are reported and left alone.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int intSelRecs = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // Getting multiple Id if selected any records (check box)
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);

                    // Get_Selected_Invoices stops counting at the second checked row, so any count
                    // other than 1 means that either no rows or several rows were checked. All
                    // checks are then cleared, and focus returns to the grid.
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                        //Clearing Checks
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = (object)0;
                        }

                        //Moving focus to first row of Gridview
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
                    // The last grid row is the totals row that FillGV fills, not a record, so
                    // choosing it does nothing.
                    if (!(dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index))
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = Convert.ToInt64(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }


                // A true reply means the record may not be edited.
                bool Reply = Program.ObjInvoiceDL.Validate_InvoiceEdit(GvId);

                if (Reply == true)
                {
                    LogMessage = "Sorry... This Record Can Not Be Edited.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                else
                {
                    string InvoiceNo;
                    // intRow was set either from the current row or, in check-box mode, by
                    // Get_Selected_Invoices to the checked row, so this invoice number belongs to
                    // GvId.
                    InvoiceNo = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();

                    Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + InvoiceNo);

                    // The edit form is opened as a non-modal MDI child and filled after Show.
                    // Because GvId and intRow stay set, the next activation of this list only
                    // reloads rows with the current filters.
                    frmSalesReturnNewZALMEVEL obj = new frmSalesReturnNewZALMEVEL();
                    obj.SaveFlag = "Edit";
                    obj.Flag = "N";
                    obj.ItemId = Convert.ToInt64(GvId.ToString());
                    obj.GvId = Convert.ToInt64(GvId.ToString());
                    obj.MdiParent = this.MdiParent;
                    obj.Show();
                    obj.Fill_ControlsWithData(GvId);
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
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Loads the grid. A new DataTable is filled by the data layer through ref and bound, then
        /// the IM_BillAmt and Pcs totals are written into the grid's last row, which also gets the
        /// last-row colours from Program. A missing IM_BillAmt or Pcs column makes Compute throw
        /// and ends in the catch.
        /// </summary>
        public void FillGV(InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                dt = new DataTable();
                Program.ObjInvoiceDL.ReadAll_SalesReturnList_Datatable(ref dt, ObjInvoiceFilter);
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                // Binding Datatable.
                dataGridView1.DataSource = dt;
                // Sum over no rows yields DBNull, whose text is empty, so with zero rows no totals
                // are written. The trailing row is still coloured.
                if (dt.Compute("Sum(IM_BillAmt)", "") != null && dt.Compute("Sum(IM_BillAmt)", "").ToString() != "")
                    dataGridView1["IM_BillAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_BillAmt)", "");
                if (dt.Compute("Sum(Pcs)", "") != null && dt.Compute("Sum(Pcs)", "").ToString() != "")
                    dataGridView1["Pcs", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(Pcs)", "");
                dataGridView1.Focus();
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// DELETE 
        /// 
        public void DELETE_Function()
        {
            try
            {
                // Runs only after btnDelete_Click has set GvId and intRow and the user has
                // confirmed. The record is deleted through the data layer, its grid row is removed
                // at intRow, and the whole grid is then reloaded with the current filters.
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);

                Program.ObjInvoiceDL.DeleteInvoice_SalesReturn(GvId);
                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                dataGridView1.Rows.RemoveAt(intRow);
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
        /// Deletes one sales return, using the same row rules as btnEdit_Click: exactly one checked
        /// row in check-box mode, otherwise the current row unless it is the totals row. The data
        /// layer can refuse. If it does not, the user must confirm, with the invoice number shown.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int intSelRecs = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // Getting multiple Id if selected any records (check box)
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);

                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                        //Clearing Checks
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = (object)0;
                        }

                        //Moving focus to first row of Gridview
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

                    if (!(dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index))
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = Convert.ToInt64(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }
                // A true reply means the record may not be deleted. The id is passed as text here.
                bool Reply2 = Program.ObjInvoiceDL.Validate_InvoiceDelete(GvId.ToString());
                if (Reply2 == true)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                }
                else
                {

                    string invno;
                    invno = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();

                    DialogResult dlg = MessageBox.Show("Are You sure want to delete This Invoice No : " + invno + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    // Only Yes deletes. No is logged, and the list is left as it is.
                    switch (dlg)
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
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// The current row index is stored before printing. With no current row, reading its Index
        /// throws and the catch reports it. Only the "Print" entry of the print list leads
        /// anywhere.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow objCur = new DataGridViewRow();
                objCur = dataGridView1.CurrentRow;
                intRow = objCur.Index;
                if (cmbPrintList.Text == "Print")
                {
                    Print_Report();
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
        /// Prints the checked rows as invoices through Read_InvoiceData_ToPrintNew, then clears the
        /// select-all box and every row's check. The checks are cleared even when nothing was
        /// printed.
        /// </summary>
        private void Print_Report()
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");

                int intTotalrowsingvCustomer = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                //Clearing Checks
                for (int i = 0; i < intTotalrowsingvCustomer; i++)
                {
                    dataGridView1[0, i].Value = (object)0;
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
        /// Print routine used by btnTransport_Click and btnInvoiceList_Click. Each checked record
        /// is loaded in full with Read_InvoiceNew and handed to Print or Print_InvoiceList, which
        /// fill the report table. The report is then printed directly or shown, as the preview box
        /// says.
        /// </summary>
        public void Read_InvoiceData_ToPrint(string PrintFlag)
        {
            try
            {
                int intTotalrowsingv = dataGridView1.Rows.Count;

                string Id = "";

                string InvPrintReportName = "";

                List<long> lstInvoiceId = new List<long>();

                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;

                //Check if any record is selected to print		
                for (int i = 0; i < intTotalrowsingv; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        lstInvoiceId.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                    }
                    else
                    {
                        GvId = Convert.ToInt64(dataGridView1["IM_Id", row.Index].Value.ToString());
                    }
                }

                int intSelRows = lstInvoiceId.Count;

                // The report table is emptied before the selection count is checked, so a call
                // with nothing checked still leaves it empty before the warning appears.
                int reply = Program.ObjInvoiceDL.Delete_rpt_invoice(0);// Cleaning the rpt_invoice table.

                // Cast object data to business enities.
                ABM6_Invoice.Defination.Invoice objInvoice = new ABM6_Invoice.Defination.Invoice();
                char chrIsZALMEVEL = 'T';

                // This routine reads InvTypeOption from the SalesInvoiceList section, while
                // Read_InvoiceData_ToPrintNew reads it from SalesReturnList.
                string SelectedPrintType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (SelectedPrintType.ToString() == "T")
                    {
                        // With "T", the frmInvoiceType dialog supplies the copy label and report
                        // name through Program.oGlobal.InvoiceType and ReportName. If both are
                        // empty, this is taken as cancel and nothing is printed.
                        frmInvoiceType getInvType = new frmInvoiceType();
                        getInvType.ShowDialog();

                        Originaldup = Program.oGlobal.InvoiceType;
                        InvPrintReportName = Program.oGlobal.ReportName;
                        if (Originaldup == "" && InvPrintReportName == "")
                        {
                            return;
                        }
                    }
                    else
                    {
                        // Otherwise the type combo supplies the label as Text and the report file
                        // as Text2 plus ".rpt". An empty combo leaves SelectedItem null, so
                        // reading Text throws.
                        Originaldup = ((AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        InvPrintReportName = ((AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                    }

                }
                else
                {
                    Originaldup = "Original";
                }

                for (int i = 0; i < intSelRows; i++)
                {
                    Id = lstInvoiceId[i].ToString();

                    objInvoice = Program.ObjInvoiceDL.Read_InvoiceNew(Convert.ToInt64(Id));
                    // For challans and packing slips printed with the rate box clear, the rate
                    // flag travels in Remarks3 of the loaded invoice, so that field's own value is
                    // replaced for this print.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        // This means that the rate printing should not appreared on delivery challan
                        if (!chkwithRate.Checked)
                        {
                            objInvoice.Remarks3__IM_Remarks3 = "False";
                        }
                    }
                    // The address choice is passed as 'Y' or 'N'. The starting 'T' is always
                    // replaced before any use.
                    if (ChkWithAddress.Checked == true)
                        chrIsZALMEVEL = 'Y';
                    else
                        chrIsZALMEVEL = 'N';

                    // The "InvoiceList" flag goes through Print_InvoiceList, and every other flag
                    // goes through Print.
                    if (PrintFlag == "InvoiceList")
                    {
                        int result = Program.ObjInvoiceDL.Print_InvoiceList(objInvoice, Originaldup, chrIsZALMEVEL, PrintFlag);
                    }
                    else
                    {
                        int result = Program.ObjInvoiceDL.Print(objInvoice, Originaldup, chrIsZALMEVEL, PrintFlag);
                    }
                }

                if (intSelRows == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else
                {
                    //Print invoices from rpt_invoice table
                    rptViewerCustomer item = new rptViewerCustomer();

                    if (intSelRows != 0)
                    {
                        item = new rptViewerCustomer();
                        // The report file depends on the flag. Challan and Packing Slip share
                        // ChallanNew.rpt, Transport and InvoiceList have their own files, and an
                        // Invoice print uses the name from the type dialog or combo.
                        if (PrintFlag == "Challan")
                        {
                            item.ReportName = "ChallanNew.rpt";
                            InvPrintReportName = "ChallanNew.rpt";
                        }
                        else if (PrintFlag == "Transport")
                        {
                            item.ReportName = "Transport.rpt";
                            InvPrintReportName = "Transport.rpt";
                        }
                        else if (PrintFlag == "InvoiceList")
                        {
                            item.ReportName = "InvoiceList.rpt";
                            InvPrintReportName = "InvoiceList.rpt";
                        }
                        else if (PrintFlag == "Packing Slip")
                        {
                            item.ReportName = "ChallanNew.rpt";
                            InvPrintReportName = "ChallanNew.rpt";
                        }
                        else
                        {
                            item.ReportName = InvPrintReportName.ToString();
                        }

                        // Program.oGlobal.MacId is the only parameter value filled. With preview
                        // off, the static MyDirect_PrintToPrinter prints the file straight away.
                        // With preview on, the viewer form is opened with the same value in
                        // item[0].
                        item.ReportPath = Program.oGlobal.RptPath;
                        item.ParameterFieldCount = 3;
                        string[] param = new string[10];
                        param[0] = Program.oGlobal.MacId.ToString();
                        if (chkPrintPreview.Checked == false)
                        {
                            rptViewerCustomer.MyDirect_PrintToPrinter(InvPrintReportName, Program.oGlobal.RptPath, 3, param);

                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            item.item[0] = Program.oGlobal.MacId.ToString();
                            item.Show();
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
        /// Returns the ids of all checked rows as one comma-separated string, with their count
        /// through intSelRecs. With ids 4 and 9 checked it gives "4,9" and 2, and with none it
        /// gives "" and 0. After an exception it returns null, with the count as far as it got.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int intTotalrowsingv = dataGridView1.Rows.Count;

                string strIds = "";

                //Check if any record is selected to print		
                intSelRecs = 0;

                for (int i = 0; i < intTotalrowsingv; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        Int64 intId = 0;
                        intId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        strIds = strIds + intId.ToString() + ",";
                        intSelRecs = intSelRecs + 1;
                    }
                }

                if (intSelRecs > 0)
                {
                    // Drops the trailing comma left by the loop, so "4,9," becomes "4,9".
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        /// <summary>
        /// Prints the checked rows with the Transport report, then clears every check.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("Transport");
                int intTotalrowsingvCustomer = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                //Clearing Checks
                for (int i = 0; i < intTotalrowsingvCustomer; i++)
                {
                    dataGridView1[0, i].Value = (object)0;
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
        /// Fills the user combo with a "User" placeholder carrying value 0, then one AmisysItem per
        /// entry in Program.lstUser. The placeholder is selected, and Fill_InviceGridView reads it
        /// as no user filter.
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// While the search combo holds text, it grows to 100 pixels and is brought in front of
        /// other controls. When it is cleared, it shrinks back to 21.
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

        private void pnlFilter_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Called when the customer picker is about to open. It places the popup relative to
        /// gbWork, sets its size and company object, and limits it to the customer group number.
        /// The list's columns come from the "UserAccountList12" section.
        /// </summary>
        private void alstFilter_ShowList()
        {
            try
            {
                alstCustomer.X_Axis = gbWork.Location.X + 400;
                alstCustomer.Y_Axis = gbWork.Location.Y + 110;
                alstCustomer.objCmp = Program.MyCmp2;
                alstCustomer.W_Width = 420;
                alstCustomer.H_Height = 350;

                //built-in config option. no need of item manipulation code.
                alstCustomer.strSectionName = "UserAccountList12";
                alstCustomer.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Choosing a customer reloads the grid at once with all current filters.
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

        private void amPeriod_PeriodChanged()
        {

        }

        private void alstFilter_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Click handler of the packing-slip button. It prints the checked rows with the "Packing
        /// Slip" flag, which uses ChallanNew.rpt and follows the rate box, then clears every check.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Packing Slip");
                int intTotalrowsingvCustomer = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                //Clearing Checks
                for (int i = 0; i < intTotalrowsingvCustomer; i++)
                {
                    dataGridView1[0, i].Value = (object)0;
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
        /// Prints the checked rows as delivery challans through the same routine, then clears every
        /// check.
        /// </summary>
        private void btnChalln_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Challan");

                int intTotalrowsingvCustomer = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                //Clearing Checks
                for (int i = 0; i < intTotalrowsingvCustomer; i++)
                {
                    dataGridView1[0, i].Value = (object)0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void txtInvoiceNo_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtInvoiceNo_Leave(object sender, EventArgs e)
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

        private void amPeriod_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Click fires after the box has toggled, so Checked already holds the new state. Every row
        /// except the trailing totals row gets 1 or 0, which Convert.ToBoolean in the print and
        /// selection loops reads as checked or not checked.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                //Check All Clicked
                if (chkSelectAll.Checked == true)
                {
                    int intTotalrows = dataGridView1.Rows.Count;
                    for (int i = 0; i < intTotalrows - 1; i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                }

                //UnCheck All Clicked
                else if (chkSelectAll.Checked == false)
                {
                    int intTotalrows = dataGridView1.Rows.Count;
                    for (int i = 0; i < intTotalrows - 1; i++)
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
        /// Opens the LR-number dialog for the current row's record. ShowDialog blocks, so the
        /// reload after it shows any change the dialog saved, and the checks are then cleared. GvId
        /// and intRow stay set, so the next activation reloads again instead of doing full setup.
        /// </summary>
        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;

                GvId = Convert.ToInt64(dataGridView1["IM_Id", row.Index].Value.ToString());

                frmUpdateLRNo objfrmUpdateLRNo = new frmUpdateLRNo();
                objfrmUpdateLRNo.SaveFlag = "Edit";
                objfrmUpdateLRNo.Flag = "N";
                objfrmUpdateLRNo.ItemId = Convert.ToInt64(GvId.ToString());
                objfrmUpdateLRNo.ShowDialog();
                Fill_InviceGridView();
                chkSelectAll.Checked = false;
                //Clearing Checks
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = (object)0;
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
        /// Enter in the customer picker is turned into Tab, which moves focus to the next control.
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
        /// Every key pressed in the transport box, not only letters, opens the frmList picker over
        /// keyword list 12. A letter key is handed over as the starting text, and Enter is flagged
        /// to the picker. The chosen item's text goes into the box, which reloads the grid through
        /// TextChanged when the text differs, and focus then moves on with Tab.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string strDisplay = this.txtTransport.Text.ToString();
                AmisysItem selItem;
                frmList objAmisysDD = new frmList();
                objAmisysDD.strKeyCode = "Transport";
                objAmisysDD.Text = "Transport";
                objAmisysDD.intKeyNo = 12;

                // Keys.A to Keys.Z are contiguous, so this range catches letters only, and
                // KeyCode.ToString() gives the single letter, such as "K".
                if (e.KeyValue >= (int)Keys.A && e.KeyValue <= (int)Keys.Z)
                {
                    objAmisysDD.InputText = e.KeyCode.ToString();
                }

                List<Keyword> lstKeyWords = new List<Keyword>();
                lstKeyWords = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> myitems = new List<AmisysItem>();
                for (int i = 0; i < lstKeyWords.Count; i++)
                {
                    myitems.Add(new AmisysItem(lstKeyWords[i].KeyValue__Z_KeyValue, lstKeyWords[i].GrpNo__Z_GrpNo));
                }
                objAmisysDD.Myitems = myitems;
                objAmisysDD.X_Axis = gbWork.Location.X + 620;
                objAmisysDD.Y_Axis = gbWork.Location.Y - 5;
                objAmisysDD.W_Width = 320;
                objAmisysDD.H_Height = 350;

                if (e.KeyCode == Keys.Return)
                    objAmisysDD.EnterKeyPressed = true;
                else
                    objAmisysDD.EnterKeyPressed = false;
                // The picker is modal, so the box is filled only after the user closes it.
                objAmisysDD.ShowDialog();
                selItem = objAmisysDD.SelItem;

                txtTransport.Text = selItem.Text;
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
        /// With KeyPreview on, the form gets key presses before the focused control. An Enter that
        /// reaches this handler reloads the grid.
        /// </summary>
        private void frmSalesReturnListZALMEVEL_KeyPress(object sender, KeyPressEventArgs e)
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
        /// Prints the checked rows through Read_InvoiceData_ToPrint with the "InvoiceList" flag,
        /// which uses Print_InvoiceList and InvoiceList.rpt, then clears every check.
        /// </summary>
        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("InvoiceList");
                int intTotalrowsingvCustomer = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                //Clearing Checks
                for (int i = 0; i < intTotalrowsingvCustomer; i++)
                {
                    dataGridView1[0, i].Value = (object)0;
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
        /// Invoice-list print driven by an id string. The selection is checked before the report
        /// table is emptied. Insert_Data_In_RptInvoice then fills the table from the
        /// comma-separated ids, InvoiceList.rpt is printed or previewed, and the checks are cleared
        /// afterwards.
        /// </summary>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {
                int intTotalrowsingv = dataGridView1.Rows.Count;

                string InvPrintReportName = "";

                List<long> lstInvoiceId = new List<long>();

                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;

                int intSelRecs = 0;

                string strInvNos = Get_Selected_Invoices(ref intSelRecs);

                if (intSelRecs <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int reply = Program.ObjInvoiceDL.Delete_rpt_invoice(0);// Cleaning the rpt_invoice table.
                reply = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strInvNos);

                //Print invoices from rpt_invoice table
                rptViewerCustomer item = new rptViewerCustomer();
                item.ReportName = "InvoiceList.rpt";
                InvPrintReportName = "InvoiceList.rpt";
                item.ReportPath = Program.oGlobal.RptPath;
                item.ParameterFieldCount = 3;
                string[] param = new string[10];
                param[0] = Program.oGlobal.MacId.ToString();
                if (chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(InvPrintReportName, Program.oGlobal.RptPath, 3, param);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    item.item[0] = Program.oGlobal.MacId.ToString();
                    item.Show();
                }

                // Clears Checkboxes.
                int intTotalrowsingvCustomer = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                //Clearing Checks
                for (int i = 0; i < intTotalrowsingvCustomer; i++)
                {
                    dataGridView1[0, i].Value = (object)0;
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
        /// Sales register print, following the same flow as btnInvoiceList1_Click but with
        /// SalesRegister.rpt. When no row is checked, it warns and leaves the report table as it
        /// is.
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            try
            {
                int intTotalrowsingv = dataGridView1.Rows.Count;

                string InvPrintReportName = "";

                List<long> lstInvoiceId = new List<long>();

                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;

                int intSelRecs = 0;

                string strInvNos = Get_Selected_Invoices(ref intSelRecs);

                if (intSelRecs <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int reply = Program.ObjInvoiceDL.Delete_rpt_invoice(0);// Cleaning the rpt_invoice table.

                // Cast object data to business enities.
                ABM6_Invoice.Defination.Invoice objInvoice = new ABM6_Invoice.Defination.Invoice();
                string SelectedPrintType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
                Originaldup = "Original";
                reply = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strInvNos);

                //Print invoices from rpt_invoice table
                rptViewerCustomer item = new rptViewerCustomer();
                item.ReportName = "SalesRegister.rpt";
                InvPrintReportName = "SalesRegister.rpt";
                item.ReportPath = Program.oGlobal.RptPath;
                item.ParameterFieldCount = 3;
                string[] param = new string[10];
                param[0] = Program.oGlobal.MacId.ToString();
                if (chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(InvPrintReportName, Program.oGlobal.RptPath, 3, param);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    item.item[0] = Program.oGlobal.MacId.ToString();
                    item.Show();
                }

                // Clears Checkboxes.
                int intTotalrowsingvCustomer = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                //Clearing Checks
                for (int i = 0; i < intTotalrowsingvCustomer; i++)
                {
                    dataGridView1[0, i].Value = (object)0;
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
        /// Shared by cmbSales and cmbCashCredit. While FilterFlag is not "T", that is during
        /// Activated's setup, the change is ignored.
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
        /// Customer due list for the chosen period. When both a customer and an agent are picked,
        /// the agent wins, since its test runs second. With neither picked, option "" and id 0 are
        /// sent. The viewer is always opened, whatever the preview box says.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {
                string option = "";
                long Id = 0;

                // Cleaning the table
                int reply = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                // getting the details for option
                if (alstCustomer.SelId > 0)
                {
                    option = "C";
                    Id = alstCustomer.SelId;
                }
                if (alstAgent.SelId > 0)
                {
                    option = "A";
                    Id = alstAgent.SelId;
                }
                // The period control's From and To dates bound the due data written into the
                // report table.
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(Id, option, amPeriod.FromDate, amPeriod.ToDate);

                rptViewerCustomer item = new rptViewerCustomer();
                item.ReportName = "CustomerDueList.rpt";

                item.ReportPath = Program.oGlobal.RptPath;
                item.ParameterFieldCount = 3;
                item.item[0] = Program.oGlobal.MacId.ToString();
                item.Show();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Picks customer or agent in the same way as btnDueList_Click, but shows AgentDueList.rpt
        /// instead.
        /// </summary>
        private void btnAgenDuelist_Click(object sender, EventArgs e)
        {
            try
            {
                string option = "";
                long Id = 0;

                // Cleaning the table
                int reply = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                // getting the details for option
                if (alstCustomer.SelId > 0)
                {
                    option = "C";
                    Id = alstCustomer.SelId;
                }
                if (alstAgent.SelId > 0)
                {
                    option = "A";
                    Id = alstAgent.SelId;
                }

                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(Id, option, amPeriod.FromDate, amPeriod.ToDate);

                rptViewerCustomer item = new rptViewerCustomer();
                item.ReportName = "AgentDueList.rpt";

                item.ReportPath = Program.oGlobal.RptPath;
                item.ParameterFieldCount = 3;
                item.item[0] = Program.oGlobal.MacId.ToString();
                item.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label14_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Every change to the city text reloads the grid, and FilterFlag is not checked here.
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
        /// Works like txtTransport_KeyDown, but over keyword list 2 and without the Enter flag. The
        /// explicit reload after setting the text covers a pick equal to the current text, which
        /// raises no TextChanged. A different pick also reloads through TextChanged.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem selItem;
                frmList objAmisysDD = new frmList();
                objAmisysDD.strKeyCode = "City";
                objAmisysDD.Text = "City";
                objAmisysDD.intKeyNo = 2;

                if (e.KeyValue >= (int)Keys.A && e.KeyValue <= (int)Keys.Z)
                {
                    objAmisysDD.InputText = e.KeyCode.ToString();
                }

                List<Keyword> lstKeyWords = new List<Keyword>();
                lstKeyWords = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> myitems = new List<AmisysItem>();
                for (int i = 0; i < lstKeyWords.Count; i++)
                {
                    myitems.Add(new AmisysItem(lstKeyWords[i].KeyValue__Z_KeyValue, lstKeyWords[i].GrpNo__Z_GrpNo));
                }
                objAmisysDD.Myitems = myitems;
                objAmisysDD.X_Axis = gbWork.Location.X + 250;
                objAmisysDD.Y_Axis = gbWork.Location.Y + 20;
                objAmisysDD.W_Width = 300;
                objAmisysDD.H_Height = 350;

                objAmisysDD.ShowDialog();
                selItem = objAmisysDD.SelItem;

                txtCity.Text = selItem.Text;
                Fill_InviceGridView();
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
        /// Invoice print through Read_InvoiceData_ToPrintNew, taking the same steps as
        /// Print_Report.
        /// </summary>
        private void btnInvoiceNew_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");
                int intTotalrowsingvCustomer = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                //Clearing Checks
                for (int i = 0; i < intTotalrowsingvCustomer; i++)
                {
                    dataGridView1[0, i].Value = (object)0;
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
        /// Main print routine for the checked rows. It collects the visible checked ids and warns
        /// and stops when there are none. It then empties the report table, works out copy labels
        /// and report names, and inserts every record once per copy label with
        /// InsertData_FromInvoice_ToRptInvoice. Finally it prints directly or opens the viewer.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {
            try
            {
                int intTotalrowsingv = dataGridView1.Rows.Count;
                string InvPrintReportName = "";
                List<long> lstInvoiceId = new List<long>();

                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;

                //Check if any record is selected to print		
                for (int i = 0; i < intTotalrowsingv; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        // Hidden rows are skipped even when they are checked.
                        if (dataGridView1.Rows[i].Visible)
                        {
                            lstInvoiceId.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                        }
                    }
                }

                int intSelRows = lstInvoiceId.Count;
                // Unlike Read_InvoiceData_ToPrint, this routine checks the count before the report
                // table is emptied, so a call with nothing checked leaves the table untouched.
                if (intSelRows == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int reply = Program.ObjInvoiceDL.Delete_rpt_invoice(0);// Cleaning the rpt_invoice table.

                // Cast object data to business enities.
                ABM6_Invoice.Defination.Invoice objInvoice = new ABM6_Invoice.Defination.Invoice();
                char chrIsZALMEVEL = 'T';
                string SelectedPrintType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesReturnList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    // With InvTypeOption "T" in the SalesReturnList section,
                    // frmInvoiceMultiTypeNew lets the user pick several copy types and returns
                    // arrays of labels and report names. An empty label array is taken as cancel.
                    if (SelectedPrintType.ToString() == "T")
                    {
                        frmInvoiceMultiTypeNew getInvType = new frmInvoiceMultiTypeNew();
                        getInvType.SectionName = "SalesReturnList";
                        getInvType.ShowDialog();
                        itemType = getInvType.item;
                        ReportNameInvoice = getInvType.ReportNameInvoice;
                        if (itemType.Length == 0)
                        {
                            return;
                        }
                    }
                    else
                    {
                        // Without the dialog, the type combo gives one label and one report name.
                        // They are wrapped in one-element arrays, so the loop below handles both
                        // cases in the same way.
                        Originaldup = ((AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        InvPrintReportName = ((AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                        itemType = new string[] { Originaldup };
                        ReportNameInvoice = new string[] { ((AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() };
                    }
                }
                else
                {
                    Originaldup = "Original";
                }

                for (int i = 0; i < intSelRows; i++)
                {
                    // Set to "False" only for challans and packing slips with the rate box clear.
                    // Every other print sends an empty string.
                    string IsWithRate = "";

                    long inId = long.Parse(lstInvoiceId[i].ToString());

                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        // This means that the rate printing should not appreared on delivery challan
                        if (!chkwithRate.Checked)
                        {
                            IsWithRate = "False";
                        }
                    }
                    if (ChkWithAddress.Checked == true)
                        chrIsZALMEVEL = 'Y';
                    else
                        chrIsZALMEVEL = 'N';

                    // Worked count: three checked records with labels "Original" and "Duplicate"
                    // give six inserts, all printed by the single report run that follows.
                    if (PrintFlag == "Invoice")
                    {
                        for (int j = 0; j < itemType.Length; j++)
                        {
                            Originaldup = itemType[j].ToString();
                            string RptFlag = "SalesReturnList";
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(inId, Originaldup, IsWithRate, RptFlag, chrIsZALMEVEL);
                        }
                    }
                    else
                    {
                        string RptFlag = "SalesReturnList";
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(inId, Originaldup, IsWithRate, RptFlag, chrIsZALMEVEL);
                    }
                }

                //Print invoices from rpt_invoice table
                rptViewerCustomer item = new rptViewerCustomer();

                if (intSelRows != 0)
                {

                    if (PrintFlag == "Challan")
                    {
                        item.ReportName = "ChallanNew.rpt";
                        InvPrintReportName = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        item.ReportName = "Transport.rpt";
                        InvPrintReportName = "Transport.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        item.ReportName = "ChallanNew.rpt";
                        InvPrintReportName = "ChallanNew.rpt";
                    }
                    else
                    {
                        // The report file comes from the first name the type dialog or the type
                        // combo gave, with ".rpt" added.
                        item.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                        InvPrintReportName = ReportNameInvoice[0].ToString() + ".rpt";
                    }
                    item.ReportPath = Program.oGlobal.RptPath;
                    item.ParameterFieldCount = 3;
                    string[] param = new string[10];
                    param[0] = Program.oGlobal.MacId.ToString();
                    if (chkPrintPreview.Checked == false)
                    {
                        rptViewerCustomer.MyDirect_PrintToPrinter(InvPrintReportName, Program.oGlobal.RptPath, 3, param);

                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        item.item[0] = Program.oGlobal.MacId.ToString();
                        item.Show();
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
        /// Filters typed characters through KeyPressValidation. txtAmountTo_KeyPress does the same
        /// for the upper bound.
        /// </summary>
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
        /// Lets through digits, Backspace and one decimal point; once the text holds a '.', a
        /// further '.' is rejected. For example, typing '.' into "12.5" is blocked, while typing
        /// '7' is accepted. A minus sign is never accepted, so a negative amount cannot be typed.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {

                if (t.Text.Contains('.') == true)
                {
                    if ((e.KeyChar < (char)Keys.D0 || e.KeyChar > (char)Keys.D9) && e.KeyChar != (char)Keys.Back)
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
                    if ((e.KeyChar < (char)Keys.D0 || e.KeyChar > (char)Keys.D9) && e.KeyChar != (char)Keys.Back && e.KeyChar != '.')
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
        /// Each change to the transport text reloads the grid, including the change made by
        /// txtTransport_KeyDown after a pick.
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

        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {

        }

        /// <summary>
        /// Leaving the search box empty puts the placeholder text back and rebinds an unfiltered
        /// view over dt, so every row loaded by the last FillGV shows again. The placeholder text
        /// makes txtSerch_TextChanged skip searching. Only the binding is replaced here; the totals
        /// and last-row colours are written by FillGV alone.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";
                    DataView empView = new DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = empView;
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
        /// Any text other than the placeholder is searched by AmiGridView.Serch_New over the grid
        /// and dt.
        /// </summary>
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            if (txtSerch.Text != "type what you looking")
            {
                AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }
        }
        /// <summary>
        /// Gated by FilterFlag in the same way as cmbSales_SelectedIndexChanged, so filling the
        /// combo during setup does not reload the grid.
        /// </summary>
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the transaction dialog modally for the double-clicked record, passing its number,
        /// date, customer and bill amount. A row without an IM_Id value, such as the trailing
        /// totals row, is skipped. The local intRow hides the field, so the field and Activated's
        /// reload-only path are not touched.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                frmTranaction objfrmTranaction = new frmTranaction();
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                int intRow = row.Index;
                if (dataGridView1["IM_Id", intRow].Value != null && dataGridView1["IM_Id", intRow].Value.ToString() != "")
                {
                    Int64 gid = Convert.ToInt64(dataGridView1["IM_Id", intRow].Value.ToString());
                    objfrmTranaction.Id = gid;
                    objfrmTranaction.InvoiceNum = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                    // The date is read from the cell text with Convert.ToDateTime, so it follows
                    // the current culture's date format.
                    objfrmTranaction.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", intRow].Value.ToString());
                    objfrmTranaction.AccName = dataGridView1["CustName", intRow].Value.ToString();
                    objfrmTranaction.Amt = dataGridView1["IM_BillAmt", intRow].Value.ToString();
                    objfrmTranaction.TableName = "invoice_transaction";
                    objfrmTranaction.SectionName = "SalesReturnTransactionList";
                    objfrmTranaction.StartPosition = FormStartPosition.CenterParent;
                    objfrmTranaction.ShowDialog();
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
        /// Fills the sales-account combo with "---All---" (value 0) first, then every account of
        /// the sales group except Program.oGlobal.SalesAcc itself. If SalesAcc is not numeric,
        /// Convert.ToInt64 throws and the combo is left empty.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                cmbSales.Items.Clear();
                string strSales = Program.oGlobal.SalesAcc.ToString();
                Int64 iSales = Convert.ToInt64(strSales.ToString());
                List<ABM6_Account.Account> lstAccountSales = new List<ABM6_Account.Account>();

                lstAccountSales = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpSales.ToString(), "", "", "");
                cmbSales.Items.Add(new AmisysItem("---All---", 0));
                if (lstAccountSales.Count > 0)
                {
                    for (int i = 0; i < lstAccountSales.Count; i++)
                    {
                        if (lstAccountSales[i].Id__AM_AccId != Program.oGlobal.SalesAcc)
                        {
                            cmbSales.Items.Add(new AmisysItem(lstAccountSales[i].Name__AM_AccName.ToString(), lstAccountSales[i].Id__AM_AccId));
                        }
                    }
                }

                cmbSales.Text = cmbSales.Items[0].ToString();
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Routes the footer print button by the print list text. "Print" uses Print_Report,
        /// "PrintNew" uses Print_SalesReturn_Invoice, and any other text does nothing.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            string Flag = cmbPrintList.Text;
            if (cmbPrintList.Text == "Print")
            {
                Print_Report();
            }
            else if (cmbPrintList.Text == "PrintNew")
            {
                Print_SalesReturn_Invoice();
            }
        }

        /// <summary>
        /// Prints the checked rows through rptViewer, passing the ids directly instead of using the
        /// report table, and the multi-type dialog always runs here. When there is only one report
        /// name, or the first two match, a single viewer run covers all copy types. Otherwise the
        /// first copy type goes to one run, and all the rest go to a second run with the second
        /// report name.
        /// </summary>
        public void Print_SalesReturn_Invoice()
        {
            // The id array has one slot per record row, with the trailing totals row excluded, and
            // checked ids fill it from the front. With 10 rows and rows 2 and 5 checked, it holds
            // those two ids followed by eight zeros, and the whole array is handed to the viewer.
            int intTotalrows = dataGridView1.Rows.Count - 1;
            int intSelRows = 0;
            long[] intid = new long[intTotalrows];

            List<long> lstInvoiceId = new List<long>();

            //Getting Id of Select Record 
            for (int i = 0; i < intTotalrows; i++)
            {
                Int64 intInvId = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    intInvId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    intid[intSelRows] = intInvId;
                    intSelRows++;
                }
            }
            if (intSelRows == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                string SelectedPrintType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesReturnList", "InvTypeOption", "");
                frmInvoiceMultiTypeNew getInvType = new frmInvoiceMultiTypeNew();
                getInvType.SectionName = "SalesReturnList";
                getInvType.ShowDialog();
                itemType = getInvType.item;
                ReportNameInvoice = getInvType.ReportNameInvoice;

                if (itemType.Length == 0)
                {
                    return;
                }

                int itemlen = itemType.Length;
                long[] itemId = new long[itemlen];
                itemId = getInvType.itemid;
                string Visble = "N";
                // "Y" or "N" for the HeaderVisible parameter, taken from the address box.
                if (ChkWithAddress.Checked)
                {
                    Visble = "Y";
                }
                else
                {
                    Visble = "N";
                }

                //Report View Call
                rptViewer item = new rptViewer();
                item.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                string ReportName1 = ReportNameInvoice[0].ToString() + ".rpt";
                // Worked split: names ["A","A"] give one run of A.rpt with every item id. Names
                // ["A","B","B"] with item ids [7,8,9] give A.rpt with [7], then B.rpt with [8,9].
                // Only the first two names are compared and used.
                if (ReportNameInvoice.Length > 1)
                {
                    ReportName1 = ReportNameInvoice[1].ToString() + ".rpt";
                }
                if (ReportName1 == item.ReportName)
                {
                    item.ReportPath = Program.oGlobal.RptPath;
                    // With preview off, the viewer is told to print directly; it is still created
                    // and shown either way.
                    if (chkPrintPreview.Checked == false)
                    {
                        item.DirectPrint = "T";
                    }

                    // DMFactor comes from MaxCounter1 in the SalesReturnList section, with default
                    // "20". It is passed as a report parameter together with the header flag and
                    // Program.CmpName.
                    string DM_Factor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesReturnList", "MaxCounter1", "20");
                    List<AmisysItem> objAmisysParam = new List<AmisysItem>();
                    objAmisysParam.Add(new AmisysItem("HeaderVisible", 0, Visble, 0));
                    objAmisysParam.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    objAmisysParam.Add(new AmisysItem("DMFactor", 0, DM_Factor, 0));
                    item.ParameterList = objAmisysParam;
                    item.intid = intid;
                    item.Rptid = itemId;
                    item.Show();
                }
                else
                {
                    item.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                    {
                        item.DirectPrint = "T";
                    }
                    string DM_Factor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesReturnList", "MaxCounter1", "20");
                    List<AmisysItem> objAmisysParam = new List<AmisysItem>();
                    objAmisysParam.Add(new AmisysItem("HeaderVisible", 0, Visble, 0));
                    objAmisysParam.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    objAmisysParam.Add(new AmisysItem("DMFactor", 0, DM_Factor, 0));
                    item.ParameterList = objAmisysParam;
                    item.intid = intid;
                    long[] Rptid = new long[1];
                    Rptid[0] = itemId[0];
                    item.Rptid = Rptid;
                    item.Show();
                    // for second call
                    item = new rptViewer();
                    item.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                    item.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                    {
                        item.DirectPrint = "T";
                    }

                    DM_Factor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesReturnList", "MaxCounter1", "20");
                    objAmisysParam = new List<AmisysItem>();
                    objAmisysParam.Add(new AmisysItem("HeaderVisible", 0, Visble, 0));
                    objAmisysParam.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    objAmisysParam.Add(new AmisysItem("DMFactor", 0, DM_Factor, 0));
                    item.ParameterList = objAmisysParam;
                    item.intid = intid;
                    // The second run gets item ids 1 to itemlen-1, so the dialog's itemid needs at
                    // least as many entries as there are labels.
                    Rptid = new long[itemlen - 1];
                    for (int i = 0; i < itemlen - 1; i++)
                    {
                        Rptid[i] = itemId[i + 1];
                    }
                    item.Rptid = Rptid;
                    item.Show();
                }


            }

        }

        /// <summary>
        /// Clears the global selected customer, item, supplier and agent ids. It also puts a new
        /// instance in Program.frmZSalesReturnList, so the next open gets a fresh form instead of
        /// this closed one.
        /// </summary>
        private void frmSalesReturnListZALMEVEL_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZSalesReturnList = new frmSalesReturnListZALMEVEL();
        }

        /// <summary>
        /// Called before the agent list opens. It positions and sizes the popup and fills it again
        /// from the agent account group, so new agents appear without reopening the form.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = gbWork.Location.X + 600;
                alstAgent.Y_Axis = gbWork.Location.Y - 10;
                alstAgent.W_Width = 375;
                alstAgent.H_Height = 350;
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpAgent.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same as alstAgent_ShowList, but for the group Program.oGlobal.GrpHaste, with its own
        /// position and width.
        /// </summary>
        private void alstHaste_ShowList()
        {
            try
            {
                alstHaste.X_Axis = gbWork.Location.X + 390;
                alstHaste.Y_Axis = gbWork.Location.Y + 10;
                alstHaste.W_Width = 300;
                alstHaste.H_Height = 350;
                alstHaste.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpHaste.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Picking a haste reloads the grid straight away. Errors are caught inside
        /// Fill_InviceGridView, and the agent handler below works the same way.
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
        /// Makes the grid editable only while the current cell is in column 0 of a record row. The
        /// user can toggle check boxes but cannot change data or check the trailing totals row. For
        /// example, with 11 rows, entering column 0 of row 10 keeps the grid read-only.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewCell c = dataGridView1.CurrentCell;  //read current cell         
            int Rows = dataGridView1.Rows.Count;
            int colIndex = c.ColumnIndex;
            int rowIndex = c.RowIndex;

            if ((colIndex != 0) || (rowIndex == Rows - 1))
            {
                dataGridView1.ReadOnly = true;
            }
            else
            {
                dataGridView1.ReadOnly = false;
            }
        }

        /// <summary>
        /// Counts checked record rows, skipping the trailing totals row, and leaves intID and
        /// intRow at the last checked row it saw. It stops at the second checked row, so a count of
        /// 2 means two or more. With rows 1 and 4 checked, it returns 2 with row 4's id and index.
        /// With none checked, intID keeps the value passed in. Callers pass GvId, so the field
        /// itself changes.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs,ref long intID)
        {
            try
            {
                int intTotalrowsingv = dataGridView1.Rows.Count;

                //Check if any record is selected		
                intSelRecs = 0;

                for (int i = 0; i < intTotalrowsingv-1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        intID = 0;
                        intID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }


}
