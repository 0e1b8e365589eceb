/*
 * Builds a trial balance as a three-level tree: group rows from LedgerDL.ReadAllTrailBalanceNew,
 * sub-group rows under each group, and ledger rows under each sub-group, with Debit and Credit
 * columns. FillTreeGV drives the build and calls SubGroup_FillTreeGV for each group, which calls
 * Group_FillTreeGV for each sub-group. The two inner methods add into the form's DebitAmount and
 * CreditAmount fields. FillTreeGV zeroes those fields first and finally writes them into a total
 * row, after an optional opening-difference row. Printing reads the grid back by fixed column
 * indexes and by row positions counted from the end, saves the rows under this machine's id and
 * opens a report viewer. AddColumn must run before any fill, because the fill, print and ledger
 * code address cells by column index 0 to 8.
 */
using ABM6_Account;
using ABM6_Reports.Defination;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Weldano;
using AdvancedDataGridView;

namespace ABM_6.Reports.FinalAccounts
{
    public partial class frmTrialBalance : Form
    {
        #region Private Data Member...

        /// <summary>
        /// Built during field initialization, so Program.MyCmp2 and Program.oGlobal must already be
        /// set whenever a frmTrialBalance is constructed, including the fresh instance made when
        /// the form closes.
        /// </summary>
        private ABM6_Reports.DataLayer.LedgerDL ObjLedgerDL = new ABM6_Reports.DataLayer.LedgerDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Shared by every catch block to build the text that is both shown in a message box and
        /// written to the exception log.
        /// </summary>
        private string LogMessage = "";

        #endregion

        #region Constructor...

        public frmTrialBalance()
        {

            InitializeComponent();

        }
        #endregion
        #region Events...
        private void frmTrialBalance_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                // Makes Esc press btnCancel, which closes the form.
                this.CancelButton = this.btnCancel;

                // AddColumn comes before FillTreeGV because the fill writes cells by column index;
                // calling AddColumn a second time would append a second set of nine columns.
                this.AddColumn();
                FillTreeGV();

                // Runs once at load, after the first fill, so the period starts at today and
                // DATEWISE, and returning to the form keeps the period chosen.
                this.amPeriod.FromDate = Convert.ToDateTime(DateTime.Now);
                this.amPeriod.ToDate = Convert.ToDateTime(DateTime.Now);
                this.amPeriod.Period = "DATEWISE";
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Adds nine columns in a fixed order: the tree column 0 for the name, then Group Id,
        /// Level, Type, three Show flag columns, Debit at 7 and Credit at 8. Every index used
        /// elsewhere in this form depends on this order, so inserting or reordering a column shifts
        /// all of them.
        /// </summary>
        public void AddColumn()
        {

            try
            {
                TreeGridColumn columnAccountName = new TreeGridColumn();
                columnAccountName.Name = "Group Name";
                columnAccountName.HeaderText = "Group Name";
                treeGridView1.Columns.Add(columnAccountName);


                DataGridViewTextBoxColumn columnId = new DataGridViewTextBoxColumn();
                columnId.Name = "Group Id";
                columnId.HeaderText = "Group Id";
                treeGridView1.Columns.Add(columnId);


                DataGridViewTextBoxColumn columnLevel = new DataGridViewTextBoxColumn();
                columnLevel.Name = "Level";
                columnLevel.HeaderText = "Level";
                treeGridView1.Columns.Add(columnLevel);

                DataGridViewTextBoxColumn columnType = new DataGridViewTextBoxColumn();
                columnType.Name = "Type";
                columnType.HeaderText = "Type";
                treeGridView1.Columns.Add(columnType);

                DataGridViewTextBoxColumn columnShowGrpName = new DataGridViewTextBoxColumn();
                columnShowGrpName.Name = "ShowGrpName";
                columnShowGrpName.HeaderText = "ShowGrpName";
                treeGridView1.Columns.Add(columnShowGrpName);

                DataGridViewTextBoxColumn columnShowLedgers = new DataGridViewTextBoxColumn();
                columnShowLedgers.Name = "ShowLedgers";
                columnShowLedgers.HeaderText = "ShowLedgers";
                treeGridView1.Columns.Add(columnShowLedgers);

                DataGridViewTextBoxColumn columnShowLedgerClsgBal = new DataGridViewTextBoxColumn();
                columnShowLedgerClsgBal.Name = "ShowLedgerClsgBal";
                columnShowLedgerClsgBal.HeaderText = "ShowLedgerClsgBal";
                treeGridView1.Columns.Add(columnShowLedgerClsgBal);

                DataGridViewTextBoxColumn columnDebit = new DataGridViewTextBoxColumn();
                columnDebit.Name = "Debit";
                columnDebit.HeaderText = "Debit";
                treeGridView1.Columns.Add(columnDebit);


                DataGridViewTextBoxColumn columnCredit = new DataGridViewTextBoxColumn();
                columnCredit.Name = "Credit";
                columnCredit.HeaderText = "Credit";
                treeGridView1.Columns.Add(columnCredit);

                // Hides Group Id and the three Show flag columns; hidden cells can still be read
                // by index, which btnShowLedger_Click does for Group Id.
                treeGridView1.Columns[1].Visible = false;
                treeGridView1.Columns[4].Visible = false;
                treeGridView1.Columns[5].Visible = false;
                treeGridView1.Columns[6].Visible = false;
                treeGridView1.Columns[0].Width = 250;
                // Replaces the FullRowSelect mode set in the designer; btnShowLedger_Click still
                // finds its row through CurrentRow, which follows the selected cell.
                treeGridView1.SelectionMode = DataGridViewSelectionMode.CellSelect;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Rebuilds the whole tree from scratch, so it can run repeatedly (at load, on Enter and
        /// when the Details box changes). Clearing the nodes and zeroing both totals first keeps a
        /// rebuild from adding onto the previous totals. If any step throws, the catch leaves
        /// whatever rows were already added.
        /// </summary>
        public void FillTreeGV()
        {
            try
            {
                CreditAmount = 0;
                DebitAmount = 0;

                treeGridView1.Nodes.Clear();
                List<ABM6_Account.Defination.SettingFA> groupreport = new List<ABM6_Account.Defination.SettingFA>();
                // One entry per top-level group. Each becomes a root node whose Debit and Credit
                // cells show 0, while the amounts beneath it go into the running totals.
                groupreport = ObjLedgerDL.ReadAllTrailBalanceNew();
                for (int i = 0; i < groupreport.Count; i++)
                {
                    TreeGridNode x = new TreeGridNode();
                    x = treeGridView1.Nodes.Add();
                    // RowIndex gives the grid row of the new node, so its cells can be set through
                    // the grid indexer; intIndex is public and ends holding the last group row's
                    // index.
                    intIndex = x.RowIndex;

                    x.DataGridView[0, intIndex].Value = groupreport[i].GrpDisplayName__T_GrpDisplayName;
                    x.DataGridView[1, intIndex].Value = groupreport[i].GrpId__T_GrpId;
                    x.DataGridView[2, intIndex].Value = groupreport[i].Level__T_Level;
                    x.DataGridView[3, intIndex].Value = groupreport[i].Type__T_Type;

                    x.DataGridView[4, intIndex].Value = groupreport[i].ShowGrpName__T_ShowGrpName;
                    x.DataGridView[5, intIndex].Value = groupreport[i].ShowLedgers__T_ShowLedgers;
                    x.DataGridView[6, intIndex].Value = groupreport[i].ShowLedgerClsgBal__T_ShowLedgerClsgBal;

                    x.DataGridView[7, intIndex].Value = 0;
                    x.DataGridView[8, intIndex].Value = 0;
                    treeGridView1.Rows[intIndex].DefaultCellStyle.BackColor = System.Drawing.Color.LightBlue;
                    // The group's level is parsed with int.Parse, so a non-numeric level throws,
                    // and the catch stops the fill after the current group.
                    SubGroup_FillTreeGV(groupreport[i].GrpId__T_GrpId, x, i, int.Parse(groupreport[i].Level__T_Level.ToString()));
                }


                string flag = "";
                double getopeningbalance = 0;
                // flag comes back by reference and decides which side the opening difference goes
                // on; a non-zero difference with any flag other than "C" or "D" adds no difference
                // row.
                getopeningbalance = this.ObjLedgerDL.GetOpeningBalanceforTrialBal(ref flag);


                // With a difference the rows after the groups are blank, difference, blank, total;
                // with a zero difference they are blank, blank, total. Either way the row three
                // from the end is the difference row or a blank, and btnPrint_Click reads that
                // position.
                if (getopeningbalance != 0)
                {

                    getopeningbalance = Math.Round(getopeningbalance, 2);

                    // Flag "C" puts the rounded difference in the Debit column and into
                    // DebitAmount; flag "D" puts it in Credit and CreditAmount. Example: a
                    // difference of 1234.567 with flag "C" shows 1234.57 under Debit and raises
                    // the Debit total by 1234.57.
                    if (flag == "C")
                    {
                        treeGridView1.Nodes.Add();
                        // The nine values fill columns 0 to 8 in order, so the eighth value lands
                        // in Debit and the ninth in Credit.
                        treeGridView1.Nodes.Add("--Difference opening Balance--  ", "", "", "", "", "", "", getopeningbalance, "");
                        DebitAmount += getopeningbalance;
                    }

                    if (flag == "D")
                    {
                        treeGridView1.Nodes.Add();
                        treeGridView1.Nodes.Add("--Difference opening Balance-- ", "", "", "", "", "", "", "", getopeningbalance);
                        this.CreditAmount += getopeningbalance;
                    }
                }
                else
                {
                    treeGridView1.Nodes.Add();
                }

                treeGridView1.Nodes.Add();
                // The total row is always the last row; btnPrint_Click copies its two rounded
                // totals into every report record.
                treeGridView1.Nodes.Add("-----Total-----", "", "", "", "", "", "", Math.Round(DebitAmount, 2), Math.Round(CreditAmount, 2));


                // The trailing rows added after the group loop carry no level, so they are never
                // coloured here. Level 2 rows are the sub-groups added by SubGroup_FillTreeGV.
                for (int i = 0; i < treeGridView1.Rows.Count; i++)
                {
                    // Ledger rows are added with a null Level, so the null check skips them.
                    if (treeGridView1[2, i].Value != null)
                    {

                        if (treeGridView1[2, i].Value.ToString() == "2")
                        {
                            treeGridView1.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.LightSteelBlue;
                        }

                    }
                }


                // The last row is the total and the third from last is the difference row or a
                // blank, as laid out above; the total's LightBlue is then replaced by the
                // program-wide last-row colours two statements below.
                treeGridView1.Rows[treeGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = System.Drawing.Color.LightBlue;
                treeGridView1.Rows[treeGridView1.Rows.Count - 3].DefaultCellStyle.BackColor = System.Drawing.Color.LightBlue;
                treeGridView1.Rows[treeGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                treeGridView1.Rows[treeGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Adds one sub-group node under group node x for each account that
        /// ReadAllAccountByGroupNo_SubGroup returns for GroupID, tags it Level "2" and fills its
        /// ledgers through Group_FillTreeGV. The sub-group's own opening balance and its ledgers'
        /// sums both go into the form totals.
        /// </summary>
        public void SubGroup_FillTreeGV(long GroupID, TreeGridNode x, int k, int Level)
        {
            try
            {
                List<Account> accreport = new List<Account>();
                accreport = ObjLedgerDL.ReadAllAccountByGroupNo_SubGroup(GroupID);
                // Every GetOpeninBalanceForTrialNew call below is given amPeriod.ToDate as its
                // date.
                DateTime _frmDate = this.amPeriod.ToDate;
                for (int i = 0; i < accreport.Count; i++)
                {
                    TreeGridNode bgroup = new TreeGridNode();
                    double dr = 0;
                    double cr = 0;
                    string flag = accreport[i].Flag__AM_Flag;
                    long AccNameId = accreport[i].Id__AM_AccId;

                    double cramt = 0, dramt = 0;
                    string account_type = "";
                    double getopeningbalance = 0;
                    getopeningbalance = this.ObjLedgerDL.GetOpeninBalanceForTrialNew(AccNameId, _frmDate, ref account_type, Level);
                    // Only "C" counts as credit. Any other type string puts the amount on the
                    // debit side, and so does the empty default if the call leaves account_type
                    // unset.
                    if (account_type == "C")
                    {
                        cramt = getopeningbalance;
                    }
                    else
                    {
                        dramt = getopeningbalance;
                    }

                    // Cells are the name, the account id in the hidden Group Id column, "2" as
                    // Level, four nulls, then the rounded debit and credit. btnShowLedger_Click
                    // later passes that id to the ledger report.
                    bgroup = x.Nodes.Add(accreport[i].Name__AM_AccName, accreport[i].Id__AM_AccId.ToString(), "2", null, null, null, null, Math.Round(dramt, 2), Math.Round(cramt, 2));
                    // dr and cr start at 0 for each sub-group and come back holding the rounded
                    // sums of its ledgers' debits and credits.
                    this.Group_FillTreeGV(accreport[i].Id__AM_AccId, bgroup, ref dr, ref cr, 2, accreport[i].Flag__AM_Flag);
                    // The form totals take both the sub-group's own balance and its ledgers' sums.
                    // Example: an own debit of 10 and ledger debits summing to 90 add 100 to
                    // DebitAmount, while the row's Debit cell is set to 90 just below.
                    this.DebitAmount = this.DebitAmount + dramt + dr;
                    this.CreditAmount = this.CreditAmount + cramt + cr;

                    // Expanding the parent group makes its sub-group nodes rows of the grid, which
                    // the level colouring loop in FillTreeGV walks; the ledger nodes stay
                    // collapsed until printing expands them.
                    x.Expand();
                    // The sub-group's row receives its ledger totals. A zero or negative ledger
                    // total leaves the sub-group's own balance shown.
                    if (cr > 0)
                    {
                        bgroup.Cells[8].Value = Math.Round(cr, 2);
                    }
                    if (dr > 0)
                    {
                        bgroup.Cells[7].Value = Math.Round(dr, 2);
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Adds a ledger node under sub-group node x for each account that
        /// ReadAllAccountByGroupNo_Group returns. It accumulates their rounded debits and credits
        /// into DAmt and CAmt, which the caller owns. Level goes straight to the balance lookup,
        /// and SubGroup_FillTreeGV always passes 2.
        /// </summary>
        public void Group_FillTreeGV(long SubGroupID, TreeGridNode x, ref double DAmt, ref double CAmt, int Level, string AccType)
        {
            try
            {

                List<Account> accreport = new List<Account>();
                accreport = ObjLedgerDL.ReadAllAccountByGroupNo_Group(SubGroupID);
                DateTime _frmDate = this.amPeriod.ToDate;
                for (int i = 0; i <= accreport.Count - 1; i++)
                {
                    long AccNameId = accreport[i].Id__AM_AccId;

                    double cramt = 0, dramt = 0;
                    string account_type = "";
                    double getopeningbalance = 0;
                    getopeningbalance = this.ObjLedgerDL.GetOpeninBalanceForTrialNew(AccNameId, _frmDate, ref account_type, Level);
                    if (account_type == "C")
                    {
                        cramt = getopeningbalance;
                    }
                    else
                    {
                        dramt = getopeningbalance;
                    }


                    // Each amount is rounded to 2 places before it is added, and the running sums
                    // are rounded again, so the returned totals match the sum of the shown rows.
                    // Example: ledger debits of 100.456 and 0.004 become 100.46 and 0, giving DAmt
                    // 100.46.
                    dramt = Math.Round(dramt, 2);
                    cramt = Math.Round(cramt, 2);

                    DAmt = DAmt + dramt;
                    CAmt = CAmt + cramt;

                    DAmt = Math.Round(DAmt, 2);
                    CAmt = Math.Round(CAmt, 2);
                    // The sums above already include every ledger; the Details box only decides
                    // whether a ledger gets a row. When it is unchecked, a ledger whose amounts
                    // are both 0 is counted, adding nothing, but not shown.
                    if (chkSelectAll.Checked)
                        x.Nodes.Add(accreport[i].Name__AM_AccName, accreport[i].Id__AM_AccId.ToString(), null, null, null, null, null, dramt, cramt);
                    else
                    {
                        if (dramt != 0 || cramt != 0)
                            x.Nodes.Add(accreport[i].Name__AM_AccName, accreport[i].Id__AM_AccId.ToString(), null, null, null, null, null, dramt, cramt);
                    }

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }

        private void frmTrialBalance_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                // Runs on every activation, not only the first. The shared
                // Program.oGlobal.CMenuStrip is cleared and refilled each time, so its two items
                // call this form's handlers, and is then attached to the grid.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Show Ledger", null, this.btnShowLedger_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print, this.btnPrint_Click);
                this.treeGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;

                // The period is set once at load. The tree is not rebuilt here; Enter or the
                // Details box does that.
                this.amPeriod.Focus();
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }


        private void frmTrialBalance_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // KeyPreview is on, so the form sees keys before the focused control. Esc only
                // reassigns CancelButton; the closing itself comes from CancelButton pressing
                // btnCancel.
                if (e.KeyChar == 27)
                {
                    this.CancelButton = this.btnCancel;

                }
                // Enter rebuilds the tree with the current period and Details setting.
                if (e.KeyChar == 13)
                {
                    FillTreeGV();

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Rewrites the report rows saved for this machine id from the grid's contents and opens
        /// rptTrialBalanceNew.rpt for that id. Records come from the grid, not from a fresh query,
        /// so the printout matches what the tree currently holds.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // Removes rows saved earlier under Program.oGlobal.MacId before the new set is
                // saved, so a print does not add onto the previous one.
                ObjLedgerDL.Delete_rpt_finalaccounts(Program.oGlobal.MacId);
                // Expanding a node inserts its children as rows, and Rows.Count is re-read on each
                // pass, so rows revealed during the loop are visited and expanded too. At the end
                // the whole tree is laid out in Rows. Setting CurrentCell is how each row is
                // reached as a node through CurrentRow.
                for (int i = 0; i < treeGridView1.Rows.Count; i++)
                {
                    treeGridView1.CurrentCell = treeGridView1.Rows[i].Cells[0];
                    TreeGridNode groupnode = new TreeGridNode();
                    groupnode = treeGridView1.CurrentRow;
                    if (groupnode.Nodes.Count > 0)
                    {
                        groupnode.Expand();
                    }
                }

                List<RptFinalAccounts> lrptTrial = new List<RptFinalAccounts>();
                // k is read after full expansion. The loop stops three rows short of the end, so
                // the total row and the two rows before it are not saved as lines; with a
                // difference row those three are the difference, a blank and the total.
                int k = treeGridView1.Rows.Count;

                for (int i = 0; i < k - 3; i++)
                {
                    RptFinalAccounts ObjTrial = new RptFinalAccounts(Program.MyCmp2, Program.oGlobal);
                    ObjTrial.MacId__T_MacId = Program.oGlobal.MacId;
                    // Records are numbered 1, 2, 3 and so on in grid order, which after expansion
                    // is the tree order.
                    ObjTrial.Id__T_Id = i + 1;
                    // A blank or null cell leaves the matching field at its default; ledger rows
                    // have no Level, so they save no level.
                    if (treeGridView1[0, i].Value != null && treeGridView1[0, i].Value.ToString() != "")
                    {
                        ObjTrial.AccName__T_AccName = treeGridView1[0, i].Value.ToString();
                    }
                    if (treeGridView1[2, i].Value != null && treeGridView1[2, i].Value.ToString() != "")
                    {
                        ObjTrial.PrtCLevel__T_PrtCLevel = int.Parse(treeGridView1[2, i].Value.ToString());
                    }

                    // Cell values are converted through their string form, which follows the
                    // current culture's number format.
                    if (treeGridView1[7, i].Value != null && treeGridView1[7, i].Value.ToString() != "")
                    {
                        ObjTrial.PrtDebitTotalAmt__T_PrtDebitTotalAmt = Convert.ToDouble(treeGridView1[7, i].Value.ToString());
                    }
                    if (treeGridView1[8, i].Value != null && treeGridView1[8, i].Value.ToString() != "")
                    {
                        ObjTrial.PrtCreditTotalAmt__T_PrtCreditTotalAmt = Convert.ToDouble(treeGridView1[8, i].Value.ToString());
                    }
                    // Every record carries the same difference amounts, read from the row three
                    // from the end; in the zero-difference layout that row is blank, and both
                    // fields keep their defaults.
                    if (treeGridView1[7, k - 3].Value != null && treeGridView1[7, k - 3].Value.ToString() != "")
                    {
                        ObjTrial.DiffDebitBal__T_DiffDebitBal = Convert.ToDouble(treeGridView1[7, k - 3].Value.ToString());
                    }
                    if (treeGridView1[8, k - 3].Value != null && treeGridView1[8, k - 3].Value.ToString() != "")
                    {
                        ObjTrial.DittCreditBal__T_DittCreditBal = Convert.ToDouble(treeGridView1[8, k - 3].Value.ToString());
                    }
                    ObjTrial.Visible__T_Visible = 'Y';
                    // The total row's cells are converted without a null check; FillTreeGV always
                    // writes both totals there as numbers.
                    ObjTrial.DebitBal__T_DebitBal = Convert.ToDouble(treeGridView1[7, k - 1].Value.ToString());
                    ObjTrial.CreditBal__T_CreditBal = Convert.ToDouble(treeGridView1[8, k - 1].Value.ToString());

                    DateTime _FromDate = Convert.ToDateTime(amPeriod.FromDate);
                    DateTime _ToDate = Convert.ToDateTime(amPeriod.ToDate);

                    // Stores the period as one string: two dd/MM/yyyy dates joined by " to ".
                    ObjTrial.Extra3__T_Extra3 = (_FromDate).ToString("dd/MM/yyyy") + " to " + (_ToDate).ToString("dd/MM/yyyy");

                    lrptTrial.Add(ObjTrial);
                }

                RptFinalAccounts ObjfinalAccountsrpt = new RptFinalAccounts(Program.MyCmp2, Program.oGlobal);
                ObjfinalAccountsrpt.SaveIntoRptFinalAccounts(lrptTrial);

                string _report1 = "rptTrialBalanceNew.rpt";
                ABM_6.Reports.Master.rptViewerCustomer rpt = new ABM_6.Reports.Master.rptViewerCustomer();
                rpt.ReportName = _report1.ToString();
                rpt.ReportPath = Program.oGlobal.RptPath;
                rpt.ParameterFieldCount = 3;
                // Only item[0] is set here, with the machine id the saved rows were stored under.
                rpt.item[0] = Program.oGlobal.MacId.ToString();
                rpt.Show();
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Toggling Details rebuilds the whole tree, because zero-balance ledgers are shown
                // or left out only while nodes are being added.
                FillTreeGV();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void amPeriod_PeriodChanged()
        {

        }

        private void frmTrialBalance_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clears selection ids kept on the shared Program.oGlobal.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;


            // Stores a new frmTrialBalance in Program.frmZTrialBalance. The constructor and field
            // initializers, including a new LedgerDL, run at close time.
            Program.frmZTrialBalance = new frmTrialBalance();
        }
        #endregion

        private void btnShowLedger_Click(object sender, EventArgs e)
        {
            // The Group Id column is empty on the group row values used for padding rows and on
            // total rows; only rows with an id open a ledger. Top-level group rows (level 0) hold a
            // group id and open none. A non-integer id throws, because no catch is present here.
            int i = treeGridView1.CurrentRow.RowIndex;
            if (treeGridView1[1, i].Value == null)
                return;
            if (treeGridView1[1, i].Value.ToString() == "")
                return;
            // Sub-group rows carry Level "2", and ledger rows carry a null level that
            // Convert.ToString turns into an empty string, so both pass this check.
            if (Convert.ToString(treeGridView1[2, i].Value) == "0")
                return;
            ABM_6.Reports.Ledger.frmLedgerReport frmLedgerReport = new ABM_6.Reports.Ledger.frmLedgerReport();
            // For sub-group rows the id is the sub-group's account id, and for ledger rows it is
            // the ledger's id; both were added as the second cell.
            frmLedgerReport.AccountId = Convert.ToInt32(treeGridView1[1, i].Value.ToString());
            frmLedgerReport.AccuntName = treeGridView1[0, i].Value.ToString();
            // The ledger report opens as another child of the same MDI parent, so this form stays
            // open behind it.
            frmLedgerReport.MdiParent = this.MdiParent;
            frmLedgerReport.Show();
        }

        private void treeGridView1_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking the grid and the context menu's Show Ledger item both go through the
            // same handler.
            btnShowLedger_Click(sender, e);
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Runs the balance check utility only; the tree is not rebuilt, so the grid keeps its
            // current figures until Enter or the Details box rebuilds it.
            ABM_6.Forms.Utilites.frmCheckBalance.CheckBalance();
        }
    }
}
