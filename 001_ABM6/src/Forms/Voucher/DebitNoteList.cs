/*
 * Lists debit-note vouchers in a grid, filtered by date period, credit and debit account, voucher
 * number range, voucher flag, user, bill number and an on-account switch, and lets the user edit,
 * delete or print the ticked rows. FillGV is the one loader: every filter handler calls it, it
 * fills the shared table dt through DebitNoteDL, binds the grid, then writes column totals into
 * the grid's trailing row and colours rows. Column 0 of the grid is a tick column holding 1 or 0,
 * and every selection loop stops before the last row because that row carries the totals.
 * Activated sets up the columns, the combos, the default period and the shared context menu,
 * unless an edit or delete has left intRow and GvId set, in which case it only reloads the grid.
 * Printing collects the ids of ticked, visible rows into a comma-separated list and hands it, with
 * other named parameters, to a report viewer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Account;
using ABM6_Item;
using Weldano;
using ClassLibrary1;

namespace ABM_6.Forms.Voucher
{
    public partial class DebitNoteList : Form
    {
        /// <summary>
        /// Set to "F" while Activated resets the filters and back to "T" once the user combo is
        /// filled, so the user combo and on-account handlers skip the reload that filling them
        /// would otherwise cause.
        /// </summary>
        private string FilterFlag = "F";
        public string SaveFlag = "Edit";
        /// <summary>
        /// Grid row of the record last chosen for edit or delete, or -1 when none; together with
        /// GvId it tells Activated to only reload the grid when the form regains focus.
        /// </summary>
        public int intRow = -1;
        /// <summary>
        /// Voucher id (V_Id) of the record chosen for edit or delete; Delete_Function reads it, so
        /// it must be set before that call.
        /// </summary>
        public long GvId;
        public DateTime SDate;
        public DateTime EDate;
        /// <summary>
        /// Start and end of the current period as yyyy-MM-dd text, refreshed on every FillGV call
        /// and passed to the data layer.
        /// </summary>
        public string strSDate;
        public string strEDate;
        /// <summary>
        /// Data-layer object for debit notes, built once per form from the program-wide company and
        /// global objects; used for both reading the list and deleting.
        /// </summary>
        private ABM6_Voucher.DataLayer.DebitNoteDL ObjDebitNoteDL = new ABM6_Voucher.DataLayer.DebitNoteDL(Program.MyCmp2, Program.oGlobal);
        private DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        private string LogMessage;
        /// <summary>
        /// Last table loaded by FillGV; the search box handlers filter and rebind from this same
        /// table, so it is only valid after FillGV has run.
        /// </summary>
        private DataTable dt;

        /// <summary>
        /// Only builds the controls; columns, filters and data are set up later in the Activated
        /// handler.
        /// </summary>
        public DebitNoteList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Rebuilds the grid columns from the layout named "DBDebitNoteList". AutoGenerateColumns
        /// is off, so only the configured columns appear, and the names used elsewhere (V_Id,
        /// V_VchNo, V_Amt and so on) must come from that layout.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("DBDebitNoteList", ref dataGridView1, "T");
                dataGridView1.AllowUserToDeleteRows = false;
                dataGridView1.AutoGenerateColumns = false;
                // Keeping the new-row placeholder gives the grid one trailing row beyond the data;
                // FillGV writes the totals there and the other handlers treat the last row as not
                // selectable.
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
        /// Reads every filter control, asks DebitNoteDL for the matching vouchers, binds them, then
        /// fills the trailing row with sums and colours the data rows. Any parse or lookup failure
        /// is caught here, shown and logged, so callers never see an exception.
        /// </summary>
        public void FillGV()
        {
            try
            {
                int intCRId = 0;
                int intDRId = 0;
                dt = new DataTable();

                DateTime SDate = amPeriod.FromDate;
                strSDate = SDate.ToString("yyyy-MM-dd");
                DateTime EDate = amPeriod.ToDate;
                strEDate = EDate.ToString("yyyy-MM-dd");

                // Both account pickers must have a selected item whose Value parses as an int, and
                // that value is the account id the picker lists were filled with.
                intCRId = int.Parse(alstCredit.SelectedItem.Value.ToString());
                intDRId = int.Parse(alstDebit.SelectedItem.Value.ToString());
                long SelUserId = 0;
                // The first combo entry "User" means no user filter, so SelUserId stays 0; any
                // other choice passes that user's id.
                if (CmbUser.Text != "User")
                {
                    SelUserId = ((AmisysItem)(CmbUser.SelectedItem)).Value;
                }

                string t1 = "0";
                string t2 = "0";

                string strInvNo1;
                string strInvNo2;
                string textValue = txtInvNo.Text.ToString();
                // Turns the voucher number box into a range. For "120-105" the dash is at index 3,
                // t1 is "120" and t2 is "105", and since t1 is larger they are swapped, giving 105
                // to 120. "-30" leaves t1 at "0", so the range is 0 to 30; "50-" leaves t2 at "0",
                // which then swaps to 0 to 50. A single number such as "77" gives 77 to 77, and an
                // empty box sends two empty strings.
                if (txtInvNo.Text.ToString() != "")
                {
                    textValue = txtInvNo.Text.ToString();
                    if (textValue.Contains("-"))
                    {
                        var n = textValue.Length;
                        var n1 = textValue.IndexOf("-");
                        if (n1 > 0) t1 = textValue.Substring(0, n1);
                        if (n != n1 + 1) t2 = textValue.Substring(n1 + 1);
                        string t3 = "";
                        // Both parts must be digits here, or parsing throws and the whole load
                        // ends in the catch block; txtInvNo_KeyPress only lets digits, backspace
                        // and a single dash be typed.
                        if(long.Parse(t1)>int.Parse(t2))
                        {
                            t3 = t1;
                            t1 = t2;
                            t2 = t3;
                        }
                        strInvNo1 = t1.ToString();
                        strInvNo2 = t2.ToString();
                    }
                    else
                    {
                        t1 = txtInvNo.Text;
                        t2 = txtInvNo.Text;
                        strInvNo1 = t1.ToString();
                        strInvNo2 = t2.ToString();
                    }
                }
                else
                {
                    strInvNo1 = "";
                    strInvNo2 = "";
                }

                ObjDebitNoteDL.ReadAll_DataTable(ref dt, strSDate, strEDate, intDRId, intCRId, strInvNo1, strInvNo2, txtVchFlag.Text, SelUserId, txtBillNo.Text, chkOnAccount.Checked);
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                if (dt.Rows.Count > 0)
                {
                    // Compute returns DBNull when there is nothing to add up, and its text is
                    // empty, so the total is written only when a real sum exists. The sum goes
                    // into the last grid row, the trailing totals row.
                    if (dt.Compute("Sum(V_Amt)", "") != null && dt.Compute("Sum(V_Amt)", "").ToString() != "")
                    {
                        dataGridView1["V_Amt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(V_Amt)", "");
                    }
                    // Taxable and on-account totals are written only when the loaded layout has
                    // those columns, so the same code works with layouts that leave them out.
                    if (dataGridView1.Columns.Contains("V_TaxableAmt"))
                    {
                        if (dt.Compute("Sum(V_TaxableAmt)", "") != null && dt.Compute("Sum(V_TaxableAmt)", "").ToString() != "")
                        {
                            dataGridView1["V_TaxableAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(V_TaxableAmt)", "");
                        }
                    }
                    if (dataGridView1.Columns.Contains("V_onAccAmt"))
                    {
                        if (dt.Compute("Sum(V_onAccAmt)", "") != null && dt.Compute("Sum(V_onAccAmt)", "").ToString() != "")
                        {
                            dataGridView1["V_onAccAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(V_onAccAmt)", "");
                        }
                    }
                    // Colours each data row, stopping before the totals row: pink when its
                    // on-account amount is above zero, then light blue when V_ReferenceFlag is
                    // "T", which overrides the pink since it is applied second. dt.Rows is read
                    // with the grid row number, so both must be in the same order.
                    for (int r = 0; r < dataGridView1.Rows.Count - 1; r++)
                    {
                        Double OnAccAmt = 0;
                        if (dataGridView1.Columns.Contains("V_onAccAmt") && dataGridView1["V_onAccAmt", r].Value != null && dataGridView1["V_onAccAmt", r].Value.ToString() != "")
                        {
                            OnAccAmt = double.Parse(dataGridView1["V_onAccAmt", r].Value.ToString());
                        }
                        if (OnAccAmt > 0)
                        {
                            dataGridView1.Rows[r].DefaultCellStyle.BackColor = Color.LightPink;
                        }
                        if (dt.Columns.Contains("V_ReferenceFlag"))
                        {
                            if (dt.Rows[r]["V_ReferenceFlag"] != null && dt.Rows[r]["V_ReferenceFlag"].ToString() != "")
                            {
                                if (dt.Rows[r]["V_ReferenceFlag"].ToString() == "T")
                                {
                                    dataGridView1.Rows[r].DefaultCellStyle.BackColor = Color.LightBlue;
                                }
                            }
                        }
                    }
                }
                // The last row is always styled as the totals row with the program-wide colours,
                // whether or not any data came back.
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
        /// Runs when the debit account picker opens: places its popup relative to gbWork, then
        /// replaces its items with every account returned for four empty arguments, as name and id
        /// pairs, so the list reflects the accounts at the moment it opens.
        /// </summary>
        private void alstDebit_ShowList()
        {
            try
            {
                alstDebit.X_Axis = gbWork.Location.X + 60;
                alstDebit.Y_Axis = gbWork.Location.Y;
                alstDebit.W_Width = 375;
                alstDebit.H_Height = 350;

                List<ABM6_Account.Account> MyData = new List<ABM6_Account.Account>();

                MyData = Program.ObjAccountDL.ReadAllAccountByGroupNo("", "", "", "");
                List<AmisysItem> MyItems = new List<AmisysItem>();
                for (int cnt = 0; cnt < MyData.Count; cnt++)
                {
                    MyItems.Add(new AmisysItem(MyData[cnt].Name__AM_AccName, MyData[cnt].Id__AM_AccId));
                }
                alstDebit.Items = MyItems;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Only applies the theme and user rights; loading data and setting filters are left to
        /// Activated, which also runs when the form first becomes active.
        /// </summary>
        private void DebitNoteList_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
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
        /// Opens the chosen voucher in DebitNoteNew for editing. With CurrentRowFlag "T" exactly
        /// one ticked row is required; otherwise the grid's current row is used, provided it is not
        /// the totals row. Either way intRow and GvId are left set, so that when this form is
        /// activated again it only reloads the grid.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int SelectIndex1 = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref SelectIndex1, ref GvId);
                    // Get_Selected_Invoices reports 0, 1 or 2 ticked rows, stopping at the second,
                    // so this rejects both no tick and more than one, and then clears every tick
                    // so the user starts again.
                    if (SelectIndex1 > 1 || SelectIndex1 == 0)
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
                    if (dataGridView1.CurrentRow == null) { return; }
                    if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index) { return; }
                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = long.Parse(dataGridView1["V_Id", intRow].Value.ToString());
                }
                // intRow was set either by Get_Selected_Invoices or by the branch above, so the
                // voucher number logged here comes from the same row as GvId.
                string vchno = dataGridView1["V_VchNo", intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  VchNo : " + vchno);

                // The edit form gets its mode and record id before Show, and is filled only after
                // Show, and it becomes a child of the same MDI parent as this list.
                DebitNoteNew _DebitNote = new DebitNoteNew();
                _DebitNote.SaveFlag = "Edit";
                _DebitNote.DebitId = GvId;
                _DebitNote.MdiParent = MdiParent;
                _DebitNote.Show();
                _DebitNote.Fill_ControlsWithData();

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
        /// Runs on every activation, not only the first. After an edit or delete it just reloads
        /// the grid and clears intRow and GvId; otherwise it rebuilds the columns, refills both
        /// combos, resets the period from the company INI file, reloads, and rebuilds the shared
        /// context menu.
        /// </summary>
        private void DebitNoteList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = btnCancel;

                if (intRow >= 0 && GvId > 0)
                {
                    FillGV();
                    intRow = -1;
                    GvId = 0;
                    return;
                }
                // With FilterFlag at "F", filling the user combo below fires its selection change
                // without reloading the grid; the flag is set to "T" right after.
                FilterFlag = "F";
                AddColumns();
                amPeriod.Period = "DATEWISE";
                amPeriod.FromDate = DateTime.Now.AddDays(-4);
                amPeriod.ToDate = DateTime.Now.AddDays(1);
                Fill_ComboUser();
                FilterFlag = "T";
                Fill_ComboPrint();

                // Reads the company INI file: Period "M" selects the whole program period shown
                // month-wise with every month, any other value (default "D") selects a date range
                // covering the last PeriodDays days (default 7).
                string filterBy = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBDebitNoteList", "Period", "D");
                int lastDays = Int32.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBDebitNoteList", "PeriodDays", "7"));
                string m;
                string y;
                int d;
                string SDate;
                // In the "M" case both dates come from the program-wide FromDate and ToDate before
                // the period control is switched to month-wise with all months.
                if (filterBy == "M")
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
                    m = DateTime.Now.Month.ToString();
                    y = DateTime.Now.Year.ToString();
                    d = DateTime.Now.Day;
                    // Keeps the start date within the current month. On the 20th with 7 days, 20 >
                    // 7 gives "13/m/y"; on the 5th, or on the 7th itself, the test fails and the
                    // start is the 1st of the month. The end date is always now.
                    if(d>lastDays)
                    {
                        // The start date is built as day/month/year text and parsed in that
                        // exact order, whatever the current culture.
                        SDate = (d-lastDays) + "/" + m + "/" + y;
                    }
                    else
                    {
                        SDate = "01/" + m + "/" + y;
                    }
                    // Parsed with the same day/month/year pattern and the invariant culture, so
                    // single-digit days and months such as "5/3/2024" are accepted.
                    amPeriod.FromDate = DateTime.ParseExact(SDate, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    amPeriod.ToDate = DateTime.Now;
                }
                FillGV();
                // The context menu strip is a single program-wide object, so it is cleared first,
                // which stops items from piling up on each activation and removes items another
                // form may have added.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", Properties.Resources.Edit, new EventHandler(btnEdit_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", Properties.Resources.Delete, new EventHandler(btnDelete_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Print", Properties.Resources.Print, new EventHandler(btnPrint_Click));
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
        /// Deletes one voucher after confirmation, choosing the record the same way btnEdit_Click
        /// does: exactly one ticked row when CurrentRowFlag is "T", otherwise the current
        /// non-totals row. GvId is set before Delete_Function is called, which depends on it.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int SelectIndex1 = 0;

                if (Program.oGlobal.CurrentRowFlag == "T")
                {

                    Get_Selected_Invoices(ref SelectIndex1, ref GvId);
                    if (SelectIndex1 > 1 || SelectIndex1 == 0)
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

                    if (dataGridView1.CurrentRow == null) { return; }
                    if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index) { return; }

                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = long.Parse(dataGridView1["V_Id", intRow].Value.ToString());
                }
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
        /// Deletes the voucher whose id is in GvId, reports success and reloads the grid; on an
        /// exception the message is shown and logged and the grid is not reloaded.
        /// </summary>
        public void Delete_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                ObjDebitNoteDL.Delete(GvId);

                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);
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
        /// KeyPreview is on, so this sees keys before the focused control: Enter reloads the grid
        /// from any filter box, and Esc makes btnCancel the cancel button.
        /// </summary>
        private void DebitNoteList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 27)
                {
                    this.CancelButton = btnCancel;
                }
                if (e.KeyChar == 13)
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
        /// A new credit account choice reloads the grid at once, without checking FilterFlag.
        /// </summary>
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

        /// <summary>
        /// Explicit reload with the current filters, for changes such as the bill number box that
        /// have no handler of their own.
        /// </summary>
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

        /// <summary>
        /// Same as the debit picker, but the popup is placed further right and 30 pixels higher,
        /// next to the credit account box.
        /// </summary>
        private void alstCredit_ShowList()
        {
            try
            {
                alstCredit.X_Axis = gbWork.Location.X + 470;
                alstCredit.Y_Axis = gbWork.Location.Y -30;
                alstCredit.W_Width = 375;
                alstCredit.H_Height = 350;

                List<ABM6_Account.Account> MyData = new List<ABM6_Account.Account>();

                MyData = Program.ObjAccountDL.ReadAllAccountByGroupNo("", "", "", "");
                List<AmisysItem> MyItems = new List<AmisysItem>();
                for (int cnt = 0; cnt < MyData.Count; cnt++)
                {
                    MyItems.Add(new AmisysItem(MyData[cnt].Name__AM_AccName, MyData[cnt].Id__AM_AccId));
                }
                alstCredit.Items = MyItems;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void Print_Report()
        {
            try
            {
                Int64 ID = 0;
                List<Int64> Ids = new List<Int64>();
                int NoOfRows;
                NoOfRows = dataGridView1.Rows.Count - 1;
                for (int IntGrd = 0; IntGrd < NoOfRows; IntGrd++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, IntGrd].Value) == true)
                    {
                        if (dataGridView1.Rows[IntGrd].Visible==true) 
                        {
                            Ids.Add(Int64.Parse(dataGridView1["V_Id", IntGrd].Value.ToString()));
                        }
                    }
                    else
                    {
                        ID = Convert.ToInt64(dataGridView1["V_Id", IntGrd].Value.ToString());
                    }
                }
                if (Ids.Count == 0)
                {
                    MessageBox.Show("Please Select Any Record To Print", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dataGridView1.Focus();
                    return;
                }
                Program.ObjVoucherDL.Delete_rpt_vouchers(Program.oGlobal.MacId);
                char WithAddress = 'Y';
                if (chkWithAddress.Checked == false)
                {
                    WithAddress = 'N';
                }
                for(int j=0; j<Ids.Count; j++)
                {
                    Int64 NewId = long.Parse(Ids[j].ToString());
                    Program.ObjVoucherDL.InsertData_In_RPTVoucher(NewId, "DEBIT", WithAddress);
                }
                string _reportName1 = "Voucher.rpt";
                Reports.Master.rptViewerCustomer objReport = new Reports.Master.rptViewerCustomer();
                objReport.ReportName = _reportName1.ToString();
                objReport.ReportPath = Program.oGlobal.RptPath;
                objReport.ParameterFieldCount = 3;
                objReport.item[0] = Program.oGlobal.MacId.ToString();
                objReport.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Routes by the print combo's text, which must match the names added in Fill_ComboPrint
        /// exactly; any other text prints nothing.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                string PrintType = cmbPrintList.Text.ToString();
                if (PrintType == "DebitNote" || PrintType == "DebitNote1" || PrintType== "DebitNote2")
                {
                    Print_Voucher();
                }
                else if (PrintType == "VouchersList")
                {
                    Print_VoucherList();
                }
                else if (PrintType == "GST Summary" || PrintType == "GST Summary-Details" || PrintType == "GST Summary-HSNDetails")
                {
                    Print_GSTSummary();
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

        /// <summary>
        /// Ticks or clears column 0 on every row except the trailing totals row, according to the
        /// check box state after the click.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                int iTotalRow;
                if (chkSelectAll.Checked == true)
                {
                    iTotalRow = dataGridView1.Rows.Count;
                    for (int rowcount = 0; rowcount < iTotalRow - 1; rowcount++)
                    {
                        dataGridView1[0, rowcount].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    iTotalRow = dataGridView1.Rows.Count;
                    for (int rowcount = 0; rowcount < iTotalRow - 1; rowcount++)
                    {
                        dataGridView1[0, rowcount].Value = 0;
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

        /// <summary>
        /// Every change to the voucher flag box reloads the grid, including the change made when a
        /// value is picked from the list in txtVchFlag_KeyDown.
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
        /// Any key in the voucher flag box opens a modal pick list of keyword group 23; a letter
        /// key A to Z (key values 65 to 90) is passed in as the starting search text. The picked
        /// text is put in the box, which reloads the grid, and a Tab is then sent to move focus on.
        /// </summary>
        private void txtVchFlag_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem Item;
                ABM_6.MDI.frmList f1 = new MDI.frmList();
                f1.strKeyCode = "VchFlag";
                f1.intKeyNo = 23;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    f1.InputText = e.KeyCode.ToString();
                }
                List<Keyword> MyData = new List<Keyword>();

                MyData = Program.ObjKeywordDL.FillList(23);
                List<AmisysItem> MyItems = new List<AmisysItem>();
                for (int cnt = 0; cnt < MyData.Count; cnt++)
                {
                    MyItems.Add(new AmisysItem(MyData[cnt].KeyValue__Z_KeyValue, MyData[cnt].GrpNo__Z_GrpNo));
                }
                f1.Myitems = MyItems;
                f1.X_Axis = gbWork.Location.X + 620;
                f1.Y_Axis = gbWork.Location.Y - 30;
                f1.W_Width = 300;
                f1.H_Height = 350;
                f1.ShowDialog();
                Item = f1.SelItem;
                txtVchFlag.Text = Item.Text;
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
        /// While the box holds no dash, digits, backspace and one dash are let through; once a dash
        /// is present, only digits and backspace, so at most one dash can be typed. This keeps the
        /// text in the shape FillGV splits into a range.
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Leaving the box empty puts back the prompt text and rebinds the grid to an unfiltered
        /// view of dt, so every loaded row shows again.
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
        /// The prompt text is skipped so that setting it in the Leave handler does not start a
        /// search on it.
        /// </summary>
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            if (txtSerch.Text != "type what you looking")
            {
                AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }
        }

        /// <summary>
        /// Puts "User" with value 0 first, meaning no user filter, then every user of
        /// Program.lstUser as name and id; the first entry is selected at the end.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();
                CmbUser.Items.Add(new AmisysItem("User", 0));
                if (Program.lstUser.Count > 0)
                {
                    for (int cnt = 0; cnt < Program.lstUser.Count; cnt++)
                    {
                        CmbUser.Items.Add(new AmisysItem(Program.lstUser[cnt].User__UM_User.ToString(), Program.lstUser[cnt].ID__UM_Id));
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
        /// Gated by FilterFlag so that filling the combo in Activated does not cause extra loads
        /// before the period and other filters are set.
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
        /// The seven names added here are the values btnPrint_Click, Print_Voucher and
        /// Print_GSTSummary compare against, so a rename must be made in all those places;
        /// DebitNote is selected by default.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("DebitNote");
                cmbPrintList.Items.Add("DebitNote1");
                cmbPrintList.Items.Add("DebitNote2");
                cmbPrintList.Items.Add("VouchersList");
                cmbPrintList.Items.Add("GST Summary");
                cmbPrintList.Items.Add("GST Summary-Details");
                cmbPrintList.Items.Add("GST Summary-HSNDetails");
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
        /// Prints a list report of the ticked, visible rows. The ids are joined with commas, so ids
        /// 12 and 15 build "12,15," and the trailing comma is cut to "12,15". With nothing ticked
        /// it warns and stops before that cut, which would fail on an empty string.
        /// </summary>
        private void Print_VoucherList()
        {
            try
            {
                int iTotalCustLedgerRecords;
                int SelectedRow = 0;
                string strIds = "";

                iTotalCustLedgerRecords = dataGridView1.Rows.Count;
                for (int rowcount = 0; rowcount < iTotalCustLedgerRecords - 1; rowcount++)
                    if (Convert.ToBoolean(dataGridView1[0, rowcount].Value) == true)
                        if (dataGridView1.Rows[rowcount].Visible == true)
                        {
                            Int64 Id1 = 0;
                            if (dataGridView1.Rows[rowcount].Visible == true)
                            {
                                Id1 = Int64.Parse(dataGridView1["V_Id", rowcount].Value.ToString());
                                strIds = strIds + Id1.ToString() + ",";
                                SelectedRow++;
                            }
                        }
                if (SelectedRow <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                strIds = strIds.Substring(0, strIds.Length - 1);
                string showHeader = "Y";
                // The header parameter follows the With Address check box: "Y" when ticked, "N"
                // when not.
                if (chkWithAddress.Checked == false) { showHeader = "N"; }
                Reports.Master.rptViewer ReportForm = new Reports.Master.rptViewer();
                ReportForm.ReportName = "VouchersList1.rpt";
                ReportForm.ReportPath = Program.oGlobal.RptPath;
                ReportForm.DirectPrint = "F";

                List<AmisysItem> MyData = new List<AmisysItem>();
                MyData.Add(new AmisysItem("HeaderVisible", 0, showHeader, 0));
                MyData.Add(new AmisysItem("strIds1", 0, strIds, 0));
                MyData.Add(new AmisysItem("StrType", 0, "DEBIT", 0));
                ReportForm.ParameterList = MyData;
                ReportForm.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the ticked, visible rows as debit-note vouchers, building the id list the same
        /// way as Print_VoucherList. The print combo chooses one of three report files, with plain
        /// DebitNote as the fallback, and the parameters add the entry type "DN" and the company
        /// name for the footer.
        /// </summary>
        private void Print_Voucher()
        {
            try
            {
                int iTotalCustLedgerRecords;
                int SelectedRow = 0;
                string strIds = "";

                iTotalCustLedgerRecords = dataGridView1.Rows.Count;
                for (int rowcount = 0; rowcount < iTotalCustLedgerRecords - 1; rowcount++)
                    if (Convert.ToBoolean(dataGridView1[0, rowcount].Value) == true)
                        if (dataGridView1.Rows[rowcount].Visible == true)
                        {
                            Int64 Id1 = 0;
                            if (dataGridView1.Rows[rowcount].Visible == true)
                            {
                                Id1 = Int64.Parse(dataGridView1["V_Id", rowcount].Value.ToString());
                                strIds = strIds + Id1.ToString() + ",";
                                SelectedRow++;
                            }
                        }
                if (SelectedRow <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                strIds = strIds.Substring(0, strIds.Length - 1);
                string showHeader = "Y";
                if (chkWithAddress.Checked == false) { showHeader = "N"; }
                Reports.Master.rptViewer ReportForm = new Reports.Master.rptViewer();
                if(cmbPrintList.Text=="DebitNote1")
                {
                    ReportForm.ReportName = "rptDebitNoteVoucher1.rpt";
                }
                else if (cmbPrintList.Text == "DebitNote2")
                {
                    ReportForm.ReportName = "rptDebitNoteVoucher2.rpt";
                }
                else
                {
                    ReportForm.ReportName = "rptDebitNoteVoucher.rpt";
                }
                ReportForm.ReportPath = Program.oGlobal.RptPath;
                ReportForm.DirectPrint = "F";

                List<AmisysItem> MyData = new List<AmisysItem>();
                MyData.Add(new AmisysItem("HeaderVisible", 0, showHeader, 0));
                MyData.Add(new AmisysItem("strIds1", 0, strIds, 0));
                MyData.Add(new AmisysItem("StrType", 0, "DEBIT", 0));
                MyData.Add(new AmisysItem("StrEntryType", 0, "DN", 0));
                MyData.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                ReportForm.ParameterList = MyData;
                ReportForm.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the program-wide selected customer, item, supplier and agent ids, and puts a new,
        /// unopened instance in Program.frmZDebditNoteList so the next opening starts from a fresh
        /// form.
        /// </summary>
        private void DebitNoteList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;

            Program.frmZDebditNoteList = new DebitNoteList();
        }

        /// <summary>
        /// Makes the grid editable only while the current cell is in the tick column and not on the
        /// totals row, so no other cell can be typed into.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            int SelectedRow = e.RowIndex;
            if (e.ColumnIndex == 0 && SelectedRow != dataGridView1.Rows.Count - 1)
            {
                dataGridView1.ReadOnly = false;
            }
            else
            {
                dataGridView1.ReadOnly = true;
            }
        }

        /// <summary>
        /// Counts ticked rows except the totals row and stops as soon as a second one is found, so
        /// intSelRecs ends as 0, 1 or 2. On each tick found, intID and the intRow field take that
        /// row, so with exactly one tick they point to it.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref Int64 intID)
        {
            try
            {
                int iTotalRow = dataGridView1.Rows.Count;
                intSelRecs = 0;
                for (int rowcount = 0; rowcount < iTotalRow - 1; rowcount++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, rowcount].Value) == true)
                    {
                        intID = long.Parse(dataGridView1["V_Id", rowcount].Value.ToString());
                        intSelRecs++;
                        intRow = rowcount;
                        if (intSelRecs > 1) { return; }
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

        /// <summary>
        /// A click anywhere on a data row flips its tick between 1 and 0, treating an empty value
        /// as not ticked; clicks on the totals row do nothing.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index) { return; }

            if (dataGridView1[0, dataGridView1.CurrentRow.Index].Value != null &&
                        dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString() == "1")
            {
                dataGridView1[0, dataGridView1.CurrentRow.Index].Value = 0;
            }
            else
            {
                dataGridView1[0, dataGridView1.CurrentRow.Index].Value = 1;
            }
        }

        /// <summary>
        /// The on-account switch reloads only after Activated has finished its setup, as with the
        /// user combo.
        /// </summary>
        private void chkOnAccount_Click(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                FillGV();
            }
        }

        /// <summary>
        /// Prints one of three GST summary reports for the ticked, visible rows. The id list is
        /// built as in the other print methods, and the period dates go in as short date text and
        /// in a "From : ... To : ..." header. The header parameter is always "Y" here, whatever the
        /// With Address box says.
        /// </summary>
        public void Print_GSTSummary()
        {
            try
            {
                string strIds = "";
                int rCnt = dataGridView1.Rows.Count - 1;
                DateTime SDate = amPeriod.FromDate;
                DateTime EDate = amPeriod.ToDate;
                int SelectedRow1 = 0;
                for (int IntGrd = 0; IntGrd < dataGridView1.Rows.Count; IntGrd++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, IntGrd].Value) == true)
                    {
                        Int64 Id1 = 0;
                        if (dataGridView1.Rows[IntGrd].Visible == true)
                        {
                            Id1 = Int64.Parse(dataGridView1["V_Id", IntGrd].Value.ToString());
                            strIds = strIds + Id1.ToString() + ",";
                            SelectedRow1++;
                        }
                    }
                }
                if (SelectedRow1 <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                string showHeader = "Y";
                Reports.Master.rptViewer ReportForm = new Reports.Master.rptViewer();
                if (cmbPrintList.Text == "GST Summary")
                {
                    ReportForm.ReportName = "rptDebitNoteGSTSummary.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary-Details")
                {
                    ReportForm.ReportName = "rptDebitNoteGSTSummaryDetails.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary-HSNDetails")
                {
                    ReportForm.ReportName = "rptDebitNoteGSTSummaryHSNDetails.rpt";
                }
                string strHeader = "From :  " + SDate.ToShortDateString() + "   To :  " + EDate.ToShortDateString();
                ReportForm.ReportPath = Program.oGlobal.RptPath;

                List<AmisysItem> MyData = new List<AmisysItem>();
                MyData.Add(new AmisysItem("HeaderVisible", 0, showHeader, 0));
                MyData.Add(new AmisysItem("strIds1", 0, strIds, 0));
                MyData.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                MyData.Add(new AmisysItem("Header", 0, strHeader, 0));
                MyData.Add(new AmisysItem("FromDate", 0, SDate.ToShortDateString(), 0));
                MyData.Add(new AmisysItem("ToDate", 0, EDate.ToShortDateString(),0));
                ReportForm.ParameterList = MyData;
                ReportForm.Show();
                // After the report is shown, the Select All box and every tick in column 0 are
                // cleared, so the next print starts with nothing selected.
                chkSelectAll.Checked = false;
                for (int IntGrd = 0; IntGrd < dataGridView1.Rows.Count; IntGrd++)
                {
                    dataGridView1[0, IntGrd].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
