/*
 * Lists credit-note vouchers in a grid, filtered by period, credit and debit account,
 * voucher-number range, voucher flag and user, and lets the user tick rows to edit, delete or
 * print them. FillGV is the one path that queries CreditNoteDL into the shared DataTable dt and
 * binds it; the activation, filter, delete and key handlers all call it. Column 0 holds 0/1 ticks,
 * and the last grid row carries the amount total, so row loops stop at Rows.Count - 1. FilterFlag
 * keeps change handlers from reloading during setup, and GvId with intRow carry the chosen record
 * from Edit or Delete to the next activation.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Weldano;
using System.Reflection;
using ABM_6.Reports.Master;
using ClassLibrary1;
using System.Linq;

namespace ABM_6.Forms.Voucher
{
    public partial class frmCreditNoteList : Form
    {
        #region Member Variables

        public DateTime SDate;
        public DateTime EDate;
        public string strSDate;
        public string strEDate;
        /// <summary>
        /// Id (V_Id) of the record chosen for edit or delete; Delete_Function deletes this id, and
        /// Activated treats a positive value together with intRow &gt;= 0 as a return from an edit
        /// or delete and resets both afterwards.
        /// </summary>
        public long GvId;

        /// <summary>
        /// "F" while Activated is assigning filter values, "T" afterwards; the credit, debit, user,
        /// period and Filter handlers reload only when it is "T", so setup does not fire several
        /// queries.
        /// </summary>
        string FilterFlag = "F";
        public string SaveFlag = "Edit";
        /// <summary>
        /// Grid row of the chosen record, -1 when none; btnEdit_Click reads V_VchNo from it, and
        /// Get_Selected_Invoices sets it to the ticked row.
        /// </summary>
        public int intRow = -1;
        /// <summary>
        /// Data layer for credit notes, built once per form instance from the program-wide company
        /// and global objects; it serves both the list query and the delete.
        /// </summary>
        ABM6_Voucher.DataLayer.CreditNoteDL ObjCreditNoteDL = new ABM6_Voucher.DataLayer.CreditNoteDL(Program.MyCmp2, Program.oGlobal);

        /// <summary>
        /// Table last loaded by FillGV; the search box filters it and txtSerch_Leave rebinds it
        /// unfiltered, so both work on the rows of the latest load.
        /// </summary>
        private DataTable dt;
        private string LogMessage;
        private DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();

        public frmCreditNoteList()
        {
            InitializeComponent();
        }

        #endregion Member Variables


        #region Instance Method

        /// <summary>
        /// Rebuilds the grid columns from the "CreditNoteList" layout held by AmiGridView; FillGV,
        /// the row handlers and printing address V_Amt, V_Id, V_VchNo and column 0 by name or
        /// index, so this must run before the first FillGV.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("CreditNoteList", ref dataGridView1, "T");

                dataGridView1.AllowUserToDeleteRows = false;
                // With AutoGenerateColumns off, binding dt fills only the columns the layout
                // defined instead of adding one per table column.
                dataGridView1.AutoGenerateColumns = false;
                // Keeps the trailing new row, which FillGV uses for the amount total and which
                // every row loop and click handler skips as the last row.
                dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception ex)
            {
                // Joins form name, method name, message and source into one line, shows it and
                // writes it to the exception log; every handler in this form reports failures this
                // way and then returns normally.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Reads the filter controls, turns the voucher-number box into a start and end number,
        /// loads matching credit notes into a fresh dt through CreditNoteDL, binds it and writes
        /// the amount total into the last grid row.
        /// </summary>
        public void FillGV() //  Read list
        {
            try
            {
                int iCrAcc = 0;
                int iDrAcc = 0;
                dt = new DataTable();
                // Dates go to the data layer as yyyy-MM-dd text.
                strSDate = amisysPeriod1.FromDate.ToString("yyyy-MM-dd");
                strEDate = amisysPeriod1.ToDate.ToString("yyyy-MM-dd");
                // Account ids are parsed from the picker item values; a failure here lands in the
                // catch below before binding, so the grid stays bound to the previous table.
                iCrAcc = int.Parse(alstCredit.SelectedItem.Value.ToString());
                iDrAcc = int.Parse(alstDebit.SelectedItem.Value.ToString());

                long UserID = 0;
                // The leading "User" entry added by Fill_ComboUser means no user filter, so UserID
                // stays 0.
                if (CmbUser.Text != "User")
                {
                    UserID = ((AmisysItem)(CmbUser.SelectedItem)).Value;
                }


                string s1 = "0", s2 = "0", strSerIds="", stREndIds="";
                // The text becomes a range: "105-120" gives 105 to 120, "120-105" is swapped to
                // the same range, a single "77" gives 77 to 77, and an empty box passes two empty
                // strings.
                if (txtInvNo.Text.ToString() != "")
                {
                    string s3 = txtInvNo.Text.ToString();
                    if (s3.Contains("-"))
                    {
                        int p = s3.Length; //get Length
                        int i = s3.IndexOf("-");
                        // With the dash first, as in "-50", s1 keeps its default "0", giving 0 to
                        // 50; with the dash last, as in "50-", s2 keeps "0" and the swap below
                        // turns it into 0 to 50.
                        if (i > 0)
                            s1 = s3.Substring(0, i);
                        if (p != (i + 1))
                            s2 = s3.Substring(i + 1, (p - (i + 1)));
                        string TempNo = "";
                        // Puts the smaller number first so the range runs upward.
                        if (long.Parse(s1) > int.Parse(s2))
                        {
                            TempNo = s1;
                            s1 = s2;
                            s2 = TempNo;
                        }
                        strSerIds = s1.ToString();
                        stREndIds = s2.ToString();
                    }
                    else
                    {
                        s1 = txtInvNo.Text;
                        s2 = txtInvNo.Text;
                        strSerIds = s1.ToString();
                        stREndIds = s2.ToString();
                    }
                }
                else
                {
                    strSerIds = "";
                    stREndIds = "";
                }
                // Fills dt by reference with rows matching the period, both account ids, the
                // number range, the voucher-flag text and the user id.
                ObjCreditNoteDL.ReadAll_DataTable(ref dt, strSDate, strEDate, iCrAcc, iDrAcc, strSerIds, stREndIds, txtVchFlag.Text, UserID);
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                // The total is written only when rows came back; it goes into V_Amt of the last
                // grid row, the trailing row kept by AllowUserToAddRows.
                if (dt.Rows.Count > 0)
                {
                    if (dt.Compute("Sum(V_Amt)", "") != null && dt.Compute("Sum(V_Amt)", "").ToString()!="")
                    {
                        dataGridView1["V_Amt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(V_Amt)", "");
                    }
                }
                // The last row gets the program's total-row colours whether or not a total was
                // written.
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

        /// <summary>
        /// Fills the user filter with a leading "User" item of value 0 followed by each entry of
        /// Program.lstUser, and selects the leading item so FillGV starts with no user filter.
        /// </summary>
        public void Fill_ComboUser() //  Read list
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

        #endregion Instance Method


        #region Events

        /// <summary>
        /// Logs the start, applies the theme and applies the current user's rights to the form;
        /// Activated repeats the theme and rights on every activation.
        /// </summary>
        private void frmCreditNoteList_Load(object sender, EventArgs e)
        {
            try
            {

                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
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
        /// Reloads on a period change once setup has finished.
        /// </summary>
        private void amisysPeriod1_PeriodChanged()
        {
            try
            {
                if (FilterFlag == "T")
                {
                    FillGV();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        // alstCredit
        private void alstCredit_ShowList()
        {
            // Runs when the credit picker opens: positions its drop-down relative to gbWork and
            // fills it with every account returned for four empty arguments, name as text and
            // account id as value; the list is read again on each opening.
            try
            {
                alstCredit.X_Axis = gbWork.Location.X + 440;
                alstCredit.Y_Axis = gbWork.Location.Y - 30;
                alstCredit.W_Width = 300;
                alstCredit.H_Height = 350;

                List<ABM6_Account.Account> AccountList = new List<ABM6_Account.Account>();
                AccountList = Program.ObjAccountDL.ReadAllAccountByGroupNo("", "", "", "");

                List<AmisysItem> myItems = new List<AmisysItem>();

                for (int i = 0; i < AccountList.Count; i++)
                {
                    myItems.Add(new AmisysItem(AccountList[i].Name__AM_AccName, AccountList[i].Id__AM_AccId));
                }
                alstCredit.Items = myItems;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        // alstDebit
        private void alstDebit_ShowList()
        {
            // Works like the credit picker with a different position: every account, name shown
            // and account id as value, re-read on each opening.
            try
            {
                alstDebit.X_Axis = gbWork.Location.X + 60;
                alstDebit.Y_Axis = gbWork.Location.Y;
                alstDebit.W_Width = 300;
                alstDebit.H_Height = 350;

                List<ABM6_Account.Account> AccountList = new List<ABM6_Account.Account>();
                AccountList = Program.ObjAccountDL.ReadAllAccountByGroupNo("", "", "", "");

                List<AmisysItem> myItems = new List<AmisysItem>();

                for (int i = 0; i < AccountList.Count; i++)
                {
                    myItems.Add(new AmisysItem(AccountList[i].Name__AM_AccName, AccountList[i].Id__AM_AccId));
                }
                alstDebit.Items = myItems;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Opens the chosen credit note in frmCreditNoteNew for editing. When
        /// Program.oGlobal.CurrentRowFlag is "T" the choice comes from ticks in column 0 and
        /// exactly one must be ticked; otherwise it is the current row, unless that is the last,
        /// totals row.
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
                    // Zero or several ticks: all ticks are cleared and focus returns to column 0
                    // of the current row.
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            this.dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    // No current row, or the current row is the totals row: nothing to edit.
                    if (dataGridView1.CurrentRow == null) { return; }
                    else if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
                    {
                        return;
                    }
                    else
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["V_Id",intRow].Value.ToString());
                    }
                }
                string pvString = "";
                // intRow was set either just above or by Get_Selected_Invoices; the voucher number
                // is read only for the log line.
                pvString = dataGridView1["V_VchNo", intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  VchNo : " + pvString);
                frmCreditNoteNew ObjNew = new frmCreditNoteNew();
                // GvId and intRow stay set, so the next activation of this list reloads with the
                // current filters instead of resetting them.
                ObjNew.SaveFlag = "Edit";
                ObjNew.CreditId = GvId;
                ObjNew.MdiParent = this.MdiParent;
                ObjNew.Show();
                // Called after Show, with SaveFlag and CreditId already assigned.
                ObjNew.Fill_ControlsWithData();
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
        /// Runs on every activation. If an edit or delete left a record id behind it only reloads
        /// with the current filters and clears the id; otherwise it resets every filter, loads,
        /// applies the period stored in the company INI file and rebuilds the shared context menu.
        /// </summary>
        private void frmCreditNoteList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // Makes Esc close the form through btnCancel.
                CancelButton = btnCancel;

                if (intRow >= 0 && GvId > 0)
                {
                    FillGV();
                    intRow = -1;
                    GvId = 0;
                    return;
                }
                // Filter handlers are held off while columns, users and the period are set, then
                // FillGV loads once with the window from four days ago to tomorrow.
                FilterFlag = "F";
                AddColumns(); 
                Fill_ComboUser();
                amisysPeriod1.Period = "DATEWISE";
                amisysPeriod1.FromDate = System.DateTime.Now.AddDays(-4);
                amisysPeriod1.ToDate = System.DateTime.Now.AddDays(+1);
                FilterFlag = "T";
                FillGV();
                Fill_ComboPrint();

                // Section this.Name of the company INI file holds Period ("D" by default) and
                // PeriodDays (7 by default); a non-numeric PeriodDays fails the parse and jumps to
                // the catch, skipping the menu setup below.
                string strperiod = INIAccess.INIRead(Program.oGlobal.CompanyIni, this.Name, "Period", "D");
                int PeriodDays = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, this.Name, "PeriodDays", "7"));
                // "M" shows the program's whole from/to range in month mode with the all-months
                // entry.
                if (strperiod == "M")
                {
                    amisysPeriod1.FromDate = Program.FromDate;
                    amisysPeriod1.ToDate = Program.ToDate;
                    amisysPeriod1.Period = "DATEWISE";
                    amisysPeriod1.Period = "MONTHWISE";
                    amisysPeriod1.Month = "-------All-------";
                }
                else
                {
                    amisysPeriod1.Period = "DATEWISE";
                    string sMonth = System.DateTime.Now.Month.ToString();
                    string sYear = System.DateTime.Now.Year.ToString();
                    int iDay = System.DateTime.Now.Day;
                    string sPDate;
                    // Otherwise the start is PeriodDays before today within the current month,
                    // clamped to the 1st: on day 20 with 7 days it is the 13th, on day 5 it is the
                    // 1st.
                    if (iDay > PeriodDays)
                    {
                        sPDate = (iDay - PeriodDays) + "/" + sMonth + "/" + sYear;
                    }
                    else
                    {
                        sPDate = "01/" + sMonth + "/" + sYear;
                    }
                    // sPDate is built day-first and is read in that exact order, whatever the
                    // current culture.
                    amisysPeriod1.FromDate = DateTime.ParseExact(sPDate, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    amisysPeriod1.ToDate = DateTime.Now;
                }

                // The context menu is shared through Program.oGlobal, so it is cleared and
                // refilled with this form's Edit, Delete and Print handlers before being attached
                // to the grid.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", ABM_6.Properties.Resources.Edit, btnEdit_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", ABM_6.Properties.Resources.Delete, btnDelete_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print, btnPrint_Click);
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                amisysPeriod1.Focus();
                chkWithAddress.Checked = true;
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
        /// Deletes the chosen credit note after a Yes/No prompt, picking the record as
        /// btnEdit_Click does: one tick in column 0 when CurrentRowFlag is "T", else the current
        /// non-total row.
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
                            this.dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null) { return; }
                    else if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
                    {
                        return;
                    }
                    else
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["V_Id",intRow].Value.ToString());
                    }
                }
                // Only Yes calls Delete_Function, which deletes the GvId set above.
                switch (MessageBox.Show("Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        Delete_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog("User selected No to delete the record.");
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
        /// Deletes record GvId through CreditNoteDL, confirms, and reloads the grid; a failure in
        /// the delete shows the error and skips the reload.
        /// </summary>
        public void Delete_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                ObjCreditNoteDL.Delete(GvId);
                MessageBox.Show("Record Deleted Successfully.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog("Record Deleted Successfully.");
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
        /// Closing raises FormClosed, which resets the shared selections and replaces the program's
        /// instance of this form.
        /// </summary>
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
        /// KeyPreview is on, so keys typed in child controls reach this handler too: Enter reloads
        /// the grid, Esc re-sets the cancel button.
        /// </summary>
        private void frmCreditNoteList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)27)
                {
                    CancelButton = btnCancel;
                }
                if (e.KeyChar == 13)
                {
                    FillGV();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        // alstCredit
        private void alstCredit_SelIndexChanged()
        {
            // Reloads when a credit account is picked, once setup has finished.
            try
            {
                if (FilterFlag == "T")
                {
                    FillGV();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        // alstDebit
        private void alstDebit_SelIndexChanged()
        {
            // Reloads when a debit account is picked, once setup has finished.
            try
            {
                if (FilterFlag == "T")
                {
                    FillGV();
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
        /// Reloads with the current filter values; before setup finishes it does nothing.
        /// </summary>
        private void btnfilter_Click(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    FillGV();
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
        /// The options must match the strings btnPrint_Click compares against; the first, "Print",
        /// is selected.
        /// </summary>
        public void Fill_ComboPrint() //  Read list
        {
            try
            {
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Print");
                cmbPrintList.Items.Add("VouchersList");
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sends the chosen print option to its method; any other text does nothing.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow Row;
                Row = this.dataGridView1.CurrentRow;
                string strTxt = cmbPrintList.Text.ToString();
                if (strTxt == "Print")
                {
                    Print_Voucher();
                }
                else if (strTxt == "VouchersList")
                {
                    Print_VoucherList();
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
        /// Sets the tick in column 0 to 1 or 0 on every row except the totals row, following the
        /// box's new state; rows that are not Visible are ticked too, though printing skips them.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkSelectAll.Checked == true)
                {
                    int RCount = dataGridView1.Rows.Count;
                    for (int i = 0; i < RCount - 1; i++)
                    {
                        this.dataGridView1[0, i].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    int RCount = dataGridView1.Rows.Count;
                    for (int i = 0; i < RCount - 1; i++)
                    {
                        this.dataGridView1[0, i].Value = 0;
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
        /// Reloads on every change of the voucher-flag text, including the change made by the
        /// picker in txtVchFlag_KeyDown; unlike the other filter handlers it does not check
        /// FilterFlag.
        /// </summary>
        private void txtVchFlag_TextChanged(object sender, EventArgs e)
        {
            try
            {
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
        /// Any key pressed in the voucher-flag box opens the keyword picker for keyword number 23
        /// instead of typing; a letter key A to Z (key values 65 to 90) is handed over as the
        /// picker's starting text.
        /// </summary>
        private void txtVchFlag_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem FItem;
                MDI.frmList FList = new MDI.frmList();
                FList.strKeyCode = "VchFlag";
                FList.intKeyNo = 23;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    FList.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> lstcmb = new List<ABM6_Item.Keyword>();
                // Builds the picker items from the keywords, each key value as text and its group
                // number as value.
                lstcmb = Program.ObjKeywordDL.FillList(23);
                List<AmisysItem> items = new List<AmisysItem>();
                for (int i = 0; i < lstcmb.Count; i++)
                {
                    items.Add(new AmisysItem(lstcmb[i].KeyValue__Z_KeyValue, lstcmb[i].GrpNo__Z_GrpNo));
                }
                FList.Myitems = items;
                FList.X_Axis = gbWork.Location.X + 600;
                FList.Y_Axis = gbWork.Location.Y - 30;
                FList.W_Width = 300;
                FList.H_Height = 350;
                // The picker is modal; the selected item's text replaces the box text, which
                // raises TextChanged and reloads when it differs, and the simulated Tab moves
                // focus to the next control.
                FList.ShowDialog();
                FItem = FList.SelItem;
                txtVchFlag.Text = FItem.Text;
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
        /// Restricts typed input to digits, backspace and a single dash, so the text keeps to the
        /// "n" or "n-m" forms FillGV splits; once the text holds a dash, another dash is refused.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtInvNo.Text.Contains("-"))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8) 
                    {
                        e.Handled = true;
                    }
                    else
                        e.Handled = false;
                }
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '-')
                    {
                        e.Handled = true;
                    }
                    else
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

        /// <summary>
        /// When the search box is left empty it shows the hint text again and rebinds the grid to
        /// an unfiltered view of dt.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";
                    DataView view = new DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = view;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            // The hint text is skipped so restoring it in txtSerch_Leave does not start a search;
            // any other text searches dt through AmiGridView.
            if (txtSerch.Text != "type what you looking")
            {
                AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }
        }

        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Reloads on user change once setup has finished; Fill_ComboUser runs while
                // FilterFlag is "F", so its selection does not reload.
                if (FilterFlag == "T")
                {
                    FillGV();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {

        }

        private void button5_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Prints the vouchers-list report for ticked rows that are Visible. Ids are joined with
        /// commas: ticks on ids 12 and 15 give "12,15," and the last comma is cut to give "12,15".
        /// With nothing ticked it stops with a message.
        /// </summary>
        private void Print_VoucherList()
        {
            try
            {
                int iCount = dataGridView1.Rows.Count;
                int iChkcount = 0;
                string stID = "";
                // Stops before the totals row; a row counts only when ticked and Visible.
                for (int i = 0; i < iCount - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            long SrchInvId = 0;
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                SrchInvId = long.Parse(dataGridView1["V_Id", i].Value.ToString());
                                stID = stID + SrchInvId.ToString() + ",";
                                iChkcount = iChkcount + 1;
                            }
                        }
                    }
                }
                if (iChkcount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                stID = stID.Substring(0, (stID.Length - 1));
                // "Y" or "N" from the With Address box goes to the report as HeaderVisible.
                string stHĐRVisibli = "Y";
                if (chkWithAddress.Checked == false)
                {
                    stHĐRVisibli = "N";
                }
                // The viewer opens non-modally with the report file from the program's report path
                // and DirectPrint "F"; StrType is "CREDIT" here.
                rptViewer frm = new rptViewer();
                frm.ReportName = "VouchersList1.rpt";
                frm.ReportPath = Program.oGlobal.RptPath;
                frm.DirectPrint = "F";
                List<AmisysItem> itm = new List<AmisysItem>();
                itm.Add(new AmisysItem("HeaderVisible", 0, stHĐRVisibli, 0));
                itm.Add(new AmisysItem("strIds1", 0, stID, 0));
                itm.Add(new AmisysItem("StrType", 0, "CREDIT", 0));
                frm.ParameterList = itm;
                frm.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Works like Print_VoucherList but with the credit-note report file: ids of ticked,
        /// Visible rows are joined with commas, the trailing comma removed, and passed with
        /// HeaderVisible and StrType "CREDIT".
        /// </summary>
        private void Print_Voucher()
        {
            try
            {
                int iCount = dataGridView1.Rows.Count;
                int iChkcount = 0;
                string stID = "";
                for (int i = 0; i < iCount - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            long SrchInvId = 0;

                            SrchInvId = long.Parse(dataGridView1["V_Id", i].Value.ToString());
                            stID = stID + SrchInvId.ToString() + ",";
                            iChkcount = iChkcount + 1;
                        }
                    }
                }
                if (iChkcount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                stID = stID.Substring(0, (stID.Length - 1));

                string stHĐRVisibli = "Y";
                if (chkWithAddress.Checked == false)
                {
                    stHĐRVisibli = "N";
                }
                rptViewer frm = new rptViewer();
                frm.ReportName = "rptCreditNote.rpt";
                frm.ReportPath = Program.oGlobal.RptPath;
                frm.DirectPrint = "F";
                List<AmisysItem> itm = new List<AmisysItem>();
                itm.Add(new AmisysItem("HeaderVisible", 0, stHĐRVisibli, 0));
                itm.Add(new AmisysItem("strIds1", 0, stID, 0));
                itm.Add(new AmisysItem("StrType", 0, "CREDIT", 0));
                frm.ParameterList = itm;
                frm.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the customer, item, supplier and agent selections held in Program.oGlobal and
        /// stores a fresh instance of this form in Program.frmZCreditNoteList for the next opening.
        /// </summary>
        private void frmCreditNoteList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;

            Program.frmZCreditNoteList = new frmCreditNoteList();
        }

        /// <summary>
        /// Lets only column 0 be edited, and only on rows other than the totals row, by switching
        /// the whole grid's ReadOnly as each cell is entered.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            int iRow = e.RowIndex;
            if (e.ColumnIndex == 0 && iRow != dataGridView1.Rows.Count - 1)
                dataGridView1.ReadOnly = false;
            else
                dataGridView1.ReadOnly = true;
        }

        #endregion Events

        /// <summary>
        /// Counts ticked rows in column 0, skipping the totals row, and for each tick sets intID to
        /// its V_Id and intRow to its index; it returns as soon as a second tick is found, so
        /// callers see 0, 1 or 2, and with no tick intID keeps its earlier value.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                int iCount = dataGridView1.Rows.Count;
                intSelRecs = 0;
                for (int i = 0; i < iCount - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        intID = long.Parse(dataGridView1["V_Id", i].Value.ToString());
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

        /// <summary>
        /// A click on any cell of a non-total row flips that row's tick between 1 and 0; an empty
        /// tick becomes 1.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // The totals row is left as it is.
            if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
            {
            }
            else
            {
                if (dataGridView1[0, dataGridView1.CurrentRow.Index].Value != null)
                {
                    if (dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString() == "1")
                    {
                        dataGridView1[0, dataGridView1.CurrentRow.Index].Value = 0;
                    }
                    else
                    {
                        dataGridView1[0, dataGridView1.CurrentRow.Index].Value = 1;
                    }
                }
                else
                {
                    dataGridView1[0, dataGridView1.CurrentRow.Index].Value = 1;
                }
            }
        }
    }
}
