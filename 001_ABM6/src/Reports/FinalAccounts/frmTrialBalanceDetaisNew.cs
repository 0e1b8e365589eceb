/*
 * Builds a trial balance as a tree grid with three levels: top-level groups from the data layer,
 * their child accounts, and the ledger accounts under those. Each row carries opening, debit,
 * credit and closing amounts in fixed column positions. FillTreeGV clears the grid and the shared
 * totals, adds each group row, then calls SubGroup_FillTreeGV, which calls Group_FillTreeGV for
 * each child it shows and gets the children's sums back by ref. After the groups it appends an
 * optional opening-difference row and a totals row, each preceded by a blank spacer row. Print
 * expands every node and copies the rows above that tail into report records, together with the
 * difference and total values. It saves them under the machine id and opens a report viewer.
 * AddColumn must run before any fill, and the Details checkbox, the Filter button and Enter all
 * rebuild the grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using ABM6_Reports;
using ABM6_Reports.Defination;
using ABM6_Reports.DataLayer;
using System.Reflection;
using ABM_6.Properties;
using ABM6_Account.Defination;
using Weldano;
using System.Drawing;

namespace ABM_6.Reports.FinalAccounts
{
    public partial class frmTrialBalanceDetaisNew : Form
    {
        /// <summary>
        /// Row index of the most recently added top-level row; FillTreeGV uses it to write that
        /// row's cells by column index right after Nodes.Add returns.
        /// </summary>
        public int intIndex = 0;
        /// <summary>
        /// Running totals for the totals row. FillTreeGV resets them, SubGroup_FillTreeGV adds each
        /// child's own amount plus its ledgers' sums, and the opening-difference row adds to the
        /// opposite side, so they are complete only after a full fill.
        /// </summary>
        double CreditAmount = 0, DebitAmount = 0;

        /// <summary>
        /// Shared by every fill and by printing; built once per form instance from the program-wide
        /// connection and global objects.
        /// </summary>
        ABM6_Reports.DataLayer.LedgerDL ObjLedgerDL = new ABM6_Reports.DataLayer.LedgerDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Holds the text of the latest caught error, which each catch block both shows and writes
        /// to the exception log.
        /// </summary>
        string LogMessage = "";

        public frmTrialBalanceDetaisNew()
        {
            InitializeComponent();
        }

        private void frmTrialBalanceDetaisNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // The same theme call runs again on every activation.
                AmiTheme2016.ApplyTheme(this);


                // With this set, Escape clicks btnCancel, which closes the form.
                this.CancelButton = btnCancel;

                // Columns must exist before FillTreeGV, which writes cells by index 0 to 13 and
                // adds nodes whose value lists follow this column order.
                this.AddColumn();

                // The fill methods read amPeriod.ToDate as the cut-off date for every balance, so
                // these seeds decide what the first fill shows.
                this.amPeriod.FromDate = Program.FromDate;
                this.amPeriod.ToDate = Program.ToDate;
                // Period is assigned twice and ends as MONTHWISE with the all-months text;
                // FromDate, Period and Month are not read anywhere else in this form.
                this.amPeriod.Period = "DATEWISE";
                this.amPeriod.Period = "MONTHWISE";
                this.amPeriod.Month = "-------All-------";

                // First fill runs with the Details checkbox unchecked, so only accounts flagged
                // "G" or with a positive amount appear.
                this.FillTreeGV();
                // The context menu is a program-wide object; clearing it drops whatever entries it
                // held before this form adds its own two.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Show Ledger", null, new EventHandler(this.btnShowLedger_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print, new EventHandler(this.btnPrint_Click));

                // Right-clicking the grid offers the same Show Ledger and Print handlers as the
                // footer buttons.
                this.treeGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmTrialBalanceDetaisNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // Reapplies the theme each time the form gains focus.
                AmiTheme2016.ApplyTheme(this);

                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmTrialBalanceDetaisNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // KeyPreview is set on the form, so these keys reach this handler before the
                // focused control sees them.
                if (e.KeyChar == ((Char)Keys.Escape))
                {
                    // CancelButton already points to btnCancel from Load; this assignment keeps
                    // that binding.
                    this.CancelButton = btnCancel;
                }

                // Enter (character 13) rebuilds the whole grid with the current period and Details
                // setting, the same as the Filter button.
                if (e.KeyChar == 13)
                {
                    this.FillTreeGV();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmTrialBalanceDetaisNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            // These globals outlive the form, so they are reset to 0 when it closes.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;

            // A form shown without a dialog is disposed when it closes, so the stored reference is
            // replaced with a fresh instance that runs Load when next shown.
            Program.frmZTrialBalance = new frmTrialBalanceDetaisNew();
        }

        /// <summary>
        /// Defines the 14 columns in the order every other method relies on: 0 name (the tree
        /// column), 1 id, 2 level, 3 type, 4 to 6 show flags, 7 and 8 opening, 9 debit, 10 credit,
        /// 11 and 12 closing, 13 second level. Indices come from Add order, not from the ColN
        /// variable names, so inserting or reordering a column shifts every indexed read and write
        /// in this form.
        /// </summary>
        public void AddColumn()
        {
            try
            {
                // Only this first column is a TreeGridColumn, so the hierarchy is shown in the
                // name column alone.
                AdvancedDataGridView.TreeGridColumn Col1 = new AdvancedDataGridView.TreeGridColumn();
                Col1.Name = "Group Name";
                Col1.HeaderText = "Group Name";
                this.treeGridView1.Columns.Add(Col1);

                DataGridViewTextBoxColumn Col0 = new DataGridViewTextBoxColumn();
                Col0.Name = "Group Id";
                Col0.HeaderText = "Group Id";
                this.treeGridView1.Columns.Add(Col0);

                DataGridViewTextBoxColumn Col11 = new DataGridViewTextBoxColumn();
                Col11.Name = "Level";
                Col11.HeaderText = "Level";
                this.treeGridView1.Columns.Add(Col11);

                DataGridViewTextBoxColumn Col2 = new DataGridViewTextBoxColumn();
                Col2.Name = "Type";
                Col2.HeaderText = "Type";
                this.treeGridView1.Columns.Add(Col2);

                DataGridViewTextBoxColumn Col3 = new DataGridViewTextBoxColumn();
                Col3.Name = "ShowGrpName";
                Col3.HeaderText = "ShowGrpName";
                this.treeGridView1.Columns.Add(Col3);

                DataGridViewTextBoxColumn Col4 = new DataGridViewTextBoxColumn();
                Col4.Name = "ShowLedgers";
                Col4.HeaderText = "ShowLedgers";
                this.treeGridView1.Columns.Add(Col4);

                DataGridViewTextBoxColumn Col5 = new DataGridViewTextBoxColumn();
                Col5.Name = "ShowLedgerClsgBal";
                Col5.HeaderText = "ShowLedgerClsgBal";
                this.treeGridView1.Columns.Add(Col5);

                DataGridViewTextBoxColumn Col6 = new DataGridViewTextBoxColumn();
                Col6.Name = "Opning (Dr)";
                Col6.HeaderText = "Opning (Dr)";
                this.treeGridView1.Columns.Add(Col6);

                DataGridViewTextBoxColumn Col7 = new DataGridViewTextBoxColumn();
                Col7.Name = "Opning (Cr)";
                Col7.HeaderText = "Opning(Cr)";
                this.treeGridView1.Columns.Add(Col7);

                DataGridViewTextBoxColumn Col9 = new DataGridViewTextBoxColumn();
                Col9.Name = "Debit";
                Col9.HeaderText = "Debit";
                this.treeGridView1.Columns.Add(Col9);

                DataGridViewTextBoxColumn Col10 = new DataGridViewTextBoxColumn();
                Col10.Name = "Credit";
                Col10.HeaderText = "Credit";
                this.treeGridView1.Columns.Add(Col10);

                DataGridViewTextBoxColumn Col12 = new DataGridViewTextBoxColumn();
                Col12.Name = "Closing (Dr)";
                Col12.HeaderText = "Closing (Dr)";
                this.treeGridView1.Columns.Add(Col12);

                DataGridViewTextBoxColumn Col13 = new DataGridViewTextBoxColumn();
                Col13.Name = "Closing (Cr)";
                Col13.HeaderText = "Closing (Cr) ";
                this.treeGridView1.Columns.Add(Col13);

                DataGridViewTextBoxColumn Col14 = new DataGridViewTextBoxColumn();
                Col14.Name = "levelg";
                Col14.HeaderText = "levelg";
                this.treeGridView1.Columns.Add(Col14);


                // Hides the id, the level, the three show flags and column 13; the cells keep
                // their values for Print and Show Ledger to read.
                this.treeGridView1.Columns[1].Visible = false;
                this.treeGridView1.Columns[2].Visible = false;
                this.treeGridView1.Columns[4].Visible = false;
                this.treeGridView1.Columns[5].Visible = false;
                this.treeGridView1.Columns[6].Visible = false;
                this.treeGridView1.Columns[13].Visible = false;
                this.treeGridView1.Columns[0].Width = 250;
                this.treeGridView1.Columns[3].Width = 60;
                // Right-aligns the six amount columns, 7 to 12.
                this.treeGridView1.Columns[7].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                this.treeGridView1.Columns[8].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                this.treeGridView1.Columns[9].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                this.treeGridView1.Columns[10].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                this.treeGridView1.Columns[11].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                this.treeGridView1.Columns[12].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

                this.treeGridView1.RowHeadersVisible = true;
                this.treeGridView1.ColumnHeadersHeight = 30;
                // Overrides the designer's FullRowSelect; Show Ledger still reads CurrentRow,
                // which is set under cell selection too.
                this.treeGridView1.SelectionMode = DataGridViewSelectionMode.CellSelect;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the grid from scratch; it is called from Load, the Filter button, Enter and the
        /// Details checkbox.
        /// </summary>
        public void FillTreeGV()
        {
            try
            {
                // Each fill adds to these totals, so without this reset a second fill would double
                // the totals row.
                CreditAmount = 0;
                DebitAmount = 0;

                // Clearing the nodes also drops the spacer, difference and totals rows left by the
                // previous fill.
                treeGridView1.Nodes.Clear();
                List<SettingFA> TrialRes = new List<SettingFA>();
                // Each entry becomes one top-level row; an empty list leaves only the tail rows.
                TrialRes = ObjLedgerDL.ReadAllTrailBalanceNew();
                for (int Row = 0; Row < TrialRes.Count; Row++)
                {
                    AdvancedDataGridView.TreeGridNode treeNode = new AdvancedDataGridView.TreeGridNode();
                    treeNode = treeGridView1.Nodes.Add();

                    intIndex = treeNode.RowIndex;
                    this.treeGridView1[0, intIndex].Value = TrialRes[Row].GrpDisplayName__T_GrpDisplayName;
                    this.treeGridView1[1, intIndex].Value = TrialRes[Row].GrpId__T_GrpId;
                    // Level "0" marks a top-level row; Print parses this column into the report's
                    // level field, and the colouring loop leaves it LightBlue.
                    this.treeGridView1[2, intIndex].Value = "0";
                    this.treeGridView1[3, intIndex].Value = TrialRes[Row].Type__T_Type;
                    this.treeGridView1[4, intIndex].Value = TrialRes[Row].ShowGrpName__T_ShowGrpName;
                    this.treeGridView1[5, intIndex].Value = TrialRes[Row].ShowLedgers__T_ShowLedgers;
                    this.treeGridView1[6, intIndex].Value = TrialRes[Row].ShowLedgerClsgBal__T_ShowLedgerClsgBal;
                    // Group rows show zero in every amount column; their children's amounts go
                    // straight into the shared totals instead.
                    this.treeGridView1[7, intIndex].Value = 0;
                    this.treeGridView1[8, intIndex].Value = 0;
                    this.treeGridView1[9, intIndex].Value = 0;
                    this.treeGridView1[10, intIndex].Value = 0;
                    this.treeGridView1[11, intIndex].Value = 0;
                    this.treeGridView1[12, intIndex].Value = 0;
                    this.treeGridView1[13, intIndex].Value = 0;
                    this.treeGridView1.Rows[intIndex].DefaultCellStyle.BackColor = Color.LightBlue;

                    // Must run before the next group row is added, because SubGroup_FillTreeGV
                    // writes child sums into the grid's last row.
                    SubGroup_FillTreeGV(TrialRes[Row].GrpId__T_GrpId, treeNode, Row);
                }

                string OpBalCrOrDr = "";
                // Returns the size of any opening imbalance and sets its side, "C" or "D", through
                // the ref string.
                double dblOpDiff = ObjLedgerDL.GetOpeningBalanceforTrialBal(ref OpBalCrOrDr);

                if (dblOpDiff != 0)
                {
                    dblOpDiff = Math.Round(dblOpDiff, 2);
                    // A credit-side difference goes into the closing Dr column (index 11) and the
                    // debit total, and a debit-side one the reverse. Example: 12.346 on side "C"
                    // rounds to 12.35, lands in column 11, and DebitAmount grows by 12.35.
                    if (OpBalCrOrDr == "C")
                    {
                        // The empty node added before the difference row is a spacer; its cells
                        // stay null, so Show Ledger and the level colouring skip it.
                        treeGridView1.Nodes.Add();
                        // These 13 values fill columns 0 to 12 and leave column 13 unset; the
                        // empty id and level keep the row from opening a ledger.
                        this.treeGridView1.Nodes.Add("--Difference opening Balance--  ", "", "", "", "", "", "", 0, 0, 0, 0, dblOpDiff, 0);
                        this.DebitAmount = this.DebitAmount + dblOpDiff;
                    }
                    if (OpBalCrOrDr == "D")
                    {
                        treeGridView1.Nodes.Add();
                        this.treeGridView1.Nodes.Add("--Difference opening Balance-- ", "", "", "", "", "", "", 0, 0, 0, 0, 0, dblOpDiff);
                        this.CreditAmount = this.CreditAmount + dblOpDiff;
                    }
                }

                treeGridView1.Nodes.Add();
                // Columns 11 and 12 carry the rounded running totals; Print reads them from the
                // grid's last row, so nothing may be appended after this row.
                this.treeGridView1.Nodes.Add("-----Total-----", "", "", "", "", "", "", 0, 0, 0, 0, Math.Round(this.DebitAmount, 2), Math.Round(this.CreditAmount, 2));
                // The spacer/difference/spacer/totals tail carries no level, so it is never
                // coloured here. Rows tagged level "1" (subgroups) get the darker colour.
                for (int i = 0; i < treeGridView1.Rows.Count; i++)
                {
                    if (this.treeGridView1[2, i].Value != null)
                    {
                        if (this.treeGridView1[2, i].Value.ToString() == "1")
                        {
                            treeGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightSteelBlue;
                        }
                    }
                }
                treeGridView1.Rows[treeGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Color.LightBlue;
                // With a difference present the tail is spacer, difference, spacer, totals, so
                // Count - 3 is the difference row.
                if (dblOpDiff != 0) treeGridView1.Rows[treeGridView1.Rows.Count - 3].DefaultCellStyle.BackColor = Color.LightBlue;
                // The program-wide last-row colours replace the LightBlue set two lines above.
                treeGridView1.Rows[treeGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                treeGridView1.Rows[treeGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Adds the child accounts of group GroupID under node x as level-1 rows, then fills each
        /// shown row's ledgers and adds its amounts to the shared totals.
        /// </summary>
        public void SubGroup_FillTreeGV(long GroupID, AdvancedDataGridView.TreeGridNode x, int k)
        {
            try
            {
                List<ABM6_Account.Account> objAccount = new List<ABM6_Account.Account>();
                objAccount = ObjLedgerDL.ReadAllAccountByGroupNo_SubGroup(GroupID);

                // Balances are taken up to this date, so changing the period takes effect only
                // after the grid is refilled.
                DateTime dtToDate = amPeriod.ToDate;

                for (int Row = 0; Row < objAccount.Count; Row++)
                {
                    AdvancedDataGridView.TreeGridNode treeNode1 = new AdvancedDataGridView.TreeGridNode();
                    double dblDebit1 = 0;
                    double dblCredit1 = 0;

                    string StrFlag = objAccount[Row].Flag__AM_Flag.ToString();
                    long AccID = objAccount[Row].Id__AM_AccId;
                    double CrAmt = 0, DrAmt = 0;
                    string OpBalCrOrDr = "";

                    double dblOpBal = 0;
                    double CPBAmt = 0;
                    double debitBalance = 0, creditBalance = 0;

                    string LedTypeCLsBalType = "D";

                    // Returns one amount with its side in OpBalCrOrDr and sets CPBAmt with its own
                    // side in LedTypeCLsBalType, plus debit and credit movements. The returned
                    // amount ends up in columns 11 and 12, CPBAmt in columns 7 and 8.
                    dblOpBal = ObjLedgerDL.GetOpeninBalanceForTrialNew(AccID, dtToDate, ref OpBalCrOrDr, ref CPBAmt, ref LedTypeCLsBalType, ref debitBalance, ref creditBalance);

                    // Any side other than "C", including empty, is treated as debit.
                    if (OpBalCrOrDr == "C")
                    {
                        CrAmt = dblOpBal;
                    }
                    else
                    {
                        DrAmt = dblOpBal;
                    }

                    double CLSBal = 0;
                    double CrCLSBal = 0;
                    // A "C" type puts CPBAmt into column 8 (CLSBal); any other puts it into column
                    // 7 (CrCLSBal), following the argument order of the Add call below.
                    if (LedTypeCLsBalType == "C")
                    {
                        CLSBal = CPBAmt;
                    }
                    else
                    {
                        CrCLSBal = CPBAmt;
                    }


                    // With Details checked every account is shown. Otherwise accounts flagged "G"
                    // always are, and the others only when one side of the returned amount is
                    // above zero, so rows with only zero or negative amounts are hidden.
                    bool blnPerForm = false;
                    if (chkSelectAll.Checked)
                    {
                        blnPerForm = true;
                    }
                    else if (objAccount[Row].Flag__AM_Flag == "G")
                    {
                        blnPerForm = true;
                    }
                    else
                    {
                        if (DrAmt > 0 || CrAmt > 0)
                        {
                            blnPerForm = true;
                        }
                    }

                    if (blnPerForm)
                    {
                        // Values follow column order: name, id as text, level "1", four nulls for
                        // the hidden type and flag columns, columns 7 to 12, and 1 in column 13.
                        treeNode1 = x.Nodes.Add(objAccount[Row].Name__AM_AccName, objAccount[Row].Id__AM_AccId.ToString(), "1", null, null, null, null, CrCLSBal, CLSBal, debitBalance, creditBalance, Math.Round(DrAmt, 2), Math.Round(CrAmt, 2), 1);

                        // Returns the children's rounded debit and credit sums through dblDebit1
                        // and dblCredit1; when the row is hidden this call is skipped and both
                        // stay 0.
                        this.Group_FillTreeGV(objAccount[Row].Id__AM_AccId, treeNode1, ref dblDebit1, ref dblCredit1, objAccount[Row].Flag__AM_Flag);
                    }
                    // Totals grow even for hidden rows, which can add only zero or negative
                    // amounts. Example: a row with its own Dr 500 whose ledgers sum to Dr 300 adds
                    // 800 to DebitAmount.
                    this.DebitAmount = this.DebitAmount + DrAmt + dblDebit1;
                    this.CreditAmount = this.CreditAmount + CrAmt + dblCredit1;

                    // The writes below address the grid's last row, which they expect to be the
                    // row just added under this expanded parent.
                    x.Expand();
                    // When ledgers were summed, their total replaces the amount the Add call put
                    // into column 12 or 11. Example: ledgers with Cr 40.10 and 9.90 put 50.00 into
                    // column 12.
                    if (dblCredit1 > 0)
                    {
                        this.treeGridView1[12, treeGridView1.Rows.Count - 1].Value = Math.Round(dblCredit1, 2);
                    }
                    if (dblDebit1 > 0)
                    {

                        this.treeGridView1[11, treeGridView1.Rows.Count - 1].Value = Math.Round(dblDebit1, 2);
                    }

                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Adds the ledger accounts under node x as level-2 rows and adds each account's rounded Dr
        /// and Cr amounts to DAmt and CAmt; the caller passes both in as 0.
        /// </summary>
        public void Group_FillTreeGV(long SubGroupID, AdvancedDataGridView.TreeGridNode x, ref double DAmt, ref double CAmt, string AccType)
        {
            try
            {
                List<ABM6_Account.Account> objAccount = new List<ABM6_Account.Account>();
                objAccount = ObjLedgerDL.ReadAllAccountByGroupNo_Group(SubGroupID);
                DateTime dtToDate = amPeriod.ToDate;

                for (int Row = 0; Row <= (objAccount.Count - 1); Row++)
                {
                    long AccID = objAccount[Row].Id__AM_AccId;
                    double dblOpBal = 0;

                    double CrAmt = 0, DrAmt = 0;

                    string OpBalCrOrDr = "";
                    double CLSBAL = 0;
                    double debitBalance = 0, creditBalance = 0;
                    string chr = "D";

                    // Same call as in SubGroup_FillTreeGV; chr receives the side of CLSBAL.
                    dblOpBal = ObjLedgerDL.GetOpeninBalanceForTrialNew(AccID, dtToDate, ref OpBalCrOrDr, ref CLSBAL, ref chr, ref debitBalance, ref creditBalance);


                    if (OpBalCrOrDr == "C")
                    {
                        CrAmt = dblOpBal;
                    }
                    else
                    {
                        DrAmt = dblOpBal;
                    }

                    // Rounding each account before summing keeps the parent's figure equal to the
                    // sum of the shown values. Example: 100.456 and 50.004 are added as 100.46 and
                    // 50.00, giving 150.46.
                    DrAmt = Math.Round(DrAmt, 2);
                    CrAmt = Math.Round(CrAmt, 2);
                    // Sums grow whether or not this account's row is shown below.
                    DAmt = DAmt + DrAmt;
                    CAmt = CAmt + CrAmt;

                    DAmt = Math.Round(DAmt, 2);
                    CAmt = Math.Round(CAmt, 2);

                    double CLSBal = 0;
                    double CrCLSBal = 0;
                    if (chr == "C")
                    {
                        CLSBal = CLSBAL;
                    }
                    else
                    {
                        CrCLSBal = CLSBAL;
                    }
                    bool blnPerForm = false;
                    // Unlike the level above there is no "G" exception: without Details only rows
                    // with a positive amount are shown.
                    if (chkSelectAll.Checked)
                    {
                        blnPerForm = true;
                    }
                    else
                    {
                        if (DrAmt > 0 || CrAmt > 0)
                        {
                            blnPerForm = true;
                        }
                    }

                    if (blnPerForm)
                    {
                        AdvancedDataGridView.TreeGridNode treeNode1 = new AdvancedDataGridView.TreeGridNode();
                        // Level is stored as the number 2, not text; Print's int.Parse of its text
                        // still gives 2, and the colouring test for "1" passes over it.
                        treeNode1 = x.Nodes.Add(objAccount[Row].Name__AM_AccName, objAccount[Row].Id__AM_AccId.ToString(), 2, null, null, null, null, CrCLSBal, CLSBal, debitBalance, creditBalance, DrAmt, CrAmt, 2);

                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Close raises FormClosed, which replaces Program.frmZTrialBalance with a fresh
                // form.
                base.Close();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // Clears earlier report rows for this machine id so the saved set holds only this
                // print.
                ObjLedgerDL.Delete_rpt_finalaccounts((long)Program.oGlobal.MacId);
                
                //Code To generate all node Values
                for (int i = 0; i < this.treeGridView1.Rows.Count; i++)
                {
                    // Making each row current and expanding it inserts its children into the grid.
                    // The loop re-reads Rows.Count, so the new rows are visited and expanded too,
                    // and only rows present in the grid are copied below.
                    treeGridView1.CurrentCell = this.treeGridView1.Rows[i].Cells[0];
                    AdvancedDataGridView.TreeGridNode nodes = new AdvancedDataGridView.TreeGridNode();
                    nodes = this.treeGridView1.CurrentRow;
                    if (nodes.Nodes.Count > 0)
                    {
                        nodes.Expand();
                    }
                }

                List<RptFinalAccounts> finalAccountsList = new List<RptFinalAccounts>();
                int finalallrec = this.treeGridView1.Rows.Count;
                // The prefix matches both difference labels, which differ only in trailing spaces;
                // requiring four rows keeps Count - 3 valid.
                bool hasDiff = finalallrec >= 4 && Convert.ToString(this.treeGridView1[0, finalallrec - 3].Value).StartsWith("--Difference opening Balance--");
                // The tail (four rows with a difference row, two without) is excluded from the
                // detail records. Id is the 1-based grid position, which keeps report order equal
                // to screen order.
                for (int Row = 0; Row < finalallrec - (hasDiff ? 4 : 2); Row++)
                {
                    RptFinalAccounts objRptFinalAccounts = new RptFinalAccounts(Program.MyCmp2, Program.oGlobal);
                    objRptFinalAccounts.MacId__T_MacId = Program.oGlobal.MacId;
                    // Id is the 1-based position of the row in the grid.
                    objRptFinalAccounts.Id__T_Id = Row + 1;
                    if (this.treeGridView1[0, Row].Value != null)
                    {
                        if (this.treeGridView1[0, Row].Value.ToString() != "")
                        {
                            objRptFinalAccounts.AccName__T_AccName = this.treeGridView1[0, Row].Value.ToString();
                        }
                    }
                    if (this.treeGridView1[2, Row].Value != null)
                    {
                        if (this.treeGridView1[2, Row].Value.ToString() != "")
                        {
                            // Top-level rows hold "0", their children "1", ledger rows 2.
                            objRptFinalAccounts.PrtCLevel__T_PrtCLevel = int.Parse(this.treeGridView1[2, Row].Value.ToString());
                        }
                    }

                    if (this.treeGridView1[7, Row].Value != null)
                    {
                        if (this.treeGridView1[7, Row].Value.ToString() != "")
                        {
                            // Column 7 goes to OpeningCr and column 8 to OpeningDr; the reads are
                            // by index, so they follow the values the fill methods placed there
                            // rather than the column headers.
                            objRptFinalAccounts.OpeningCr__T_OpeningCr = double.Parse(this.treeGridView1[7, Row].Value.ToString());
                        }
                    }

                    if (this.treeGridView1[8, Row].Value != null)
                    {
                        if (this.treeGridView1[8, Row].Value.ToString() != "")
                        {
                            objRptFinalAccounts.OpeningDr__T_OpeningDr = double.Parse(this.treeGridView1[8, Row].Value.ToString());
                        }
                    }

                    if (this.treeGridView1[9, Row].Value != null)
                    {
                        if (this.treeGridView1[9, Row].Value.ToString() != "")
                        {
                            objRptFinalAccounts.Debit__T_Debit = double.Parse(this.treeGridView1[9, Row].Value.ToString());
                        }
                    }

                    if (this.treeGridView1[10, Row].Value != null)
                    {
                        if (this.treeGridView1[10, Row].Value.ToString() != "")
                        {
                            objRptFinalAccounts.Credit__T_Credit = double.Parse(this.treeGridView1[10, Row].Value.ToString());
                        }
                    }

                    if (this.treeGridView1[11, Row].Value != null)
                    {
                        if (this.treeGridView1[11, Row].Value.ToString() != "")
                        {
                            // Closing columns 11 and 12 map to the print debit and credit total
                            // fields.
                            objRptFinalAccounts.PrtDebitTotalAmt__T_PrtDebitTotalAmt = Convert.ToDouble(this.treeGridView1[11, Row].Value.ToString());
                        }
                    }
                    if (this.treeGridView1[12, Row].Value != null)
                    {
                        if (this.treeGridView1[12, Row].Value.ToString() != "")
                        {
                            objRptFinalAccounts.PrtCreditTotalAmt__T_PrtCreditTotalAmt = Convert.ToDouble(this.treeGridView1[12, Row].Value.ToString());
                        }
                    }
                    if (this.treeGridView1[13, Row].Value != null)
                    {
                        if (this.treeGridView1[13, Row].Value.ToString() != "")
                        {
                            // Column 13 holds 0, 1 or 2 on every filled row.
                            objRptFinalAccounts.PrtDLevel__T_PrtDLevel = int.Parse(this.treeGridView1[13, Row].Value.ToString());
                        }
                    }

                    //Code To accumulate Total Rows
                    if (hasDiff)
                    {
                    // The difference row's values are copied onto every detail record rather than
                    // saved as a record of their own.
                    if (this.treeGridView1[7, finalallrec - 3].Value != null)
                    {
                        if (this.treeGridView1[7, finalallrec - 3].Value.ToString() != "")
                        {
                            objRptFinalAccounts.DiffOpCr__T_DiffOpCr = double.Parse(this.treeGridView1[7, finalallrec - 3].Value.ToString());
                        }
                    }

                    if (this.treeGridView1[8, finalallrec - 3].Value != null)
                    {
                        if (this.treeGridView1[8, finalallrec - 3].Value.ToString() != "")
                        {
                            objRptFinalAccounts.DiffOpDr__T_DiffOpDr = double.Parse(this.treeGridView1[8, finalallrec - 3].Value.ToString());
                        }
                    }

                    if (this.treeGridView1[9, finalallrec - 3].Value != null)
                    {
                        if (this.treeGridView1[9, finalallrec - 3].Value.ToString() != "")
                        {
                            objRptFinalAccounts.DiffDebit__T_DiffDebit = double.Parse(this.treeGridView1[9, finalallrec - 3].Value.ToString());
                        }
                    }

                    if (this.treeGridView1[10, finalallrec - 3].Value != null)
                    {
                        if (this.treeGridView1[10, finalallrec - 3].Value.ToString() != "")
                        {
                            objRptFinalAccounts.DiffCredit__T_DiffCredit = double.Parse(this.treeGridView1[10, finalallrec - 3].Value.ToString());
                        }
                    }

                    if (this.treeGridView1[11, finalallrec - 3].Value != null)
                    {
                        if (this.treeGridView1[11, finalallrec - 3].Value.ToString() != "")
                        {
                            objRptFinalAccounts.DiffDebitBal__T_DiffDebitBal = Convert.ToDouble(this.treeGridView1[11, finalallrec - 3].Value.ToString());
                        }
                    }
                    if (this.treeGridView1[12, finalallrec - 3].Value != null)
                    {
                        if (this.treeGridView1[12, finalallrec - 3].Value.ToString() != "")
                        {
                            objRptFinalAccounts.DittCreditBal__T_DittCreditBal = Convert.ToDouble(this.treeGridView1[12, finalallrec - 3].Value.ToString());
                        }
                    }
                    }
                    objRptFinalAccounts.Visible__T_Visible = 'Y';

                    // The totals row's values are likewise repeated on every record; FillTreeGV
                    // always writes 0 into its columns 7 to 10.
                    if (this.treeGridView1[7, finalallrec - 1].Value != null)
                    {
                        if (this.treeGridView1[7, finalallrec - 1].Value.ToString() != "")
                        {
                            objRptFinalAccounts.TotalOpCr__T_TotalOpCr = double.Parse(this.treeGridView1[7, finalallrec - 1].Value.ToString());
                        }
                    }

                    if (this.treeGridView1[8, finalallrec - 1].Value != null)
                    {
                        if (this.treeGridView1[8, finalallrec - 1].Value.ToString() != "")
                        {
                            objRptFinalAccounts.TotalOpDr__T_TotalOpDr = double.Parse(this.treeGridView1[8, finalallrec - 1].Value.ToString());
                        }
                    }

                    if (this.treeGridView1[9, finalallrec - 1].Value != null)
                    {
                        if (this.treeGridView1[9, finalallrec - 1].Value.ToString() != "")
                        {
                            objRptFinalAccounts.TotalDebit__T_TotalDebit = double.Parse(this.treeGridView1[9, finalallrec - 1].Value.ToString());
                        }
                    }

                    if (this.treeGridView1[10, finalallrec - 1].Value != null)
                    {
                        if (this.treeGridView1[10, finalallrec - 1].Value.ToString() != "")
                        {
                            objRptFinalAccounts.TotalCredit__T_TotalCredit = double.Parse(this.treeGridView1[10, finalallrec - 1].Value.ToString());
                        }
                    }
                    // No null checks are needed here because FillTreeGV always sets columns 11 and
                    // 12 of the totals row.
                    objRptFinalAccounts.DebitBal__T_DebitBal = Convert.ToDouble(this.treeGridView1[11, finalallrec - 1].Value.ToString());
                    objRptFinalAccounts.CreditBal__T_CreditBal = Convert.ToDouble(this.treeGridView1[12, finalallrec - 1].Value.ToString());

                    finalAccountsList.Add(objRptFinalAccounts);
                }
                RptFinalAccounts objrptfa = new RptFinalAccounts(Program.MyCmp2, Program.oGlobal);

                // An exception while reading the grid reaches the catch before this call, so no
                // records are saved for that print.
                objrptfa.SaveIntoRptFinalAccounts(finalAccountsList);
                string TB = "TrialBalanceDetail.rpt";

                ABM_6.Reports.Master.rptViewerCustomer frmrpt = new ABM_6.Reports.Master.rptViewerCustomer();
                frmrpt.ReportName = TB.ToString();
                frmrpt.ReportPath = Program.oGlobal.RptPath;

                // The viewer gets the machine id in item[0], the key under which the rows above
                // were saved.
                frmrpt.ParameterFieldCount = 3;
                frmrpt.item[0] = Program.oGlobal.MacId.ToString();
                frmrpt.Show();

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnShowLedger_Click(object sender, EventArgs e)
        {
            // Spacer rows have a null id and the difference and totals rows an empty one, so they
            // return without opening anything; top-level group rows have a group id and do open.
            int intRow = this.treeGridView1.CurrentRow.RowIndex;

            if ((this.treeGridView1[1, intRow].Value == null) || (this.treeGridView1[1, intRow].Value.ToString() == ""))
            {
                return;
            }

            // Brings reverse flow (from group to ledger).
            ABM_6.Reports.Ledger.frmLedgerReport frmzledger = new ABM_6.Reports.Ledger.frmLedgerReport();
            // The id text is parsed as a 32-bit integer.
            frmzledger.AccountId = Convert.ToInt32(this.treeGridView1[1, intRow].Value.ToString());
            frmzledger.AccuntName = this.treeGridView1[0, intRow].Value.ToString();
            // The ledger report opens under the same MDI parent as this form.
            frmzledger.MdiParent = this.MdiParent;
            frmzledger.Show();
        }

        /// <summary>
        /// The checkbox labelled Details drives the visibility rules in both fill methods, so each
        /// toggle rebuilds the whole grid.
        /// </summary>
        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                FillTreeGV();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void treeGridView1_DoubleClick(object sender, EventArgs e)
        {
            // Same checks as the Show Ledger button, so double-clicking a spacer or the totals row
            // does nothing.
            btnShowLedger_Click(sender, e);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // The Filter button rebuilds the grid, which picks up the period control's current
            // ToDate.
            FillTreeGV();
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Runs only the balance check utility; it does not rebuild this grid.
            ABM_6.Forms.Utilites.frmCheckBalance.CheckBalance();
        }
    }
}
