/*
 * Lists expense vouchers in a grid, filtered by a date period, expense account, payment account,
 * voucher number or range, cheque number, voucher flag and user, and lets the user edit, delete or
 * print the rows chosen. Each filter change, the Filter button or Enter calls FillGV, which reads
 * the rows into the shared table dt, binds it and writes the amount total into the grid's last
 * row. Every row loop skips that last row, and only column 0, the tick column, can be edited.
 * Activated does a full setup on its first pass; when an edit has left intRow and GvId set, it
 * only refreshes the grid. FilterFlag stays "F" during setup so the combo handlers do not refresh
 * while the lists are still being filled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using ABM6_Account;
using ABM6_Voucher;
using ABM6_Item;
using Weldano;
using ABM6_Voucher.DataLayer;

namespace ABM_6.Forms.Voucher
{
    public partial class frmExpenseList : Form
    {
        /// <summary>
        /// Kept for callers; the edit form opened below gets its own "Edit" flag set directly.
        /// </summary>
        public string SaveFlag = "Edit";
        public DateTime SDate, EDate;
        /// <summary>
        /// FillGV writes the period bounds here as yyyy-MM-dd text before passing them to the data
        /// layer.
        /// </summary>
        public string strSDate, strEDate;
        /// <summary>
        /// Grid row of the voucher picked for edit or delete; -1 means none. Together with GvId it
        /// tells Activated to only refresh the grid rather than reset every filter.
        /// </summary>
        public int intRow = -1;
        /// <summary>
        /// Id (V_Id) of the voucher picked for edit or delete, or the last ticked row found by
        /// Get_Selected_Invoices.
        /// </summary>
        public long GvId;
        string LogMessage;
        /// <summary>
        /// "T" lets the combo and period change handlers call FillGV; Activated holds it at "F"
        /// while it fills the combos so filling them does not run a query for each item.
        /// </summary>
        string FilterFlag = "F";
        /// <summary>
        /// Holds the last query result; FillGV replaces it, and the search box and txtSerch_Leave
        /// filter or rebind this same table.
        /// </summary>
        DataTable dt = new DataTable();
        Expense ObjExpense = new Expense();
        /// <summary>
        /// Built once per form, with the company and global settings from Program, and used for
        /// both reading and deleting expenses.
        /// </summary>
        ExpenseDL ObjExpenseDL = new ExpenseDL(Program.MyCmp2, Program.oGlobal);
        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        public frmExpenseList()
        {
            InitializeComponent();
        }

        #region User Defined Function

        /// <summary>
        /// Rebuilds the grid columns from the "ExpenseList" grid layout; must run before FillGV
        /// binds data, since automatic column generation is turned off.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                // Clears the old columns so that calling this again on a later full activation
                // does not stack a second set.
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                Weldano.AmiGridView.SetGridViewList("ExpenseList", ref dataGridView1, "T");

                dataGridView1.AllowUserToDeleteRows = false;
                dataGridView1.AutoGenerateColumns = false;
                // The extra new row at the bottom is kept on purpose: FillGV writes the total into
                // it and every row loop stops one row before it.
                dataGridView1.AllowUserToAddRows = true;

            }
            catch (Exception Ex)
            {
                // Every handler in this form builds its error text the same way, from the form
                // name, the running method name, the exception message and its source, then shows
                // it and writes it to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the payment type combo with the accounts of the account group list sent to
        /// ReadAllAccountByGroupNo, each item carrying the account id as its value.
        /// </summary>
        public void fill_comboPaymentType()
        {
            try
            {
                cmbPymtType.Items.Clear();

                List<ABM6_Account.Account> items = new List<ABM6_Account.Account>(); ;

                items = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpCash.ToString() + "," + Program.oGlobal.GrpCash.ToString(), "", "", "");

                // "ALL" goes first with value 0, so FillGV sends 0 as the account code when no
                // single account is chosen.
                cmbPymtType.Items.Add(new Weldano.AmisysItem("ALL", 0));

                if (items.Count > 0)
                {
                    for (int i = 0; i < items.Count; i++)
                    { cmbPymtType.Items.Add(new Weldano.AmisysItem(items[i].Name__AM_AccName.ToString(), items[i].Id__AM_AccId)); }
                    // Selecting the first item only happens when accounts were found; with none,
                    // the combo holds just "ALL" and nothing is selected.
                    cmbPymtType.Text = cmbPymtType.Items[0].ToString();
                }
            }

            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reads the filters from the controls, queries the expense rows into a fresh dt and binds
        /// it to the grid, then puts the amount total in the last grid row and colours it.
        /// </summary>
        public void FillGV()
        {
            try
            {
                // A new table each time, so the search box and later prints always work on the
                // latest result.
                dt = new DataTable();
                int iCheque = 0;
                int iExpCode = 0;
                int iAccCode = 0;

                DateTime dtFrom = amPeriod.FromDate;
                // Dates go to the data layer as yyyy-MM-dd text, for example 5 March 2024 becomes
                // "2024-03-05".
                strSDate = dtFrom.ToString("yyyy-MM-dd");
                DateTime dtTo = amPeriod.ToDate;
                strEDate = dtTo.ToString("yyyy-MM-dd");

                // An empty cheque box sends 0; text that is not a whole number makes int.Parse
                // throw, and the catch below reports it without changing the grid.
                if (txtChqNo.Text != "")
                {
                    iCheque = int.Parse(txtChqNo.Text.ToString());
                }
                // The value of the selected item is used, so the "All" entry sends 0 and any other
                // entry sends its account id.
                if (cmbExpenseName.Text != "")
                {
                    iExpCode = int.Parse(((Weldano.AmisysItem)cmbExpenseName.SelectedItem).Value.ToString());
                }
                if (cmbPymtType.Text != "")
                {
                    iAccCode = int.Parse(((Weldano.AmisysItem)cmbPymtType.SelectedItem).Value.ToString());
                }

                long _Userid = 0;
                // "User" is the first entry Fill_ComboUser adds; while it is shown the user id
                // stays 0.
                if (CmbUser.Text != "User")
                    _Userid = ((AmisysItem)CmbUser.SelectedItem).Value;

                String strInv1 = "0";
                String strInv2 = "0";
                String strInvTemp1 = "";
                String strInvTemp2 = "";
                // Turns the voucher number box into a low and high bound; an empty box sends two
                // empty strings.
                if (txtInvNo.Text.ToString() != "")
                {
                    string strLTag = txtInvNo.Text.ToString();

                    // A range such as "12-5" is split at the first hyphen into "12" and "5", then
                    // swapped below so the bounds become "5" and "12".
                    if (strLTag.Contains("-"))
                    {
                        int L1 = strLTag.Length;
                        int P1 = strLTag.IndexOf("-");
                        // With nothing before the hyphen, as in "-7", the low bound stays "0",
                        // giving the range 0 to 7.
                        if (P1 > 0) strInv1 = strLTag.Substring(0, P1);
                        // With nothing after the hyphen, as in "7-", the high bound stays "0"; the
                        // swap below then gives the range 0 to 7.
                        if (L1 != (P1 + 1)) strInv2 = strLTag.Substring(P1 + 1);
                        string STmp = "";
                        // Puts the smaller number first so the data layer always gets the low
                        // bound before the high one.
                        if (long.Parse(strInv1) > int.Parse(strInv2))
                        {
                            STmp = strInv1;
                            strInv1 = strInv2;
                            strInv2 = STmp;
                        }
                        strInvTemp1 = strInv1.ToString();
                        strInvTemp2 = strInv2.ToString();
                    }
                    else
                    {
                        // A single number is sent as both bounds, so "15" looks up just voucher
                        // 15.
                        strInv1 = txtInvNo.Text;
                        strInv2 = txtInvNo.Text;
                        strInvTemp1 = strInv1.ToString();
                        strInvTemp2 = strInv2.ToString();
                    }
                }
                else
                {
                    strInvTemp1 = "";
                    strInvTemp2 = "";
                }

                // The result is written into dt through the ref parameter; txtVchFlag.Text is
                // passed as typed, so an empty box sends an empty flag.
                ObjExpenseDL.ReadAll_DataTable(ref dt, strSDate, strEDate, iExpCode, iAccCode, strInvTemp1, strInvTemp2, iCheque, txtVchFlag.Text, _Userid, 0);
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;

                // Binding the table shows its rows through the columns AddColumns set up; the
                // total row below is the grid's extra new row at the bottom.
                dataGridView1.DataSource = dt;
                if (dt.Rows.Count > 0)
                {
                    // Sum(V_Amt) comes back as DBNull when every amount is null, which gives empty
                    // text, so that case leaves the total cell blank.
                    if (dt.Compute("Sum(V_Amt)", "") != null && dt.Compute("Sum(V_Amt)", "").ToString() != "")
                    {
                        // The total goes into the V_Amt cell of the last grid row, for example
                        // rows of 100 and 250 show 350 there.
                        dataGridView1["V_Amt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(V_Amt)", "");
                    }
                }
                // The last row is coloured even when dt is empty, so it always marks where the
                // data ends.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the user combo from Program.lstUser, each item carrying the user id as its value,
        /// after a leading "User" entry with value 0.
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
                    { CmbUser.Items.Add(new Weldano.AmisysItem(Program.lstUser[i].User__UM_User.ToString(), Program.lstUser[i].ID__UM_Id)); }
                }
                // Selects the "User" entry, which FillGV reads as no user filter.
                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Program Defined Function

        /// <summary>
        /// Logs the start, applies the theme, then enables or disables controls through UserStatus
        /// according to the current user's rights.
        /// </summary>
        private void frmExpenseList_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the expense combo with the accounts of the direct and indirect expense groups;
        /// each value is the account detail id, which FillGV sends as the expense code.
        /// </summary>
        public void fill_ExpenseName()
        {
            try
            {
                cmbExpenseName.Items.Clear();

                List<ABM6_Account.Account> items = new List<ABM6_Account.Account>(); ;

                items = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpDirectExp + "," + Program.oGlobal.GrpInDirectExp, "", "", "");
                int intAllId = 0;
                // The "All" entry has value 0, so FillGV sends 0 when no single expense account is
                // chosen.
                cmbExpenseName.Items.Add(new Weldano.AmisysItem("-------   All   -------", Convert.ToInt32(intAllId)));
                if (items.Count > 0)
                {
                    for (int i = 0; i < items.Count; i++)
                    { cmbExpenseName.Items.Add(new Weldano.AmisysItem(items[i].Name__AM_AccName.ToString(), items[i].AccDetails.AccID__AD_AccId)); }

                    cmbExpenseName.Text = cmbExpenseName.Items[0].ToString();
                }
            }

            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the voucher picked in the grid in the expense entry form for editing.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");

                int intSelRecs = 0;
                // When CurrentRowFlag is "T", the choice is made through the tick column;
                // otherwise the current grid row is used.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    // Edit needs exactly one ticked row; with none or more than one, every tick is
                    // cleared and focus moves to the tick cell of the current row.
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                            dataGridView1[0, i].Value = 0;
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null) return;
                    // The last row is the total row, so clicking Edit while it is current does
                    // nothing.
                    if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index) { return; }
                    else { intRow = dataGridView1.CurrentRow.Index; GvId = long.Parse(dataGridView1["V_Id", intRow].Value.ToString()); }
                }
                // intRow comes either from the current row or from the last ticked row found by
                // Get_Selected_Invoices.
                string strVchNo = dataGridView1["V_VchNo", intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  VchNo : " + strVchNo);
                // intRow and GvId stay set after the edit form opens, so when this list is
                // activated again it only refreshes the grid and then clears both.
                frmExpenseNew  frm = new frmExpenseNew ();
                frm.SaveFlag = "Edit";
                frm.ExpenseId = GvId;
                
                frm.MdiParent = this.MdiParent;
                frm.Show();
                // The edit form loads its data after Show, once it has been shown as a child of
                // the same MDI parent.
                frm.Fill_ControlsWithData();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnok_Click(object sender, EventArgs e)
        {
            try
            {
                if (amPeriod.Period == "MONTHWISE")
                {
                    int monthNumber = Convert.ToInt32(amPeriod.Month);
                }
                else
                    if (amPeriod.Period == "DATEWISE")
                    {
                        SDate = amPeriod.FromDate;
                        strSDate = SDate.ToString("yyyy-dd-MM");
                        EDate = amPeriod.ToDate;
                        strEDate = EDate.ToString("yyyy-dd-MM");
                    }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void amPeriod_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Refreshes the grid when the period changes, but only after setup has set FilterFlag to
        /// "T".
        /// </summary>
        private void amPeriod_PeriodChanged()
        {
            try
            {
                if (FilterFlag == "T")
                {
                    FillGV();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Deletes the voucher picked in the grid after asking the user to confirm; rows are picked
        /// the same way as in btnEdit_Click.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");

                int intSelRecs = 0;

                // As with Edit, "T" means exactly one ticked row is needed; otherwise the current
                // row is used and the total row is ignored.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {

                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                            dataGridView1[0, i].Value = 0;
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null) return;
                    if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index) { return; }
                    else { intRow = dataGridView1.CurrentRow.Index; GvId = long.Parse(dataGridView1["V_Id", intRow].Value.ToString()); }
                }
                // Only Yes deletes; No just writes to the log.
                switch (MessageBox.Show("Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        Delete_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog("User selected No to delete the record.");
                        break;
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Deletes the voucher with id GvId through the data layer, reports success, then runs
        /// FillGV so the grid and total no longer show it.
        /// </summary>
        public void Delete_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                ObjExpenseDL.Delete(GvId);
                MessageBox.Show("Record Deleted Successfully.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog("Record Deleted Successfully.");

                FillGV();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// The three print choices here must match the text btnPrint_Click and Print_Voucher
        /// compare against to choose a report.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Print-Expense");
                cmbPrintList.Items.Add("Print-Expense2");
                cmbPrintList.Items.Add("VouchersList");
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs on every activation: the first time, or any time no edit is pending, it resets the
        /// period, filters, combos and context menu and loads the grid.
        /// </summary>
        private void frmExpenseList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                CancelButton = btnCancel;
                // Coming back after an edit started here, only the grid is refreshed so the
                // filters the user set are kept, then the pending row and id are cleared.
                if (intRow >= 0 && GvId > 0)
                {
                    FillGV();
                    intRow = -1;
                    GvId = 0;
                    return;
                }
                // Holds off the refreshes in the filter change handlers while the period and
                // combos are reset; FillGV is called once at the end instead.
                FilterFlag = "F";
                amPeriod.Period = "DATEWISE";
                amPeriod.FromDate = DateTime.Now.AddDays(-4);
                amPeriod.ToDate = DateTime.Now.AddDays(1);
                // Columns must exist before FillGV binds dt; the combos are filled next so FillGV
                // can read their selected items.
                AddColumns();
                fill_ExpenseName();
                Fill_ComboUser();
                fill_comboPaymentType();
                Fill_ComboPrint();
              
                // From here on, filter changes made by the user refresh the grid.
                FilterFlag = "T";


                // The company INI file sets how the first period is picked: "M" uses
                // Program.FromDate and Program.ToDate in month mode, anything else (default "D")
                // uses a span of PeriodDays days (default 7) within the current month.
                String strPeriod = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ExpenseList", "Period", "D");
                int iPeriod = int.Parse(ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ExpenseList", "PeriodDays", "7"));

                // The period is switched to "DATEWISE" and then to "MONTHWISE", with the whole
                // month list chosen, after the bounds are set; this order is kept as written.
                if (strPeriod == "M")
                {
                    amPeriod.FromDate = Program.FromDate;
                    amPeriod.ToDate = Program.ToDate;
                    amPeriod.Period = "DATEWISE";
                    amPeriod.Period = "MONTHWISE";
                    amPeriod.Month = "-------All-------";
                }
                else
                {
                    amPeriod.Period = "DATEWISE";
                    String strMonth = DateTime.Now.Month.ToString();
                    String strYear = DateTime.Now.Year.ToString();
                    int intDay = DateTime.Now.Day;
                    String strFromDate = "";
                    // Goes back iPeriod days only while that stays inside the current month; for
                    // example on day 20 with 7 days the start is day 13.
                    if (intDay > iPeriod)
                    {
                         // When the day is not larger than iPeriod, for example day 5 or day 7
                         // with 7 days, the else branch starts the period on the 1st of the month
                         // instead.
                         strFromDate = (intDay - iPeriod).ToString() + "/" + strMonth + "/" + strYear;
                    }
                    else
                    {
                        strFromDate = "01" + "/" + strMonth + "/" + strYear;
                    }
                    // The text is built day first and parsed as day first.
                    amPeriod.FromDate = DateTime.ParseExact(strFromDate, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    // The end of the period is now, so vouchers entered today are included.
                    amPeriod.ToDate = DateTime.Now;
                }


                // Loads the grid once with the filters just set, then applies user rights again,
                // since the combos and grid have changed.
                FillGV();
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                // The shared context menu is cleared and rebuilt on each full activation, so it
                // holds only this form's Edit, Delete and Print items before it is attached to the
                // grid.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", Properties.Resources.Edit, new System.EventHandler(btnEdit_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", Properties.Resources.Delete, new System.EventHandler(btnDelete_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Print", Properties.Resources.Print, new System.EventHandler(btnPrint_Click));
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                amPeriod.Focus();
                chkWithAddress.Checked = true;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// KeyPreview is on, so this handler sees keys typed in any control on the form.
        /// </summary>
        private void frmExpenseList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Esc (27) points CancelButton at Cancel, so the form's cancel key closes it.
                if (e.KeyChar == 27)
                {
                    CancelButton = btnCancel;
                }

                // Enter (13) reloads the grid from any control, using whatever filters are set.
                if (e.KeyChar == 13)
                {
                    FillGV();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void gbMain_Enter(object sender, EventArgs e)
        {

        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Refreshes the grid on each expense account change once setup has set FilterFlag to "T".
        /// </summary>
        private void cmbExpenseName_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    FillGV();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbPymtType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    FillGV();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads the grid with the current filters whatever FilterFlag holds.
        /// </summary>
        private void btnfilter_Click(object sender, EventArgs e)
        {
            try
            {
                FillGV();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

   
        private void button5_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Chooses the print routine by the text of the print combo.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow oRow = new DataGridViewRow();
                oRow = dataGridView1.CurrentRow;
                string sname = cmbPrintList.Text.ToString();

                // Both expense layouts go to Print_Voucher, which picks the report file;
                // "VouchersList" goes to Print_VoucherList.
                if (sname == "Print" || sname == "Print-Expense" || sname == "Print-Expense2")
                    Print_Voucher();
                else if (sname == "VouchersList")
                    Print_VoucherList();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        // Mehod for printing reports
        private void Print_Report()
        {
            // Collects the ids of the ticked rows that are visible, fills the voucher report table
            // for this machine and opens Voucher.rpt for it.
            try
            {
                long lngID;
                List<long> SelectedId = new List<long>();
                // Stops one row before the end so the total row is never read as a voucher.
                int sRow = dataGridView1.Rows.Count - 1;
                for (int i = 0; i < sRow; i++)
                {
                    // Only rows that are ticked and still visible are printed, so rows hidden by
                    // the search box are left out.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (dataGridView1.Rows[i].Visible == true)
                            SelectedId.Add(long.Parse(dataGridView1["V_Id", i].Value.ToString()));
                    }
                    else
                        lngID = Convert.ToInt64(dataGridView1["V_Id", i].Value.ToString());
                }
                if (SelectedId.Count == 0)
                {
                    MessageBox.Show("Please Select Any Record To Print", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dataGridView1.Focus();
                    return;
                }
                // Old report rows for this machine id are removed first, so the report shows only
                // this selection.
                Program.ObjVoucherDL.Delete_rpt_vouchers((long)Program.oGlobal.MacId);

                char cFlag = 'Y';
                // The with address box becomes the flag 'Y' or 'N' stored with each report row.
                if (chkWithAddress.Checked == false) { cFlag = 'N'; }
                for (int i = 0; i < SelectedId.Count; i++)
                {

                    long SaleId = long.Parse(SelectedId[i].ToString());
                    // Each chosen voucher is copied into the report table under the type
                    // "EXPENSE".
                    Program.ObjVoucherDL.InsertData_In_RPTVoucher(SaleId, "EXPENSE", cFlag);
                }

                String ReportName = "Voucher.rpt";



                Reports.Master.rptViewerCustomer obj = new Reports.Master.rptViewerCustomer();
                obj.ReportName = ReportName.ToString();
                obj.ReportPath = Program.oGlobal.RptPath;
                obj.ParameterFieldCount = 3;
                // The machine id is passed as the first report parameter, matching the rows
                // written above.
                obj.item[0] = Program.oGlobal.MacId.ToString();
                obj.Show();


            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        // Mehod for select all checkbox   
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                // Ticks (1) or clears (0) every row except the last, which holds the total.
                if (chkSelectAll.Checked == true)
                {
                    int sRow = dataGridView1.Rows.Count;
                    for (int i = 0; i < sRow - 1; i++)
                        dataGridView1[0, i].Value = 1;
                }
                else if (chkSelectAll.Checked == false)
                {
                    int sRow = dataGridView1.Rows.Count;
                    for (int i = 0; i < sRow - 1; i++)
                        dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {

        }

        /// <summary>
        /// Reloads the grid on each change of the flag text, including text set by the picker in
        /// txtVchFlag_KeyDown; this handler does not check FilterFlag.
        /// </summary>
        private void txtVchFlag_TextChanged(object sender, EventArgs e)
        {
            try
            {
                FillGV();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Any key pressed in the voucher flag box opens a pick list of keyword group 23, and the
        /// chosen keyword's text is written into the box.
        /// </summary>
        private void txtVchFlag_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem SelectedItem;
                MDI.frmList ofrmList = new MDI.frmList();

                ofrmList.strKeyCode = "VchFlag";
                ofrmList.intKeyNo = 23;

                // A letter key (A to Z, codes 65 to 90) is passed to the list as its starting
                // text; other keys open the list with no starting text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    ofrmList.InputText = Convert.ToString(e.KeyCode);



                List<ABM6_Item.Keyword> lstkeyval = new List<ABM6_Item.Keyword>();
                // Each keyword becomes a list item whose text is its value and whose value is its
                // group number.
                lstkeyval = Program.ObjKeywordDL.FillList(23);
                List<Weldano.AmisysItem> lstWeldanoItem = new List<AmisysItem>();
                for (int i = 0; i < lstkeyval.Count; i++)
                {
                    lstWeldanoItem.Add(new Weldano.AmisysItem(lstkeyval[i].KeyValue__Z_KeyValue, lstkeyval[i].GrpNo__Z_GrpNo));
                }

                ofrmList.Myitems = lstWeldanoItem;
                // The list is placed relative to the work group box, 640 pixels right of its left
                // edge and 30 above its top.
                ofrmList.X_Axis = gbWork.Location.X + 640;
                ofrmList.Y_Axis = gbWork.Location.Y - 30;
                ofrmList.W_Width = 300;
                ofrmList.H_Height = 350;
                // Shown modally, so SelItem is read only after the list has closed.
                ofrmList.ShowDialog();

                SelectedItem = (AmisysItem)((MDI.frmList)ofrmList).SelItem;

                // Setting the text raises TextChanged, which reloads the grid with the new flag.
                txtVchFlag.Text = SelectedItem.Text;
                
                // Moves focus to the next control so the flag is not edited again by the same
                // keystroke.
                SendKeys.Send("{TAB}");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void label7_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Lets only digits and backspace into the voucher number box, plus one hyphen to mark a
        /// range.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Once the text holds a hyphen, another hyphen is refused, so "12-5" can be typed
                // but "12-5-" cannot.
                if (txtInvNo.Text.Contains("-"))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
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
                    // Before any hyphen, key 45 (the hyphen) is allowed along with digits (48 to
                    // 57) and backspace (8).
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 45)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// When the search box is left empty, the placeholder text goes back in and the grid is
        /// bound again to the whole of dt.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
      
            try
            {
                // Only an empty box is reset; any search text stays and keeps the grid filtered.
                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";
                    // A fresh view of dt with no row filter shows every row of the last query.
                    DataView dv = new DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = dv;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Filters the grid by the search text through the shared grid helper, working on dt.
        /// </summary>
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            // The placeholder text is skipped, so setting it in txtSerch_Leave does not start a
            // search.
            if (txtSerch.Text != "type what you looking")
            Weldano.AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
        }

        /// <summary>
        /// Refreshes the grid when another user is chosen, once setup has set FilterFlag to "T".
        /// </summary>
        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    FillGV();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the voucher list report for the ticked visible rows, passing their ids as one
        /// comma separated text.
        /// </summary>
        private void Print_VoucherList()
        {
            try
            {
                int sRow = dataGridView1.Rows.Count;
                int TotalRecords = 0;
                string strIds = "";
                // The last row is left out because it holds the total, not a voucher.
                for (int i = 0; i < sRow - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            long lngID = 0;
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                lngID = long.Parse(dataGridView1["V_Id", i].Value.ToString());
                                strIds = strIds + lngID.ToString() + ",";
                                TotalRecords++;
                            }
                        }
                    }
                }

                if (TotalRecords <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Removes the trailing comma, for example ids 14 and 9 give "14,9," and then
                // "14,9"; the check above makes sure at least one id is there.
                strIds = strIds.Substring(0, strIds.Length - 1);
                string chk = "Y";
                // The with address box becomes the "HeaderVisible" report parameter, "Y" or "N".
                if (chkWithAddress.Checked == false) { chk = "N"; }

                Reports.Master.rptViewer ofrm = new Reports.Master.rptViewer();
                ofrm.ReportName = "VouchersList1.rpt";
                ofrm.ReportPath = Program.oGlobal.RptPath;
                ofrm.DirectPrint = "F";

                List<Weldano.AmisysItem> items = new List<Weldano.AmisysItem>();
                // The report receives three named parameters: the header flag, the id list under
                // "strIds1" and the type "EXPENSE".
                items.Add(new Weldano.AmisysItem("HeaderVisible", 0, chk, 0f));
                items.Add(new Weldano.AmisysItem("strIds1", 0, strIds, 0f));
                items.Add(new Weldano.AmisysItem("StrType", 0, "EXPENSE", 0f));
                ofrm.ParameterList = items;

                ofrm.Show();

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        // Method for report
        private void Print_Voucher()
        {
            // Opens the chosen expense voucher report for the ticked visible rows; ids, the
            // address flag and the parameters are built the same way as in Print_VoucherList.
            try
            {
              

                int sRow = dataGridView1.Rows.Count;
                int TotalRecords = 0;
                string strIds = "";
                for (int i = 0; i < sRow - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            long lngID = 0;
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                lngID = long.Parse(dataGridView1["V_Id", i].Value.ToString());
                                strIds = strIds + lngID.ToString() + ",";
                                TotalRecords++;
                            }
                        }
                    }
                }

                if (TotalRecords <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                strIds = strIds.Substring(0, strIds.Length - 1);
                string chk = "Y";
                if (chkWithAddress.Checked == false) { chk = "N"; }

                Reports.Master.rptViewer ofrm = new Reports.Master.rptViewer();
                // The report file follows the print combo text: "Print-Expense" uses
                // VoucherExpense.rpt and "Print-Expense2" uses VoucherExpense2.rpt.
                if (cmbPrintList.Text == "Print-Expense")
                {
                    ofrm.ReportName = "VoucherExpense.rpt";
                }
                else if (cmbPrintList.Text == "Print-Expense2")
                {
                    ofrm.ReportName = "VoucherExpense2.rpt";
                }
                ofrm.ReportPath = Program.oGlobal.RptPath;
                ofrm.DirectPrint = "F";

                List<Weldano.AmisysItem> items = new List<Weldano.AmisysItem>();
                items.Add(new Weldano.AmisysItem("HeaderVisible", 0, chk, 0f));
                items.Add(new Weldano.AmisysItem("strIds1", 0, strIds, 0f));
                items.Add(new Weldano.AmisysItem("StrType", 0, "EXPENSE", 0f));
                ofrm.ParameterList = items;

                ofrm.Show();

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #endregion

        /// <summary>
        /// Clears the global customer, item, supplier and agent selections when the list closes.
        /// </summary>
        private void frmExpenseList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;

            // A new instance is stored in Program.frmZExpenseList, because a form that has been
            // closed this way is disposed and cannot be shown again.
            Program.frmZExpenseList = new frmExpenseList();
        }

        /// <summary>
        /// Makes the grid editable only while the tick column (column 0) of a data row is current,
        /// so no other cell can be changed.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // The last row is the total row, so its tick cell stays read only too.
            if (e.ColumnIndex == 0 && e.RowIndex != dataGridView1.Rows.Count - 1)
            {
                dataGridView1.ReadOnly = false;
            }
            else
            {
                dataGridView1.ReadOnly = true;
            }

        }

        #region Program Defined Function

        /// <summary>
        /// Counts the ticked rows, all but the total row, and returns through the refs the count
        /// and the V_Id of the last ticked row found; intRow is set to that row.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                int sRow = dataGridView1.Rows.Count;

                intSelRecs = 0;
                // Starts at the top and leaves out the last row, which holds the total.
                for (int i = 0; i < sRow - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        intID = long.Parse(dataGridView1["V_Id", i].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = i;
                        // The scan stops at the second ticked row, because callers only need to
                        // tell none, one or more; for example with rows 2 and 5 ticked it stops at
                        // row 5 with a count of 2.
                        if (intSelRecs > 1)
                            break;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        /// <summary>
        /// A click anywhere in a data row flips its tick between 1 and 0, so rows can be picked
        /// without hitting the checkbox itself.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on the total row are ignored.
            if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index) { return; }
            // A value of "1" is cleared to 0; any other value, including an empty cell, becomes 1.
            if (dataGridView1[0, dataGridView1.CurrentRow.Index].Value != null && dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString() == "1")
                dataGridView1[0, dataGridView1.CurrentRow.Index].Value = 0;
            else
                dataGridView1[0, dataGridView1.CurrentRow.Index].Value = 1;
        }

    }
}
