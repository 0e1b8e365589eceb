/*
 * Lists journal vouchers for a date range, filtered by debit account, credit account, voucher
 * number or range, voucher flag and user, and lets the user edit, delete or print them. Each
 * filter change runs FillGV, which reads a DataTable through JournalDL, binds it to the grid and
 * writes the amount total into the grid's trailing blank row. Edit, delete and print take either
 * the checked rows in column 0 or the current row, depending on Program.oGlobal.CurrentRowFlag.
 * Activation does a full setup the first time and only a refresh when it returns from an edit.
 * Closing the form replaces the shared Program.frmZJournalList instance with a fresh one.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

using Weldano;
using ClassLibrary1;
using ABM6_Voucher;
using ABM6_Voucher.DataLayer;
using ABM6_Account;
using ABM6_Item;
using ABM_6.MDI;
using ABM_6.Reports.Master;
using ABM_6.Reports;



namespace ABM_6.Forms.Voucher
{
    public partial class frmGSTJournalList : Form
    {
        /// <summary>
        /// Last table loaded by FillGV. The search box filters it and the leave handler rebinds it,
        /// so it must stay the grid's source between refreshes.
        /// </summary>
        DataTable dt;

        public DateTime SDate;
        public DateTime EDate;
        /// <summary>
        /// FillGV writes the period bounds here as "yyyy-MM-dd" text, the form in which they are
        /// passed to ReadAll_DataTable.
        /// </summary>
        public string strSDate;
        public string strEDate;
        public int CreditId;
        public int DebitId;
        /// <summary>
        /// Id of the voucher picked for edit or delete. Together with intRow it tells the Activated
        /// handler whether the form is being re-entered after an action.
        /// </summary>
        public Int64 GvId;
        /// <summary>
        /// "F" while the form is being set up, so that filling the user combo and setting the
        /// period do not reload the grid through the handlers that check for "T".
        /// </summary>
        string FilterFlag = "F";
        public string SaveFlag = "Edit";
        /// <summary>
        /// Grid row of the picked voucher. -1 means no row is picked, which sends Activated down
        /// the full setup path.
        /// </summary>
        public int intRow = -1;

        /// <summary>
        /// Holds the most recent error text. Each catch block fills it before showing and logging
        /// it.
        /// </summary>
        string LogMessage;

        /// <summary>
        /// Data layer for journal vouchers, used for reading the list and for deleting.
        /// </summary>
        JournalDL ObjJournalDL = new JournalDL(Program.MyCmp2, Program.oGlobal);
        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();

        public frmGSTJournalList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clears the grid and rebuilds its columns from the "JournalList" layout through
        /// AmiGridView.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Columns.Clear();
                //to select through out row
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("JournalList", ref dataGridView1, "T");
                dataGridView1.AllowUserToDeleteRows = false;
                // With auto-generation off, only the columns set up by the layout are shown,
                // whatever extra fields the DataTable carries.
                dataGridView1.AutoGenerateColumns = false;
                // Keeps the blank new row at the bottom of the grid. FillGV writes the amount
                // total into it, and the loops in this form stop one row short of Rows.Count to
                // skip it.
                dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reads the filter controls, loads the matching journals into dt and binds them to the
        /// grid. It is the single refresh path that every filter handler calls.
        /// </summary>
        public void FillGV()
        {
            try
            {
                int Cid = 0;
                int Did = 0;
                dt = new System.Data.DataTable();

                //Date Filter
                DateTime FromDt = this.amPeriod.FromDate;
                strSDate = FromDt.ToString("yyyy-MM-dd");

                DateTime ToDt = this.amPeriod.ToDate;

                strEDate = ToDt.ToString("yyyy-MM-dd");
                // The debit and credit lookups must each have a selected item. An unselected
                // lookup makes this line throw, and the catch below then shows and logs the error.
                Cid = int.Parse(alstCredit.SelectedItem.Value.ToString());
                Did = int.Parse(alstDebit.SelectedItem.Value.ToString());

                Int64 lngUser = 0;

                // The first combo item is the "User" placeholder with value 0, so leaving it
                // selected keeps lngUser at 0.
                if (CmbUser.Text != "User")
                { lngUser = ((AmisysItem)CmbUser.SelectedItem).Value; }

                string SvchNo = "0";
                string EvchNo = "0";
                string StartVchNo = "";
                string EndVchNo = "";

                // Turns the voucher number box into a start and end number. An empty box passes
                // two empty strings, a single number passes the same number for both ends, and
                // "a-b" passes a range.
                if (txtInvNo.Text.ToString() != "")
                {
                    string StrInvno = txtInvNo.Text.ToString();


                    if (StrInvno.Contains("-"))
                    {
                        int length = StrInvno.Length;

                        int index = StrInvno.IndexOf("-");
                        // A leading hyphen leaves the start at "0". For example, "-50" gives the
                        // range 0 to 50.
                        if (index > 0)
                            SvchNo = StrInvno.Substring(0, index);

                        // A trailing hyphen leaves the end at "0". For example, "25-" gives 25 and
                        // 0, and the swap below turns that into 0 to 25.
                        if (length != index + 1)
                            EvchNo = StrInvno.Substring(index + 1);

                        string SwapNo = "";
                        // Puts the range in ascending order. For example, "120-100" becomes start
                        // 100 and end 120. Text that does not parse as a number throws here and is
                        // reported by the catch.
                        if (long.Parse(SvchNo) > int.Parse(EvchNo))
                        {
                            SwapNo = SvchNo;
                            SvchNo = EvchNo;
                            EvchNo = SwapNo;
                        }

                        StartVchNo = SvchNo.ToString();
                        EndVchNo = EvchNo.ToString();
                    }
                    else
                    {
                        SvchNo = txtInvNo.Text;
                        EvchNo = txtInvNo.Text;

                        StartVchNo = SvchNo.ToString();
                        EndVchNo = EvchNo.ToString();
                    }
                }
                else
                {
                    StartVchNo = "";
                    EndVchNo = "";
                }



                // The DataTable is passed by ref and filled by the data layer from the dates, the
                // account ids, the voucher number range, the flag text and the user id.
                ObjJournalDL.ReadAll_DataTable(ref dt, strSDate, strEDate, Did, Cid, StartVchNo, EndVchNo, txtVchFlag.Text, lngUser);


                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;


                if(dt.Rows.Count > 0)
                {
                    // Sum(V_Amt) comes back as DBNull when every amount is null, and DBNull turns
                    // into empty text, so the total is written only when it is a real value.
                    if (dt.Compute("Sum(V_Amt)", "") != null && dt.Compute("Sum(V_Amt)", "").ToString() != "")
                    {
                        // The last grid row is the blank new row, not a data row, so the total
                        // shows as a footer without changing dt.
                        dataGridView1["V_Amt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(V_Amt)", "");
                        }
                    }

                // The footer row is coloured even when dt is empty, because the blank new row is
                // always there.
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
        /// Opens the picked journal in frmGSTJournalNew for editing. When CurrentRowFlag is "T",
        /// exactly one checked row must be picked; otherwise the current row is used, unless it is
        /// the footer row.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   " + "Start.");
                int MarkSelect = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref MarkSelect, ref GvId);
                    // Get_Selected_Invoices stops counting at two, so any count other than 1 means
                    // zero or several checked rows. All check marks are then cleared so the user
                    // can start the choice again.
                    if (MarkSelect > 1 || MarkSelect == 0)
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
                    else
                    {
                        // The footer row has no V_Id, so a current row at the bottom is ignored.
                        if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                        {
                            intRow = dataGridView1.CurrentRow.Index;
                            GvId = long.Parse(dataGridView1["V_Id", intRow].Value.ToString());
                        }
                        else
                        {
                            return;
                        }
                    }
                }

                // intRow was set either by Get_Selected_Invoices or just above, so it points at
                // the same row as GvId.
                string VchNo = dataGridView1["V_VchNo", intRow].Value.ToString();

                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  VchNo : " + VchNo);

                frmGSTJournalNew newFrm = new frmGSTJournalNew();
                // Edit mode and the journal id are set before Show, and the controls are filled
                // after it. intRow and GvId stay set, so the next Activated call on this list only
                // refreshes the grid.
                newFrm.SaveFlag = "Edit";
                newFrm.JournalId = GvId;
                newFrm.MdiParent = this.MdiParent;
                newFrm.Show();
                newFrm.Fill_ControlsWithData();
                newFrm.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   " + "End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Deletes the picked journal after a Yes/No prompt. The voucher is picked by the same
        /// rules as in btnEdit_Click: one checked row when CurrentRowFlag is "T", otherwise the
        /// current row other than the footer.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   " + "Start.");
                int MarkSelect = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref MarkSelect, ref GvId);
                    if (MarkSelect > 1 || MarkSelect == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        // A list with no row left has no current row to go back to.
                        if (dataGridView1.CurrentRow != null)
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
                    else
                    {
                        if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                        {
                            intRow = dataGridView1.CurrentRow.Index;
                            GvId = long.Parse(dataGridView1["V_Id", intRow].Value.ToString());
                        }
                        else
                        {
                            return;
                        }
                    }
                }

                DialogResult D = MessageBox.Show("Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                // Any answer other than Yes or No falls through and only the End line is logged,
                // although a Yes/No box gives just those two results.
                switch (D)
                {
                    case DialogResult.Yes:
                        {
                            Delete_Function();
                            break;
                        }
                    case DialogResult.No:
                        {
                            Program.oGlobal.objLog.WriteLog("User selected No to delete the record.");
                            break;
                        }
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   " + "End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Deletes the voucher in GvId through JournalDL and reloads the grid. If the delete
        /// throws, the catch reports it and the reload is skipped.
        /// </summary>
        public void Delete_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                ObjJournalDL.Delete(GvId);

                MessageBox.Show("Record Deleted Successfully.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog("Record Deleted Successfully.");
                // Refreshing clears the grid, but GvId and intRow stay set. The next activation
                // therefore takes the refresh-only path, which then resets both.
                FillGV();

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
        /// The item texts "Print" and "VouchersList" are the exact strings btnPrint_Click compares
        /// against, so renaming one here means changing it there as well.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                this.cmbPrintList.Items.Clear();
                this.cmbPrintList.Items.Add("Print");
                this.cmbPrintList.Items.Add("VouchersList");
                // Shows "Print" by default. The combo uses DropDownList style, so its text always
                // matches one of these two items.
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
        /// Runs on every activation of the form. Coming back after an edit or delete, with intRow
        /// and GvId set, it only reloads the grid and clears the pick. Otherwise it rebuilds
        /// columns, combos, the default period and the shared context menu, then loads the grid.
        /// </summary>
        private void frmGSTJournalList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   " + "Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                if (intRow >= 0 && GvId > 0)
                {
                    FillGV();
                    intRow = -1;
                    GvId = 0;
                }
                else
                {
                    // FilterFlag stays "F" until the user combo is filled, so its
                    // SelectedIndexChanged handler does not run FillGV with half-built filters.
                    // FillGV is run once by itself further down.
                    FilterFlag = "F";
                    this.CancelButton = btnCancel;

                    AddColumns();

                    amPeriod.Period = "DATEWISE";
                    amPeriod.FromDate = DateTime.Now.AddDays(-4);
                    amPeriod.ToDate = DateTime.Now.AddDays(1);

                    Fill_ComboUser();

                    FilterFlag = "T";
                    Fill_ComboPrint();

                    // Two company INI settings under "JournalList" choose the default period.
                    // "Period" is "M" for month-wise, and anything else, "D" when missing, is
                    // date-wise. "PeriodDays" gives the day count and defaults to 7.
                    string PeriodDays = INIAccess.INIRead(Program.oGlobal.CompanyIni, "JournalList", "Period", "D");
                    int DefaultPerioDays = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "JournalList", "PeriodDays", "7"));

                    if (PeriodDays == "M")
                    {
                        // Month-wise takes the program's from and to dates and the "All" month
                        // entry, which is set only after the mode has been switched to MONTHWISE.
                        amPeriod.FromDate = Program.FromDate;
                        amPeriod.ToDate = Program.ToDate;

                        amPeriod.Period = "DATEWISE";
                        amPeriod.Period = "MONTHWISE";
                        amPeriod.Month = "-------All-------";
                    }
                    else
                    {
                        amPeriod.Period = "DATEWISE";
                        string month = DateTime.Now.Month.ToString();
                        string year = DateTime.Now.Year.ToString();
                        int DD = DateTime.Now.Day;
                        string Dt;
                        // The start date stays within the current month. For example, on day 20
                        // with PeriodDays 7 it becomes the 13th, and on day 5 it becomes the 1st.
                        if (DD > DefaultPerioDays)
                        {
                            Dt = (DD - DefaultPerioDays).ToString() + "/" + month + "/" + year;
                        }
                        else
                        {
                            Dt = "01/" + month + "/" + year;
                        }
                        // The text was built as day/month/year without zero padding, such as
                        // "13/3/2024", which is why the pattern is "d/M/yyyy" with the invariant
                        // culture.
                        amPeriod.FromDate = DateTime.ParseExact(Dt, "d/M/yyyy", CultureInfo.InvariantCulture);
                        amPeriod.ToDate = DateTime.Now;
                    }
                    FillGV();

                    // The context menu is a single global strip, so it is cleared and refilled
                    // with this form's handlers before being attached to the grid.
                    Program.oGlobal.CMenuStrip.Items.Clear();
                    Program.oGlobal.CMenuStrip.Items.Add("&Edit", ABM_6.Properties.Resources.Edit, btnEdit_Click);
                    Program.oGlobal.CMenuStrip.Items.Add("&Delete", ABM_6.Properties.Resources.Delete, btnDelete_Click);
                    Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print, btnPrint_Click);
                    dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;

                    amPeriod.Focus();

                    chkWithAddress.Checked = true;
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   " + "End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills the user filter with a "User" entry of value 0 first, then one entry per
        /// Program.lstUser record, holding the user name and id. The placeholder is selected at the
        /// end.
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
                // Selecting the placeholder can fire SelectedIndexChanged. During setup FilterFlag
                // is "F", so that does not reload the grid.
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
        /// Applies the theme and the user rights when the form first loads. The grid setup itself
        /// is done in the Activated handler.
        /// </summary>
        private void frmGSTJournalList_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   " + "Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);



                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   " + "End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads the grid after a period change, but only after setup has set FilterFlag to "T".
        /// </summary>
        private void amPeriod_PeriodChanged()
        {
            try
            {
                if (FilterFlag == "T")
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
        /// KeyPreview is on, so this sees keys from every control. Enter reloads the grid from any
        /// field, and Escape makes sure btnCancel is the form's cancel button.
        /// </summary>
        private void frmGSTJournalList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Escape)
                {
                    this.CancelButton = btnCancel;
                }
                if (e.KeyChar == (char)Keys.Enter)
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
        /// Runs when the debit lookup opens. It places the popup relative to gbWork and fills it
        /// with all accounts, reading them again each time. The four empty strings are passed as
        /// the group filters.
        /// </summary>
        private void alstDebit_ShowList()
        {
            try
            {
                alstDebit.X_Axis = gbWork.Location.X + 450;
                alstDebit.Y_Axis = gbWork.Location.Y - 30;
                alstDebit.W_Width = 300;
                alstDebit.H_Height = 350;
                List<ABM6_Account.Account> lstAcc = new List<ABM6_Account.Account>();
                lstAcc = Program.ObjAccountDL.ReadAllAccountByGroupNo("", "", "", "");

                List<AmisysItem> items = new List<AmisysItem>();
                for (int i = 0; i < lstAcc.Count; i++)
                {
                    items.Add(new AmisysItem(lstAcc[i].Name__AM_AccName, lstAcc[i].Id__AM_AccId));
                }
                alstDebit.Items = items;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Choosing a debit account reloads the grid at once. Unlike the user and period handlers,
        /// it does not check FilterFlag.
        /// </summary>
        private void alstDebit_SelIndexChanged()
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

        private void alstCredit_SelIndexChanged()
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
        /// Does the same as alstDebit_ShowList for the credit lookup, with its own popup position
        /// and width.
        /// </summary>
        private void alstCredit_ShowList()
        {
            try
            {
                alstCredit.X_Axis = gbWork.Location.X + 60;
                alstCredit.Y_Axis = gbWork.Location.Y;
                alstCredit.W_Width = 375;
                alstCredit.H_Height = 350;
                List<ABM6_Account.Account> lstAcc = new List<ABM6_Account.Account>();
                lstAcc = Program.ObjAccountDL.ReadAllAccountByGroupNo("", "", "", "");

                List<AmisysItem> items = new List<AmisysItem>();
                for (int i = 0; i < lstAcc.Count; i++)
                {
                    items.Add(new AmisysItem(lstAcc[i].Name__AM_AccName, lstAcc[i].Id__AM_AccId));
                }
                alstCredit.Items = items;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnfilter_Click(object sender, EventArgs e)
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

        private void button2_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Sends the print to the single-voucher report or the vouchers list, based on the text of
        /// cmbPrintList. Any other text does nothing.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow gr = new DataGridViewRow();
                gr = dataGridView1.CurrentRow;
                string flag = cmbPrintList.Text.ToString();

                if (flag == "Print")
                {
                    Print_Voucher();
                }
                else if (flag == "VouchersList")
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
        /// Prints the checked, visible rows through Voucher.rpt. It clears this machine's report
        /// rows, inserts one row per voucher with the "JOURNAL" type and the address flag, then
        /// opens the viewer with the machine id as its first parameter.
        /// </summary>
        private void Print_Report()
        {
            try
            {
                Int64 CurrentRowId = 0;
                List<Int64> list = new List<Int64>();
                // Stops one short to skip the footer row.
                int cnt = dataGridView1.Rows.Count - 1;
                for (int i = 0; i < cnt; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        // Rows hidden by the search filter are skipped, even when they are
                        // checked.
                        if (dataGridView1.Rows[i].Visible)
                        {
                            list.Add(long.Parse(dataGridView1["V_Id", i].Value.ToString()));
                        }
                    }
                    else
                    {
                        CurrentRowId = Convert.ToInt64(dataGridView1["V_Id", i].Value.ToString());
                    }
                }

                if (list.Count == 0)
                {
                    MessageBox.Show("Please Select Any Record To Print", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dataGridView1.Focus();
                    return;
                }
                // The report rows are keyed by the machine id, so clearing them first keeps
                // vouchers from an earlier print on this machine out of the report.
                Program.ObjVoucherDL.Delete_rpt_vouchers(Program.oGlobal.MacId);

                char chkTransSheet = 'Y';
                if (chkWithAddress.Checked == false)
                {
                    chkTransSheet = 'N';
                }

                for (int i = 0; i < list.Count; i++)
                {
                    Int64 V_Id = long.Parse(list[i].ToString());
                    Program.ObjVoucherDL.InsertData_In_RPTVoucher(V_Id, "JOURNAL", chkTransSheet);
                }

                string RptName = "Voucher.rpt";
                rptViewerCustomer RptView = new rptViewerCustomer();
                RptView.ReportName = RptName.ToString();
                RptView.ReportPath = Program.oGlobal.RptPath;
                RptView.ParameterFieldCount = 3;
                RptView.item[0] = Program.oGlobal.MacId.ToString();
                RptView.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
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

        /// <summary>
        /// Sets the check column on every data row to match the Select All box. Rows hidden by the
        /// search are checked too, but the print routines leave them out because they test Visible.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                int total;
                if (chkSelectAll.Checked)
                {
                    total = dataGridView1.Rows.Count;
                    // Rows.Count includes the blank footer row, so the loop stops at total - 1.
                    for (int i = 0; i < total - 1; i++) // grid last row is blank
                    {
                        dataGridView1[0, i].Value = true;
                    }
                }
                else if (!chkSelectAll.Checked)
                {
                    total = dataGridView1.Rows.Count;
                    for (int i = 0; i < total - 1; i++)  // grid last row is blank
                    {
                        dataGridView1[0, i].Value = false;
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

        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
        }

        private void label2_Click(object sender, EventArgs e)
        {

        }

        private void alstDebit_Load(object sender, EventArgs e)
        {

        }

        private void label5_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The list reloads whenever the flag text changes, including when txtVchFlag_KeyDown
        /// writes the value picked in the dialog.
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
        /// Any key pressed in the flag box opens a modal frmList picker over keyword group 23,
        /// placed relative to gbWork. The chosen keyword text replaces the box text, and focus
        /// moves on with a Tab.
        /// </summary>
        private void txtVchFlag_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                frmList frm = new frmList();
                frm.strKeyCode = "VchFlag";
                frm.intKeyNo = 23;
                // Key values 65 to 90 are the letters A to Z. Only those seed the picker's search
                // text with the key pressed, so other keys open it with no search text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }
                List<Keyword> lstKeyword = new List<Keyword>();
                lstKeyword = Program.ObjKeywordDL.FillList(23);
                List<AmisysItem> items = new List<AmisysItem>();
                for (int i = 0; i < lstKeyword.Count; i++)
                {
                    // The keyword text is shown in the list, and its group number is kept as the
                    // item value.
                    items.Add(new AmisysItem(lstKeyword[i].KeyValue__Z_KeyValue, (long)lstKeyword[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = items;
                frm.X_Axis = gbWork.Location.X + 620;
                frm.Y_Axis = gbWork.Location.Y;
                frm.W_Width = 300;
                frm.H_Height = 350;
                frm.ShowDialog();
                AmisysItem refItem = frm.SelItem;
                txtVchFlag.Text = refItem.Text;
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
        /// Limits the voucher number box to digits, backspace (char 8) and one hyphen. Once the
        /// text holds a hyphen, another one is rejected, which keeps the format FillGV parses as a
        /// range.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtInvNo.Text.Contains("-"))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8))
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8) && e.KeyChar != '-')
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
        /// When the search box is left empty, it puts back the hint text and rebinds the whole of
        /// dt, which removes any search filter.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text.Length.Equals(0))
                {
                    // Setting the hint fires TextChanged. That handler skips the search when the
                    // text equals this hint, so both places must use the same string.
                    txtSerch.Text = "type what you looking";
                    DataView dv = new DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = dv;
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
            if (txtSerch.Text != "type what you looking")
            {
                // AmiGridView.Serch_New gets the grid, the box and dt by ref, so the search works
                // on the table FillGV last loaded.
                AmiGridView.Serch_New(ref this.dataGridView1, ref this.txtSerch, ref this.dt);
            }
        }

        /// <summary>
        /// Reloads the grid for the chosen user once setup has set FilterFlag to "T".
        /// </summary>
        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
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
        /// Builds a comma-separated list of the checked, visible voucher ids and opens
        /// VouchersList1.rpt with it. The header flag comes from chkWithAddress and the type is
        /// "JOURNAL".
        /// </summary>
        private void Print_VoucherList()
        {
            try
            {
                int CheckedCount = dataGridView1.Rows.Count;
                int intSelRecs = 0;

                string selIds = "";
                for (int i = 0; i < CheckedCount - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible)
                        {
                            Int64 intID = 0;
                            if (dataGridView1.Rows[i].Visible)
                            {
                                intID = long.Parse(dataGridView1["V_Id", i].Value.ToString());
                                selIds = selIds + intID.ToString() + ",";
                                intSelRecs = intSelRecs + 1;
                            }
                        }
                    }
                }

                // With nothing checked the list stays empty. The check here returns before
                // Substring could be called on an empty string.
                if (intSelRecs <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Drops the trailing comma. For example, ids 12 and 15 give "12,15," and then
                // "12,15".
                selIds = selIds.Substring(0, selIds.Length - 1);

                string chkHeader = "Y";
                if (chkWithAddress.Checked == false)
                {
                    chkHeader = "N";
                }

                rptViewer RptView = new rptViewer();
                RptView.ReportName = "VouchersList1.rpt";
                RptView.ReportPath = Program.oGlobal.RptPath;
                RptView.DirectPrint = "F";

                List<AmisysItem> item = new List<AmisysItem>();
                item.Add(new AmisysItem("HeaderVisible", 0, chkHeader, 0));
                item.Add(new AmisysItem("strIds1", 0, selIds, 0));
                item.Add(new AmisysItem("StrType", 0, "JOURNAL", 0));

                RptView.ParameterList = item;
                RptView.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Does the same as Print_VoucherList, but opens Voucher1.rpt, the single-voucher layout,
        /// with the same three parameters.
        /// </summary>
        private void Print_Voucher()
        {
            try
            {
                int CheckedCount = dataGridView1.Rows.Count;
                int intSelRecs = 0;

                string selIds = "";
                for (int i = 0; i < CheckedCount - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible)
                        {
                            Int64 intID = 0;
                            if (dataGridView1.Rows[i].Visible)
                            {
                                intID = long.Parse(dataGridView1["V_Id", i].Value.ToString());
                                selIds = selIds + intID.ToString() + ",";
                                intSelRecs = intSelRecs + 1;
                            }
                        }
                    }
                }

                if (intSelRecs <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                selIds = selIds.Substring(0, selIds.Length - 1);

                string chkHeader = "Y";
                if (chkWithAddress.Checked == false)
                {
                    chkHeader = "N";
                }

                rptViewer RptView = new rptViewer();
                RptView.ReportName = "Voucher1.rpt";
                RptView.ReportPath = Program.oGlobal.RptPath;
                RptView.DirectPrint = "F";

                List<AmisysItem> item = new List<AmisysItem>();
                item.Add(new AmisysItem("HeaderVisible", 0, chkHeader, 0));
                item.Add(new AmisysItem("strIds1", 0, selIds, 0));
                item.Add(new AmisysItem("StrType", 0, "JOURNAL", 0));

                RptView.ParameterList = item;
                RptView.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the global selected customer, item, supplier and agent ids. It also stores a new,
        /// unshown instance in Program.frmZJournalList, because a closed form cannot be shown
        /// again.
        /// </summary>
        private void frmGSTJournalList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZJournalList = new frmGSTJournalList();
        }

        /// <summary>
        /// Makes the grid editable only in column 0, the check column, and never in the footer row.
        /// Every other cell is read-only, so the check boxes are the only thing the user can
        /// change.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            int row = e.RowIndex;

            if (e.ColumnIndex != 0 || row == dataGridView1.Rows.Count - 1)
            {
                dataGridView1.ReadOnly = true;
            }
            else
            {
                dataGridView1.ReadOnly = false;
            }
        }

        /// <summary>
        /// Counts the checked rows, leaving out the footer, and stops at the second one. The result
        /// is 0, 1 or 2. intID and intRow are left on the last checked row found, and are left
        /// unchanged when nothing is checked.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref Int64 intID)
        {
            try
            {
                int CheckedCount = dataGridView1.Rows.Count;
                intSelRecs = 0;
                for (int i = 0; i < CheckedCount - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        intID = long.Parse(dataGridView1["V_Id", i].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = i;
                        if (intSelRecs > 1)
                        { return; }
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
