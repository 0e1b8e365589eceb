/*
 * Lists agency receipt vouchers in a grid, filtered by date range, cash/bank account, customer,
 * voucher number range and user, and lets the user edit, delete or print them. Each activation
 * does one of two things. It either rebuilds everything (columns, filter combos, then FillGV), or,
 * when an edit has left GvId and intRow set, it refreshes only that one row through
 * Update_Fill_GridView. Calculate_BillTotal treats the grid's last row as a totals row and
 * rewrites it after every fill, update, delete and search, and the selection loops stop before
 * that row. Selection is kept as 0/1 values in checkbox column 0. The FilterFlag field stops combo
 * change events from reloading the grid while the filters are still being filled.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using ABM6_Voucher.DataLayer;
using Weldano;

namespace ABM_6.Forms.Voucher
{
    public partial class frmReceiptAgencyList : Form
    {
        public DateTime SDate;
        public DateTime EDate;
        /// <summary>
        /// Set by FillGV to the From and To dates of amPeriod as yyyy-MM-dd text, which is the form
        /// passed to ReadAllAgency.
        /// </summary>
        public string strSDate;
        public string strEDate;
        /// <summary>
        /// Grid index of the row being edited, deleted or printed. The edit and delete handlers,
        /// Get_Selected_Invoices and Print_Report set it. Together with GvId it makes the next
        /// Activated refresh only this row instead of rebuilding the list.
        /// </summary>
        public int intRow;
        /// <summary>
        /// Voucher Id of the chosen row, read from column 2. While it is above zero, Activated
        /// calls Update_Fill_GridView and then sets it back to 0. DELETE_Function clears it as
        /// well.
        /// </summary>
        public long GvId;
        private string LogMessage;
        /// <summary>
        /// Checkbox column that AddColumns adds as column 0. The same instance is added again on
        /// each rebuild after Columns.Clear has removed it. Its cell values are the 0/1 selection
        /// flags read by print, edit and delete.
        /// </summary>
        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        /// <summary>
        /// Receipt data access object, created once per form instance from the global company
        /// object and Program.oGlobal.
        /// </summary>
        ReceiptAgencyDL ObjReceiptAgencyDL = new ReceiptAgencyDL(Program.MyCmp2, Program.oGlobal);
        public string SaveFlag = "Edit";

        /// <summary>
        /// "F" while Activated is filling the combos and loading the grid, "T" afterwards. The
        /// filter-change handlers reload only on "T". Because of this, setting the combo text in
        /// Fill_CashBankCombo and Fill_ComboUser does not start extra loads before the first
        /// explicit FillGV.
        /// </summary>
        private string FilterFlag = "F";
        /// <summary>
        /// Initializes a new instance of the frmReceiptAgencyList class.
        /// </summary>
        public frmReceiptAgencyList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adds the Columns to Grid
        /// </summary>
        public void AddColumns()
        {
            try
            {
                // Rows are cleared before columns so the grid is fully empty. Ochk is added first
                // so the selection checkbox sits at index 0, ahead of the columns that
                // SetGridViewList adds for the ReceiptAgencyList layout.
                this.dataGridView1.Rows.Clear();
                this.dataGridView1.Columns.Clear();
                this.dataGridView1.Columns.Add(Ochk);
                this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                Weldano.AmiGridView.SetGridViewList("ReceiptAgencyList", ref this.dataGridView1);
                // Column 21 holds the bill number written by FillGV. Setting its width needs the
                // layout to supply at least 22 columns in all; otherwise the index throws, and the
                // catch shows and logs the message.
                this.dataGridView1.Columns[21].Width = 300;
            }
            catch (Exception Ex)
            {
                // Every handler in this form builds the same text: the form name, the current
                // method name taken by reflection, then the exception message and source. The text
                // is shown in a message box and written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void SetGv()
        {
            try
            {
                // Only changes how the grid looks: white rows alternating with pink, blue
                // selection with white text, and full-row selection. It touches no columns or
                // data, so it can run before or after AddColumns.
                dataGridView1.BorderStyle = BorderStyle.Fixed3D;
                dataGridView1.RowsDefaultCellStyle.BackColor = System.Drawing.Color.White;
                this.dataGridView1.AlternatingRowsDefaultCellStyle.BackColor = System.Drawing.Color.Pink;
                this.dataGridView1.RowsDefaultCellStyle.SelectionBackColor = System.Drawing.Color.Blue;
                this.dataGridView1.RowsDefaultCellStyle.SelectionForeColor = System.Drawing.Color.White;
                this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the Grid
        /// </summary>
        public void FillGV(long Id)
        {
            // Rebuilds the rows from the current state of the filter controls: the period from
            // amPeriod, the user, the voucher number range, the customer and the cash/bank
            // account. It queries ReadAllAgency once and writes one grid row per receipt.
            dataGridView1.Rows.Clear();
            try
            {
                double CashBankAmt = 0, CashAmt = 0, Account2Amt = 0, Account3Amt = 0, Account4Amt = 0, Account5Amt = 0, Account6Amt = 0, Account7Amt = 0, CustomerAmount = 0;

                int n = 0;
                dataGridView1.Rows.Clear();
                List<ABM6_Voucher.Receipt> ObjLst = new List<ABM6_Voucher.Receipt>();
                strSDate = amPeriod.FromDate.ToString("yyyy-MM-dd");
                strEDate = amPeriod.ToDate.ToString("yyyy-MM-dd");
                string sFrmNo = "0", sToNo = "0", sFrmNo1 = "", sToNo2 = "";
                long  User = 0;
                // The first CmbUser item is the "User" entry with value 0, so User stays 0 unless
                // a real user is chosen. For any other text the cast requires SelectedItem to be
                // an AmisysItem.
                if (this.CmbUser.Text != "User")
                {
                    User = ((Weldano.AmisysItem)this.CmbUser.SelectedItem).Value;
                }
                // An empty box sends empty strings for both ends. Otherwise the text is split at
                // the first '-'. For example, "120-105" gives 120 and 105, which are swapped to
                // 105 and 120. "-50" keeps the start at "0" and gives 0 to 50. Text without '-',
                // such as "77", uses 77 for both ends.
                if (txtInvNo.Text.ToString() != "")
                {
                    string InvNo = txtInvNo.Text.ToString();
                    if (InvNo.Contains("-"))
                    {
                        int m = InvNo.Length;
                        n = InvNo.IndexOf("-");
                        // A leading '-' makes n zero, so the start keeps its default "0".
                        if (n > 0)
                            sFrmNo = InvNo.Substring(0, n);
                        // When '-' is the last character, m equals n + 1 and the end keeps its
                        // default "0". For "50-" that gives 50 and 0, which the swap below turns
                        // into 0 to 50.
                        if (m != n + 1)
                            sToNo = InvNo.Substring(n + 1);
                        string s1 = "";
                        // The swap makes sure the lower number is always the start of the range
                        // passed on.
                        if (long.Parse(sFrmNo) > long.Parse(sToNo))
                        {
                            s1 = sFrmNo;
                            sFrmNo = sToNo;
                            sToNo = s1;
                        }
                        // Each numeric end is turned into a voucher number string by the data
                        // layer before the query, so both ends are always sent in that form.
                        sFrmNo1 = ObjReceiptAgencyDL.GetVoucherNumber(long.Parse(sFrmNo));
                        sToNo2 = ObjReceiptAgencyDL.GetVoucherNumber(long.Parse(sToNo));

                    }
                    else
                    {
                        sFrmNo = txtInvNo.Text;
                        sToNo = txtInvNo.Text;
                        sFrmNo1 = ObjReceiptAgencyDL.GetVoucherNumber(long.Parse(sFrmNo));
                        sToNo2 = ObjReceiptAgencyDL.GetVoucherNumber(long.Parse(sToNo));
                    }
                }
                else
                {
                    sFrmNo1 = "";
                    sToNo2 = "";
                }
                // SelId is 0 until a customer is picked from the list. The cash/bank combo must
                // have a selected AmisysItem here; Fill_CashBankCombo makes sure it does by
                // selecting "---All---" (value 0).
                int CustomerId = alstCustomer.SelId;
                int intCashBank = int.Parse(((AmisysItem)cmbCashBank.SelectedItem).Value.ToString());
                ObjLst = ObjReceiptAgencyDL.ReadAllAgency(strSDate, strEDate, intCashBank, CustomerId, sFrmNo1, sToNo2, User);
                // Each receipt fills one row. Column 0 starts unticked, column 1 holds the serial
                // number with the voucher Id as its tooltip, and column 2 holds the voucher Id
                // that edit, delete and print read back. Columns 7 and 8 are not written here.
                for (n = 0; n < ObjLst.Count; n++)
                {
                    dataGridView1.Rows.Add();
                    dataGridView1[0, n].Value = 0;
                    dataGridView1[1, n].Value = n + 1;
                    dataGridView1[2, n].Value = Convert.ToInt64(ObjLst[n].ID__V_Id.ToString());
                    dataGridView1.Rows[n].Cells[1].ToolTipText = ObjLst[n].ID__V_Id.ToString();
                    dataGridView1[3, n].Value = ObjLst[n].VoucherDate__V_Date.ToShortDateString();
                    dataGridView1[4, n].Value = ObjLst[n].VchNo__V_VchNo.ToString();
                    dataGridView1[5, n].Value = ObjLst[n].CustomerAccountId.ToString(); 
                    dataGridView1[6, n].Value = ObjLst[n].CustomerAccountName;
                    dataGridView1[9, n].Value = ObjLst[n].CashBankAccountId.ToString();
                    dataGridView1[10, n].Value = ObjLst[n].CashBankAccountName;
                    dataGridView1[11, n].Value = ObjLst[n].CashBankAmount;
                    if (this.dataGridView1[11, n].Value != null && this.dataGridView1[11, n].Value.ToString() != "")
                    {
                        CashBankAmt = CashBankAmt + Convert.ToDouble(this.dataGridView1[11, n].Value.ToString());
                    }
                    dataGridView1[12, n].Value = ObjLst[n].CashAmt;
                    if (this.dataGridView1[12, n].Value != null && this.dataGridView1[12, n].Value.ToString() != "")
                    {
                        CashAmt = CashAmt + Convert.ToDouble(this.dataGridView1[12, n].Value.ToString());
                    }
                    dataGridView1[13, n].Value = ObjLst[n].Account2Amt;
                    if (this.dataGridView1[13, n].Value != null && this.dataGridView1[13, n].Value.ToString() != "")
                    {
                       Account2Amt = Account2Amt + Convert.ToDouble(this.dataGridView1[13, n].Value.ToString());
                    }
                    dataGridView1[14, n].Value = ObjLst[n].Account3Amt;
                    if (this.dataGridView1[14, n].Value != null && this.dataGridView1[14, n].Value.ToString() != "")
                    {
                        Account3Amt = Account3Amt + Convert.ToDouble(this.dataGridView1[14, n].Value.ToString());
                    }
                    dataGridView1[15, n].Value = ObjLst[n].Account4Amt;
                    if (this.dataGridView1[15, n].Value != null && this.dataGridView1[15, n].Value.ToString() != "")
                    {
                        Account4Amt = Account4Amt + Convert.ToDouble(this.dataGridView1[15, n].Value.ToString());
                    }
                    dataGridView1[16, n].Value = ObjLst[n].Account5Amt;
                    if (this.dataGridView1[16, n].Value != null && this.dataGridView1[16, n].Value.ToString() != "")
                    {
                        Account5Amt = Account5Amt + Convert.ToDouble(this.dataGridView1[16, n].Value.ToString());
                    }
                    dataGridView1[17, n].Value = ObjLst[n].Account6Amt;
                    if (this.dataGridView1[17, n].Value != null && this.dataGridView1[17, n].Value.ToString() != "")
                    {
                        Account6Amt = Account6Amt + Convert.ToDouble(this.dataGridView1[17, n].Value.ToString());
                    }
                    dataGridView1[18, n].Value = ObjLst[n].Account7Amt;
                    if (this.dataGridView1[18, n].Value != null && this.dataGridView1[18, n].Value.ToString() != "")
                    {
                        Account7Amt = Account7Amt + Convert.ToDouble(this.dataGridView1[18, n].Value.ToString());
                    }
                    // The customer amount is stored as text, while the other amounts are stored as
                    // numbers. Calculate_BillTotal parses every amount through ToString, so both
                    // forms add up the same way.
                    dataGridView1[19, n].Value = ObjLst[n].CustomerAmount.ToString(); 
                    if (this.dataGridView1[19, n].Value != null && this.dataGridView1[19, n].Value.ToString() != "")
                    {
                        CustomerAmount = CustomerAmount + Convert.ToDouble(this.dataGridView1[19, n].Value.ToString());
                    }
                    dataGridView1[20, n].Value = ObjLst[n].Remarks__V_Remarks.ToString();
                    // Column 21 is the bill number that Print_Report checks to choose how each
                    // receipt is staged for the report.
                    dataGridView1[21, n].Value = ObjLst[n].Invno.ToString();
                }
                // Calculate_BillTotal uses the grid's last row as the totals row and overwrites
                // its columns 4 and 11–19.
                Calculate_BillTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the Combo User
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                // Rebuilt on each full refresh. The "User" item with value 0 comes first, then one
                // item per entry of Program.lstUser with its name and Id. Selecting the first item
                // by its text keeps FillGV's "User" check true, so no user filter is applied.
                this.CmbUser.Items.Clear();
                this.CmbUser.Items.Add(new AmisysItem("User", 0));
                if (Program.lstUser.Count > 0)
                {
                    for (int i = 0; i < Program.lstUser.Count; i++)
                    {
                        this.CmbUser.Items.Add(new AmisysItem(Program.lstUser[i].User__UM_User.ToString(), Program.lstUser[i].ID__UM_Id));
                    }
                }
                this.CmbUser.Text = this.CmbUser.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Handles the Load event of the frmReceiptAgencyList control.
        /// </summary>
        private void frmReceiptAgencyList_Load(object sender, EventArgs e)
        {
            try
            {
                // Applies the theme and the current user's rights and logs start and end. The grid
                // itself is loaded in Activated, not here.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the Grid Total
        /// </summary>
        public void Calculate_BillTotal()
        {
            // Any exception, for example a non-numeric amount or an empty grid where nRowCount is
            // -1, ends this method silently with no message or log.
            try
            {
                int nRowCount = 0, n = 0;
                // nRowCount leaves out the last row, which receives the totals. With 5 rows, rows
                // 0–3 are summed. Row 4 gets "Total" in column 4 and the sums in columns 11–19.
                nRowCount = dataGridView1.Rows.Count - 1;
                double CashBankAmt = 0, CashAmt = 0, Account2Amt = 0, Account3Amt = 0, Account4Amt = 0, Account5Amt = 0, Account6Amt = 0, Account7Amt = 0, CustomerAmount = 0;
                for (int i = 0; i < nRowCount; i++)
                {
                    // Rows hidden by the search are skipped, and visible rows get serial numbers
                    // from 1 again. If row 1 of rows 0–3 is hidden, rows 0, 2 and 3 get 1, 2 and
                    // 3. This pass also unticks every visible row.
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        dataGridView1[0, i].Value = 0;
                        dataGridView1[1, i].Value = (n + 1);
                        // A null cell counts as zero. Any other value must parse as a double, or
                        // the whole method stops before the totals row is written.
                        if (this.dataGridView1[11, i].Value != null)
                        {
                            CashBankAmt = CashBankAmt + double.Parse(this.dataGridView1[11, i].Value.ToString());
                        }

                        if (this.dataGridView1[12, i].Value != null)
                        {
                            CashAmt = CashAmt + double.Parse(this.dataGridView1[12, i].Value.ToString());
                        }

                        if (this.dataGridView1[13, i].Value != null)
                        {
                            Account2Amt = Account2Amt + double.Parse(this.dataGridView1[13, i].Value.ToString());
                        }

                        if (this.dataGridView1[14, i].Value != null)
                        {
                            Account3Amt = Account3Amt + double.Parse(this.dataGridView1[14, i].Value.ToString());
                        }
                        if (this.dataGridView1[15, i].Value != null)
                        {
                            Account4Amt = Account4Amt + double.Parse(this.dataGridView1[15, i].Value.ToString());
                        }
                        if (this.dataGridView1[16, i].Value != null)
                        {
                            Account5Amt = Account5Amt + double.Parse(this.dataGridView1[16, i].Value.ToString());
                        }
                        if (this.dataGridView1[17, i].Value != null)
                        {
                            Account6Amt = Account6Amt + double.Parse(this.dataGridView1[17, i].Value.ToString());
                        }
                        if (this.dataGridView1[18, i].Value != null)
                        {
                            Account7Amt = Account7Amt + double.Parse(this.dataGridView1[18, i].Value.ToString());
                        }
                        if (this.dataGridView1[19, i].Value != null)
                        {
                            CustomerAmount = CustomerAmount + double.Parse(this.dataGridView1[19, i].Value.ToString());
                        }
                        n = n + 1;
                    }
                }
                dataGridView1[4, nRowCount].Value = "Total";
                dataGridView1[11, nRowCount].Value = CashBankAmt;
                dataGridView1[12, nRowCount].Value = CashAmt;
                dataGridView1[13, nRowCount].Value = Account2Amt;
                dataGridView1[14, nRowCount].Value = Account3Amt;
                dataGridView1[15, nRowCount].Value = Account4Amt;
                dataGridView1[16, nRowCount].Value = Account5Amt;
                dataGridView1[17, nRowCount].Value = Account6Amt;
                dataGridView1[18, nRowCount].Value = Account7Amt;
                dataGridView1[19, nRowCount].Value = CustomerAmount;
                // The totals row gets the program-wide last-row colours so it stands apart from
                // the receipt rows.
                dataGridView1.Rows[nRowCount].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Handles the PeriodChanged event of the amPeriod control.
        /// </summary>
        private void amPeriod_PeriodChanged()
        {
            try
            {
                // Reloads the list when the period changes, but only after the initial load in
                // Activated has set FilterFlag to "T".
                if (FilterFlag == "T") FillGV(0);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the cash Bank Combo
        /// </summary>
        public void Fill_CashBankCombo()
        {
            try
            {
                List<AmisysItem> lstCashBank = new List<AmisysItem>();
                // The bank and cash group numbers are joined with a comma, so groups 7 and 9 give
                // "7,9". One call then returns the accounts of both groups in a single list.
                lstCashBank = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString());
                this.cmbCashBank.Items.Clear();
                this.cmbCashBank.Items.Add(new AmisysItem("---All---", 0));
                if (lstCashBank.Count > 0)
                {
                    for (int i = 0; i < lstCashBank.Count; i++)
                    {
                        this.cmbCashBank.Items.Add(lstCashBank[i]);
                    }
                }
                // The default is chosen even when no account exists, so the combo always has a
                // selection for the cast in FillGV.
                this.cmbCashBank.Text = cmbCashBank.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Handles the Click event of the btnEdit control.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int intSelRecs = 0;
                // When CurrentRowFlag is "T", the record comes from the ticked checkboxes, and
                // exactly one row must be ticked; Get_Selected_Invoices also sets intRow and GvId.
                // Otherwise the grid's current row is used.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    // With zero or several ticked rows, every tick is cleared and the focus goes
                    // back to column 0 of the current row before returning.
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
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
                    {
                        return;
                    }
                    // The last row is the totals row and has no voucher behind it, so the handler
                    // stops when it is current.
                    if (!(dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index))
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1[2, intRow].Value.ToString());
                    }
                    else { return; }
                }
                // Both branches have set intRow by this point, so the voucher number read here
                // belongs to the row being edited.
                string strVchNo = dataGridView1[4, intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  VchNo : " + strVchNo);
                // The edit form opens as an MDI child of the same parent, in edit mode for GvId.
                // Fill_ControlsWithData runs after Show, which loads the form first. GvId and
                // intRow stay set, so when this list is activated again it refreshes only that
                // row.
                frmReceiptAgencyNew ObjfrmReceiptNew = new frmReceiptAgencyNew();
                ObjfrmReceiptNew.SaveFlag = "Edit";
                ObjfrmReceiptNew.ReceiptId = GvId;
                ObjfrmReceiptNew.MdiParent = this.MdiParent;
                ObjfrmReceiptNew.Show();
                ObjfrmReceiptNew.Fill_ControlsWithData();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Handles the Click event of the btnDelete control.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int intSelRecs = 0;
                // The record is chosen the same way as in btnEdit_Click: one ticked row when
                // CurrentRowFlag is "T", otherwise the current row, and never the totals row.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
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
                    {
                        return;
                    }
                    if (!(dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index))
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1[2, intRow].Value.ToString());
                    }
                    else { return; }
                }
                // Only Yes deletes. No is only written to the log.
                DialogResult dr = MessageBox.Show("Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (dr)
                {
                    case DialogResult.Yes:
                        DELETE_Function();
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

        /// <summary>
        /// Function use to Delete the Record
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                // Deletes voucher GvId through the data layer, then removes grid row intRow and
                // recalculates the totals, so intRow must still be the index of that voucher's
                // row. If Delete throws, the row stays in the grid and GvId keeps its value.
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                this.ObjReceiptAgencyDL.Delete(GvId);
                this.dataGridView1.Rows.RemoveAt(intRow);
                Calculate_BillTotal();
                // Cleared before the message, whose closing activates the list again.
                GvId = 0;
                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the Combo Print
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                // The list has a single option, and btnPrint_Click prints only when the combo text
                // equals it. The list is refilled on every activation, which resets the choice.
                cmbPrintList.Items.Clear();
                this.cmbPrintList.Items.Add("Print");
                this.cmbPrintList.Text = cmbPrintList.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Handles the Activated event of the frmReceiptAgencyList control.
        /// </summary>
        private void frmReceiptAgencyList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                this.CancelButton = btnCancel;
                Fill_ComboPrint();
                // After an edit, intRow and GvId are still set, so only that row is reread from
                // the database. Both are then cleared so the next activation rebuilds the whole
                // list. The early return skips the end-of-method log line.
                if (intRow >= 0 && GvId > 0)
                {
                    Update_Fill_GridView(intRow, GvId);
                    intRow = 0;
                    GvId = 0;
                    return;
                }
                else
                {
                    // Full rebuild. FilterFlag stays "F" while the combos are filled so their
                    // change events do not reload the grid. FillGV then runs once explicitly,
                    // after every filter has a value.
                    FilterFlag = "F";
                    AddColumns();
                    amPeriod.Period = "DATEWISE";
                    // The default range runs from four days before now to one day after now, so
                    // vouchers dated later today are included.
                    amPeriod.FromDate = DateTime.Now.AddDays(-4);
                    amPeriod.ToDate = DateTime.Now.AddDays(1);
                    Fill_CashBankCombo();
                    Fill_ComboUser();
                    FillGV(0);
                    FilterFlag = "T";
                    Program.oGlobal.UserStatus(this, Program.LstUserRights);
                    // The shared context menu is emptied, given Edit, Delete and Print items bound
                    // to this form's handlers, and attached to the grid. Its items therefore
                    // belong to this list until another form replaces them.
                    Program.oGlobal.CMenuStrip.Items.Clear();
                    Program.oGlobal.CMenuStrip.Items.Add("&Edit", Properties.Resources.Edit, btnEdit_Click);
                    Program.oGlobal.CMenuStrip.Items.Add("&Delete", Properties.Resources.Delete, btnDelete_Click);
                    Program.oGlobal.CMenuStrip.Items.Add("&Print", Properties.Resources.Print, btnPrint_Click);
                    dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                    amPeriod.Focus();
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// call for updating the Grid by some vlaue
        /// </summary>

        public void Update_Fill_GridView(int intRow, long Id)
        {
            // The intRow parameter hides the field of the same name. Reads one receipt by Id and
            // rewrites columns 2–6 and 9–21 of that row, the same cells FillGV fills.
            // Calculate_BillTotal then unticks the row, renumbers the serials and recalculates the
            // totals.
            try
            {
                ABM6_Voucher.Receipt ObjRcpt = new ABM6_Voucher.Receipt();
                ObjRcpt = ObjReceiptAgencyDL.Read(Id);
                dataGridView1[2, intRow].Value = Convert.ToInt64(ObjRcpt.ID__V_Id.ToString());
                dataGridView1[3, intRow].Value = ObjRcpt.VoucherDate__V_Date.ToShortDateString();
                dataGridView1[4, intRow].Value = ObjRcpt.VchNo__V_VchNo.ToString();
                dataGridView1[5, intRow].Value = ObjRcpt.CustomerAccountId.ToString(); 
                dataGridView1[6, intRow].Value = ObjRcpt.CustomerAccountName;
                dataGridView1[9, intRow].Value = ObjRcpt.CashBankAccountId.ToString();
                dataGridView1[10, intRow].Value = ObjRcpt.CashBankAccountName;
                dataGridView1[11, intRow].Value = ObjRcpt.CashBankAmount;
                dataGridView1[12, intRow].Value = ObjRcpt.CashAmt;
                dataGridView1[13, intRow].Value = ObjRcpt.Account2Amt;
                dataGridView1[14, intRow].Value = ObjRcpt.Account3Amt;
                dataGridView1[15, intRow].Value = ObjRcpt.Account4Amt;
                dataGridView1[16, intRow].Value = ObjRcpt.Account5Amt;
                dataGridView1[17, intRow].Value = ObjRcpt.Account6Amt;
                dataGridView1[18, intRow].Value = ObjRcpt.Account7Amt;
                dataGridView1[19, intRow].Value = ObjRcpt.CustomerAmount; 
                dataGridView1[20, intRow].Value = ObjRcpt.Remarks__V_Remarks.ToString();
                dataGridView1[21, intRow].Value = ObjRcpt.Invno.ToString();
                Calculate_BillTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Handles the Click event of the btnCancel control.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Handles the KeyPress event of the frmReceiptAgencyList control.
        /// </summary>
        private void frmReceiptAgencyList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // KeyPreview is on, so keys typed in any control of the form reach this handler
                // first. Enter reloads the grid once FilterFlag is "T".
                if (e.KeyChar == (char)(Keys.Escape))
                {
                    this.CancelButton = this.btnCancel;
                }
                if (e.KeyChar == (char)(Keys.Enter))
                {
                    if (FilterFlag == "T") FillGV(0);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the cmbCashBank control.
        /// </summary>
        private void cmbCashBank_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Choosing another cash/bank account reloads the list at once, after the initial
                // load.
                if (FilterFlag == "T") FillGV(0);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Handles the ShowList event of the alstCustomer control.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {
                // Sets the position and size of the popup list, then loads the accounts of the
                // customer group each time the list is opened, so newly added customers appear.
                this.alstCustomer.X_Axis = 350;
                this.alstCustomer.Y_Axis = 250;
                this.alstCustomer.W_Width = 375;
                this.alstCustomer.H_Height = 350;
                this.alstCustomer.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpCustomer.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        ///   Handles the SelIndexChanged event of the alstCustomer control.
        ///  </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                // Reloads on every customer change, without the FilterFlag check that the other
                // filter handlers use.
                FillGV(0);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Handles the Click event of the btnfilter control.
        /// </summary>
        private void btnfilter_Click(object sender, EventArgs e)
        {
            try
            {
                // Reloads with the current filters, such as a voucher number range typed into
                // txtInvNo, once the initial load is done.
                if (FilterFlag == "T") FillGV(0);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Handles the Click event of the chkSelectAll control.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                int inRowCount = 0;
                // Writes 1 or 0 into column 0 of every row except the last one, the totals row.
                // With 4 rows, rows 0–2 change.
                if (chkSelectAll.Checked)
                {
                    inRowCount = dataGridView1.Rows.Count;
                    for (int i = 0; i < inRowCount - 1; i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    inRowCount = dataGridView1.Rows.Count;
                    for (int i = 0; i < inRowCount - 1; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Handles the CellClick event of the dataGridView1 control.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // A click on any cell toggles the tick of its row between 0 and 1. nRow holds the
                // column index and nCol the row index. Clicks on the last row (the totals row) are
                // ignored, and so are rows whose column 0 is null.
                DataGridViewCell c = dataGridView1.CurrentCell;
                Int32 rowCnt = dataGridView1.Rows.Count;
                int nRow = c.ColumnIndex;
                int nCol = c.RowIndex;
                if (nCol == rowCnt - 1)
                { return; }
                if (this.dataGridView1[0, c.RowIndex].Value != null)
                {

                    if (dataGridView1[0, c.RowIndex].Value.ToString() == "1")
                    {
                        dataGridView1[0, c.RowIndex].Value = 0;
                    }
                    else
                    {
                        dataGridView1[0, c.RowIndex].Value = 1;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        ///  Handles the Click event of the btnPrint control.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dgvRow = new DataGridViewRow();
                dgvRow = dataGridView1.CurrentRow;
                string strOprType = this.cmbPrintList.Text.ToString();
                
                // Printing runs only when the print list shows its single "Print" option.
                if (strOprType == "Print")
                {
                    Print_Report();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Function to Print the selected receipts
        /// </summary>
        private void Print_Report()
        {
            try
            {
                // Both staging deletes run first, before the selection is checked, so they happen
                // even when nothing is ticked and the method returns with a message.
                int DeleteRecord = ObjReceiptAgencyDL.Delete_Rpt_reference();
                ObjReceiptAgencyDL.Delete_Fromrpt_vouchers();
                int nRowCount = dataGridView1.Rows.Count;
                List<long> ObjList = new List<long>();
                List<string> ObjBills = new List<string>();
                DataGridViewRow dgvRow = new DataGridViewRow();
                // A current row is needed here. Without one, dgvRow is null and the exception is
                // shown and logged before anything is staged.
                dgvRow = dataGridView1.CurrentRow;
                intRow = dgvRow.Index;
                // 'Y' or 'N', depending on the With Address box, is passed to every insert call
                // below.
                char Address = 'Y';
                if (chkWithAddress.Checked)
                {
                    Address = 'Y';
                }
                else
                {
                    Address = 'N';
                }
                // Collects the Id and bill number of every ticked row. Convert.ToBoolean turns 1
                // into true and 0 or null into false. None of the code in this form ever ticks the
                // totals row.
                for (int i = 0; i < nRowCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        ObjList.Add(long.Parse(dataGridView1[2, i].Value.ToString()));
                        ObjBills.Add(Convert.ToString(dataGridView1[21, i].Value));
                    }
                }
                int n = ObjList.Count;
                if (n == 0)
                {
                    MessageBox.Show("Please Select Any Record To Print", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (n > 0)
                {
                    for (int i = 0; i < n; i++)
                    {
                        long Id = Convert.ToInt64(ObjList[i].ToString());
                        // A receipt against no bill (on account) prints from its voucher rows.
                        if (ObjBills[i] != "")
                            ObjReceiptAgencyDL.InsertData_rpt_vouchers(Id, "RCPT", Address);
                        else
                            ObjReceiptAgencyDL.InsertData_In_RPTVoucherForReceipt(Id, "RCPT", Address);
                    }
                    // The viewer gets the report file name, the report path and MacId as the first
                    // of three parameter values.
                    string rpt = "Receiptagency.Rpt";
                    ABM_6.Reports.Master.rptViewerCustomer objReports = new ABM_6.Reports.Master.rptViewerCustomer();
                    objReports.ReportName = rpt.ToString();
                    objReports.ReportPath = Program.oGlobal.RptPath;
                    objReports.ParameterFieldCount = 3;
                    objReports.item[0] = Program.oGlobal.MacId.ToString();
                    objReports.Show();

                    // Once the viewer is open, the Select All box and every row tick are cleared,
                    // so the next print starts with no selection.
                    chkSelectAll.Checked = false;
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }        
                else
                {
                    MessageBox.Show("select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    dataGridView1.Focus();
                    return;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);   
            } 
        }
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {

        }

        /// <summary>
        /// Handles the KeyPress event of the txtInvNo control.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Digits and Backspace are always accepted. A '-' is accepted only while the text
                // has none, so "12-34" can be typed but a second '-' cannot. Every other key is
                // dropped.
                if(txtInvNo.Text.Contains("-"))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)(Keys.Back))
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)(Keys.Back) && e.KeyChar!='-')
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Handles the Leave event of the txtSerch control.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                // The search runs when focus leaves the box and its text is not the prompt. The
                // totals are then recalculated, so hidden rows drop out of the sums and serial
                // numbers. An empty box is searched first and only then gets the prompt text back.
                if (txtSerch.Text != "type what you looking")
                {
                    AmiGridView.Serch(ref this.dataGridView1, ref this.txtSerch);
                    Calculate_BillTotal();
                }
                if (txtSerch.Text.Length.Equals(0) == true)
                {
                    txtSerch.Text = "type what you looking";
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the CmbUser control.
        /// </summary>
        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Choosing another user reloads the list at once, after the initial load.
                if (FilterFlag == "T") FillGV(0);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Handles the FormClosed event of the frmReceiptAgencyList control.
        /// </summary>
        private void frmReceiptAgencyList_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Resets the global selected customer, item, supplier and agent Ids. It then stores a
            // new form, not yet shown, in Program.frmZReceiptList, so code that uses that field
            // gets a fresh instance instead of the closed one.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZReceiptList = new frmReceiptAgencyList();
        }

        /// <summary>
        /// Counts ticked rows, leaving out the last row, and stops at the second tick. intID and
        /// the intRow field end at the last ticked row examined. Ticks on rows 2 and 5 give
        /// intSelRecs 2, with intID and intRow from row 5. A single tick on row 2 gives 1 and row
        /// 2. With no tick, intID keeps its incoming value and intRow does not change.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                int nRowCount = this.dataGridView1.Rows.Count;
                intSelRecs = 0;
                for (int i = 0; i < nRowCount - 1; i++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value) == true)
                    {
                        intID = long.Parse(this.dataGridView1[2, i].Value.ToString());
                        intSelRecs = intSelRecs + 1;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
