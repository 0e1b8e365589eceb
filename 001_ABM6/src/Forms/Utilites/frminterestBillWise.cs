/*
 * Builds a bill-wise interest statement for one customer or supplier account over a chosen period,
 * shown in a tree grid with a parent row per due bill and child rows for the intervals between
 * receipts or payments. FillGV reads the due bills from LedgerDL, adds one parent row per bill,
 * and calls SubGroup_FillTreeGV to split the time from each bill's interest start date into
 * intervals closed by its reference entries, plus an open interval to the period end unless the
 * bill is flagged "C". Calculate then turns each child row's balance, rate and day count into
 * simple interest and writes the sum into the Total row that FillGV appends last. btnPrint_Click
 * copies the grid into rpt_invoice records and opens a report. Every step addresses grid cells by
 * column index, so the column order set once by AddColumn on first activation is the layout all of
 * these methods share.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using Weldano;
using ABM6_Invoice.Defination;
using ABM6_Challan.Defination;
using ABM6_Quote.Defination;
using AdvancedDataGridView;

using ABM6_Reports.DataLayer;
using ABM6_Challan.DataLayer;

namespace ABM_6.Forms.Utilites
{
    public partial class frminterestBillWise : Form
    {
        /// <summary>
        /// Data layer for reading due bills and their reference entries; it is built when the form
        /// is constructed, from the program-wide company and global objects.
        /// </summary>
        LedgerDL ObjLedgerDL = new LedgerDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Data layer used only by printing, to clear and refill the rpt_invoice rows the report
        /// reads.
        /// </summary>
        ChallanDL ObjChallanDL = new ChallanDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Row index of the most recent parent row added in FillGV; each new bill's cells are
        /// written through it.
        /// </summary>
        public int intIndex = 0;
        public frminterestBillWise()
        {
            InitializeComponent();
        }
        private void frminterestBillWise_Load(object sender, EventArgs e)
        {
            try
            {
                Weldano.AmiTheme.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // Escape on the form triggers the Cancel button, which clears the grid and closes
                // the form.
                CancelButton = btnCancel;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Err ~ frminterestBillWise  ~ frminterestBillWise_Load :" + ex.Message);
            }
        }
        /// <summary>
        /// Adds the fifteen grid columns, indexes 0 to 14, that every other method reaches by
        /// position: 0 bill number, 1 invoice id, 2 level, 3 type, 4 transaction date, 5
        /// transaction amount, 6 from, 7 to, 8 days, 9 rate, 10 balance before the entry, 11 amount
        /// received, 12 balance after, 13 a second rate, 14 interest.
        /// </summary>
        public void AddColumn()
        {
            try
            {
                // Only column 0 is a tree column, so it is where expand and collapse glyphs appear
                // for bills that have child rows.
                TreeGridColumn COL = new TreeGridColumn();
                COL.Name = "Bill No";
                COL.HeaderText = "Bill No";
                treeGridView1.Columns.Add(COL);
                DataGridViewTextBoxColumn COL1 = new DataGridViewTextBoxColumn();
                COL1.Name = "Inoice Id";
                COL1.HeaderText = "Invoice Id";
                treeGridView1.Columns.Add(COL1);
                DataGridViewTextBoxColumn COL2 = new DataGridViewTextBoxColumn();
                COL2.Name = "Level";
                COL2.HeaderText = "Level";
                treeGridView1.Columns.Add(COL2);
                DataGridViewTextBoxColumn COL3 = new DataGridViewTextBoxColumn();
                COL3.Name = "Type";
                COL3.HeaderText = "Type";
                treeGridView1.Columns.Add(COL3);
                DataGridViewTextBoxColumn COL4 = new DataGridViewTextBoxColumn();
                COL4.Name = "Txn Date";
                COL4.HeaderText = "Txn Date";
                treeGridView1.Columns.Add(COL4);

                DataGridViewTextBoxColumn COL5 = new DataGridViewTextBoxColumn();
                COL5.Name = "Txn Amt";
                COL5.HeaderText = "Txn Amt";
                treeGridView1.Columns.Add(COL5);
                DataGridViewTextBoxColumn COL6 = new DataGridViewTextBoxColumn();
                COL6.Name = "From";
                COL6.HeaderText = "From";
                treeGridView1.Columns.Add(COL6);
                DataGridViewTextBoxColumn COL7 = new DataGridViewTextBoxColumn();
                COL7.Name = "To";
                COL7.HeaderText = "To";
                treeGridView1.Columns.Add(COL7);
                DataGridViewTextBoxColumn COL8 = new DataGridViewTextBoxColumn();
                COL8.Name = "Days";
                COL8.HeaderText = "Days";
                treeGridView1.Columns.Add(COL8);
                DataGridViewTextBoxColumn COL9 = new DataGridViewTextBoxColumn();
                COL9.Name = "Rate";
                COL9.HeaderText = "Rate";
                treeGridView1.Columns.Add(COL9);

                DataGridViewTextBoxColumn COL10 = new DataGridViewTextBoxColumn();
                COL10.Name = "Inv Amt";
                COL10.HeaderText = "Inv Amt";
                treeGridView1.Columns.Add(COL10);
                DataGridViewTextBoxColumn COL11 = new DataGridViewTextBoxColumn();
                COL11.Name = "Rcvd Amt";
                COL11.HeaderText = "Rcvd Amt";
                treeGridView1.Columns.Add(COL11);
                DataGridViewTextBoxColumn COL12 = new DataGridViewTextBoxColumn();
                COL12.Name = "PendingAmt";
                COL12.HeaderText = "PandingAmt";
                treeGridView1.Columns.Add(COL12);
                DataGridViewTextBoxColumn col13 = new DataGridViewTextBoxColumn();
                col13.Name = "Rate";
                col13.HeaderText = "Rate";
                treeGridView1.Columns.Add(col13);
                DataGridViewTextBoxColumn COL14 = new DataGridViewTextBoxColumn();
                COL14.Name = "Interest";
                COL14.HeaderText = "Interest";
                treeGridView1.Columns.Add(COL14);
                // Columns 1 and 2 stay hidden but still carry data: Calculate uses the level in
                // column 2 to pick child rows, and printing copies both.
                treeGridView1.Columns[1].Visible = false;
                treeGridView1.Columns[2].Visible = false;
                treeGridView1.Columns[13].Visible = false;

                treeGridView1.Columns[0].Width = 120;
                treeGridView1.Columns[3].Width = 50;
                treeGridView1.Columns[4].Width = 70;
                treeGridView1.Columns[5].Width = 95;
                treeGridView1.Columns[6].Width = 70;
                treeGridView1.Columns[7].Width = 70;
                treeGridView1.Columns[8].Width = 50;
                treeGridView1.Columns[9].Width = 60;
                treeGridView1.Columns[10].Width = 80;
                treeGridView1.Columns[11].Width = 80;
                treeGridView1.Columns[12].Width = 95;

                // This overrides the header height of 40 set in the designer.
                treeGridView1.ColumnHeadersHeight = 20;

                treeGridView1.Columns[14].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                treeGridView1.Columns[13].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                treeGridView1.Columns[12].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                treeGridView1.Columns[11].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                treeGridView1.Columns[10].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

                treeGridView1.Columns[9].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                treeGridView1.Columns[8].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                treeGridView1.Columns[7].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                treeGridView1.Columns[6].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                treeGridView1.Columns[5].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

                treeGridView1.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                treeGridView1.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;


                // If the visible columns are narrower than the grid, the right-most visible column
                // is stretched to fill. With the widths set above plus the default width of 100
                // for column 14, the visible total is 940, less than the grid's 990, so column 14
                // becomes the fill column. The reverse loop stops before index 0, so the bill
                // number column is never chosen.
                int LastCol = treeGridView1.Columns.Count - 1;
                int Wid = 0;
                for (int i = 0; i < treeGridView1.Columns.Count; i++)
                {
                    if (treeGridView1.Columns[i].Visible == true) Wid += treeGridView1.Columns[i].Width;
                }
                if (treeGridView1.Width > Wid)
                {
                    for (int i = LastCol; i > 0; i--)
                    {
                        if (treeGridView1.Columns[i].Visible == true)
                        {
                            LastCol = i;
                            treeGridView1.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                            break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                string str = "Err ~ frminteresBillWise ~ AddColumn() : " + e.Message + " Source : " +
                   e.Source;
                MessageBox.Show(str);
            }
        }
        /// <summary>
        /// The designer turns on KeyPreview, so Enter pressed in any control on the form reloads
        /// the grid.
        /// </summary>
        private void frminterestBillWise_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)(int)Keys.Return)
            {
                FillGV();
            }
        }
        /// <summary>
        /// This runs on every activation, but the set-up is done only the first time, while the
        /// grid has no columns yet.
        /// </summary>
        private void frminterestBillWise_Activated(object sender, EventArgs e)
        {
            try
            {
                // A populated column list marks that set-up has already run, which also keeps
                // AddColumn from adding a second set of columns.
                if (treeGridView1.Columns.Count > 0) return;
                Weldano.AmiTheme.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                CancelButton = btnCancel;
                AddColumn();
                amPeriod.FromDate = Program.FromDate;
                amPeriod.ToDate = Program.ToDate;
                // Period is switched to DATEWISE and then MONTHWISE before Month is set, so the
                // control ends in month-wise mode with every month selected.
                amPeriod.Period = "DATEWISE";
                amPeriod.Period = "MONTHWISE";
                amPeriod.Month = "-------All-------";
                cmbSales.Items.Add(new AmisysItem("Customer", 1));
                cmbSales.Items.Add(new AmisysItem("Supplier", 2));
                // On a drop-down list, setting Text selects the matching item, which fires
                // cmbSales_SelectedIndexChanged and clears any account selection; Customer is the
                // default.
                cmbSales.Text = cmbSales.Items[0].ToString();
                AlstAccName.Focus();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Err ~ frminterestBillWise  ~ frminterestBillWise_Activated :" + ex.Message);
            }
        }
        /// <summary>
        /// Rebuilds the whole grid for the selected account and period. When no account is selected
        /// (SelId 0) the grid is only cleared and no Total row is added, so Calculate and printing
        /// have nothing to work on.
        /// </summary>
        public void FillGV()
        {
            try
            {
                long PartyId = AlstAccName.SelId;
                // Both dates are passed to the data layer as text in year/month/day form.
                string FromDt = amPeriod.FromDate.ToString("yyyy/MM/dd");
                string ToDt = amPeriod.ToDate.ToString("yyyy/MM/dd");
                // With the last-year box ticked and a non date-wise period, the range is widened
                // by GET_Date; with a date-wise period the chosen dates are used as they are.
                if (chkshowLastyer.Checked == true)
                {
                    if (amPeriod.Period != "DATEWISE")
                    {
                        DateTime PastDate;
                        DateTime dtT = amPeriod.ToDate;
                        PastDate = amPeriod.FromDate;
                        GET_Date(ref PastDate, ref dtT);
                        FromDt = PastDate.ToString("yyyy/MM/dd");
                        ToDt = dtT.ToString("yyyy/MM/dd");
                    }
                }
                treeGridView1.Rows.Clear();
                if (PartyId > 0)
                {
                    List<ABM6_Invoice.Defination.Invoice> objInvoice = new List<ABM6_Invoice.Defination.Invoice>();
                    string Flag = "";
                    // The combo item's value picks the side of the ledger: 1 reads bills from the
                    // sales master, anything else from the purchase master.
                    int Type = Convert.ToInt32(((AmisysItem)cmbSales.SelectedItem).Value);
                    if (Type == 1)//Customer
                    {
                        Flag = "invoice_master ";
                    }
                    else//Supplier
                    {
                        Flag = "purchase_master";
                    }
                    objInvoice = ObjLedgerDL.ReadDueBill_ForSales(PartyId, FromDt,ToDt, Flag);
                    

                    treeGridView1.Rows.Clear();
                    for (int i = 0; i < objInvoice.Count; i++)
                    {
                        // Each bill gets a level 0 parent row; Calculate skips these rows and only
                        // works on level 1 children.
                        TreeGridNode theNode = new TreeGridNode();
                        theNode = this.treeGridView1.Nodes.Add();
                        intIndex = theNode.RowIndex;
                        theNode.DataGridView[0, intIndex].Value = objInvoice[i].Prefix__IM_Prefix + " - " + objInvoice[i].InvoiceNumber__IM_InvoiceNo;
                        theNode.DataGridView[1, intIndex].Value = objInvoice[i].Id__IM_Id;
                        theNode.DataGridView[2, intIndex].Value = 0;
                        theNode.DataGridView[3, intIndex].Value = objInvoice[i].Type__IM_Type;
                        theNode.DataGridView[4, intIndex].Value = objInvoice[i].Date__IM_Date.ToShortDateString();
                        
                        // The parent row leaves the interval, rate and interest cells blank; both
                        // the balance-before column 10 and balance-after column 12 start at the
                        // full bill amount, with nothing received.
                        theNode.DataGridView[5, intIndex].Value = "";
                        theNode.DataGridView[6, intIndex].Value =  "";
                        theNode.DataGridView[7, intIndex].Value =  "";
                        theNode.DataGridView[8, intIndex].Value = objInvoice[i].PymtDays__IM_PymtDays;
                        theNode.DataGridView[9, intIndex].Value = "";
                        theNode.DataGridView[10, intIndex].Value = objInvoice[i].BillAmt__IM_BillAmt;
                        theNode.DataGridView[11, intIndex].Value = "0";
                        theNode.DataGridView[12, intIndex].Value = objInvoice[i].BillAmt__IM_BillAmt;
                        theNode.DataGridView[13, intIndex].Value = "";
                        theNode.DataGridView[14, intIndex].Value = "";

                        this.treeGridView1.Rows[intIndex].DefaultCellStyle.BackColor = ColorTranslator.FromHtml("#CADFF4");

                        // Interest starts from the bill date, moved forward by the payment days
                        // when there are any; a bill dated day 1 with 30 payment days starts
                        // accruing on day 31.
                        DateTime FromDate = objInvoice[i].Date__IM_Date;

                        if (objInvoice[i].PymtDays__IM_PymtDays > 0)
                        {
                            FromDate = objInvoice[i].Date__IM_Date.AddDays(objInvoice[i].PymtDays__IM_PymtDays);
                        }

                        // The flag compares the bill's net amount with its bill amount: equal
                        // gives "C", a positive net amount otherwise gives "P", anything else "I".
                        // Only "C" changes behaviour, by dropping the open interval at the end of
                        // SubGroup_FillTreeGV.
                        string Flag1 = "";
                        if (objInvoice[i].NetAmt__IM_NetAmt == objInvoice[i].BillAmt__IM_BillAmt)
                        {
                            Flag1 = "C";
                        }
                        else
                        {
                            if (objInvoice[i].NetAmt__IM_NetAmt > 0)
                            {
                                Flag1 = "P";
                            }
                            else
                            {
                                Flag1 = "I";
                            }
                        }
                        SubGroup_FillTreeGV(objInvoice[i].Id__IM_Id, theNode, i, FromDate, Flag1, objInvoice[i].BillAmt__IM_BillAmt);
                    }
                    // This last row takes the interest total; Calculate and printing both treat
                    // the final grid row as this Total row and leave it out of their loops.
                    treeGridView1.Nodes.Add("", "Total", "", "", "", "", "", "", "", "", 0);
                    Calculate();
                    treeGridView1.Focus();
                    // The Total row is always present here, so row 0 exists for the current cell.
                    treeGridView1.CurrentCell = treeGridView1[0, 0];
                    treeGridView1.Rows[treeGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                    treeGridView1.Rows[treeGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Err ~ frminterestBillWise  ~ FillGV :" + ex.Message);
            }

        }
        /// <summary>
        /// Returns the period chosen on the form, unless the last-year box is ticked and the
        /// company INI's Common/Year value is not 1. In that case the first four characters of
        /// Common/Year1 give the start year, characters 5 to 8 of Program.CurrentYear give the end
        /// year, and the range runs from 1 April of the start year to 31 March of the end year. A
        /// Year value that is not a number makes int.Parse throw.
        /// </summary>
        public void GET_Date(ref DateTime dtF, ref DateTime dtT)
        {

            dtF = amPeriod.FromDate;
            dtT = amPeriod.ToDate;
            if (chkshowLastyer.Checked == true)
            {
                int Year = int.Parse(ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year", "F"));
                if (Year == 1)
                {
                    dtF = amPeriod.FromDate;
                    dtT = amPeriod.ToDate;
                }
                else
                {
                    string DtF = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year1", "F");
                    string DtT = Program.CurrentYear;
                    DtF = DtF.Substring(0, 4);
                    DtT = DtT.Substring(5, 4);
                    dtF = System.Convert.ToDateTime(DtF + "-04-01");
                    dtT = System.Convert.ToDateTime(DtT + "-03-31");
                }
            }
        }
        /// <summary>
        /// Adds the child rows for one bill. Each reference entry closes an interval running from
        /// the current start date to the day before the entry's date, and the next interval then
        /// starts on that date. With a start on day 10 and receipts on days 20 and 35, the rows
        /// cover days 10 to 19 (10 days) and 20 to 34 (15 days), and the open interval begins on
        /// day 35. Column 10 holds the balance before each entry and column 12 the balance after
        /// it.
        /// </summary>
        public void SubGroup_FillTreeGV(long InvoiceId, TreeGridNode x, int i, DateTime FromDate, string Flag, double Amount)
        {
            try
            {
                double RetAmt = 0;
                int j = 0, diff = 0;

                List<ABM6_reference.referenceM> objRet = new List<ABM6_reference.referenceM>();
                // Customers are matched with receipt references and suppliers with payment
                // references, following the same combo value FillGV uses.
                int Type = Convert.ToInt32(((AmisysItem)cmbSales.SelectedItem).Value);
                string reftype = "";
                if (Type == 1)
                {
                    reftype = "RCPT";
                }
                else
                {
                    reftype = "PYMT";
                }
                objRet = ObjLedgerDL.Readreference(InvoiceId, reftype);

                // Date1 keeps the original start date for the whole loop, while FromDate moves
                // forward after each counted interval, so the first test below always measures
                // against the bill's own start.
                DateTime Date1 = FromDate;
                //insert data in tree gridview
                for (int k = 0; k < objRet.Count; k++)
                {
                    TreeGridNode childNode = new TreeGridNode();

                    // An entry with no date keeps the period end here, and j stays 0.
                    DateTime ToDate1 = amPeriod.ToDate;
                    j = 0;
                    if (objRet[k].Date__R_Date.ToString() != "")
                    {
                        if (objRet[k].Date__R_Date.ToShortDateString()!= "01/01/0001")
                        {
                            ToDate1 = objRet[k].Date__R_Date;

                            TimeSpan Diff_dates = ToDate1 - Date1;

                            j = Diff_dates.Days;

                            // An entry dated exactly on the bill's original start leaves j at 0
                            // and the interval ending on the entry date, so its row shows zero
                            // days.
                            if (j == 0)
                            {

                            }
                            else
                            {
                                ToDate1 = objRet[k].Date__R_Date.AddDays(-1);
                                Diff_dates = ToDate1 - FromDate;
                                j = Diff_dates.Days;
                                // When the entry falls before the current start, the interval is
                                // measured to the entry date itself. With a start on day 10, an
                                // entry on day 9 gives j = 0 and still gets a row, while an entry
                                // on day 5 gives j = -4 and gets no row.
                                if (j < 0)
                                {
                                    ToDate1 = ToDate1.AddDays(1);
                                    Diff_dates = ToDate1 - FromDate;
                                    j = Diff_dates.Days+1;
                                }
                                else
                                {
                                    j = Diff_dates.Days + 1;
                                }

                            }
                        }
                    }

                    // j is 0 when a reference has no usable date. A zero-day
                    // row still shows the receipt, but it adds no interest.
                    if (j >= 0)
                    {
                        childNode = x.Nodes.Add("", InvoiceId, "1", objRet[k].Type__R_Type.ToString(), objRet[k].Date__R_Date.ToShortDateString(), objRet[k].TotalAmountRcvd, FromDate.ToShortDateString(), ToDate1.ToShortDateString(), j, txtPer.Text, (Amount - RetAmt), objRet[k].Amount__R_Amt, (Amount - RetAmt - objRet[k].Amount__R_Amt), txtPer.Text, "0");

                        // Only an interval with days moves the start forward; after a zero-day row
                        // the next interval starts from the same date.
                        if (j > 0)
                        {
                            FromDate = ToDate1.AddDays(1);
                        }
                        x.Expand();
                        childNode.DefaultCellStyle.BackColor = ColorTranslator.FromHtml("#E4EFFA");
                    }
                    // The entry's amount is taken off the balance even when no row was added for
                    // it, so later rows and the open interval show what is still owed.
                    RetAmt = RetAmt + objRet[k].Amount__R_Amt;
                    diff = k;

                }
                 // Bills other than "C" get a final open interval from the current start to the
                 // period end, counted inclusively and never below 0 days, carrying the balance
                 // left after all entries.
                 if (Flag != "C")
                {
                    TimeSpan Diff_dates = amPeriod.ToDate - FromDate;
                    j = 0;
                    j = Math.Max(0, Diff_dates.Days + 1);
                    TreeGridNode childNode = new TreeGridNode();
                    childNode = x.Nodes.Add("", InvoiceId, "1", "", "", "0", FromDate.ToShortDateString(), amPeriod.ToDate.ToShortDateString(), j, txtPer.Text, (Amount - RetAmt), 0, (Amount - RetAmt), txtPer.Text, "0");
                    x.Expand();
                    childNode.DefaultCellStyle.BackColor = ColorTranslator.FromHtml("#E4EFFA");
                }
            }
            catch (Exception e)
            {
                string str = "Err ~ frmTrialBalance ~ SubGroup_FillTreeGV() : " + e.Message + " Source : " +
                    e.Source;
                MessageBox.Show(str);
            }
        }
        private void btnCalculator_Click(object sender, EventArgs e)
        {
            Calculate();
        }
        /// <summary>
        /// Fills the interest column from the current rate text and writes the total into the final
        /// row. It assumes the final grid row is the Total row from FillGV; on an empty grid the
        /// indexing throws and the catch shows the error. Printing reads column 14 as it was left
        /// here, so a rate changed after the last run is not reflected until this runs again.
        /// </summary>
        public void Calculate()
        {
            try
            {
                int i;
                int TotRow = treeGridView1.Rows.Count - 1;
                // Moving the current cell onto each row and expanding any parent with children
                // makes sure child rows are displayed before they are read by index.
                for (i = 0; i < TotRow; i++)
                {
                    treeGridView1.CurrentCell = treeGridView1.Rows[i].Cells[0];
                    TreeGridNode theNode = new TreeGridNode();
                    theNode = this.treeGridView1.CurrentRow;
                    if (theNode.Nodes.Count > 0)
                    {
                        theNode.Expand();
                    }
                }

                double TotDr_Amt = 0;
                for (i = 0; i < TotRow; i++)
                {
                    string intR = "";
                    intR = treeGridView1[2, i].Value.ToString();
                    // Only level 1 rows, the intervals added by SubGroup_FillTreeGV, get interest;
                    // level 0 bill rows and the Total row are left out.
                    if (intR == "1")
                    {
                        double Chrg10Amt = 0;
                        double ChrgRate = 0;
                        // An empty rate box gives a rate of 0, so every interval comes out as 0
                        // interest.
                        if (txtPer.Text.Length > 0)
                        {
                            ChrgRate = double.Parse(txtPer.Text.ToString());
                        }

                        double BillAmt = double.Parse(treeGridView1[10, i].Value.ToString());
                        double Days = double.Parse(treeGridView1[8, i].Value.ToString());

                        // Simple interest on the balance in column 10 for the days in column 8 on
                        // a 365-day year: 10000 at 12 for 30 days is 10000 * 12 * 30 / 36500 =
                        // 98.63 after rounding to two places.
                        Chrg10Amt = (BillAmt * ChrgRate * Days) / (365 * 100);
                        Chrg10Amt = Math.Round(Chrg10Amt, 2);
                        treeGridView1[14, i].Value = Chrg10Amt.ToString();
                        treeGridView1[14, i].Style.ForeColor = Color.Maroon;
                        treeGridView1[14, i].Style.Font = new System.Drawing.Font("Calibri", 8, FontStyle.Bold);
                        if (treeGridView1[2, i].Value.ToString() == "1")
                            treeGridView1[9, i].Value = txtPer.Text.ToString();
                        else
                        {
                            treeGridView1[9, i].Value = "";
                        }

                        treeGridView1[9, i].Style.Font = new System.Drawing.Font("Calibri", 8, FontStyle.Bold);
                        treeGridView1[8, i].Style.Font = new System.Drawing.Font("Calibri", 8, FontStyle.Bold);
                        treeGridView1[10, i].Style.Font = new System.Drawing.Font("Calibri", 8, FontStyle.Bold);
                        TotDr_Amt = TotDr_Amt + Chrg10Amt;

                    }
                }
                // The total is the sum of the rounded row amounts, written to column 14 of the
                // last row along with the "Total" label in column 3.
                treeGridView1[14, TotRow].Value = TotDr_Amt.ToString();
                treeGridView1[14, TotRow].Style.Font = new System.Drawing.Font("Calibri", 10, FontStyle.Bold);
                treeGridView1[14, TotRow].Style.ForeColor = Color.Maroon;
                treeGridView1[3, TotRow].Value = "Total";
                treeGridView1[3, TotRow].Style.Font = new System.Drawing.Font("Calibri", 10, FontStyle.Bold);
                treeGridView1[3, TotRow].Style.ForeColor = Color.Maroon;
            }
            catch (Exception Ex)
            {
                MessageBox.Show("Err ~ frminterestBilWise ~ btnCalculator_Click  :" + Ex.Message);
            }
        }

        /// <summary>
        /// Runs when the account list pops up: it places the list relative to the work area and
        /// loads accounts from the customer or supplier group chosen in the combo, so the list
        /// always matches the current side.
        /// </summary>
        private void AlstAccName_ShowList()
        {
            try
            {
                AlstAccName.X_Axis = gbWork.Location.X + 540;
                AlstAccName.Y_Axis = gbWork.Location.Y - 10;
                AlstAccName.W_Width = 300;
                AlstAccName.H_Height = 350;
                string GrpNo = "";
                int Flag = Convert.ToInt32(((AmisysItem)cmbSales.SelectedItem).Value);
                if (Flag == 1)
                {
                    GrpNo = Program.oGlobal.GrpCustomer.ToString();
                }
                else
                {
                    GrpNo = Program.oGlobal.GrpSupplier.ToString();
                }

                // The list is fetched again on every opening, which pairs with the selection
                // change below clearing it.
                AlstAccName.Items = Program.ObjAccountDL.GetAccountListByGroupNo(GrpNo);
            }
            catch (Exception ex)
            {
                string str = "Err ~ frmLedgreReport ~ AlstAccName_ShowList() : " + ex.Message + " Source : " +
                    ex.Source;
                MessageBox.Show(str);
            }
        }
        /// <summary>
        /// Choosing an account reloads the grid straight away with the current period and side.
        /// </summary>
        private void AlstAccName_SelIndexChanged()
        {
            FillGV();
        }

        private void amPeriod_PeriodChanged()
        {

        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            treeGridView1.Rows.Clear();
            Close();
        }
        /// <summary>
        /// Lets through only the digits 0 to 9, backspace and the full stop, so the rate box holds
        /// a decimal number for Calculate to parse.
        /// </summary>
        private void txtPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            // allows numeric values
            if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8) && (e.KeyChar != 46)) //Allow '.'
            {
                e.Handled = true;
                return;
            }
            else
            {
                e.Handled = false;
            }
        }

        private void label2_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Switching between customer and supplier drops the loaded list and the chosen account;
        /// with SelId back at 0, FillGV does nothing and the Filter button asks for an account.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            AlstAccName.Items.Clear();
            AlstAccName.SelText = "";
            AlstAccName.SelId = 0;
        }

        /// <summary>
        /// Prints the statement: it needs more than the Total row and a non-empty rate, and
        /// otherwise warns and moves focus to the rate box.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                List<rpt_invoice> objData= new List<rpt_invoice>();
                if (treeGridView1.Rows.Count > 1 && txtPer.Text != "")
                {

                    // The report table is cleared through the data layer with key 0 before this
                    // run's rows are saved.
                    ObjChallanDL.Delete_rpt_invoice(0);
                    int i;
                    int TotRow = treeGridView1.Rows.Count - 1;
                    for (i = 0; i < TotRow; i++)
                    {
                        treeGridView1.CurrentCell = treeGridView1.Rows[i].Cells[0];
                        TreeGridNode theNode = new TreeGridNode();
                        theNode = this.treeGridView1.CurrentRow;
                        if (theNode.Nodes.Count > 0)
                        {
                            theNode.Expand();
                        }
                    }
                    // Every row except the final Total row becomes one rpt_invoice record in grid
                    // order, bill rows and interval rows alike, numbered from 1. Blank cells leave
                    // the matching field at its default; columns 0 to 3 are read without a null
                    // test. Column 13 is not copied, and the interest in column 14 goes into the
                    // bill amount field.
                    for (i = 0; i < treeGridView1.Rows.Count - 1; i++)
                    {
                        rpt_invoice obj = new rpt_invoice();
                        //SrNo,InvoiceNumber, Id, InvNo, Type, MfgDate,Chrg1Amt, DeliverDate, Date, PymtDays, Rate, Chrg2Amt, Chrg3Amt, Chrg4Amt
                        obj.MacId__IM_MacId = Program.oGlobal.MacId;
                        obj.SrNo__IT_SrNo = i + 1;
                        obj.InvoiceNumber__IM_InvoiceNo = treeGridView1[0, i].Value.ToString();
                        obj.Id__IM_Id = Convert.ToInt64(treeGridView1[1, i].Value.ToString());
                        obj.InvNo__IM_InvNo = int.Parse(treeGridView1[2, i].Value.ToString());
                        obj.Type__IM_Type = treeGridView1[3, i].Value.ToString();
                        if (treeGridView1[4, i].Value != null && treeGridView1[4, i].Value.ToString() != "") { obj.MfgDate__IT_MfgDate = Convert.ToDateTime(treeGridView1[4, i].Value.ToString()); }
                        if (treeGridView1[5, i].Value != null && treeGridView1[5, i].Value.ToString() != "") { obj.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(treeGridView1[5, i].Value.ToString()); }
                        if (treeGridView1[6, i].Value != null && treeGridView1[6, i].Value.ToString() != "") { obj.DeliverDate__IM_DeliverDate = Convert.ToDateTime(treeGridView1[6, i].Value.ToString()); }
                        if (treeGridView1[7, i].Value != null && treeGridView1[7, i].Value.ToString() != "") { obj.Date__IM_Date = Convert.ToDateTime(treeGridView1[7, i].Value.ToString()); }
                        if (treeGridView1[8, i].Value != null && treeGridView1[8, i].Value.ToString() != "") { obj.PymtDays__IM_PymtDays = int.Parse(treeGridView1[8, i].Value.ToString()); }
                        if (treeGridView1[9, i].Value != null && treeGridView1[9, i].Value.ToString() != "") { obj.Rate__IT_Rate = double.Parse(treeGridView1[9, i].Value.ToString()); }
                        if (treeGridView1[10, i].Value != null && treeGridView1[10, i].Value.ToString() != "") { obj.Chrg2Amt__IM_Chrg2Amt = double.Parse(treeGridView1[10, i].Value.ToString()); }
                        if (treeGridView1[11, i].Value != null && treeGridView1[11, i].Value.ToString() != "") { obj.Chrg3Amt__IM_Chrg3Amt = double.Parse(treeGridView1[11, i].Value.ToString()); }
                        if (treeGridView1[12, i].Value != null && treeGridView1[12, i].Value.ToString() != "") { obj.Chrg4Amt__IM_Chrg4Amt = double.Parse(treeGridView1[12, i].Value.ToString()); }
                        if (treeGridView1[14, i].Value != null && treeGridView1[14, i].Value.ToString() != "") { obj.BillAmt__IM_BillAmt = double.Parse(treeGridView1[14, i].Value.ToString()); }
                        obj.CustomerName__IM_CustName = AlstAccName.SelText;
                        obj.From__IM_From = amPeriod.FromDate.ToShortDateString();
                        obj.To__IM_To = amPeriod.ToDate.ToShortDateString();
                        obj.Visible__IM_Visible = 'Y';
                        objData.Add(obj);
                    }
                    // The saved rows are stamped with this machine's MacId, and the viewer is
                    // given the same MacId as its first parameter value.
                    ObjChallanDL.SaveTo_rpt_invoiceForIntrestCalc(objData);
                    ABM_6.Reports.Master.rptViewerCustomer ABC = new Reports.Master.rptViewerCustomer();
                    ABC.ReportName = "interestbillWise.rpt";
                    ABC.ReportPath = Program.oGlobal.RptPath;
                    ABC.ParameterFieldCount = 3;
                    ABC.item[0] = Program.oGlobal.MacId.ToString();
                    ABC.Show();

                }
                else
                {
                    MessageBox.Show("Enter First Rate...", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPer.Focus();
                    return;
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show("Err ~ frminterserBillWise" + Ex.Message);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Closing resets the program-wide selected customer, item, supplier and agent ids and
        /// stores a new form instance in the program's reference for this screen, so that reference
        /// no longer points at the closed form.
        /// </summary>
        private void frminterestBillWise_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZInterestCalculatorBillWise = new frminterestBillWise();
        }

        /// <summary>
        /// Ticking or clearing the last-year box resets the period to month-wise with all months
        /// and reloads; any exception raised here is ignored. The designer sets this box to not
        /// visible.
        /// </summary>
        private void chkshowLastyer_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                amPeriod.Period = "MONTHWISE";
                amPeriod.Month = "-------All-------";
                FillGV();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The Filter button refuses to run without an account; otherwise it reloads the grid the
        /// same way choosing an account does.
        /// </summary>
        private void BtnOk_Click(object sender, EventArgs e)
        {
            if (AlstAccName.SelId == 0)
            {
                MessageBox.Show("Please Select AccountName");
            }
            else AlstAccName_SelIndexChanged();
        }

     
    }
}
