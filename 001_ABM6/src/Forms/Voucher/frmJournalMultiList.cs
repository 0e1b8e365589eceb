/*
 * Lists journal vouchers for a date range, filtered by debit account, credit account, voucher
 * number or number range, voucher flag and user, and lets the user edit, delete or print them.
 * Each activation either refreshes the grid after an edit or resets the filters: it rebuilds the
 * columns, sets the period from the company INI file and calls FillGV, which queries JournalDL,
 * binds the result and writes the Amount total into the grid's last row. Rows are chosen with the
 * check box in column 0 or with the current row, depending on Program.oGlobal.CurrentRowFlag. The
 * fields intRow and GvId carry the chosen row from Edit or Delete to the next activation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

using System.Reflection;
using Weldano;




namespace ABM_6.Forms.Voucher
{
    public partial class frmJournalMultiList : Form
    {
        public DateTime SDate,EDate;
        /// <summary>
        /// Set by FillGV to the period bounds as yyyy-MM-dd text, which is the form passed to the
        /// query.
        /// </summary>
        public String strSDate, strEDate;
        public int CreditId, DebitId;
        public long GvId;
        /// <summary>
        /// Shared scratch text that every catch block fills, shows in a message box and writes to
        /// the exception log.
        /// </summary>
        string LogMessage;
        /// <summary>
        /// Rows from the last FillGV query. It is also the source the search box filters and the
        /// table that txtSerch_Leave rebinds to show every row again.
        /// </summary>
        DataTable dt;



        /// <summary>
        /// Stays "F" while Activated sets up the period and user list, so the handlers that check
        /// it do not run FillGV once per control change. It is set to "T" once the user combo is
        /// filled.
        /// </summary>
        private string FilterFlag = "F";
        public string SaveFlag = "Edit";
        /// <summary>
        /// Index of the row chosen by Edit or Delete, with -1 meaning none. Together with GvId &gt;
        /// 0 it makes the next activation only refresh the grid and then clear both.
        /// </summary>
        public int intRow = -1;

        /// <summary>
        /// Data layer for this list, used to read the filtered journal table and to delete a
        /// voucher by id.
        /// </summary>
        ABM6_Voucher.DataLayer.JournalDL ObjJournalDL = new ABM6_Voucher.DataLayer.JournalDL(Program.MyCmp2, Program.oGlobal);
        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();

        public frmJournalMultiList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Columns come from the stored grid layout named "JournalMultiList". With
        /// AutoGenerateColumns off, only those defined columns show data from the bound table.
        /// AllowUserToAddRows keeps a placeholder row at the end. FillGV uses it as the total row,
        /// and every loop here stops at Rows.Count - 1 to skip it.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Columns.Clear();

                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                Weldano.AmiGridView.SetGridViewList("JournalMultiList", ref dataGridView1, "T");
                dataGridView1.AllowUserToDeleteRows = false;
                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reads every filter control, runs one query, binds the result and marks the last row as
        /// the total row. Any failure on the way, such as an account list with no selection, is
        /// caught below. Because the grid is rebound only after the query, it then keeps showing
        /// its previous rows.
        /// </summary>
        public void FillGV()
        {
            try
            {
                int intCr = 0, intDr = 0;
                dt = new DataTable();
                DateTime From, To;
                From = amPeriod.FromDate;
                strSDate = From.ToString("yyyy-MM-dd");
                To = amPeriod.ToDate;
                strEDate = To.ToString("yyyy-MM-dd");
                // The list items carry the account id as their value, so parsing it gives the id
                // the query filters on.
                intCr = int.Parse(alstCredit.SelectedItem.Value.ToString());
                intDr = int.Parse(alstDebit.SelectedItem.Value.ToString());

                long UserId = 0;
                // The first combo item, "User" with value 0, is the one Fill_ComboUser adds before
                // the real users. While it is shown, UserId stays 0.
                if (CmbUser.Text != "User")
                {
                    UserId = ((AmisysItem)CmbUser.SelectedItem).Value;
                }

                string strInvNo1 = "0";
                string strInvNo2 = "0";
                string StrVchNo1 = "";
                string StrVchNo2 = "";
                // The voucher box holds either a single number or a range. Example: "25-10" splits
                // at index 2 into "25" and "10". Since 25 > 10 they are swapped, so the query gets
                // 10 and 25. With "-5" the index is 0, so the lower end stays "0". With "5-"
                // nothing follows the dash, so the upper end stays "0" and the swap gives "0" and
                // "5".
                if (txtInvNo.Text.ToString() != "")
                {

                    string StrInvNo = txtInvNo.Text.ToString();
                    if (StrInvNo.Contains("-"))
                    {
                        int strInvNoSize = StrInvNo.Length;
                        int strIndex = StrInvNo.IndexOf("-");
                        if (strIndex > 0)
                            strInvNo1 = StrInvNo.Substring(0, strIndex);
                        if (strInvNoSize != strIndex + 1)
                            strInvNo2 = StrInvNo.Substring(strIndex + 1);

                        string strTemp = "";
                        if (long.Parse(strInvNo1) > int.Parse(strInvNo2))
                        {
                            strTemp = strInvNo1;
                            strInvNo1 = strInvNo2;
                            strInvNo2 = strTemp;
                        }
                        StrVchNo1 = strInvNo1.ToString();
                        StrVchNo2 = strInvNo2.ToString();
                    }
                    else
                    {
                        // With no dash, both ends get the same text, so the range covers that one
                        // voucher number.
                        strInvNo1 = txtInvNo.Text;
                        strInvNo2 = txtInvNo.Text;
                        StrVchNo1 = strInvNo1.ToString();
                        StrVchNo2 = strInvNo2.ToString();
                    }
                }
                else
                {
                    // An empty box sends empty strings for both ends instead of the "0" defaults
                    // used in the range path.
                    StrVchNo1 = "";
                    StrVchNo2 = "";
                }

                // The debit id is passed before the credit id, which is the reverse of the order
                // they are read above. Dates go as text and the voucher flag as typed or picked.
                ObjJournalDL.ReadAll_DataTable_MultipleJN(ref dt, strSDate, strEDate, intDr, intCr, StrVchNo1, StrVchNo2, txtVchFlag.Text, UserId);
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                if (dt.Rows.Count > 0)
                {
                    // Compute returns DBNull when Amount has no values, and DBNull turns into
                    // empty text, so the total is written only when there is a real sum. Example:
                    // amounts 100 and 250.50 give 350.50 in the Amount cell of the last grid row,
                    // the placeholder row that sits below the data.
                    if (dt.Compute("Sum(Amount)", "") != null && dt.Compute("Sum(Amount)", "").ToString() != "")
                    {
                        dataGridView1["Amount", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(Amount)", "");
                    }
                }

                // The placeholder row exists even when the query returns no rows, so these two
                // lines always find a last row to colour.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Finds one voucher and opens it in the journal entry form for editing. When
        /// CurrentRowFlag is "T", exactly one checked row is required. Otherwise the current row is
        /// used, unless it is the total row or there is none, in which case nothing happens.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                int intSelRecs = 0, count, i;

                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    // Zero or several checked rows are refused. Every check box is then cleared,
                    // including the one on the last row, and focus returns to column 0 of the
                    // current row.
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        count = dataGridView1.Rows.Count;
                        for (i = 0; i < dataGridView1.Rows.Count; i++)
                        { dataGridView1[0, i].Value = 0; }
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
                        // In this mode intRow is set here. In check-box mode Get_Selected_Invoices
                        // sets it to the checked row.
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["V_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }

                // The voucher number is read only so the log line can show it next to the id.
                string Vno = dataGridView1["V_VchNo", intRow].Value.ToString();

                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  VchNo : " + Vno);
                // The edit form opens as a sibling MDI child, loads the record only after it is
                // shown, and takes focus. Once this list is activated again, the set intRow and
                // GvId make it only reload the grid.
                frmJournalZENVATECNew Obj = new frmJournalZENVATECNew();
                Obj.SaveFlag = "Edit";
                Obj.JournalId = GvId;
                Obj.MdiParent = this.MdiParent;
                Obj.Show();

                Obj.Fill_ControlsWithData();
                Obj.Focus();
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
        /// Uses the same selection rules as Edit, then asks for confirmation before deleting.
        /// intRow and GvId stay set afterwards, so the next activation also takes the refresh-only
        /// path.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int intSelRecs = 0, i;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);


                        for (i = 0; i < dataGridView1.Rows.Count; i++)
                        { dataGridView1[0, i].Value = 0; }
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
                        GvId = long.Parse(dataGridView1["V_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }

                // A Yes/No box returns only one of these two results, so every outcome is handled.
                switch (MessageBox.Show("Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        Delete_Function();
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

        /// <summary>
        /// Deletes the voucher whose id the caller put in GvId, then reloads the grid. If the
        /// delete throws, neither the success message nor the reload happens.
        /// </summary>
        public void Delete_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                ObjJournalDL.Delete(GvId);

                MessageBox.Show("Record Deleted Successfully.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog("Record Deleted Successfully.");

                FillGV();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// btnPrint_Click matches these two entry texts exactly, so a renamed entry must be renamed
        /// there too. The first entry is selected by default.
        /// </summary>
        public void Fill_ComboPrint()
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs each time the form becomes active, not only once. Right after an edit or delete it
        /// only reloads the grid. Any other activation resets the period, user list, print choice
        /// and context menu to their defaults and reloads the grid.
        /// </summary>
        private void frmJournalMultiList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                // Both values are set only by Edit, Delete or Get_Selected_Invoices. Clearing them
                // here means the following activation takes the full setup path again.
                if (intRow >= 0 && GvId > 0)
                {
                    FillGV();
                    intRow = -1;
                    GvId = 0;
                    return;
                }

                FilterFlag = "F";

                this.CancelButton = btnCancel;

                AddColumns();

                // These provisional dates are always replaced below by the INI-driven period.
                amPeriod.Period = "DATEWISE";
                amPeriod.FromDate = DateTime.Now.AddDays(-4);
                amPeriod.ToDate = DateTime.Now.AddDays(1);
                Fill_ComboUser();
                FilterFlag = "T";

                Fill_ComboPrint();

                // Reads the Period and PeriodDays keys from the JournalList section of the company
                // INI file, defaulting to "D" and "7". A PeriodDays value that is not a whole
                // number makes int.Parse throw, and the whole setup stops in the catch block.
                String strPeriod = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "JournalList", "Period", "D");
                int tempDays = int.Parse(ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "JournalList", "PeriodDays", "7"));
                // "M" shows the company's full period in month view, with every month selected.
                if (strPeriod == "M")
                {
                    amPeriod.FromDate = Program.FromDate;
                    amPeriod.ToDate = Program.ToDate;
                    amPeriod.Period = "DATEWISE";
                    amPeriod.Period = "MONTHWISE";
                    amPeriod.Month = "-------All-------";
                }
                else
                { //default D option
                    amPeriod.Period = "DATEWISE";
                    String mon = DateTime.Now.Month.ToString();
                    String yer = DateTime.Now.Year.ToString();
                    int dy = DateTime.Now.Day;
                    String date;
                    // The start date never crosses into the previous month. Example: with
                    // PeriodDays 7, the 20th gives the 13th of this month, while the 5th gives the
                    // 1st. The end date is always now.
                    if (dy > tempDays)
                    {
                        // The date is built as day/month/year text and parsed with that exact
                        // layout, so the result does not depend on the current culture.
                        date = (dy - tempDays) + "/" + mon + "/" + yer;
                    }
                    else
                    {
                        date = "01/" + mon + "/" + yer;
                    }
                    amPeriod.FromDate = DateTime.ParseExact(date, "d/M/yyyy", CultureInfo.InvariantCulture);
                    amPeriod.ToDate = DateTime.Now;
                }
                FillGV();


                // The shared context menu is cleared and refilled with this form's handlers, so a
                // right-click on the grid runs the same code as the Edit, Delete and Print
                // buttons.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", ABM_6.Properties.Resources.Edit, new EventHandler(btnEdit_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", ABM_6.Properties.Resources.Delete, new EventHandler(btnDelete_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print, new EventHandler(btnPrint_Click));
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                amPeriod.Focus();

                chkWithAddress.Checked = true;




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
        /// The placeholder "User" with value 0 always comes first, followed by each user's name
        /// with its id. Selecting the first entry by text raises SelectedIndexChanged, which is why
        /// Activated keeps FilterFlag at "F" while this runs.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Applies the theme and user rights. Activated applies them again on every activation.
        /// </summary>
        private void frmJournalMultiList_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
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
        /// Reloads the grid when the period changes, but only after setup has set FilterFlag to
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// With KeyPreview on, keys typed in child controls reach this handler first. Escape (27)
        /// makes sure btnCancel is the cancel button, and Enter (13) reruns the query with the
        /// current filters.
        /// </summary>
        private void frmJournalMultiList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 27)
                {
                    this.CancelButton = this.btnCancel;
                }
                else if (e.KeyChar == (char)13)
                {
                    FillGV();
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
        /// Places the debit popup relative to the work area and fills it with every account
        /// returned for four empty group filters. Each item's text is the account name and its
        /// value is the account id that FillGV parses.
        /// </summary>
        private void alstDebit_ShowList()
        {
            try
            {
                alstDebit.X_Axis = gbWork.Location.X + 450;
                alstDebit.Y_Axis = gbWork.Location.Y - 30;
                alstDebit.W_Width = 300;
                alstDebit.H_Height = 350;


                List<ABM6_Account.Account> clst = new List<ABM6_Account.Account>();
                clst = Program.ObjAccountDL.ReadAllAccountByGroupNo("", "", "", "");

                List<AmisysItem> Itemslst = new List<AmisysItem>();
                for (int i = 0; i < clst.Count; i++)
                {
                    Itemslst.Add(new AmisysItem(clst[i].Name__AM_AccName, clst[i].Id__AM_AccId));
                }
                alstDebit.Items = Itemslst;


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any change of the debit account reloads the grid at once, without checking FilterFlag.
        /// </summary>
        private void alstDebit_SelIndexChanged()
        {
            try
            {
                FillGV();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Uses the same account source as the debit list, with its popup placed further left and
        /// drawn wider.
        /// </summary>
        private void alstCredit_ShowList()
        {
            try
            {
                alstCredit.X_Axis = gbWork.Location.X + 60;
                alstCredit.Y_Axis = gbWork.Location.Y;
                alstCredit.W_Width = 375;
                alstCredit.H_Height = 350;


                List<ABM6_Account.Account> clst = new List<ABM6_Account.Account>();
                clst = Program.ObjAccountDL.ReadAllAccountByGroupNo("", "", "", "");

                List<AmisysItem> Itemslst = new List<AmisysItem>();
                for (int i = 0; i < clst.Count; i++)
                {
                    Itemslst.Add(new AmisysItem(clst[i].Name__AM_AccName, clst[i].Id__AM_AccId));
                }
                alstCredit.Items = (Itemslst);


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Picks the report from the print combo's text. Any other text does nothing.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                
                string Ptype = cmbPrintList.Text.ToString();
                if (Ptype == "Print")
                {
                    Print_Voucher();
                }
                else if (Ptype == "VouchersList")
                {
                    Print_VoucherList();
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
        /// Clears this machine's rows from the report staging table, then inserts one row per
        /// checked, visible voucher with type "JOURNAL" and the address choice as 'Y' or 'N'. It
        /// then opens Voucher.rpt with the machine id as its first parameter. If nothing is
        /// checked, it warns the user and stops before touching the staging table.
        /// </summary>
        private void Print_Report()
        {
            try
            {
                Int64 intDate = 0;
                List<Int64> intVIds = new List<Int64>();
                int rCnt = dataGridView1.Rows.Count - 1;
                for (int i = 0; i < rCnt; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible)
                        {
                            intVIds.Add(long.Parse(dataGridView1["V_Id", i].Value.ToString()));
                        }
                    }
                    else
                    {
                        intDate = Convert.ToInt64(dataGridView1["V_Id", i].Value.ToString());
                    }
                }

                if (intVIds.Count == 0)
                {
                    MessageBox.Show("Please Select Any Record To Print", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dataGridView1.Focus();
                    return;
                }


                Program.ObjVoucherDL.Delete_rpt_vouchers(Program.oGlobal.MacId);

                char SeconAdd = 'Y';
                if (!chkWithAddress.Checked)
                {
                    SeconAdd = 'N';
                }
                for (int j = 0; j < intVIds.Count; j++)
                {
                    long temId = long.Parse(intVIds[j].ToString());
                    Program.ObjVoucherDL.InsertData_In_RPTVoucher(temId, "JOURNAL", SeconAdd);
                }


                String strReportName = "Voucher.rpt";
                Reports.Master.rptViewerCustomer Obj = new Reports.Master.rptViewerCustomer();
                Obj.ReportName = strReportName.ToString();
                Obj.ReportPath = Program.oGlobal.RptPath;
                Obj.ParameterFieldCount = 3;
                Obj.item[0] = Program.oGlobal.MacId.ToString();
                Obj.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets column 0 to 1 or 0 on every data row, leaving the total row untouched. Hidden rows
        /// are set too, but the print routines skip any row that is not Visible.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                int intRecords, i;
                if (chkSelectAll.Checked)
                {
                    intRecords = dataGridView1.Rows.Count;
                    for (i = 0; i < intRecords - 1; i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if (!chkSelectAll.Checked)
                {
                    intRecords = dataGridView1.Rows.Count;
                    for (i = 0; i < intRecords - 1; i++)
                    {
                        dataGridView1[0, i].Value = 0;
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
        /// Every change reloads the grid, including the text the voucher-flag picker writes in.
        /// </summary>
        private void txtVchFlag_TextChanged(object sender, EventArgs e)
        {
            try
            {
                FillGV();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key opens a modal picker listing the keyword values from FillList for the number set
        /// in intKeyNo. A letter key (key values 65 to 90, A to Z) is passed as the picker's
        /// starting search text. The chosen item's text then goes into the box, which reloads the
        /// grid through TextChanged, and a Tab moves focus on.
        /// </summary>
        private void txtVchFlag_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem uItem;
                ABM_6.MDI.frmList ObRef = new ABM_6.MDI.frmList();
                ObRef.strKeyCode = "VchFlag";
                ObRef.intKeyNo = 23;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    ObRef.InputText = (e.KeyCode).ToString();
                }
                List<ABM6_Item.Keyword> clst = new List<ABM6_Item.Keyword>();
                clst = Program.ObjKeywordDL.FillList(23);
                List<AmisysItem> Cmid = new List<AmisysItem>();
                for (int i = 0; i < clst.Count; i++)
                {
                    Cmid.Add(new AmisysItem(clst[i].KeyValue__Z_KeyValue, clst[i].GrpNo__Z_GrpNo));
                }
                ObRef.Myitems = Cmid;
                ObRef.X_Axis = gbWork.Location.X + 620;
                ObRef.Y_Axis = gbWork.Location.Y;
                ObRef.W_Width = 300;
                ObRef.H_Height = 350;
                ObRef.ShowDialog();
                uItem = ObRef.SelItem;
                txtVchFlag.Text = uItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Allows only digits (48 to 57) and backspace (8), plus a single '-' while the text has
        /// none yet. Example: once "12-" is typed, a second '-' is rejected, while "12-30" is
        /// accepted.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtInvNo.Text.Contains("-"))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8))
                        e.Handled = true;
                    else
                        e.Handled = false;
                }
                else
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8 && e.KeyChar != '-'))
                        e.Handled = true;
                    else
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

        /// <summary>
        /// When the box is left empty, it shows the hint text and rebinds the grid to a fresh view
        /// of the full table. Setting the hint raises TextChanged, which skips the search because
        /// of the hint check there.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                DataView dv;
                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";
                    dv = new System.Data.DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = dv;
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
        /// Filters the grid from dt for any text other than the hint.
        /// </summary>
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            if (txtSerch.Text != "type what you looking")
            {
                AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }
        }

        /// <summary>
        /// Reloads on a user change, but only after setup, because Fill_ComboUser changes the
        /// selection while FilterFlag is still "F".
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Builds a comma-separated list of the V_Id of every checked, visible row and passes it as
        /// the report parameter. Example: ids 12 and 15 give "12,15,", and the trailing comma is
        /// then cut to leave "12,15". If no row qualifies, it warns the user before the cut, so the
        /// string is never empty there.
        /// </summary>
        private void Print_VoucherList()
        {
            try
            {
                int rCnt = dataGridView1.Rows.Count;
                int SelCnt = 0;
                String strIds = "";
                for (int i = 0; i < rCnt - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible)
                        {
                            long temId = 0;
                            if (dataGridView1.Rows[i].Visible)
                            {
                                temId = long.Parse(dataGridView1["V_Id", i].Value.ToString());

                                strIds += temId + ",";
                                SelCnt++;
                            }
                        }
                    }
                }
                if (SelCnt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                strIds = strIds.Substring(0, strIds.Length - 1);
                string SecondAdd = "Y";
                if (!chkWithAddress.Checked)
                {
                    SecondAdd = "N";
                }


                Reports.Master.rptViewer Obj = new Reports.Master.rptViewer();
                Obj.ReportName = "MultipleJournalList.rpt";
                Obj.ReportPath = Program.oGlobal.RptPath;
                Obj.DirectPrint = "F";
                List<AmisysItem> clst = new List<AmisysItem>();
                // The report gets three named parameters: the address choice as "Y" or "N", the id
                // list, and the voucher type "JOURNAL".
                clst.Add(new AmisysItem("HeaderVisible", 0, SecondAdd, 0)); //For Header visible option in Report
                clst.Add(new AmisysItem("strIds1", 0, strIds, 0));
                clst.Add(new AmisysItem("StrType", 0, "JOURNAL", 0));
                Obj.ParameterList = clst;
                Obj.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same selection and parameters as Print_VoucherList, but opens the voucher layout instead
        /// of the list layout.
        /// </summary>
        private void Print_Voucher()
        {
            try
            {
                int rCnt = dataGridView1.Rows.Count;
                int SelCnt = 0;
                String strIds = "";
                for (int i = 0; i < rCnt - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible)
                        {
                            long temId = 0;
                            if (dataGridView1.Rows[i].Visible)
                            {
                                temId = long.Parse(dataGridView1["V_Id", i].Value.ToString());

                                strIds += temId + ",";
                                SelCnt++;
                            }
                        }
                    }
                }
                if (SelCnt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                strIds = strIds.Substring(0, strIds.Length - 1);
                string SecondAdd = "Y";
                if (!chkWithAddress.Checked)
                {
                    SecondAdd = "N";
                }


                Reports.Master.rptViewer Obj = new Reports.Master.rptViewer();
                Obj.ReportName = "MultipleJournalVoucher.rpt";
                Obj.ReportPath = Program.oGlobal.RptPath;
                Obj.DirectPrint = "F";
                List<AmisysItem> clst = new List<AmisysItem>();
                clst.Add(new AmisysItem("HeaderVisible", 0, SecondAdd, 0));
                clst.Add(new AmisysItem("strIds1", 0, strIds, 0));
                clst.Add(new AmisysItem("StrType", 0, "JOURNAL", 0));
                Obj.ParameterList = clst;
                Obj.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the globally selected customer, item, supplier and agent ids. Program's reference
        /// is then pointed at a new, unshown instance of this form instead of the closed one.
        /// </summary>
        private void frmJournalMultiList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZJournalList = new frmJournalMultiList();
        }

        /// <summary>
        /// The grid can be edited only while the current cell is in column 0 of a data row. This
        /// lets the user toggle the check box while every other cell, and the whole total row,
        /// stays read-only.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            int irow = e.RowIndex;
            if (e.ColumnIndex == 0 && irow != dataGridView1.Rows.Count - 1)
            {
                dataGridView1.ReadOnly = false;
            }
            else
            {
                dataGridView1.ReadOnly = true;
            }
        }

        /// <summary>
        /// Counts the checked data rows and reports the id and row index of each one it finds. It
        /// stops at the second match, so intSelRecs is 0, 1 or 2. Example: with rows 1 and 4
        /// checked, it returns 2 with intID and intRow taken from row 4. With none checked, intID
        /// is left as the caller passed it.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                int count = dataGridView1.Rows.Count;
                intSelRecs = 0;
                for (int i = 0; i < count - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        intID = long.Parse(dataGridView1["V_Id", i].Value.ToString());
                        intSelRecs += 1;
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

        private void label7_Click(object sender, EventArgs e)
        {

        }

    }
}
