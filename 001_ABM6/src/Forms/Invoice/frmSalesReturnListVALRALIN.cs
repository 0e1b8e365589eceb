/*
 * Lists sales-return invoices in dataGridView1 and drives editing, deleting, LR-number updates and
 * printing from the rows the user picks. Activated does the setup (columns, combos, a default
 * period from the company INI) and loads the grid. When Edit or Delete has left GvId and intRow
 * set, the next activation only reloads the grid. Each filter control ends in Fill_InviceGridView,
 * which fills the shared ObjInvoiceFilter and passes it to FillGV to rebind the grid and write
 * totals into its last row. The print methods gather the IM_Id values of rows checked in column 0,
 * refill the report table and then preview or print a report.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ABM6_Invoice.Defination;
using Weldano;
using LorraTor;
using ABM_6.MDI;
using ClassLibrary1;

namespace ABM_6.Forms.Invoice
{
    public class frmSalesReturnListVALRALIN : Form
    {
        public long InvoiceId = 0;
        /// <summary>
        /// Grid row index of the invoice last picked for edit, delete, print or LR update; -1 means
        /// no row. Activated resets it to -1 after the quick reload. btnEdit_Click and
        /// btnDelete_Click read the invoice number from this row.
        /// </summary>
        public int intRow = -1;
        /// <summary>
        /// IM_Id of the invoice picked for edit or delete. When it is non-zero and intRow is 0 or
        /// more, the next Activated skips setup and only reloads the grid, then resets both.
        /// Read_InvoiceData_ToPrint also overwrites it with the current row's id.
        /// </summary>
        public long GvId = 0;
        public string UpdateFlag;
        public int UpdateId;
        public string DataField;
        public string DataValue;
        public string InvoiceType;
        /// <summary>
        /// Copy label passed to the report data layer with each invoice. It comes from the
        /// invoice-type dialog or the combo, or is "Original" for prints that are not invoices.
        /// </summary>
        public string Originaldup;
        /// <summary>
        /// Labels chosen in frmInvoiceMultiTypeNew. An empty array means the dialog was left
        /// without a choice, and printing stops. Read_InvoiceData_ToPrintNew inserts each invoice
        /// once per label.
        /// </summary>
        public string[] itemType;
        /// <summary>
        /// Report base names from the same dialog, without the .rpt suffix. Index 0 is the fallback
        /// report, and Print_SalesReturn_Invoice also reads index 1.
        /// </summary>
        public string[] ReportNameInvoice;
        /// <summary>
        /// Shared text buffer for the last error or status message. Each catch block overwrites it
        /// before showing and logging it.
        /// </summary>
        string LogMessage;
        /// <summary>
        /// Public fields. Fill_InviceGridView declares locals named SDate and EDate that hide
        /// these, so that method writes only strSDate and strEDate, each as a four-digit year,
        /// month and day joined by hyphens.
        /// </summary>
        public DateTime SDate;
        public DateTime EDate;
        public string strSDate;
        public string strEDate;
        /// <summary>
        /// One filter object is reused for every reload. strStartNum and strEndNum are assigned
        /// only when txtInvoiceNo has text, so otherwise they keep what the last numbered search
        /// put there.
        /// </summary>
        Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();
        /// <summary>
        /// Set to "F" while Activated fills the combos and to "T" at its end.
        /// CmbUser_SelectedIndexChanged and cmbSales_SelectedIndexChanged reload the grid only when
        /// it is "T", which avoids a reload for every item set during setup.
        /// </summary>
        public string FilterFlag = "F";
        /// <summary>
        /// DataTable that FillGV binds to the grid. It is replaced on each reload, and the search
        /// box handlers read it, so they work on the latest result.
        /// </summary>
        DataTable dt;
        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        /// <summary>
        /// Only builds the controls; theme, user rights, combos and data are applied later, in Load
        /// and Activated.
        /// </summary>
        public frmSalesReturnListVALRALIN()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Logs start and end and applies the theme and the user's rights. Activated repeats both
        /// on every activation, so they still hold after the user returns from another form.
        /// </summary>
        private void frmSalesReturnListVALRALIN_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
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
        /// Reads PrintPreview from the SalesInvoiceList section. "T" checks the box, "F" clears it,
        /// and any other value, including the empty default, leaves the box as it was.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {

                string strType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "PrintPreview", "");

                if (strType == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (strType == "F")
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
        /// Lists the accounts of the sales group in cmbCashCredit and selects the one whose id
        /// equals SalesAccId from the SalesInvoiceNew section. Example: ids 5, 9 and 12 with
        /// SalesAccId 9 give index 1. With no match the index stays 0, so the first account is
        /// shown. An empty or non-numeric SalesAccId makes Convert.ToInt64 throw after the combo
        /// has been cleared, and the catch reports it. Activated clears this combo and refills it
        /// with the Cash/Credit entries.
        /// </summary>
        public void fill_comboSales()


        {
            try
            {
                cmbCashCredit.Items.Clear();
                string strSAccId = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "SalesAccId", "");
                long lngsSAccId;
                lngsSAccId = Convert.ToInt64(strSAccId.ToString());
                int intacountIndex = 0;
                List<ABM6_Account.Account> lstbaseAccount = new List<ABM6_Account.Account>();
                lstbaseAccount = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpSales.ToString(), "", "", "");

                if (lstbaseAccount.Count > 0)
                {
                    for (int i = 0; i < lstbaseAccount.Count; i++)
                    {
                        // If two accounts share the id, the later one wins, because the loop keeps
                        // overwriting the index.
                        if (lngsSAccId == lstbaseAccount[i].Id__AM_AccId)
                        {
                            intacountIndex = i;
                        }
                        cmbCashCredit.Items.Add(new Weldano.AmisysItem(lstbaseAccount[i].Name__AM_AccName.ToString(), lstbaseAccount[i].Id__AM_AccId));
                    }

                    // Setting Text selects the item whose text matches, so the shown account
                    // becomes the selected item.
                    cmbCashCredit.Text = cmbCashCredit.Items[intacountIndex].ToString();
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
        /// Runs on every activation, including the return from the edit form opened by
        /// btnEdit_Click. The first branch is the quick path after an edit or delete. The else
        /// branch is the full setup, so any activation without GvId and intRow set resets the user,
        /// cash/credit and period filters.
        /// </summary>
        private void frmSalesReturnListVALRALIN_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                // Edit leaves both values set, so coming back from the edit form reloads the grid
                // without resetting the filters. Both are then cleared, so a later activation runs
                // the full setup.
                if (GvId != 0 && intRow >= 0)
                {
                    Fill_InviceGridView();
                    intRow = -1;
                    GvId = 0;
                }
                else
                {
                    // Turns reloads off while CmbUser and cmbCashCredit are refilled; they are
                    // turned back on at the end of this method.
                    FilterFlag = "F";
                    // AddColumns rebuilds the grid columns before any data is bound.
                    AddColumns();
                    // Pressing Enter in the form presses btnFilter, which reloads the grid.
                    this.AcceptButton = btnFilter;
                    // "Print" runs Print_Report and "PrintNew" runs Print_SalesReturn_Invoice;
                    // btnPrintNew_Click makes the choice.
                    cmbPrintList.Items.Clear();
                    cmbPrintList.Items.Add("Print");
                    cmbPrintList.Items.Add("PrintNew");
                    cmbPrintList.Text = cmbPrintList.Items[0].ToString();
                    Fill_ComboUser();
                    Fill_InvoiceType();
                    With_Address_CheckBox();
                    this.CancelButton = btnCancel;
                    // Period defaults to "D" and PeriodDays to "7" when the keys are absent. A
                    // non-numeric PeriodDays makes int.Parse throw, which skips the rest of the
                    // setup, including the first load.
                    string strPeriodType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "Period", "D");
                    int SubDays = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "PeriodDays", "7"));
                    // "M" shows the current month: both dates are set to today, and the period
                    // control is switched to MONTHWISE last. Any other value uses a day range.
                    if (strPeriodType == "M")
                    {
                        amPeriod.FromDate = Convert.ToDateTime(Convert.ToDateTime(System.DateTime.Now));
                        amPeriod.ToDate = Convert.ToDateTime(Convert.ToDateTime(System.DateTime.Now));
                        amPeriod.Period = "DATEWISE";
                        amPeriod.Period = "MONTHWISE";
                    }

                    else
                    {
                        amPeriod.Period = "DATEWISE";
                        string currMonth = System.DateTime.Now.Month.ToString();
                        string currYear = System.DateTime.Now.Year.ToString();
                        int currDay = System.DateTime.Now.Day;
                        string datdd;
                        // The range starts SubDays days back but never leaves the current month.
                        // Example with SubDays 7: on the 20th the start is the 13th. On the 7th or
                        // earlier the start is the 1st, because the test is strictly greater.
                        if (currDay > SubDays)
                        {
                            // The date is built as day/month/year text and read back with that
                            // fixed pattern, whatever the machine's culture.
                            datdd = (currDay - SubDays) + "/" + currMonth + "/" + currYear;
                        }
                        else
                        {
                            datdd = "01" + "/" + currMonth + "/" + currYear;
                        }
                        amPeriod.FromDate = DateTime.ParseExact(datdd, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        amPeriod.ToDate = Convert.ToDateTime(Convert.ToDateTime(System.DateTime.Now));
                    }

                    // Fill_InviceGridView matches these items by text. "Cash" and "Credit" filter
                    // the list; the first item sets no cash/credit value.
                    cmbCashCredit.Items.Clear();
                    cmbCashCredit.Items.Add("Cash/Credit");
                    cmbCashCredit.Items.Add("Cash");
                    cmbCashCredit.Items.Add("Credit");
                    cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                    // Loads the grid with the defaults just set. FilterFlag is still "F" here, but
                    // it only gates the combo handlers, not this direct call.
                    Fill_InviceGridView();
                    Fill_PrintPreview_CheckBox();
                }
                // The context menu is a shared Program.oGlobal object. It is cleared and rebuilt
                // on each activation so that it points at this form's Edit, Delete and Print
                // handlers before it is attached to the grid.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", ABM_6.Properties.Resources.Edit, btnEdit_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", ABM_6.Properties.Resources.Delete, btnDelete_Click);
                // Print goes through btnPrintNew_Click, so it follows the choice in cmbPrintList.
                Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print, btnPrintNew_Click);
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                amPeriod.Focus();
                // From here on, a combo change reloads the grid.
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
        /// Builds the filter from the controls in a fixed order and ends by calling FillGV. The
        /// amount-range check can end it early without a reload. It is called by every filter
        /// change handler, by Activated, and after a delete or an LR-number update.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                // "User" is the placeholder that Fill_ComboUser adds first, and it maps to UserId
                // 0. Any other text is a real user item whose Value is the user id.
                if (CmbUser.Text != "User")
                { ObjInvoiceFilter.UserId = ((AmisysItem)CmbUser.SelectedItem).Value; }
                else
                { ObjInvoiceFilter.UserId = 0; }

                // These locals hide the SDate and EDate fields.
                DateTime SDate = amPeriod.FromDate;
                strSDate = SDate.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = SDate;

                DateTime EDate = amPeriod.ToDate;
                strEDate = EDate.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.ToDate = EDate;

                string strsNo = "0";
                string strEno = "0";
                // The box accepts a single number or a range written as start-end.
                // GetInvoiceNumber turns each end into the stored invoice-number form. Non-numeric
                // input makes a Parse call throw, and the catch reports it without reloading.
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    string strInv = txtInvoiceNo.Text.ToString();
                    if (strInv.Contains("-"))
                    {
                        int index = strInv.Length;
                        // Example "120-105": pos is 3, the start is "120" and the end is "105".
                        // Since 120 > 105 they are swapped, giving 105 to 120. For "50-", pos is 2
                        // and the length equals pos + 1, so the end stays "0" and the swap gives 0
                        // to 50. For "-50", pos is 0, so the start stays "0", giving 0 to 50.
                        int pos = strInv.IndexOf("-");
                        if (pos > 0) strsNo = strInv.Substring(0, pos);
                        if (index != pos + 1) strEno = strInv.Substring(pos + 1);

                        string strRev = "";
                        if ((long.Parse(strsNo)) > (int.Parse(strEno)))
                        {
                            strRev = strsNo;
                            strsNo = strEno;
                            strEno = strRev;
                        }
                        // InvoiceNo keeps the raw text, dash included, alongside the parsed start
                        // and end numbers.
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strsNo));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strEno));
                    }
                    else
                    {
                        // A single number is used as both ends, so 37 gives the range 37 to 37.
                        strsNo = txtInvoiceNo.Text;
                        strEno = txtInvoiceNo.Text;
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strsNo));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strEno));
                    }
                }
                else
                {
                    // With an empty box only InvoiceNo is cleared; the start and end numbers keep
                    // their earlier values.
                    string strva = "";
                    ObjInvoiceFilter.InvoiceNo = strva;
                }

                // Each picker reports 0 when nothing is picked; InitializeComponent starts each
                // SelId at 0.
                ObjInvoiceFilter.CustId = alstCustomer.SelId;
                ObjInvoiceFilter.AgentId = alstAgent.SelId;
                ObjInvoiceFilter.HasteId = alstHaste.SelId;


                if (txtLrNo.Text.Length > 0)
                {
                    ObjInvoiceFilter.LRNo = txtLrNo.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.LRNo = "";
                }
                // Fixes the invoice type, so only sales returns are listed.
                ObjInvoiceFilter.InvType = "SR";

                // For AmountFrom, -1 means no lower bound. With both boxes filled, a lone "." in
                // either box sets -1. Otherwise the From value becomes the bound, provided it is
                // not above To.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                    else
                    {
                        // When From is greater than To, a message is shown and the grid is not
                        // reloaded. The next block repeats the check for AmountTo.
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
                    // Reached when at least one box is empty. A From value other than "." becomes
                    // the lower bound, for example 25; otherwise the bound is -1.
                    if (txtAmountFrom.Text.Length > 0 && txtAmountFrom.Text != ".")
                    {
                        ObjInvoiceFilter.AmountFrom = Convert.ToDouble(txtAmountFrom.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                }


                // AmountTo follows the same pattern, with -1 meaning no upper bound. With From 25
                // and an empty To, only the lower bound is set. With both boxes filled and From
                // not above To, the upper bound is the To value.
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

                if (txtTransport.Text.Length > 0)
                {
                    ObjInvoiceFilter.TransportName = txtTransport.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.TransportName = "";
                }

                // Only the exact texts "Cash" and "Credit" are passed on. The "Cash/Credit" item,
                // and any account name that fill_comboSales placed in the combo, send an empty
                // value.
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
                // The reload creates new rows without check marks, so Select All is cleared to
                // match.
                chkSelectAll.Checked = false;
                // Passes the field itself; FillGV's parameter of the same name refers to this same
                // object.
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
        /// Rebuilds the grid columns from the layout named "DBSalesReturnList" through
        /// AmiGridView.SetGridViewList. Clearing first also removes the Check column added in
        /// InitializeComponent. The rest of the code treats column 0 as the check-box column and
        /// looks up other cells by name, such as IM_Id and IM_InvoiceNo.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("DBSalesReturnList", ref dataGridView1, "T");
                dataGridView1.AllowUserToDeleteRows = false;
                // With AutoGenerateColumns off, only the columns defined by the layout show data
                // from dt.
                dataGridView1.AutoGenerateColumns = false;
                // Keeps an extra row after the bound rows. FillGV writes the totals into it and
                // colours it, and several loops stop at Rows.Count - 1 to leave it out.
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
        /// Reads WithAddress from the SalesInvoiceList section with the same "T"/"F" rule as
        /// Fill_PrintPreview_CheckBox; InitializeComponent starts the box checked.
        /// </summary>
        public void With_Address_CheckBox()
        {
            try
            {
                string strType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "WithAddress", "");
                if (strType.ToString() == "T")
                {
                    ChkWithAddress.Checked = true;
                }
                else if (strType.ToString() == "F")
                {
                    ChkWithAddress.Checked = false;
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
        /// When InvTypeOption in SalesInvoiceList is "T", the label and combo are hidden. Otherwise
        /// the method loads InvoiceTypeCount entries named InvoiceType0, InvoiceType1 and so on.
        /// Each entry is split at its first comma: the left part is the shown text, and the right
        /// part is passed as the second text. The print methods read that second text as Text2 and
        /// append ".rpt".
        /// </summary>
        public void Fill_InvoiceType()
        {
            try
            {
                string STRINV;
                string[] inv = new string[10];
                string strInvCount;
                string strType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
                if (strType.ToString() == "T")
                {
                    lblInvoiceType.Visible = false;
                    cmbInvoiceType.Visible = false;
                }
                else
                {
                    lblInvoiceType.Visible = true;
                    cmbInvoiceType.Visible = true;

                    strInvCount = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvoiceTypeCount", "");
                    cmbInvoiceType.Items.Clear();
                    // inv has ten slots, so a count above 10 throws on the eleventh entry. A count
                    // of 0 adds nothing, and then Items[0] below throws. In both cases the catch
                    // reports the error and the remaining entries are not added.
                    for (int i = 0; i < int.Parse(strInvCount.ToString()); i++)
                    {
                        STRINV = "InvoiceType" + i.ToString();
                        inv[i] = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", STRINV, "");
                        // Example "ab,cd": IndexOf gives 2, so the text is "ab". The second part
                        // starts at 3 with length 5 - 2 - 1 = 2, giving "cd". An entry without a
                        // comma makes Substring throw.
                        string STRINV1 = inv[i].Substring(0, inv[i].IndexOf(','));
                        inv[i] = inv[i].Substring(inv[i].IndexOf(',') + 1, inv[i].Length - STRINV1.Length - 1);
                        string STRINV2 = inv[i];
                        cmbInvoiceType.Items.Add(new Weldano.AmisysItem(STRINV1, 0, inv[i], 0));
                    }
                    cmbInvoiceType.Text = cmbInvoiceType.Items[0].ToString();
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
        /// Picks one invoice and opens it in frmSalesReturnNewVALRALIN for editing. With
        /// CurrentRowFlag "T" the choice comes from the check marks, and exactly one must be
        /// checked. Otherwise it is the current row, and the totals row at the end is ignored.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int intSelRecs = 0;

                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    // Get_Selected_Invoices stops counting at 2, so any count other than 1 lands
                    // here. All check marks are cleared, including the totals row, and focus moves
                    // to column 0 of the current row.
                    if (intSelRecs > 1 || intSelRecs == 0)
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
                    // With no current row there is nothing to edit.
                    if (dataGridView1.CurrentRow == null)
                    { return; }
                    // The last grid row is the totals row, so choosing it does nothing.
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = (Int64.Parse(dataGridView1["IM_Id", intRow].Value.ToString()));
                    }
                    else
                    { return; }
                }

                // A true result from Validate_InvoiceEdit blocks the edit.
                bool Flag = Program.ObjInvoiceDL.Validate_InvoiceEdit(GvId);
                if (Flag)
                {
                    LogMessage = "Sorry... This Record Can Not Be Edited.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                else
                {
                    // intRow is the checked row in the first mode and the current row in the
                    // second, so the invoice number matches GvId.
                    string strEdit = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                    Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + strEdit);
                    frmSalesReturnNewVALRALIN Ofrm = new frmSalesReturnNewVALRALIN();
                    Ofrm.SaveFlag = "Edit";
                    Ofrm.Flag = "N";
                    Ofrm.ItemId = System.Convert.ToInt64(GvId.ToString());
                    Ofrm.GvId = System.Convert.ToInt64(GvId.ToString());
                    // Opened as a sibling MDI child. GvId and intRow stay set, so when this form
                    // is activated again it only reloads the grid and keeps its filters.
                    Ofrm.MdiParent = MdiParent;
                    Ofrm.Show();
                    // Called after Show, so the edit form's Load event has already run when the
                    // data is filled in.
                    Ofrm.Fill_ControlsWithData(GvId);
                    Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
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
        /// btnCancel is also the CancelButton set in Activated, so Escape closes the form too.
        /// </summary>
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
        /// Replaces dt with a new table filled by ReadAll_SalesReturnList_Datatable and binds it.
        /// Totals go into the extra last row. Compute returns DBNull when there are no values, and
        /// its text is empty, so the totals are skipped in that case. Example: bill amounts 100.5
        /// and 200 give 300.5 in the IM_BillAmt cell of the last row; Pcs is summed the same way.
        /// </summary>
        public void FillGV(Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                dt = new DataTable();
                Program.ObjInvoiceDL.ReadAll_SalesReturnList_Datatable(ref dt, ObjInvoiceFilter);
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing; dataGridView1.DataSource = dt;

                if (dt.Compute("Sum(IM_BillAmt)", "") != null && dt.Compute("Sum(IM_BillAmt)", "").ToString() != "")
                {
                    dataGridView1["IM_BillAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_BillAmt)", "");
                }
                if (dt.Compute("Sum(Pcs)", "") != null && dt.Compute("Sum(Pcs)", "").ToString() != "")
                {
                    dataGridView1["Pcs", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(Pcs)", "");
                }
                dataGridView1.Focus();
                // Colours the last row with Program.GridViewLastRorBackColor and
                // Program.GridViewLastRorForeColor to set the totals apart from the data rows.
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
        /// Deletes the sales return whose id is in GvId and reloads the grid. It does no check of
        /// its own, so callers must run Validate_InvoiceDelete and ask for confirmation first, as
        /// btnDelete_Click does.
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
        /// Uses the same selection rules as btnEdit_Click: exactly one checked row in check mode,
        /// or else the current row, as long as it is not the totals row.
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
                    { return; }
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = (Int64.Parse(dataGridView1["IM_Id", intRow].Value.ToString()));
                    }
                    else
                    { return; }
                }

                // Validate_InvoiceDelete takes the id as text; a true result blocks the delete.
                bool Flag = Program.ObjInvoiceDL.Validate_InvoiceDelete(GvId.ToString());
                if (Flag)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                else
                {
                    string strDelete = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                    // The question names the invoice number from intRow, so the user confirms the
                    // row that GvId points at.
                    DialogResult Dlgres = MessageBox.Show("Are You sure want to delete This Invoice No : " + strDelete + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    switch (Dlgres)
                    {
                        case DialogResult.Yes: //If user clicked "Yes" goes into processing...
                            DELETE_Function();
                            break;
                        case DialogResult.No: //If user clicked "No" goes into canceling it
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;
                    }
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

        /// <summary>
        /// Prints the invoice layout when cmbPrintList shows "Print". With no current row, reading
        /// Index throws and the catch reports it. InitializeComponent hides this button;
        /// btnPrintNew_Click offers the same choice.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow currentrow = new DataGridViewRow();
                currentrow = dataGridView1.CurrentRow;
                intRow = currentrow.Index;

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
        /// Prints through Read_InvoiceData_ToPrintNew with the "Invoice" flag, then clears every
        /// check mark, the totals row included, and unchecks Select All.
        /// </summary>
        private void Print_Report()
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");
                int rNum = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < rNum; i++)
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
        /// Gathers the checked invoices, rebuilds the report table one invoice at a time through
        /// Print or Print_InvoiceList, and shows the report that PrintFlag names.
        /// btnTransport_Click and btnInvoiceList_Click call it. It reads the SalesInvoiceList
        /// section and uses the single-choice frmInvoiceType dialog. It checks for an empty
        /// selection only after the report table has been emptied.
        /// </summary>
        public void Read_InvoiceData_ToPrint(string PrintFlag)
        {
            try
            {
                int intRows = dataGridView1.Rows.Count;
                string rptName = "";
                string TransString = "";
                List<long> invId = new List<long>();
                DataGridViewRow CurrentRow = new DataGridViewRow();
                CurrentRow = dataGridView1.CurrentRow;
                intRow = CurrentRow.Index;
                int ctr = 0;
                // Every row is scanned, hidden ones too. Each unchecked row sets GvId to the
                // current row's id, so after the loop GvId holds that id whenever any row is
                // unchecked.
                for (ctr = 0; ctr < intRows; ctr++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, ctr].Value) == true)
                    {
                        invId.Add(Convert.ToInt64(dataGridView1["IM_Id", ctr].Value.ToString()));
                    }
                    else
                    {
                        GvId = Convert.ToInt64(dataGridView1["IM_Id", CurrentRow.Index].Value.ToString());
                    }
                }

                int nRows = invId.Count;
                // Empties the report table before it is refilled; every caller in this form passes
                // 0.
                int iRows = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice objInvoice = new ABM6_Invoice.Defination.Invoice();
                char withAddress = 'T';
                TransString = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    // "T" asks for the type in frmInvoiceType, which leaves its answer in
                    // Program.oGlobal.InvoiceType and ReportName. If both are empty, nothing was
                    // chosen and printing stops. Otherwise the selected cmbInvoiceType item gives
                    // the label, and its Text2 gives the report file.
                    if (TransString.ToString() == "T")
                    {
                        frmInvoiceType InvType = new frmInvoiceType();
                        InvType.ShowDialog();
                        Originaldup = Program.oGlobal.InvoiceType;
                        rptName = Program.oGlobal.ReportName;
                        if (Originaldup == "" && rptName == "") { return; }
                    }
                    else
                    {
                        Originaldup = ((AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        rptName = ((AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                    }
                }
                else
                {
                    Originaldup = "Original";
                }

                for (ctr = 0; ctr < nRows; ctr++)
                {
                    Int64 invtId;
                    invtId = Convert.ToInt64(invId[ctr].ToString());
                    objInvoice = Program.ObjInvoiceDL.Read_InvoiceNew(invtId);
                    // For Challan and Packing Slip with chkwithRate unchecked, Remarks3 of the
                    // loaded invoice is set to "False" before the invoice is handed to Print.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked == false)
                        {
                            objInvoice.Remarks3__IM_Remarks3 = "False";
                        }
                    }
                    // The address flag becomes 'Y' or 'N' from ChkWithAddress for each invoice,
                    // replacing the 'T' set above.
                    if (ChkWithAddress.Checked == true) { withAddress = 'Y'; } else { withAddress = 'N'; }
                    if (PrintFlag == "InvoiceList")
                    {
                        iRows = Program.ObjInvoiceDL.Print_InvoiceList(objInvoice, Originaldup, withAddress, PrintFlag);
                    }
                    else
                    {
                        iRows = Program.ObjInvoiceDL.Print(objInvoice, Originaldup, withAddress, PrintFlag);
                    }
                }
                // When nothing is checked, the report table has already been emptied above, and
                // the message ends the method.
                if (nRows == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // File names are fixed for Challan, Transport, InvoiceList and Packing Slip. For
                // "Invoice", rptName comes from the dialog or the combo.
                if (nRows != 0)
                {
                    ABM_6.Reports.Master.rptViewerCustomer currForm = new ABM_6.Reports.Master.rptViewerCustomer();
                    if (PrintFlag == "Challan")
                    {
                        currForm.ReportName = "ChallanNew.rpt";
                        rptName = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        currForm.ReportName = "Transport.rpt";
                        rptName = "Transport.rpt";
                    }
                    else if (PrintFlag == "InvoiceList")
                    {
                        currForm.ReportName = "InvoiceList.rpt";
                        rptName = "InvoiceList.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        currForm.ReportName = "ChallanNew.rpt";
                        rptName = "ChallanNew.rpt";
                    }
                    else
                    {
                        currForm.ReportName = rptName.ToString();
                    }
                    currForm.ReportPath = Program.oGlobal.RptPath;
                    // Both paths pass three parameters, the first being the MacId from
                    // Program.oGlobal. With preview unchecked the report goes straight to the
                    // printer; with it checked the viewer opens.
                    currForm.ParameterFieldCount = 3;
                    string[] item1 = new string[10];
                    item1[0] = Program.oGlobal.MacId.ToString();
                    if (chkPrintPreview.Checked == false)
                    {
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(rptName, Program.oGlobal.RptPath, 3, item1);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        currForm.item[0] = Program.oGlobal.MacId.ToString();
                        currForm.Show();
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
        /// Returns the ids of the checked rows as one comma-separated string, and their count
        /// through intSelRecs. Example: checked rows with ids 14, 27 and 31 give "14,27,31" and 3.
        /// No checked row gives "" and 0, and an exception gives null after the message. It scans
        /// every row, including the totals row.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                Int64 invId;
                int intRows = dataGridView1.Rows.Count;
                string SelIds = "";
                intSelRecs = 0;
                for (int ctr = 0; ctr < intRows; ctr++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, ctr].Value) == true)
                    {
                        invId = 0;
                        invId = Int64.Parse(dataGridView1["IM_Id", ctr].Value.ToString());
                        SelIds = SelIds + invId.ToString() + ",";
                        intSelRecs = intSelRecs + 1;
                    }
                }
                // Drops the trailing comma added after the last id.
                if (intSelRecs > 0) { SelIds = SelIds.Substring(0, SelIds.Length - 1); }
                else { SelIds = ""; }
                return SelIds;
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
        /// Makes the grid editable only while the cursor is in column 0 of a data row. The check
        /// boxes can then be toggled, while other cells and the totals row stay read-only.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewCell CurrCell = dataGridView1.CurrentCell;
            int iRows = dataGridView1.Rows.Count;
            int columnIndex = CurrCell.ColumnIndex;
            int iRow = CurrCell.RowIndex;

            if (columnIndex == 0 && iRow != iRows - 1)
            {
                dataGridView1.ReadOnly = false;
            }
            else
            {
                dataGridView1.ReadOnly = true;
            }
        }

        /// <summary>
        /// Prints the transport report through Read_InvoiceData_ToPrint, then clears all check
        /// marks and Select All.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("Transport");
                int rNum = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < rNum; i++)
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
        /// Reloads the grid with the current filters; Activated makes this button the form's
        /// AcceptButton.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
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
        /// <summary>
        /// Fills CmbUser with a "User" placeholder of value 0, followed by each user in
        /// Program.lstUser, then selects the placeholder. It runs while FilterFlag is "F", so
        /// selecting the placeholder does not trigger a reload.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();
                CmbUser.Items.Add(new Weldano.AmisysItem("User", 0));
                if (Program.lstUser.Count > 0)
                {
                    for (int i = 0; i < Program.lstUser.Count; i++)
                    {
                        CmbUser.Items.Add(new Weldano.AmisysItem(Program.lstUser[i].User__UM_User.ToString(), Program.lstUser[i].ID__UM_Id));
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
        /// Called by the customer picker before it opens its list. It places the list relative to
        /// gbWork, sets its size, and limits it to the customer group.
        /// </summary>
        private void alstFilter_ShowList()
        {
            try
            {
                alstCustomer.X_Axis = gbWork.Location.X + 430;
                alstCustomer.Y_Axis = gbWork.Location.Y + 110;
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
        /// Any customer choice reloads the grid at once.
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
        /// Prints packing slips through Read_InvoiceData_ToPrintNew, then clears all check marks
        /// and Select All.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Packing Slip");
                int rNum = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < rNum; i++)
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
        /// Prints delivery challans the same way, through Read_InvoiceData_ToPrintNew with the
        /// "Challan" flag.
        /// </summary>
        private void btnChalln_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Challan");
                int rNum = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < rNum; i++)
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
        private void txtInvoiceNo_Leave(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void amPeriod_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Sets column 0 to 1 or 0 in every row except the last one, the totals row. It runs on
        /// Click, not on CheckedChanged, so code elsewhere that sets Checked to false does not run
        /// it. Those methods clear the marks in their own loops.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkSelectAll.Checked)
                {
                    int iRow = dataGridView1.Rows.Count;
                    for (int ctr = 0; ctr < iRow - 1; ctr++)
                    {
                        dataGridView1[0, ctr].Value = 1;
                    }
                }

                else if (!chkSelectAll.Checked)
                {
                    int iRow = dataGridView1.Rows.Count;
                    for (int ctr = 0; ctr < iRow - 1; ctr++)
                    {
                        dataGridView1[0, ctr].Value = 0;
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
        /// Opens frmUpdateLRNo modally for the current row's invoice, then reloads the grid and
        /// clears the check marks. On the totals row IM_Id has no value, so ToString throws and the
        /// catch reports it.
        /// </summary>
        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow CurrentRow = new DataGridViewRow();
                CurrentRow = dataGridView1.CurrentRow;
                intRow = CurrentRow.Index;
                GvId = Convert.ToInt64(dataGridView1["IM_Id", CurrentRow.Index].Value.ToString());
                frmUpdateLRNo frm = new frmUpdateLRNo()
                {
                    SaveFlag = "Edit",
                    Flag = "N",
                    ItemId = Convert.ToInt64(GvId.ToString())

                };
                frm.ShowDialog();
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
        /// Enter in the customer picker sends a Tab key, so focus moves on to the next control.
        /// </summary>
        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Return)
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
        /// Any key in the transport box opens a pick list of keyword values from list 12 and puts
        /// the chosen text in the box. That fires TextChanged, which reloads the grid. A letter
        /// key, KeyValue 65 to 90, is passed on as the start of the search text, and Enter is
        /// passed to the list through EnterKeyPressed.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string stuffToSend1 = txtTransport.Text.ToString();
                AmisysItem SelNewItem;
                frmList MyfrmList = new frmList();
                MyfrmList.strKeyCode = "Transport";
                MyfrmList.Text = "Transport";
                MyfrmList.intKeyNo = 12;
                if ((e.KeyValue >= 65) && (e.KeyValue <= 90))
                {
                    MyfrmList.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> values = new List<ABM6_Item.Keyword>();
                values = Program.ObjKeywordDL.FillList(12);

                List<AmisysItem> items = new List<AmisysItem>();
                for (int i = 0; i < values.Count; i++)
                {
                    // Each keyword becomes an AmisysItem made of its value text and its group
                    // number.
                    items.Add(new AmisysItem(values[i].KeyValue__Z_KeyValue, values[i].GrpNo__Z_GrpNo));
                }
                MyfrmList.Myitems = items;
                MyfrmList.X_Axis = gbWork.Location.X + 60;
                MyfrmList.Y_Axis = gbWork.Location.Y + 20;
                MyfrmList.W_Width = 320;
                MyfrmList.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    MyfrmList.EnterKeyPressed = true;
                else
                    MyfrmList.EnterKeyPressed = false;
                MyfrmList.ShowDialog();
                SelNewItem = MyfrmList.SelItem;
                txtTransport.Text = SelNewItem.Text;
                // Tab moves focus past the box once the pick is made.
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
        /// KeyPreview is on, so Enter pressed anywhere on the form reaches this handler and reloads
        /// the grid.
        /// </summary>
        private void frmSalesReturnListVALRALIN_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Return)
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
        /// Prints the invoice list through Read_InvoiceData_ToPrint, which uses Print_InvoiceList
        /// for each invoice, then clears the check marks.
        /// </summary>
        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("InvoiceList");
                int rNum = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < rNum; i++)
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
        /// Prints InvoiceList.rpt from the checked rows. The report table is emptied and then
        /// filled in one call with the comma-separated ids from Get_Selected_Invoices. With nothing
        /// checked, a message is shown and the report table is left untouched.
        /// </summary>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {
                int intRows = dataGridView1.Rows.Count;
                string rptName = "";
                List<long> invId = new List<long>();
                DataGridViewRow CurrentRow = new DataGridViewRow();
                CurrentRow = dataGridView1.CurrentRow;
                intRow = CurrentRow.Index;
                string SelIds = "";
                int intSelRecs = 0;
                SelIds = Get_Selected_Invoices(ref intSelRecs);
                if (intSelRecs <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                int iRows = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                iRows = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(SelIds);
                ABM_6.Reports.Master.rptViewerCustomer currForm = new ABM_6.Reports.Master.rptViewerCustomer();
                currForm.ReportName = "InvoiceList.rpt";
                rptName = "InvoiceList.rpt";
                currForm.ReportPath = Program.oGlobal.RptPath;
                currForm.ParameterFieldCount = 3;
                string[] item1 = new string[10];
                item1[0] = Program.oGlobal.MacId.ToString();
                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(rptName, Program.oGlobal.RptPath, 3, item1);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    currForm.item[0] = Program.oGlobal.MacId.ToString();
                    currForm.Show();
                }
                int rNum = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < rNum; i++)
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
        /// Follows the same flow as btnInvoiceList1_Click but prints SalesRegister.rpt; Originaldup
        /// is set to "Original".
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            try
            {
                int intRows = dataGridView1.Rows.Count;
                string rptName = "";
                string TransString = "";
                List<long> invId = new List<long>();
                DataGridViewRow CurrentRow = new DataGridViewRow();
                CurrentRow = dataGridView1.CurrentRow;
                intRow = CurrentRow.Index;

                string SelIds = "";
                int intSelRecs = 0;
                SelIds = Get_Selected_Invoices(ref intSelRecs);

                if (intSelRecs <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                int iRows = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice objInvoice = new ABM6_Invoice.Defination.Invoice();

                TransString = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");

                Originaldup = "Original";


                iRows = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(SelIds);

                ABM_6.Reports.Master.rptViewerCustomer currForm = new ABM_6.Reports.Master.rptViewerCustomer();
                currForm.ReportName = "SalesRegister.rpt";
                rptName = "SalesRegister.rpt";
                currForm.ReportPath = Program.oGlobal.RptPath;
                currForm.ParameterFieldCount = 3;
                string[] item1 = new string[10];
                item1[0] = Program.oGlobal.MacId.ToString();
                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(rptName, Program.oGlobal.RptPath, 3, item1);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    currForm.item[0] = Program.oGlobal.MacId.ToString();
                    currForm.Show();
                }
                int rNum = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < rNum; i++)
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
        /// Wired to cmbCashCredit; it reloads only after setup has set FilterFlag to "T".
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the customer due list for the period in amPeriod. The kind passed is "C" with the
        /// customer id, but a picked agent replaces it with "A" and the agent id. Example: customer
        /// 10 and agent 4 give "A" and 4; nothing picked gives "" and 0. It always opens the
        /// viewer, whatever chkPrintPreview says.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {
                string krp = "";
                long SelId = 0;
                int i = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                if (alstCustomer.SelId > 0)
                {
                    krp = "C"; SelId = alstCustomer.SelId;
                }
                if (alstAgent.SelId > 0)
                {
                    krp = "A"; SelId = alstAgent.SelId;
                }
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(SelId, krp, amPeriod.FromDate, amPeriod.ToDate);
                ABM_6.Reports.Master.rptViewerCustomer frmCustomer = new ABM_6.Reports.Master.rptViewerCustomer();
                frmCustomer.ReportName = "CustomerDueList.rpt";
                frmCustomer.ReportPath = Program.oGlobal.RptPath;
                frmCustomer.ParameterFieldCount = 3;
                frmCustomer.item[0] = Program.oGlobal.MacId.ToString();
                frmCustomer.Show();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Does the same data step as btnDueList_Click, with the same customer and agent rule, but
        /// opens AgentDueList.rpt.
        /// </summary>
        private void btnAgenDuelist_Click(object sender, EventArgs e)
        {
            try
            {
                string krp = "";
                long SelId = 0;
                int i = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                if (alstCustomer.SelId > 0)
                {
                    krp = "C"; SelId = alstCustomer.SelId;
                }
                if (alstAgent.SelId > 0)
                {
                    krp = "A"; SelId = alstAgent.SelId;
                }
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(SelId, krp, amPeriod.FromDate, amPeriod.ToDate);
                ABM_6.Reports.Master.rptViewerCustomer frmCustomer = new ABM_6.Reports.Master.rptViewerCustomer();
                frmCustomer.ReportName = "AgentDueList.rpt";
                frmCustomer.ReportPath = Program.oGlobal.RptPath;
                frmCustomer.ParameterFieldCount = 3;
                frmCustomer.item[0] = Program.oGlobal.MacId.ToString();
                frmCustomer.Show();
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
        /// Reloads on every text change, whether typed or set by the pick list.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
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

        /// <summary>
        /// Opens keyword pick list 2 for the city, writes the choice into txtCity and reloads.
        /// Writing a new text already fires TextChanged, so a changed city runs Fill_InviceGridView
        /// from that handler and again here. Unlike the transport box, this method does not set
        /// EnterKeyPressed.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem SelNewItem;
                frmList MyfrmList = new frmList();
                MyfrmList.strKeyCode = "City";
                MyfrmList.Text = "City";
                MyfrmList.intKeyNo = 2;
                if ((e.KeyValue >= 65) && (e.KeyValue <= 90))
                {
                    MyfrmList.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> values = new List<ABM6_Item.Keyword>();
                values = Program.ObjKeywordDL.FillList(2);

                List<AmisysItem> items = new List<AmisysItem>();
                for (int i = 0; i < values.Count; i++)
                {
                    items.Add(new AmisysItem(values[i].KeyValue__Z_KeyValue, values[i].GrpNo__Z_GrpNo));
                }
                MyfrmList.Myitems = items;
                MyfrmList.X_Axis = gbWork.Location.X + 250;
                MyfrmList.Y_Axis = gbWork.Location.Y + 20;
                MyfrmList.W_Width = 300;
                MyfrmList.H_Height = 350;
                MyfrmList.ShowDialog();
                SelNewItem = MyfrmList.SelItem;
                txtCity.Text = SelNewItem.Text;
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
        /// Does the same as Print_Report: an invoice print through Read_InvoiceData_ToPrintNew,
        /// then all check marks cleared.
        /// </summary>
        private void btnInvoiceNew_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");
                int rNum = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < rNum; i++)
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
        /// Gathers checked rows that are visible, leaving out rows whose Visible is false. With
        /// none checked it stops with a message before touching the report table. Otherwise it
        /// empties the table and inserts each invoice through InsertData_FromInvoice_ToRptInvoice.
        /// Its settings come from the SalesReturnList section.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {
            try
            {
                int intRows = dataGridView1.Rows.Count;
                string rptName = "";
                string TransString = "";
                List<long> invId = new List<long>();
                DataGridViewRow CurrentRow = new DataGridViewRow();
                CurrentRow = dataGridView1.CurrentRow;
                intRow = CurrentRow.Index;
                int ctr = 0;
                string strwithRate;
                for (ctr = 0; ctr < intRows; ctr++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, ctr].Value) == true)
                    {
                        if (dataGridView1.Rows[ctr].Visible == true)
                        {
                            invId.Add(Convert.ToInt64(dataGridView1["IM_Id", ctr].Value.ToString()));
                        }
                    }
                }
                int nRows = invId.Count;
                if (nRows == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                int iRows = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice objInvoice = new ABM6_Invoice.Defination.Invoice();
                char withAddress = 'T';
                TransString = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesReturnList", "InvTypeOption", "");
                // With InvTypeOption "T", the multi-choice dialog supplies labels in itemType and
                // report names in ReportNameInvoice. An empty choice ends printing after the
                // report table has been emptied. Otherwise the selected cmbInvoiceType item gives
                // the one label and the report file. Flags other than "Invoice" print as
                // "Original".
                if (PrintFlag == "Invoice")
                {
                    if (TransString.ToString() == "T")
                    {
                        frmInvoiceMultiTypeNew InvType = new frmInvoiceMultiTypeNew();
                        InvType.SectionName = "SalesReturnList";
                        InvType.ShowDialog();
                        itemType = InvType.item;
                        ReportNameInvoice = InvType.ReportNameInvoice;
                        if (itemType.Length == 0) { return; }
                    }
                    else
                    {
                        Originaldup = ((AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        rptName = ((AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                    }
                }
                else
                {
                    Originaldup = "Original";
                }

                for (ctr = 0; ctr < nRows; ctr++)
                {
                    strwithRate = "";
                    Int64 invtId;
                    invtId = Convert.ToInt64(invId[ctr].ToString());
                    // strwithRate stays empty unless Challan or Packing Slip is printed with
                    // chkwithRate unchecked, in which case it is "False".
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked == false)
                        {
                            strwithRate = "False";
                        }
                    }
                    if (ChkWithAddress.Checked == true) { withAddress = 'Y'; } else { withAddress = 'N'; }
                    // With the dialog, each invoice is inserted once per chosen label, so two
                    // invoices and three labels give six inserts. Originaldup ends up holding the
                    // last label.
                    if (PrintFlag == "Invoice" && TransString.ToString() == "T")
                    {
                        int k = 0;
                        for (k = 0; k < itemType.Length; k++)
                        {
                            Originaldup = itemType[k].ToString();
                            // Rows are inserted under the SalesReturnList flag. PrintFlag keeps
                            // its value for later returns and for the report choice below.
                            string strRptFlag = "SalesReturnList";
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(invtId, Originaldup, strwithRate, strRptFlag, withAddress);
                        }
                    }
                    else
                    {
                        string strRptFlag = "SalesReturnList";
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(invtId, Originaldup, strwithRate, strRptFlag, withAddress);
                    }
                }

                // Always true here, since an empty selection returned earlier.
                if (nRows != 0)
                {
                    ABM_6.Reports.Master.rptViewerCustomer currForm = new ABM_6.Reports.Master.rptViewerCustomer();
                    // PrintFlag still holds the caller's value here. The last branch uses the
                    // report taken from the combo, or else ReportNameInvoice[0], which is set
                    // only by the type dialog.
                    if (PrintFlag == "Challan")
                    {
                        currForm.ReportName = "ChallanNew.rpt";
                        rptName = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        currForm.ReportName = "Transport.rpt";
                        rptName = "Transport.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        currForm.ReportName = "ChallanNew.rpt";
                        rptName = "ChallanNew.rpt";
                    }
                    else
                    {
                        if (rptName == "") { rptName = ReportNameInvoice[0].ToString() + ".rpt"; }
                        currForm.ReportName = rptName;
                    }
                    currForm.ReportPath = Program.oGlobal.RptPath;
                    currForm.ParameterFieldCount = 3;
                    string[] item1 = new string[10];
                    item1[0] = Program.oGlobal.MacId.ToString();
                    if (chkPrintPreview.Checked == false)
                    {
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(rptName, Program.oGlobal.RptPath, 3, item1);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        currForm.item[0] = Program.oGlobal.MacId.ToString();
                        currForm.Show();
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
        /// Passes typed characters through KeyPressValidation.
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
        /// Lets through digits and Backspace, plus one decimal point: "." is accepted only while
        /// the text has none. Example: in "12" a "." is accepted; in "12.5" another "." is
        /// rejected. A lone "." can still be entered, and Fill_InviceGridView treats it as no
        /// bound.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
                {
                    if (((e.KeyChar < '0') || (e.KeyChar > '9')) && e.KeyChar != (char)Keys.Back)
                        e.Handled = true;
                    else
                        e.Handled = false;
                }
                else
                {
                    if (((e.KeyChar < '0') || (e.KeyChar > '9')) && e.KeyChar != (char)Keys.Back && e.KeyChar != '.')
                        e.Handled = true;
                    else
                        e.Handled = false;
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
        /// Reloads on every change of the transport text.
        /// </summary>
        private void txtTransport_TextChanged(object sender, EventArgs e)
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

        private void cmbInvoiceType_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
        }

        /// <summary>
        /// Leaving an empty search box puts the placeholder text back and binds the grid to a
        /// DataView over dt with no filter, so every row of the last load shows again. The
        /// placeholder does not start a search, because txtSerch_TextChanged skips that exact text.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";
                    DataView dv = new DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing; dataGridView1.DataSource = dv;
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
        /// Searches through AmiGridView.Serch_New with the grid, the box and dt, except while the
        /// box holds the placeholder.
        /// </summary>
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            if (txtSerch.Text != "type what you looking")
                AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
        }

        /// <summary>
        /// Reloads only once setup has set FilterFlag to "T".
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens frmTranaction for the double-clicked row, passing its id, number, date, customer
        /// name and bill amount. TableName and SectionName are fixed to invoice_transaction and
        /// SalesReturnTransactionList. The totals row has no IM_Id, so it is skipped. With no
        /// current row, reading Index throws and the catch reports it.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                frmTranaction otFrmTranac = new frmTranaction();
                DataGridViewRow tCurrentRow = new DataGridViewRow();
                tCurrentRow = dataGridView1.CurrentRow;
                int tintrow = tCurrentRow.Index;
                if (dataGridView1["IM_Id", tintrow].Value != null && dataGridView1["IM_Id", tintrow].Value.ToString() != "")
                {
                    Int64 tintAccId = Convert.ToInt64(dataGridView1["IM_Id", tintrow].Value.ToString());
                    otFrmTranac.Id = tintAccId;
                    otFrmTranac.InvoiceNum = dataGridView1["IM_InvoiceNo", tintrow].Value.ToString();
                    otFrmTranac.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", tintrow].Value.ToString());
                    otFrmTranac.AccName = dataGridView1["CustName", tintrow].Value.ToString();
                    otFrmTranac.Amt = dataGridView1["IM_BillAmt", tintrow].Value.ToString();
                    otFrmTranac.TableName = "invoice_transaction";
                    otFrmTranac.SectionName = "SalesReturnTransactionList";
                    otFrmTranac.StartPosition = FormStartPosition.CenterParent;
                    otFrmTranac.ShowDialog();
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
        /// Also runs from the Print item of the grid's context menu. It calls Print_Report or
        /// Print_SalesReturn_Invoice according to the text of cmbPrintList, and does nothing for
        /// any other text.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            string ss = cmbPrintList.Text;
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
        /// Has no try/catch, so an exception here goes back to the caller. It collects checked ids
        /// from the data rows, asks for labels and report names in frmInvoiceMultiTypeNew, then
        /// opens one rptViewer, or two when the first two report names differ. Each viewer gets the
        /// selected ids, report ids from the dialog and three named parameters.
        /// </summary>
        public void Print_SalesReturn_Invoice()
        {
            int rNum = dataGridView1.Rows.Count - 1;
            int ctr = 0;
            // The array has one slot per data row, with the checked ids packed at the front and
            // zeros after. Example: five data rows with rows 1 and 3 checked, ids 40 and 41, give
            // 40, 41, 0, 0, 0.
            long[] intSelectedId = new long[rNum];
            List<long> invId = new List<long>();
            for (int i = 0; i < rNum; i++)
            {
                long _ChkId = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    _ChkId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    intSelectedId[ctr] = _ChkId;
                    ctr++;

                }
            }
            if (ctr == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            string TransString = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesReturnList", "InvTypeOption", "");
            frmInvoiceMultiTypeNew InvType = new frmInvoiceMultiTypeNew();
            InvType.SectionName = "SalesReturnList";
            InvType.ShowDialog();
            itemType = InvType.item;
            ReportNameInvoice = InvType.ReportNameInvoice;
            // An empty choice ends printing.
            if (itemType.Length == 0) { return; }
            int inoc = itemType.Length;
            long[] Rptid = new long[inoc];
            // The array made above is replaced by the dialog's itemid array.
            Rptid = InvType.itemid;
            String strwithadd = "N";
            // strwithadd is the text form "Y" or "N" of the address choice, passed below as
            // HeaderVisible.
            if (ChkWithAddress.Checked == true) { strwithadd = "Y"; } else { strwithadd = "N"; }
            ABM_6.Reports.Master.rptViewer showrpt = new ABM_6.Reports.Master.rptViewer();

            showrpt.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
            string strrpname = ReportNameInvoice[0].ToString() + ".rpt";
            // strrpname is the second report name when there is one, else the first. So the
            // single-viewer branch runs when only one name exists or the first two names are
            // equal.
            if (ReportNameInvoice.Length > 1)
            {
                strrpname = ReportNameInvoice[1].ToString() + ".rpt";
            }
            if (strrpname == showrpt.ReportName)
            {

                showrpt.ReportPath = Program.oGlobal.RptPath;

                if (chkPrintPreview.Checked == false)
                {
                    showrpt.DirectPrint = "T";
                }
                // MaxCounter1 from SalesReturnList, default "20", goes to the report as DMFactor.
                // HeaderVisible carries the Y or N address choice, and FooterName carries the
                // company name.
                string DM = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesReturnList", "MaxCounter1", "20");
                List<Weldano.AmisysItem> Pitems = new List<Weldano.AmisysItem>();
                Pitems.Add(new Weldano.AmisysItem("HeaderVisible", 0, strwithadd, 0));
                Pitems.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                Pitems.Add(new Weldano.AmisysItem("DMFactor", 0, DM, 0));
                showrpt.ParameterList = Pitems;

                showrpt.intid = intSelectedId;
                // The single viewer gets every report id from the dialog.
                showrpt.Rptid = Rptid;

                showrpt.Show();
            }
            else
            {
                showrpt.ReportPath = Program.oGlobal.RptPath;

                if (chkPrintPreview.Checked == false)
                {
                    showrpt.DirectPrint = "T";
                }
                string DM = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesReturnList", "MaxCounter1", "20");
                List<Weldano.AmisysItem> Pitems = new List<Weldano.AmisysItem>();
                Pitems.Add(new Weldano.AmisysItem("HeaderVisible", 0, strwithadd, 0));
                Pitems.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                Pitems.Add(new Weldano.AmisysItem("DMFactor", 0, DM, 0));
                showrpt.ParameterList = Pitems;

                showrpt.intid = intSelectedId;

                // Two different names split the ids: the first viewer gets Rptid[0] with report 0,
                // and the second gets the rest with report 1. Example: names A, B, B with ids 7,
                // 8, 9 give A with 7, and B with 8 and 9. Names past index 1 are not read, so a
                // third name that differs from the second still prints with report 1.
                long[] firstrptid = new long[1];
                firstrptid[0] = Rptid[0];
                showrpt.Rptid = firstrptid;

                showrpt.Show();

                // A new viewer is created, because the first one is already shown.
                showrpt = new ABM_6.Reports.Master.rptViewer();

                showrpt.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                showrpt.ReportPath = Program.oGlobal.RptPath;

                if (chkPrintPreview.Checked == false)
                {
                    showrpt.DirectPrint = "T";
                }
                DM = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesReturnList", "MaxCounter1", "20");
                Pitems = new List<Weldano.AmisysItem>();
                Pitems.Add(new Weldano.AmisysItem("HeaderVisible", 0, strwithadd, 0));
                Pitems.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                Pitems.Add(new Weldano.AmisysItem("DMFactor", 0, DM, 0));
                showrpt.ParameterList = Pitems;

                showrpt.intid = intSelectedId;

                long[] Otherrptid = new long[inoc - 1];
                for (int i = 0; i < inoc - 1; i++)
                {
                    Otherrptid[i] = Rptid[i + 1];
                }
                showrpt.Rptid = Otherrptid;

                showrpt.Show();
            }
        }

        /// <summary>
        /// Clears the selected customer, item, supplier and agent ids in Program.oGlobal. It then
        /// puts a new instance in Program.frmZSalesReturnList, because a closed non-modal form is
        /// disposed and cannot be shown again.
        /// </summary>
        private void frmSalesReturnListVALRALIN_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZSalesReturnList = new frmSalesReturnListVALRALIN();
        }

        /// <summary>
        /// Loads the agent accounts each time the picker opens, and places the list relative to
        /// gbWork.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = this.gbWork.Location.X + 400;
                alstAgent.Y_Axis = this.gbWork.Location.Y + 20;
                alstAgent.W_Width = 375;
                alstAgent.H_Height = 350;
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpAgent.ToString());
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Works like the agent picker, but loads accounts of the haste group.
        /// </summary>
        private void alstHaste_ShowList()
        {
            try
            {
                alstHaste.X_Axis = this.gbWork.Location.X + 560;
                alstHaste.Y_Axis = this.gbWork.Location.Y + 25;
                alstHaste.W_Width = 300;
                alstHaste.H_Height = 350;
                alstHaste.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpHaste.ToString());
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any agent or haste choice reloads the grid at once.
        /// </summary>
        private void alstAgent_SelIndexChanged()
        {
            Fill_InviceGridView();
        }

        private void alstHaste_SelIndexChanged()
        {
            Fill_InviceGridView();
        }
        /// <summary>
        /// Counts checked data rows, leaving out the totals row, and stops at the second one. intID
        /// and intRow end at the last checked row it reached. Example: rows 2 and 5 checked give a
        /// count of 2 and intRow 5; row 3 alone gives 1 with that row's id. With none checked the
        /// count is 0 and intID keeps its incoming value, so callers test the count first.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                int intRows = dataGridView1.Rows.Count;
                intSelRecs = 0;
                for (int ctr = 0; ctr < intRows - 1; ctr++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, ctr].Value) == true)
                    {
                        intID = Int64.Parse(dataGridView1["IM_Id", ctr].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = ctr;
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

        private void pnlButtons_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Container for the non-control components; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// When disposing is true, disposes the component container, then lets the base form
        /// dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls and attaches their events to the handlers above, so a
        /// renamed handler must be renamed here as well. KeyPreview is on, which lets
        /// frmSalesReturnListVALRALIN_KeyPress see Enter, and the form starts maximized. btnPrint,
        /// btnInvoiceNew, btnChalln, btnUpdateLRNo, btnDueList, btnAgenDuelist and chkwithRate
        /// start hidden. All four combos use DropDownList, so only listed items can be chosen.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSalesReturnListVALRALIN));
            this.label6 = new System.Windows.Forms.Label();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.btnInvoiceNew = new System.Windows.Forms.Button();
            this.ChkWithAddress = new System.Windows.Forms.CheckBox();
            this.chkwithRate = new System.Windows.Forms.CheckBox();
            this.btnPrintNew = new System.Windows.Forms.Button();
            this.cmbPrintList = new System.Windows.Forms.ComboBox();
            this.chkPrintPreview = new System.Windows.Forms.CheckBox();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnChalln = new System.Windows.Forms.Button();
            this.btnAgenDuelist = new System.Windows.Forms.Button();
            this.cmbInvoiceType = new System.Windows.Forms.ComboBox();
            this.btnUpdateLRNo = new System.Windows.Forms.Button();
            this.btnDueList = new System.Windows.Forms.Button();
            this.btnFilter = new System.Windows.Forms.Button();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.gbWork1 = new System.Windows.Forms.GroupBox();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.Check = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.imgSerch = new System.Windows.Forms.PictureBox();
            this.txtSerch = new System.Windows.Forms.TextBox();
            this.alstHaste = new ObbeNix.ObbeNix();
            this.alstAgent = new ObbeNix.ObbeNix();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.alstCustomer = new ObbeNix.ObbeNixGrid();
            this.label20 = new System.Windows.Forms.Label();
            this.CmbUser = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.cmbCashCredit = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.txtInvoiceNo = new System.Windows.Forms.TextBox();
            this.txtTransport = new System.Windows.Forms.TextBox();
            this.txtLrNo = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.txtAmountTo = new System.Windows.Forms.TextBox();
            this.amPeriod = new AmisysPeriodL.AmisysPeriodL();
            this.label8 = new System.Windows.Forms.Label();
            this.txtAmountFrom = new System.Windows.Forms.TextBox();
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.lblInvoiceType = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pnlFooter.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.gbWork.SuspendLayout();
            this.gbWork1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgSerch)).BeginInit();
            this.gbMain.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.IndianRed;
            this.label6.Location = new System.Drawing.Point(126, 22);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(119, 13);
            this.label6.TabIndex = 10;
            this.label6.Text = "Type Searching words :";
            this.label6.Visible = false;
            // 
            // pnlFooter
            // 
            this.pnlFooter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlFooter.Controls.Add(this.ChkWithAddress);
            this.pnlFooter.Controls.Add(this.btnInvoiceNew);
            this.pnlFooter.Controls.Add(this.btnDelete);
            this.pnlFooter.Controls.Add(this.btnEdit);
            this.pnlFooter.Controls.Add(this.chkwithRate);
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Controls.Add(this.btnPrintNew);
            this.pnlFooter.Controls.Add(this.btnPrint);
            this.pnlFooter.Controls.Add(this.chkPrintPreview);
            this.pnlFooter.Controls.Add(this.cmbPrintList);
            this.pnlFooter.Location = new System.Drawing.Point(6, 624);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(1030, 43);
            this.pnlFooter.TabIndex = 1;
            // 
            // btnInvoiceNew
            // 
            this.btnInvoiceNew.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnInvoiceNew.ForeColor = System.Drawing.Color.Purple;
            this.btnInvoiceNew.Location = new System.Drawing.Point(411, 69);
            this.btnInvoiceNew.Name = "btnInvoiceNew";
            this.btnInvoiceNew.Size = new System.Drawing.Size(146, 27);
            this.btnInvoiceNew.TabIndex = 34;
            this.btnInvoiceNew.Text = "&Invoice";
            this.btnInvoiceNew.UseVisualStyleBackColor = true;
            this.btnInvoiceNew.Visible = false;
            this.btnInvoiceNew.Click += new System.EventHandler(this.btnInvoiceNew_Click);
            // 
            // ChkWithAddress
            // 
            this.ChkWithAddress.AutoSize = true;
            this.ChkWithAddress.Checked = true;
            this.ChkWithAddress.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ChkWithAddress.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.ChkWithAddress.Location = new System.Drawing.Point(5, 3);
            this.ChkWithAddress.Name = "ChkWithAddress";
            this.ChkWithAddress.Size = new System.Drawing.Size(104, 21);
            this.ChkWithAddress.TabIndex = 168;
            this.ChkWithAddress.Text = "WithAddress";
            this.ChkWithAddress.UseVisualStyleBackColor = true;
            // 
            // chkwithRate
            // 
            this.chkwithRate.AutoSize = true;
            this.chkwithRate.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.chkwithRate.Location = new System.Drawing.Point(232, 3);
            this.chkwithRate.Name = "chkwithRate";
            this.chkwithRate.Size = new System.Drawing.Size(83, 21);
            this.chkwithRate.TabIndex = 32;
            this.chkwithRate.Text = "WithRate";
            this.chkwithRate.UseVisualStyleBackColor = true;
            this.chkwithRate.Visible = false;
            // 
            // btnPrintNew
            // 
            this.btnPrintNew.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrintNew.ForeColor = System.Drawing.Color.Purple;
            this.btnPrintNew.Location = new System.Drawing.Point(545, 7);
            this.btnPrintNew.Name = "btnPrintNew";
            this.btnPrintNew.Size = new System.Drawing.Size(70, 24);
            this.btnPrintNew.TabIndex = 165;
            this.btnPrintNew.Text = "&Print";
            this.btnPrintNew.UseVisualStyleBackColor = true;
            this.btnPrintNew.Click += new System.EventHandler(this.btnPrintNew_Click);
            // 
            // cmbPrintList
            // 
            this.cmbPrintList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrintList.FormattingEnabled = true;
            this.cmbPrintList.Location = new System.Drawing.Point(451, 7);
            this.cmbPrintList.Name = "cmbPrintList";
            this.cmbPrintList.Size = new System.Drawing.Size(91, 21);
            this.cmbPrintList.TabIndex = 3;
            // 
            // chkPrintPreview
            // 
            this.chkPrintPreview.AutoSize = true;
            this.chkPrintPreview.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.chkPrintPreview.Location = new System.Drawing.Point(116, 3);
            this.chkPrintPreview.Name = "chkPrintPreview";
            this.chkPrintPreview.Size = new System.Drawing.Size(104, 21);
            this.chkPrintPreview.TabIndex = 2;
            this.chkPrintPreview.Text = "Prin&t Preview";
            this.chkPrintPreview.UseVisualStyleBackColor = true;
            // 
            // btnPrint
            // 
            this.btnPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrint.ForeColor = System.Drawing.Color.Purple;
            this.btnPrint.Location = new System.Drawing.Point(545, 27);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(70, 24);
            this.btnPrint.TabIndex = 4;
            this.btnPrint.Text = "&Print";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Visible = false;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.Purple;
            this.btnCancel.Location = new System.Drawing.Point(900, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(70, 24);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEdit.ForeColor = System.Drawing.Color.Purple;
            this.btnEdit.Location = new System.Drawing.Point(760, 7);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(70, 24);
            this.btnEdit.TabIndex = 5;
            this.btnEdit.Text = "&Edit";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDelete.ForeColor = System.Drawing.Color.Purple;
            this.btnDelete.Location = new System.Drawing.Point(830, 7);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(70, 24);
            this.btnDelete.TabIndex = 6;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnChalln
            // 
            this.btnChalln.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnChalln.ForeColor = System.Drawing.Color.Purple;
            this.btnChalln.Location = new System.Drawing.Point(-11, 721);
            this.btnChalln.Name = "btnChalln";
            this.btnChalln.Size = new System.Drawing.Size(109, 24);
            this.btnChalln.TabIndex = 33;
            this.btnChalln.Text = "Delivery\r\nC&hallan\r\n";
            this.btnChalln.UseVisualStyleBackColor = true;
            this.btnChalln.Visible = false;
            this.btnChalln.Click += new System.EventHandler(this.btnChalln_Click);
            // 
            // btnAgenDuelist
            // 
            this.btnAgenDuelist.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAgenDuelist.ForeColor = System.Drawing.Color.Purple;
            this.btnAgenDuelist.Location = new System.Drawing.Point(-11, 721);
            this.btnAgenDuelist.Name = "btnAgenDuelist";
            this.btnAgenDuelist.Size = new System.Drawing.Size(109, 24);
            this.btnAgenDuelist.TabIndex = 31;
            this.btnAgenDuelist.Text = "&Agent Due List";
            this.btnAgenDuelist.UseVisualStyleBackColor = true;
            this.btnAgenDuelist.Visible = false;
            this.btnAgenDuelist.Click += new System.EventHandler(this.btnAgenDuelist_Click);
            // 
            // cmbInvoiceType
            // 
            this.cmbInvoiceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInvoiceType.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbInvoiceType.FormattingEnabled = true;
            this.cmbInvoiceType.Location = new System.Drawing.Point(-11, 724);
            this.cmbInvoiceType.Name = "cmbInvoiceType";
            this.cmbInvoiceType.Size = new System.Drawing.Size(109, 24);
            this.cmbInvoiceType.TabIndex = 20;
            this.cmbInvoiceType.SelectedIndexChanged += new System.EventHandler(this.cmbInvoiceType_SelectedIndexChanged);
            // 
            // btnUpdateLRNo
            // 
            this.btnUpdateLRNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUpdateLRNo.ForeColor = System.Drawing.Color.Purple;
            this.btnUpdateLRNo.Location = new System.Drawing.Point(-11, 721);
            this.btnUpdateLRNo.Name = "btnUpdateLRNo";
            this.btnUpdateLRNo.Size = new System.Drawing.Size(109, 24);
            this.btnUpdateLRNo.TabIndex = 4;
            this.btnUpdateLRNo.Text = "&L R No";
            this.btnUpdateLRNo.UseVisualStyleBackColor = true;
            this.btnUpdateLRNo.Visible = false;
            this.btnUpdateLRNo.Click += new System.EventHandler(this.btnUpdateLRNo_Click);
            // 
            // btnDueList
            // 
            this.btnDueList.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDueList.ForeColor = System.Drawing.Color.Purple;
            this.btnDueList.Location = new System.Drawing.Point(134, 45);
            this.btnDueList.Name = "btnDueList";
            this.btnDueList.Size = new System.Drawing.Size(109, 24);
            this.btnDueList.TabIndex = 30;
            this.btnDueList.Text = "&Cust Due List";
            this.btnDueList.UseVisualStyleBackColor = true;
            this.btnDueList.Visible = false;
            this.btnDueList.Click += new System.EventHandler(this.btnDueList_Click);
            // 
            // btnFilter
            // 
            this.btnFilter.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFilter.ForeColor = System.Drawing.Color.Purple;
            this.btnFilter.Location = new System.Drawing.Point(923, 15);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new System.Drawing.Size(66, 23);
            this.btnFilter.TabIndex = 23;
            this.btnFilter.Text = "&Filter";
            this.btnFilter.UseVisualStyleBackColor = true;
            this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
            // 
            // pnlHeader
            // 
            this.pnlHeader.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Controls.Add(this.label6);
            this.pnlHeader.Location = new System.Drawing.Point(6, 12);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(1010, 25);
            this.pnlHeader.TabIndex = 14;
            // 
            // lblHeader
            // 
            this.lblHeader.BackColor = System.Drawing.Color.Turquoise;
            this.lblHeader.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 17F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblHeader.Location = new System.Drawing.Point(378, 3);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(433, 43);
            this.lblHeader.TabIndex = 2;
            this.lblHeader.Text = "SALES RETURN  LIST";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gbWork
            // 
            this.gbWork.Controls.Add(this.groupBox1);
            this.gbWork.Controls.Add(this.gbWork1);
            this.gbWork.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbWork.Location = new System.Drawing.Point(6, 34);
            this.gbWork.Name = "gbWork";
            this.gbWork.Size = new System.Drawing.Size(1010, 563);
            this.gbWork.TabIndex = 0;
            this.gbWork.TabStop = false;
            // 
            // gbWork1
            // 
            this.gbWork1.Controls.Add(this.chkSelectAll);
            this.gbWork1.Controls.Add(this.dataGridView1);
            this.gbWork1.Controls.Add(this.imgSerch);
            this.gbWork1.Controls.Add(this.txtSerch);
            this.gbWork1.Location = new System.Drawing.Point(6, 81);
            this.gbWork1.Name = "gbWork1";
            this.gbWork1.Size = new System.Drawing.Size(992, 475);
            this.gbWork1.TabIndex = 186;
            this.gbWork1.TabStop = false;
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.AutoSize = true;
            this.chkSelectAll.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.chkSelectAll.Location = new System.Drawing.Point(6, 12);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Size = new System.Drawing.Size(79, 21);
            this.chkSelectAll.TabIndex = 10;
            this.chkSelectAll.Text = "Select &All";
            this.chkSelectAll.UseVisualStyleBackColor = true;
            this.chkSelectAll.Click += new System.EventHandler(this.chkSelectAll_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Check});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.Location = new System.Drawing.Point(6, 36);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView1.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.dataGridView1.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dataGridView1.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.dataGridView1.Size = new System.Drawing.Size(982, 435);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_ColumnHeaderMouseClick);
            this.dataGridView1.DoubleClick += new System.EventHandler(this.dataGridView1_DoubleClick);
            this.dataGridView1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            // 
            // Check
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.NullValue = false;
            this.Check.DefaultCellStyle = dataGridViewCellStyle4;
            this.Check.HeaderText = "";
            this.Check.Name = "Check";
            this.Check.ReadOnly = true;
            this.Check.Width = 20;
            // 
            // imgSerch
            // 
            this.imgSerch.BackColor = System.Drawing.Color.Transparent;
            this.imgSerch.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("imgSerch.BackgroundImage")));
            this.imgSerch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.imgSerch.Location = new System.Drawing.Point(906, 12);
            this.imgSerch.Name = "imgSerch";
            this.imgSerch.Size = new System.Drawing.Size(27, 18);
            this.imgSerch.TabIndex = 19;
            this.imgSerch.TabStop = false;
            // 
            // txtSerch
            // 
            this.txtSerch.Name = "txtSerch";
            this.txtSerch.Location = new System.Drawing.Point(748, 11);
            this.txtSerch.Size = new System.Drawing.Size(250, 24);
            this.txtSerch.TabIndex = 14;
            this.txtSerch.TextChanged += new System.EventHandler(this.txtSerch_TextChanged);
            this.txtSerch.Leave += new System.EventHandler(this.txtSerch_Leave);
            // 
            // alstHaste
            // 
            this.alstHaste.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.alstHaste.Location = new System.Drawing.Point(578, 38);
            this.alstHaste.Name = "alstHaste";
            this.alstHaste.SelId = 0;
            this.alstHaste.SelText = "";
            this.alstHaste.SelText2 = "";
            this.alstHaste.ShowDefault = false;
            this.alstHaste.Size = new System.Drawing.Size(126, 25);
            this.alstHaste.TabIndex = 16;
            this.alstHaste.SelIndexChanged += new ObbeNix.ObbeNix.SelItemListHandler(this.alstHaste_SelIndexChanged);
            this.alstHaste.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstHaste_ShowList);
            // 
            // alstAgent
            // 
            this.alstAgent.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.alstAgent.Location = new System.Drawing.Point(400, 38);
            this.alstAgent.Name = "alstAgent";
            this.alstAgent.SelId = 0;
            this.alstAgent.SelText = "";
            this.alstAgent.SelText2 = "";
            this.alstAgent.ShowDefault = false;
            this.alstAgent.Size = new System.Drawing.Size(126, 25);
            this.alstAgent.TabIndex = 14;
            this.alstAgent.SelIndexChanged += new ObbeNix.ObbeNix.SelItemListHandler(this.alstAgent_SelIndexChanged);
            this.alstAgent.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstAgent_ShowList);
            // 
            // txtCity
            // 
            this.txtCity.Location = new System.Drawing.Point(245, 43);
            this.txtCity.Name = "txtCity";
            this.txtCity.Size = new System.Drawing.Size(103, 21);
            this.txtCity.TabIndex = 12;
            this.txtCity.TextChanged += new System.EventHandler(this.txtCity_TextChanged);
            this.txtCity.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCity_KeyDown);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(528, 44);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(42, 17);
            this.label2.TabIndex = 15;
            this.label2.Text = "Haste";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(351, 44);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(43, 17);
            this.label1.TabIndex = 13;
            this.label1.Text = "Agent";
            // 
            // alstCustomer
            // 
            this.alstCustomer.Location = new System.Drawing.Point(425, 16);
            this.alstCustomer.Name = "alstCustomer";
            this.alstCustomer.SelId = 0;
            this.alstCustomer.SelText = "";
            this.alstCustomer.Size = new System.Drawing.Size(192, 24);
            this.alstCustomer.TabIndex = 3;
            this.alstCustomer.Load += new System.EventHandler(this.alstFilter_Load);
            this.alstCustomer.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstFilter_SelIndexChanged);
            this.alstCustomer.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstFilter_ShowList);
            this.alstCustomer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.alstFilter_KeyPress);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label20.ForeColor = System.Drawing.Color.Black;
            this.label20.Location = new System.Drawing.Point(908, 44);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(15, 17);
            this.label20.TabIndex = 21;
            this.label20.Text = "&8";
            // 
            // CmbUser
            // 
            this.CmbUser.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CmbUser.FormattingEnabled = true;
            this.CmbUser.Location = new System.Drawing.Point(923, 41);
            this.CmbUser.Name = "CmbUser";
            this.CmbUser.Size = new System.Drawing.Size(66, 21);
            this.CmbUser.TabIndex = 22;
            this.CmbUser.SelectedIndexChanged += new System.EventHandler(this.CmbUser_SelectedIndexChanged);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label17.ForeColor = System.Drawing.Color.Black;
            this.label17.Location = new System.Drawing.Point(351, 19);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(72, 17);
            this.label17.TabIndex = 2;
            this.label17.Text = "&1Customer";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label18.ForeColor = System.Drawing.Color.Black;
            this.label18.Location = new System.Drawing.Point(6, 17);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(15, 17);
            this.label18.TabIndex = 0;
            this.label18.Text = "&0";
            // 
            // cmbCashCredit
            // 
            this.cmbCashCredit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCashCredit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbCashCredit.FormattingEnabled = true;
            this.cmbCashCredit.Location = new System.Drawing.Point(623, 16);
            this.cmbCashCredit.Name = "cmbCashCredit";
            this.cmbCashCredit.Size = new System.Drawing.Size(81, 21);
            this.cmbCashCredit.TabIndex = 4;
            this.cmbCashCredit.SelectedIndexChanged += new System.EventHandler(this.cmbSales_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label3.ForeColor = System.Drawing.Color.IndianRed;
            this.label3.Location = new System.Drawing.Point(705, 20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(51, 17);
            this.label3.TabIndex = 5;
            this.label3.Text = "&2InvNo";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label14.ForeColor = System.Drawing.Color.Black;
            this.label14.Location = new System.Drawing.Point(203, 44);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(37, 17);
            this.label14.TabIndex = 11;
            this.label14.Text = "&5City";
            this.label14.Click += new System.EventHandler(this.label14_Click);
            // 
            // txtInvoiceNo
            // 
            this.txtInvoiceNo.Location = new System.Drawing.Point(756, 16);
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.Size = new System.Drawing.Size(54, 21);
            this.txtInvoiceNo.TabIndex = 6;
            this.txtInvoiceNo.TextChanged += new System.EventHandler(this.txtInvoiceNo_TextChanged);
            this.txtInvoiceNo.Leave += new System.EventHandler(this.txtInvoiceNo_Leave);
            // 
            // txtTransport
            // 
            this.txtTransport.Location = new System.Drawing.Point(71, 43);
            this.txtTransport.Name = "txtTransport";
            this.txtTransport.Size = new System.Drawing.Size(126, 21);
            this.txtTransport.TabIndex = 10;
            this.txtTransport.TextChanged += new System.EventHandler(this.txtTransport_TextChanged);
            this.txtTransport.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtTransport_KeyDown);
            // 
            // txtLrNo
            // 
            this.txtLrNo.Location = new System.Drawing.Point(855, 16);
            this.txtLrNo.Name = "txtLrNo";
            this.txtLrNo.Size = new System.Drawing.Size(66, 21);
            this.txtLrNo.TabIndex = 8;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label9.ForeColor = System.Drawing.Color.IndianRed;
            this.label9.Location = new System.Drawing.Point(812, 44);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(22, 17);
            this.label9.TabIndex = 19;
            this.label9.Text = "To";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label4.ForeColor = System.Drawing.Color.IndianRed;
            this.label4.Location = new System.Drawing.Point(812, 19);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(46, 17);
            this.label4.TabIndex = 7;
            this.label4.Text = "&3LRNo";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label11.ForeColor = System.Drawing.Color.Purple;
            this.label11.Location = new System.Drawing.Point(6, 44);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(55, 17);
            this.label11.TabIndex = 9;
            this.label11.Text = "&4Transp";
            // 
            // txtAmountTo
            // 
            this.txtAmountTo.Location = new System.Drawing.Point(855, 43);
            this.txtAmountTo.Name = "txtAmountTo";
            this.txtAmountTo.Size = new System.Drawing.Size(54, 21);
            this.txtAmountTo.TabIndex = 20;
            this.txtAmountTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAmountTo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAmountTo_KeyPress);
            // 
            // amPeriod
            // 
            this.amPeriod.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.amPeriod.Location = new System.Drawing.Point(22, 14);
            this.amPeriod.Month = "12";
            this.amPeriod.Name = "amPeriod";
            this.amPeriod.Period = "MONTHWISE";
            this.amPeriod.Size = new System.Drawing.Size(328, 26);
            this.amPeriod.TabIndex = 1;
            this.amPeriod.Load += new System.EventHandler(this.amPeriod_Load);
            this.amPeriod.PeriodChanged += new AmisysPeriodL.AmisysPeriodL.PeriodChangedHandler(this.amPeriod_PeriodChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label8.ForeColor = System.Drawing.Color.IndianRed;
            this.label8.Location = new System.Drawing.Point(705, 44);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(39, 17);
            this.label8.TabIndex = 17;
            this.label8.Text = "&7Amt";
            // 
            // txtAmountFrom
            // 
            this.txtAmountFrom.Location = new System.Drawing.Point(756, 43);
            this.txtAmountFrom.Name = "txtAmountFrom";
            this.txtAmountFrom.Size = new System.Drawing.Size(54, 21);
            this.txtAmountFrom.TabIndex = 18;
            this.txtAmountFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAmountFrom.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAmountFrom_KeyPress);
            // 
            // gbMain
            // 
            this.gbMain.Controls.Add(this.pnlFooter);
            this.gbMain.Controls.Add(this.pnlHeader);
            this.gbMain.Controls.Add(this.gbWork);
            this.gbMain.Location = new System.Drawing.Point(0, 0);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new System.Drawing.Size(1036, 669);
            this.gbMain.TabIndex = 6;
            this.gbMain.TabStop = false;
            // 
            // lblInvoiceType
            // 
            this.lblInvoiceType.AutoSize = true;
            this.lblInvoiceType.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInvoiceType.Location = new System.Drawing.Point(3, 727);
            this.lblInvoiceType.Name = "lblInvoiceType";
            this.lblInvoiceType.Size = new System.Drawing.Size(86, 15);
            this.lblInvoiceType.TabIndex = 166;
            this.lblInvoiceType.Text = "Invoice Type";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.alstHaste);
            this.groupBox1.Controls.Add(this.label18);
            this.groupBox1.Controls.Add(this.alstAgent);
            this.groupBox1.Controls.Add(this.btnFilter);
            this.groupBox1.Controls.Add(this.txtCity);
            this.groupBox1.Controls.Add(this.txtAmountFrom);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.amPeriod);
            this.groupBox1.Controls.Add(this.alstCustomer);
            this.groupBox1.Controls.Add(this.txtAmountTo);
            this.groupBox1.Controls.Add(this.label20);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.CmbUser);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label17);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.txtLrNo);
            this.groupBox1.Controls.Add(this.cmbCashCredit);
            this.groupBox1.Controls.Add(this.txtTransport);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.txtInvoiceNo);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Location = new System.Drawing.Point(4, 10);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1002, 67);
            this.groupBox1.TabIndex = 20;
            this.groupBox1.TabStop = false;
            // 
            // frmSalesReturnListVALRALIN
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1019, 672);
            this.Controls.Add(this.lblInvoiceType);
            this.Controls.Add(this.btnChalln);
            this.Controls.Add(this.gbMain);
            this.Controls.Add(this.btnAgenDuelist);
            this.Controls.Add(this.btnDueList);
            this.Controls.Add(this.btnUpdateLRNo);
            this.Controls.Add(this.cmbInvoiceType);
            this.KeyPreview = true;
            this.Name = "frmSalesReturnListVALRALIN";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmInvoiceList";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmSalesReturnListVALRALIN_Load);
            this.Activated += new System.EventHandler(this.frmSalesReturnListVALRALIN_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmSalesReturnListVALRALIN_FormClosed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmSalesReturnListVALRALIN_KeyPress);
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.gbWork.ResumeLayout(false);
            this.gbWork1.ResumeLayout(false);
            this.gbWork1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgSerch)).EndInit();
            this.gbMain.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel pnlFooter;
        /// <summary>
        /// Becomes the form's AcceptButton once setup has run.
        /// </summary>
        private System.Windows.Forms.Button btnFilter;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.GroupBox gbWork;
        /// <summary>
        /// The list grid: column 0 holds the check marks and the last row holds the totals.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Check;
        /// <summary>
        /// Period control; its FromDate and ToDate are the date filter and the range for the due
        /// lists.
        /// </summary>
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Holds an invoice number or a start-end range, parsed in Fill_InviceGridView.
        /// </summary>
        private System.Windows.Forms.TextBox txtInvoiceNo;
        /// <summary>
        /// Handled on Click, so setting Checked from code does not change the check marks.
        /// </summary>
        private System.Windows.Forms.CheckBox chkSelectAll;
        private System.Windows.Forms.TextBox txtTransport;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label9;
        /// <summary>
        /// Typed input in this box and txtAmountFrom is limited by KeyPressValidation.
        /// </summary>
        private System.Windows.Forms.TextBox txtAmountTo;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtAmountFrom;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtLrNo;
        /// <summary>
        /// When checked, the report viewer opens; when unchecked, the report prints directly.
        /// </summary>
        private System.Windows.Forms.CheckBox chkPrintPreview;
        private System.Windows.Forms.Button btnUpdateLRNo;
        /// <summary>
        /// Invoice-type list loaded by Fill_InvoiceType; printing uses it when InvTypeOption is not
        /// "T".
        /// </summary>
        private System.Windows.Forms.ComboBox cmbInvoiceType;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnDelete;
        /// <summary>
        /// Holds Cash/Credit, Cash and Credit after setup; fill_comboSales can put sales accounts
        /// in it instead.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbCashCredit;
        private System.Windows.Forms.Button btnDueList;
        private System.Windows.Forms.Button btnAgenDuelist;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.Label label14;
        /// <summary>
        /// Hidden and unchecked at start, so Challan and Packing Slip prints pass "False" unless
        /// code checks it.
        /// </summary>
        private System.Windows.Forms.CheckBox chkwithRate;
        private System.Windows.Forms.Button btnChalln;
        private System.Windows.Forms.Button btnInvoiceNew;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        /// <summary>
        /// Search box; while it holds the placeholder text, no search runs.
        /// </summary>
        private System.Windows.Forms.TextBox txtSerch;
        private System.Windows.Forms.PictureBox imgSerch;
        private System.Windows.Forms.Label label20;
        /// <summary>
        /// User filter; its first item is the "User" placeholder with id 0.
        /// </summary>
        private System.Windows.Forms.ComboBox CmbUser;
        private System.Windows.Forms.GroupBox gbWork1;
        /// <summary>
        /// Customer picker; SelId 0 means no customer is picked.
        /// </summary>
        private ObbeNix.ObbeNixGrid alstCustomer;
        /// <summary>
        /// Holds "Print" and "PrintNew", the choice that btnPrintNew_Click reads.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbPrintList;
        private System.Windows.Forms.Button btnPrintNew;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Agent picker; in the due lists a picked agent overrides the customer.
        /// </summary>
        private ObbeNix.ObbeNix alstAgent;
        /// <summary>
        /// Haste picker, refilled from the haste group each time it opens.
        /// </summary>
        private ObbeNix.ObbeNix alstHaste;
        private System.Windows.Forms.Label lblInvoiceType;
        /// <summary>
        /// Gives the address flag, Y or N, to every print path; it starts checked unless
        /// WithAddress is "F".
        /// </summary>
        private System.Windows.Forms.CheckBox ChkWithAddress;
        private System.Windows.Forms.GroupBox groupBox1;
    }
}
