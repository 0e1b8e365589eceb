/*
 * Lists journal vouchers in a grid and lets the user edit, delete or print them. Each filter
 * control calls FillGV, which reads the period, debit and credit accounts, voucher number range,
 * voucher flag and user, then loads the rows through JournalDL and puts the Amount total in the
 * grid's extra last row. Rows are picked by ticking column 0, and every selection loop stops one
 * row short of the end so the total row is never picked. Edit and delete store the chosen id in
 * GvId and its row in intRow. When the form is activated again with both still set, it only
 * reloads the grid and does not reset the filters, while FilterFlag stops automatic reloads while
 * the filters are being reset.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Weldano;

namespace ABM_6.Forms.Voucher
{
    public partial class frmJournalZENVATECList : Form
    {
        #region DECLARATIONS
        public DateTime SDate;
        public DateTime EDate;
        public String strSDate;
        public String strEDate;
        public int CreditId, DebitId;
        /// <summary>
        /// "T" lets CmbUser_SelectedIndexChanged and amPeriod_PeriodChanged reload the grid. It is
        /// "F" while the activation setup fills the combos, so those handlers skip FillGV.
        /// </summary>
        private String FilterFlag = "F";
        public String SaveFlag = "Edit";
        /// <summary>
        /// Id of the voucher chosen for edit or delete, read from its V_Id cell. Together with
        /// intRow &gt; -1, a value above zero makes the next activation take the refresh-only path.
        /// </summary>
        public long GvId;
        /// <summary>
        /// Grid row of the chosen voucher, or -1 for none. Get_Selected_Invoices sets it in
        /// checkbox mode, and the edit and delete handlers set it in current-row mode.
        /// </summary>
        public int intRow = -1;
        string LogMessage;
        /// <summary>
        /// Table that FillGV fills and binds to the grid. The search box also filters it, and
        /// txtSerch_Leave rebinds the grid to it when the search is cleared.
        /// </summary>
        DataTable dt;
        /// <summary>
        /// Data layer for journal reads and deletes, built from the program's shared company
        /// connection and global object.
        /// </summary>
        ABM6_Voucher.DataLayer.JournalDL ObjJournalDL = new ABM6_Voucher.DataLayer.JournalDL(Program.MyCmp2, Program.oGlobal);
        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        #endregion
        #region METHODS
        public frmJournalZENVATECList()
        {
            InitializeComponent();
        }
        public void AddColumns()
        {
            try
            {
                // Existing columns are dropped first, so calling this again rebuilds the layout
                // rather than adding to it.
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // Applies the column layout stored under the key "JournalMultiList". The rest of
                // the form reads cells by the names V_Id, V_VchNo and Amount and uses column 0 as
                // the tick box, so the layout must provide these.
                AmiGridView.SetGridViewList("JournalMultiList", ref dataGridView1, "T");
                dataGridView1.AllowUserToDeleteRows = false;
                // Binding the DataTable later only fills the columns the layout defined. No extra
                // columns are generated from the table's own columns.
                dataGridView1.AutoGenerateColumns = false;
                // The grid keeps a trailing new row. FillGV writes the Amount total into it, and
                // the selection loops and CellEnter treat it as "not a record".
                dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception Ex)
            {
                // Each catch block in this form builds a message of the form "Err ~ form ~
                // method() : message Source : source", shows it in a message box and writes it to
                // the exception log. The method returns without rethrowing.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void FillGV()
        {
            try
            {
                int intCrdId = 0, intDebId = 0;
                dt = new DataTable();
                DateTime dtFrom = amPeriod.FromDate;
                // Both period ends go to the data layer as yyyy-MM-dd strings built from the
                // period control's dates.
                strSDate = dtFrom.ToString("yyyy-MM-dd");
                DateTime dtTo = amPeriod.ToDate;
                strEDate = dtTo.ToString("yyyy-MM-dd");
                // The selected list items' values are taken as the account ids. The query is made
                // with whatever debit and credit accounts the two lists currently hold.
                intCrdId = int.Parse(alstCredit.SelectedItem.Value.ToString());
                intDebId = int.Parse(alstDebit.SelectedItem.Value.ToString());
                long userid = 0;
                // The first combo item is the placeholder "User" with value 0. While it is shown,
                // userid stays 0 and no user is passed.
                if (CmbUser.Text != "User")
                {
                    userid = ((AmisysItem)CmbUser.SelectedItem).Value;
                }
                string InvNo, strNo, nos = "0", noe = "0", strNos = "", strNoe = "";
                // The voucher number box gives a from/to pair. For example, "25-10" splits into
                // "25" and "10", which the swap below turns into 10 to 25, and "12" becomes 12 to
                // 12.
                if (txtInvNo.Text.ToString() != "")
                {
                    InvNo = txtInvNo.Text.ToString();
                    if (InvNo.Contains("-"))
                    {
                        int len, ind;
                        len = InvNo.Length;
                        ind = InvNo.IndexOf("-");
                        // A leading dash leaves the start at "0", so "-10" gives 0 to 10.
                        if (ind > 0)
                            nos = InvNo.Substring(0, ind);
                        // A trailing dash leaves the end at "0", so "5-" gives 5 and 0, which the
                        // swap turns into 0 to 5.
                        if (len != (ind + 1))
                            noe = InvNo.Substring(ind + 1);
                        strNo = "";
                        // Puts the smaller number first, so the data layer always gets an
                        // ascending range.
                        if (long.Parse(nos) > int.Parse(noe))
                        {
                            strNo = nos;
                            nos = noe;
                            noe = strNo;
                        }
                        strNos = nos.ToString();
                        strNoe = noe.ToString();
                    }
                    else
                    {
                        nos = txtInvNo.Text;
                        noe = txtInvNo.Text;
                        strNos = nos.ToString();
                        strNoe = noe.ToString();
                    }
                }
                else
                {
                    // An empty box sends both bounds as empty strings rather than "0".
                    strNos = "";
                    strNoe = "";
                }
                // Fills dt by reference with the query result for all the filters, including the
                // hidden voucher flag box's text.
                ObjJournalDL.ReadAll_DataTable_MultipleJN(ref dt, strSDate, strEDate, intDebId, intCrdId, strNos, strNoe, txtVchFlag.Text, userid);
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                //FooterSum
                if (dt.Rows.Count > 0)
                {
                    // Compute returns DBNull when no Amount is present, and DBNull's text is
                    // empty. The check therefore writes a total only when a real sum came back.
                    if (dt.Compute("Sum(Amount)", "") != null && dt.Compute("Sum(Amount)", "").ToString() != "")
                    {
                        // The last grid row is the trailing new row, so the column total shows
                        // under the data rows. With 3 data rows, Rows.Count is 4 and the total
                        // goes to index 3.
                        dataGridView1["Amount", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(Amount)", "");
                    }
                }
                // The trailing row exists even when dt is empty, so this index is valid after
                // binding. The row gets the program's last-row colours to mark it as the total
                // row.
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
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                int intSelRecs = 0;

                // Two ways of choosing the record: when the global CurrentRowFlag is "T", exactly
                // one ticked row is needed, otherwise the grid's current row is used.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // Sets intSelRecs, GvId and intRow from the ticked rows. The count stops at 2,
                    // which is enough to reject more than one.
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        // After a wrong selection, every tick is cleared so the user starts again,
                        // and focus returns to column 0 of the current row.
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
                    // In current-row mode, nothing happens when there is no current row or when it
                    // is the total row.
                    if (dataGridView1.CurrentRow == null)
                        return;
                    if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
                        return;

                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = long.Parse(dataGridView1["V_Id", intRow].Value.ToString());
                }

                // intRow is valid here in both modes: Get_Selected_Invoices set it for the ticked
                // row, or it was just taken from the current row.
                string strVchNo = dataGridView1["V_VchNo", intRow].Value.ToString();

                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  VchNo : " + strVchNo);

                // Opens the voucher entry form as an MDI sibling in edit mode for GvId. Its fields
                // are filled after it is shown. GvId and intRow stay set, so coming back to this
                // form reloads the grid.
                frmJournalZENVATECNew frm = new frmJournalZENVATECNew();
                frm.SaveFlag = "Edit";
                frm.JournalId = GvId;
                frm.MdiParent = this.MdiParent;
                frm.Show();
                frm.Fill_ControlsWithData();
                frm.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }  
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int intSelRecs = 0;

                // Chooses the record by the same two rules as btnEdit_Click: one ticked row when
                // CurrentRowFlag is "T", otherwise a current row that is not the total row.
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
                        return;
                    if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
                        return;

                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = long.Parse(dataGridView1["V_Id", intRow].Value.ToString());
                }

                // Only an explicit Yes deletes, and No just logs the refusal. GvId and intRow are
                // left set in both cases, so the next activation takes the refresh-only path.
                DialogResult d = MessageBox.Show("Are You sure want to delete This Record", "Delete",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question);

                switch (d)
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Delete_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                // Deletes by GvId through the journal data layer. The success message and the
                // reload only happen if that call does not throw.
                ObjJournalDL.Delete_reference(GvId);
                MessageBox.Show("Record Deleted Successfully.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog("Record Deleted Successfully.");
                // Reloads with the current filters so the deleted voucher leaves the grid and the
                // total is recalculated.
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
                Close();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Fill_ComboPrint()
        {
            try
            {
                // The first entry, "Print", is selected by default. btnPrint_Click compares the
                // combo's text against it to choose single vouchers over a list report.
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Print");
                cmbPrintList.Items.Add("VouchersList");
                cmbPrintList.Items.Add("VouchersList_DebitWise");
                cmbPrintList.Items.Add("VouchersList_CreditWise");
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void frmJournalZENVATECList_Activated(object sender, EventArgs e)
        {
            try
            {
                // Activation runs each time the form gains focus, so theme and user rights are
                // applied again here as in Load.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                // Back from edit or delete with a record still held: only the grid is reloaded
                // with the existing filters, and the markers are reset so the next activation does
                // a full setup.
                if (intRow >= 0 && GvId > 0)
                {
                    FillGV();
                    intRow = -1;
                    GvId = 0;
                    return;
                }
                // Switched off so that resetting the user combo in Fill_ComboUser does not reload
                // the grid with half-set filters. It is switched on again before the period and
                // grid are set.
                FilterFlag = "F";
                this.CancelButton = btnCancel;
                AddColumns();
                amPeriod.Period = "DATEWISE";
                amPeriod.FromDate = DateTime.Now.AddDays(-4);
                amPeriod.ToDate = DateTime.Now.AddDays(1);                
                Fill_ComboUser();
                FilterFlag = "T";
                Fill_ComboPrint();
                // The company INI's JournalList section picks the starting period: "M" (month
                // mode) or the default "D", with PeriodDays (default 7) used for the date range.
                string strPeriod = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "JournalList", "Period", "D");
                int intVal = int.Parse(ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "JournalList", "PeriodDays", "7"));
                // Month mode covers the program's whole FromDate to ToDate range, with the
                // "-------All-------" month selected.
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
                    string Month, Year, zdt;
                    int intDt;
                    Month = DateTime.Now.Month.ToString();
                    Year = DateTime.Now.Year.ToString();
                    intDt = DateTime.Now.Day;
                    // Date mode starts PeriodDays before today but never before day 1 of the
                    // current month. For example, on day 20 with 7 it starts on day 13, while on
                    // day 3 it starts on day 1.
                    if (intDt > intVal)
                    {
                        zdt = (intDt - intVal) + "/" + Month + "/" + Year;
                    }
                    else
                    {
                        zdt = "01/" + Month + "/" + Year;
                    }
                    // zdt is built as day/month/year and parsed in that exact order, whatever the
                    // current culture.
                    amPeriod.FromDate = DateTime.ParseExact(zdt, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    // The range ends at the current moment.
                    amPeriod.ToDate = DateTime.Now;
                }
                FillGV();
                // The shared context menu is cleared and refilled with this form's Edit, Delete
                // and Print handlers, then attached to the grid. Right-clicking therefore runs the
                // same code as the footer buttons.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", Properties.Resources.Edit, btnEdit_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", Properties.Resources.Delete, btnDelete_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Print", Properties.Resources.Print, btnPrint_Click);
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                amPeriod.Focus();
                // The "With Address" box is ticked again on every full setup, so reports default
                // to including the header.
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
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();

                // Placeholder item with value 0 and text "User". FillGV recognises it by that text
                // and then sends no user id.
                CmbUser.Items.Add(new AmisysItem("User", 0));

                if (Program.lstUser.Count > 0)
                {
                    // One item per entry in the program's user list, with the user name as text
                    // and the user id as value.
                    for (int i = 0; i < Program.lstUser.Count; i++)
                    {
                        CmbUser.Items.Add(new AmisysItem(Program.lstUser[i].User__UM_User.ToString(), Program.lstUser[i].ID__UM_Id));
                    }
                }
                // Selecting the placeholder raises SelectedIndexChanged, which only reloads the
                // grid when FilterFlag is "T".
                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void frmJournalZENVATECList_Load(object sender, EventArgs e)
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
        private void amPeriod_PeriodChanged()
        {
            try
            {
                // Reloads only after the activation setup has finished, the same guard as the user
                // combo.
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
        private void frmJournalZENVATECList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // 27 is Escape: Cancel is made the form's cancel button so Escape closes the form.
                if (e.KeyChar == 27)
                {
                    this.CancelButton = btnCancel;
                }
                // 13 is Enter. KeyPreview is set on the form, so Enter in any control reloads the
                // grid with the current filters.
                if (e.KeyChar == 13)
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
        private void alstDebit_ShowList()
        {
            try
            {
                // Places the drop-down relative to the work group box so it opens beside the debit
                // field.
                alstDebit.X_Axis = this.gbWork.Location.X + 450;
                alstDebit.Y_Axis = this.gbWork.Location.Y - 30;
                alstDebit.W_Width = 300;
                alstDebit.H_Height = 350;
                List<ABM6_Account.Account> lstInVchs = new List<ABM6_Account.Account>();
                // Empty arguments for all four filters load the full account list, which is
                // rebuilt each time the list opens.
                lstInVchs = Program.ObjAccountDL.ReadAllAccountByGroupNo("", "", "", "");
                List<AmisysItem> LstGen = new List<AmisysItem>();
                for (int i = 0; i < lstInVchs.Count; i++)
                {
                    // Each entry pairs the account name as text with the account id as value,
                    // which FillGV reads as intDebId.
                    LstGen.Add(new AmisysItem(lstInVchs[i].Name__AM_AccName, lstInVchs[i].Id__AM_AccId));
                }
                alstDebit.Items = LstGen;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstDebit_SelIndexChanged()
        {
            try
            {
                // Picking a debit account reloads the grid at once. No FilterFlag check is made.
                FillGV();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstCredit_SelIndexChanged()
        {
            try
            {
                // Picking a credit account reloads the grid at once, using the id that FillGV
                // reads as intCrdId.
                FillGV();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstCredit_ShowList()
        {
            try
            {
                // Same account list as the debit field, placed further left and wider to fit the
                // credit field.
                alstCredit.X_Axis = this.gbWork.Location.X + 60;
                alstCredit.Y_Axis = this.gbWork.Location.Y + 0;
                alstCredit.W_Width = 375;
                alstCredit.H_Height = 350;
                List<ABM6_Account.Account> lstInVchs = new List<ABM6_Account.Account>();
                lstInVchs = Program.ObjAccountDL.ReadAllAccountByGroupNo("", "", "", "");
                List<AmisysItem> LstGen = new List<AmisysItem>();
                for (int i = 0; i < lstInVchs.Count; i++)
                {
                    LstGen.Add(new AmisysItem(lstInVchs[i].Name__AM_AccName, lstInVchs[i].Id__AM_AccId));
                }
                alstCredit.Items = LstGen;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void button2_Click(object sender, EventArgs e)
        {

        }
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                string strPrintMode = cmbPrintList.Text.ToString();
                // "Print" prints the ticked vouchers one by one through the voucher report. Any
                // other choice prints a list report that Print_VoucherList picks by the combo
                // text.
                if (strPrintMode == "Print")
                {
                    Print_Voucher();
                }
                else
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
        private void Print_Report()
        {
            try
            {
                long intId = 0;
                List<long> lstIds = new List<long>();
                // Count minus one leaves out the trailing total row.
                int kount = dataGridView1.Rows.Count - 1;
                for (int j = 0; j < kount; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                    {
                        // Rows hidden by the search filter are skipped, even when ticked.
                        if (dataGridView1.Rows[j].Visible == true)
                        {
                            lstIds.Add(long.Parse(dataGridView1["V_Id", j].Value.ToString()));
                        }
                    }
                    else
                    {
                        intId = Convert.ToInt64(dataGridView1["V_Id", j].Value.ToString());
                    }
                }
                if (lstIds.Count == 0)
                {
                    MessageBox.Show("Please Select Any Record To Print", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dataGridView1.Focus();
                    return;
                }
                // Clears this machine's rows from the report table before inserting the chosen
                // vouchers, so the report shows only the current selection.
                Program.ObjVoucherDL.Delete_rpt_vouchers(Program.oGlobal.MacId);
                // 'Y' prints with the address header and 'N' without, following the "With Address"
                // box.
                char whthead = 'Y';
                if (chkWithAddress.Checked == false)
                {
                    whthead = 'N';
                }
                for (int j = 0; j < lstIds.Count; j++)
                {
                    Int64 Id1 = Int64.Parse(lstIds[j].ToString());
                    // One report-table insert per chosen voucher, all tagged as "JOURNAL" with the
                    // same header choice.
                    Program.ObjVoucherDL.InsertData_In_RPTVoucher(Id1, "JOURNAL", whthead);
                }
                string ReportName = "Voucher.rpt";
                ABM_6.Reports.Master.rptViewerCustomer rptView = new ABM_6.Reports.Master.rptViewerCustomer();
                rptView.ReportName = ReportName.ToString();
                rptView.ReportPath = Program.oGlobal.RptPath;
                rptView.ParameterFieldCount = 3;
                // The report gets this machine's id as its first parameter, which ties it to the
                // rows just inserted for that machine.
                rptView.item[0] = Program.oGlobal.MacId.ToString();
                rptView.Show();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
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
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                // Ticks (1) or clears (0) column 0 on every row except the trailing total row. It
                // runs on a user click only, not when the box is changed in code.
                if (chkSelectAll.Checked == true)
                {
                    int kount = dataGridView1.Rows.Count;
                    for (int j = 0; j < kount - 1; j++)
                    {
                        dataGridView1[0, j].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    int kount = dataGridView1.Rows.Count;
                    for (int j = 0; j < kount - 1; j++)
                    {
                        dataGridView1[0, j].Value = 0;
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
        private void txtVchFlag_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // A key press in the hidden voucher flag box opens a pick list instead of typing
                // into it.
                AmisysItem AmisysItem;
                MDI.frmList frm = new MDI.frmList();
                frm.strKeyCode = "VchFlag";
                // The dialog's key number and the keyword list below use the same value, 23.
                frm.intKeyNo = 23;
                // Key values 65 to 90 are the letter keys A to Z. A letter pressed is passed on as
                // the dialog's starting text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> lstInVchs = new List<ABM6_Item.Keyword>();
                lstInVchs = Program.ObjKeywordDL.FillList(23);
                List<AmisysItem> LstGen = new List<AmisysItem>();
                for (int i = 0; i < lstInVchs.Count; i++)
                {
                    // Each keyword becomes an item with its key value as text and its group number
                    // as value.
                    LstGen.Add(new AmisysItem(lstInVchs[i].KeyValue__Z_KeyValue, lstInVchs[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = LstGen;
                frm.X_Axis = this.gbWork.Location.X + 620;
                frm.Y_Axis = this.gbWork.Location.Y + 0;
                frm.W_Width = 300;
                frm.H_Height = 350;
                frm.ShowDialog();
                AmisysItem = frm.SelItem;
                // Putting the chosen item's text in the box raises TextChanged, which reloads the
                // grid. The Tab then moves focus on.
                txtVchFlag.Text = AmisysItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Only digits, backspace (8) and one dash are accepted. Once the text contains a
                // dash, a second dash is rejected, which keeps the single from-to form that FillGV
                // splits.
                if (txtInvNo.Text.Contains("-"))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '-')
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
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                // When the box is left empty, it is refilled with the placeholder text and the
                // grid is rebound to an unfiltered view of dt.
                if (txtSerch.Text.Length.Equals(0))
                {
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
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            // The placeholder text is ignored. Any other text filters dt and the grid through the
            // shared search helper.
            if (txtSerch.Text != "type what you looking")
            {
                AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }
        }
        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Changing the user reloads the grid only after the activation setup has set
                // FilterFlag to "T".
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
        private void Print_VoucherList()
        {
            try
            {
                int kountM;
                kountM = dataGridView1.Rows.Count;
                int j, totrec = 0;
                String Ids = "";
                // Collects the ticked rows that are still visible, skipping the total row. For
                // example, ticking ids 12 and 15 builds "12,15," and counts 2.
                for (j = 0; j < kountM - 1; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                    {
                        if (dataGridView1.Rows[j].Visible == true)
                        {
                            long intId = 0;
                            if (dataGridView1.Rows[j].Visible == true)
                            {
                                intId = long.Parse(dataGridView1["V_Id", j].Value.ToString());
                                Ids = Ids + intId.ToString() + ",";
                                totrec = totrec + 1;
                            }
                        }
                    }
                }
                // Nothing is printed when no visible row is ticked.
                if (totrec <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Drops the trailing comma, so "12,15," becomes "12,15" before it is passed as
                // strIds1.
                Ids = Ids.Substring(0, Ids.Length - 1);
                String whthead = "Y";
                if (chkWithAddress.Checked == false)
                {
                    whthead = "N";
                }
                ABM_6.Reports.Master.rptViewer rptView = new ABM_6.Reports.Master.rptViewer();
                rptView.ReportName = "MultipleJournalList.rpt";
                // The combo text picks the report file. "VouchersList" keeps
                // MultipleJournalList.rpt, and the DebitWise and CreditWise entries switch to
                // their own reports.
                if (cmbPrintList.Text == "VouchersList_DebitWise")
                {
                    rptView.ReportName = "rptMultipleJournalList_Debit.rpt";
                }
                else if (cmbPrintList.Text == "VouchersList_CreditWise")
                {
                    rptView.ReportName = "rptMultipleJournalList_Credit.rpt";
                }
                rptView.ReportPath = Program.oGlobal.RptPath;
                rptView.DirectPrint = "F";
                List<AmisysItem> MyCol = new List<AmisysItem>();
                // The report gets three named parameters: the header flag ("Y" or "N"), the id
                // list and the voucher type "JOURNAL".
                MyCol.Add(new AmisysItem("HeaderVisible", 0, whthead, 0));
                MyCol.Add(new AmisysItem("strIds1", 0, Ids, 0));
                MyCol.Add(new AmisysItem("StrType", 0, "JOURNAL", 0));
                rptView.ParameterList = MyCol;
                rptView.Show();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void Print_Voucher()
        {
            try
            {
                int kountM;
                kountM = dataGridView1.Rows.Count;
                int j, totrec = 0;
                String Ids = "";
                // Same collection of ticked, visible rows as Print_VoucherList, giving a
                // comma-separated id list and a count.
                for (j = 0; j < kountM - 1; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                    {
                        if (dataGridView1.Rows[j].Visible == true)
                        {
                            long intId = 0;
                            if (dataGridView1.Rows[j].Visible == true)
                            {
                                intId = long.Parse(dataGridView1["V_Id", j].Value.ToString());
                                Ids = Ids + intId.ToString() + ",";
                                totrec = totrec + 1;
                            }
                        }
                    }
                }
                if (totrec <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                Ids = Ids.Substring(0, Ids.Length - 1);
                String whthead = "Y";
                if (chkWithAddress.Checked == false)
                {
                    whthead = "N";
                }
                ABM_6.Reports.Master.rptViewer rptView = new ABM_6.Reports.Master.rptViewer();
                // Unlike the list print, the report is always MultipleJournalVoucher.rpt, with the
                // same three parameters.
                rptView.ReportName = "MultipleJournalVoucher.rpt";
                rptView.ReportPath = Program.oGlobal.RptPath;
                rptView.DirectPrint = "F";
                List<AmisysItem> MyCol = new List<AmisysItem>();
                MyCol.Add(new AmisysItem("HeaderVisible", 0, whthead, 0));
                MyCol.Add(new AmisysItem("strIds1", 0, Ids, 0));
                MyCol.Add(new AmisysItem("StrType", 0, "JOURNAL", 0));
                rptView.ParameterList = MyCol;
                rptView.Show();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void frmJournalZENVATECList_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clears the program-wide selected customer, item, supplier and agent ids when the
            // list closes.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // Replaces the program's shared reference with a new instance, so the next time the
            // list is shown through that reference it is a form that has not been closed.
            Program.frmZJournalList = new frmJournalZENVATECList();
        }
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            int rowIndex = e.RowIndex;
            // Only the tick column on a data row is editable. Entering any other column, or the
            // total row, makes the whole grid read-only again.
            if (e.ColumnIndex == 0)
            {
                if (rowIndex == dataGridView1.Rows.Count - 1)
                {
                    dataGridView1.ReadOnly = true;
                }
                else
                {
                    dataGridView1.ReadOnly = false;
                }
            }
            else
            {
                dataGridView1.ReadOnly = true;
            }
        }
        /// <summary>
        /// Returns the Selected Invoice Id's
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref Int64 intID)
        {
            try
            {
                int kount = dataGridView1.Rows.Count;
                // The count restarts at zero on each call. intID and intRow end on the last ticked
                // row seen, which is the only one when the count is 1.
                intSelRecs = 0;
                for (int j = 0; j < kount - 1; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                    {
                        intID = long.Parse(dataGridView1["V_Id", j].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = j;
                        // Stops at the second ticked row, since callers only need to tell "none",
                        // "one" or "more than one". For example, with rows 2 and 5 ticked it
                        // returns 2 with intRow 5.
                        if (intSelRecs > 1)
                            return;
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
        private void label7_Click(object sender, EventArgs e)
        {

        }
        #endregion
    }
}
