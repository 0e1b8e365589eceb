/*
 * Shows a filtered list of debit notes and lets the user edit, delete or print them. FillGV reads
 * the period, the credit and debit accounts, the voucher-number text, the voucher flag and the
 * user from the controls, passes them to ObjDebitNoteDL.ReadAll_DataTable and binds the result to
 * the grid. The grid keeps a trailing row because AllowUserToAddRows is true; that row holds the
 * V_Amt total, and the loops that collect selections stop one row short of it. Column 0 works as a
 * selection mark holding 1 or 0, set by cell clicks and Select All, and read back through
 * Convert.ToBoolean. Edit and delete use either the marked rows or the current row, depending on
 * Program.oGlobal.CurrentRowFlag. Activated rebuilds the filters and reloads, except after an edit
 * or delete has left intRow and GvId set, when it only reloads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using ABM6_Account;
using ABM6_Item;
using ABM_6.MDI;
using ABM6_Voucher.DataLayer;
using ClassLibrary1;
using System.Data.OleDb;
using ABM_6.Reports.Master;

namespace ABM_6.Forms.Voucher
{
    public partial class frmDebitNoteList : Form
    {
        #region "Varibles"

        /// <summary>
        /// Set to "F" while Activated sets up the period and user controls, and to "T" afterwards.
        /// CmbUser_SelectedIndexChanged and amPeriod_PeriodChanged call FillGV only when it is "T",
        /// so filling the user combo does not run a query with half-set filters.
        /// </summary>
        string FilterFlag = "F";
        /// <summary>
        /// Shared text buffer for the error text built in every catch block and for the success
        /// message in Delete_Function.
        /// </summary>
        string LogMessage;
        /// <summary>
        /// Index of the grid row picked for edit or delete, or -1 when none is picked.
        /// Get_Selected_Invoices and the current-row branches of btnEdit_Click and btnDelete_Click
        /// set it. Activated treats intRow &gt;= 0 together with GvId &gt; 0 as the sign to reload
        /// the grid only, and then resets both.
        /// </summary>
        public int intRow = -1;
        public string SaveFlag = "Edit";
        public DateTime SDate = new DateTime();
        public DateTime EDate = new DateTime();
        /// <summary>
        /// Set by FillGV from amPeriod in yyyy-MM-dd form, just before the query, and passed to the
        /// data layer in that form.
        /// </summary>
        public string strSDate = "";
        public string strEDate = "";
        /// <summary>
        /// V_Id of the record picked for edit or delete. Delete_Function deletes this id.
        /// Print_Voucher and Print_VoucherList declare a local GvId that hides this field inside
        /// their loops.
        /// </summary>
        public long GvId = 0;
        /// <summary>
        /// Data-layer object built once per form instance from Program.MyCmp2 and Program.oGlobal.
        /// FillGV uses it to read the list and Delete_Function uses it to delete a record.
        /// </summary>
        DebitNoteDL ObjDebitNoteDL = new DebitNoteDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Holds the rows from the last FillGV and stays null until the first one. The search
        /// handlers use it as the source for filtering and for restoring the full list.
        /// </summary>
        DataTable dt = null;

        #endregion

        #region "Constructor"
        public frmDebitNoteList()
        {
            InitializeComponent();
        }
        #endregion

        #region "User defined functions"
        /// <summary>
        /// Rebuilds the grid columns through Weldano.AmiGridView.SetGridViewList for the
        /// "DebitNoteList" layout. The rest of the form needs column 0 as the selection column and
        /// needs columns named V_Id, V_VchNo and V_Amt.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                Weldano.AmiGridView.SetGridViewList("DebitNoteList", ref dataGridView1, "T");
                dataGridView1.AllowUserToDeleteRows = false;
                // With auto-generation off, binding dt does not add a column for each DataTable
                // column, so only the columns defined above appear.
                dataGridView1.AutoGenerateColumns = false;
                // Keeps one extra row after the data rows. FillGV writes the total into it, and
                // the selection, print and click code test for Rows.Count - 1 to leave it out.
                dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs one query with the current filters and rebinds the grid. It then writes the V_Amt
        /// sum into the trailing row and colours that row. Any failure, such as an account value
        /// that is not a number, is shown and logged by the catch, and the grid keeps whatever it
        /// last showed.
        /// </summary>
        public void FillGV()
        {
            try
            {
                int CreditAc = 0, DebitAc = 0;
                dt = new DataTable();
                DateTime dtStart = amPeriod.FromDate;
                strSDate = dtStart.ToString("yyyy-MM-dd");
                DateTime dtEnd = amPeriod.ToDate;
                strEDate = dtEnd.ToString("yyyy-MM-dd");
                // Both account ids are parsed as Int32 from the selected items of the two account
                // pickers. A value that does not parse throws before the query runs.
                CreditAc = Int32.Parse(alstCredit.SelectedItem.Value.ToString());
                DebitAc = Int32.Parse(alstDebit.SelectedItem.Value.ToString());
                long SalesManId = 0;
                // "User" is the first item that Fill_ComboUser adds, with id 0. While it is
                // showing, SalesManId stays 0. Otherwise the Value of the selected AmisysItem is
                // used.
                if (CmbUser.Text != "User")
                {
                    SalesManId = Convert.ToInt64(((AmisysItem)CmbUser.SelectedItem).Value);
                }

                string strVFrom = "0";
                string strVTo = "0";
                string vFrom = "";
                string vTo = "";
                // The voucher-number text may be a range "a-b", a single number or empty.
                // txtInvNo_KeyPress limits it to digits and at most one hyphen. Empty text sends
                // empty strings for both ends.
                if (txtInvNo.Text.ToString() != "")
                {
                    string strinvoice = txtInvNo.Text.ToString();
                    int iLen;
                    int iPos;
                    if (strinvoice.Contains("-"))
                    {
                        iLen = strinvoice.Length;
                        iPos = strinvoice.IndexOf("-");
                        // A part that is missing on either side of the hyphen stays "0". For
                        // example, "-30" gives from "0" and to "30". "30-" gives from "30" and to
                        // "0", which the swap below turns into "0" to "30".
                        if (iPos > 0)
                            strVFrom = strinvoice.Substring(0, iPos);
                        if (iLen != iPos + 1)
                            strVTo = strinvoice.Substring(iPos + 1);

                        string temp = "";
                        // The ends are swapped so the lower number always comes first. For
                        // example, "120-45" splits into "120" and "45". Since 120 > 45, the range
                        // sent is "45" to "120".
                        if (Int64.Parse(strVFrom) > Int32.Parse(strVTo))
                        {
                            temp = strVFrom;
                            strVFrom = strVTo;
                            strVTo = temp;
                        }
                        vFrom = strVFrom.ToString();
                        vTo = strVTo.ToString();
                    }
                    else
                    {
                        // A single number such as "5" becomes a range with both ends equal, "5" to
                        // "5".
                        strVFrom = txtInvNo.Text;
                        strVTo = txtInvNo.Text;
                        vFrom = strVFrom.ToString();
                        vTo = strVTo.ToString();
                    }
                }
                else
                {
                    vFrom = "";
                    vTo = "";
                }


                // dt is filled by reference with the period strings, the debit and credit account
                // ids, the voucher range, the raw voucher-flag text and the user id.
                ObjDebitNoteDL.ReadAll_DataTable(ref dt, strSDate, strEDate, DebitAc, CreditAc, vFrom, vTo, txtVchFlag.Text, SalesManId);
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;

                //..Begin  For tax cols and sum col
                if (dt.Rows.Count > 0)
                {
                    // Compute returns DBNull when no row has a V_Amt value. DBNull turns into an
                    // empty string, so the empty-string test skips writing the total in that case.
                    // The total goes into the grid's trailing row, not into dt.
                    if ((dt.Compute("Sum(V_Amt)", "")) != null && (dt.Compute("Sum(V_Amt)", "")).ToString() != "")
                    {
                        dataGridView1["V_Amt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(V_Amt)", "");
                    }
                }
                //..End  For tax cols and sum col

                //..Color the Last Row
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                // The last-row colours come from Program and are set even when dt has no rows. In
                // that case the trailing row is the only row.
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
        /// Raised by the debit-account picker when it opens its list. It places the popup 60 pixels
        /// right of gbWork and makes it 375 by 350 pixels. It reloads every account through
        /// ReadAllAccountByGroupNo with four empty arguments, mapping each account's name and id
        /// into an AmisysItem. The list is rebuilt each time it opens.
        /// </summary>
        private void alstDebit_ShowList()
        {
            try
            {
                alstDebit.X_Axis = this.gbWork.Location.X + 60;
                alstDebit.Y_Axis = this.gbWork.Location.Y + 0;
                alstDebit.W_Width = 375;
                alstDebit.H_Height = 350;

                List<ABM6_Account.Account> lstAccount = new List<ABM6_Account.Account>();
                lstAccount = Program.ObjAccountDL.ReadAllAccountByGroupNo("", "", "", "");
                List<AmisysItem> ldebit = new List<AmisysItem>();
                for (int i = 0; i < lstAccount.Count; i++)
                {
                    ldebit.Add(new AmisysItem(((baseAccount)lstAccount[i]).Name__AM_AccName, ((baseAccount)lstAccount[i]).Id__AM_AccId));
                }
                alstDebit.Items = ldebit;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "Events"

        /// <summary>
        /// Applies only the theme and the user-rights state. Column setup, filter defaults and the
        /// first load happen in frmDebitNoteList_Activated.
        /// </summary>
        private void frmDebitNoteList_Load(object sender, EventArgs e)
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
        /// Reloads on a period change only once Activated has finished setting up the filters.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Opens one debit note for editing. When CurrentRowFlag is "T", exactly one row must be
        /// marked in column 0. Otherwise the current row is used, and the trailing total row is
        /// refused without a message. GvId and intRow stay set after the child form opens, so the
        /// next activation of this form only reloads the grid.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int intSelRecs = 0;

                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // Fills intSelRecs with 0, 1 or 2, and fills GvId and intRow from the last
                    // marked row it saw.
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        // After a wrong selection count, every mark is cleared, the trailing row
                        // included. Focus then goes back to column 0 of the current row.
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
                        return;

                    // The trailing row holds the total rather than a record, so choosing it does
                    // nothing.
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["V_Id", intRow].Value.ToString());
                    }
                    else
                        return;
                }

                // intRow here comes from either branch above: the marked row or the current row.
                string strVchNo = dataGridView1["V_VchNo", intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  VchNo : " + strVchNo);
                frmDebitNoteNew f = new frmDebitNoteNew();
                f.SaveFlag = "Edit";
                f.DebitId = GvId;
                f.MdiParent = this.MdiParent;
                // Show raises the child's Load before it returns, so Fill_ControlsWithData runs
                // after the child's own load work.
                f.Show();
                f.Fill_ControlsWithData();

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
        /// Runs on every activation of this form, including returns from other MDI children. An
        /// activation that is not a return from edit or delete resets the columns, the period, the
        /// user and print choices and the With Address box, and reloads the grid.
        /// </summary>
        private void frmDebitNoteList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                this.CancelButton = this.btnCancel;

                // After an edit or a delete has picked a row, the grid is reloaded with the
                // filters as they stand. The markers are then cleared so that later activations do
                // the full reset again.
                if (intRow >= 0 && GvId > 0)
                {
                    FillGV();
                    intRow = -1;
                    GvId = 0;
                    return;
                }

                // Setup order matters here. FilterFlag is "F" while the columns, the period and
                // the user combo are set, so the combo's change handler does not query. It is
                // switched to "T" only just before the single FillGV.
                FilterFlag = "F";
                AddColumns();
                amPeriod.Period = "DATEWISE";
                // The first load covers four days back to one day ahead of now.
                amPeriod.FromDate = System.DateTime.Now.AddDays(-4);
                amPeriod.ToDate = System.DateTime.Now.AddDays(1);
                Fill_ComboUser();

                FilterFlag = "T";
                FillGV();
                Fill_ComboPrint();

                // Reads two settings from the company INI file. "Period" comes from section
                // "DebitNoteList" with default "D". "PeriodDays" comes from section
                // "frmDebitNoteList" with default "7". A PeriodDays value that is not an integer
                // makes int.Parse throw, which skips the rest of this setup.
                string strVal = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DebitNoteList", "Period", "D");
                int days = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "frmDebitNoteList", "PeriodDays", "7"));

                // "M" sets the period to Program.FromDate through Program.ToDate. It switches the
                // period control to DATEWISE and then to MONTHWISE, and selects the
                // "-------All-------" month. FillGV above already ran with the earlier window, and
                // nothing in this method reloads the grid after the period is reset here.
                if (strVal == "M")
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

                    string Month = System.DateTime.Now.Month.ToString();
                    string Year = System.DateTime.Now.Year.ToString();
                    int date = System.DateTime.Now.Day;

                    string StrDate;
                    // The start day is moved back by PeriodDays but never before the first of the
                    // month. With days = 7, the 20th gives "13/M/yyyy" and the 5th gives
                    // "01/M/yyyy". The string is day-first and is parsed in that exact order,
                    // whatever the current culture.
                    if (date > days)
                    {
                        // Day-first string, for example "13/6/2024" when days is 7 and today is
                        // the 20th.
                        StrDate = (date - days) + "/" + Month + "/" + Year;
                    }
                    else
                    {
                        StrDate = "01/" + Month + "/" + Year;
                    }

                    amPeriod.FromDate = DateTime.ParseExact(StrDate, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    amPeriod.ToDate = System.DateTime.Now;
                }

                // The context menu object on Program.oGlobal is shared. It is cleared and refilled
                // so its Edit, Delete and Print items call this form's handlers, then attached to
                // this grid.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", ABM_6.Properties.Resources.Edit, btnEdit_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", ABM_6.Properties.Resources.Delete, btnDelete_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print, btnPrint_Click);
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                amPeriod.Focus();
                chkWithAddress.Checked = true;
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
        /// The combo starts with the placeholder "User" with id 0, followed by one item per entry
        /// in Program.lstUser, each with that user's name and id. FillGV relies on the exact text
        /// "User" to tell the placeholder from a real user.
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
                // In DropDownList mode, setting Text selects the matching item and can raise
                // SelectedIndexChanged. That is why Activated calls this while FilterFlag is "F".
                this.CmbUser.Text = this.CmbUser.Items[0].ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Picks a record the same way btnEdit_Click does, with the same one-record rule and the
        /// same refusal of the trailing row. It deletes only after a Yes in the confirmation box.
        /// intRow and GvId stay set, so the next activation only reloads the grid.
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
                        return;

                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["V_Id", intRow].Value.ToString());
                    }
                    else
                        return;
                }

                // Only Yes and No can come back from a YesNo box, so these two cases cover every
                // answer.
                switch (MessageBox.Show("Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case System.Windows.Forms.DialogResult.Yes:
                        Delete_Function();
                        break;
                    case System.Windows.Forms.DialogResult.No:
                        Program.oGlobal.objLog.WriteLog("User selected No to delete the record.");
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
        /// <summary>
        /// Deletes the record in GvId, reports success and reloads the grid. If the delete throws,
        /// the message and reload are skipped and the error is shown and logged.
        /// </summary>
        public void Delete_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                ObjDebitNoteDL.Delete(GvId);
                LogMessage="Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                FillGV();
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
        /// KeyPreview is on for this form, so this handler sees key presses before the focused
        /// control does. Enter anywhere on the form reloads the grid.
        /// </summary>
        private void frmDebitNoteList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)(Keys.Escape))
                    this.CancelButton = btnCancel;
                if (e.KeyChar == (char)Keys.Enter)
                    FillGV();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reloads as soon as the credit-account choice changes. Unlike the user and period
        /// handlers, this one is not gated by FilterFlag.
        /// </summary>
        private void alstCredit_SelIndexChanged()
        {
            try
            {
                FillGV();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reloads as soon as the debit-account choice changes. Like the credit handler, it is not
        /// gated by FilterFlag.
        /// </summary>
        private void alstDebit_SelIndexChanged()
        {
            try
            {
                FillGV();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Manual reload using whatever the filter controls hold now.
        /// </summary>
        private void btnfilter_Click(object sender, EventArgs e)
        {
            try
            {
                FillGV();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Raised by the credit-account picker when it opens its list. It places the popup 470
        /// pixels right of gbWork and 30 pixels above it, 375 by 350 pixels. It loads the same full
        /// account list as the debit picker.
        /// </summary>
        private void alstCredit_ShowList()
        {
            try
            {
                alstCredit.X_Axis = this.gbWork.Location.X + 470;
                alstCredit.Y_Axis = this.gbWork.Location.Y - 30;
                alstCredit.W_Width = 375;
                alstCredit.H_Height = 350;

                List<ABM6_Account.Account> lstAccount = new List<ABM6_Account.Account>();
                lstAccount = Program.ObjAccountDL.ReadAllAccountByGroupNo("", "", "", "");
                List<AmisysItem> ldebit = new List<AmisysItem>();
                for (int i = 0; i < lstAccount.Count; i++)
                {
                    ldebit.Add(new AmisysItem(((ABM6_Account.baseAccount)lstAccount[i]).Name__AM_AccName, ((ABM6_Account.baseAccount)lstAccount[i]).Id__AM_AccId));
                }
                alstCredit.Items = ldebit;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void Print_Report()
        {
            try
            {
                long GvId = 0;
                List<long> Ids = new List<long>();

                for (int i = 0; i < ((dataGridView1.Rows.Count) - 1); i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            Ids.Add(long.Parse(dataGridView1["V_Id", i].Value.ToString())); 
                        }
                    }
                    else if (Convert.ToBoolean(dataGridView1[0, i].Value) == false)
                    {
                        GvId = Convert.ToInt64(dataGridView1["V_Id", i].Value.ToString());
                    }
                }

                //..( For single record )...................
                if (Ids.Count == 0)
                {
                    MessageBox.Show("Please Select Any Record To Print", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dataGridView1.Focus();
                    return;
                }

                Program.ObjVoucherDL.Delete_rpt_vouchers(Program.oGlobal.MacId);
                char WithAdress = 'Y';
                if (chkWithAddress.Checked == false)
                {
                    WithAdress = 'N';
                }

                for (int i = 0; i < Ids.Count; i++)
                {
                    long VouchId = long.Parse(Ids[i].ToString());
                    Program.ObjVoucherDL.InsertData_In_RPTVoucher(VouchId, "DEBIT", WithAdress);
                }

                string formName = "Voucher.rpt";
                rptViewerCustomer objRpt = new rptViewerCustomer();
                objRpt.ReportName = formName.ToString();
                objRpt.ReportPath = Program.oGlobal.RptPath;
                objRpt.ParameterFieldCount = 3;
                objRpt.item[0] = Program.oGlobal.MacId.ToString();
                objRpt.Show();
            }
            catch(Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Chooses the report by the exact text of cmbPrintList. "Print" prints the marked debit
        /// notes and "VouchersList" prints the voucher list. Any other text does nothing. The two
        /// strings must match those added in Fill_ComboPrint.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow gvrow = new DataGridViewRow();
                gvrow = dataGridView1.CurrentRow;
                string Opr = cmbPrintList.Text.ToString();
                if (Opr == "Print")
                {
                    Print_Voucher();
                }
                else if (Opr == "VouchersList")
                {
                    Print_VoucherList();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// By the time Click is raised, a CheckBox has already toggled Checked, so Checked holds
        /// the new state. Every row except the trailing total row gets 1 or 0, including rows the
        /// search has hidden. The print methods skip hidden rows themselves.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                int Rows;
                if (chkSelectAll.Checked == true)
                {
                    Rows = dataGridView1.Rows.Count;
                    for (int i = 0; i < Rows - 1; i++)
                    {
                        dataGridView1[0, i].Value =1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    Rows = dataGridView1.Rows.Count;
                    for (int i = 0; i < Rows - 1; i++)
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
        /// Every change of the voucher-flag text reloads the grid. This includes the text set by
        /// the selection popup in txtVchFlag_KeyDown.
        /// </summary>
        private void txtVchFlag_TextChanged(object sender, EventArgs e)
        {
            try
            {
                FillGV();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Any key pressed in the voucher-flag box opens a modal pick list filled from keyword
        /// group 23. The group number appears both as intKeyNo and as the FillList argument. For
        /// keys A to Z (KeyValue 65 to 90), the key name is passed as the list's starting text.
        /// </summary>
        private void txtVchFlag_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // For Other Textbox List without newlist
                frmList frmf = new frmList();
                frmf.strKeyCode = "VchFlag";
                frmf.intKeyNo = 23;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmf.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> OKeyword = new List<ABM6_Item.Keyword>();
                OKeyword = Program.ObjKeywordDL.FillList(23);

                //Fill Data 
                List<AmisysItem> lstall = new List<AmisysItem>();
                for (int i = 0; i < OKeyword.Count; i++)
                {
                    // Each item shows the keyword's KeyValue text and carries its GrpNo as the
                    // value. Only the text is copied back into the box below.
                    lstall.Add(new AmisysItem(OKeyword[i].KeyValue__Z_KeyValue, OKeyword[i].GrpNo__Z_GrpNo));
                }

                frmf.Myitems = lstall;
                frmf.X_Axis = this.gbWork.Location.X + 620;
                frmf.Y_Axis = this.gbWork.Location.Y - 30;
                frmf.W_Width = 300;
                frmf.H_Height = 350;
                frmf.ShowDialog();
                AmisysItem ldata = frmf.SelItem;
                // Setting the text raises TextChanged, which reloads the grid. The TAB that
                // follows moves focus to the next control.
                txtVchFlag.Text = ldata.Text;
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
        /// Allows only digits (codes 48 to 57) and backspace (8). A hyphen (45) is also allowed,
        /// but only while the text has none. So "12-" accepts more digits but refuses a second
        /// hyphen, which keeps the text in the form that FillGV splits on one hyphen.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtInvNo.Text.Contains("-"))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8))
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8) && (e.KeyChar != 45))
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
        /// When the search box is left empty, it gets its placeholder text back. The grid is then
        /// rebound to a fresh view over dt, which shows the whole last query result again.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text.Length.Equals(0))
                {
                    // Setting the placeholder raises TextChanged. The handler below skips the
                    // search for this exact text, so the string must stay identical in both
                    // places.
                    txtSerch.Text = "type what you looking";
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
        /// Any other text is passed, with the grid and dt, to Weldano.AmiGridView.Serch_New. The
        /// print loops test Visible, so rows hidden by the search are not printed.
        /// </summary>
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            if (txtSerch.Text != "type what you looking")
            {
                Weldano.AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }
        }
        /// <summary>
        /// Reloads on a user change only after Activated has finished filling the combo.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Adds the two print options and selects the first one. btnPrint_Click compares against
        /// these exact strings.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                this.cmbPrintList.Items.Clear();
                this.cmbPrintList.Items.Add("Print");
                this.cmbPrintList.Items.Add("VouchersList");
                this.cmbPrintList.Text = this.cmbPrintList.Items[0].ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Collects the V_Id of every marked and visible row, leaving out the trailing row, into a
        /// comma-separated list. For example, marked ids 7 and 12 give "7,12" once the final comma
        /// is cut. It then opens VouchersList1.rpt with three parameters: With Address as "Y" or
        /// "N", the id list, and the type "DEBIT". With no marked rows, a warning is shown instead.
        /// </summary>
        private void Print_VoucherList()
        {
            try
            {
                int rows = dataGridView1.Rows.Count;
                int SelectCnt = 0;
                string StrIds = "";

                for (int i = 0; i < (rows) - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            long GvId = 0;
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                GvId = long.Parse(dataGridView1["V_Id", i].Value.ToString());
                                StrIds = StrIds + GvId.ToString() + ",";
                                SelectCnt = SelectCnt + 1;
                            }
                        }
                    }
                }
                if (SelectCnt > 0)
                {
                    // SelectCnt > 0 guarantees at least one "id," pair, so removing the last
                    // character always removes a comma.
                    StrIds = StrIds.Substring(0, StrIds.Length - 1);

                    string withaddress = "Y";
                    if (chkWithAddress.Checked == false)
                    {
                        withaddress = "N";
                    }

                    rptViewer rvwr = new rptViewer();
                    rvwr.ReportName = "VouchersList1.rpt";
                    rvwr.ReportPath = Program.oGlobal.RptPath;
                    rvwr.DirectPrint = "F";

                    List<AmisysItem> lstparam = new List<AmisysItem>();
                    lstparam.Add(new AmisysItem("HeaderVisible", 0, withaddress, 0));
                    lstparam.Add(new AmisysItem("strIds1", 0, StrIds, 0));
                    lstparam.Add(new AmisysItem("StrType", 0, "DEBIT", 0));
                    rvwr.ParameterList = lstparam;

                    rvwr.Show();
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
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
        /// Collects the ids the same way as Print_VoucherList, for example "7,12". It then opens
        /// rptDebitNote.rpt with the same three parameters. With no marked rows, it shows a warning
        /// instead.
        /// </summary>
        private void Print_Voucher()
        {
            try
            {
                int rows = dataGridView1.Rows.Count;
                int SelectCnt = 0;
                string StrIds = "";

                for (int i = 0; i < (rows) - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            long GvId = 0;
                            GvId = long.Parse(dataGridView1["V_Id", i].Value.ToString());
                            StrIds = StrIds + GvId.ToString() + ",";
                            SelectCnt = SelectCnt + 1;
                        }
                    }
                }
                if (SelectCnt > 0)
                {
                    StrIds = StrIds.Substring(0, StrIds.Length - 1);

                    string withaddress = "Y";
                    if (chkWithAddress.Checked == false)
                    {
                        withaddress = "N";
                    }

                    rptViewer rvwr = new rptViewer();
                    rvwr.ReportName = "rptDebitNote.rpt";
                    rvwr.ReportPath = Program.oGlobal.RptPath;
                    rvwr.DirectPrint = "F";

                    List<AmisysItem> lstparam = new List<AmisysItem>();
                    lstparam.Add(new AmisysItem("HeaderVisible", 0, withaddress, 0));
                    lstparam.Add(new AmisysItem("strIds1", 0, StrIds, 0));
                    lstparam.Add(new AmisysItem("StrType", 0, "DEBIT", 0));
                    rvwr.ParameterList = lstparam;

                    rvwr.Show();
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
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
        /// Clears the customer, item, supplier and agent ids kept on Program.oGlobal. It then puts
        /// a new, not yet shown instance in Program.frmZDebditNoteList, because a form closed after
        /// Show is disposed and cannot be shown again.
        /// </summary>
        private void frmDebitNoteList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZDebditNoteList = new frmDebitNoteList();
        }
        /// <summary>
        /// Makes the grid editable only while the current cell is in column 0 of a data row. All
        /// other cells, and every cell of the trailing total row, stay read-only.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            int iRow = e.RowIndex;
            if (e.ColumnIndex == 0 && iRow != (dataGridView1.Rows.Count - 1))
                dataGridView1.ReadOnly = false;
            else
                dataGridView1.ReadOnly = true;  //Set all columns as read only
        }
        /// <summary>
        /// Counts marked rows, leaving out the trailing row, and stops as soon as it finds a second
        /// one. The count is therefore 0, 1 or 2. intID and the field intRow end at the last marked
        /// row seen. For example, with rows 2 and 5 marked it returns 2, with intRow 5 and the id
        /// of row 5. With only row 3 marked it returns 1 and row 3's id.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            //This procedure, get count of selected invloices & id of selected invoice
            try
            {
                //Check for no. of selected invoices
                int Nr = dataGridView1.Rows.Count;

                intSelRecs = 0;
                for (int i = 0; i < Nr - 1; i++)
                {                   
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        intID = long.Parse(dataGridView1["V_Id", i].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = i;
                        if (intSelRecs > 1)
                        {
                            return; //Exit if more than 1 invoice selected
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
        /// A click on any cell of a data row flips that row's column-0 mark between 1 and 0. The
        /// trailing total row is left alone. A value other than the text "1", null included, counts
        /// as unmarked and becomes 1.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if ((dataGridView1.Rows.Count) - 1 != dataGridView1.CurrentRow.Index)
            {
                if (dataGridView1[0, dataGridView1.CurrentRow.Index].Value != null && dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString() == "1")
                    dataGridView1[0, dataGridView1.CurrentRow.Index].Value = 0;
                else
                    dataGridView1[0, dataGridView1.CurrentRow.Index].Value = 1;
            }
        }
        #endregion

        private DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
    }
}
