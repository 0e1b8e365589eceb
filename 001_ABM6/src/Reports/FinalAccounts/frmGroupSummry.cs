/*
 * Loads a per-account balance summary for a chosen account group and period, shows it in a
 * checkbox grid with a totals row, and prints or drills into the checked accounts. The form's
 * Activated handler sets up columns, combo lists and the shared context menu, then fills the group
 * combo; selecting a group fills the sub-group combo, and selecting a sub-group runs FillGV.
 * FillGV reads accounts, works out opening, debit, credit and closing per account, drops rows
 * outside the amount range and writes a grand total into the grid's last row. FillGv_Details then
 * hides rows according to the Opening, Closing and Transaction check boxes, and CalCulate rewrites
 * the totals row from the visible rows only. Every loop that reads rows stops before the last row
 * because that row holds the totals.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using ABM6_Account;
using ABM6_Reports.DataLayer;
using ABM6_Reports.Defination;
using AmisysPeriodL;
using Weldano;
using System.Data.OleDb;
using System.Data.SqlClient;
using ABM6_Voucher.Defination;

namespace ABM_6.Reports.FinalAccounts
{
    public partial class frmGroupSummry : Form
    {
        #region 'Declaration & Properties'
        /// <summary>
        /// Shared by every catch block: each handler builds the error text here, shows it in a
        /// message box and writes it to the exception log.
        /// </summary>
        string LogMessage = "";
        /// <summary>
        /// Running sum of the Credit column, reset and rebuilt by each FillGV call.
        /// </summary>
        double TotalCredit = 0;
        /// <summary>
        /// Running sum of the Debit column, reset and rebuilt by each FillGV call.
        /// </summary>
        double TotalDebit = 0;
        /// <summary>
        /// Data layer for every account read, opening-balance lookup and report-table write on this
        /// form; it is built once per form instance from the program's company object and global
        /// settings.
        /// </summary>
        LedgerDL ObjLedgerDL = new LedgerDL(Program.MyCmp2, Program.oGlobal);
        #endregion

        #region Constructor
        /// <summary>
        /// Only builds the controls; columns, combo items and data are set up later, in the
        /// Activated handler.
        /// </summary>
        public frmGroupSummry()
        {
            InitializeComponent();
        }
        #endregion

        #region methods

        /// <summary>
        /// Builds the grid columns from the saved "GroupSummryCrDr" layout and turns column 0 into
        /// a narrow, unlabelled column for the per-row select check box that FillGV fills and the
        /// print methods read.
        /// </summary>
        public void AddColumn()
        {
            try
            {
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // The column order this layout produces has to match the fixed indexes 0 to 13
                // that FillGV, CalCulate, FillGv_Details and the print methods use.
                AmiGridView.SetGridViewList("GroupSummryCrDr", ref dataGridView1, "N");

                dataGridView1.RowHeadersVisible = true;
                dataGridView1.Columns[0].Width = 20;
                dataGridView1.Columns[0].HeaderText = "";

                // Turned on after the layout call, so this value wins over whatever the designer
                // or the layout set for MultiSelect.
                dataGridView1.MultiSelect = true;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name +
                    "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Applies the theme and makes Escape press btnCancel, which closes the form; the data work
        /// happens in the Activated handler.
        /// </summary>
        private void frmGroupSummry_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                this.CancelButton = btnCancel;
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name +
                    "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the whole grid for the selected period, group, sub-group, name, agent, state
        /// and amount range. Rows are numbered by a separate counter, so accounts dropped by the
        /// amount filter leave no gaps. The method ends by calling FillGv_Details, which may hide
        /// rows and then rewrites the totals row.
        /// </summary>
        public void FillGV()
        {
            try
            {

                // Receives the numeric Value of the selected sub-group item and is passed to the
                // data layer along with the group code.
                long AccGrO = 0;
                string strGropCode = "";
                string strFromDate = "", strToDate = "";


                // The period control supplies both the DateTime values passed to the data layer
                // and the yyyy-MM-dd strings.
                DateTime dFrom = new DateTime();
                dFrom = amPeriod.FromDate;
                strFromDate = dFrom.ToString("yyyy-MM-dd");

                DateTime dTo = new DateTime();
                dTo = amPeriod.ToDate;
                strToDate = dTo.ToString("yyyy-MM-dd");

                // filter by Bal Amt 
                double dbAmtFrm = 0, dbAmtTo = 0;



                // The amount bounds use -1 to mean "no limit". For example, From "100" with To
                // empty gives a lower bound of 100 and no upper bound, so only accounts whose
                // chosen amount is at least 100 stay.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    // A lone "." in either box cannot be parsed, so both bounds are switched off
                    // and no amount filter applies.
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        dbAmtFrm = -1;
                    }
                    else
                    {
                        if (Convert.ToDouble(txtAmountFrom.Text.ToString()) > Convert.ToDouble(txtAmountTo.Text.ToString()))
                        {
                            MessageBox.Show("Starting Amount Should Be Less then Ending Amount ");
                            txtAmountFrom.Focus();


                            // Returns before the grid is cleared, so a rejected range leaves the
                            // previous result on screen.
                            return;
                        }
                        dbAmtFrm = Convert.ToDouble(txtAmountFrom.Text.ToString());
                    }

                }
                else
                {
                    // With only one box filled, that bound is used alone; here an empty From box
                    // becomes -1, meaning no lower limit.
                    if (txtAmountFrom.Text.Length > 0)
                    {

                        dbAmtFrm = Convert.ToDouble(txtAmountFrom.Text.ToString());
                    }
                    else
                    {
                        // An empty From box gives no lower limit.
                        dbAmtFrm = -1;
                    }



                }

                // Repeats the same checks for the upper bound; with both boxes filled and in
                // order, both bounds apply.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        dbAmtTo = -1;
                    }
                    else
                    {
                        // This repeats the range check from the lower-bound step, so in practice
                        // the earlier return fires first.
                        if (Convert.ToDouble(txtAmountTo.Text.ToString()) < Convert.ToDouble(txtAmountFrom.Text.ToString()))
                        {
                            MessageBox.Show("Ending Amount Should Be Less then Starting Amount ");
                            txtAmountTo.Focus();


                            return;
                        }
                        dbAmtTo = Convert.ToDouble(txtAmountTo.Text.ToString());
                    }
                }
                else
                {
                    if (txtAmountTo.Text.Length > 0)
                    {

                        dbAmtTo = Convert.ToDouble(txtAmountTo.Text.ToString());
                    }
                    else
                    {
                        dbAmtTo = -1;
                    }


                }



                // Cleared only after the amount inputs are validated, and before any row is added,
                // so the row counter i lines up with the row index from 0.
                dataGridView1.Rows.Clear();


                // Reset here because these fields keep their values from the previous fill.
                TotalCredit = 0;
                TotalDebit = 0;


                // The group item's Text2 is passed to the data layer as the group code. With no
                // item selected the cast yields null, the member access throws, and the catch
                // reports the error.
                strGropCode = ((AmisysItem)cmbGroup.SelectedItem).Text2.ToString();
                AccGrO = Convert.ToInt64(((AmisysItem)cmbSubGroup.SelectedItem).Value.ToString());


                DataTable dtblGroupSummry = new DataTable();

                // One call returns every matching account row. The sort text comes from cmbsortby,
                // which is hidden, so it normally holds the "-------" entry chosen in the
                // Activated handler.
                ObjLedgerDL.ReadAllAccountNew_Aug_17(ref dtblGroupSummry, dFrom, dTo, strGropCode, AccGrO,
                    txtName.Text.ToString(), alstagent.SelId, cmbsortby.Text.ToString(),txtstate.Text);

                // i counts the grid rows actually added, while j walks the data table. The two
                // differ once the amount filter skips any account.
                int i = 0;
                double dbCr = 0, dbClCrTotal = 0, dbTotlCredit = 0, dlDrTotal = 0, dbTotlDr = 0;

                // Per account: read debit and credit, look up the opening balance and its side,
                // work out the closing amount and side, apply the amount filter, then write one
                // grid row and add to the running totals.
                for (int j = 0; j < dtblGroupSummry.Rows.Count; j++)
                {
                    // Opennig  

                    double dbCreditAmt = 0;
                    double dbDebitAmt = 0, dbOpeningAmt = 0;
                    string strOpeningDrCr = "";
                    double dbClosingAmt = 0;
                    string strClosingDrCr = "";

                    Int64 AccID = 0;
                    // Column 1 of the grid later holds this id; the print, drill-down and
                    // selection code all parse it back from that column.
                    AccID = Int64.Parse(dtblGroupSummry.Rows[j]["AM_AccId"].ToString());


                    // Empty or missing Debit and Credit values stay at 0 rather than failing to
                    // parse.
                    if (dtblGroupSummry.Rows[j]["Debit"] != null)
                    {
                        if (dtblGroupSummry.Rows[j]["Debit"].ToString() != "")
                        {

                            dbDebitAmt = Double.Parse(dtblGroupSummry.Rows[j]["Debit"].ToString());
                        }
                    }
                    if (dtblGroupSummry.Rows[j]["Credit"] != null)
                    {
                        if (dtblGroupSummry.Rows[j]["Credit"].ToString() != "")
                        {
                            dbCreditAmt = Double.Parse(dtblGroupSummry.Rows[j]["Credit"].ToString());
                        }
                    }


                    // Closing
                    string strOpeningBalDr = "", strOpeningBalCr = "", strOpeningBalMaterial = "";
                    // Returns the opening amount as a magnitude and sets strOpeningDrCr to its
                    // side; only "D" is treated as debit below, and any other value is handled as
                    // credit.
                    dbOpeningAmt = ObjLedgerDL.GetOpeninBalance_Ledger_New(AccID, dFrom, ref strOpeningDrCr, "", ref strOpeningBalDr, ref strOpeningBalCr, ref strOpeningBalMaterial);
                    // Debits add to a debit opening and credits subtract from it; for a credit
                    // opening the signs are reversed. Example: 100 D opening, 30 debit and 150
                    // credit give 100 + 30 - 150 = -20.
                    if (strOpeningDrCr == "D")
                    {
                        dbClosingAmt = dbOpeningAmt + dbDebitAmt - dbCreditAmt;
                        strClosingDrCr = "D";
                    }
                    else
                    {
                        dbClosingAmt = dbOpeningAmt - dbDebitAmt + dbCreditAmt;
                        strClosingDrCr = "C";
                    }




                    // swap
                    if (strOpeningDrCr == "D")
                    {
                        // A negative closing amount means the balance crossed to the other side.
                        // In the example, -20 on a D opening becomes 20 with side C.
                        if (dbClosingAmt >= 0)
                        {

                        }
                        else
                        {
                            strClosingDrCr = "C";
                            dbClosingAmt = dbClosingAmt * -1;
                        }
                    }
                    // The same flip for a credit opening: a negative closing amount becomes
                    // positive with side D.
                    if (strOpeningDrCr == "C")
                    {
                        if (dbClosingAmt >= 0)
                        {

                        }
                        else
                        {
                            strClosingDrCr = "D";
                            dbClosingAmt = dbClosingAmt * -1;
                        }
                    }
                    // -------------------------------------- 
                    if (cmbAmt.Text == "OpeningAmt")
                    {
                        // The amount filter compares the measure picked in cmbAmt against the
                        // bounds. All measures are magnitudes without sign, so a range of 100 to
                        // 500 keeps both 200 D and 200 C.
                        if ((dbAmtFrm != -1 && dbOpeningAmt < dbAmtFrm)) continue;
                        if ((dbAmtTo != -1 && dbOpeningAmt > dbAmtTo)) continue;

                    }
                    else if (cmbAmt.Text == "DebitAmt")
                    {
                        // Debit measure: the period's debit total for the account is compared with
                        // the bounds.
                        if ((dbAmtFrm != -1 && dbDebitAmt < dbAmtFrm)) continue;
                        if ((dbAmtTo != -1 && dbDebitAmt > dbAmtTo)) continue;

                    }

                    else if (cmbAmt.Text == "CreditAmt")
                    {
                        // Credit measure: the period's credit total for the account is compared
                        // with the bounds.
                        if ((dbAmtFrm != -1 && dbCreditAmt < dbAmtFrm)) continue;
                        if ((dbAmtTo != -1 && dbCreditAmt > dbAmtTo)) continue;

                    }
                    else
                    {
                        // Any other cmbAmt text, including "ClosingAmt", filters on the closing
                        // magnitude worked out above.
                        if ((dbAmtFrm != -1 && dbClosingAmt < dbAmtFrm)) continue;
                        if ((dbAmtTo != -1 && dbClosingAmt > dbAmtTo)) continue;
                    }



                    // A row is added only after the account passes the filter, which keeps i equal
                    // to the index of the new row.
                    dataGridView1.Rows.Add();

                    // Swaps cell 0 for a check box cell so the select column works whatever column
                    // type the layout created.
                    DataGridViewCheckBoxCell checkCell = new DataGridViewCheckBoxCell();
                    // Cell 0 holds the select flag that chkSelectAll and the print methods read
                    // through Convert.ToBoolean.
                    dataGridView1.Rows[i].Cells[0] = checkCell;
                    dataGridView1[0, i].Value = false;   // CheckBox
                    // Columns 1 to 6 take id, code, name, group name, account type and city from
                    // the data row. Column 4 is also what btnShowLedger matches against BANK,
                    // CASH, SALES and PURCHASES.
                    dataGridView1[1, i].Value = dtblGroupSummry.Rows[j]["AM_AccId"].ToString();
                    dataGridView1[2, i].Value = dtblGroupSummry.Rows[j]["AM_AccCode"].ToString();
                    dataGridView1[3, i].Value = dtblGroupSummry.Rows[j]["AM_AccName"].ToString();
                    dataGridView1[4, i].Value = dtblGroupSummry.Rows[j]["GroupName"].ToString();
                    dataGridView1[5, i].Value = dtblGroupSummry.Rows[j]["AM_AccType"].ToString();
                    dataGridView1[6, i].Value = dtblGroupSummry.Rows[j]["AD_City"].ToString();

                    // Written as the rounded amount, two spaces and the side letter, for example
                    // "100  D". SortCompare, CalCulate and FillGv_Details all rely on this exact
                    // shape.
                    dataGridView1[7, i].Value = Math.Round(dbOpeningAmt, 2) + "  " + strOpeningDrCr;
                    // Opening amounts are summed separately by side so the totals row can show the
                    // net opening balance.
                    if (strOpeningDrCr == "C")
                    {

                        dbClCrTotal = dbClCrTotal + dbOpeningAmt;
                    }
                    else
                    {
                        dlDrTotal = dlDrTotal + dbOpeningAmt;
                    }

                    // Debit and credit go in as numbers, not text, so FillGv_Details and CalCulate
                    // can parse them directly.
                    dataGridView1[8, i].Value = Math.Round(dbDebitAmt, 2);

                    // The field totals hold unrounded sums; rounding happens once, after the loop.
                    TotalDebit = TotalDebit + dbDebitAmt;

                    dataGridView1[9, i].Value = Math.Round(dbCreditAmt, 2);
                    TotalCredit = TotalCredit + dbCreditAmt;

                    // Rounded before summing, so the closing totals match the two-decimal values
                    // shown in the rows.
                    dbClosingAmt = Math.Round(dbClosingAmt, 2);


                    dataGridView1[10, i].Value = Math.Round(dbClosingAmt, 2) + "  " + strClosingDrCr;

                    // Swap Cloing for Closing col
                    dataGridView1[11, i].Value = strClosingDrCr;
                    // Columns 12 and 13 split the closing amount by side, with the other column
                    // set to 0. Example: 20 C puts 0 in column 12 and 20 in column 13.
                    if (strClosingDrCr == "C")
                    {
                        dbCr = dbCr + dbClosingAmt;
                        dataGridView1[13, i].Value = dbClosingAmt;
                        dbTotlCredit = dbTotlCredit + dbClosingAmt;
                        dataGridView1[12, i].Value = 0;
                    }
                    else
                    {
                        dataGridView1[12, i].Value = dbClosingAmt;
                        dbTotlDr = dbTotlDr + dbClosingAmt;
                        dataGridView1[13, i].Value = 0;
                    }


                    // Moves to the next grid row only when an account row was written.
                    i = i + 1;
                }




                // For Total 
                int intLastRowIdx = dataGridView1.Rows.Count;

                // The grand total goes into the last row of the grid, the one row every other loop
                // in this class skips.
                TotalCredit = Math.Round(TotalCredit, 2);
                TotalDebit = Math.Round(TotalDebit, 2);

                // Net opening: the larger side wins. Example: 500 of D openings and 200 of C
                // openings give 300 D; equal sides give 0 C.
                string strDrCr = "C";
                double dbAmount = 0;

                // A tie falls into the credit branch, so equal sides show as a zero credit.
                if ((dlDrTotal) > (dbClCrTotal))
                {
                    strDrCr = "D";
                    dbAmount = dlDrTotal - dbClCrTotal;
                }
                else
                {
                    strDrCr = "C";
                    dbAmount = dbClCrTotal - dlDrTotal;
                }



                // Net closing is worked out the same way from the per-side closing sums, and is
                // shown in column 10.
                string strDrCr1 = "C";
                double dbAmount1 = 0;

                // Closing debit and credit sums also go, unnetted, into columns 12 and 13 of the
                // totals row.
                if ((dbTotlDr) > (dbTotlCredit))
                {
                    strDrCr1 = "D";
                    dbAmount1 = dbTotlDr - dbTotlCredit;
                }
                else
                {
                    strDrCr1 = "C";
                    dbAmount1 = dbTotlCredit - dbTotlDr;
                }

                // Putting "Total" in the group-name column also lets btnShowLedger tell this row
                // apart; its id cell stays empty, so the drill-down returns without opening
                // anything.
                dataGridView1[04, intLastRowIdx - 1].Value = "Total";

                dataGridView1[07, intLastRowIdx - 1].Value = Math.Round(dbAmount, 2) + "  " + strDrCr;
                dataGridView1[08, intLastRowIdx - 1].Value = Math.Round(TotalDebit, 2);
                dataGridView1[09, intLastRowIdx - 1].Value = Math.Round(TotalCredit, 2);
                dataGridView1[10, intLastRowIdx - 1].Value = Math.Round(dbAmount1, 2) + "  " + strDrCr1;

                dataGridView1[12, intLastRowIdx - 1].Value = Math.Round(dbTotlDr, 2);
                dataGridView1[13, intLastRowIdx - 1].Value = Math.Round(dbTotlCredit, 2);

                // The totals row gets the program's last-row colours.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
                // Applies the Opening, Closing and Transaction check boxes and then lets CalCulate
                // rewrite the totals row, so the totals written above are replaced by totals over
                // visible rows only.
                FillGv_Details();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name +
                    "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills cmbGroup with an "All" entry and then every account group, using the group's
        /// account type as the item's second text. If any groups exist it selects the first real
        /// group, which fires SelectedIndexChanged and so fills the sub-groups.
        /// </summary>
        public void Fill_ComboGroup()
        {
            try
            {


                List<AccountGroup> lstgroup = new List<AccountGroup>();
                // Groups come from the shared account data layer.
                lstgroup = Program.ObjAccountDL.ReadAllGroup();

                // The "All" entry sits at index 0 with value 0 and an empty type.
                cmbGroup.Items.Add(new AmisysItem("-------   All   -------", 0, "", 0));
                if (lstgroup.Count > 0)
                {
                    for (int i = 0; i < lstgroup.Count; i++)
                    {
                        // The account type stored here is the Text2 value that FillGV later sends
                        // to the data layer as the group code.
                        string strgrtype = lstgroup[i].AccType__AM_AccType.ToString();
                        cmbGroup.Items.Add(new AmisysItem(lstgroup[i].Name__AM_AccName.ToString(),
                        lstgroup[i].Id__AM_AccId, strgrtype, 0));

                    }
                    // Index 1 is the first real group, not "All"; setting Text to it starts the
                    // chain: group, then sub-group, then FillGV.
                    cmbGroup.Text = cmbGroup.Items[1].ToString();
                }


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name +
                    "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs each time the form gets focus. It rebuilds the columns, the amount and print option
        /// lists and the shared context menu, loads the period and filter defaults from the company
        /// INI file, and then fills the group combo, which ends in FillGV through the
        /// selection-change chain.
        /// </summary>
        private void frmGroupSummry_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                // Puts the cursor on the period control so the user can change dates before
                // filtering.
                amPeriod.Focus();
                // Cleared before Fill_ComboGroup so the FillGV run it triggers is not limited by
                // an old name.
                txtName.Text = "";
                // Columns must exist before Fill_ComboGroup triggers FillGV, which writes cells by
                // fixed index.
                AddColumn();



                // Cleared before adding so repeated activations do not duplicate entries. These
                // texts must match the strings FillGV compares against in its amount filter.
                cmbAmt.Items.Clear();

                cmbAmt.Items.Add("OpeningAmt");
                cmbAmt.Items.Add("ClosingAmt");
                cmbAmt.Items.Add("DebitAmt");
                cmbAmt.Items.Add("CreditAmt");

                // Defaults the amount filter to the opening amount.
                cmbAmt.Text = cmbAmt.Items[0].ToString();


                // These texts are matched one by one in btnPrint_Click, PrintListNew and
                // Print_GroupLedger, including their double spaces, to choose the report.
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Summary");
                cmbPrintList.Items.Add("Group Summary");
                cmbPrintList.Items.Add("Group Summary1");

                cmbPrintList.Items.Add("Ledger  Without BalAmt");
                cmbPrintList.Items.Add("Detailed -  Ledger  Without BalAmt");
                cmbPrintList.Items.Add("Ledger  With BalAmt");
                cmbPrintList.Items.Add("Detailed -  Ledger  With BalAmt");


                cmbPrintList.Items.Add("GroupWise-Ledger  Without BalAmt");
                cmbPrintList.Items.Add("GroupWise-Detailed -  Ledger  Without BalAmt");
                cmbPrintList.Items.Add("GroupWise-Ledger  With BalAmt");
                cmbPrintList.Items.Add("GroupWise-Detailed -  Ledger  With BalAmt");



                // Defaults to "Summary", which prints through PrintListNew.
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();



                // The context menu is one object in the program's globals, so it is cleared and
                // refilled with this form's handlers each time the form becomes active.
                Program.oGlobal.CMenuStrip.Items.Clear();

                // Copy, Show Ledger and Print in the menu call the same handlers as the copy
                // action, btnShowLedger and btnPrint.
                Program.oGlobal.CMenuStrip.Items.Add("Copy", ABM_6.Properties.Resources.Copy, this.CopyDataGridData_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Show Ledger", null, this.btnShowLedger_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print, this.btnPrint_Click);


                // The shared menu is attached to the grid so a right click opens it.
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                // The period mode is read from the company INI file, section "GroupSummryCrDr",
                // and defaults to "M" when the key is missing.
                string strPeriod = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "GroupSummryCrDr", "Period", "M");
                // In mode "M" the period control takes the program's from and to dates; other
                // values leave the control's current dates.
                if (strPeriod == "M")
                {
                    amPeriod.FromDate = Program.FromDate;
                    amPeriod.ToDate = Program.ToDate;
                    // The control is set to DATEWISE and then MONTHWISE with the "All" month, in
                    // that order.
                    amPeriod.Period = "DATEWISE";
                    amPeriod.Period = "MONTHWISE"; amPeriod.Month = "-------All-------";
                }



                // Must run after the period and amount setup, because selecting a group leads to
                // FillGV, which reads both.
                Fill_ComboGroup();
                // The sort list is filled after the group chain has already run FillGV, so that
                // first fill reads cmbsortby as it stood before this refill.
                cmbsortby.Items.Clear();
                cmbsortby.Items.Add("-------");
                cmbsortby.Items.Add("OpeningAmt");
                cmbsortby.Items.Add("ClosingAmt");
                cmbsortby.Items.Add("DebitAmt");
                cmbsortby.Items.Add("CreditAmt");
                cmbsortby.Text = cmbsortby.Items[0].ToString();

                // Each saved "T" ticks its check box, which fires CheckedChanged and so
                // FillGv_Details on the rows FillGV has already loaded.
                if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "GroupSummryCrDr", "Opening", "F") == "T")
                {
                    chkDetail.Checked = true;
                }
                if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "GroupSummryCrDr", "Closing", "F") == "T")
                {
                    chkClosingDetail.Checked = true;
                }
                if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "GroupSummryCrDr", "Transaction", "F") == "T")
                {
                    chkTransaction.Checked = true;
                }



                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name +
                    "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// The form sees keys before its controls because KeyPreview is on; Enter (13) anywhere
        /// refills the grid.
        /// </summary>
        private void frmGroupSummry_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Escape (27) just sets btnCancel as the cancel button again.
                if (e.KeyChar == 27)
                {
                    this.CancelButton = btnCancel;
                }
                // Enter runs the same full reload as the Filter button.
                if (e.KeyChar == 13)
                {
                    FillGV();

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name +
                    "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Closing the form raises FormClosed, which resets the global selections and replaces the
        /// program's saved instance of this form.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name +
                    "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Each group change rebuilds the sub-group list, which in turn triggers FillGV.
        /// </summary>
        private void cmbGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_ComboSubGroup();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name +
                    "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds cmbSubGroup for the selected group and selects its first real entry, which
        /// fires cmbSubGroup_SelectedIndexChanged and so FillGV.
        /// </summary>
        public void Fill_ComboSubGroup()
        {
            try
            {


                // Read but not passed on: the sub-group query below is keyed only on the group's
                // display text.
                long lgroupid = ((AmisysItem)cmbGroup.SelectedItem).Value;
                // The first character of the group's display name is the key passed to
                // ReadAllUnderGroup. For the "All" entry that is "-".
                string strFrommetDrCr = ((AmisysItem)cmbGroup.SelectedItem).Text.Substring(0, 1);

                // Cleared before refilling so sub-groups of the previous group don't remain.
                cmbSubGroup.Items.Clear();

                List<AccountGroup> lstgroup1 = new List<AccountGroup>();
                // Each sub-group item stores the sub-group id as its Value and the group number as
                // its last argument; FillGV reads the Value.
                lstgroup1 = Program.ObjAccountDL.ReadAllUnderGroup(strFrommetDrCr);

                // Index 0 is "All" with value 0.
                cmbSubGroup.Items.Add(new AmisysItem("-------   All   -------", 0, "", 0));
                if (lstgroup1.Count > 0)
                {
                    for (int i = 0; i < lstgroup1.Count; i++)
                    {

                        cmbSubGroup.Items.Add(new AmisysItem(lstgroup1[i].Name__AM_AccName.ToString(),
                       lstgroup1[i].Id__AM_AccId, "0", lstgroup1[i].GroupNo__AM_GrpNo));

                    }
                    // Selecting index 1 fires the sub-group handler. When no sub-groups come back,
                    // only "All" is present and nothing is selected here.
                    cmbSubGroup.Text = cmbSubGroup.Items[1].ToString();
                }


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name +
                    "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Shows the agent picker only for the customer group, then reloads the grid for the new
        /// sub-group.
        /// </summary>
        private void cmbSubGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The item's Value is compared with the program's customer group id.
                if (Program.oGlobal.GrpCustomer == Convert.ToInt64(((AmisysItem)cmbSubGroup.SelectedItem).Value))
                {
                    alstagent.Visible = true;
                    lblAgent.Visible = true;
                }
                else
                {
                    // Clearing SelId matters because FillGV always passes alstagent.SelId to the
                    // data layer; without this reset an agent picked earlier would still filter
                    // the list.
                    alstagent.SelId = 0;
                    alstagent.SelText = "";
                    alstagent.Visible = false;
                    lblAgent.Visible = false;

                }
                // Every sub-group change, including the one set in code by Fill_ComboSubGroup,
                // reloads the grid.
                FillGV();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name +
                    "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sends the three summary options to PrintListNew and every ledger option to
        /// Print_GroupLedger.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {

                // The texts must match the items added in the Activated handler exactly.
                if ((cmbPrintList.Text == "Group Summary1") || (cmbPrintList.Text == "Group Summary") || (cmbPrintList.Text == "Summary"))
                {
                    PrintListNew();
                }
                else
                {
                    Print_GroupLedger();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name +
                    "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Custom sort for the opening (7) and closing (10) columns, which hold text such as "125.5
        /// D". Comparing them as text would put "90" after "125"; parsing the numbers gives numeric
        /// order. The side letter is ignored, so 20 D and 20 C compare as equal.
        /// </summary>
        private void dataGridView1_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            // Other columns use the grid's default comparison.
            if (e.Column.Index == 10 || e.Column.Index == 7)
            {
                string str1;
                string str2;


                str1 = e.CellValue1.ToString();
                str2 = e.CellValue2.ToString();

                // Removes the trailing two spaces and side letter FillGV appends. Example: "125.5
                // D" is 8 characters; dropping 3 leaves "125.5".
                str1 = str1.Substring(0, str1.Length - 3);
                str2 = str2.Substring(0, str2.Length - 3);


                // Setting Handled tells the grid to use this result instead of its own comparison.
                e.SortResult = Double.Parse(str1).CompareTo(Double.Parse(str2));
                e.Handled = true;
            }
        }


        /// <summary>
        /// Prints one of the three summary reports for the checked, visible account rows. The
        /// selected ids go to the report as a comma-separated parameter together with header, date
        /// and year parameters.
        /// </summary>
        public void PrintListNew()
        {
            try
            {

                string strIds = "";
                // The last grid row is the totals row, so the loop below stops before it.
                int rown = dataGridView1.Rows.Count - 1;// Tota Row
                int i = 0, jw = 0;

                int jrows = 0;
                // Collects the ids of rows that are both checked and visible. Example: checked
                // rows with ids 12 and 15 build "12,15,".
                while (jrows < dataGridView1.Rows.Count - 1)
                {
                    // Convert.ToBoolean accepts both the false set by FillGV and the 1 or 0 set by
                    // chkSelectAll.
                    if (Convert.ToBoolean(dataGridView1[0, jrows].Value) == true)
                    {

                        long Sinvid = 0;
                        // Rows hidden by FillGv_Details are left out even when checked.
                        if (dataGridView1.Rows[jrows].Visible == true)
                        {
                            if (dataGridView1[1, jrows].Value != null)
                            {
                                if (dataGridView1[1, jrows].Value.ToString() != "")
                                {

                                    Sinvid = long.Parse(dataGridView1[1, jrows].Value.ToString());
                                    strIds = strIds + Sinvid.ToString() + ",";
                                    i = i + 1;
                                }
                            }
                        }
                    }
                    jrows = jrows + 1;
                }



                // With nothing collected, the user gets a warning and no report opens.
                if ((i > 0) | (jw > 0))
                {

                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }


                // Removes the trailing comma: "12,15," becomes "12,15".
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }


                // "Y" shows the address header; choosing Without Add switches it to "N". With
                // neither option set it stays "Y".
                string strForHeader = "Y";
                if (OptWithAddress.Checked == true)
                {
                    strForHeader = "Y";
                }
                if (optWithoutAdd.Checked == true)
                {
                    strForHeader = "N";
                }


                //============================================================================================================
                string reportname = "";
                DateTime dFrom = new DateTime();
                dFrom = amPeriod.FromDate;

                DateTime dTo = new DateTime();
                dTo = amPeriod.ToDate;


                // Each summary option maps to its own report file; the texts match the print list
                // items.
                if (cmbPrintList.Text == "Group Summary" )
                {
                    reportname = "rptGroupSummary.rpt";
                }
                else if (cmbPrintList.Text == "Group Summary1" )
                {
                    reportname = "rptGroupSummaryDrCr.rpt";
                }
                else if (cmbPrintList.Text == "Summary")
                {
                    reportname = "rptGSummary.rpt";
                }



                String Header = "";
                // The header text uses the short date format of the current culture.
                Header = "From :  " + dFrom.ToShortDateString() + "   To :  " + dTo.ToShortDateString();



                ABM_6.Reports.Master.rptViewer rptviewer = new ABM_6.Reports.Master.rptViewer();
                List<AmisysItem> lstrptParameter = new List<AmisysItem>();

                // Always true by this point, because an empty selection already returned above.
                if (strIds.Length > 0)
                {

                    rptviewer.ReportName = reportname;
                    rptviewer.ReportPath = Program.oGlobal.RptPath;

                    // The report start date is the first four characters of Program.CurrentYear
                    // followed by "-04-01", not the period control's from date. The end date comes
                    // from the period control.
                    string strFrom = Program.CurrentYear.ToString();
                    strFrom = strFrom.Substring(0, 4);
                    strFrom = strFrom + "-04-01";

                    string strTo = dTo.ToString("yyyy-MM-dd");

                    // The parameter names must match the names the report files expect.
                    lstrptParameter.Add(new AmisysItem("HeaderVisible", 0, strForHeader, 0));
                    lstrptParameter.Add(new AmisysItem("strIds1", 0, strIds, 0));
                    lstrptParameter.Add(new AmisysItem("Header", 0, Header, 0));
                    lstrptParameter.Add(new AmisysItem("dtF", 0, strFrom, 0));
                    lstrptParameter.Add(new AmisysItem("dtT", 0, strTo, 0));
                    lstrptParameter.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));


                    rptviewer.ParameterList = lstrptParameter;
                    rptviewer.Show();


                }
                //=======================================================================================================================

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " +
                     System.Reflection.MethodInfo.GetCurrentMethod().Name +
                    "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Writes the checked rows into the report ledger table under this machine's id and opens
        /// "GroupSummry.rpt" with that id as its first parameter, so the report reads only this
        /// machine's rows.
        /// </summary>
        public void PrintList()
        {
            try
            {
                // Delete & Save List of Invoice for Bill Print


                int j = ObjLedgerDL.Delete_rpt_ledgerList(Program.oGlobal.MacId);
                // Rows for this machine id are deleted first so an earlier print's rows do not mix
                // into this one.
                List<RptLedger> lstRptLedger = new List<RptLedger>();
                int i = dataGridView1.Rows.Count;
                RptLedger oRptLedger;
                // Stops before the totals row. Unlike PrintListNew, hidden rows are included when
                // checked.
                for (int irow = 0; irow < i - 1; irow++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, irow].Value) == true)
                    {
                        oRptLedger = new RptLedger();

                        oRptLedger.MacId__L_MacId = Program.oGlobal.MacId;
                        // The stored id is the grid row index plus one, which keeps the rows in
                        // grid order.
                        oRptLedger.Id__L_Id = irow + 1;
                        if (dataGridView1[1, irow].Value != null)
                        {
                            oRptLedger.AccId__L_AccId = Convert.ToInt64(dataGridView1[1, irow].Value.ToString());
                        }
                        if (dataGridView1[2, irow].Value != null)
                        {
                            oRptLedger.AccName__L_AccName = dataGridView1[2, irow].Value.ToString();
                        }


                        if (dataGridView1[4, irow].Value != null)
                        {
                            oRptLedger.Extra__L_Extra = dataGridView1[4, irow].Value.ToString();
                        }
                        if (dataGridView1[7, irow].Value != null)
                        {
                            oRptLedger.BalAmt__L_BalAmt = dataGridView1[7, irow].Value.ToString();
                        }

                        if (dataGridView1[8, irow].Value != null)
                        {
                            oRptLedger.DebitAmt__L_DebitAmt = Convert.ToDouble(dataGridView1[8, irow].Value.ToString());
                        }
                        if (dataGridView1[9, irow].Value != null)
                        {
                            oRptLedger.CreditAmt__L_CreditAmt = Convert.ToDouble(dataGridView1[9, irow].Value.ToString());
                        }
                        if (dataGridView1[10, irow].Value != null)
                        {
                            oRptLedger.Extra1__L_Extra1 = dataGridView1[10, irow].Value.ToString();
                        }
                        // Each saved row gets the marker "Y" in its third extra field.
                        oRptLedger.Extra2__L_Extra2 = "Y";
                        lstRptLedger.Add(oRptLedger);
                    }
                }
                // The rows must be saved before the viewer opens, since the report reads them from
                // the table.
                ObjLedgerDL.SaveIntoRptLedger(lstRptLedger);


                //============================================================================================================
                string reportname = "";

                reportname = "GroupSummry.rpt";

                ABM_6.Reports.Master.rptViewerCustomer rptviewer = new ABM_6.Reports.Master.rptViewerCustomer();

                rptviewer.ReportName = reportname.ToString();
                rptviewer.ReportPath = Program.oGlobal.RptPath;
                // The viewer is told it has three parameters but only the first one, the machine
                // id, is set here.
                rptviewer.ParameterFieldCount = 3;
                // The machine id is the key the report uses to pick this print's rows.
                rptviewer.item[0] = Program.oGlobal.MacId.ToString();
                rptviewer.Show();

                //=======================================================================================================================

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " +
                     System.Reflection.MethodInfo.GetCurrentMethod().Name +
                    "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Like PrintList, but it uses only the closing balance, split into the debit or credit
        /// amount field by its side letter, and opens "GroupSummry2.rpt".
        /// </summary>
        public void PrintList2()
        {
            try
            {
                // Delete & Save List of Invoice for Bill Print


                int j = ObjLedgerDL.Delete_rpt_ledgerList(Program.oGlobal.MacId);
                List<RptLedger> lstRptLedger = new List<RptLedger>();
                int i = dataGridView1.Rows.Count;
                RptLedger oRptLedger;
                // Stops before the totals row; hidden rows that are checked are included.
                for (int irow = 0; irow < i - 1; irow++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, irow].Value) == true)
                    {
                        oRptLedger = new RptLedger();

                        oRptLedger.MacId__L_MacId = Program.oGlobal.MacId;
                        oRptLedger.Id__L_Id = irow + 1;
                        if (dataGridView1[1, irow].Value != null)
                        {
                            oRptLedger.AccId__L_AccId = Convert.ToInt64(dataGridView1[1, irow].Value.ToString());
                        }
                        if (dataGridView1[2, irow].Value != null)
                        {
                            oRptLedger.AccName__L_AccName = dataGridView1[2, irow].Value.ToString();
                        }


                        if (dataGridView1[4, irow].Value != null)
                        {
                            oRptLedger.Extra__L_Extra = dataGridView1[4, irow].Value.ToString();
                        }

                        if (dataGridView1[10, irow].Value != null)
                        {
                            oRptLedger.Extra1__L_Extra1 = dataGridView1[10, irow].Value.ToString();
                        }
                        oRptLedger.Extra2__L_Extra2 = "Y";


                        // Splits the column 10 text into amount and side. Example: "20  C" trims
                        // to "20  C", the last character "C" is the side, and the rest trims to
                        // "20", which is stored as a credit of 20.
                        string strClo;
                        strClo = oRptLedger.Extra1__L_Extra1;
                        strClo = strClo.Trim();
                        if (strClo.Length > 0)
                        {
                            string strDrCr;
                            // The side letter is the last character after trimming.
                            strDrCr = strClo.Substring(strClo.Length - 1);
                            // The two spaces left between amount and letter are removed by the
                            // Trim that follows.
                            strClo = strClo.Substring(0, strClo.Length - 1);
                            strClo = strClo.Trim();

                            // Only "D" counts as debit; any other letter goes to credit.
                            if (strDrCr == "D")
                            {
                                oRptLedger.DebitAmt__L_DebitAmt = Convert.ToDouble(strClo);
                            }
                            else
                            {
                                oRptLedger.CreditAmt__L_CreditAmt = Convert.ToDouble(strClo);
                            }

                            // Accounts with a zero closing balance are not saved, so they don't
                            // appear in this report.
                            if (oRptLedger.DebitAmt__L_DebitAmt > 0 || oRptLedger.CreditAmt__L_CreditAmt > 0)
                            {
                                lstRptLedger.Add(oRptLedger);
                            }
                        }
                    }
                }
                // The rows must be saved before the viewer reads them.
                ObjLedgerDL.SaveIntoRptLedger(lstRptLedger);


                //============================================================================================================
                string reportname = "";

                reportname = "GroupSummry2.rpt";

                ABM_6.Reports.Master.rptViewerCustomer rptviewer = new ABM_6.Reports.Master.rptViewerCustomer();

                rptviewer.ReportName = reportname.ToString();
                rptviewer.ReportPath = Program.oGlobal.RptPath;
                rptviewer.ParameterFieldCount = 3;
                rptviewer.item[0] = Program.oGlobal.MacId.ToString();
                rptviewer.Show();

                //=======================================================================================================================

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " +
                     System.Reflection.MethodInfo.GetCurrentMethod().Name +
                    "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// The Filter button runs the same full reload as Enter on the form.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                FillGV();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name +
                    "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// On leaving the search box, searches the grid for the typed text, unless the box still
        /// shows its hint text; an empty box gets the hint put back.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                // The hint text is never searched for.
                if (txtSerch.Text != "type what you looking")
                {
                    AmiGridView.Serch(ref dataGridView1, ref txtSerch);
                }

                // Refills the hint only when the box is empty.
                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name +
                    "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns the ids of checked, visible rows, each followed by a comma (for example
        /// "12,15,"), and sets intSelRecs to how many were found. It returns "" when none are
        /// checked and null when reading a row fails.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int intRowCnt = dataGridView1.Rows.Count;
                string MrecIds;
                MrecIds = "";

                // The count is reset here, so the caller's starting value does not matter.
                intSelRecs = 0;
                // Stops before the totals row.
                for (int intIndex = 0; intIndex < intRowCnt - 1; intIndex++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, intIndex].Value) == true)
                    {

                        // Rows hidden by the Opening, Closing or Transaction filters are skipped
                        // even if checked.
                        if (dataGridView1.Rows[intIndex].Visible == true)

                        {

                            long lidsd = 0;
                            lidsd = long.Parse(dataGridView1[1, intIndex].Value.ToString());
                            // The trailing comma is kept; Print_GroupLedger passes the string on
                            // as it is.
                            MrecIds = MrecIds + lidsd.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }



                    }
                }
                // With no selection the result is forced to an empty string.
                if (intSelRecs > 0)
                {

                }
                else
                {
                    MrecIds = "";
                }

                return MrecIds;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name +
                    "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

                // The caller checks intSelRecs, not this return value, so a failure here counts as
                // no selection.
                return null;
            }
        }

        /// <summary>
        /// Prints a ledger report for the checked, visible accounts. It clears this machine's rows
        /// in the report table, picks a report file and grouping flag from the print option, has
        /// the data layer fill the table for the period, and then opens the viewer keyed by machine
        /// id.
        /// </summary>
        public void Print_GroupLedger()
        {
            try
            {

                // Done before the selection check, so this machine's previous report rows are
                // cleared even if nothing gets printed.
                int j = ObjLedgerDL.Delete_rpt_ledgerList(Program.oGlobal.MacId);
                List<RptLedger> lstRptLedger = new List<RptLedger>();
                int i = dataGridView1.Rows.Count;


                int intSelRecs = 0;
                string strIds;
                // The ids come back with a trailing comma and are passed on in that form.
                strIds = Get_Selected_Invoices(ref intSelRecs);
                if (intSelRecs > 0)
                {

                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // True for the detailed and group-wise options; it is passed to the data layer to
                // control how rows are inserted.
                bool blnWithGrp = false;
                string strReport = "";

                // without Grp
                strReport = "rptGLedgerDetaisBal.rpt";
                // Any text that matches none of the options keeps the default
                // "rptGLedgerDetaisBal.rpt" with the grouping flag off.
                if (cmbPrintList.Text == "Ledger  Without BalAmt")
                {
                    strReport = "rptGLedger.rpt";
                }
                else if (cmbPrintList.Text == "Detailed -  Ledger  Without BalAmt")
                {
                    // The detailed options set the grouping flag as well, the same as the
                    // group-wise ones.
                    strReport = "rptGLedgerDetails.rpt";
                    blnWithGrp = true;
                }
                else if (cmbPrintList.Text == "Ledger  With BalAmt")
                {
                    strReport = "rptGLedgerBal.rpt";
                }
                else if (cmbPrintList.Text == "Detailed -  Ledger  With BalAmt")
                {
                    strReport = "rptGLedgerDetaisBal.rpt";
                    blnWithGrp = true;
                }

                // With Grp
                else if (cmbPrintList.Text == "GroupWise-Ledger  Without BalAmt")
                {
                    strReport = "rptGLedgerGroup.rpt";
                    blnWithGrp = true;
                }
                else if (cmbPrintList.Text == "GroupWise-Detailed -  Ledger  Without BalAmt")
                {
                    strReport = "rptGLedgerDetailsGroup.rpt";
                    blnWithGrp = true;
                }
                else if (cmbPrintList.Text == "GroupWise-Ledger  With BalAmt")
                {
                    strReport = "rptGLedgerBalGroup.rpt";
                    blnWithGrp = true;
                }
                else if (cmbPrintList.Text == "GroupWise-Detailed -  Ledger  With BalAmt")
                {
                    strReport = "rptGLedgerDetaisBalGroup.rpt";
                    blnWithGrp = true;
                }




                // Sent to the data layer as "T" or "F", from the With Remarks check box.
                string strTrans;
                strTrans = "F";
                if (chkRemarks.Checked)
                {
                    strTrans = "T";
                }


                // Fills the report table for the selected ids and the period control's dates. It
                // must finish before the viewer opens.
                ObjLedgerDL.Insert_InTo_RptLedger_FromGroupSummory(strIds,
                amPeriod.FromDate, amPeriod.ToDate, blnWithGrp, strTrans);


                //============================================================================================================

                ABM_6.Reports.Master.rptViewerCustomer rptviewer = new ABM_6.Reports.Master.rptViewerCustomer();

                rptviewer.ReportName = strReport.ToString();
                rptviewer.ReportPath = Program.oGlobal.RptPath;
                // Only the first parameter, the machine id, is set; the report uses it to read
                // this print's rows.
                rptviewer.ParameterFieldCount = 3;
                rptviewer.item[0] = Program.oGlobal.MacId.ToString();
                rptviewer.Show();

                //=======================================================================================================================

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " +
                     System.Reflection.MethodInfo.GetCurrentMethod().Name +
                    "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Keeps the grid read-only except in the check box column, so the user can tick rows
        /// without being able to change values. The totals row stays read-only even in that column.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int totalrow, rowIndex, colIndex;
                totalrow = dataGridView1.Rows.Count;

                colIndex = cell.ColumnIndex;
                rowIndex = cell.RowIndex;

                // Column 0 of any row but the last makes the grid editable; every other cell locks
                // it again.
                if (colIndex != 0 || rowIndex == totalrow - 1)
                {

                    dataGridView1.ReadOnly = true;
                }
                else
                {
                    dataGridView1.ReadOnly = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " +
                     System.Reflection.MethodInfo.GetCurrentMethod().Name +
                    "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Ticks or clears column 0 in every row except the totals row, hidden rows included. It
        /// stores 1 or 0, which Convert.ToBoolean in the print methods reads as true or false.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {

                if (chkSelectAll.Checked == true)
                {
                    // The count includes the totals row, so the loop ends one short.
                    int totalrow = dataGridView1.Rows.Count;
                    for (int i = 0; i < totalrow - 1; i++)
                    {
                        // Hidden rows are ticked too, but PrintListNew and Get_Selected_Invoices
                        // skip them because they check visibility.
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    int totalrow = dataGridView1.Rows.Count;
                    for (int i = 0; i < totalrow - 1; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name +
                    "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {

        }


        private void pnlButtons_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Clears the program-wide selected customer, item, supplier and agent ids and puts a new
        /// instance of this form in the program's saved slot, because a closed form cannot be shown
        /// again.
        /// </summary>
        private void frmGroupSummry_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // Whatever code reopens this report later shows the new instance, which starts empty
            // and loads again in Activated.
            Program.frmZGroupSummary = new frmGroupSummry();
        }

        /// <summary>
        /// Opens a drill-down for the current row: a register form with a book or register flag for
        /// the BANK, CASH, SALES and PURCHASES groups, and the ledger report form for any other
        /// group. The new form shares this form's MDI parent.
        /// </summary>
        private void btnShowLedger_Click(object sender, EventArgs e)
        {
            // Uses the current row, not the checked rows, so only one account opens at a time.
            int i = dataGridView1.CurrentRow.Index;


            // Rows without an id, such as the totals row, do nothing.
            if (dataGridView1[1, i].Value == null) return;
            if (dataGridView1[1, i].Value.ToString() == "") return;

            // Column 4 holds the group name from FillGV; these exact upper-case names pick the
            // register forms.
            if (dataGridView1[4, i].Value.ToString() == "BANK")
            {
                ABM_6.Reports.Register.FrmSalesRegister frmLedger = new Register.FrmSalesRegister();
                frmLedger.AccountId = Convert.ToInt32(dataGridView1[1, i].Value.ToString());
                frmLedger.AcountName = dataGridView1[3, i].Value.ToString();
                // The register form reads this program-wide flag to know which book to show, so it
                // is set before Show.
                Program.Reportflag = "Bank Book";
                frmLedger.MdiParent = this.MdiParent;
                frmLedger.Show();
            }
            else if (dataGridView1[4, i].Value.ToString() == "CASH")
            {
                ABM_6.Reports.Register.FrmSalesRegister frmLedger = new Register.FrmSalesRegister();
                frmLedger.AccountId = Convert.ToInt32(dataGridView1[1, i].Value.ToString());
                frmLedger.AcountName = dataGridView1[3, i].Value.ToString();
                Program.Reportflag = "Cash Book";
                frmLedger.MdiParent = this.MdiParent;
                frmLedger.Show();
            }
            else if (dataGridView1[4, i].Value.ToString() == "SALES")
            {
                ABM_6.Reports.Register.FrmSalesRegister frmLedger = new Register.FrmSalesRegister();
                frmLedger.AccountId = Convert.ToInt32(dataGridView1[1, i].Value.ToString());
                frmLedger.AcountName = dataGridView1[3, i].Value.ToString();
                Program.Reportflag = "Sales Register";
                frmLedger.MdiParent = this.MdiParent;
                frmLedger.Show();
            }
            else if (dataGridView1[4, i].Value.ToString() == "PURCHASES")
            {
                ABM_6.Reports.Register.FrmSalesRegister frmLedger = new Register.FrmSalesRegister();
                frmLedger.AccountId = Convert.ToInt32(dataGridView1[1, i].Value.ToString());
                frmLedger.AcountName = dataGridView1[3, i].Value.ToString();
                Program.Reportflag = "Purchase Register";
                frmLedger.MdiParent = this.MdiParent;
                frmLedger.Show();
            }
            else
            {
                // Any other group opens the ledger report for the account, with its id from column
                // 1 and its name from column 3.
                ABM_6.Reports.Ledger.frmLedgerReport frmv = new ABM_6.Reports.Ledger.frmLedgerReport();

                frmv.AccountId = Convert.ToInt32(dataGridView1[1, i].Value.ToString());
                frmv.AccuntName = dataGridView1[3, i].Value.ToString();
                frmv.MdiParent = this.MdiParent;
                frmv.Show();
            }
        }

        /// <summary>
        /// Double-clicking a row does the same as the Show Ledger button.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {

            btnShowLedger_Click(sender, e);
        }

        /// <summary>
        /// Toggling "Opening &gt; 0" reapplies all row filters and recomputes the totals row.
        /// </summary>
        private void chkDetail_CheckedChanged(object sender, EventArgs e)
        {
            FillGv_Details();

            
        }

        /// <summary>
        /// Rebuilds the totals row from the visible rows only, by parsing back the text and numbers
        /// FillGV wrote. FillGv_Details calls it after every filter change, so the totals always
        /// match what is shown.
        /// </summary>
        public void CalCulate()
        {
            try
            {

                double dbTotlCredit = 0, dbTotlDr = 0;
                double dlDrTotal = 0, dClCrTotal = 0; ;
                // These locals have the same names as the class fields; the fields keep the values
                // FillGV set.
                double TotalCredit = 0, TotalDebit = 0;

                // The last row holds the totals, so only rows before it are added up.
                int intLastRowIdx = dataGridView1.Rows.Count - 1;

                int i = 0;

                for (i = 0; i < intLastRowIdx; i++)
                {
                    // Hidden rows are left out, which is what makes the totals follow the check
                    // boxes.
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        if (dataGridView1[8, i].Value != null)
                        {
                            if (dataGridView1[8, i].Value.ToString() != "")
                            {

                                TotalDebit = TotalDebit + Convert.ToDouble(dataGridView1[8, i].Value.ToString());
                            }
                        }
                        if (dataGridView1[9, i].Value != null)
                        {
                            if (dataGridView1[9, i].Value.ToString() != "")
                            {
                                TotalCredit = TotalCredit + Convert.ToDouble(dataGridView1[9, i].Value.ToString());
                            }
                        }


                        double dbAmount = 0, dbAmount1 = 0;
                        string strDrCr = "", strDrCr1 = "";
                        string strAmount = "", strAmount1 = "";


                        strAmount = dataGridView1[7, i].Value.ToString();
                        strDrCr = strAmount.Substring(strAmount.Length - 1);


                        if (strDrCr == "D")
                        {
                            // The parsed amount is added to the debit or credit opening sum
                            // according to its side.
                            dbAmount = Convert.ToDouble(strAmount.Substring(0, strAmount.Length - 2));
                            dlDrTotal = dlDrTotal + dbAmount;
                        }
                        else
                        {
                            dbAmount = Convert.ToDouble(strAmount.Substring(0, strAmount.Length - 2));
                            dClCrTotal = dClCrTotal + dbAmount;
                        }



                        // Closing text in column 10 is parsed the same way and summed by side.
                        strAmount1 = dataGridView1[10, i].Value.ToString();
                        strDrCr1 = strAmount1.Substring(strAmount1.Length - 1);

                        if (strDrCr1 == "D")
                        {
                            dbAmount1 = Convert.ToDouble(strAmount1.Substring(0, strAmount1.Length - 2));
                            dbTotlDr = dbTotlDr + dbAmount1;
                        }
                        else
                        {
                            dbAmount1 = Convert.ToDouble(strAmount1.Substring(0, strAmount1.Length - 2));
                            dbTotlCredit = dbTotlCredit + dbAmount1;
                        }

                    }
                }
                // For Total 
                int intLastRowIdx1 = dataGridView1.Rows.Count;

                TotalCredit = Math.Round(TotalCredit, 2);
                TotalDebit = Math.Round(TotalDebit, 2);

                string strDrCr2 = "C";
                double dbAmount2 = 0;

                // As in FillGV, the larger side wins and a tie shows as 0 C. Example: visible
                // openings of 500 D and 200 C give 300 D.
                if ((dlDrTotal) > (dClCrTotal))
                {
                    strDrCr2 = "D";
                    dbAmount2 = dlDrTotal - dClCrTotal;
                }
                else
                {
                    strDrCr2 = "C";
                    dbAmount2 = dClCrTotal - dlDrTotal;
                }



                string strDrCr12 = "C";
                double dbAmount12 = 0;

                if ((dbTotlDr) > (dbTotlCredit))
                {
                    strDrCr12 = "D";
                    dbAmount12 = dbTotlDr - dbTotlCredit;
                }
                else
                {
                    strDrCr12 = "C";
                    dbAmount12 = dbTotlCredit - dbTotlDr;
                }

                // Overwrites the totals FillGV wrote in the same cells and restores the last-row
                // colours.
                dataGridView1[04, intLastRowIdx1 - 1].Value = "Total";

                dataGridView1[07, intLastRowIdx1 - 1].Value = Math.Round(dbAmount2, 2) + "  " + strDrCr2;
                dataGridView1[08, intLastRowIdx1 - 1].Value = Math.Round(TotalDebit, 2);
                dataGridView1[09, intLastRowIdx1 - 1].Value = Math.Round(TotalCredit, 2);
                dataGridView1[10, intLastRowIdx1 - 1].Value = Math.Round(dbAmount12, 2) + "  " + strDrCr12;

                dataGridView1[12, intLastRowIdx1 - 1].Value = Math.Round(dbTotlDr, 2);
                dataGridView1[13, intLastRowIdx1 - 1].Value = Math.Round(dbTotlCredit, 2);

                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name +
                    "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }


        /// <summary>
        /// Shows or hides the account rows according to the check boxes and then calls CalCulate.
        /// The checks are tried in a fixed order: Opening and Closing together, Opening alone,
        /// Closing alone, Transaction, and otherwise every row is shown.
        /// </summary>
        public void FillGv_Details()
        {
            try
            {
                // The totals row is never hidden, because every loop stops before it.
                int intLastRowIdx = dataGridView1.Rows.Count - 1;
                int i;
                string strBalAmt, strBalAmt1;

                // Both checked: a row stays only if its opening and its closing amounts are both
                // non-zero.
                if ((chkDetail.Checked == true) && (chkClosingDetail.Checked == true))
                {
                    for (i = 0; i < intLastRowIdx; i++)
                    {
                        strBalAmt = dataGridView1[7, i].Value.ToString();
                        strBalAmt1 = dataGridView1[10, i].Value.ToString();

                        // A zero balance is written by FillGV as "0  D" or "0  C", because a
                        // rounded 0 prints as "0"; those exact texts count as empty.
                        if (strBalAmt == "0  D" || strBalAmt == "0  C")
                        {
                            strBalAmt = "";
                        }
                        if (strBalAmt1 == "0  D" || strBalAmt1 == "0  C")
                        {
                            strBalAmt1 = "";
                        }
                        if (strBalAmt != "" && strBalAmt1 != "")
                        {
                            dataGridView1.Rows[i].Visible = true;
                        }
                        else
                        {
                            dataGridView1.Rows[i].Visible = false;
                        }

                    }
                }
                else if ((chkDetail.Checked == true) && (chkClosingDetail.Checked == false))
                {
                    // Opening only: rows whose opening balance is zero on either side are hidden.
                    for (i = 0; i < intLastRowIdx; i++)
                    {
                        strBalAmt = dataGridView1[7, i].Value.ToString();
                        if (strBalAmt == "0  D" || strBalAmt == "0  C")
                        {
                            strBalAmt = "";
                        }

                        if (strBalAmt != "")
                        {
                            dataGridView1.Rows[i].Visible = true;
                        }
                        else
                        {
                            dataGridView1.Rows[i].Visible = false;
                        }

                    }
                }
                else if ((chkDetail.Checked == false) && (chkClosingDetail.Checked == true))
                {
                    // Closing only: rows whose closing balance is zero are hidden.
                    for (i = 0; i < intLastRowIdx; i++)
                    {

                        strBalAmt1 = dataGridView1[10, i].Value.ToString();
                        if (strBalAmt1 == "0  D" || strBalAmt1 == "0  C")
                        {
                            strBalAmt1 = "";
                        }
                        if (strBalAmt1 != "")
                        {
                            dataGridView1.Rows[i].Visible = true;
                        }
                        else
                        {
                            dataGridView1.Rows[i].Visible = false;
                        }

                    }

                }
                else if (chkTransaction.Checked == true)
                {
                    // Transaction is reached only when Opening and Closing are both unticked. A
                    // row stays if it has any debit or credit in the period.
                    for (i = 0; i < intLastRowIdx; i++)
                    {

                        // Columns 8 and 9 hold the rounded numbers FillGV stored, so they parse
                        // directly.
                        double dbBalAmt = Convert.ToDouble(dataGridView1[8, i].Value.ToString());
                        double dbBalAmt2 = Convert.ToDouble(dataGridView1[9, i].Value.ToString());

                        if (dbBalAmt > 0 || dbBalAmt2 > 0)
                        {
                            dataGridView1.Rows[i].Visible = true;
                        }
                        else
                        {
                            dataGridView1.Rows[i].Visible = false;
                        }

                    }
                }
                else
                {
                    // With no filter ticked, every account row is shown again, which undoes
                    // earlier hiding.
                    for (i = 0; i < intLastRowIdx; i++)
                    {
                        dataGridView1.Rows[i].Visible = true;

                    }
                }
                // Recomputes the totals so they match the rows now visible.
                CalCulate();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name +
                    "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Toggling "Closing &gt;0" reapplies all row filters and recomputes the totals.
        /// </summary>
        private void chkClosingDetail_CheckedChanged(object sender, EventArgs e)
        {
            FillGv_Details();
        }

        /// <summary>
        /// The "Transaction &gt; 0" box is wired to this handler; it reapplies all row filters and
        /// recomputes the totals.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            FillGv_Details();
        }


        /// <summary>
        /// Copies the grid's data through the shared grid helper; the context menu's Copy item
        /// calls it.
        /// </summary>
        private void CopyDataGridData_Click(object sender, EventArgs e)
        {
            AmiGridView.CopyDataGridData(ref dataGridView1);
        }

       /// <summary>
       /// Sets up the agent picker before its list opens: its position relative to gbWork, the
       /// company object, the saved list layout name and the agent group number, so the list offers
       /// only agents.
       /// </summary>
       private void alstagent_ShowList()
        {
            // The position is offset from gbWork's top-left corner.
            alstagent.X_Axis = this.gbWork.Location.X + 430;
            alstagent.Y_Axis = this.gbWork.Location.Y + 96;
            alstagent.objCmp = Program.MyCmp2;
            alstagent.strSectionName = "UserAccountList12";
            // Limits the list to accounts in the program's agent group.
            alstagent.GrpNo = Program.oGlobal.GrpAgent.ToString();
        }

        /// <summary>
        /// Picking an agent reloads the grid, since FillGV passes the picker's SelId to the data
        /// layer.
        /// </summary>
        private void alstagent_SelIndexChanged()
        {
            FillGV();
        }

        /// <summary>
        /// Any key in the state box opens a modal list of states. A letter key starts the list's
        /// search with that letter; when a state is picked its name goes into the box and focus
        /// moves on. FillGV passes this text to the data layer as the state filter.
        /// </summary>
        private void txtstate_KeyDown(object sender, KeyEventArgs e)
        {
            AmisysItem SelItem;

            // A new list form is created on every key press.
            ABM_6.MDI.frmList frmfilter = new ABM_6.MDI.frmList();

            frmfilter.strKeyCode = "State";
            // The value 1 tells the list form which search criteria to use, as the inline note
            // says.
            frmfilter.intKeyNo = 1;   // for search name crateria

            // Key values 65 to 90 are the letters A to Z. Only these are passed as starting search
            // text, so digits and other keys open the list empty.
            if (e.KeyValue >= 65 & e.KeyValue <= 90) // Char Only not Num
            {
                frmfilter.InputText = e.KeyCode.ToString();
            }

            List<AmisysItem> lstgroup = new List<AmisysItem>();

            DataTable dt = new DataTable();
            // States are read fresh from the account data layer on each key press.
            Program.ObjAccountDL.ReadAll_State(ref dt);
            for (int j = 0; j < dt.Rows.Count; j++)
            {

                // Each item holds the state name as text and its id from "S_id".
                lstgroup.Add(new AmisysItem(dt.Rows[j]["S_name"].ToString(), int.Parse(dt.Rows[j]["S_id"].ToString())));

            }
            frmfilter.Myitems = lstgroup;
            frmfilter.X_Axis = this.txtstate.Location.X + 40;
            frmfilter.Y_Axis = this.txtstate.Location.Y;


            frmfilter.W_Width = 300;
            frmfilter.H_Height = 350;
            // Shown modally, so SelItem is read only after the user closes the list.
            frmfilter.ShowDialog();
            SelItem = frmfilter.SelItem;

            // The box gets the state's name, not its id; the name is what FillGV sends on.
            txtstate.Text = SelItem.Text;
            // Sends a Tab key so focus moves to the next control after a state is chosen.
            System.Windows.Forms.SendKeys.Send("{TAB}");
        }

        /// <summary>
        /// Sorts the current grid by the measure picked in the hidden sort combo. Debit and credit
        /// sort directly on their numeric columns.
        /// </summary>
        private void cmbsortby_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbsortby.Text == "CreditAmt")
            {
                // In FillGV, column 8 holds debit and column 9 holds credit.
                dataGridView1.Sort(dataGridView1.Columns[9], ListSortDirection.Ascending);
                
            }
            else if (cmbsortby.Text == "DebitAmt")
            {
                // Column 8 holds the debit amounts as numbers, so the grid's own comparison orders
                // them correctly.
                dataGridView1.Sort(dataGridView1.Columns[8], ListSortDirection.Ascending);
            }
            else if (cmbsortby.Text == "ClosingAmt")
            {
                // For closing and opening, another subscription of dataGridView1_SortCompare is
                // added, on top of the one the designer already makes. That comparer parses the
                // number out of the "amount  side" text in columns 7 and 10 whenever a sort runs
                // on them.
                dataGridView1.SortCompare += new DataGridViewSortCompareEventHandler(dataGridView1_SortCompare);
            }
            else if (cmbsortby.Text == "OpeningAmt")
            {
                dataGridView1.SortCompare += new DataGridViewSortCompareEventHandler(dataGridView1_SortCompare);
            }
            else
            {
            }
        }

        #endregion

    }
}
