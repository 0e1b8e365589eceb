/*
 * Builds a trial balance as a three-level tree and can turn it into a printed report or open a
 * ledger. On load the fourteen grid columns are created first, and then FillTreeGV rebuilds the
 * grid: top groups at level 0, sub-accounts at level 1 and ledgers at level 2. The fields
 * DebitAmount and CreditAmount are totals shared across these builders, and they end up in a
 * closing Total row. After the tree come the optional profit or loss and opening-difference rows,
 * three blank rows and the Total row. btnPrint_Click depends on that exact tail when it copies
 * rows into the report table. Every handler catches its own exceptions and shows and logs a
 * message, so a failure partway through a build leaves a partly filled grid.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using AdvancedDataGridView;
using ABM6_Account.Defination;
using ABM6_Account;
using ABM6_Reports.DataLayer;
using ABM6_Reports.Defination;

namespace ABM_6.Reports.FinalAccounts
{
    public partial class frmTrialBalanceDetais : Form
    {
        /// <summary>
        /// Row index of the most recently added top-level group row. FillTreeGV uses it to write
        /// that row's cells through the DataGridView indexer.
        /// </summary>
        public int intIndex = 0;
        /// <summary>
        /// Running total of the closing credit side. FillTreeGV resets it, SubGroup_FillTreeGV and
        /// the loss and opening-difference rows add to it, and it is shown in column 12 of the
        /// Total row.
        /// </summary>
        private double CreditAmount = 0;
        /// <summary>
        /// Running total of the closing debit side, the mirror of CreditAmount. It is shown in
        /// column 11 of the Total row.
        /// </summary>
        private double DebitAmount = 0;
        /// <summary>
        /// Holds the message text that each catch block builds, then shows and logs.
        /// </summary>
        private string LogMessage = "";
        /// <summary>
        /// Data-layer object created once per form instance from the program-wide company and
        /// global objects. Every balance read and report save in this form goes through it.
        /// </summary>
        LedgerDL ObjLedgerDL = new LedgerDL(Program.MyCmp2,Program.oGlobal);

        public frmTrialBalanceDetais()
        {
            InitializeComponent();
        }

        #region Events

        /// <summary>
        /// Builds the columns before the first fill, because FillTreeGV and the print code address
        /// cells only by the column indexes that AddColumn creates.
        /// </summary>
        private void frmTrialBalanceDetais_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                // Lets Escape trigger btnCancel, which closes the form.
                this.CancelButton = this.btnCancel;
                AddColumn();
                // The period control starts from the program-wide financial dates. Its ToDate is
                // the cut-off that the builders pass to every balance query.
                amPeriod.FromDate = Program.FromDate;
                amPeriod.ToDate = Program.ToDate;
                amPeriod.Period = "DATEWISE";
                amPeriod.Period = "MONTHWISE";
                amPeriod.Month = "-------All-------";
                // The grid is filled once here. After that it is rebuilt only by the Filter button
                // or the Enter key.
                FillTreeGV();
                
                // The context menu is a single strip shared through Program.oGlobal. It is emptied
                // and refilled so that its items call this form's Show Ledger and Print handlers.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Show Ledger", null, new EventHandler(this.btnShowLedger_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Print", Properties.Resources.Print, new EventHandler(this.btnPrint_Click));
                 this.treeGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip; 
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
        /// Applies the theme again each time the form becomes the active window.
        /// </summary>
        private void frmTrialBalanceDetais_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
          
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }        

        private void frmTrialBalanceDetais_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // KeyChar 27 is Escape. KeyPreview is on in the designer, so the form sees keys
                // before the focused control does.
                if (e.KeyChar == 27)
                {
                    this.CancelButton = this.btnCancel;
                }
                // KeyChar 13 is Enter. It rebuilds the whole tree, the same as the Filter button.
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

        /// <summary>
        /// Clears the selected customer, item, supplier and agent ids held in Program.oGlobal when
        /// the form closes.
        /// </summary>
        private void frmTrialBalanceDetais_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;

            // Replaces the program-wide reference with a new, unshown instance of this form, so
            // the closed instance is not the one that reference points to.
            Program.frmZTrialBalance = new frmTrialBalanceDetais();
        }
               

        /// <summary>
        /// Appends fourteen columns whose positions, 0 to 13, every other method relies on. Each
        /// call appends another fourteen, and in this code it is called only from Load.
        /// </summary>
        public void AddColumn()
        {
            try
            {
                AdvancedDataGridView.TreeGridColumn col1 = new AdvancedDataGridView.TreeGridColumn();
                col1.Name = "Group Name"; col1.HeaderText = "Group Name";
                this.treeGridView1.Columns.Add(col1);

                DataGridViewTextBoxColumn col2 = new DataGridViewTextBoxColumn();
                col2.Name = "Group Id"; col2.HeaderText = "Group Id";
                this.treeGridView1.Columns.Add(col2);

                DataGridViewTextBoxColumn col3 = new DataGridViewTextBoxColumn();
                col3.Name = "Level"; col3.HeaderText = "Level";
                this.treeGridView1.Columns.Add(col3);

                DataGridViewTextBoxColumn col4 = new DataGridViewTextBoxColumn();
                col4.Name = "Type"; col4.HeaderText = "Type";
                this.treeGridView1.Columns.Add(col4);

                DataGridViewTextBoxColumn col5 = new DataGridViewTextBoxColumn();
                col5.Name = "ShowGrpName"; col5.HeaderText = "ShowGrpName";
                this.treeGridView1.Columns.Add(col5);

                DataGridViewTextBoxColumn col6 = new DataGridViewTextBoxColumn();
                col6.Name = "ShowLedgers"; col6.HeaderText = "ShowLedgers";
                this.treeGridView1.Columns.Add(col6);

                DataGridViewTextBoxColumn col7 = new DataGridViewTextBoxColumn();
                col7.Name = "ShowLedgerClsgBal"; col7.HeaderText = "ShowLedgerClsgBal";
                this.treeGridView1.Columns.Add(col7);

                DataGridViewTextBoxColumn col8 = new DataGridViewTextBoxColumn();
                col8.Name = "Opning (Dr)"; col8.HeaderText = "Opning (Dr)";
                this.treeGridView1.Columns.Add(col8);
                
                DataGridViewTextBoxColumn col9 = new DataGridViewTextBoxColumn();
                col9.Name = "Opning (Cr)"; col9.HeaderText = "Opning(Cr)";
                this.treeGridView1.Columns.Add(col9); 

                DataGridViewTextBoxColumn col10 = new DataGridViewTextBoxColumn();
                col10.Name = "Debit"; col10.HeaderText = "Debit";
                this.treeGridView1.Columns.Add(col10);

                DataGridViewTextBoxColumn col11 = new DataGridViewTextBoxColumn();
                col11.Name = "Credit"; col11.HeaderText = "Credit";
                this.treeGridView1.Columns.Add(col11);

                DataGridViewTextBoxColumn col12 = new DataGridViewTextBoxColumn();
                col12.Name = "Closing (Dr)"; col12.HeaderText = "Closing (Dr)";
                this.treeGridView1.Columns.Add(col12);

                DataGridViewTextBoxColumn col13 = new DataGridViewTextBoxColumn();
                col13.Name = "Closing (Cr)"; col13.HeaderText = "Closing (Cr) ";
                this.treeGridView1.Columns.Add(col13);

                DataGridViewTextBoxColumn col14 = new DataGridViewTextBoxColumn();
                col14.Name = "levelg"; col14.HeaderText = "levelg";
                this.treeGridView1.Columns.Add(col14);

                // Hides the working columns: Group Id (1), Level (2), ShowGrpName (4), ShowLedgers
                // (5), ShowLedgerClsgBal (6) and levelg (13). They stay readable in code for
                // colouring, Show Ledger and printing.
                this.treeGridView1.Columns[1].Visible = false;
                this.treeGridView1.Columns[2].Visible = false;
                this.treeGridView1.Columns[4].Visible = false;
                this.treeGridView1.Columns[5].Visible = false;
                this.treeGridView1.Columns[6].Visible = false;
                this.treeGridView1.Columns[13].Visible = false;
                this.treeGridView1.Columns[0].Width = 250;
                this.treeGridView1.Columns[3].Width = 60;

                // Columns 7 to 12 hold the amounts, so they are right-aligned.
                this.treeGridView1.Columns[7].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                this.treeGridView1.Columns[8].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                this.treeGridView1.Columns[9].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                this.treeGridView1.Columns[10].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                this.treeGridView1.Columns[11].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                this.treeGridView1.Columns[12].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                this.treeGridView1.RowHeadersVisible = true;
                this.treeGridView1.ColumnHeadersHeight = 30;
                // Overrides the FullRowSelect mode set in the designer, so clicks select single
                // cells. CurrentRow still follows the selected cell for Show Ledger.
                this.treeGridView1.SelectionMode = DataGridViewSelectionMode.CellSelect;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the whole tree from scratch and recomputes both side totals. It reads the
        /// Details and Transaction check boxes and the period's ToDate through the helper methods.
        /// </summary>
        public void FillTreeGV()
        {
            try
            { 
                // The totals are reset here because the helper methods only ever add to them.
                CreditAmount = 0;
                DebitAmount = 0; 
  
                               
                this.treeGridView1.Nodes.Clear();

                List<SettingFA> lstGrp = new List<SettingFA>();
                lstGrp = ObjLedgerDL.ReadAllTrailBalanceNew();

                if (lstGrp.Count > 0)
                {
                    for (int i = 0; i < lstGrp.Count; i++)
                    {
                        TreeGridNode x = new TreeGridNode();
                        // Appends an empty top-level node. Its RowIndex is then used to write
                        // columns 0 to 13 one by one.
                        x = this.treeGridView1.Nodes.Add();
                        intIndex = x.RowIndex;
                        x.DataGridView[0, intIndex].Value = lstGrp[i].GrpDisplayName__T_GrpDisplayName;
                        x.DataGridView[1, intIndex].Value = lstGrp[i].GrpId__T_GrpId;
                        // Level "0" marks a top group. The colouring loop below looks only for
                        // level "1".
                        x.DataGridView[2, intIndex].Value = "0";
                        x.DataGridView[3, intIndex].Value = lstGrp[i].Type__T_Type;
                        x.DataGridView[4, intIndex].Value = lstGrp[i].ShowGrpName__T_ShowGrpName;
                        x.DataGridView[5, intIndex].Value = lstGrp[i].ShowLedgers__T_ShowLedgers;
                        x.DataGridView[6, intIndex].Value = lstGrp[i].ShowLedgerClsgBal__T_ShowLedgerClsgBal;
                        // Top groups show zero in every amount column. Their amounts appear only
                        // on the child rows and in the Total row.
                        x.DataGridView[7, intIndex].Value = 0;
                        x.DataGridView[8, intIndex].Value = 0;
                        x.DataGridView[9, intIndex].Value = 0;
                        x.DataGridView[10, intIndex].Value = 0;
                        x.DataGridView[11, intIndex].Value = 0;
                        x.DataGridView[12, intIndex].Value = 0;
                        x.DataGridView[13, intIndex].Value = 0;
                        this.treeGridView1.Rows[intIndex].DefaultCellStyle.BackColor = Color.LightBlue;
                        // Adds this group's sub-accounts beneath it and adds their closing amounts
                        // to DebitAmount and CreditAmount.
                        SubGroup_FillTreeGV(lstGrp[i].GrpId__T_GrpId, x, i);
                    }
                }

                double diffAmt = 0;
                string PLEntry = "";
                // Returns an amount and sets PLEntry by reference. A result of zero or less adds
                // no row.
                diffAmt = ObjLedgerDL.Check_ProfitandLossEntry(Program.oGlobal.PLAccountId, ref PLEntry,Program.CurrentYear);

                if (diffAmt > 0)
                {
                    if (PLEntry == "D")
                    {
                        // Each summary row is preceded by an empty node that serves as a blank
                        // spacer row.
                        treeGridView1.Nodes.Add();
                        // The Add arguments fill the columns in order, so the rounded amount lands
                        // in column 11 (Closing Dr) here and in column 12 (Closing Cr) for a loss.
                        treeGridView1.Nodes.Add("NET PROFIT", "", "", "", "", "", "", 0, 0, 0, 0, Math.Round(diffAmt, 2), 0);
                        DebitAmount = DebitAmount + diffAmt;
                    }
                    else
                    {
                        treeGridView1.Nodes.Add();
                        treeGridView1.Nodes.Add("NET LOSS", "", "", "", "", "", "", 0, 0, 0, 0, 0, Math.Round(diffAmt, 2));
                        CreditAmount = CreditAmount + diffAmt;
                    }
                }

                
                string DiffOpention = "";
                double DiffAmount = 0;
                // Returns the size of the opening difference and sets DiffOpention by reference. A
                // row is added only for "C" or "D", and any other flag adds nothing even when the
                // amount is non-zero.
                DiffAmount = ObjLedgerDL.GetOpeningBalanceforTrialBal(ref DiffOpention);

                if (DiffAmount != 0)
                {
                    DiffAmount = Math.Round(DiffAmount, 2);
                    if (DiffOpention == "C")
                    {
                        treeGridView1.Nodes.Add();
                        // Option "C" places the amount in column 11 and adds it to DebitAmount.
                        // Option "D" below uses column 12 and CreditAmount.
                        treeGridView1.Nodes.Add("--Difference opening Balance--  ", "", "", "", "", "", "", 0, 0, 0, 0, DiffAmount, 0);
                        DebitAmount = DebitAmount + DiffAmount;
                    }
                    if (DiffOpention == "D")
                    {
                        treeGridView1.Nodes.Add();
                        treeGridView1.Nodes.Add("--Difference opening Balance-- ", "", "", "", "", "", "", 0, 0, 0, 0, 0, DiffAmount);
                        CreditAmount = CreditAmount + DiffAmount;
                    }
                }
                // The three blank rows and the Total row make up the last four rows.
                // btnPrint_Click leaves them out of its row loop and reads the totals from the
                // final row.
                treeGridView1.Nodes.Add();
                treeGridView1.Nodes.Add();
                treeGridView1.Nodes.Add();
                // The Total row is the only row guaranteed to have numbers in columns 11 and 12,
                // which is why the print code reads them without a null check.
                treeGridView1.Nodes.Add("-----Total-----", "", "", "", "", "", "", 0, 0, 0, 0, Math.Round(DebitAmount, 2), Math.Round(CreditAmount, 2));

                // Stops before the last four rows. For example, with 20 rows it checks rows 0 to
                // 15 and skips the blanks and Total at 16 to 19. Only sub-account rows (level "1")
                // get the steel-blue shade.
                for (int i = 0; i <= treeGridView1.Rows.Count - 5; i++)
                {
                    if (this.treeGridView1[2, i].Value != null)
                    {
                        if (this.treeGridView1[2, i].Value.ToString() == "1")
                        {
                            treeGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightSteelBlue;
                        }
                    }
                }
                // The LightBlue colour is immediately replaced by the program-wide last-row
                // colours, which decide how the Total row looks.
                treeGridView1.Rows[treeGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Color.LightBlue;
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
        /// Adds each account of GroupID under node x. A visible one gets a level-1 row, and its own
        /// ledgers are summed beneath it through Group_FillTreeGV. Its closing amounts and its
        /// ledgers' totals are added to the form-wide sums. Parameter k is not read here.
        /// </summary>
        public void SubGroup_FillTreeGV(long GroupID, TreeGridNode x, int k)
        {
            try
            {
                List<Account> lstSubGrp = new List<Account>();
                // Balances are taken as at the period's ToDate only. FromDate does not reach these
                // queries.
                lstSubGrp = ObjLedgerDL.ReadAllAccountByGroupNo_SubGroup(GroupID);
                DateTime ToDate;

                ToDate = this.amPeriod.ToDate;

                for (int i = 0; i < lstSubGrp.Count; i++)
                {                 
                    TreeGridNode y = new TreeGridNode();
                        double GrpDAmt = 0;
                        double GrpCAmt = 0;
                    string OptionType = lstSubGrp[i].Flag__AM_Flag;
                    long LedgerID = lstSubGrp[i].Id__AM_AccId;
                        double CAmt = 0;
                        double DAmt = 0;
                        string LedgerType = "";
                        double OpeningBalance = 0;
                        double DrBalance1 = 0;
                        double CrBalance = 0;
                        double DrBalance = 0;
                        string LedType1 = "D";
                        
                        // Returns the closing balance and fills by reference its side
                        // (LedgerType), the opening amount and its side (DrBalance1, LedType1),
                        // and the period credit and debit movements.
                        OpeningBalance = ObjLedgerDL.GetOpeninBalanceForTrialNew(LedgerID, ToDate, ref LedgerType, ref DrBalance1,ref LedType1, ref CrBalance, ref DrBalance);
                        // Any LedgerType other than "C", including an empty one, is treated as
                        // debit.
                        if (LedgerType == "C")
                        {
                            CAmt = OpeningBalance;
                        }
                        else
                        {
                            DAmt = OpeningBalance;
                        }

                        double opDr = 0;
                        double opCr = 0;
                        // The opening amount goes to opDr when LedType1 is "C" and to opCr
                        // otherwise. Below, opCr is written to column 7 and opDr to column 8.
                        if (LedType1 == "C")
                        {
                            opDr = DrBalance1;
                        }
                        else
                        {
                            opCr = DrBalance1;
                        }

                        // Visibility rules: a "G" account is always shown. With Details on and
                        // Transaction on, an account needs a positive opening or movement to be
                        // shown. With Details on alone, every account is shown. With Details off,
                        // an account needs a positive closing amount.
                        bool Visible = false;
                        if (lstSubGrp[i].Flag__AM_Flag == "G")
                        {
                            Visible = true;
                        }
                        else if (chkSelectAll.Checked == true)
                        {
                            if (chkTransaction.Checked == true)
                            {
                                    if (DrBalance > 0 || CrBalance > 0 || opDr > 0 || opCr > 0)
                                    {
                                        Visible = true;
                                    }
                                    else
                                    { Visible = false; }
                            }
                            else
                            {
                                Visible = true;
                            }
                        }
                        else
                        {
                                if (DAmt > 0 || CAmt > 0)
                                {
                                    Visible = true;
                                }
                        }

                        if (Visible == true)
                        {
                            // The values fill columns 0 to 13 in order: name, id, level "1", four
                            // nulls, opCr, opDr, CrBalance, DrBalance, the rounded closing Dr and
                            // Cr, and levelg 1.
                            y = x.Nodes.Add(lstSubGrp[i].Name__AM_AccName, lstSubGrp[i].Id__AM_AccId.ToString(), "1", null, null, null, null, opCr, opDr, CrBalance, DrBalance, Math.Round(DAmt, 2), Math.Round(CAmt, 2), 1);
                            // Sums this account's own ledgers into GrpDAmt and GrpCAmt by
                            // reference. A hidden account keeps both at zero.
                            Group_FillTreeGV(lstSubGrp[i].Id__AM_AccId, y, ref GrpDAmt, ref GrpCAmt,lstSubGrp[i].Flag__AM_Flag);
                        }

                        // The account's own closing amount is added to the totals even when its
                        // row is hidden. Its ledgers' sums are added only when the account is
                        // shown.
                        DebitAmount = DebitAmount + DAmt + GrpDAmt;
                        CreditAmount = CreditAmount + CAmt + GrpCAmt;
                    
                    // Expanding x makes its children real grid rows, so the row just added is the
                    // last row in Rows.
                    x.Expand();
                    // A positive ledger sum replaces the closing cell of the newest row, the
                    // account row just added, which is not expanded. For example, ledgers closing
                    // Dr 100.46 and Dr 50 set column 11 to 150.46, replacing the account's own
                    // closing debit.
                    if (GrpCAmt > 0)
                    {
                        treeGridView1[12, treeGridView1.Rows.Count - 1].Value = Math.Round(GrpCAmt, 2);
                    }
                    if (GrpDAmt > 0)
                    {
                        treeGridView1[11, treeGridView1.Rows.Count - 1].Value = Math.Round(GrpDAmt, 2);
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
        /// Adds the ledgers under one sub-account node and accumulates their rounded closing
        /// amounts into the caller's DAmt and CAmt. AccType is not read.
        /// </summary>
        public void Group_FillTreeGV(long SubGroupID, TreeGridNode x, ref double DAmt, ref double CAmt, string AccType)
        {
            try
            {
                List<Account> lstAcc = new List<Account>();
                lstAcc = ObjLedgerDL.ReadAllAccountByGroupNo_Group(SubGroupID);
                DateTime ToDate;
                ToDate = this.amPeriod.ToDate;
                for (int i = 0; i <= lstAcc.Count - 1; i++)
                {
                    
                    long LedgerID = lstAcc[i].Id__AM_AccId;

                    double CAmt1 = 0;
                    double DAmt1 = 0;
                    string LedgerType = "";
                    double OpeningBalance = 0;

                    double DrBalance1 = 0;
                    double CrBalance = 0;
                    double DrBalance = 0;
                    string LedType1 = "D";
                    // Uses the same balance query and the same ref outputs as in
                    // SubGroup_FillTreeGV.
                    OpeningBalance = ObjLedgerDL.GetOpeninBalanceForTrialNew(LedgerID, ToDate, ref LedgerType, ref DrBalance1, ref LedType1, ref CrBalance, ref DrBalance);
                    if (LedgerType == "C")
                    {
                        CAmt1 = OpeningBalance;
                    }
                    else
                    {
                        DAmt1 = OpeningBalance;
                    }

                    // Each ledger is rounded to two places before it is added, and the running sum
                    // is rounded again. For example, 100.456 and 50 become 100.46 and then 150.46.
                    DAmt1 = Math.Round(DAmt1, 2);
                    CAmt1 = Math.Round(CAmt1, 2);

                    // The ledger is accumulated before the visibility test, so hidden ledgers
                    // still count in their account's total.
                    DAmt = DAmt + DAmt1;
                    CAmt = CAmt + CAmt1;

                    DAmt = Math.Round(DAmt, 2);
                    CAmt = Math.Round(CAmt, 2);

                    double opDr = 0;
                    double opCr = 0;
                    if (LedType1 == "C")
                    {
                        opDr = DrBalance1;
                    }
                    else
                    {
                        opCr = DrBalance1;
                    }

                    bool Visible = false;
                    if (lstAcc[i].Flag__AM_Flag == "G")
                    {
                        Visible = true;
                    }
                    else if (chkSelectAll.Checked == true)
                    {
                        if (chkTransaction.Checked == true)
                        {
                                if (DrBalance > 0 || CrBalance > 0 || opDr > 0 || opCr >0)
                                {
                                    Visible = true;
                                }
                                else
                                { Visible = false; }
                        }
                        else
                        {
                            Visible = true;
                        }
                    }
                    else
                    {
                            // With Details off, the test is on this ledger's own closing amount,
                            // not on the running sum.
                            if (DAmt1 > 0 || CAmt1 > 0)
                            {
                                Visible = true;
                            }
                    }
                    if (Visible == true)
                    {
                        // Level 2 is stored as an int here, but as the string "1" on account rows.
                        // Column 13 gets 2.
                        x.Nodes.Add(lstAcc[i].Name__AM_AccName, lstAcc[i].Id__AM_AccId.ToString(), 2, null, null, null, null, opCr, opDr, CrBalance, DrBalance, DAmt1, CAmt1, 2);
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
        /// Copies the visible tree into report rows tagged with this machine's MacId, saves them
        /// and opens the TrialBalanceDetail report with MacId as its first parameter.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // Called first with the same MacId that every saved row carries.
                ObjLedgerDL.Delete_rpt_finalaccounts(Program.oGlobal.MacId);

                // Expands every node that has children. Rows.Count is re-read on each pass, so
                // rows that an expansion inserts are visited and expanded too, and the whole tree
                // ends up in Rows.
                for (int i = 0; i < treeGridView1.Rows.Count; i++)
                {
                    this.treeGridView1.CurrentCell = this.treeGridView1.Rows[i].Cells[0];
                    TreeGridNode x = new TreeGridNode();
                  
                    x = this.treeGridView1.CurrentRow;
                    if (x.Nodes.Count > 0)
                    {
                        x.Expand();
                    }
                }

                List<RptFinalAccounts> lstFATreeGridView = new List<RptFinalAccounts>();

                int j = this.treeGridView1.Rows.Count;
                // The difference row, when present, sits just before the three blanks and the
                // Total, at j - 5. A table with fewer than five rows falls back to j - 3.
                int diffRow = (j >= 5 && this.treeGridView1[0, j - 5].Value != null && this.treeGridView1[0, j - 5].Value.ToString().StartsWith("--Difference opening Balance--")) ? j - 5 : j - 3;

                // Writes every row except the last four. For example, with j = 30 it writes rows 0
                // to 25 as Ids 1 to 26.
                for (int i = 0; i < j - 4; i++)
                {
                    RptFinalAccounts objEntity = new RptFinalAccounts(Program.MyCmp2,Program.oGlobal);

                    objEntity.MacId__T_MacId = Program.oGlobal.MacId;
                    objEntity.Id__T_Id = i + 1;
                    if (this.treeGridView1[0, i].Value != null && this.treeGridView1[0, i].Value.ToString() != "")
                    {
                        objEntity.AccName__T_AccName = this.treeGridView1[0, i].Value.ToString();
                    }

                    if (this.treeGridView1[2, i].Value != null && this.treeGridView1[2, i].Value.ToString() != "")
                    {
                        // Levels hold "0", "1" or 2, so the parse succeeds. Summary rows have an
                        // empty level and are skipped by the check.
                        objEntity.PrtCLevel__T_PrtCLevel = Int32.Parse(this.treeGridView1[2, i].Value.ToString());
                    }

                    if (this.treeGridView1[7, i].Value != null && this.treeGridView1[7, i].Value.ToString() != "")
                    {
                        objEntity.OpeningDr__T_OpeningDr = Double.Parse(this.treeGridView1[7, i].Value.ToString());
                    }

                    if (this.treeGridView1[8, i].Value != null && this.treeGridView1[8, i].Value.ToString() != "")
                    {
                        objEntity.OpeningCr__T_OpeningCr = Double.Parse(this.treeGridView1[8, i].Value.ToString());
                    }

                    if (this.treeGridView1[9, i].Value != null && this.treeGridView1[9, i].Value.ToString() != "")
                    {
                        objEntity.Debit__T_Debit = Double.Parse(this.treeGridView1[9, i].Value.ToString());
                    }

                    if (this.treeGridView1[10, i].Value != null && this.treeGridView1[10, i].Value.ToString() != "")
                    {
                        objEntity.Credit__T_Credit = Double.Parse(this.treeGridView1[10, i].Value.ToString());
                    }

                    if (this.treeGridView1[11, i].Value != null && this.treeGridView1[11, i].Value.ToString() != "")
                    {
                        objEntity.PrtDebitTotalAmt__T_PrtDebitTotalAmt = Convert.ToDouble(this.treeGridView1[11, i].Value.ToString());

                    
                    }

                    if (this.treeGridView1[12, i].Value != null && this.treeGridView1[12, i].Value.ToString() != "")
                    {
                        objEntity.PrtCreditTotalAmt__T_PrtCreditTotalAmt = Convert.ToDouble(this.treeGridView1[12, i].Value.ToString());

                         
                    }

                    if (this.treeGridView1[13, i].Value != null && this.treeGridView1[13, i].Value.ToString() != "")
                    {
                        objEntity.PrtDLevel__T_PrtDLevel = Int32.Parse(this.treeGridView1[13, i].Value.ToString());
                    }

                    // Row diffRow is the opening difference row when there is one, otherwise a
                    // blank row, so these Diff fields are set only if that row holds values.
                    if (this.treeGridView1[7, diffRow].Value != null && this.treeGridView1[7, diffRow].Value.ToString() != "")
                    {
                        objEntity.DiffOpCr__T_DiffOpCr = Double.Parse(this.treeGridView1[7, diffRow].Value.ToString());
                    }

                    if (this.treeGridView1[8, diffRow].Value != null && this.treeGridView1[8, diffRow].Value.ToString() != "")
                    {
                        objEntity.DiffOpDr__T_DiffOpDr = Double.Parse(this.treeGridView1[8, diffRow].Value.ToString());
                    }

                    if (this.treeGridView1[9, diffRow].Value != null && this.treeGridView1[9, diffRow].Value.ToString() != "")
                    {
                        objEntity.DiffDebit__T_DiffDebit = Double.Parse(this.treeGridView1[9, diffRow].Value.ToString());
                    }


                    if (this.treeGridView1[10, diffRow].Value != null && this.treeGridView1[10, diffRow].Value.ToString() != "")
                    {
                        objEntity.DiffCredit__T_DiffCredit = Double.Parse(this.treeGridView1[10, diffRow].Value.ToString());
                    }

                    if (this.treeGridView1[11, diffRow].Value != null && this.treeGridView1[11, diffRow].Value.ToString() != "")
                    {
                        objEntity.DiffDebitBal__T_DiffDebitBal = Convert.ToDouble(this.treeGridView1[11, diffRow].Value.ToString());
                    }

                    if (this.treeGridView1[12, diffRow].Value != null && this.treeGridView1[12, diffRow].Value.ToString() != "")
                    {
                        objEntity.DittCreditBal__T_DittCreditBal = Convert.ToDouble(this.treeGridView1[12, diffRow].Value.ToString());
                    }

                    // Every saved row is marked 'Y'.
                    objEntity.Visible__T_Visible = 'Y';

                    // The Total row's values are copied onto every report row, not just one.
                    if (this.treeGridView1[7, j - 1].Value != null && this.treeGridView1[7, j - 1].Value.ToString() != "")
                    {

                        objEntity.TotalOpCr__T_TotalOpCr = Double.Parse(this.treeGridView1[7,j - 1].Value.ToString());
                    }

                    if (this.treeGridView1[8, j - 1].Value != null && this.treeGridView1[8, j - 1].Value.ToString() != "")
                    {
                        objEntity.TotalOpDr__T_TotalOpDr = Double.Parse(this.treeGridView1[8, j - 1].Value.ToString());
                    }

                    if (this.treeGridView1[9, j - 1].Value != null && this.treeGridView1[9, j - 1].Value.ToString() != "")
                    {
                        objEntity.TotalDebit__T_TotalDebit = Double.Parse(this.treeGridView1[9, j - 1].Value.ToString());
                    }

                    if (this.treeGridView1[10, j - 1].Value != null && this.treeGridView1[10, j - 1].Value.ToString() != "")
                    {
                        objEntity.TotalCredit__T_TotalCredit = Double.Parse(this.treeGridView1[10, j - 1].Value.ToString());
                    }

                    objEntity.DebitBal__T_DebitBal = Convert.ToDouble(this.treeGridView1[11, j - 1].Value.ToString());
                    objEntity.CreditBal__T_CreditBal = Convert.ToDouble(this.treeGridView1[12, j - 1].Value.ToString());

                    DateTime sDate = new DateTime();
                    DateTime eDate = new DateTime();
                    sDate = Convert.ToDateTime(this.amPeriod.FromDate);
                    eDate = Convert.ToDateTime(this.amPeriod.ToDate);
                    // The period text uses the dd/MM/yyyy format for both dates, joined by " to ".
                    objEntity.Extra3__T_Extra3 = sDate.ToString("dd/MM/yyyy") +
                                             " to " + eDate.ToString("dd/MM/yyyy");
                    lstFATreeGridView.Add(objEntity);

                }

                    RptFinalAccounts objRptFinalAccounts = new RptFinalAccounts(Program.MyCmp2,Program.oGlobal);
                    // Saves the whole list in one call after the loop has finished.
                    objRptFinalAccounts.SaveIntoRptFinalAccounts(lstFATreeGridView);
                   string ReportName = "TrialBalanceDetail.rpt";


                    ABM_6.Reports.Master.rptViewerCustomer fmp = new ABM_6.Reports.Master.rptViewerCustomer();

                    fmp.ReportName = ReportName.ToString();
                    fmp.ReportPath = Program.oGlobal.RptPath;
                    // Declares three parameters but sets only the first, item[0], to the MacId
                    // that tagged the saved rows.
                    fmp.ParameterFieldCount = 3;
                    fmp.item[0] = Program.oGlobal.MacId.ToString();
                    fmp.Show();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        private void btnShowLedger_Click(object sender, EventArgs e)
        {
            // Uses the row of the current cell. Blank and summary rows have nothing in column 1,
            // so they open nothing.
            int intRow = this.treeGridView1.CurrentRow.RowIndex;
            if (this.treeGridView1[1, intRow].Value == null || this.treeGridView1[1, intRow].Value.ToString() == "")
            {
                return;
            }
          
             ABM_6.Reports.Ledger.frmLedgerReport frmLedgerReport = new ABM_6.Reports.Ledger.frmLedgerReport();
           
            // Column 1 holds the group id on top rows and the account id on lower rows, and it is
            // converted to int for the ledger form.
            frmLedgerReport.AccountId = Convert.ToInt32(this.treeGridView1[1, intRow].Value.ToString());
            frmLedgerReport.AccuntName = this.treeGridView1[0, intRow].Value.ToString();
            // The ledger form opens in the same MDI parent as this form.
            frmLedgerReport.MdiParent = this.MdiParent;
            frmLedgerReport.Show();
        }
        
        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Double-clicking a row has the same effect as the Show Ledger button.
        /// </summary>
        private void treeGridView1_DoubleClick(object sender, EventArgs e)
        {
            btnShowLedger_Click(sender ,e);
        }

        /// <summary>
        /// The Filter button. It rebuilds the tree so that changed check boxes or period take
        /// effect.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            FillTreeGV();
        }

        private void chkTransaction_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            ABM_6.Forms.Utilites.frmCheckBalance.CheckBalance();
        }
    }
}
