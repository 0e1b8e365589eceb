/*
 * Builds a trial balance in a tree grid and hands it to a printed report. FillTreeGV clears the
 * grid and adds one row per top-level group from the trial-balance settings. For each group,
 * SubGroup_FillTreeGV adds its accounts, and Group_FillTreeGV adds the ledgers under each of those
 * accounts, with balances read as of the period control's To date. The debit and credit totals
 * build up in two fields across those three methods; an optional opening-difference row and a
 * total row, each after a blank row, are then appended. Printing reads the rows back by column
 * index, saves them under this machine id and opens the report viewer.
 */
using ABM_6;
using Weldano;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Account.Defination;
using ABM6_Account;
using System.Drawing;
using ABM6_Reports.DataLayer;
using ABM6_Reports.Defination;
using ABM_6.Forms.Utilites;
using AdvancedDataGridView;



namespace WELLADOR.Reports.FinalAccounts
{

    public partial class frmTrialBalanceNew : Form
    {
        public frmTrialBalanceNew()
        {
           InitializeComponent();
        }
        /// <summary>
        /// Running debit and credit totals for the whole balance. FillTreeGV zeroes them at its
        /// start, SubGroup_FillTreeGV and the opening-difference step add to them, and they end up
        /// in the total row.
        /// </summary>
        private double CreditAmount = 0.00;
        private double DebitAmount = 0.00;
        /// <summary>
        /// True when FillTreeGV appended the opening-difference row, making the trailer four rows
        /// instead of two. The colouring loop and printing use it to find where the account rows
        /// end.
        /// </summary>
        private bool HasDiffRow = false;
        /// <summary>
        /// Lets Activated set the period to today only on the first activation.
        /// </summary>
        private bool PeriodInitialised = false;
        /// <summary>
        /// Data layer used for every balance and account read and for clearing the report table.
        /// </summary>
        LedgerDL ObjLedgerDL = new LedgerDL(Program.MyCmp2, Program.oGlobal);
        string LogMessage = "";
        /// <summary>
        /// Row index of the most recently added top-level group row, set inside FillTreeGV.
        /// </summary>
        public int intIndex = 0;

        #region ================================ SHORTCUT KEYS ==============================
        private void frmTrialBalanceNew_Load(object sender, EventArgs e)
        {
            try
            {

                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);


                // Esc then closes the form through btnCancel.
                this.CancelButton = btnCancel;
                // Columns must exist before the first fill, because every fill step writes cells
                // by index 0 to 8. AddColumn runs only here, since a second call would add the
                // nine columns again.
                AddColumn();
                // Load runs before the first Activated, so this first fill reads the To date the
                // period control holds from its designer settings, not the today value Activated
                // sets later.
                FillTreeGV();
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// The order of the columns fixes the indexes used everywhere: 0 name, 1 id, 2 level, 3
        /// type, 4 to 6 group display flags, 7 debit, 8 credit. Column 0 is a tree column, so it
        /// carries the indentation and expand signs. The Nodes.Add calls with value lists fill
        /// cells in this same order.
        /// </summary>
        public void AddColumn()
        {
            try
            {

                TreeGridColumn col1 = new TreeGridColumn();
                col1.Name = "Group Name";
                col1.HeaderText = "Group Name";
                this.treeGridView1.Columns.Add(col1); //0


                var col2 = new DataGridViewTextBoxColumn();
                col2.Name = "Group Id";
                col2.HeaderText = "Group Id";
                this.treeGridView1.Columns.Add(col2);  //1

                var col3 = new DataGridViewTextBoxColumn();
                col3.Name = "Level";
                col3.HeaderText = "Level";
                this.treeGridView1.Columns.Add(col3);  //2

                var col4 = new DataGridViewTextBoxColumn();
                col4.Name = "Type";
                col4.HeaderText = "Type";
                this.treeGridView1.Columns.Add(col4);  //3

                var col5 = new DataGridViewTextBoxColumn();
                col5.Name = "ShowGrpName";
                col5.HeaderText = "ShowGrpName";
                this.treeGridView1.Columns.Add(col5);  //4

                var col6 = new DataGridViewTextBoxColumn();
                col6.Name = "ShowLedgers";
                col6.HeaderText = "ShowLedgers";
                this.treeGridView1.Columns.Add(col6);  //5
                var col7 = new DataGridViewTextBoxColumn();
                col7.Name = "ShowLedgerClsgBal";
                col7.HeaderText = "ShowLedgerClsgBal";
                this.treeGridView1.Columns.Add(col7);  //6
                var col10 = new DataGridViewTextBoxColumn();

                col10.Name = "Debit";
                col10.HeaderText = "Debit";
                this.treeGridView1.Columns.Add(col10);  //7
                var col11 = new DataGridViewTextBoxColumn();

                col11.Name = "Credit";
                col11.HeaderText = "Credit";
                this.treeGridView1.Columns.Add(col11);  //8



                // The id column and the three display-flag columns are hidden but still hold
                // values; btnShowLedger reads the id from column 1.
                this.treeGridView1.Columns[1].Visible = false;

                this.treeGridView1.Columns[4].Visible = false;
                this.treeGridView1.Columns[5].Visible = false;
                this.treeGridView1.Columns[6].Visible = false;
                this.treeGridView1.Columns[0].Width = 250;

                // This replaces the designer's full-row selection with cell selection.
                this.treeGridView1.SelectionMode = DataGridViewSelectionMode.CellSelect;
                

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void FillTreeGV()
        {
            try
            {
                // The totals and HasDiffRow are reset so that a refill starts from zero rather
                // than adding to the previous figures.
                CreditAmount = 0;
                DebitAmount = 0;
                HasDiffRow = false;

                treeGridView1.Nodes.Clear();
               

                List<SettingFA> objListSetting = new List<SettingFA>();
                objListSetting = ObjLedgerDL.ReadAllTrailBalanceNew();

                for (int i = 0; i < objListSetting.Count; i++)
                {
                    AdvancedDataGridView.TreeGridNode node = new AdvancedDataGridView.TreeGridNode();

                    // The node returned by Nodes.Add is a top-level row straight away, so its
                    // RowIndex addresses its cells through the grid indexer. Its debit and credit
                    // start at zero and are never summed.
                    node = this.treeGridView1.Nodes.Add();
                    intIndex = node.RowIndex;
                    node.DataGridView[0, intIndex].Value = objListSetting[i].GrpDisplayName__T_GrpDisplayName;
                    node.DataGridView[1, intIndex].Value = objListSetting[i].GrpId__T_GrpId;
                    node.DataGridView[2, intIndex].Value = objListSetting[i].Level__T_Level;
                    node.DataGridView[3, intIndex].Value = objListSetting[i].Type__T_Type;
                    node.DataGridView[4, intIndex].Value = objListSetting[i].ShowGrpName__T_ShowGrpName;
                    node.DataGridView[5, intIndex].Value = objListSetting[i].ShowLedgers__T_ShowLedgers;
                    node.DataGridView[6, intIndex].Value = objListSetting[i].ShowLedgerClsgBal__T_ShowLedgerClsgBal;
                    node.DataGridView[7, intIndex].Value = 0;
                    node.DataGridView[8, intIndex].Value = 0;

                    this.treeGridView1.Rows[intIndex].DefaultCellStyle.BackColor = Color.LightBlue;

                    // The group's level is parsed from its setting and passed on to the balance
                    // lookups. A value that is not an integer throws, and the catch below ends the
                    // fill with the rows added so far.
                    SubGroup_FillTreeGV(objListSetting[i].GrpId__T_GrpId, node, i, int.Parse(objListSetting[i].Level__T_Level.ToString()));
                }


                string LedName = "";
                double Amt = 0;

                // LedName returns the side of the opening difference. "C" places the rounded
                // amount under Debit and adds it to DebitAmount, and "D" places it under Credit.
                // For example, 150.456 with "C" shows 150.46 under Debit. Any other side adds no
                // row.
                Amt = ObjLedgerDL.GetOpeningBalanceforTrialBal(ref LedName);
                if (Amt != 0)
                {
                    Amt = Math.Round(Amt, 2);
                    if (LedName == "C")
                    {

                        // Each trailer row is preceded by an empty spacer row, and the trailer
                        // offsets used later count on these pairs.
                        this.treeGridView1.Nodes.Add();

                        treeGridView1.Nodes.Add("--Difference opening Balance--  ", "", "", "", "", "", "", Amt, "");
                        DebitAmount += Amt;
                        HasDiffRow = true;
                    }
                    if (LedName == "D")
                    {
                        this.treeGridView1.Nodes.Add();

                        treeGridView1.Nodes.Add("--Difference opening Balance-- ", "", "", "", "", "", "", "", Amt);
                        CreditAmount += Amt;
                        HasDiffRow = true;

                    }
                }
                this.treeGridView1.Nodes.Add();
                // The total row holds both sums rounded to two places; printing copies these two
                // cells into every report record.
                treeGridView1.Nodes.Add("-----Total-----", "", "", "", "", "", "", Math.Round(DebitAmount, 2), Math.Round(CreditAmount, 2));
               



                // The last four rows are the two trailer pairs (blank + difference, blank +
                // total); they are excluded so only group, sub-group and ledger rows get the
                // level-2 colour. With no opening difference there are only two trailer rows.
                for (int j = 0; j <this.treeGridView1.Rows.Count - (HasDiffRow ? 4 : 2); j++)
                {
                    // Only rows whose level cell is "2", the account rows added by
                    // SubGroup_FillTreeGV, are recoloured. Ledger rows have no level, and
                    // top-level rows keep their light blue.
                    if (this.treeGridView1[2, j].Value != null)
                    {
                        if (this.treeGridView1[2, j].Value.ToString() == "2")
                        {
                           
                            this.treeGridView1.Rows[j].DefaultCellStyle.BackColor = Color.LightSteelBlue;
                        }

                    }
                   

                }
                this.treeGridView1.Rows[this.treeGridView1.Rows.Count-1].DefaultCellStyle.BackColor = Color.LightBlue;
                // Count - 3 is the difference row when one was added.
                if (HasDiffRow) this.treeGridView1.Rows[this.treeGridView1.Rows.Count - 3].DefaultCellStyle.BackColor = Color.LightBlue;

                // These two settings replace the light blue set just above, so the total row ends
                // with the program-wide last-row colours.
                this.treeGridView1.Rows[this.treeGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                this.treeGridView1.Rows[this.treeGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Adds one level-2 row per account read for the given group id, then fills that account's
        /// ledgers through Group_FillTreeGV.
        /// </summary>
        public void SubGroup_FillTreeGV(Int64 GroupID, TreeGridNode x, Int32 k, int Level)
        {
            try
            {
                List<Account> objAccount = new List<Account>();
                objAccount = ObjLedgerDL.ReadAllAccountByGroupNo_SubGroup(GroupID);

                // Balances are taken as of the period control's To date.
                DateTime ToDate = amPeriod.ToDate;

                for (int i = 0; i < objAccount.Count; i++)
                {
                    TreeGridNode _Subnode = new TreeGridNode();
                    double DAmt = 0;
                    double CAmt = 0;
                    string AccType = objAccount[i].Flag__AM_Flag;
                    Int64 AccId = objAccount[i].Id__AM_AccId;
                    double Amt = 0;
                    double AmtD = 0;
                    string balSide = "";
                    double AmtBal = 0;


                    // The lookup uses the top-level group's level for this account. Any side other
                    // than "C", including an empty one, is treated as debit.
                    AmtBal = ObjLedgerDL.GetOpeninBalanceForTrialNew(AccId, ToDate, ref balSide, Level);
                    if (balSide == "C")
                    {
                        Amt = AmtBal;
                    }
                    else
                    {
                        AmtD = AmtBal;
                    }


                    // The row first shows the account's own rounded balance; the null cells leave
                    // type and display flags empty.
                    _Subnode = x.Nodes.Add(objAccount[i].Name__AM_AccName, objAccount[i].Id__AM_AccId.ToString(), "2", null, null, null, null, Math.Round(AmtD, 2), Math.Round(Amt, 2));

                    // DAmt and CAmt start at zero for each account and come back holding the
                    // rounded sums of its ledgers.
                    Group_FillTreeGV(objAccount[i].Id__AM_AccId, _Subnode, ref DAmt, ref CAmt, 2, objAccount[i].Flag__AM_Flag);

                    // Both the account's own balance and its ledgers' sums go into the form
                    // totals. For example, an own debit of 100 with ledgers summing to debit 40
                    // and credit 25 adds 140 to DebitAmount and 25 to CreditAmount.
                    DebitAmount +=  AmtD+ DAmt;
                    CreditAmount +=  Amt + CAmt;
                  
                    // Expanding the group row shows its account rows in the grid.
                    x.Expand();

                   // The sub-group row receives the sub-group's summed amounts.
                   if (CAmt > 0) { _Subnode.Cells[8].Value = Math.Round(CAmt, 2); }
                   // Continuing the example, the row's credit becomes 25 and its debit 40. A sum
                   // of zero or below leaves that cell with the account's own balance.
                   if (DAmt > 0) { _Subnode.Cells[7].Value = Math.Round(DAmt, 2); }

                  
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Adds the ledger rows under one account row and returns their debit and credit sums
        /// through DAmt and CAmt, which the caller starts at zero. Level is handed to the balance
        /// lookup.
        /// </summary>
        public void Group_FillTreeGV(Int64 SubGroupID, TreeGridNode x, ref double DAmt, ref double CAmt, int Level, string AccType)
        {
            try
            {
                List<Account> objAccount = new List<Account>();
                objAccount = ObjLedgerDL.ReadAllAccountByGroupNo_Group(SubGroupID);
                DateTime ToDate = amPeriod.ToDate;
               
                for (int i = 0; i <= objAccount.Count - 1; i++)
                {

                    Int64 AccId = objAccount[i].Id__AM_AccId;
                    double Amt =  0;
                    double AmtD =  0;
                    string balSide = "";
                    double AmtBal=0;
                    AmtBal = ObjLedgerDL.GetOpeninBalanceForTrialNew(AccId, ToDate, ref balSide,Level);
                    if (balSide == "C")
                    {
                        Amt = AmtBal;

                    }
                    else
                    {
                        AmtD = AmtBal;
                    }
                    // Each ledger amount and each running sum is rounded to two places, so 12.346
                    // enters the sum as 12.35.
                    AmtD = Math.Round(AmtD, 2);
                    Amt = Math.Round(Amt, 2);
                    DAmt += AmtD;
                    CAmt += Amt;
                    
                    DAmt = Math.Round(DAmt, 2);
                    CAmt = Math.Round(CAmt, 2);

                    // With the check box ticked, every ledger gets a row, zero balances included;
                    // otherwise only ledgers with a non-zero debit or credit are listed. The sums
                    // include every ledger either way, and ledger rows leave the level cell empty.
                    if (this.chkSelectAll.Checked)
                    {
                        x.Nodes.Add(objAccount[i].Name__AM_AccName, objAccount[i].Id__AM_AccId.ToString(), null, null, null, null, null, AmtD, Amt);
                    }
                    else
                    {
                        if (AmtD != 0 || Amt != 0)
                        {
                            x.Nodes.Add(objAccount[i].Name__AM_AccName,   objAccount[i].Id__AM_AccId.ToString(), null, null, null, null, null, AmtD, Amt);
                        }
                    }

                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        private void frmTrialBalanceNew_Activated(object sender, EventArgs e)
        {
            try
            {

                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");



                Weldano.AmiTheme2016.ApplyTheme(this);

                // The context menu lives in the global object, so each time the form gains focus
                // it is cleared, refilled with this form's handlers and attached to the grid.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Show Ledger", null, btnShowLedger_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print, btnPrint_Click);
                treeGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;

                // Activated fires each time the form regains focus, so the context menu is
                // rebuilt every time; the period is set to today only the first time.
                if (!PeriodInitialised)
                {
                amPeriod.FromDate = Convert.ToDateTime(System.DateTime.Now);
                amPeriod.ToDate = Convert.ToDateTime(System.DateTime.Now);
                amPeriod.Period = "DATEWISE";
                PeriodInitialised = true;
                }
                 // Focus goes to the period control so the user can change the dates and press
                 // Enter.
                 amPeriod.Focus();


                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// KeyPreview is set in the designer, so the form sees these keys before its controls do.
        /// Enter (13) rebuilds the grid, which is how a changed period reaches the rows. Esc (27)
        /// only reassigns CancelButton, which Load already set.
        /// </summary>
        private void frmTrialBalanceNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 27) this.CancelButton = btnCancel;
                if (e.KeyChar == 13)
                {
                    FillTreeGV();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #region ================================ COMMAND BUTTON EVENTS ==============================
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // Clears earlier report rows for this machine id before the new ones are written.
                ObjLedgerDL.Delete_rpt_finalaccounts(Program.oGlobal.MacId);
                int i = 0;

                // Every row that has children is expanded. The condition rereads Rows.Count on
                // each pass, so rows that appear after an expansion are visited too and nested
                // nodes open in turn.
                for (i = 0; i < treeGridView1.Rows.Count ; i += 1)
                {

                    // Setting CurrentCell makes row i current, and CurrentRow is then read back as
                    // a tree node.
                    treeGridView1.CurrentCell = treeGridView1.Rows[i].Cells[0];

                    TreeGridNode node = new TreeGridNode();
                    node = this.treeGridView1.CurrentRow;
                    if (node.Nodes.Count > 0)
                    {
                        node.Expand();
                    }

                }


                List<RptFinalAccounts> objList = new List<RptFinalAccounts>();


                // Row is taken after all expansions, so the trailer offsets count the fully opened
                // grid.
                int Row = treeGridView1.Rows.Count;
                // The trailer rows are dropped the same way as in the colouring loop.
                for (i = 0; i < Row - (HasDiffRow ? 4 : 2); i += 1)
                {
                    // One record per non-trailer row, numbered from 1 in grid order. An empty
                    // name, level, debit or credit cell leaves the matching field unset.
                    var objRpt = new RptFinalAccounts(Program.MyCmp2, Program.oGlobal);
                    objRpt.MacId__T_MacId = Program.oGlobal.MacId;
                    objRpt.Id__T_Id = i + 1;

                    if (treeGridView1[0, i].Value != null && treeGridView1[0, i].Value.ToString() != "")
                    {
                        objRpt.AccName__T_AccName = treeGridView1[0, i].Value.ToString();
                    }

                    if (treeGridView1[2, i].Value != null && treeGridView1[2, i].Value.ToString() != "")
                    {
                        objRpt.PrtCLevel__T_PrtCLevel = int.Parse(treeGridView1[2, i].Value.ToString());
                    }
                    if (treeGridView1[7, i].Value != null && treeGridView1[7, i].Value.ToString() != "")
                    {
                        objRpt.PrtDebitTotalAmt__T_PrtDebitTotalAmt = Convert.ToDouble(treeGridView1[7, i].Value.ToString());
                    }

                    if (treeGridView1[8, i].Value != null && treeGridView1[8, i].Value.ToString() != "")
                    {
                        objRpt.PrtCreditTotalAmt__T_PrtCreditTotalAmt = Convert.ToDouble(treeGridView1[8, i].Value.ToString());
                    }
                    // Row - 3 is the difference-balance row only when an opening difference was
                    // added; its amounts are copied only then.
                    if (HasDiffRow && treeGridView1[7, Row - 3].Value != null && treeGridView1[7, Row - 3].Value.ToString() != "")
                    {
                        objRpt.DiffDebitBal__T_DiffDebitBal = Convert.ToDouble(treeGridView1[7, Row - 3].Value.ToString());
                    }
                    if (HasDiffRow && treeGridView1[8, Row - 3].Value != null && treeGridView1[8, Row - 3].Value.ToString() != "")
                    {
                        objRpt.DittCreditBal__T_DittCreditBal = Convert.ToDouble(treeGridView1[8, Row - 3].Value.ToString());
                    }
                    // Every record also carries the total row's debit and credit, read from the
                    // last row.
                    objRpt.Visible__T_Visible = 'Y';
                    objRpt.DebitBal__T_DebitBal = Convert.ToDouble(treeGridView1[7, Row - 1].Value.ToString());
                    objRpt.CreditBal__T_CreditBal = Convert.ToDouble(treeGridView1[8, Row - 1].Value.ToString());



                    objList.Add(objRpt);

                }
                var objRptFinal = new RptFinalAccounts(Program.MyCmp2, Program.oGlobal);
                // The whole list is saved in one call before the viewer opens.
                objRptFinal.SaveIntoRptFinalAccounts(objList);
                string _ReportFileName = "";
                _ReportFileName = "rptTrialBalanceNew.rpt";
                var obj = new ABM_6.Reports.Master.rptViewerCustomer
                {
                    ReportName = _ReportFileName.ToString(),
                };
                obj.ReportPath = Program.oGlobal.RptPath;
                // The viewer gets this machine id as its first parameter, the same id the records
                // were saved under.
                obj.ParameterFieldCount = 3;
                obj.item[0] = Program.oGlobal.MacId.ToString();

                obj.Show();

            }

            catch (Exception ex)

            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        #endregion

        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Ticking or clearing the check box rebuilds the grid, so zero-balance ledgers
                // appear or disappear at once.
                FillTreeGV();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void amPeriod_PeriodChanged()
        {

        }


        private void frmTrialBalanceNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clears the selected ids held in the global object.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // A closed form is disposed and cannot be shown again, so a new instance is stored for
            // the next time the trial balance is opened.
            Program.frmZTrialBalance = new frmTrialBalanceNew();
        }

        private void btnShowLedger_Click(object sender, EventArgs e)
        {
            int i = this.treeGridView1.CurrentRow.RowIndex;
            // Only rows with an account id open a ledger; the trailer rows and spacers have none
            // and top-level group rows (level 0 in column 2) hold a group id, so they are ignored.
            if (this.treeGridView1[1, i].Value == null || this.treeGridView1[1, i].Value.ToString() == "" || Convert.ToString(this.treeGridView1[2, i].Value) == "0")
            {

                return;
            }
            // The ledger report opens as a child of the same MDI parent, given the row's id and
            // name.
            ABM_6.Reports.Ledger.frmLedgerReport obj = new ABM_6.Reports.Ledger.frmLedgerReport();
            obj.AccountId = Convert.ToInt32(this.treeGridView1[1,i].Value.ToString());
            obj.AccuntName = this.treeGridView1[0,i].Value.ToString();
            obj.MdiParent = this.MdiParent;
            obj.Show();
        }

        private void treeGridView1_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking a row does the same as the Show Ledger button.
            btnShowLedger_Click(sender, e);
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Runs the shared balance check only; the grid is not rebuilt here.
            ABM_6.Forms.Utilites.frmCheckBalance.CheckBalance();

        }
    }
}
