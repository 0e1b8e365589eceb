/*
 * Builds an account ledger for one customer or supplier in a grid, optionally narrowed by a second
 * account from the opposite group, and prints it or a due list. Picking an account, pressing
 * Filter or pressing Enter anywhere on the form calls FillGV. FillGV rebuilds the grid rows in a
 * fixed layout: an opening balance row, one row per voucher (with optional detail rows), then
 * summary rows found by counting back from the end. Print_ledger reads those same column indexes
 * and end offsets, stages the rows in a report table under this machine's MacId, and opens a
 * report viewer, so any change to the grid layout must be made in both methods. IsActivatedOnce
 * and several Program.oGlobal values hold the state shared across events.
 */
using System;
using System.Collections.Generic;

using System.Drawing;
using System.Windows.Forms;

namespace ABM_6.Reports.Ledger
{
    public partial class frmLedgerReportAgency : Form
    {

        #region Declaration

        /// <summary>
        /// Shared buffer for the error text that every catch block builds, shows in a message box
        /// and writes to the exception log; no exception leaves these handlers.
        /// </summary>
        string LogMessage = "";
        /// <summary>
        /// Guards the one-time setup in the Activated handler, so later re-activations keep the
        /// user's account, period and print choice.
        /// </summary>
        bool IsActivatedOnce = false;
        #endregion

        #region Object
        /// <summary>
        /// Data layer behind the opening balance, voucher list, counter-account lookups, group
        /// lookup and report staging. It is created with the form, from the shared company and
        /// global objects.
        /// </summary>
        ABM6_Reports.DataLayer.LedgerDL ObjLedgerDL = new ABM6_Reports.DataLayer.LedgerDL(Program.MyCmp2, Program.oGlobal);
        ABM6_Invoice.DataLayer.PurchaseDL ObjPurchaseDL = new ABM6_Invoice.DataLayer.PurchaseDL(Program.MyCmp2, Program.oGlobal);
        #endregion

        #region Constructor
        public frmLedgerReportAgency()
        {
            InitializeComponent();
        }
        #endregion

        #region Form Events
        /// <summary>
        /// Applies the theme and wires Esc to btnCancel. Grid columns and selector defaults are set
        /// later, on first activation, not here.
        /// </summary>
        private void frmLedgerReportAgency_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                Weldano.AmiTheme2016.ApplyTheme(this);
                this.CancelButton = btnCancel;
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }
        /// <summary>
        /// Resets the grid to an empty, read-only, full-row-select list whose columns come from the
        /// "LedgerReport" layout. FillGV writes to column indexes 0 through 16 directly, so that
        /// layout must provide at least 17 columns in that order.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Rows.Clear(); dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                Weldano.AmiGridView.SetGridViewList("LedgerReport", ref dataGridView1);
                dataGridView1.ReadOnly = true;
                dataGridView1.AllowUserToOrderColumns = false;
                // Sorting is turned off because row order carries meaning: the running balance
                // builds top to bottom, detail rows sit under their voucher, and the summary rows
                // are found at fixed offsets from the end.
                for (int ik = 0; ik < dataGridView1.Columns.Count; ik++)
                {
                    dataGridView1.Columns[ik].SortMode = DataGridViewColumnSortMode.NotSortable;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// This runs every time the form regains focus. On the first run only, it rebuilds the
        /// columns and resets the selections and the period to today. Every run takes over the
        /// shared context menu for this grid.
        /// </summary>
        private void frmLedgerReportAgency_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                // The strings added below are compared literally elsewhere: the print list in
                // btnPrint_Click and Print_ledger, and "Customer" in both ShowList handlers.
                // Renaming an item here changes which branch those methods take.
                if (!IsActivatedOnce)
                {
                IsActivatedOnce = true;
                AddColumns();
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Ledger  Without BalAmt");
                cmbPrintList.Items.Add("Ledger  With BalAmt");
                cmbPrintList.Items.Add("DueList");
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();
                AlstAccName.SelId = 0;
                AlstAccName.SelText = "";
                cmbCustomer.Items.Clear();
                cmbCustomer.Items.Add("Customer");
                cmbCustomer.Items.Add("Supplier");
                cmbCustomer.Text = cmbCustomer.Items[0].ToString();
                // Starts the period as a single-day DATEWISE range on today. This replaces the
                // designer's default range, whose from-date falls after its to-date.
                amPeriod.FromDate = System.Convert.ToDateTime(DateTime.Now);
                amPeriod.ToDate = System.Convert.ToDateTime(DateTime.Now);
                amPeriod.Period = "DATEWISE";
                }
                
                // The context menu strip is global and shared. It is cleared and refilled on every
                // activation so that Copy and Print call this form's handlers rather than those of
                // whichever form last used the strip.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("Copy", ABM_6.Properties.Resources.Copy, new EventHandler(this.CopyDataGridData_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print, new EventHandler(this.btnPrint_Click));
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                amPeriod.Focus();
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// KeyPreview is on, so keys typed in any child control reach this handler too. Pressing
        /// Enter in a selector or the search box therefore rebuilds the ledger.
        /// </summary>
        private void frmLedgerReportAgency_KeyPress(Object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 27)
                    this.CancelButton = btnCancel;
                if (e.KeyChar == 13)
                    FillGV();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region FillGrid
        /// <summary>
        /// Rebuilds the ledger rows for the selected account and period. When no account is
        /// selected (SelId 0 or less), it only clears the rows and leaves an empty grid. The
        /// opening balance comes back as an amount plus a D/C side. Each voucher row adds to the
        /// debit or credit totals and moves a running balance that keeps its side in CrDrStr. After
        /// the loop, totals, closing balance and grand total are written into the trailing rows.
        /// </summary>
        public void FillGV()
        {
            try
            {
                List<ABM6_Voucher.Voucher> lst = new List<ABM6_Voucher.Voucher>();
                Int64 Accid = AlstAccName.SelId;
                // The second selector's account is passed to both data-layer calls alongside the
                // main account, together with the Customer/Supplier text, so it narrows which
                // entries are read.
                long ChildAccId = AlstAccName2.SelId;
                dataGridView1.Rows.Clear();
                if (Accid > 0)
                {
                    dataGridView1.Rows.Clear();
                    // Seeds six empty rows. Row 0 receives the opening balance and row 1 stays
                    // blank. Vouchers are inserted from index 2 onward, which pushes the other
                    // four seed rows to the bottom; they later become Total, Closing Balance, a
                    // blank row and Grand Total.
                    dataGridView1.Rows.Insert(0, 6);
                    Double OLdgrAmt = 0; Double ClosingLdgrAmt = 0;
                    string CrDrStr = "";
                    string FmDt = "", TmDt = "";

                    DateTime FmDate = System.Convert.ToDateTime(amPeriod.FromDate);
                    DateTime ToDate = System.Convert.ToDateTime(amPeriod.ToDate);

                    FmDt = FmDate.ToString("yyyy-MM-dd");
                    TmDt = ToDate.ToString("yyyy-MM-dd");

                    // Returns the balance as of the from-date. The data layer sets CrDrStr by
                    // reference to "D" or "C", and that string then tracks the running balance's
                    // side for the rest of the method.
                    OLdgrAmt = ObjLedgerDL.GetOpeninBalanceForAgency_201105(Accid, ChildAccId, cmbCustomer.Text.ToString(), FmDate, ref CrDrStr);
                    OLdgrAmt = Math.Round(OLdgrAmt, 2);

                    dataGridView1[2, 0].Value = FmDate.ToString("dd/MM/yyyy");
                    dataGridView1[4, 0].Value = "--OpeningBalance--";

                    // A debit opening goes in the debit column (10) with 0 credit, and a credit
                    // opening goes in column 11. Column 13 shows the amount with its side, for
                    // example "500  D".
                    if (CrDrStr == "D")
                    {
                        dataGridView1[10, 0].Value = Math.Round(OLdgrAmt, 2);
                        dataGridView1[11, 0].Value = 0;
                        dataGridView1[13, 0].Value = Math.Round(OLdgrAmt, 2) + "  " + CrDrStr;
                    }
                    if (CrDrStr == "C")
                    {
                        dataGridView1[11, 0].Value = Math.Round(OLdgrAmt, 2);
                        dataGridView1[10, 0].Value = 0;
                        dataGridView1[13, 0].Value = Math.Round(OLdgrAmt, 2) + "  " + CrDrStr;
                    }

                    lst = ObjLedgerDL.ReadAllVoucherLdgrNewAgency_201105(Accid, ChildAccId, cmbCustomer.Text.ToString(), FmDt, TmDt);

                    double TtlDrAmt;
                    double TtlCrAmt;

                    // The totals start from the opening row's two columns, so the Total row
                    // includes the opening balance on its side.
                    TtlDrAmt = Convert.ToDouble(dataGridView1[10, 0].Value.ToString());
                    TtlCrAmt = Convert.ToDouble(dataGridView1[11, 0].Value.ToString());

                    int k = 0;
                    for (int i = 0; i < lst.Count; i++)
                    {
                        // Each voucher is inserted at k + 2, just below the rows already written,
                        // and ahead of the four trailing seed rows.
                        dataGridView1.Rows.Insert(k + 2, 1);
                        string Type;
                        long V_Id;
                        string EntryType2;
                        int SrNo;
                        List<ABM6_Voucher.Voucher> lst2 = new List<ABM6_Voucher.Voucher>();
                        Type = lst[i].VoucherType__V_Type;
                        V_Id = lst[i].ID__V_Id;
                        EntryType2 = lst[i].EntryType__V_EntryType;
                        SrNo = lst[i].SerialNumber__V_SrNo;
                        // Reads the other lines of the same voucher, the counter accounts. These
                        // decide what the Particulars columns (3 and 4) show for this voucher.
                        lst2 = ObjLedgerDL.ReadReversAccNameForAgency_201105(V_Id, cmbCustomer.Text, EntryType2, SrNo);

                        dataGridView1[0, k + 2].Value = (i + 1);
                        dataGridView1[1, k + 2].Value = lst[i].ID__V_Id;
                        dataGridView1[2, k + 2].Value = lst[i].VoucherDate__V_Date.ToShortDateString();


                        if (Type == "TDS" || Type == "Receipt" || Type == "Payment")
                        { }

                        // Column 7 holds the reference number. For entries whose type is not "I",
                        // a non-empty voucher number overwrites it. Entries of type "I" show
                        // "Sales" in column 8 instead of their voucher type.
                        if (lst[i].RefNo__V_RefNo != null && lst[i].RefNo__V_RefNo.ToString() != "")
                            dataGridView1[7, k + 2].Value = lst[i].RefNo__V_RefNo;

                        if (lst[i].EntryType__V_EntryType != "I")
                        {
                            if (lst[i].VoucherNo__V_VoucherNo != "")
                                dataGridView1[7, k + 2].Value = lst[i].VoucherNo__V_VoucherNo;
                        }

                        if (lst[i].EntryType__V_EntryType == "I")
                            dataGridView1[8, k + 2].Value = "Sales";

                        else dataGridView1[8, k + 2].Value = lst[i].VoucherType__V_Type;
                        dataGridView1[9, k + 2].Value = lst[i].Remarks__V_Remarks;
                        Double CrrLdgrAmt2 = 0;
                        Double CrrLdgrAmt = 0;
                        // An amount is recorded by its sign: debits go to column 10 and
                        // CrrLdgrAmt2, credits go to column 11 and CrrLdgrAmt. A sign other than D
                        // or C leaves both columns empty and the balance unchanged.
                        if (lst[i].AmountSign__V_Sign == "D")
                        {

                            dataGridView1[10, k + 2].Value = Math.Round(lst[i].Amount__V_Amt, 2);
                            TtlDrAmt += lst[i].Amount__V_Amt;
                            dataGridView1[11, k + 2].Value = 0;
                            CrrLdgrAmt2 = lst[i].Amount__V_Amt;
                        }

                        if (lst[i].AmountSign__V_Sign == "C")
                        {
                            dataGridView1[10, k + 2].Value = 0;
                            dataGridView1[11, k + 2].Value = Math.Round(lst[i].Amount__V_Amt, 2);
                            TtlCrAmt += lst[i].Amount__V_Amt;
                            CrrLdgrAmt = lst[i].Amount__V_Amt;
                        }




                        // The running balance is kept as a magnitude on the side in CrDrStr. A
                        // debit side grows with debits and shrinks with credits; a credit side
                        // does the opposite. Example: 500 D, then a credit of 800, gives 500 - 800
                        // = -300.
                        if (CrDrStr == "D")
                        {
                            OLdgrAmt -= CrrLdgrAmt;
                            OLdgrAmt += CrrLdgrAmt2;
                        }
                        if (CrDrStr == "C")
                        {
                            OLdgrAmt += CrrLdgrAmt;
                            OLdgrAmt -= CrrLdgrAmt2;
                        }

                        // A negative result flips the side and negates the amount, so -300 on D
                        // becomes 300 C. The second check does not flip it back, because by then
                        // the amount is already non-negative.
                        if (CrDrStr == "D")
                        {
                            if (OLdgrAmt >= 0) { }
                            else
                            { CrDrStr = "C"; OLdgrAmt = OLdgrAmt * (-1); }
                        }
                        if (CrDrStr == "C")
                        {
                            if (OLdgrAmt >= 0) { }
                            else
                            { CrDrStr = "D"; OLdgrAmt = OLdgrAmt * (-1); }
                        }

                        dataGridView1[13, k + 2].Value = Math.Round(OLdgrAmt, 2) + "  " + CrDrStr;
                        dataGridView1[15, k + 2].Value = lst[i].Remarks__V_Remarks;
                        // Builds a cheque summary (number, date, drawn-on, branch) only when a
                        // cheque number exists. It stays in column 16 only for multi-account
                        // vouchers shown without details; the branches below overwrite column 16
                        // with the raw cheque number in the other cases.
                        string strChqDetail = "";
                        if (lst[i].ChqNo__V_ChqNo != null)
                        {
                            if (lst[i].ChqNo__V_ChqNo.ToString() != "")
                            {
                                strChqDetail = "Chq No : " + lst[i].ChqNo__V_ChqNo.ToString()+"  ";
                                strChqDetail = strChqDetail +" ChqDate : " + lst[i].ChqDate__V_ChqDate.ToShortDateString()+"   ";
                            }
                            if (lst[i].DrawnOn__V_DrawnOn != null && lst[i].DrawnOn__V_DrawnOn.ToString() != "")
                            {
                                strChqDetail = strChqDetail +" DrawnOn : " + lst[i].DrawnOn__V_DrawnOn.ToString()+"   ";
                            }
                            if (lst[i].Branch__V_Branch != null && lst[i].Branch__V_Branch.ToString() != "")
                            {
                                strChqDetail = strChqDetail +" Branch : " + lst[i].Branch__V_Branch.ToString()+"   ";
                            }
                        }
                        dataGridView1[16, k + 2].Value = strChqDetail.ToString();

                        dataGridView1[14, k + 2].Value = lst[i].AgainestInvoiceNO;

                        // With exactly one counter account, that account is the particular shown
                        // on the voucher row.
                        if (lst2.Count == 1)
                        {
                            dataGridView1[3, k + 2].Value = lst2[0].AccountId__V_AccId;
                            dataGridView1[4, k + 2].Value = lst2[0].AccountName;
                            dataGridView1[16, k + 2].Value = lst2[0].ChqNo__V_ChqNo;
                        }
                        else
                        {
                            // In detail mode the voucher row shows "--- As Per Details ---", and
                            // one row per counter account is inserted beneath it, with the amount
                            // and sign in column 5. k moves past these rows. Example: a voucher at
                            // index 2 with three counter lines fills rows 3 to 5, and the next
                            // voucher lands at index 6.
                            if (chkSelectAll.Checked)
                            {
                                dataGridView1[3, k + 2].Value = "0";
                                dataGridView1[4, k + 2].Value = "--- As Per Details ---";
                                dataGridView1[16, k + 2].Value = lst2[0].ChqNo__V_ChqNo;

                                

                                for (int ii = 0; ii < lst2.Count; ii++)
                                {
                                    k += 1; 
                                    dataGridView1.Rows.Insert(k + 2, 1);
                                    dataGridView1[3, k + 2].Value = lst2[ii].AccountId__V_AccId;
                                    dataGridView1[4, k + 2].Value = lst2[ii].AccountName;
                                    dataGridView1[5, k + 2].Value = Math.Round(lst2[ii].Amount__V_Amt, 2) + "   " + lst2[ii].AmountSign__V_Sign;
                                }
                            }
                            else
                            {
                                #region Voucher TDS
                                if (EntryType2 == "TDS")
                                {
                                    if (SrNo == 1)
                                    {
                                        for (int ii = 0; ii < lst2.Count; ii++)
                                        {
                                            if (lst2[ii].SerialNumber__V_SrNo == 9)
                                            {
                                                dataGridView1[3, k + 2].Value = lst2[ii].AccountId__V_AccId;
                                                dataGridView1[4, k + 2].Value = lst2[ii].AccountName;

                                            }
                                        }
                                    }
                                    else
                                    {
                                        for (int ii = 0; ii < lst2.Count; ii++)
                                        {
                                            if (lst2[ii].SerialNumber__V_SrNo == 1)
                                            {
                                                dataGridView1[3, k + 2].Value = lst2[ii].AccountId__V_AccId;
                                                dataGridView1[4, k + 2].Value = lst2[ii].AccountName;
                                            }
                                        }
                                    }
                                }
                                #endregion
                                else 
                                {
                                    if (SrNo == 9)
                                    {
                                        for (int ii = 0; ii < lst2.Count; ii++)
                                        {
                                            if (lst2[ii].SerialNumber__V_SrNo == 8 || lst2[ii].SerialNumber__V_SrNo == 1)
                                            {
                                                dataGridView1[3, k + 2].Value = lst2[ii].AccountId__V_AccId;
                                                dataGridView1[4, k + 2].Value = lst2[ii].AccountName;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        for (int ii = 0; ii < lst2.Count; ii++)
                                        {
                                            if (lst2[ii].SerialNumber__V_SrNo == 9)
                                            {
                                                dataGridView1[3, k + 2].Value = lst2[ii].AccountId__V_AccId;
                                                dataGridView1[4, k + 2].Value = lst2[ii].AccountName;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Advances past the voucher row itself. Together with the detail
                        // increments, k + 2 always points just below the last row written.
                        k += 1;
                    }

                    // The summary rows are addressed from the end: Total at rr - 4, Closing
                    // Balance at rr - 3, and Grand Total at rr - 1, with rr - 2 left blank.
                    // Print_ledger relies on the same offsets.
                    int rr = dataGridView1.Rows.Count;

                    TtlCrAmt = Math.Round(TtlCrAmt, 2);
                    TtlDrAmt = Math.Round(TtlDrAmt, 2);
                    dataGridView1[4, rr - 4].Value = "Total";
                    dataGridView1[10, rr - 4].Value = Math.Round(TtlDrAmt, 2);
                    dataGridView1[11, rr - 4].Value = Math.Round(TtlCrAmt, 2);
                    dataGridView1.Rows[rr - 4].DefaultCellStyle.BackColor = Color.DarkGray;
                    dataGridView1.Rows[rr - 4].DefaultCellStyle.ForeColor = Color.DarkRed;


                    // The closing balance is the balancing figure, placed on the smaller side.
                    // Example: debits 1500 and credits 1200 give 300 in the credit column, and a
                    // Grand Total of 1500 on both sides, because 1200 + 300 = 1500.
                    if (TtlCrAmt <= TtlDrAmt)
                    {
                        ClosingLdgrAmt = TtlDrAmt - TtlCrAmt;
                        ClosingLdgrAmt = Math.Round(ClosingLdgrAmt, 2);
                        dataGridView1[2, rr - 3].Value = ToDate.ToString("dd/MM/yyyy");
                        dataGridView1[4, rr - 3].Value = "--ClosingBalance--";
                        dataGridView1[11, rr - 3].Value = Math.Round(ClosingLdgrAmt, 2);
                        dataGridView1[4, rr - 1].Value = "Grand Total";
                        dataGridView1[10, rr - 1].Value = Math.Round(TtlDrAmt, 2);
                        dataGridView1[11, rr - 1].Value = Math.Round(TtlDrAmt, 2);
                    }
                    // When the totals are equal, both blocks run. The second one leaves a closing
                    // of 0 in the debit column, a 0 in the credit column, and the same grand total
                    // on both sides.
                    if (TtlCrAmt >= TtlDrAmt)
                    {
                        ClosingLdgrAmt = TtlCrAmt - TtlDrAmt;
                        ClosingLdgrAmt = Math.Round(ClosingLdgrAmt, 2);
                        dataGridView1[2, rr - 3].Value = ToDate.ToString("dd/MM/yyyy");
                        dataGridView1[4, rr - 3].Value = "--ClosingBalance--";
                        dataGridView1[10, rr - 3].Value = Math.Round(ClosingLdgrAmt, 2);
                        dataGridView1[4, rr - 1].Value = "Grand Total";
                        dataGridView1[10, rr - 1].Value = Math.Round(TtlCrAmt, 2);
                        dataGridView1[11, rr - 1].Value = Math.Round(TtlCrAmt, 2);
                    }

                    dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                    dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Details mode changes the row layout (extra rows and the amount column 5), so the column
        /// is shown or hidden and the ledger is rebuilt.
        /// </summary>
        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (chkSelectAll.Checked == true)
                    dataGridView1.Columns[5].Visible = true;
                else
                    dataGridView1.Columns[5].Visible = false;
                FillGV();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {

        }
        #endregion

        #region Print Method
        /// <summary>
        /// Copies the grid into report rows and opens the matching ledger report. The grid must
        /// already be filled by FillGV, because the closing and grand-total values are read at
        /// fixed offsets from the end. The report is chosen from the print list text and the
        /// Details checkbox.
        /// </summary>
        private void Print_ledger()
        {
            try
            {
                // Clears this machine's previously staged ledger rows first, so the report shows
                // only the current run.
                int N = ObjLedgerDL.Delete_rpt_ledgerList(Program.oGlobal.MacId);
                List<ABM6_Reports.Defination.RptLedger> lst = new List<ABM6_Reports.Defination.RptLedger>();
                int j = dataGridView1.Rows.Count;
                // Sends rows from 0 up to Rows.Count - 5, which leaves the trailing summary rows
                // out of the line items. Their values are copied onto every record instead.
                for (int i = 0; i < j - 5; i++)
                {
                    ABM6_Reports.Defination.RptLedger lstobj = new ABM6_Reports.Defination.RptLedger();
                    // Header labels depend on the period mode. A whole-year MONTHWISE view (month
                    // "0") shows "Year :" with the current calendar year; other modes show the
                    // month name. The header fields hold label text rather than dates.
                    if (amPeriod.Period == "MONTHWISE" && amPeriod.Month.ToString() == "0")
                    {
                        lstobj.FromDate__L_FromDate = "Year :";
                        lstobj.Month__L_Month = DateTime.Now.Year.ToString();
                    }
                    else
                    {
                        lstobj.FromDate__L_FromDate = "Mounth :";
                        lstobj.Month__L_Month = amPeriod.MonthName.ToString();
                    }


                    // DATEWISE overrides the labels set just above, so FromDate and Todate carry
                    // the actual range as short-date text.
                    if (amPeriod.Period == "DATEWISE")
                    {
                        lstobj.Year__L_Year = "From :";
                        lstobj.Month__L_Month = "-  To :";
                        lstobj.FromDate__L_FromDate = amPeriod.FromDate.ToShortDateString();
                        lstobj.Todate__L_Todate = amPeriod.ToDate.ToShortDateString();
                    }
                    lstobj.MacId__L_MacId = Program.oGlobal.MacId;
                    lstobj.Id__L_Id = i + 1;


                    // Rows with no date are flagged in Extra1 with "Y". These are the blank spacer
                    // and the detail rows written in details mode, which have no column 2 value.
                    if (dataGridView1[2, i].Value != null)
                        lstobj.Date__L_Date = Convert.ToDateTime(dataGridView1[2, i].Value.ToString());
                    else lstobj.Extra1__L_Extra1 = "Y";

                    if (dataGridView1[4, i].Value != null)
                        lstobj.Particulars__L_Particulars = dataGridView1[4, i].Value.ToString();

                    if (dataGridView1[5, i].Value != null)
                        lstobj.Narration__L_Narration = dataGridView1[5, i].Value.ToString();

                    if (dataGridView1[7, i].Value != null)
                        lstobj.VchNo__L_VchNo = dataGridView1[7, i].Value.ToString();

                    if (dataGridView1[8, i].Value != null)
                        lstobj.Type__L_Type = dataGridView1[8, i].Value.ToString();

                    if (dataGridView1[10, i].Value != null)
                        lstobj.DebitAmt__L_DebitAmt = Convert.ToDouble(dataGridView1[10, i].Value.ToString());

                    if (dataGridView1[11, i].Value != null)
                        lstobj.CreditAmt__L_CreditAmt = Convert.ToDouble(dataGridView1[11, i].Value.ToString());

                    if (dataGridView1[13, i].Value != null)
                        lstobj.BalAmt__L_BalAmt = dataGridView1[13, i].Value.ToString();

                    if (dataGridView1[15, i].Value != null)
                        lstobj.Extra__L_Extra = dataGridView1[15, i].Value.ToString();

                    string StrChequeInfo = "";
                    string StrAgainstInfo2 = "";
                    // Cheque details and the against-bill number are combined into one reference
                    // text. Either part is left out when its grid cell is empty.
                    if (dataGridView1[16, i].Value != null && dataGridView1[16, i].Value.ToString() != "")
                        StrChequeInfo = "  Cheque Detail : " + dataGridView1[16, i].Value.ToString();

                    if (dataGridView1[14, i].Value != null && dataGridView1[14, i].Value.ToString() != "")
                        StrAgainstInfo2 = "  BillNo  : " + dataGridView1[14, i].Value.ToString();
                    lstobj.RefNo__L_RefNo = StrChequeInfo + StrAgainstInfo2;
                    lstobj.Extra2__L_Extra2 = "Y";
                    lstobj.AccId__L_AccId = AlstAccName.SelId;
                    lstobj.AccName__L_AccName = AlstAccName.SelText;
                    // The closing balance, closing date and grand total are read from the rows at
                    // j - 3 and j - 1, and the same values are stored on every record.
                    if (dataGridView1[10, j - 3].Value != null)
                        lstobj.ClosingDrBal__L_ClosingDrBal = Convert.ToDouble(dataGridView1[10, j - 3].Value.ToString());
                    if (dataGridView1[11, j - 3].Value != null)
                        lstobj.ClosingCrBal__L_ClosingCrBal = Convert.ToDouble(dataGridView1[11, j - 3].Value.ToString());
                    lstobj.ClosingDate__L_ClosingDate = Convert.ToDateTime(dataGridView1[2, j - 3].Value.ToString());
                    lstobj.GrandTotal__L_GrandTotal = Convert.ToDouble(dataGridView1[10, j - 1].Value.ToString());
                    lst.Add(lstobj);
                }
                ObjLedgerDL.SaveIntoRptLedger(lst);
                string str = "";
                // The print list item and the Details checkbox together pick one of four report
                // files. Any other print list text leaves the name empty.
                if (this.cmbPrintList.Text == "Ledger  Without BalAmt")
                {
                    if (this.chkSelectAll.Checked == true)
                    {
                        str = "LedgerDetails.rpt";
                    }
                    if (this.chkSelectAll.Checked == false)
                    {
                        str = "Ledger.rpt";
                    }
                }
                if (this.cmbPrintList.Text == "Ledger  With BalAmt")
                {
                    if (this.chkSelectAll.Checked == true)
                    {
                        str = "LedgerDetaisBal.rpt";
                    }
                    if (this.chkSelectAll.Checked == false)
                    {
                        str = "LedgerBal.rpt";
                    }
                }
                // The viewer receives the report file, the report folder and the machine id as its
                // first parameter; the report rows were staged under that same machine id.
                ABM_6.Reports.Master.rptViewerCustomer objfrm = new ABM_6.Reports.Master.rptViewerCustomer();
                objfrm.ReportName = str.ToString();
                objfrm.ReportPath = Program.oGlobal.RptPath;
                objfrm.ParameterFieldCount = 3;
                objfrm.item[0] = Program.oGlobal.MacId.ToString();
                objfrm.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// "DueList" goes to the due-list handler even though its button is hidden; every other
        /// choice prints the ledger. The context-menu Print item also comes here.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                string PrtName = cmbPrintList.Text.ToString();
                if (PrtName == "DueList")
                {
                    btnDuelist_Click(sender, e);
                }
                else
                {
                    Print_ledger();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region DueList
        /// <summary>
        /// Stages due data for the selected account and opens the customer due-list report. Only
        /// accounts in the agent, supplier or customer group are accepted; any other group gets a
        /// message and nothing is staged or shown.
        /// </summary>
        private void btnDuelist_Click(object sender, EventArgs e)
        {
            try
            {
                int Ret = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                Int64 AccId = AlstAccName.SelId;
                long AccGrpNo = ObjLedgerDL.GetGrpNo(AccId);

                bool blchk = true;
                if (Program.oGlobal.GrpCustomer != AccGrpNo && Program.oGlobal.GrpAgent != AccGrpNo && Program.oGlobal.GrpSupplier != AccGrpNo)
                {
                    blchk = false;
                }
                if (blchk == false)
                {
                    MessageBox.Show("DueList NotAvailable for this Ledger........");
                    return;
                }
                // The group is tested in the order agent, supplier, customer, and each group
                // passes its own type code. The "Only CurrentYear DueList" checkbox and the period
                // range are passed through to the staging call.
                if (Program.oGlobal.GrpAgent == AccGrpNo)
                {
                    Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(AccId, "A", amPeriod.FromDate, amPeriod.ToDate, chkshowLastyer.Checked);
                }
                else if (Program.oGlobal.GrpSupplier == AccGrpNo)
                {
                    Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(AccId, "'IS'", amPeriod.FromDate, amPeriod.ToDate, chkshowLastyer.Checked);
                }
                else if (Program.oGlobal.GrpCustomer == AccGrpNo)
                {
                    Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(AccId, "'IC'", amPeriod.FromDate, amPeriod.ToDate, chkshowLastyer.Checked);
                }
                ABM_6.Reports.Master.rptViewerCustomer objfrm = new ABM_6.Reports.Master.rptViewerCustomer();
                objfrm.ReportName = "CustomerDueList.rpt";
                objfrm.ReportPath = Program.oGlobal.RptPath;
                objfrm.ParameterFieldCount = 3;
                objfrm.item[0] = Program.oGlobal.MacId.ToString();
                objfrm.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion

        #region ALstAccname
        private void alstCust_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Positions the account popup relative to gbWork and limits it to the customer group when
        /// "Customer" is chosen, or to the supplier group otherwise.
        /// </summary>
        private void AlstAccName_ShowList()
        {
            try
            {
                AlstAccName.X_Axis = this.gbWork.Location.X + 515;
                AlstAccName.Y_Axis = this.gbWork.Location.Y + 110;
                AlstAccName.W_Width = 420;
                AlstAccName.H_Height = 350;
                AlstAccName.strSectionName = "UserAccountList12";
                string strGrp = "";
                if (cmbCustomer.Text == "Customer")
                    strGrp = Program.oGlobal.GrpCustomer.ToString();
                else
                    strGrp = Program.oGlobal.GrpSupplier.ToString();
                AlstAccName.objCmp = Program.MyCmp2;
                AlstAccName.GrpNo = strGrp;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Clearing the main account empties the grid; selecting one rebuilds the ledger straight
        /// away.
        /// </summary>
        private void AlstAccName_SelIndexChanged()
        {
            try
            {
                if (AlstAccName.SelId == 0)
                {
                    dataGridView1.Rows.Clear();
                    return;
                }
                FillGV();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region DataGrid DataGrid Events
        private void dataGridView1_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {

        }
        private void dataGridView1_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
        }
        #endregion

        #region Filter

        private void amPeriod_Load(object sender, EventArgs e)
        {

        }

        private void btnfilter_Click(object sender, EventArgs e)
        {
            try
            {
                FillGV();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                // The box uses the text "type what you looking" as a placeholder. The search runs
                // only on real text, and when the box is left empty the placeholder is put back.
                if (txtSerch.Text != "type what you looking")
                    Weldano.AmiGridView.Serch(ref dataGridView1, ref txtSerch);
                if (txtSerch.Text.Length.Equals(0)) this.txtSerch.Text = "type what you looking";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// Resets the shared selection ids, and replaces the shared form reference with a new
        /// instance. The next time it is shown, its first activation runs the full setup again.
        /// </summary>
        private void frmLedgerReportAgency_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0; Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0; Program.oGlobal.SelectedAgentId = 0;
            Program.frmZLedger = new frmLedgerReportAgency();
        }

        /// <summary>
        /// Copies the grid's contents through the shared grid helper; used by the Copy item of the
        /// context menu.
        /// </summary>
        private void CopyDataGridData_Click(object sender, EventArgs e)
        {
            Weldano.AmiGridView.CopyDataGridData(ref this.dataGridView1);
        }

        /// <summary>
        /// Mirrors the main selector's popup, but lists the opposite group: suppliers when
        /// "Customer" is chosen, and customers otherwise. This account is the one FillGV passes as
        /// ChildAccId.
        /// </summary>
        private void AlstAccName2_ShowList()
        {
            AlstAccName2.X_Axis = this.gbWork.Location.X + 515;
            AlstAccName2.Y_Axis = this.gbWork.Location.Y + 110;
            AlstAccName2.W_Width = 420;
            AlstAccName2.H_Height = 350;
            AlstAccName2.strSectionName = "UserAccountList12";
            string strGrp = "";
            if (cmbCustomer.Text == "Customer")
                strGrp = Program.oGlobal.GrpSupplier.ToString();
            else
                strGrp = Program.oGlobal.GrpCustomer.ToString();

            AlstAccName2.objCmp = Program.MyCmp2;
            AlstAccName2.GrpNo = strGrp;
        }

        /// <summary>
        /// When no main account is chosen, the columns are rebuilt, and FillGV then only clears the
        /// rows. Otherwise the ledger is refreshed for the new second account.
        /// </summary>
        private void AlstAccName2_SelIndexChanged()
        {
            if (AlstAccName.SelId == 0)
            {
                AddColumns();
            }
            FillGV();
        }
    }
}
