/*
 * Lists payment vouchers in a grid filtered by period, cash or bank account, voucher number or
 * range, supplier, customer, cheque number and user, and lets ticked rows be edited, deleted or
 * printed. Activated drives loading: with no pending row it resets the filters, fills the combos,
 * calls FillGV and only then sets FilterFlag to "T" so filter events start reloading. FillGV and
 * Calculate_BillTotal share fixed column positions (0 tick, 2 voucher id, 4 voucher number, 11–20
 * amounts, 21 order id, 22 invoice number) and treat the last grid row as the totals row. Edit and
 * delete leave intRow and GvId set, so the next activation refreshes just that row.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Weldano;
using ABM_6.Forms.Voucher;
using ABM_6.Forms.Invoice;
using System.Reflection;
using ABM_6.Reports.Master;

namespace ABM_6.Forms.Voucher {
    public partial class frmPaymentBRIBERIOList : Form {
        public DateTime SDate;
        public DateTime EDate;
        /// <summary>
        /// Period bounds as four-digit-year, month, day text; FillGV rewrites both from amPeriod on
        /// every reload and passes them to the data layer as the date filter.
        /// </summary>
        public string strSDate;
        public string strEDate;
        /// <summary>
        /// Grid row index of the record last picked for edit or delete. The edit and delete
        /// handlers, Get_Selected_Invoices and PrintPaymentSlip set it; DELETE_Function and
        /// Activated put it back to 0. Activated reads it together with GvId to decide between a
        /// one-row refresh and a full reload.
        /// </summary>
        public int intRow;
        /// <summary>
        /// Voucher id (column 2) of the picked row. While it is above zero, the next Activated
        /// refreshes row intRow from the database instead of rebuilding the grid. It also stays set
        /// when an edit is refused or a delete is answered No, so that row is refreshed on the next
        /// activation too.
        /// </summary>
        public long GvId;
        /// <summary>
        /// Holds the text that every catch block shows and writes to the exception log;
        /// DELETE_Function also reuses it for its success message.
        /// </summary>
        private string LogMessage;
        /// <summary>
        /// "F" while Activated is filling combos and the grid, "T" afterwards. The filter handlers
        /// reload only when it is "T", so selecting the first item of cmbCashBank and CmbUser
        /// during setup does not start extra FillGV calls.
        /// </summary>
        private string FilterFlag = "F";
        public string SaveFlag = "Edit";
        /// <summary>
        /// Data-layer object created once per form from Program.MyCmp2 and Program.oGlobal; it
        /// serves the list query, voucher-number lookups, single-record reads, deletes and the
        /// payment-slip report tables.
        /// </summary>
        ABM6_Voucher.DataLayer.PYMTAgencyDL ObjPYMTAgencyDL = new ABM6_Voucher.DataLayer.PYMTAgencyDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// One check-box column instance. AddColumns adds this same object back as column 0 after
        /// every Columns.Clear, and column 0 holds each row's tick as 0 or 1.
        /// </summary>
        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        public frmPaymentBRIBERIOList() {
            // Only builds the controls; columns, combos and data are loaded on the first
            // Activated, not here.
            InitializeComponent();
        }
        /// <summary>
        /// Rebuilds the grid layout. Ochk is added first so it becomes column 0, then
        /// SetGridViewList adds the remaining columns by the "PaymentAgencyList" layout name.
        /// FillGV writes fixed indexes from 1 to 26, so that layout has to provide columns in
        /// exactly that order after the check box.
        /// </summary>
        public void AddColumns() {
            try {
                dataGridView1.Columns.Clear();
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Add(Ochk);
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                // The grid is passed by reference, so the layout call works directly on this
                // form's grid.
                Weldano.AmiGridView.SetGridViewList("PaymentAgencyList", ref dataGridView1);

            } catch (Exception ex) {
                // Every method in this form reports errors the same way: the method name, message
                // and source go to a message box and to the exception log, and nothing is
                // rethrown, so the caller carries on as if the call had returned.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Applies the grid look: white rows alternating with pink, blue selection with white text,
        /// and whole-row selection.
        /// </summary>
        public void SetGv() {
            try {
                dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                dataGridView1.RowsDefaultCellStyle.BackColor = Color.White;
                dataGridView1.AlternatingRowsDefaultCellStyle.BackColor = Color.Pink;
                dataGridView1.RowsDefaultCellStyle.SelectionBackColor = Color.Blue;
                dataGridView1.RowsDefaultCellStyle.SelectionForeColor = Color.White;

                dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;

            } catch (Exception ex) {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reloads the grid from the data layer using the current state of every filter control;
        /// the Id argument is not read. Voucher-number text is turned into start and end voucher
        /// numbers before the query, each returned payment fills one row, and Calculate_BillTotal
        /// then writes the totals row.
        /// </summary>
        public void FillGV(long Id) {
            dataGridView1.Rows.Clear();
            try {
                Double ToAmt1 = 0, ToAmt2 = 0, ToAmt3 = 0, ToAmt4 = 0, ToAmt5 = 0, ToAmt6 = 0, ToAmt7 = 0, ToAmt9 = 0, ToAmt0 = 0;
                Int32 Icf = 0;
                dataGridView1.Rows.Clear();
                List<ABM6_Voucher.Payment> lstPmt = new List<ABM6_Voucher.Payment>();
                // The period comes from amPeriod, which Activated sets to a date-wise range; both
                // ends are formatted with the fixed yyyy-MM-dd pattern.
                DateTime dtFromDate = this.amPeriod.FromDate;
                strSDate = dtFromDate.ToString("yyyy-MM-dd");
                DateTime dtToDate = this.amPeriod.ToDate;
                strEDate = dtToDate.ToString("yyyy-MM-dd");
                long SchId = 0;
                // Any item other than the "User" placeholder makes its Value the user filter; the
                // placeholder leaves SchId at 0.
                if (CmbUser.Text != "User") SchId = ((AmisysItem)CmbUser.SelectedItem).Value;
                string sChfId = "0", eChfId = "0";
                string StartNum = "";
                string EndNum = "";
                // The voucher box accepts one number or a range "a-b", which txtInvNo_KeyPress
                // enforces while typing. Example "15-9": the hyphen is at index 2, so start is
                // "15"; the length 4 differs from 3, so end is "9"; 15 > 9, so they swap to 9 and
                // 15. "-9" keeps start "0"; "12-" keeps end "0" and then swaps to 0..12. Text that
                // does not parse as a number throws into the catch below.
                if (txtInvNo.Text.ToString() != "") {
                    string str = txtInvNo.Text.ToString();
                    if (str.Contains("-")) {
                        int StringLength = str.Length;
                        int IndexPos = str.IndexOf("-");
                        if (IndexPos > 0) sChfId = str.Substring(0, IndexPos);
                        if (StringLength != IndexPos + 1) eChfId = str.Substring(IndexPos + 1);
                        string tempStr = "";
                        if (long.Parse(sChfId) > int.Parse(eChfId)) {
                            tempStr = sChfId;
                            sChfId = eChfId;
                            eChfId = tempStr;
                        }
                        // Each id is looked up to get the voucher number text that the list query
                        // filters on.
                        StartNum = ObjPYMTAgencyDL.GetVoucherNumber(long.Parse(sChfId));
                        EndNum = ObjPYMTAgencyDL.GetVoucherNumber(long.Parse(eChfId));
                    } else {
                        // A single number uses the same value for both ends of the range.
                        sChfId = txtInvNo.Text;
                        eChfId = txtInvNo.Text;
                        StartNum = ObjPYMTAgencyDL.GetVoucherNumber(long.Parse(sChfId));
                        EndNum = ObjPYMTAgencyDL.GetVoucherNumber(long.Parse(eChfId));
                    }
                } else {
                    // With an empty box both voucher numbers go to the query as empty text.
                    StartNum = "";
                    EndNum = "";
                }

                int IndId = 0;
                int SuppId = 0;
                int CustId = 0;

                // SelId of the two pickers; the designer starts both at 0.
                SuppId = this.alstSupp.SelId;
                CustId = this.alstCustomer.SelId;
                // The "---All---" entry carries value 0. With no item selected, the cast fails and
                // the catch below reports it, leaving the grid empty.
                IndId = int.Parse(((AmisysItem)cmbCashBank.SelectedItem).Value.ToString());
                string chqno = "";
                chqno = txtchqno.Text;
                // All the filters go to the data layer in a single call; the last argument is
                // always empty text here.
                lstPmt = ObjPYMTAgencyDL.ReadAllAgency_180620(strSDate, strEDate, IndId, SuppId, StartNum, EndNum, SchId,CustId,chqno,"");

                // Cleared again so the rows added below start at index 0 and line up with lstPmt.
                dataGridView1.Rows.Clear();
                // Row Icf mirrors lstPmt[Icf]; Rows.Add creates an empty row, then each column is
                // written by its fixed index.
                for (Icf = 0; Icf < lstPmt.Count; Icf++) {
                    dataGridView1.Rows.Add();
                    // Column 0 starts unticked and column 1 holds the serial number Icf + 1, which
                    // Calculate_BillTotal renumbers later.
                    dataGridView1[0, Icf].Value = 0;
                    dataGridView1[1, Icf].Value = Icf + 1;
                    // The voucher id is kept both as the serial cell's tooltip and as the value of
                    // column 2, which edit, delete and print read.
                    dataGridView1.Rows[Icf].Cells[1].ToolTipText = lstPmt[Icf].ID__V_Id.ToString();
                    dataGridView1[2, Icf].Value = Convert.ToInt64(lstPmt[Icf].ID__V_Id.ToString());
                    dataGridView1[3, Icf].Value = lstPmt[Icf].VoucherDate__V_Date;
                    dataGridView1[4, Icf].Value = lstPmt[Icf].VchNo__V_VchNo;
                    dataGridView1[5, Icf].Value = lstPmt[Icf].SupplierAccountId;
                    dataGridView1[6, Icf].Value = lstPmt[Icf].SupplierAccountName;

                    // Columns 7 and 8 are left empty here.
                    dataGridView1[9, Icf].Value = lstPmt[Icf].CashBankAccountId;
                    dataGridView1[10, Icf].Value = lstPmt[Icf].CashBankAccountName;
                    dataGridView1[11, Icf].Value = lstPmt[Icf].CashBankAmount;
                    // These running sums only add non-empty amounts; the totals that reach the
                    // grid are recomputed by Calculate_BillTotal over visible rows.
                    if (dataGridView1[11, Icf].Value != null && dataGridView1[11, Icf].Value.ToString() != "")
                        ToAmt1 = ToAmt1 + Convert.ToDouble(dataGridView1[11, Icf].Value.ToString());
                    dataGridView1[12, Icf].Value = lstPmt[Icf].CashAmt;
                    if (dataGridView1[12, Icf].Value != null && dataGridView1[12, Icf].Value.ToString() != "")
                        ToAmt0 = ToAmt0 + Convert.ToDouble(dataGridView1[12, Icf].Value.ToString());

                    dataGridView1[13, Icf].Value = lstPmt[Icf].Account2Amt;
                    if (dataGridView1[13, Icf].Value != null && dataGridView1[13, Icf].Value.ToString() != "")
                        ToAmt2 = ToAmt2 + Convert.ToDouble(dataGridView1[13, Icf].Value.ToString());

                    dataGridView1[14, Icf].Value = lstPmt[Icf].Account3Amt;
                    if (dataGridView1[14, Icf].Value != null && dataGridView1[14, Icf].Value.ToString() != "")
                        ToAmt3 = ToAmt3 + Convert.ToDouble(dataGridView1[14, Icf].Value.ToString());

                    dataGridView1[15, Icf].Value = lstPmt[Icf].Account4Amt;
                    if (dataGridView1[15, Icf].Value != null && dataGridView1[15, Icf].Value.ToString() != "")
                        ToAmt4 = ToAmt4 + Convert.ToDouble(dataGridView1[15, Icf].Value.ToString());

                    dataGridView1[16, Icf].Value = lstPmt[Icf].Account5Amt;
                    if (dataGridView1[16, Icf].Value != null && dataGridView1[16, Icf].Value.ToString() != "")
                        ToAmt5 = ToAmt5 + Convert.ToDouble(dataGridView1[16, Icf].Value.ToString());

                    dataGridView1[17, Icf].Value = lstPmt[Icf].Account6Amt;
                    if (dataGridView1[17, Icf].Value != null && dataGridView1[17, Icf].Value.ToString() != "")
                        ToAmt6 = ToAmt6 + Convert.ToDouble(dataGridView1[17, Icf].Value.ToString());

                    dataGridView1[18, Icf].Value = lstPmt[Icf].Account7Amt;
                    if (dataGridView1[18, Icf].Value != null && dataGridView1[18, Icf].Value.ToString() != "")
                        ToAmt7 = ToAmt7 + Convert.ToDouble(dataGridView1[18, Icf].Value.ToString());

                    // Column 19 is filled but not added to a running sum here; Calculate_BillTotal
                    // still totals it.
                    dataGridView1[19, Icf].Value = lstPmt[Icf].Account9Amt;

                    dataGridView1[20, Icf].Value = lstPmt[Icf].SupplierAmount;
                    if (dataGridView1[20, Icf].Value != null && dataGridView1[20, Icf].Value.ToString() != "")
                        ToAmt9 = ToAmt9 + Convert.ToDouble(dataGridView1[20, Icf].Value.ToString());

                    dataGridView1[21, Icf].Value = lstPmt[Icf].OrderId__V_OrderId;

                    // A non-zero order id marks the row light blue; DELETE_Function later reads
                    // that same id from column 21 to ask for an extra confirmation.
                    if (lstPmt[Icf].OrderId__V_OrderId.ToString() != "0") {
                        dataGridView1.Rows[Icf].DefaultCellStyle.BackColor = Color.LightBlue;
                    }

                    dataGridView1[22, Icf].Value = lstPmt[Icf].Invno;
                    // Column 23 is the supplier amount minus the referenced amount. Example: 1000
                    // and 600 give 400, which is above zero, so the row turns light pink,
                    // replacing any light blue set just above.
                    dataGridView1[23, Icf].Value = lstPmt[Icf].SupplierAmount - lstPmt[Icf].RefAmt;

                    if (lstPmt[Icf].SupplierAmount - lstPmt[Icf].RefAmt > 0) {
                        dataGridView1.Rows[Icf].DefaultCellStyle.BackColor = Color.LightPink;
                    }
                    dataGridView1[24, Icf].Value = lstPmt[Icf].ChqNo__V_ChqNo.ToString();
                    dataGridView1[25, Icf].Value = lstPmt[Icf].DrawnOn__V_DrawnOn.ToString();
                    dataGridView1[26, Icf].Value = lstPmt[Icf].Branch__V_Branch.ToString();

                    // Rows from a year other than Program.CurrentYear get light yellow on columns
                    // 0–4. The edit and delete handlers compare column 1's back color with light
                    // yellow and refuse those rows, so this coloring acts as the lock.
                    if (lstPmt[Icf].Year__V_Year != Program.CurrentYear) {
                        dataGridView1[0, Icf].Style.BackColor = Color.LightYellow;
                        dataGridView1[1, Icf].Style.BackColor = Color.LightYellow;
                        dataGridView1[2, Icf].Style.BackColor = Color.LightYellow;
                        dataGridView1[3, Icf].Style.BackColor = Color.LightYellow;
                        dataGridView1[4, Icf].Style.BackColor = Color.LightYellow;

                        dataGridView1[0, Icf].Style.ForeColor = Color.Black;
                        dataGridView1[1, Icf].Style.ForeColor = Color.Black;
                        dataGridView1[2, Icf].Style.ForeColor = Color.Black;
                        dataGridView1[3, Icf].Style.ForeColor = Color.Black;
                        dataGridView1[4, Icf].Style.ForeColor = Color.Black;
                    }
                }
                // Writes the totals row and renumbers the serials after all data rows exist.
                Calculate_BillTotal();

            } catch (Exception ex) {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Sums amount columns 11–20 over visible rows only, so rows hidden by the search are left
        /// out, and writes the results into the last row, labelled "Total" in column 4. Serials are
        /// renumbered over visible rows; for example, with rows 0–3 and row 2 hidden they read 1,
        /// 2, blank, 3. Every tick in column 0 is also cleared, so calling this after a search or a
        /// delete drops all selections.
        /// </summary>
        public void Calculate_BillTotal() {
            try{
                // Ica is the last row's index and the loop stops before it, so the totals row is
                // never added into itself. With an empty grid Ica is -1 and writing to it throws.
                Int32 Ica = dataGridView1.Rows.Count - 1;
                Double TotAmt1 = 0, TotAmt2 = 0, TotAmt3 = 0, TotAmt4 = 0, TotAmt5 = 0, TotAmt6 = 0, TotAmt7 = 0, TotAmt8 = 0, TotAmt9 = 0, TotAmt0 = 0;
                Int32 Srno = 0;
                for (Int32 Ich = 0; Ich < Ica; Ich++) {
                    if (dataGridView1.Rows[Ich].Visible == true) {
                        // Side effect relied on elsewhere: every visible data row comes out
                        // unticked.
                        dataGridView1[0, Ich].Value = 0;
                        dataGridView1[1, Ich].Value = Srno + 1;
                        // Only null cells are skipped; a cell holding text that double.Parse
                        // rejects throws, and the empty catch ends the method before any total is
                        // written.
                        if (dataGridView1[11, Ich].Value != null)
                            TotAmt1 = TotAmt1 + double.Parse(dataGridView1[11, Ich].Value.ToString());
                        if (dataGridView1[12, Ich].Value != null)
                            TotAmt0 = TotAmt0 + double.Parse(dataGridView1[12, Ich].Value.ToString());

                        if (dataGridView1[13, Ich].Value != null)
                            TotAmt2 = TotAmt2 + double.Parse(dataGridView1[13, Ich].Value.ToString());

                        if (dataGridView1[14, Ich].Value != null)
                            TotAmt3 = TotAmt3 + double.Parse(dataGridView1[14, Ich].Value.ToString());

                        if (dataGridView1[15, Ich].Value != null)
                            TotAmt4 = TotAmt4 + double.Parse(dataGridView1[15, Ich].Value.ToString());

                        if (dataGridView1[16, Ich].Value != null)
                            TotAmt5 = TotAmt5 + double.Parse(dataGridView1[16, Ich].Value.ToString());

                        if (dataGridView1[17, Ich].Value != null)
                            TotAmt6 = TotAmt6 + double.Parse(dataGridView1[17, Ich].Value.ToString());

                        if (dataGridView1[18, Ich].Value != null)
                            TotAmt7 = TotAmt7 + double.Parse(dataGridView1[18, Ich].Value.ToString());

                        if (dataGridView1[19, Ich].Value != null)
                            TotAmt8 = TotAmt8 + double.Parse(dataGridView1[19, Ich].Value.ToString());

                        if (dataGridView1[20, Ich].Value != null)
                            TotAmt9 = TotAmt9 + double.Parse(dataGridView1[20, Ich].Value.ToString());
                        Srno++;
                    }
                }
                // Totals are written only after the loop, so a failure inside the loop leaves the
                // previous totals in place.
                dataGridView1[4, Ica].Value = "Total";
                dataGridView1[11, Ica].Value = TotAmt1;
                dataGridView1[12, Ica].Value = TotAmt0;
                dataGridView1[13, Ica].Value = TotAmt2;
                dataGridView1[14, Ica].Value = TotAmt3;
                dataGridView1[15, Ica].Value = TotAmt4;
                dataGridView1[16, Ica].Value = TotAmt5;
                dataGridView1[17, Ica].Value = TotAmt6;
                dataGridView1[18, Ica].Value = TotAmt7;
                dataGridView1[19, Ica].Value = TotAmt8;
                dataGridView1[20, Ica].Value = TotAmt9;
                // The totals row colors come from Program settings, separate from the alternating
                // data-row colors.
                dataGridView1.Rows[Ica].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            } catch{}
        }
        /// <summary>
        /// Puts the "User" placeholder with value 0 first, then one item per Program.lstUser entry
        /// with its user name and id. FillGV recognises the placeholder by its text.
        /// </summary>
        public void  Fill_ComboUser(){
            try {
                CmbUser.Items.Clear();
                CmbUser.Items.Add(new AmisysItem("User", 0));
                if (Program.lstUser.Count > 0) {
                    for (int Ict = 0; Ict < Program.lstUser.Count; Ict++) {
                        CmbUser.Items.Add(new AmisysItem(Program.lstUser[Ict].User__UM_User.ToString(), Program.lstUser[Ict].ID__UM_Id));
                    }
                }
                // Setting Text selects the placeholder. While Activated is filling, FilterFlag is
                // "F", so CmbUser_SelectedIndexChanged does not reload.
                CmbUser.Text = CmbUser.Items[0].ToString();
            } catch (Exception ex) {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Applies the theme and the user's rights only; data loading happens in Activated, which
        /// also runs after Load when the form is first shown.
        /// </summary>
        private void frmPaymentBRIBERIOList_Load(object sender, EventArgs e) {
            try {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            } catch (Exception ex) {
            LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
            MessageBox.Show(LogMessage);
            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void amPeriod_PeriodChanged(){}
        /// <summary>
        /// Fills cmbCashBank with accounts from the bank and cash groups, asked for as one
        /// comma-separated group list; for example, group numbers 12 and 13 give "12,13". A
        /// "---All---" entry with value 0 goes first, and FillGV passes that value as the account
        /// filter.
        /// </summary>
        public void Fill_CashBankCombo() {
            try {
                List<AmisysItem> lstAc3 = new List<AmisysItem>();
                lstAc3 = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString());
                cmbCashBank.Items.Clear();
                cmbCashBank.Items.Add(new AmisysItem("---All---", 0));
                if (lstAc3.Count > 0) {
                    for (int Ich = 0; Ich < lstAc3.Count; Ich++) {
                        cmbCashBank.Items.Add(lstAc3[Ich]);
                    }
                }
                // Selecting the first item raises SelectedIndexChanged; FilterFlag is still "F"
                // during Activated, so no reload happens.
                cmbCashBank.Text = cmbCashBank.Items[0].ToString();
            } catch (Exception ex) {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Opens the chosen voucher in the edit form. Rows are picked in one of two ways depending
        /// on Program.oGlobal.CurrentRowFlag: "T" needs exactly one ticked row, anything else uses
        /// the current row. Other-year rows are refused. GvId and intRow stay set, so when this
        /// list becomes active again Activated refreshes only that row from the database.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e) {
            try {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int intSelRecs = 0;
                if (Program.oGlobal.CurrentRowFlag == "T") {
                    // Sets GvId and intRow from the ticked row; the count stops at 2, which is
                    // enough for this test.
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    if (intSelRecs > 1 || intSelRecs == 0) {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        // On zero or several ticks every tick is cleared and focus goes back to
                        // column 0 of the current row.
                        for (int js = 0; js < dataGridView1.Rows.Count; js++)
                            dataGridView1[0, js].Value = 0;
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                } else {
                    if (dataGridView1.CurrentRow == null) return;
                    // The current row being the last row means the totals row, which is not a
                    // record, so nothing happens.
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index) {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = Int64.Parse(dataGridView1[2, intRow].Value.ToString());
                    } else {
                        return;
                    }
                }
                // Colors are compared by their string form, so only the exact light yellow set by
                // FillGV for other-year rows blocks the edit.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString()) {
                    MessageBox.Show("You can not edit or delete this Record.");
                    return;
                }
                string vchno = dataGridView1[4, intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : "+GvId+" and  VchNo : "+vchno);
                // The edit form joins the same MDI parent and gets the edit flag, the voucher id
                // and the order id from column 21; its controls are filled after it is shown.
                frmPaymentBRIBERIONew FrmPaymentAgencyNew = new frmPaymentBRIBERIONew();
                FrmPaymentAgencyNew.SaveFlag = "Edit";
                FrmPaymentAgencyNew.ReceiptId = GvId;
                FrmPaymentAgencyNew.OrderId = Convert.ToInt64(dataGridView1[21, intRow].Value.ToString());
                FrmPaymentAgencyNew.MdiParent = this.MdiParent;
                FrmPaymentAgencyNew.Show();
                FrmPaymentAgencyNew.Fill_ControlsWithData();
                FrmPaymentAgencyNew.Focus();
                // Focus() returns whether the grid took focus, and that result becomes the
                // selected state of the check cell.
                dataGridView1[0, intRow].Selected = dataGridView1.Focus();
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            } catch (Exception ex) {
               LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
               MessageBox.Show(LogMessage);
               Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Picks a row the same way as btnEdit_Click, refuses other-year rows, then asks for
        /// confirmation. Yes hands over to DELETE_Function, which uses the intRow and GvId set
        /// here; No only writes a log line.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e) {
            try {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int intSelRecs = 0;
                if (Program.oGlobal.CurrentRowFlag == "T") {
                    // Sets GvId and intRow from the single ticked row; the count stops at 2.
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    if (intSelRecs > 1 || intSelRecs == 0) {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        for (int js = 0; js < dataGridView1.Rows.Count; js++)
                            dataGridView1[0, js].Value = 0;
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                } else {
                    if (dataGridView1.CurrentRow == null) return;
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index) {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = Int64.Parse(dataGridView1[2, intRow].Value.ToString());
                    } else {
                        return;
                    }
                }
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString()) {
                    MessageBox.Show("You can not edit or delete this Record.");
                    return;
                }
                DialogResult iResult;
                iResult = MessageBox.Show("Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (iResult) {
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog("User selected No to delete the record.");
                        break;
                }
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            } catch (Exception ex) { 
                    LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Deletes voucher GvId and removes row intRow from the grid. The order id in column 21
        /// decides the path: 0 or less deletes at once, anything above asks a second time because
        /// the row is an advance payment, and No there returns with nothing deleted or changed.
        /// </summary>
        public void DELETE_Function() {
            try{
                long VchId = 0;
                VchId = Convert.ToInt64(dataGridView1[21, intRow].Value.ToString());
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                if (VchId <= 0) {
                    ObjPYMTAgencyDL.DeleteBRIBERIO(GvId);
                } else {
                    DialogResult iResult;
                    iResult = MessageBox.Show("This record is advance payment. Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    switch (iResult) {
                        case DialogResult.Yes:
                            ObjPYMTAgencyDL.DeleteBRIBERIO(GvId);
                            break;
                        case DialogResult.No:
                            return;
                    }
                }
                // Runs after either kind of delete with the order id, which is 0 for an ordinary
                // voucher.
                ObjPYMTAgencyDL.Update_AdvancePament(VchId);
                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                // The row is removed locally rather than reloading, then both picks are reset so
                // the next Activated does a full reload, and the totals are re-summed.
                dataGridView1.Rows.RemoveAt(intRow);
                intRow = 0; GvId = 0;
                Calculate_BillTotal();
                
            } catch (Exception ex) {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs every time the form becomes active, including when returning from the edit form. A
        /// pending pick (GvId above zero) refreshes just that row and clears the pick. Otherwise
        /// the whole screen is rebuilt: columns, period, combos, grid, print list and context menu,
        /// with FilterFlag kept at "F" until everything is filled.
        /// </summary>
        private void frmPaymentBRIBERIOList_Activated(object sender, EventArgs e) {
            try {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                this.CancelButton = btnCancel;
                // Returning early keeps the user's filters and position after an edit instead of
                // resetting them.
                if (intRow >= 0 && GvId > 0) {
                    Update_Fill_GridView(intRow, GvId);
                    intRow = 0; GvId = 0;
                    return;
                }

                // Held at "F" so the combo fills below do not each start a reload.
                FilterFlag = "F";
                AddColumns();
                // The window is today minus four days to today plus one day, six days counting
                // today, with the current time of day at both ends.
                this.amPeriod.Period = "DATEWISE";
                this.amPeriod.FromDate = System.DateTime.Now.AddDays(-4);
                this.amPeriod.ToDate = System.DateTime.Now.AddDays(1);
                this.FilterFlag = "F";

                Fill_CashBankCombo();

                Fill_ComboUser();
                // A single load after every filter control has its first value.
                FillGV(0);
                // btnPrint_Click compares against these exact texts.
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("PaymentSlip");
                cmbPrintList.Items.Add("PaymentList");
                cmbPrintList.Items.Add("DD Details");
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();
                // From here on every filter change, Enter key, Filter button and picker selection
                // reloads the grid.
                FilterFlag = "T";

                // The context menu belongs to Program.oGlobal and is shared, so it is cleared and
                // refilled with this form's handlers on every full activation before being
                // attached to the grid.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", Properties.Resources.Edit, new EventHandler(btnEdit_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", Properties.Resources.Delete, new EventHandler(btnDelete_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Print", Properties.Resources.Print, new EventHandler(btnPrint_Click));
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;

                this.amPeriod.Focus();
                // Rights are applied again after the controls have been rebuilt.
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            } catch (Exception ex) {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Re-reads one voucher by id and rewrites its row in place, then re-sums the totals. The
        /// intRow parameter hides the field of the same name. Columns 1, 21 and 23–26 and the row
        /// colors are left as they were, so the serial, order id, balance and highlight shown are
        /// the ones from the last FillGV.
        /// </summary>
        public void Update_Fill_GridView(int intRow, long Id) {
            try {
                ABM6_Voucher.Payment pm = new ABM6_Voucher.Payment();
                pm = ObjPYMTAgencyDL.Read(Id);

                dataGridView1[0, intRow].Value = 0;
                dataGridView1[2, intRow].Value = Convert.ToInt64(pm.ID__V_Id.ToString());
                dataGridView1[3, intRow].Value = pm.VoucherDate__V_Date;
                dataGridView1[4, intRow].Value = pm.VchNo__V_VchNo;
                dataGridView1[5, intRow].Value = pm.SupplierAccountId;
                dataGridView1[6, intRow].Value = pm.SupplierAccountName;

                dataGridView1[9, intRow].Value = pm.CashBankAccountId;
                dataGridView1[10, intRow].Value = pm.CashBankAccountName;

                dataGridView1[11, intRow].Value = pm.CashBankAmount;

                dataGridView1[12, intRow].Value = pm.CashAmt;

                dataGridView1[13, intRow].Value = pm.Account2Amt;

                dataGridView1[14, intRow].Value = pm.Account3Amt;

                dataGridView1[15, intRow].Value = pm.Account4Amt;

                dataGridView1[16, intRow].Value = pm.Account5Amt;

                dataGridView1[17, intRow].Value = pm.Account6Amt;

                dataGridView1[18, intRow].Value = pm.Account7Amt;

                dataGridView1[19, intRow].Value = pm.Account9Amt;

                dataGridView1[20, intRow].Value = pm.SupplierAmount;


                dataGridView1[22, intRow].Value = pm.Invno;

                Calculate_BillTotal();
                // Puts the current cell on the refreshed row's date column so the user lands back
                // on the edited record.
                dataGridView1.CurrentCell = dataGridView1[3, intRow];

            } catch (Exception ex) {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void btnCancel_Click(object sender, EventArgs e) {
            try{
                // Closing raises FormClosed, which resets the shared selections.
                this.Close();
            }catch (Exception ex){
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// KeyPreview is on, so this runs before the focused control sees the key. Escape (27)
        /// makes btnCancel the cancel button and Enter (13) reloads the grid once setup is done;
        /// pressing Enter in txtInvNo still reloads here even though that box then rejects the
        /// character.
        /// </summary>
        private void frmPaymentBRIBERIOList_KeyPress(object sender, KeyPressEventArgs e) {
            try {
                if (e.KeyChar == 27) { CancelButton = btnCancel; }
                if (e.KeyChar == 13) {
                    if (FilterFlag == "T") { FillGV(0); }
                }
            } catch (Exception ex) {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Picking a cash or bank account reloads at once, but only after setup has set FilterFlag
        /// to "T".
        /// </summary>
        private void cmbCashBank_SelectedIndexChanged(object sender, EventArgs e) {
            try {
                if (FilterFlag == "T") { FillGV(0); }
            } catch (Exception ex) {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The same reload that Enter and the other filter controls start.
        /// </summary>
        private void btnfilter_Click(object sender, EventArgs e) {
            try {
                if (FilterFlag == "T") { FillGV(0); }
            } catch (Exception ex) {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sends the choice in cmbPrintList to its printer: PaymentSlip to PrintPaymentSlip,
        /// PaymentList to the hidden button4 handler, DD Details to the hidden button5 handler. Any
        /// other text does nothing.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e) {
            try {
            string PrintType = cmbPrintList.Text.ToString();
            DataGridViewRow row = new DataGridViewRow();
            row = dataGridView1.CurrentRow;

            if (PrintType == "PaymentSlip") {
                PrintPaymentSlip();
            } else if (PrintType == "PaymentList") {
                button4_Click(sender, e);
            } else if (PrintType == "DD Details") {
                button5_Click(sender, e);
            }
          } catch (Exception ex) {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Prints the ticked vouchers as payment slips. Both report tables are emptied first, then
        /// each ticked row's voucher id goes in through one of two inserts chosen by its invoice
        /// number, and the viewer opens "Paymentagency.Rpt". Afterwards every tick and Select All
        /// are cleared.
        /// </summary>
        public void PrintPaymentSlip(){
            try{ 
                Int32 Iretu = ObjPYMTAgencyDL.Delete_Rpt_reference();

                ObjPYMTAgencyDL.Delete_Fromrpt_vouchers();
                Int32 totRow = dataGridView1.Rows.Count;

                List<Int64> lstChallanID = new List<Int64>();
                List<string> lstInvID = new List<string>();

                DataGridViewRow row = new DataGridViewRow();
                // The current row only sets intRow; with no current row this throws before
                // anything is printed.
                row = dataGridView1.CurrentRow;
                intRow = row.Index;
                char Visb = 'Y';
                // 'Y' or 'N' goes to each inserted record and decides whether the report shows the
                // address.
                if (chkWithAddress.Checked) { Visb = 'Y'; } else { Visb = 'N'; }
                for (Int32 Ich = 0; Ich < totRow; Ich++) {
                    // Convert.ToBoolean turns a null cell into false and 1 into true, so the
                    // totals row, whose column 0 is never set, is skipped.
                    if (Convert.ToBoolean(dataGridView1[0, Ich].Value) == true) {
                        lstChallanID.Add(Int64.Parse(dataGridView1[2, Ich].Value.ToString()));
                        lstInvID.Add(dataGridView1[22, Ich].Value.ToString());
                    }
                }
                Int32 Invcount = lstChallanID.Count;
                if (Invcount == 0) {
                    MessageBox.Show("Please Select Any Record To Print", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (Invcount > 0) {
                    for (Int32 Ich = 0; Ich < Invcount; Ich++) {
                        long n = Convert.ToInt64(lstChallanID[Ich].ToString());
                       
                        string m = lstInvID[Ich].ToString();
                        // Rows with an invoice number use type "PYMT"; rows with empty text use
                        // the on-account insert with "PAYMENT". Example: "INV7" goes the first
                        // way, "" the second.
                        if (m.Length>0){ 
                        ObjPYMTAgencyDL.InsertData_rpt_vouchers(n, "PYMT", Visb);
                        } else {
                        ObjPYMTAgencyDL.InsertData_rpt_vouchersOnAcc(n, "PAYMENT", Visb);
                        }
                    }
                    string rptName = "Payment.rpt";
                    rptName = "Paymentagency.Rpt";
                    // The viewer gets the report file, its path and a parameter count of 3, with
                    // the machine id as the first parameter.
                    rptViewerCustomer Frmrptview = new rptViewerCustomer();
                    Frmrptview.ReportName = rptName.ToString();
                    Frmrptview.ReportPath = Program.oGlobal.RptPath;
                    Frmrptview.ParameterFieldCount = 3;
                    Frmrptview.item[0] = Program.oGlobal.MacId.ToString();
                    Frmrptview.Show();

                    // Setting Checked in code does not raise Click, so the rows are unticked
                    // explicitly below.
                    chkSelectAll.Checked = false;
                    for (Int32 Ich = 0; Ich < dataGridView1.Rows.Count; Ich++)
                        dataGridView1[0, Ich].Value = 0;

                } else {
                    MessageBox.Show("select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    dataGridView1.Focus();
                    return;
                }
            } catch (Exception ex) {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Ticks (1) or unticks (0) every row except the last, following the new Checked state.
        /// Rows hidden by the search are ticked as well, and the print methods do not check
        /// visibility, so they are printed too.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e) {
            try {
                Int32 Ict;
                if (chkSelectAll.Checked) {
                    Ict = dataGridView1.Rows.Count;
                    for (Int32 It = 0; It < Ict - 1; It++)
                        dataGridView1[0, It].Value = 1;
                } else if (!chkSelectAll.Checked) {
                    Ict = dataGridView1.Rows.Count;
                    for (Int32 It = 0; It < Ict - 1; It++)
                        dataGridView1[0, It].Value = 0;
                }
            } catch (Exception ex) {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void chkSelectAll_CheckedChanged(object sender, EventArgs e) {

        }
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e) {

        }
        /// <summary>
        /// Because the grid is read-only, this is what ticks rows: a click anywhere in a row flips
        /// its column 0 between 1 and 0. The last row, the totals row, is ignored, and a null check
        /// cell is left alone.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e) {
            try{
            DataGridViewCell cell = dataGridView1.CurrentCell;
            Int32 intGVRows1 = Convert.ToInt32(dataGridView1.Rows.Count);
            Int32 intCellCol1 = Convert.ToInt32(cell.ColumnIndex);
            Int32 intCellRow1 = Convert.ToInt32(cell.RowIndex);
            if (intCellRow1 == intGVRows1 - 1) { return; }            
            if (dataGridView1[0, cell.RowIndex].Value != null) {
                if (dataGridView1[0, cell.RowIndex].Value.ToString() == "1") {
                    dataGridView1[0, cell.RowIndex].Value = 0;
                } else {
                    dataGridView1[0, cell.RowIndex].Value = 1;
                }
            }
            } catch (Exception ex) {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds the "PaymentList.rpt" data: clears this machine's rows in the report voucher
        /// table, then makes one record per ticked row, skipping the last row. The amount fields
        /// take the grid amounts one column on, so Acc1 comes from column 11 through Acc8 from
        /// column 18, Amount from 19 and Remarks from 20. A null cell in a ticked row throws and no
        /// report opens.
        /// </summary>
        private void button4_Click(object sender, EventArgs e) {
        try{ 
        Int32 Iretu = Program.ObjVoucherDL.Delete_rpt_vouchers((long)Program.oGlobal.MacId);
        Int32 totRow = dataGridView1.Rows.Count-1;
        List<ABM6_Voucher.Defination.RPTvouchers> psl = new List<ABM6_Voucher.Defination.RPTvouchers>();
        for (Int32 Ich = 0; Ich < totRow; Ich++) {
         ABM6_Voucher.Defination.RPTvouchers p = new ABM6_Voucher.Defination.RPTvouchers(Program.MyCmp2, Program.oGlobal);
          // Matches the text "1", which chkSelectAll_Click and the cell-click handler both store
          // as a tick.
          if (dataGridView1[0, Ich].Value.ToString() == "1") {
              p.MacId__R_MacId = int.Parse(Program.oGlobal.MacId.ToString());
              p.Id__R_Id = Convert.ToInt64(dataGridView1[2, Ich].Value.ToString());
              p.Date__R_Date = Convert.ToDateTime(dataGridView1[3, Ich].Value.ToString());
              p.VoucherNo__R_VoucherNo = dataGridView1[4, Ich].Value.ToString();
              p.CustId__R_CustId = Convert.ToInt64(dataGridView1[5, Ich].Value.ToString());
              p.CustName__R_CustName = dataGridView1[6, Ich].Value.ToString();
              p.Acc1Amt__R_Acc1Amt = Convert.ToDouble(dataGridView1[11, Ich].Value.ToString());
              p.Acc2Amt__R_Acc2Amt = Convert.ToDouble(dataGridView1[12, Ich].Value.ToString());
              p.Acc3Amt__R_Acc3Amt = Convert.ToDouble(dataGridView1[13, Ich].Value.ToString());
              p.Acc4Amt__R_Acc4Amt = Convert.ToDouble(dataGridView1[14, Ich].Value.ToString());
              p.Acc5Amt__R_Acc5Amt = Convert.ToDouble(dataGridView1[15, Ich].Value.ToString());
              p.Acc6Amt__R_Acc6Amt = Convert.ToDouble(dataGridView1[16, Ich].Value.ToString());
              p.Acc7Amt__R_Acc7Amt = Convert.ToDouble(dataGridView1[17, Ich].Value.ToString());
              p.Acc8Amt__R_Acc8Amt = Convert.ToDouble(dataGridView1[18, Ich].Value.ToString());
              p.Amount__R_Amount = Convert.ToDouble(dataGridView1[19, Ich].Value.ToString());
              if (chkWithAddress.Checked) { p.Visible__R_Visible = 'Y'; } else { p.Visible__R_Visible = 'N'; }
              p.Remarks__R_Remarks = dataGridView1[20, Ich].Value.ToString();
              p.Extra1__R_Extra1 = dataGridView1[22, Ich].Value.ToString(); // InvNo
              psl.Add(p);
             }
          }
            // Nothing ticked means nothing is saved and no viewer opens.
            if (psl.Count == 0) {
                MessageBox.Show("Please Select Any Record To Print", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The records carry this machine's id, the same value the viewer gets as its first
            // parameter.
            Program.ObjVoucherDL.SaveIntoRptVoucher(psl);
            rptViewerCustomer Frmrptview = new rptViewerCustomer();
            Frmrptview.ReportName = "PaymentList.rpt";
            Frmrptview.ReportPath = Program.oGlobal.RptPath;
            Frmrptview.ParameterFieldCount = 3;
            Frmrptview.item[0] = Program.oGlobal.MacId.ToString();
            Frmrptview.Show();
            } catch (Exception ex) {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Returns the ticked rows' voucher ids from column 2 as comma-separated text and their
        /// count through intSelRecs. Example: ids 101 and 205 ticked give "101,205" and 2; none
        /// ticked gives "" and 0. On an exception it shows the error and returns null.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs) {
            try {
                Int32 intGVRows = Convert.ToInt32(dataGridView1.Rows.Count);
                string strInvIDS = "";
                intSelRecs = 0;
                for (int i = 0; i < intGVRows; i++) {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true) {
                        Int64 intID = 0;
                        intID = Int64.Parse(dataGridView1[2, i].Value.ToString());
                        strInvIDS = strInvIDS + intID.ToString() + ",";
                        intSelRecs = intSelRecs + 1;
                    }
                }
                // Drops the trailing comma added after the last id.
                if (intSelRecs > 0)
                    strInvIDS = strInvIDS.Substring(0, (strInvIDS.Length - 1));
                else
                    strInvIDS = "";
                return (strInvIDS);
            } catch (Exception ex) {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        /// <summary>
        /// Prints the "PaymentListSuppWise.rpt" report for the ticked vouchers. The report invoice
        /// table is cleared, the ids are collected as comma-separated text, then one insert call
        /// gets that text, the first bank account's value, the address flag, the type "IS" and the
        /// period.
        /// </summary>
        private void button5_Click(object sender, EventArgs e) {
            try {
            Int32 Iretu = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
            char Visb = 'Y';
            if (!chkWithAddress.Checked) { Visb = 'N'; }
            string strSelProduct = "";
            int intSelRecs = 0;
            strSelProduct = Get_Selected_Invoices(ref intSelRecs);
            if (strSelProduct == "") {
                MessageBox.Show("select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                dataGridView1.Focus();
                return;
            }            
            List<AmisysItem> lstAccs = new List<AmisysItem>();
            // The first account in the bank group is used; an empty list throws here and the catch
            // reports it.
            lstAccs = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpBank.ToString());
            // These use the current culture's short date pattern, unlike the fixed pattern FillGV
            // sends.
            string FrmDate = amPeriod.FromDate.ToShortDateString();
            string ToDate = amPeriod.ToDate.ToShortDateString();
            Iretu = Program.ObjInvoiceDL.Insert_Draft_In_RptInvoiceNew(strSelProduct, lstAccs[0].Value, Visb, "IS", FrmDate, ToDate);
            rptViewerCustomer Frmrptview = new rptViewerCustomer();
            Frmrptview.ReportName = "PaymentListSuppWise.rpt";
            Frmrptview.ReportPath = Program.oGlobal.RptPath;
            Frmrptview.ParameterFieldCount = 3;
            Frmrptview.item[0] = Program.oGlobal.MacId.ToString();
            Frmrptview.Show();
            } catch (Exception ex) {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label4_Click(object sender, EventArgs e) {

        }

        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e) {
   
        }

        /// <summary>
        /// Keeps the voucher box to digits, backspace and at most one hyphen: a hyphen is accepted
        /// only while the text does not yet contain one. Example: "12" then '-' gives "12-", and a
        /// second '-' is rejected. Any other key, Enter included, is swallowed.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e) {
            try {
                if (txtInvNo.Text.Contains("-")) {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back) { e.Handled = true; } else { e.Handled = false; }
                } else {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back && e.KeyChar != '-') { e.Handled = true; } else { e.Handled = false; }
                }
            } catch (Exception ex) {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtSerch_TextChanged(object sender, EventArgs e) {

        }
        /// <summary>
        /// The box uses "type what you looking" as its empty-state text. Leaving it with any other
        /// text filters the grid rows through AmiGridView.Serch and re-sums the totals over the
        /// rows still visible. Leaving it empty runs the search with empty text and then puts the
        /// placeholder back.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e) {
            try {
                if (txtSerch.Text != "type what you looking") {
                    Weldano.AmiGridView.Serch(ref dataGridView1, ref txtSerch);
                    Calculate_BillTotal();
                }
                if (txtSerch.Text.Length.Equals(0)) {
                    txtSerch.Text = "type what you looking";
                }
            } catch (Exception ex) {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// A user choice reloads the grid after setup, like the other filters.
        /// </summary>
        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e) {
            try {
                if (FilterFlag == "T") { FillGV(0); }
            } catch (Exception ex) {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens a modal transaction dialog for the double-clicked row with its voucher id, number,
        /// date, supplier name (column 6) and the amount from column 19, under the fixed list and
        /// section names. The local intRow hides the field, so this does not set a pending edit.
        /// Double-clicking the totals row fails on the empty id cell and is reported by the catch.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e) {
            try {

                frmTranaction FrmTrans = new frmTranaction();

                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                Int32 intRow = row.Index;
                Int64 intId = Convert.ToInt64(dataGridView1[2, intRow].Value.ToString());
                string strTransNo = dataGridView1[4, intRow].Value.ToString();
                DateTime dtTransDate = Convert.ToDateTime(dataGridView1[3, intRow].Value.ToString());
                string strAccName = dataGridView1[6, intRow].Value.ToString();
                string strTransAmt = dataGridView1[19, intRow].Value.ToString();

                FrmTrans.Id = intId;
                FrmTrans.InvoiceNum = strTransNo;
                FrmTrans.InvDate = dtTransDate;
                FrmTrans.AccName = strAccName;
                FrmTrans.Amt = strTransAmt;
                FrmTrans.ListName = "PYMT";
                FrmTrans.SectionName = "RcptPymtTransactionList";

                FrmTrans.StartPosition = FormStartPosition.CenterParent;
                FrmTrans.ShowDialog();
                // ShowDialog returns only when the dialog closes, so it is disposed right after.
                FrmTrans.Dispose();
            } catch (Exception ex) {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the four shared selection ids and replaces Program.frmZPaymentList with a new
        /// instance, so that reference no longer points at this closed form.
        /// </summary>
        private void frmPaymentBRIBERIOList_FormClosed(object sender, FormClosedEventArgs e) {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZPaymentList = new frmPaymentBRIBERIOList();
        }
        /// <summary>
        /// Used by edit and delete to find the one ticked row. It scans all rows but the last,
        /// setting intID and the intRow field from each ticked row, and returns as soon as a second
        /// tick is found, so the count never goes past 2. Example: ticks on rows 3 and 7 stop at
        /// row 7 with count 2. With no ticks, intID and intRow keep their earlier values.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID) {
            try {
                Int32 intGVRows = Convert.ToInt32(dataGridView1.Rows.Count);
                intSelRecs = 0;
                for (int i = 0; i < intGVRows - 1; i++) {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true) {
                        intID = Int64.Parse(dataGridView1[2, i].Value.ToString());
                        intSelRecs = intSelRecs + 1; intRow = i;
                        if (intSelRecs > 1) return;
                    }
                }
            } catch (Exception ex) {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs before the supplier picker opens its list: places it relative to gbWork, limits it
        /// to the supplier account group and sets a 420 by 350 size and its section name.
        /// </summary>
        private void alstSupp_ShowList() {
            alstSupp.X_Axis = this.gbWork.Location.X + 370;
            alstSupp.Y_Axis = this.gbWork.Location.Y + 150;
            alstSupp.objCmp = Program.MyCmp2;
            alstSupp.GrpNo = Program.oGlobal.GrpSupplier.ToString();
            alstSupp.W_Width = 420;
            alstSupp.H_Height = 350;
            alstSupp.strSectionName = "UserAccountList12";
        }

        /// <summary>
        /// Choosing a supplier reloads the grid once setup is done; FillGV reads the picker's
        /// SelId.
        /// </summary>
        private void alstSupp_SelIndexChanged() {
            if (FilterFlag == "T") { FillGV(0); }
        }

        /// <summary>
        /// Same setup as the supplier picker but 30 pixels lower and limited to the customer
        /// account group.
        /// </summary>
        private void alstCustomer_ShowList() {
            alstCustomer.X_Axis = this.gbWork.Location.X + 370;
            alstCustomer.Y_Axis = this.gbWork.Location.Y + 180;
            alstCustomer.objCmp = Program.MyCmp2;
            alstCustomer.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            alstCustomer.W_Width = 420;
            alstCustomer.H_Height = 350;
            alstCustomer.strSectionName = "UserAccountList12";
        }

        /// <summary>
        /// Choosing a customer reloads the grid once setup is done; FillGV reads the picker's
        /// SelId.
        /// </summary>
        private void alstCustomer_SelIndexChanged() {
            if (FilterFlag == "T") { FillGV(0); }
        }

    }
}
