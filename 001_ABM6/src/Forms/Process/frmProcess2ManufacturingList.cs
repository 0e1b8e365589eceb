/*
 * Lists job-out records for the second manufacturing process in a grid, filtered by period,
 * job-number range, lot number, worker, item, process account and clearing status, and starts
 * view, edit, delete, job-in, invoice, manual-clear, costing and print actions from the chosen
 * rows. Activation drives the setup: it builds the columns, seeds the filters while FilterFlag is
 * "F" so that combo change events stay quiet, and loads the grid. Each full reload goes through
 * Fill_InvoiceGridView, which builds a fresh filter, and then FillGV, which replaces the shared
 * table dt and calls Set_Color_CalculateTotal for row colours, derived quantities and a totals row
 * in the grid's last row. Actions that open another form leave intRow and GvId set, so the next
 * activation refreshes only that record through Update_FillGV. Most selection loops read a tick in
 * column 0 and skip the last grid row because it carries the totals.
 */
using Weldano;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Reflection;
using ABM_6.Reports.Master;
using ABM6_Invoice.DataLayer;

namespace ABM_6.Forms.Process
{
    public partial class frmProcess2ManufacturingList : Form
    {
        #region Constructor
        /// <summary>
        /// Only builds the designer controls. Columns, filter values and data are set up in the
        /// Activated handler, not here.
        /// </summary>
        public frmProcess2ManufacturingList()
        {
            InitializeComponent();
        }

        #endregion
        #region Methods

        #region AddColumns
        /// <summary>
        /// Rebuilds the grid columns from the INI section JobworkOutProcss1MSTList. The C11_Name
        /// entry in that section is rewritten first, before SetGridViewList receives the same
        /// section name, so the entry holds this value every time the columns are built.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                ClassLibrary1.INIAccess.INIWrite(Program.oGlobal.CompanyIni, "JobworkOutProcss1MSTList", "C11_Name", "ItemName,FinishedItem,T,100,2,1");

                // Old columns are cleared because activation calls this again on a form that
                // already has columns.
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                Weldano.AmiGridView.SetGridViewList("JobworkOutProcss1MSTList", ref dataGridView1, "T");
                dataGridView1.AllowUserToDeleteRows = false;
                dataGridView1.AutoGenerateColumns = false;
                // Allowing added rows keeps a trailing row at the bottom of the grid.
                // Set_Color_CalculateTotal writes the column totals into it, and every loop that
                // stops at Rows.Count - 1 skips it.
                dataGridView1.AllowUserToAddRows = true;

            }
            catch (Exception ex)
            {
                // As in every handler of this form, a failure is shown to the user and written to
                // the exception log. The method then returns with whatever columns were already
                // built.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Form Code
        /// <summary>
        /// Runs once when the form loads. It makes Esc close the form through btnCancel and applies
        /// the theme and the rights of the current user. The data itself is loaded by the Activated
        /// handler.
        /// </summary>
        private void frmProcess2ManufacturingList_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                this.CancelButton = btnCancel;
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Runs each time the form gains focus, which includes the first time after Load and every
        /// return from a form opened from this list.
        /// </summary>
        private void frmProcess2ManufacturingList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                // On a return from view, edit, job-in or invoice, intRow and GvId are still set.
                // In that case only that record is read again and merged into the table, and the
                // whole list is not reloaded. Both values are reset so that the next activation
                // takes the normal path.
                if (intRow >= 0 && GvId > 0)
                {
                    Update_FillGV();
                    intRow = -1;
                    GvId = 0;
                    return;
                }
                // FilterFlag stays "F" while the combos are refilled, so their
                // SelectedIndexChanged handlers do not start a reload for each change.
                FilterFlag = "F";
                #region Call Functions
                // UpdateAFlag is public. Any value other than "T" makes this activation skip the
                // filter setup and only refill the grid, and the flag is then set back to "T".
                if (UpdateAFlag == "T")
                {
                    FilterFlag = "F";
                    this.AcceptButton = btnFilter;
                    this.CancelButton = btnCancel;

                    AddColumns();

                    // Both settings are read from the DBPurchaseInvoiceList section, with Period
                    // defaulting to "D" and PeriodDays to "7". If PeriodDays is not a whole
                    // number, Int32.Parse throws and the catch shows the error before any combo is
                    // filled.
                    string Period = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBPurchaseInvoiceList", "Period", "D");
                    int PeriodDays = Int32.Parse(ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBPurchaseInvoiceList", "PeriodDays", "7"));

                    // With Period "M", both dates are set to now and the control is switched to
                    // DATEWISE and then to MONTHWISE.
                    if (Period == "M")
                    {
                        amPeriod.FromDate = Convert.ToDateTime(DateTime.Now);
                        amPeriod.ToDate = Convert.ToDateTime(DateTime.Now);
                        amPeriod.Period = "DATEWISE";
                        amPeriod.Period = "MONTHWISE";

                    }
                    else
                    {
                        // Otherwise the range ends today and starts PeriodDays days earlier, but
                        // never before the first day of the current month. With PeriodDays 7, the
                        // 20th gives a start on the 13th. The 5th and the 7th both give the 1st,
                        // because a day is counted back only when it is greater than PeriodDays.
                        amPeriod.Period = "DATEWISE";
                        String SMonth = System.DateTime.Now.Month.ToString();
                        String SYear = System.DateTime.Now.Year.ToString();
                        int iDay = System.DateTime.Now.Day;

                        String SDay;
                        if (iDay > PeriodDays)
                        {
                            // The date is built as day/month/year text and read back with
                            // that exact format, whatever the current culture.
                            SDay = (iDay - PeriodDays) + "/" + SMonth + "/" + SYear;
                        }
                        else
                        {
                            SDay = "01/" + SMonth + "/" + SYear;
                        }

                        amPeriod.FromDate = DateTime.ParseExact(SDay, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        amPeriod.ToDate = System.DateTime.Now;
                    }
                    chkPrintPreview.Checked = true;
                    // These texts must match the ones Fill_InvoiceGridView compares against,
                    // spelling included. "Clered" maps to the cleared flag 'T', "Pending" maps to
                    // 'P', and the first entry maps to 'F'.
                    cmbPaidType.Items.Clear();
                    cmbPaidType.Items.Add("----All----");
                    cmbPaidType.Items.Add("Clered");
                    cmbPaidType.Items.Add("Pending");
                    cmbPaidType.Text = cmbPaidType.Items[0].ToString();

                    // The designer hides cmbProcess, so it stays on "---ALL---", which
                    // Fill_InvoiceGridView turns into an empty Note3.
                    cmbProcess.Items.Clear();
                    cmbProcess.Items.Add("---ALL---");
                    cmbProcess.Items.Add("Top");
                    cmbProcess.Items.Add("Salwar");
                    cmbProcess.Items.Add("Dupatta");
                    cmbProcess.Text = cmbProcess.Items[0].ToString();
                   

                    // fill_comboSales has to run before Fill_InvoiceGridView, because
                    // Fill_InvoiceGridView casts cmbsales.SelectedItem and fails inside its catch
                    // when nothing is selected.
                    fill_comboSales();
                    Fill_InvoiceGridView();
                    Fill_ComboPrint();

                    // From here on, changes in the combos may trigger reloads.
                    FilterFlag = "T";
                }

                else
                {
                    // The flag is restored first, so only this one activation is shortened.
                    UpdateAFlag = "T";
                    Fill_InvoiceGridView();
                }
                #endregion

                #region side menue
                // The context menu belongs to the shared global object. For that reason it is
                // cleared and filled again with this form's handlers on every activation, and then
                // attached to the grid.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&View", global::ABM_6.Properties.Resources.View, new EventHandler(btnView_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", global::ABM_6.Properties.Resources.Edit, new EventHandler(this.btnEdit_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", global::ABM_6.Properties.Resources.Delete, new EventHandler(this.btnDelete_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Print", global::ABM_6.Properties.Resources.Print, new EventHandler(this.btnPrint_Click));

                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                #endregion
                amPeriod.Focus();


                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// KeyPreview is set in the designer, so these keys reach the form before the focused
        /// control. Enter (13) reloads the grid with the current filters. Esc (27) only assigns
        /// CancelButton again.
        /// </summary>
        private void frmProcess2ManufacturingList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)27)
                {
                    this.CancelButton = btnCancel;
                }
                if (e.KeyChar == (char)13)
                {
                    Fill_InvoiceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Fill Functions

        #region Fill_ComboPrint
        /// <summary>
        /// Offers two print layouts and preselects the first. btnPrint_Click and Print_JobOut
        /// compare against these exact texts.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("JobOut");
                cmbPrintList.Items.Add("JobList");
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Fill_InvoiceGridView
        /// <summary>
        /// Collects every filter control into a new InvoiceFilter and reloads the grid through
        /// FillGV. Any parse failure, such as letters in the job number box or no selected process
        /// account, ends in the catch and leaves the grid as it was.
        /// </summary>
        public void Fill_InvoiceGridView()
        {
            try
            {
                // A new filter is built on every call, so an EditId left behind by Update_FillGV
                // never narrows a full reload.
                ObjInvoiceFilter = new InvoiceFilter();
                string strInvoiceNo;
                DateTime dt;
                dt = amPeriod.FromDate;
                // The public fields strSDate and strEDate keep the range as text in the form
                // four-digit year, month, day.
                this.strSDate = dt.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = dt;

                dt = amPeriod.ToDate;
                this.strEDate = dt.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.ToDate = dt;

                // st and ed start as "0", and that value stays for any side of a range that is
                // left blank.
                string st = "0";
                string ed = "0";

                if (txtInvNo.Text.ToString() != "")
                {

                    string strtempRange = txtInvNo.Text.ToString();
                    // A hyphen marks a range, and reversed ends are swapped. "12-20" gives 12 and
                    // 20, and "20-12" also becomes 12 and 20. "-20" gives 0 and 20. "12-" leaves
                    // ed at "0", so the swap turns it into 0 to 12.
                    if (strtempRange.Contains("-"))
                    {
                        int tempInInt = strtempRange.Length;
                        int indexOf1 = strtempRange.IndexOf('-');
                        if (indexOf1 > 0) st = strtempRange.Substring(0, indexOf1);

                        if (tempInInt != indexOf1 + 1) ed = strtempRange.Substring(indexOf1 + 1);
                        string change = "";
                        if (Int64.Parse(st) > Int32.Parse(ed)) { change = st; st = ed; ed = change; }
                        ObjInvoiceFilter.InvoiceNo = txtInvNo.Text;
                        // The data layer turns each end into an invoice-number value, and that
                        // value is stored on the filter.
                        ObjInvoiceFilter.strStartNum = ObjJobworkDL.GetInvoiceNumber(Int64.Parse(st));
                        ObjInvoiceFilter.strEndNum = ObjJobworkDL.GetInvoiceNumber(Int64.Parse(ed));

                    }
                    else
                    {
                        // A single number is used for both ends, so "15" searches from 15 to 15.
                        st = txtInvNo.Text;
                        ed = txtInvNo.Text;
                        ObjInvoiceFilter.InvoiceNo = txtInvNo.Text;
                        ObjInvoiceFilter.strStartNum = ObjJobworkDL.GetInvoiceNumber(Int64.Parse(st));
                        ObjInvoiceFilter.strEndNum = ObjJobworkDL.GetInvoiceNumber(Int64.Parse(ed));
                    }
                }
                else
                {
                    // When the box is empty, only InvoiceNo is set, to an empty string. The start
                    // and end numbers keep the defaults of the new filter.
                    strInvoiceNo = "";
                    ObjInvoiceFilter.InvoiceNo = strInvoiceNo;
                }

                // A worker or item that was never chosen leaves SelId at the value the control
                // holds, which the designer sets to 0.
                ObjInvoiceFilter.CustId = alstcustomer.SelId;
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;

             
                if (cmbPaidType.Text == "Clered")
                {
                    ObjInvoiceFilter.Cleared = 'T';
                }
                else if (cmbPaidType.Text == "Pending")
                {
                    ObjInvoiceFilter.Cleared = 'P';
                }
                else
                {
                    ObjInvoiceFilter.Cleared = 'F';
                }
                // Any process text other than the ALL entry is passed through as Note3.
                if (cmbProcess.Text != "---ALL---")
                {
                    ObjInvoiceFilter.Note3 = cmbProcess.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.Note3 = "";
                }
                // The Lot No text goes into CustRefNo exactly as typed, and is empty when the box
                // is blank.
                ObjInvoiceFilter.CustRefNo = txtBillNo.Text.ToString();
                ObjInvoiceFilter.ItemId = alstGrpItem.SelId;
                // The process account comes from the Value of the selected combo item.
                // fill_comboSales builds the ALL entry as its own item with 0 values.
                ObjInvoiceFilter.SalesId =  long.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
                
                // The ticks belong to the rows that are about to be replaced, so the select-all
                // box is cleared first.
                chkSelectAll.Checked = false;




                FillGV(ObjInvoiceFilter);


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region fill_comboSales
        /// <summary>
        /// Fills the process-account combo with an ALL entry, followed by each account in group
        /// Program.oGlobal.GrpProcessM with its name, id and type. The ALL entry is added even when
        /// the group is empty, so after a successful read the combo always has an item at index 0.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                cmbsales.Items.Clear();
                List<ABM6_Account.Account> LstAccount = new List<ABM6_Account.Account>();
                LstAccount = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpProcessM.ToString(), "", "", "");

                cmbsales.Items.Add(new AmisysItem("---ALL---", 0, "", 0));

                if (LstAccount.Count > 0)
                {
                    for (int I = 0; I < LstAccount.Count; I++)
                    {
                        cmbsales.Items.Add(new AmisysItem(LstAccount[I].Name__AM_AccName.ToString(), LstAccount[I].Id__AM_AccId, LstAccount[I].Type__AM_Type, 0));

                    }
                }
                cmbsales.Text = cmbsales.Items[0].ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region FillGV
        /// <summary>
        /// Replaces the shared table dt with a fresh read for the given filter, binds it to the
        /// grid, and applies colours and totals again. The search, totals and single-record refresh
        /// all work on this same dt later.
        /// </summary>
        public void FillGV(InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                dt = new DataTable();
                // The data layer fills the table by reference with the rows that match the filter.
                ObjJobworkDL.ReadAll_JobList_Process1_Manufacturing(ref dt, ObjInvoiceFilter);

                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                // Binding replaces the grid rows, which removes earlier colours and ticks. That is
                // why Set_Color_CalculateTotal runs right after it.
                this.dataGridView1.DataSource = dt;
                Set_Color_CalculateTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region dataGridView1_CellEnter
        /// <summary>
        /// Only column 0 of a data row can be edited, because that is where the selection loops
        /// read their ticks. Entering any other column, or the last row that holds totals, makes
        /// the whole grid read-only again. For example, with 11 rows, column 0 of row 10 stays
        /// read-only, while column 0 of row 9 becomes editable.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                int rowcount = dataGridView1.Rows.Count;
                int colindex = e.ColumnIndex;
                int rowindex = e.RowIndex;

                if (colindex != 0 || rowindex == (rowcount - 1))
                {
                    this.dataGridView1.ReadOnly = true;
                }
                else
                {
                    this.dataGridView1.ReadOnly = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region alstFilter_SelIndexChanged
        /// <summary>
        /// Reloads the grid at once, without checking FilterFlag.
        /// </summary>
        private void alstFilter_SelIndexChanged()
        {
            try
            {
                Fill_InvoiceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region cmbSearch_SelectedIndexChanged
        /// <summary>
        /// Checks FilterFlag so that it stays quiet while the Activated handler refills the combos.
        /// </summary>
        private void cmbSearch_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InvoiceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region chkSelectAll_Click
        /// <summary>
        /// Ticks or unticks column 0 in every row except the last (totals) row by writing 1 or 0.
        /// The selection loops read that value through Convert.ToBoolean.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            if (chkSelectAll.Checked == true)
            {
                int rcount = dataGridView1.Rows.Count;
                for (int i = 0; i < rcount - 1; i++)
                {
                    this.dataGridView1[0, i].Value = 1;
                }
            }
            else if (chkSelectAll.Checked == false)
            {
                int rcount = dataGridView1.Rows.Count;
                for (int i = 0; i < rcount - 1; i++)
                {
                    this.dataGridView1[0, i].Value = 0;
                }

            }
        }
        #endregion

        #region alstFilter_KeyPress
        /// <summary>
        /// Sends a Tab for Enter (13), which moves focus to the next control.
        /// </summary>
        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 13)
                {
                    System.Windows.Forms.SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region cmbPaidType_SelectedIndexChanged
        /// <summary>
        /// Checks FilterFlag, so choosing a status reloads the grid only after the setup in the
        /// Activated handler has finished.
        /// </summary>
        private void cmbPaidType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InvoiceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region txtTransport_TextChanged
        /// <summary>
        /// Reloads the grid on every text change, without checking FilterFlag.
        /// </summary>
        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {

                Fill_InvoiceGridView();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region

        /// <summary>
        /// Accepts only the digits 0 to 9 and backspace (8). Every other key is marked as handled
        /// so it is not entered.
        /// </summary>
        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {

            try
            {
                if (((e.KeyChar < '0') || (e.KeyChar > '9')) && (e.KeyChar != 8))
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion

        #region txtSerch_Leave
        /// <summary>
        /// When the search box is left empty, it is filled with the prompt text. The grid is then
        /// bound to a plain view of the whole dt, so every row shows again.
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
                    this.dataGridView1.DataSource = dv;

                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            // The prompt text is skipped, so putting the prompt back in txtSerch_Leave does not
            // run a search for it.
            if (txtSerch.Text != "type what you looking")
            {
                AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }
        }


        #endregion

        #region Set_Color_CalculateTotal
        /// <summary>
        /// Goes through every data row except the last, colours it by its state and derives its
        /// quantities. It then fills the last row with totals and moves the cursor back to the row
        /// the user worked on. A row is green when nothing is pending or it was manually cleared,
        /// light blue when something was received, and pink otherwise. Any exception is swallowed
        /// without a message or a log entry, so a missing column or an empty table stops the work
        /// silently part way through.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
          

            try
            {
                double ManualClearQty = 0;
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    // ManualQty is reset on every pass, so repeated calls, such as after a sort,
                    // do not add to old values.
                    dataGridView1["ManualQty", i].Value = "0.00";
                    // When nothing is pending, the row counts as cleared. IM_Cleared is set to
                    // "T", and btnJobIn and btnInvoice read that value later.
                    if (Convert.ToDouble(dataGridView1["Pending", i].Value.ToString()) == 0)
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                        dataGridView1["IM_Cleared", i].Value = "T";
                    }
                    else if (dataGridView1["IM_ManualCLeared", i].Value.ToString() == "T")
                    {
                        // A manually cleared row moves its pending amount into ManualQty and shows
                        // Pending as 0.00. For example, Pending 4.50 becomes ManualQty 4.50 and
                        // Pending 0.00, and 4.50 is added to the ManualQty total. Edit and delete
                        // then refuse the row because its ManualQty is above 0.
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                        dataGridView1["ManualQty", i].Value = dataGridView1["Pending", i].Value;
                        ManualClearQty += Convert.ToDouble(dataGridView1["Pending", i].Value.ToString());
                        dataGridView1["Pending", i].Value = "0.00";
                        dataGridView1["IM_Cleared", i].Value = "T";
                    }
                    else if (Convert.ToDouble(dataGridView1["RcvdMtrs", i].Value.ToString()) > 0)
                    {
                        // The row is partly received: it has some RcvdMtrs, but it still has a
                        // pending amount and is not manually cleared.
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue;
                    }
                    else
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                    }
                    // A Ctr above 0 colours columns 0, 1 and 3 dark green on top of the row
                    // colour. btnInvoice refuses a row whose Ctr is not "0".
                    if (Convert.ToDouble(dataGridView1["Ctr", i].Value.ToString()) > 0)
                    {
                        dataGridView1.Rows[i].Cells[1].Style.BackColor = Color.DarkGreen;
                        dataGridView1.Rows[i].Cells[3].Style.BackColor = Color.DarkGreen;
                        dataGridView1.Rows[i].Cells[0].Style.BackColor = Color.DarkGreen;
                    }
                }
                // Compute returns DBNull when there is nothing to sum, and its text is empty. A
                // total is therefore written into the last row only when it has a value.
                if (dt.Compute("Sum(Pending)", "") != null && dt.Compute("Sum(Pending)", "").ToString() != "")
                {
                    dataGridView1["Pending", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(Pending)", "");
                }
                if (dt.Compute("Sum(IM_PackingCharges)", "") != null && dt.Compute("Sum(IM_PackingCharges)", "").ToString() != "")
                {
                    dataGridView1["IM_PackingCharges", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_PackingCharges)", "");
                }
                if (dt.Compute("Sum(RcvdMtrs)", "") != null && dt.Compute("Sum(RcvdMtrs)", "").ToString() != "")
                {
                    dataGridView1["RcvdMtrs", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(RcvdMtrs)", "");
                }
                // The manual total is the sum collected in the loop, written with two decimals and
                // group separators.
                dataGridView1["ManualQty", dataGridView1.Rows.Count - 1].Value = ManualClearQty.ToString("N2");


                dataGridView1.Focus();
                // The last row gets the application's colours for total rows.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;


                // The cursor is restored in one of two ways. If GvId is set, the record is found
                // again by IM_Id in dt, and its position there is used as the grid index. If GvId
                // is 0, as after a delete, the cursor returns to the same index and intRow is
                // cleared. Row 0 is never restored, because the test is intRow > 0.
                if (intRow > 0)
                {
                    if (GvId > 0)
                    {
                        DataRow[] drows = dt.Select("IM_Id = " + GvId.ToString());
                        intRow = dt.Rows.IndexOf(drows[0]);
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                    }
                    else
                    {
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                        intRow = -1;
                    }
                }
            }
            catch (Exception)
            {

            }
        }
        #endregion

        #endregion
        #region btnPrint_Click
        /// <summary>
        /// Both print choices go through Print_JobOut, which picks the report from the same combo
        /// text. Any other text prints nothing.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            string Prinename = cmbPrintList.Text.ToString();
            if (Prinename == "JobOut")
            {
                Print_JobOut();

            }
            else if (Prinename == "JobList")
            {
                Print_JobOut();
            }
        }
        #endregion
        #region Print_JobOut
        /// <summary>
        /// Prints the ticked, visible data rows. Their IM_Id values are joined with commas and
        /// passed to the report as strIds1; ticks on records 12 and 15, for example, give "12,15".
        /// </summary>
        public void Print_JobOut()
        {
            // rcount stops before the last grid row, which holds the totals.
            int rcount = dataGridView1.Rows.Count - 1;
            int recSel = 0;
            List<Int64> selectedIds = new List<Int64>();
            string tmpindxs = "";

            for (int i = 0; i < rcount; i++)
            {

                Int64 buyerOrderId = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        buyerOrderId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        tmpindxs = tmpindxs + buyerOrderId.ToString() + ",";
                        recSel++;
                    }
                }
               
            
            }


            // If no visible row is ticked, a warning is shown and no report is opened.
            if (recSel == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else
            {
                if (tmpindxs.Length > 0)
                {
                    // Drops the trailing comma.
                    tmpindxs = tmpindxs.Substring(0, tmpindxs.Length - 1);
                }
                // HeaderVisible is "Y" when With Address is ticked and "N" otherwise.
                string HeaderVisible = "N";
                if (chkWithAddress.Checked)
                {
                    HeaderVisible = "Y";
                }
                else
                {
                    HeaderVisible = "N";
                }


                ABM_6.Reports.Master.rptViewer ObjViewer = new ABM_6.Reports.Master.rptViewer();
                // The JobOut layout is the default, and JobList switches to the list report.
                ObjViewer.ReportName = "rptJobOut1.Rpt";
                if (cmbPrintList.Text == "JobList")
                {
                    ObjViewer.ReportName = "rptJobOutListProcess1.Rpt";

                }
                ObjViewer.ReportPath = Program.oGlobal.RptPath;
                // When Preview is unticked, the viewer is told to print directly.
                if (!this.chkPrintPreview.Checked)
                {
                    ObjViewer.DirectPrint = "T";
                }
                // DMFactor is read from section JobworkOutProcss1MSTList, key MaxCounter1, with
                // "20" as the default, and passed to the report as text.
                string DMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "JobworkOutProcss1MSTList", "MaxCounter1", "20");

                List<AmisysItem> Parameter = new List<AmisysItem>();
                Parameter.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                Parameter.Add(new AmisysItem("strIds1", 0, tmpindxs, 0));
                Parameter.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                Parameter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                ObjViewer.ParameterList = Parameter;
                ObjViewer.Show();
            }

        }


        /// <summary>
        /// Prints a list report over the ticked, visible rows and splits them by IM_CustRefNo. Rows
        /// whose value is "reference" go to tmpindxs2, and all others go to tmpindxs. Only tmpindxs
        /// reaches the report as strIds1, so a selection of reference rows alone passes the check
        /// below but sends an empty id list.
        /// </summary>
        public void Print_PurchaseInvoiceList()
        {
            try
            {
                string tmpindxs = "";
                string tmpindxs2 = "";
                DateTime dt;
                dt = amPeriod.FromDate;
                dt = amPeriod.ToDate;

                int rcount = dataGridView1.Rows.Count - 1;
                int recSel = 0;
                int recSel2 = 0;
                long[] intReciepts = new long[rcount];
                long[] intReciepts2 = new long[rcount];
                // This loop runs over every grid row, including the last one.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long buyerOrderId = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {

                            if (dataGridView1["IM_CustRefNo", i].Value != null && dataGridView1["IM_CustRefNo", i].Value.ToString() == "reference")
                            {
                                buyerOrderId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                tmpindxs2 = tmpindxs2 + buyerOrderId.ToString() + ",";
                                intReciepts2[recSel2] = buyerOrderId;
                                recSel2++;
                            }
                            else
                            {
                                buyerOrderId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                tmpindxs = tmpindxs + buyerOrderId.ToString() + ",";
                                intReciepts[recSel] = buyerOrderId;
                                recSel++;

                            }

                        }

                    }
                }
                // At least one ticked row of either kind is required.
                if (recSel > 0 || recSel2 > 0)
                {
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (tmpindxs.Length > 0)
                {
                    tmpindxs = tmpindxs.Substring(0, tmpindxs.Length - 1);
                }
                if (tmpindxs2.Length > 0)
                {
                    tmpindxs2 = tmpindxs2.Substring(0, tmpindxs2.Length - 1);
                }

                string HeaderVisible = "Y";
                if (chkWithAddress.Checked)
                {
                    HeaderVisible = "Y";
                }
                else
                {
                    HeaderVisible = "N";
                }

                ABM_6.Reports.Master.rptViewer ObjViewer = new ABM_6.Reports.Master.rptViewer();
                ObjViewer.ReportName = "rptJobOutList.rpt";

                // The header shows both period dates in the short date format of the current
                // culture.
                string Header = "From :  " + amPeriod.FromDate.ToShortDateString() + "   To :  " + amPeriod.ToDate.ToShortDateString();

                ObjViewer.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> Parameter = new List<AmisysItem>();
                Parameter.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                Parameter.Add(new AmisysItem("strIds1", 0, tmpindxs, 0));
                Parameter.Add(new AmisysItem("OrderBy", 0, "D", 0));
                Parameter.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                Parameter.Add(new AmisysItem("Header", 0, Header, 0));

                ObjViewer.ParameterList = Parameter;
                ObjViewer.Show();
                // After the viewer is shown, every tick is cleared, including the select-all box.
                chkSelectAll.Checked = false;

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {

                    this.dataGridView1[0, i].Value = 0;

                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints a detail report. It first refuses the whole job if any ticked, visible row has
        /// IM_CustRefNo "reference". The ids are then collected over all grid rows, the same way as
        /// in Print_PurchaseInvoiceList.
        /// </summary>
        public void Print_PurchaseListdetail()
        {
            try
            {
                string tmpindxs = "";
                int rcount = dataGridView1.Rows.Count - 1;
                // This first pass only checks the rows and stops at the first reference row it
                // finds.
                for (int i = 0; i < rcount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible)
                        {
                            if (dataGridView1["IM_CustRefNo", i].Value != null && dataGridView1["IM_CustRefNo", i].Value.ToString() == "reference")
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                       
                        }
                    }
                }

                DateTime dt;
                dt = amPeriod.FromDate;
                dt = amPeriod.ToDate;

                int recSel = 0;
                long[] intReciepts = new long[rcount];
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long buyerOrderId = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            buyerOrderId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            tmpindxs = tmpindxs + buyerOrderId.ToString() + ",";
                            intReciepts[recSel] = buyerOrderId;
                            recSel++;
                        }
                    }
                }
                if (recSel > 0)
                {
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (tmpindxs.Length > 0)
                {
                    tmpindxs = tmpindxs.Substring(0, tmpindxs.Length - 1);
                }

                string HeaderVisible = "Y";
                if (chkWithAddress.Checked)
                {
                    HeaderVisible = "Y";
                }
                else
                {
                    HeaderVisible = "N";
                }

                ABM_6.Reports.Master.rptViewer ObjViewer = new ABM_6.Reports.Master.rptViewer();
                ObjViewer.ReportName = "rptPurchaseDetailsList.rpt";

                string Header = "From :  " + amPeriod.FromDate.ToShortDateString() + "   To :  " + amPeriod.ToDate.ToShortDateString();

                ObjViewer.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> Parameter = new List<AmisysItem>();
                Parameter.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                Parameter.Add(new AmisysItem("strIds1", 0, tmpindxs, 0));
                Parameter.Add(new AmisysItem("OrderBy", 0, "D", 0));
                Parameter.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                Parameter.Add(new AmisysItem("Header", 0, Header, 0));

                ObjViewer.ParameterList = Parameter;
                ObjViewer.Show();
                chkSelectAll.Checked = false;

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {

                    this.dataGridView1[0, i].Value = 0;

                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region btnEdit_Click
        /// <summary>
        /// Opens the selected record in Edit mode in the entry form. The last row holds totals and
        /// is ignored. A record with anything received (RcvdMtrs) or manually cleared (ManualQty,
        /// derived in Set_Color_CalculateTotal) is refused.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (dataGridView1.CurrentRow == null)
                {
                    return;
                }
                else if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                {
                    // intRow and GvId are stored before the checks. Once set, they make the next
                    // activation refresh this record through Update_FillGV.
                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = Int64.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    if (Convert.ToDouble(dataGridView1["RcvdMtrs", intRow].Value.ToString()) > 0)
                    {
                        MessageBox.Show("You Can Not Edit This Record");
                        return;
                    }
                    if (Convert.ToDouble(dataGridView1["ManualQty", intRow].Value.ToString()) > 0)
                    {
                        MessageBox.Show("You Can Not Edit This Record");
                        return;
                    }
                }
                else
                {
                    return;
                }
                // The entry form becomes a child of the same MDI parent. It is shown first and
                // only then loads the record given by EditId.
                frmProcess2ManufacturingNew ObjProcess1Manufacturing = new frmProcess2ManufacturingNew();
                ObjProcess1Manufacturing.SaveFlag = "Edit";
                ObjProcess1Manufacturing.EditId = System.Convert.ToInt64(GvId.ToString());
                ObjProcess1Manufacturing.MdiParent = this.MdiParent;
                ObjProcess1Manufacturing.Show();
                ObjProcess1Manufacturing.Fill_ControlsWithData();

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region BtnCancel_Click
        /// <summary>
        /// Closing the form also raises FormClosed, which resets the shared selections.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region btnDelete_Click
        /// <summary>
        /// Deletes the selected record after the same guards as edit: no current row, the totals
        /// row, any received metres or a manually cleared quantity each stop it. The user confirms
        /// the delete with the record's invoice number shown.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (dataGridView1.CurrentRow == null)
                {
                    return;
                }
                else if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                {
                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = Int64.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    if (Convert.ToDouble(dataGridView1["RcvdMtrs", intRow].Value.ToString()) > 0)
                    {
                        MessageBox.Show("You Can Not Delete This Record");
                        return;
                    }
                    if (Convert.ToDouble(dataGridView1["ManualQty", intRow].Value.ToString()) > 0)
                    {
                        MessageBox.Show("You Can Not Delete This Record");
                        return;
                    }
                }
                else
                {
                    return;
                }

                string invno = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();

                // Only Yes deletes. No is logged, and any other way of closing the box does
                // nothing.
                switch (MessageBox.Show("Are You sure want to delete This Invoice No : " + invno + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;

                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog("User selected No to delete the record.");
                        break;
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region btnView_Click
        /// <summary>
        /// Opens the selected record in View mode. Unlike edit and delete, it has no guard on
        /// received or cleared quantities.
        /// </summary>
        private void btnView_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (dataGridView1.CurrentRow == null)
                {
                    return;
                }
                else if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                {
                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = Int64.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                else
                {
                    return;
                }
                frmProcess2ManufacturingNew ObjProcess1Manufacturing = new frmProcess2ManufacturingNew();
                ObjProcess1Manufacturing.SaveFlag = "View";
                ObjProcess1Manufacturing.EditId = System.Convert.ToInt64(GvId.ToString());
                ObjProcess1Manufacturing.MdiParent = this.MdiParent;
                ObjProcess1Manufacturing.Show();
                ObjProcess1Manufacturing.Fill_ControlsWithData();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region btnFilter_Click

        /// <summary>
        /// btnFilter also becomes the AcceptButton during setup, so pressing Enter in most controls
        /// reloads the grid through this handler too.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                Fill_InvoiceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region DELETE_Function
        /// <summary>
        /// Deletes record GvId through the data layer, then clears GvId and reloads the whole list.
        /// intRow stays set, so Set_Color_CalculateTotal puts the cursor back at the same row index
        /// and then clears intRow. If the data layer raises an error, the catch handles it and the
        /// list is not reloaded.
        /// </summary>
        public void DELETE_Function()
        {

            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                ObjJobworkDL.Delete_Process2_Manufacturing(GvId);

                LogMessage = "Record Deleted Successfully";
                MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                GvId = 0;
                this.Fill_InvoiceGridView();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Get_Selected_Invoices
        /// <summary>
        /// Counts the ticked data rows, skipping the last row, and stops as soon as it finds a
        /// second one. intSelRecs therefore ends as 0, 1 or 2, meaning none, exactly one, or more
        /// than one. intID and intRow hold the last ticked row seen, which is the second ticked row
        /// when the count is 2. Hidden rows are counted here, unlike in the string overload.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {

            try
            {
                int rcount = dataGridView1.Rows.Count;
                intSelRecs = 0;
                for (int i = 0; i < rcount - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        intID = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        intSelRecs++;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region txtAgnetCommPer_KeyPress 
        private void txtAgnetCommPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (((e.KeyChar < '0') || (e.KeyChar > '9')) && (e.KeyChar != 8) && (e.KeyChar != '.'))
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion

        #region
        /// <summary>
        /// Returns the IM_Id values of the ticked, visible rows as a comma list, and their count
        /// through intSelRecs. Every grid row is scanned, including the last one. When nothing is
        /// ticked it returns an empty string, and on an error it returns null after showing the
        /// message.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {

            try
            {
                int rcount = dataGridView1.Rows.Count;
                string tmpindxs = "";

                intSelRecs = 0;
                for (int i = 0; i < rcount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        Int64 buyerOrderId = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            buyerOrderId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            tmpindxs = tmpindxs + buyerOrderId.ToString() + ",";
                            intSelRecs++;

                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    tmpindxs = tmpindxs.Substring(0, tmpindxs.Length - 1);
                }
                else
                {
                    tmpindxs = "";
                }
                return tmpindxs;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        #endregion

        #region
        /// <summary>
        /// Works like the string overload, but it also counts hidden rows. It sets Result to true
        /// when any ticked row has a PendingAmt other than 0, or an AgentName cell coloured Green
        /// or YellowGreen. Result is never set back to false here, so the caller's starting value
        /// stays when no row matches. A grid without PendingAmt or AgentName columns ends in the
        /// catch, and the method returns null.
        /// </summary>
        public string Get_Selected_PaidInvoices(ref int intSelRecs, ref bool Result)
        {

            try
            {
                int rcount = dataGridView1.Rows.Count;
                string tmpindxs = "";

                intSelRecs = 0;
                for (int i = 0; i < rcount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        Int64 buyerOrderId = 0;

                        if (Convert.ToDouble(dataGridView1["PendingAmt", i].Value.ToString()) != 0 || (dataGridView1.Rows[i].Cells["AgentName"].Style.BackColor == Color.Green || dataGridView1.Rows[i].Cells["AgentName"].Style.BackColor == Color.YellowGreen))
                        {
                            Result = true;
                        }

                        buyerOrderId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        tmpindxs = tmpindxs + buyerOrderId.ToString() + ",";
                        intSelRecs++;
                    }
                }
                if (intSelRecs > 0)
                {
                    tmpindxs = tmpindxs.Substring(0, tmpindxs.Length - 1);
                }
                else
                {
                    tmpindxs = "";
                }
                return tmpindxs;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        #endregion

        #endregion
        #region dataGridView1_ColumnHeaderMouseClick 
        /// <summary>
        /// After the user sorts by clicking a header, colours, derived quantities and totals are
        /// applied again.
        /// </summary>
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            Set_Color_CalculateTotal();
        }
        #endregion

        #region EVENTS
        #region alstcustomer_ShowList
        /// <summary>
        /// Before the worker list pops up, it is placed relative to gbWork, sized 420 by 350, and
        /// limited to the account group in WrpGrp1Acc.
        /// </summary>
        private void alstcustomer_ShowList()
        {
            alstcustomer.X_Axis = (gbWork.Location.X) + (400);
            alstcustomer.Y_Axis = (gbWork.Location.Y) + (110);
            alstcustomer.objCmp = Program.MyCmp2;
            alstcustomer.W_Width = 420;
            alstcustomer.H_Height = 350;

            alstcustomer.GrpNo = Program.oGlobal.WrpGrp1Acc.ToString();

        }
        #endregion

        #region alstcustomer_SelIndexChanged
        /// <summary>
        /// Choosing a worker reloads the grid at once, without checking FilterFlag.
        /// </summary>
        private void alstcustomer_SelIndexChanged()
        {
            Fill_InvoiceGridView();
        }
        #endregion
        #region frmProcess2ManufacturingList_FormClosed 
        /// <summary>
        /// Clears the shared customer, item, supplier and agent selections. It also puts a new
        /// instance into Program.frmZJobworkOutProcess2List, because a closed form cannot be shown
        /// again.
        /// </summary>
        private void frmProcess2ManufacturingList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZJobworkOutProcess2List = new frmProcess2ManufacturingList();
        }
        #endregion
        #region btnJobIn_Click 
        /// <summary>
        /// Opens a new job-in entry prefilled from the current job-out record, unless IM_Cleared is
        /// "T". Set_Color_CalculateTotal sets that flag for rows with nothing pending or with a
        /// manual clear. The entry form is created before the checks, even when the method returns
        /// early.
        /// </summary>
        private void btnJobIn_Click(object sender, EventArgs e)
        {
            ABM_6.Forms.Process.frmProcess2ManufacturingInNew ObjPurchaseMST = new ABM_6.Forms.Process.frmProcess2ManufacturingInNew();
            DataGridViewRow CurrentRow = new DataGridViewRow();
            CurrentRow = dataGridView1.CurrentRow;



            if (CurrentRow == null || dataGridView1["IM_Id", CurrentRow.Index].Value == null)
            {
                return;
            }
            // intRow and GvId are set even for a cleared record, so the next activation refreshes
            // this row.
            intRow = CurrentRow.Index;

            Int64 BId = Convert.ToInt64(dataGridView1["IM_Id", intRow].Value.ToString());
            GvId = Convert.ToInt64(dataGridView1["IM_Id", intRow].Value.ToString());

            if (dataGridView1["IM_Cleared", intRow].Value.ToString() == "T")
            {
                MessageBox.Show("This Record Allready  Clear", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                ObjPurchaseMST.SaveFlag = "New";
                ObjPurchaseMST.Flag = "N";
                ObjPurchaseMST.SelectedId = BId;
                ObjPurchaseMST.DirectFlag = "T";
                ObjPurchaseMST.MdiParent = this.MdiParent;
                ObjPurchaseMST.Show();
                // The data is loaded after Show, using the same id that was given as SelectedId.
                ObjPurchaseMST.Fill_DirectData_FromJobworkOut(BId);
            }
        }
        #endregion
        #region btnInvoice_Click 
        /// <summary>
        /// Starts a jobwork purchase invoice from the ticked rows. The current row only has to
        /// exist. The checks below look only at the last ticked data row, which must have Ctr "0"
        /// and IM_Cleared "T". The IM_Id of every ticked, visible row goes to the new form as a
        /// comma list.
        /// </summary>
        private void btnInvoice_Click(object sender, EventArgs e)
        {
            int SelectedJobworkNo = 0;

            DataGridViewRow CurrentRow = new DataGridViewRow();
            CurrentRow = dataGridView1.CurrentRow;
            if (CurrentRow == null || dataGridView1["IM_Id", CurrentRow.Index].Value == null)
            {
                return;
            }
            int intRecSel = 0;
            string ChallanIds = Get_Selected_Invoices(ref intRecSel);
            // If no row is ticked, a warning stops the action, even when a current row exists.
            if(intRecSel==0)
            {
                MessageBox.Show("Select Record First", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // After this loop, intRow is the highest ticked row above the totals row.
            for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
            {
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    intRow = i;
                }

            }
            string inv_billed = "";
            inv_billed = dataGridView1["Ctr", intRow].Value.ToString();
            if (inv_billed != "0")
            {
                MessageBox.Show("sorry... This record is already Clear", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            inv_billed = dataGridView1["IM_Cleared", intRow].Value.ToString();
            if (inv_billed != "T")
            {
                MessageBox.Show("Please select only clear Record", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            ABM_6.Forms.InvoiceP.frmJobworkPurchaseMSTNew ObjJobworkPurchaseMST = new ABM_6.Forms.InvoiceP.frmJobworkPurchaseMSTNew();
            ObjJobworkPurchaseMST.SaveFlag = "New";
            ObjJobworkPurchaseMST.Flag = "N";
            ObjJobworkPurchaseMST.SelectedJobworkNo = SelectedJobworkNo;
            // GvId is read from column index 2 of that row, not by column name.
            GvId = Convert.ToInt64(dataGridView1[2, intRow].Value.ToString());
            ObjJobworkPurchaseMST.DirectFlag = "T";
            // The new form gets Suffix "P1" and SelectedJobworkNo 0.
            ObjJobworkPurchaseMST.Suffix = "P1";
            ObjJobworkPurchaseMST.MdiParent = this.MdiParent;
            ObjJobworkPurchaseMST.Show();
           
            ObjJobworkPurchaseMST.Fill_DirectData_FromJobworkNew(ChallanIds,"");
        }
        #endregion
        #region BTN Add Process

        /// <summary>
        /// Opens another job-out entry form. After Show, it passes the current row's invoice number
        /// and IM_Remarks1 through Fill_InvNo.
        /// </summary>
        private void btnAddProcess_Click(object sender, EventArgs e)
        {

            int rows = this.dataGridView1.Rows.Count;
            DataGridViewRow CurrentRow = new DataGridViewRow();
            CurrentRow = dataGridView1.CurrentRow;
            intRow = CurrentRow.Index;
            GvId = Convert.ToInt64(dataGridView1["IM_Id", intRow].Value.ToString());
            string remarks1 = dataGridView1["IM_Remarks1", intRow].Value.ToString();
            string invno = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
            Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + invno);
            ABM_6.Forms.Process.frmjobworkOutNewDALLALIA ObjJobworkOutNew = new ABM_6.Forms.Process.frmjobworkOutNewDALLALIA();
            ObjJobworkOutNew.SaveFlag = "New";
            ObjJobworkOutNew.Flag = "N";
           
            ObjJobworkOutNew.MdiParent = MdiParent;
            ObjJobworkOutNew.Show();
            ObjJobworkOutNew.Fill_InvNo(invno,remarks1);
            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");

        }
        #endregion
        #region cmbsales_SelectedIndexChanged
        /// <summary>
        /// Checks FilterFlag, so picking a process account reloads the grid only after setup has
        /// finished.
        /// </summary>
        private void cmbsales_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InvoiceGridView();
            }
        }
        #endregion
        #region cmbProcess_SelectedIndexChanged
        /// <summary>
        /// Checks FilterFlag in the same way as the other filter combos.
        /// </summary>
        private void cmbProcess_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InvoiceGridView();
            }
        }
        #endregion
        #region btnManualClear_Click 
        /// <summary>
        /// Switches the manual clear flag of the selected record on or off. The totals row is
        /// ignored. A record whose column 3 is LightYellow is refused, and the colours are compared
        /// through their text names.
        /// </summary>
        private void btnManualClear_Click(object sender, EventArgs e)
        {
            if (dataGridView1.CurrentRow == null)
            {
                return;
            }
            if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
            {
                intRow = dataGridView1.CurrentRow.Index;
                GvId = Int64.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
            }
            else
            {
                return;
            }


            if (this.dataGridView1[3, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
            {
                MessageBox.Show("You can not Clear this Record.");
                return;
            }

            // b is the manual-cleared flag and d is the cleared flag. Each is "F" when its cell is
            // null or empty.
            string b = "F";
            string d = "F";
            if (dataGridView1["IM_ManualCLeared", intRow].Value != null && dataGridView1["IM_ManualCLeared", intRow].Value.ToString() != "")
            {
                b = dataGridView1["IM_ManualCLeared", intRow].Value.ToString();
            }
            if (dataGridView1["IM_Cleared", intRow].Value != null && dataGridView1["IM_Cleared", intRow].Value.ToString() != "")
            {
                d = dataGridView1["IM_Cleared", intRow].Value.ToString();
            }
            // The row is cleared but not manually cleared, which means nothing was pending on its
            // own, so there is nothing to switch.
            if (d == "T" && b == "F")
            {
                MessageBox.Show("This bill is already Clear");
                return;
            }
            // If the record is already manually cleared, Yes unclears it with "F". Otherwise Yes
            // clears it with "T". In both cases, No only writes a log entry.
            if (b == "T")
            {
                switch (MessageBox.Show("Record is Already  Cleared..Are You sure want to Unclear this Record?", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:

                        if (GvId > 0)
                        {
                            ObjJobworkDL.ManualClear_Jobout(GvId, "F");
                            LogMessage = "Bill UnClear Successfully.";
                            MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            Program.oGlobal.objLog.WriteLog(LogMessage);
                        }
                        break;

                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                        break;
                }

            }
            else
            {
                switch (MessageBox.Show("Are You sure want to Clear this Record", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:

                        if (GvId > 0)
                        {
                            ObjJobworkDL.ManualClear_Jobout(GvId, "T");
                            LogMessage = "Bill  Clear Successfully.";
                            MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            Program.oGlobal.objLog.WriteLog(LogMessage);
                        }
                        break;

                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                        break;
                }
            }
            // The record is read again while GvId still holds its id, whichever answer was given.
            // Only after that are GvId and intRow reset, which also stops the next activation from
            // refreshing the record a second time.
            Update_FillGV();
            GvId = 0;
            intRow = -1;
        }

        #endregion

        #region Update_FillGV
        /// <summary>
        /// Reads one record, GvId, again and merges it into dt instead of reloading the whole list.
        /// EditId is set on the filter kept from the last full reload, and that filter goes to the
        /// same list read. If no row comes back, dt keeps its old row. A returned row replaces the
        /// one with the same IM_Id.
        /// </summary>
        public void Update_FillGV()
        {
            DataTable Ldt = new DataTable();
            ObjInvoiceFilter.EditId = GvId;

            ObjJobworkDL.ReadAll_JobList_Process1_Manufacturing(ref Ldt, ObjInvoiceFilter);

            if (Ldt.Rows.Count > 0)
            {
                // If no row in dt has that IM_Id, drr is empty and indexing it throws. This method
                // has no catch of its own, so the exception goes to the caller.
                DataRow[] drr = this.dt.Select("IM_Id='" + GvId + "'");
                int I = this.dt.Rows.IndexOf(drr[0]);
                this.dt.Rows.RemoveAt(I);

                // ImportRow appends the fresh row at the end, which is why the table is sorted
                // again below.
                this.dt.ImportRow(Ldt.Rows[0]);
            }

            // The table is sorted by IM_date, IM_Suffix and IM_InvNo. ToTable builds a new table
            // in that order, and dt is pointed at it so that search, totals and cursor restore use
            // the new order.
            DataView view = new DataView(dt);
            view.Sort = " IM_date Asc,IM_Suffix Asc, IM_InvNo Asc";
            dt = view.ToTable();
            dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            this.dataGridView1.DataSource = dt;
            Set_Color_CalculateTotal();


        }
        #endregion

        #region btnCosting_Click 
        /// <summary>
        /// Costing works per lot, so a Lot No must be typed first. The costing form then opens
        /// modally with that lot number.
        /// </summary>
        private void btnCosting_Click(object sender, EventArgs e)
        {
            if (txtBillNo.Text == "")
            {
                MessageBox.Show("Filter by Lot No. Enter Lot No.");
                txtBillNo.Focus();
                return;
            }
            frmCostingPrirotor ObjProcess1Manufacturing = new frmCostingPrirotor();
            ObjProcess1Manufacturing.LotNo = txtBillNo.Text.ToString();
            ObjProcess1Manufacturing.ShowDialog();
        }
        #endregion

        #region ITEM
        /// <summary>
        /// Places the item list relative to gbWork and sets its search mode from the INI key
        /// Common/ItemFilter, which is "false" by default.
        /// </summary>
        private void alstGrpItem_ShowList()
        {

            alstGrpItem.X_Axis = (gbWork.Location.X) + (260);
            alstGrpItem.Y_Axis = (gbWork.Location.Y) + (225);
            alstGrpItem.objCmp = Program.MyCmp2;
            alstGrpItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
        }

        /// <summary>
        /// Choosing an item reloads the grid at once, without checking FilterFlag.
        /// </summary>
        private void alstGrpItem_SelIndexChanged()
        {
            Fill_InvoiceGridView();
        }
        #endregion
        #endregion


    }

}
