/*
 * Lists payment vouchers in a read-only grid, filtered by date range, cash/bank account, supplier,
 * customer, voucher number range, cheque text, user and delivered state, and lets the user edit,
 * delete or print the checked or current rows. Activated drives the cycle: with no pending edit it
 * rebuilds the columns, resets the filters and calls FillGV, which queries ObjPYMTAgencyDL and
 * then Calculate_BillTotal to renumber the visible rows and write the totals into the grid's last
 * row. btnEdit_Click leaves GvId and intRow set while the edit form is open, so the next
 * activation refreshes only that row through Update_Fill_GridView. FilterFlag stays "F" during
 * setup so the filter controls' change handlers do not reload the grid while they are being
 * filled. Printing copies the chosen rows into report tables through the data layers and opens a
 * report viewer keyed by the machine id.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Voucher;
using Weldano;
using ABM_6.Forms.Invoice;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using ABM6_Voucher.DataLayer;
using ABM_6.Reports.Master;
using ABM6_Voucher.Defination;

namespace ABM_6.Forms.Voucher
{
    public partial class frmPaymentTorverexList : Form
    {
        public DateTime SDate, EDate;
        /// <summary>
        /// Set by FillGV to the period bounds in yyyy-MM-dd form, the form passed to
        /// ReadAllAgency_180620.
        /// </summary>
        public string strSDate, strEDate;
        /// <summary>
        /// Grid row index shared by the selection, edit, delete and print paths.
        /// Get_Selected_Invoices, btnEdit_Click, btnDelete_Click and PrintPaymentSlip set it, and
        /// DELETE_Function and Update_Fill_GridView read it, so it must point at the chosen row
        /// before either of those runs.
        /// </summary>
        public int intRow = 0;
        /// <summary>
        /// Id of the record being edited. While it is above zero, the next Activated reloads only
        /// row intRow from the database instead of rebuilding the whole list. DELETE_Function and
        /// the refresh path reset it to 0.
        /// </summary>
        public Int64 GvId = 0;
        /// <summary>
        /// One data-layer instance per form, built from the program-wide company and global
        /// objects. Every query, delete and report-table write for payments here goes through it.
        /// </summary>
        PYMTAgencyDL ObjPYMTAgencyDL = new PYMTAgencyDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Checkbox column that AddColumns re-adds first after each Columns.Clear, so grid column 0
        /// is always the selection flag. The code writes 1 or 0 into it rather than true or false.
        /// </summary>
        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        String LogMessage;
        /// <summary>
        /// "F" while Activated is filling the grid and the filter combos; "T" afterwards. Each
        /// filter change handler and the Enter key call FillGV only when it is "T".
        /// </summary>
        String FilterFlag = "F";
        public String SaveFlag = "Edit";
        public frmPaymentTorverexList()
        {
            InitializeComponent();
        }
        public void AddColumns()
        {
            try
            {
                // Clearing columns also drops the old checkbox column instance, so Ochk can be
                // added again at index 0 without a duplicate.
                dataGridView1.Columns.Clear();
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Add(Ochk);
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // Adds the configured list columns after the checkbox column. Every fixed index
                // used in this form (2 id, 3 date, 4 voucher number, 11 to 23 amounts, 28 remarks,
                // 29 order id) depends on this layout.
                AmiGridView.SetGridViewList("PaymentAgencyList", ref dataGridView1);
                // Column 27 and the final column stay in the grid but are hidden from view.
                dataGridView1.Columns[27].Visible = false;
                dataGridView1.Columns[dataGridView1.Columns.Count - 1].Visible = false;
            }
            catch (Exception ex)
            {
                // Error pattern repeated in every handler: the message is built as "Err ~ form
                // name ~ method() : message Source : source", shown to the user and written to the
                // exception log, and the handler then ends without rethrowing.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void SetGv()
        {
            try
            {
                dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                dataGridView1.RowsDefaultCellStyle.BackColor = Color.White;
                // Alternating pink rows; FillGV and Update_Fill_GridView override the colour per
                // row with DefaultCellStyle, which takes precedence over these defaults.
                dataGridView1.AlternatingRowsDefaultCellStyle.BackColor = Color.Pink;
                dataGridView1.RowsDefaultCellStyle.SelectionBackColor = Color.Blue;
                dataGridView1.RowsDefaultCellStyle.SelectionForeColor = Color.White;
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reloads the whole grid from the current filter controls. Each filter becomes a parameter
        /// with a neutral value when unset: user 0 for "User", cash/bank 0 for "---All---", empty
        /// voucher range strings, an empty delivered flag for "---ALL---", and whatever SelId the
        /// supplier and customer pickers hold. Rows are written by column index, then
        /// Calculate_BillTotal renumbers them and fills the totals row.
        /// </summary>
        public void FillGV(Int64 Id)
        {
            dataGridView1.Rows.Clear();
            try
            {
                // These running sums are built row by row below, but the totals row itself is
                // written later by Calculate_BillTotal from the grid cells.
                Double TotAmt1 = 0;
                Double TotAmt2 = 0;
                Double TotAmt3 = 0;
                Double TotAmt4 = 0;
                Double TotAmt5 = 0;
                Double TotAmt6 = 0;
                Double TotAmt7 = 0;
                Double TotAmt8 = 0;
                Double TotAmt9 = 0;
                Double TotAmt10 = 0;
                Double TotAmt11 = 0;
                Int32 CashBankId = 0;
                int intSupplierId = 0;
                int intCustomerId = 0;
                dataGridView1.Rows.Clear();
                List<Payment> lstPYMT = new List<Payment>();
                DateTime AmDt;
                // The period control supplies both bounds; they are formatted as yyyy-MM-dd
                // strings for the query.
                AmDt = amPeriod.FromDate;
                strSDate = AmDt.ToString("yyyy-MM-dd");
                AmDt = amPeriod.ToDate;
                strEDate = AmDt.ToString("yyyy-MM-dd");
                long UserId = 0;
                // The first item "User" carries value 0 and means no user filter; any other item's
                // Value is the user id passed to the query.
                if (CmbUser.Text != "User")
                {
                    UserId = ((AmisysItem)CmbUser.SelectedItem).Value;
                }
                string sVouNo1 = "0", sVouNo2 = "0", sVouNo3 = "", sVouNo4 = "";
                string sInvNo1;
                int LenInvNo, LenHyphen;
                string strTemp;
                // Parses the voucher box, which txtInvNo_KeyPress limits to digits and at most one
                // hyphen, into a low and high number. Example "12-5": the part before the hyphen
                // is "12", the part after it "5", 12 > 5 so they swap, and the range becomes
                // GetVoucherNumber(5) to GetVoucherNumber(12). "-7" keeps the low end at its
                // default "0"; "7-" keeps the high end "0" and then swaps to 0..7.
                if (txtInvNo.Text.ToString() != "")
                {
                    sInvNo1 = txtInvNo.Text.ToString();
                    if (sInvNo1.Contains("-"))
                    {
                        LenInvNo = sInvNo1.Length;
                        LenHyphen = sInvNo1.IndexOf("-");
                        // A hyphen at index 0 means no low bound was typed, so sVouNo1 keeps its
                        // default "0".
                        if (LenHyphen > 0)
                            sVouNo1 = sInvNo1.Substring(0, LenHyphen);
                        // A hyphen as the last character means no high bound was typed, so sVouNo2
                        // keeps its default "0".
                        if (!(LenInvNo == LenHyphen + 1))
                            sVouNo2 = sInvNo1.Substring(LenHyphen + 1);
                        strTemp = "";
                        // Puts the smaller number first so the range is always ascending for the
                        // query.
                        if (long.Parse(sVouNo1) > int.Parse(sVouNo2))
                        {
                            strTemp = sVouNo1;
                            sVouNo1 = sVouNo2;
                            sVouNo2 = strTemp;
                        }
                        // Both ends are converted through the data layer to the voucher number
                        // strings the query filters on.
                        sVouNo3 = ObjPYMTAgencyDL.GetVoucherNumber(long.Parse(sVouNo1));
                        sVouNo4 = ObjPYMTAgencyDL.GetVoucherNumber(long.Parse(sVouNo2));
                    }
                    else
                    {
                        // A single number such as "15" becomes a one-value range, 15 to 15.
                        sVouNo1 = txtInvNo.Text;
                        sVouNo2 = txtInvNo.Text;
                        sVouNo3 = ObjPYMTAgencyDL.GetVoucherNumber(long.Parse(sVouNo1));
                        sVouNo4 = ObjPYMTAgencyDL.GetVoucherNumber(long.Parse(sVouNo2));
                    }
                }
                else
                {
                    // Empty strings here tell the query not to filter by voucher number.
                    sVouNo3 = "";
                    sVouNo4 = "";
                }
                intCustomerId = alstCustomer.SelId;
                intSupplierId = alstSupp.SelId;
                // The selected combo item's value is read as text and parsed, so a selection must
                // exist; "---All---" gives 0.
                CashBankId = int.Parse(((AmisysItem)cmbCashBank.SelectedItem).Value.ToString());
                string PymtType = "";
                // The cheque number box text is passed as the payment type argument; an empty box
                // passes an empty string.
                PymtType = txtchqno.Text;

                // Maps the Delivered combo to a flag: "Delivered" gives "T", "Not Delivered" gives
                // "F", and any other text, including "---ALL---", leaves it empty.
                string sPymtDelivered = "";
                if (CmbPymtRcvd.Text == "Delivered")
                {
                    sPymtDelivered = "T";
                }
                else if (CmbPymtRcvd.Text == "Not Delivered")
                {
                    sPymtDelivered = "F";
                }
                lstPYMT = ObjPYMTAgencyDL.ReadAllAgency_180620(strSDate, strEDate, CashBankId, intSupplierId,
                                                        sVouNo3, sVouNo4, UserId, intCustomerId, PymtType, sPymtDelivered);
                dataGridView1.Rows.Clear();
                for (int i = 0; i < lstPYMT.Count; i++)
                {
                    dataGridView1.Rows.Add();
                    // Column 0 starts unchecked and column 1 gets a provisional serial number;
                    // Calculate_BillTotal renumbers visible rows later. The id also goes into
                    // column 1's tooltip.
                    dataGridView1[0, i].Value = 0;
                    dataGridView1[1, i].Value = i + 1;
                    dataGridView1.Rows[i].Cells[1].ToolTipText = lstPYMT[i].ID__V_Id.ToString();
                    dataGridView1[2, i].Value = Convert.ToInt64(lstPYMT[i].ID__V_Id.ToString());
                    dataGridView1[3, i].Value = lstPYMT[i].VoucherDate__V_Date;
                    dataGridView1[4, i].Value = lstPYMT[i].VchNo__V_VchNo;
                    dataGridView1[5, i].Value = lstPYMT[i].SupplierAccountId;
                    dataGridView1[6, i].Value = lstPYMT[i].SupplierAccountName;
                    dataGridView1[7, i].Value = lstPYMT[i].Extra3__V_Extra3;
                    dataGridView1[9, i].Value = lstPYMT[i].CashBankAccountId;
                    dataGridView1[10, i].Value = lstPYMT[i].CashBankAccountName;
                    dataGridView1[11, i].Value = lstPYMT[i].CashBankAmount;
                    // Blank or null amounts are skipped so the conversion does not throw on them.
                    if (dataGridView1[11, i].Value != null && dataGridView1[11, i].Value.ToString() != "")
                    {
                        TotAmt1 = TotAmt1 + Convert.ToDouble(dataGridView1[11, i].Value.ToString());
                    }
                    dataGridView1[12, i].Value = lstPYMT[i].CashAmt;
                    if (dataGridView1[12, i].Value != null && dataGridView1[12, i].Value.ToString() != "")
                    {
                        TotAmt2 = TotAmt2 + Convert.ToDouble(dataGridView1[12, i].Value.ToString());
                    }
                    dataGridView1[13, i].Value = lstPYMT[i].Account2Amt;
                    if (dataGridView1[13, i].Value != null && dataGridView1[13, i].Value.ToString() != "")
                    {
                        TotAmt3 = TotAmt3 + Convert.ToDouble(dataGridView1[13, i].Value.ToString());
                    }
                    dataGridView1[14, i].Value = lstPYMT[i].Account3Amt;
                    if (dataGridView1[14, i].Value != null && dataGridView1[14, i].Value.ToString() != "")
                    {
                        TotAmt4 = TotAmt4 + Convert.ToDouble(dataGridView1[14, i].Value.ToString());
                    }
                    dataGridView1[15, i].Value = lstPYMT[i].Account4Amt;
                    if (dataGridView1[15, i].Value != null && dataGridView1[15, i].Value.ToString() != "")
                    {
                        TotAmt5 = TotAmt5 + Convert.ToDouble(dataGridView1[15, i].Value.ToString());
                    }
                    dataGridView1[16, i].Value = lstPYMT[i].Account5Amt;
                    if (dataGridView1[16, i].Value != null && dataGridView1[16, i].Value.ToString() != "")
                    {
                        TotAmt6 = TotAmt6 + Convert.ToDouble(dataGridView1[16, i].Value.ToString());
                    }
                    dataGridView1[17, i].Value = lstPYMT[i].Account6Amt;
                    if (dataGridView1[17, i].Value != null && dataGridView1[17, i].Value.ToString() != "")
                    {
                        TotAmt7 = TotAmt7 + Convert.ToDouble(dataGridView1[17, i].Value.ToString());
                    }
                    dataGridView1[18, i].Value = lstPYMT[i].Account7Amt;
                    if (dataGridView1[18, i].Value != null && dataGridView1[18, i].Value.ToString() != "")
                    {
                        TotAmt8 = TotAmt8 + Convert.ToDouble(dataGridView1[18, i].Value.ToString());
                    }
                    dataGridView1[19, i].Value = lstPYMT[i].Account9Amt;
                    if (dataGridView1[19, i].Value != null && dataGridView1[19, i].Value.ToString() != "")
                    {
                        TotAmt9 = TotAmt9 + Convert.ToDouble(dataGridView1[19, i].Value.ToString());
                    }
                    dataGridView1[20, i].Value = lstPYMT[i].Account10Amt;
                    if (dataGridView1[20, i].Value != null && dataGridView1[20, i].Value.ToString() != "")
                    {
                        TotAmt10 = TotAmt10 + Convert.ToDouble(dataGridView1[20, i].Value.ToString());
                    }
                    dataGridView1[21, i].Value = lstPYMT[i].SupplierAmount;
                    if (dataGridView1[21, i].Value != null && dataGridView1[21, i].Value.ToString() != "")
                    {
                        TotAmt11 = TotAmt11 + Convert.ToDouble(dataGridView1[21, i].Value.ToString());
                    }
                    dataGridView1[28, i].Value = lstPYMT[i].Remarks__V_Remarks;
                    dataGridView1[29, i].Value = lstPYMT[i].OrderId__V_OrderId;
                    // Rows linked to an order (order id other than "0") are tinted light blue.
                    if (lstPYMT[i].OrderId__V_OrderId.ToString() != "0")
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.LightBlue;
                    }
                    dataGridView1[22, i].Value = lstPYMT[i].Invno;
                    // Column 23 holds the supplier amount less the referenced amount. For example,
                    // 500 with 300 already referenced shows 200, and because it is above zero the
                    // row turns light pink, overriding the blue order tint set just above.
                    dataGridView1[23, i].Value = lstPYMT[i].SupplierAmount - lstPYMT[i].RefAmt;
                    if (lstPYMT[i].SupplierAmount - lstPYMT[i].RefAmt > 0)
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.LightPink;
                    }
                    dataGridView1[24, i].Value = lstPYMT[i].ChqNo__V_ChqNo.ToString();
                    dataGridView1[25, i].Value = lstPYMT[i].DrawnOn__V_DrawnOn.ToString();
                    dataGridView1[26, i].Value = lstPYMT[i].Branch__V_Branch.ToString();
                }
                Calculate_BillTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Recomputes the footer for the rows currently visible. The code treats the grid's last
        /// row as the totals row: it loops over every row except that one, and for each visible row
        /// clears the checkbox, renumbers column 1 by visible position, and sums columns 11 to 21
        /// and column 23. Example: five data rows with a search hiding the second and fourth get
        /// serials 1, 2 and 3. Because the checkbox is cleared here, any call to this method also
        /// clears the user's selection.
        /// </summary>
        public void Calculate_BillTotal()
        {
            try
            {
                int rowCnt = dataGridView1.Rows.Count - 1;
                double TotAmt1 = 0;
                double TotAmt2 = 0;
                double TotAmt3 = 0;
                double TotAmt4 = 0;
                double TotAmt5 = 0;
                double TotAmt6 = 0;
                double TotAmt7 = 0;
                double TotAmt8 = 0;
                double TotAmt9 = 0;
                double TotAmt10 = 0;
                double TotAmt11 = 0;
                double TotAmtInv = 0;
                int Visible_Rec_Srno = 0;
                for (int i = 0; i < rowCnt; i++)
                {
                    // Rows hidden by the search in txtSerch_Leave are left out of both the
                    // numbering and the sums.
                    if (dataGridView1.Rows[i].Visible)
                    {
                        dataGridView1[0, i].Value = 0;
                        dataGridView1[1, i].Value = Visible_Rec_Srno + 1;
                        if (dataGridView1[11, i].Value != null)
                        {
                            TotAmt1 = TotAmt1 + double.Parse(dataGridView1[11, i].Value.ToString());
                        }
                        if (dataGridView1[12, i].Value != null)
                        {
                            TotAmt2 = TotAmt2 + double.Parse(dataGridView1[12, i].Value.ToString());
                        }
                        if (dataGridView1[13, i].Value != null)
                        {
                            TotAmt3 = TotAmt3 + double.Parse(dataGridView1[13, i].Value.ToString());
                        }
                        if (dataGridView1[14, i].Value != null)
                        {
                            TotAmt4 = TotAmt4 + double.Parse(dataGridView1[14, i].Value.ToString());
                        }
                        if (dataGridView1[15, i].Value != null)
                        {
                            TotAmt5 = TotAmt5 + double.Parse(dataGridView1[15, i].Value.ToString());
                        }
                        if (dataGridView1[16, i].Value != null)
                        {
                            TotAmt6 = TotAmt6 + double.Parse(dataGridView1[16, i].Value.ToString());
                        }
                        if (dataGridView1[17, i].Value != null)
                        {
                            TotAmt7 = TotAmt7 + double.Parse(dataGridView1[17, i].Value.ToString());
                        }
                        if (dataGridView1[18, i].Value != null)
                        {
                            TotAmt8 = TotAmt8 + double.Parse(dataGridView1[18, i].Value.ToString());
                        }
                        if (dataGridView1[19, i].Value != null)
                        {
                            TotAmt9 = TotAmt9 + double.Parse(dataGridView1[19, i].Value.ToString());
                        }
                        if (dataGridView1[20, i].Value != null)
                        {
                            TotAmt10 = TotAmt10 + double.Parse(dataGridView1[20, i].Value.ToString());
                        }
                        if (dataGridView1[21, i].Value != null)
                        {
                            TotAmt11 = TotAmt11 + double.Parse(dataGridView1[21, i].Value.ToString());
                        }
                        // Column 23 is also checked for an empty string because it can be blank.
                        if (dataGridView1[23, i].Value != null && dataGridView1[23, i].Value.ToString() != "")
                        {
                            TotAmtInv = TotAmtInv + double.Parse(dataGridView1[23, i].Value.ToString());
                        }
                        Visible_Rec_Srno++;
                    }
                }

                // Writes the label and the totals into the last row and colours it with the
                // program-wide totals-row colours.
                dataGridView1[4, rowCnt].Value = "Total";
                dataGridView1[11, rowCnt].Value = TotAmt1;
                dataGridView1[12, rowCnt].Value = TotAmt2;
                dataGridView1[13, rowCnt].Value = TotAmt3;
                dataGridView1[14, rowCnt].Value = TotAmt4;
                dataGridView1[15, rowCnt].Value = TotAmt5;
                dataGridView1[16, rowCnt].Value = TotAmt6;
                dataGridView1[17, rowCnt].Value = TotAmt7;
                dataGridView1[18, rowCnt].Value = TotAmt8;
                dataGridView1[19, rowCnt].Value = TotAmt9;
                dataGridView1[20, rowCnt].Value = TotAmt10;
                dataGridView1[21, rowCnt].Value = TotAmt11;
                dataGridView1[23, rowCnt].Value = TotAmtInv;
                dataGridView1.Rows[rowCnt].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception)
            {

            }
        }
        private void frmPaymentTorverexList_Load(object sender, EventArgs e)
        {
            try
            {
                // Applies the theme and the current user's rights when the form loads. Activated
                // repeats both steps, because it can rebuild the grid and controls after the first
                // load.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~ " + "  Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~ " + "  End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void amPeriod_PeriodChanged()
        {
        }
        /// <summary>
        /// Fills the cash/bank filter with accounts from the bank and cash groups, whose group
        /// numbers are joined with a comma for the lookup, preceded by a "---All---" item with
        /// value 0. Setting Text raises SelectedIndexChanged, which reloads the grid only when
        /// FilterFlag is "T".
        /// </summary>
        public void Fill_CashBankCombo()
        {
            try
            {
                List<AmisysItem> lstAccount1 = new List<AmisysItem>();
                lstAccount1 = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString());
                cmbCashBank.Items.Clear();
                cmbCashBank.Items.Add(new AmisysItem("---All---", 0));
                if (lstAccount1.Count > 0)
                {
                    for (int i = 0; i < lstAccount1.Count; i++)
                    {
                        cmbCashBank.Items.Add(lstAccount1[i]);
                    }
                    // The first item is selected only when at least one account came back;
                    // otherwise only "---All---" exists and nothing is preselected.
                    cmbCashBank.Text = cmbCashBank.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Opens the chosen voucher in the payment edit form. With CurrentRowFlag "T" the choice is
        /// the single checked row; otherwise it is the current row, ignoring the totals row. GvId
        /// and intRow stay set after the form opens, so when this list is activated again Activated
        /// refreshes just that row.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~ " + "  Start.");
                int intSelRecs = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // Counting stops at 2, so any result other than 1 means zero or several
                    // checked rows.
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        // On an invalid selection every checkbox is cleared and focus moves back
                        // to the checkbox cell of the current row, so the user starts the
                        // selection over.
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
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    // The last row is the totals row and has no voucher behind it.
                    if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
                    {
                        return;
                    }
                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = Int64.Parse(dataGridView1[2, intRow].Value.ToString());
                }
                // Logs the id and voucher number read from the chosen row before the edit form
                // opens.
                string sVchNo = dataGridView1[4, intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and " + " VchNo : " + sVchNo);
                // The edit form is shown as a child of the same MDI parent. Fill_ControlsWithData
                // is called after Show, once ReceiptId and OrderId have been set from the chosen
                // row.
                frmPaymentBRIBERIONew frmLoad = new frmPaymentBRIBERIONew();
                frmLoad.SaveFlag = "Edit";
                frmLoad.ReceiptId = GvId;
                frmLoad.OrderId = Convert.ToInt64(dataGridView1[29, intRow].Value.ToString());
                frmLoad.MdiParent = this.MdiParent;
                frmLoad.Show();
                frmLoad.Fill_ControlsWithData();
                frmLoad.Focus();
                // Selects the checkbox cell of the edited row only when this grid could take focus
                // back.
                dataGridView1[0, intRow].Selected = dataGridView1.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~ " + "  End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Picks the record in the same way as btnEdit_Click, through checked rows when
        /// CurrentRowFlag is "T" and through the current row otherwise, then asks for confirmation
        /// before DELETE_Function runs. Choosing No only writes a log line.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~ " + "  Start.");
                int intSelRecs = 0;
                Int64 DeleteId = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref DeleteId);
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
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
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
                    {
                        return;
                    }
                    intRow = dataGridView1.CurrentRow.Index;
                    DeleteId = Int64.Parse(dataGridView1[2, intRow].Value.ToString());
                }
                switch (MessageBox.Show("Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        DELETE_Function(DeleteId);
                        break;

                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog("User selected No to delete the record.");
                        break;
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~ " + "  End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Deletes the record and its grid row. The order id comes from column 29 of row intRow, so
        /// intRow must have been set by the caller. A record linked to an order (order id above 0)
        /// needs a second confirmation, and declining it returns before anything changes.
        /// </summary>
        public void DELETE_Function(Int64 DeleteId)
        {
            try
            {
                GvId = DeleteId;
                Int64 OrderId = 0;
                OrderId = Convert.ToInt64(dataGridView1[29, intRow].Value.ToString());
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                if (OrderId <= 0)
                {
                    ObjPYMTAgencyDL.DeleteBRIBERIO(GvId);
                }
                else
                {
                    switch (MessageBox.Show("This record is advance payment. Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            ObjPYMTAgencyDL.DeleteBRIBERIO(GvId);
                            break;

                        case DialogResult.No:
                            return;
                    }
                }

                // Runs after either delete path, with the order id read above, which is 0 for
                // records not linked to an order.
                ObjPYMTAgencyDL.Update_AdvancePament(OrderId);
                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                // Removes the row locally instead of reloading. Resetting GvId to 0 keeps the next
                // Activated from trying to refresh a row that no longer exists, and the totals are
                // then recomputed without it.
                dataGridView1.Rows.RemoveAt(intRow);
                intRow = 0; GvId = 0;
                Calculate_BillTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs on every activation, not only the first. After an edit (GvId above 0) it refreshes
        /// that one row and returns before the context-menu and rights setup below. Otherwise it
        /// rebuilds everything: columns, a default window of four days back to one day ahead
        /// (activated on the 10th gives the 6th to the 11th), the cash/bank and user combos, the
        /// grid, and the print and delivered lists.
        /// </summary>
        private void frmPaymentTorverexList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~ " + "  Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                this.CancelButton = btnCancel;
                if (intRow >= 0 && GvId > 0)
                {
                    Update_Fill_GridView(intRow, GvId);
                    intRow = 0;
                    GvId = 0;
                    return;
                }
                else
                {
                    // FilterFlag is "F" while the combos are filled so their change handlers do
                    // not reload the grid at each step. It is set to "T" only after everything is
                    // in place.
                    FilterFlag = "F";
                    AddColumns();
                    amPeriod.Period = "DATEWISE";
                    amPeriod.FromDate = DateTime.Now.AddDays(-4);
                    amPeriod.ToDate = DateTime.Now.AddDays(1);
                    FilterFlag = "F";
                    Fill_CashBankCombo();
                    Fill_ComboUser();
                    // Loads the grid before the delivered combo is repopulated below, so this
                    // first load uses whatever text that combo holds at this moment.
                    FillGV(0);
                    cmbPrintList.Items.Clear();
                    cmbPrintList.Items.Add("PaymentSlip");
                    cmbPrintList.Items.Add("PaymentSlip1");
                    cmbPrintList.Items.Add("PaymentList");
                    cmbPrintList.Items.Add("DD Details");
                    // Selecting the first print entry makes "PaymentSlip" the default for
                    // btnPrint_Click.
                    cmbPrintList.Text = cmbPrintList.Items[0].ToString();

                    CmbPymtRcvd.Items.Clear();
                    CmbPymtRcvd.Items.Add("---ALL---");
                    CmbPymtRcvd.Items.Add("Delivered");
                    CmbPymtRcvd.Items.Add("Not Delivered");
                    CmbPymtRcvd.Text = CmbPymtRcvd.Items[0].ToString();
                    FilterFlag = "T";
                }
                // The shared context menu is cleared and rebuilt so its Edit, Delete and Print
                // entries call this form's handlers, then attached to the grid.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", ABM_6.Properties.Resources.Edit, btnEdit_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", ABM_6.Properties.Resources.Delete, btnDelete_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print, btnPrint_Click);
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                amPeriod.Focus(); 
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~ " + "  End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills the user filter with a leading "User" item of value 0, which FillGV treats as no
        /// filter, followed by one item per entry in Program.lstUser, holding the user name and id.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();
                CmbUser.Items.Add(new AmisysItem("User", 0));
                if (Program.lstUser.Count > 0)
                {
                    for (int i = 0; i < Program.lstUser.Count; i++)
                    {
                        CmbUser.Items.Add(new AmisysItem(Program.lstUser[i].User__UM_User.ToString(), Program.lstUser[i].ID__UM_Id));
                    }
                }
                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reloads one record by id and rewrites its row in place. It writes the id, date, voucher
        /// number, account and amount columns, remarks and invoice number; the serial, column 7,
        /// columns 23 to 27 and the order id keep their earlier values. The row colour is reset to
        /// pink or white from the fresh amounts, and then the totals are recomputed.
        /// </summary>
        public void Update_Fill_GridView(int intRow, Int64 Id)
        {
            try
            {
                Payment objPYMT = new Payment();
                objPYMT = ObjPYMTAgencyDL.Read(Id);

                dataGridView1[0, intRow].Value = 0;
                dataGridView1[2, intRow].Value = Convert.ToInt64(objPYMT.ID__V_Id.ToString());
                dataGridView1[3, intRow].Value = objPYMT.VoucherDate__V_Date;
                dataGridView1[4, intRow].Value = objPYMT.VchNo__V_VchNo;
                dataGridView1[5, intRow].Value = objPYMT.SupplierAccountId;
                dataGridView1[6, intRow].Value = objPYMT.SupplierAccountName;
                dataGridView1[9, intRow].Value = objPYMT.CashBankAccountId;
                dataGridView1[10, intRow].Value = objPYMT.CashBankAccountName;
                dataGridView1[11, intRow].Value = objPYMT.CashBankAmount;
                dataGridView1[12, intRow].Value = objPYMT.CashAmt;
                dataGridView1[13, intRow].Value = objPYMT.Account2Amt;
                dataGridView1[14, intRow].Value = objPYMT.Account3Amt;
                dataGridView1[15, intRow].Value = objPYMT.Account4Amt;
                dataGridView1[16, intRow].Value = objPYMT.Account5Amt;
                dataGridView1[17, intRow].Value = objPYMT.Account6Amt;
                dataGridView1[18, intRow].Value = objPYMT.Account7Amt;
                dataGridView1[19, intRow].Value = objPYMT.Account9Amt;
                dataGridView1[20, intRow].Value = objPYMT.Account10Amt;
                dataGridView1[21, intRow].Value = objPYMT.SupplierAmount;
                dataGridView1[28, intRow].Value = objPYMT.Remarks__V_Remarks;
                dataGridView1[22, intRow].Value = objPYMT.Invno;
                // Example: supplier amount 500 with 500 referenced gives 0, so the row goes back
                // to white. Any positive remainder turns it light pink.
                if (objPYMT.SupplierAmount - objPYMT.RefAmt > 0)
                {
                    dataGridView1.Rows[intRow].DefaultCellStyle.BackColor = Color.LightPink;
                }
                else 
                {
                    dataGridView1.Rows[intRow].DefaultCellStyle.BackColor = Color.White;
                }
                Calculate_BillTotal();
                // Puts the current cell on the refreshed row's date column so the cursor returns
                // to the edited voucher.
                dataGridView1.CurrentCell = dataGridView1[3, intRow];
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The form has KeyPreview set, so these keys reach it from any child control. Esc maps to
        /// the Cancel button, and Enter reloads the grid once setup has finished (FilterFlag "T").
        /// </summary>
        private void frmPaymentTorverexList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)27)
                {
                    this.CancelButton = btnCancel;
                }
                if (e.KeyChar == (char)13)
                {
                    if (FilterFlag == "T")
                    {
                        FillGV(0);
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads the list when the cash/bank filter changes, but only after Activated has
        /// finished its setup.
        /// </summary>
        private void cmbCashBank_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    FillGV(0);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Wired by the designer to the supplier picker alstSupp. Before its list opens, this sets
        /// its position relative to gbWork (offset 90, 120), a 420 by 350 size, the company object,
        /// the supplier account group and the list layout section.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {
                alstSupp.X_Axis = gbWork.Location.X + 90;
                alstSupp.Y_Axis = gbWork.Location.Y + 120;
                alstSupp.objCmp = Program.MyCmp2;
                alstSupp.GrpNo = Program.oGlobal.GrpSupplier.ToString();
                alstSupp.W_Width = 420;
                alstSupp.H_Height = 350;
                alstSupp.strSectionName = "UserAccountList12";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Wired by the designer to the supplier picker's selection change; it reloads the grid
        /// once setup is done.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                if (FilterFlag == "T")
                {
                    FillGV(0);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void btnfilter_Click(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    FillGV(0);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sends the chosen print entry to its routine. Both slip entries go to PrintPaymentSlip,
        /// which picks the report file from the combo text itself. "PaymentList" and "DD Details"
        /// call the hidden buttons' handlers directly, so those buttons are reached only through
        /// this path.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                string sPrtName = cmbPrintList.Text.ToString();
                DataGridViewRow gvRow = new DataGridViewRow();
                gvRow = dataGridView1.CurrentRow;
                if (sPrtName == "PaymentSlip")
                {
                    PrintPaymentSlip();
                }
                else if (sPrtName == "PaymentSlip1")
                {
                    PrintPaymentSlip();
                }
                else if (sPrtName == "PaymentList")
                {
                    button4_Click(sender, e);
                }
                else if (sPrtName == "DD Details")
                {
                    button5_Click(sender, e);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints slips for the checked rows. It first empties the report tables, then copies each
        /// checked voucher into them, choosing the invoice-linked insert when column 22 has text
        /// and the on-account insert when it is empty. The address flag goes with each row as 'Y'
        /// or 'N'. The viewer receives the machine id as its first parameter, and afterwards every
        /// checkbox and the select-all box are cleared.
        /// </summary>
        public void PrintPaymentSlip()
        {
            try
            {
                int itemp = ObjPYMTAgencyDL.Delete_Rpt_reference();
                ObjPYMTAgencyDL.Delete_Fromrpt_vouchers();
                int i = dataGridView1.Rows.Count;
                List<Int64> VoucherId = new List<Int64>();
                List<string> InvNo = new List<string>();
                DataGridViewRow gvRow = new DataGridViewRow();
                gvRow = dataGridView1.CurrentRow;
                intRow = gvRow.Index;
                // The current row must hold a voucher id; the totals row has none, so the method
                // stops with a message there.
                if (dataGridView1[2, gvRow.Index].Value == null)
                {
                    MessageBox.Show("Select Record To Print", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    dataGridView1.Focus();
                    return;
                }
                char ch = 'Y';
                if (chkWithAddress.Checked)
                {
                    ch = 'Y';
                }
                else
                {
                    ch = 'N';
                }
                // Scans every row, including the totals row, whose checkbox the select-all and
                // cell-click handlers never set.
                for (int u = 0; u < i; u++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, u].Value))
                    {
                        VoucherId.Add(long.Parse(dataGridView1[2, u].Value.ToString()));
                        InvNo.Add(dataGridView1[22, u].Value.ToString());
                    }
                }
                int l = VoucherId.Count;
                if (l == 0)
                {
                    MessageBox.Show("Please Select Any Record To Print", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (l > 0)
                {
                    for (int u = 0; u < l; u++)
                    {
                        Int64 myiId = Convert.ToInt64(VoucherId[u].ToString());
                        string strInvNo = InvNo[u].ToString();
                        if (strInvNo.Length > 0)
                        {
                            ObjPYMTAgencyDL.InsertData_rpt_vouchers(myiId, "PYMT", ch);
                        }
                        else
                        {
                            ObjPYMTAgencyDL.InsertData_rpt_vouchersOnAcc(myiId, "PAYMENT", ch);
                        }
                    }
                    // "PaymentSlip" prints Paymentagency.Rpt and "PaymentSlip1" prints
                    // Paymentagency1.Rpt; the first assignment is replaced straight away.
                    string strRptName = "Payment.rpt";
                    strRptName = "Paymentagency.Rpt";
                    if (cmbPrintList.Text == "PaymentSlip1")
                    {
                        strRptName = "Paymentagency1.Rpt";
                    }
                    Reports.Master.rptViewerCustomer rptViewerCustomer1 = new ABM_6.Reports.Master.rptViewerCustomer();
                    rptViewerCustomer1.ReportName = strRptName.ToString();
                    rptViewerCustomer1.ReportPath = Program.oGlobal.RptPath;
                    rptViewerCustomer1.ParameterFieldCount = 3;
                    rptViewerCustomer1.item[0] = Program.oGlobal.MacId.ToString();
                    rptViewerCustomer1.Show();
                    chkSelectAll.Checked = false;
                    for (int u = 0; u < dataGridView1.Rows.Count; u++)
                    {
                        dataGridView1[0, u].Value = 0;
                    }
                }
                else
                {
                    MessageBox.Show("select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    dataGridView1.Focus();
                    return;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Checks or clears every data row, leaving out the last (totals) row. For a CheckBox,
        /// Click fires after Checked has toggled, so the handler reads the new state. Updates live
        /// here rather than in CheckedChanged, so code that sets Checked, such as PrintPaymentSlip,
        /// does not change the rows.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                int i;
                if (chkSelectAll.Checked)
                {
                    i = dataGridView1.Rows.Count;
                    for (int j = 0; j < i - 1; j++)
                    {
                        dataGridView1[0, j].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    i = dataGridView1.Rows.Count;
                    for (int j = 0; j < i - 1; j++)
                    {
                        dataGridView1[0, j].Value = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
        }
        /// <summary>
        /// The grid is read-only, so clicking any cell of a data row toggles that row's selection
        /// flag in column 0 between 1 and 0. Clicks on the totals row and cells with no value are
        /// ignored.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int rc = dataGridView1.Rows.Count;
                Int32 ColumnIndex = cell.ColumnIndex;
                Int32 RowIndex = cell.RowIndex;
                if (RowIndex == rc - 1)
                {
                    return;
                }
                if (dataGridView1[0, cell.RowIndex].Value != null)
                {
                    if (dataGridView1[0, cell.RowIndex].Value.ToString() == "1")
                    {
                        dataGridView1[0, cell.RowIndex].Value = 0;
                    }
                    else
                    {
                        dataGridView1[0, cell.RowIndex].Value = 1;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Builds the "PaymentList" report. It clears this machine's report rows, then builds one
        /// RPTvouchers per checked data row: id, date, voucher number, account, columns 11 to 21 in
        /// order as the nine account amounts, Amt and Amount, the column 23 remainder when present,
        /// the address flag, remarks and invoice number. If nothing is checked it shows a message
        /// and saves nothing; otherwise the rows are saved and the viewer opens with the machine
        /// id.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            try
            {
                Program.ObjVoucherDL.Delete_rpt_vouchers(Program.oGlobal.MacId);
                int i = dataGridView1.Rows.Count - 1;
                List<RPTvouchers> LstPymt = new List<RPTvouchers>();
                for (int j = 0; j < i; j++)
                {
                    RPTvouchers objJOI = new RPTvouchers(Program.MyCmp2, Program.oGlobal);
                    // Every data row must hold a checkbox value here, since its text is compared
                    // directly to "1".
                    if (dataGridView1[0, j].Value.ToString() == "1")
                    {
                        objJOI.MacId__R_MacId = int.Parse(Program.oGlobal.MacId.ToString());
                        objJOI.Id__R_Id = Convert.ToInt64(dataGridView1[2, j].Value.ToString());
                        objJOI.Date__R_Date = Convert.ToDateTime(dataGridView1[3, j].Value.ToString());
                        objJOI.VoucherNo__R_VoucherNo = dataGridView1[4, j].Value.ToString();
                        objJOI.CustId__R_CustId = Convert.ToInt64(dataGridView1[5, j].Value.ToString());
                        objJOI.CustName__R_CustName = dataGridView1[6, j].Value.ToString();
                        objJOI.Acc1Amt__R_Acc1Amt = Convert.ToDouble(dataGridView1[11, j].Value.ToString());
                        objJOI.Acc2Amt__R_Acc2Amt = Convert.ToDouble(dataGridView1[12, j].Value.ToString());
                        objJOI.Acc3Amt__R_Acc3Amt = Convert.ToDouble(dataGridView1[13, j].Value.ToString());
                        objJOI.Acc4Amt__R_Acc4Amt = Convert.ToDouble(dataGridView1[14, j].Value.ToString());
                        objJOI.Acc5Amt__R_Acc5Amt = Convert.ToDouble(dataGridView1[15, j].Value.ToString());
                        objJOI.Acc6Amt__R_Acc6Amt = Convert.ToDouble(dataGridView1[16, j].Value.ToString());
                        objJOI.Acc7Amt__R_Acc7Amt = Convert.ToDouble(dataGridView1[17, j].Value.ToString());
                        objJOI.Acc8Amt__R_Acc8Amt = Convert.ToDouble(dataGridView1[18, j].Value.ToString());
                        objJOI.Acc9Amt__R_Acc9Amt = Convert.ToDouble(dataGridView1[19, j].Value.ToString());
                        objJOI.Amt__RT_Amt = Convert.ToDouble(dataGridView1[20, j].Value.ToString());
                        objJOI.Amount__R_Amount = Convert.ToDouble(dataGridView1[21, j].Value.ToString());
                        if (dataGridView1[23, j].Value != null && dataGridView1[23, j].Value.ToString() != "")
                        {
                            objJOI.InvAmt__R_InvAmt = Convert.ToDouble(dataGridView1[23, j].Value.ToString());
                        }
                        if (chkWithAddress.Checked)
                            objJOI.Visible__R_Visible = 'Y';
                        else
                            objJOI.Visible__R_Visible = 'N';
                        objJOI.Remarks__R_Remarks = dataGridView1[28, j].Value.ToString();
                        objJOI.Extra1__R_Extra1 = dataGridView1[22, j].Value.ToString();
                        LstPymt.Add(objJOI);
                    }
                }
                if (LstPymt.Count == 0)
                {
                    MessageBox.Show("Select RECORD");
                    return;
                }
                Program.ObjVoucherDL.SaveIntoRptVoucher(LstPymt);
                rptViewerCustomer rptView = new rptViewerCustomer();
                rptView.ReportName = "PaymentList.rpt";
                rptView.ReportPath = Program.oGlobal.RptPath;
                rptView.ParameterFieldCount = 3;
                rptView.item[0] = Program.oGlobal.MacId.ToString();
                rptView.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns the ids of all checked rows as a comma-separated string and counts them in
        /// intSelRecs; intRow ends on the last checked row. Example: ids 101 and 205 build
        /// "101,205," and the trailing comma is cut to give "101,205". With nothing checked it
        /// returns an empty string, and on an exception it returns null.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                string strRetVal = "";
                int count;
                count = dataGridView1.Rows.Count;
                strRetVal = "";
                intSelRecs = 0;
                for (int i = 0; i < count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        Int64 InvId = 0;
                        InvId = long.Parse(dataGridView1[2, i].Value.ToString());
                        strRetVal = strRetVal + InvId.ToString() + ",";
                        intSelRecs = intSelRecs + 1;
                        intRow = i;
                    }
                }
                if (intSelRecs > 0)
                {
                    strRetVal = strRetVal.Substring(0, strRetVal.Length - 1);
                }
                else
                {
                    strRetVal = "";
                }
                return strRetVal;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Finds the one checked data row for edit or delete. It sets intID and intRow from each
        /// checked row it meets and returns as soon as a second one is found, so intSelRecs ends as
        /// 0, 1 or 2 and the caller accepts only 1. The totals row is not scanned.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref Int64 intID)
        {
            try
            {
                int count;
                count = dataGridView1.Rows.Count;
                intSelRecs = 0;
                for (int i = 0; i < count - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        intID = Int64.Parse(dataGridView1[2, i].Value.ToString());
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds the "DD Details" report. It clears the invoice report table, collects the checked
        /// ids as a comma list, and passes them with the first bank account's value, the address
        /// flag, "IS" and the period dates to Insert_Draft_In_RptInvoiceNew. With no bank accounts,
        /// the [0] index throws and the catch reports it.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            try
            {
                int RetValue = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                char ExtraType = 'Y';
                if (!chkWithAddress.Checked)
                    ExtraType = 'N';
                else
                    ExtraType = 'Y';
                String selectedVouchers = "";
                int intSelRecs = 0;
                selectedVouchers = Get_Selected_Invoices(ref intSelRecs);
                if (selectedVouchers == "")
                {
                    MessageBox.Show("select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    dataGridView1.Focus();
                    return;
                }
                List<AmisysItem> lstAccount = new List<AmisysItem>();
                lstAccount = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpBank.ToString());
                string strSDate, strEDate;
                // These dates use the short date format of the current culture, unlike the
                // yyyy-MM-dd strings FillGV sends.
                strSDate = amPeriod.FromDate.ToShortDateString();
                strEDate = amPeriod.ToDate.ToShortDateString();
                Program.ObjInvoiceDL.Insert_Draft_In_RptInvoiceNew(selectedVouchers, lstAccount[0].Value, ExtraType, "IS", strSDate, strEDate);
                rptViewerCustomer rptView = new rptViewerCustomer();
                rptView.ReportName = "PaymentListSuppWise.rpt";
                rptView.ReportPath = Program.oGlobal.RptPath;
                rptView.ParameterFieldCount = 3;
                rptView.item[0] = Program.oGlobal.MacId.ToString();
                rptView.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label4_Click(object sender, EventArgs e)
        {

        }

        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {

        }

        /// <summary>
        /// Lets the voucher box take digits, Backspace (0x08) and a single hyphen. Once the text
        /// holds a hyphen, further hyphens are blocked, so FillGV sees either one number or one
        /// "low-high" pair.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtInvNo.Text.Contains("-"))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 0x08)
                        e.Handled = true;
                    else
                        e.Handled = false;
                }
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 0x08 && e.KeyChar != '-')
                        e.Handled = true;
                    else
                        e.Handled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtSerch_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// "type what you looking" is the placeholder text. Any other text, including an empty box,
        /// runs the grid search, and the totals are then recomputed so numbering and sums follow
        /// the rows left visible. An empty box gets the placeholder back afterwards.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text != "type what you looking")
                {
                    AmiGridView.Serch(ref dataGridView1, ref txtSerch);
                    Calculate_BillTotal();
                }
                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    FillGV(0);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the transaction list for the current row in a modal dialog, passing its id,
        /// voucher number, date, account name and column 21 amount with the list name "PYMT". On
        /// the totals row column 2 holds no id, so the conversion throws and the catch reports it.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                frmTranaction frmLoad = new frmTranaction();
                DataGridViewRow gvRow = new DataGridViewRow();
                gvRow = dataGridView1.CurrentRow;
                int i = gvRow.Index;
                Int64 IdTrans = Convert.ToInt64(dataGridView1[2, i].Value.ToString());
                frmLoad.Id = IdTrans;
                frmLoad.InvoiceNum = dataGridView1[4, i].Value.ToString();
                frmLoad.InvDate = Convert.ToDateTime(dataGridView1[3, i].Value.ToString());
                frmLoad.AccName = dataGridView1[6, i].Value.ToString();
                frmLoad.Amt = dataGridView1[21, i].Value.ToString();
                frmLoad.ListName = "PYMT";
                frmLoad.SectionName = "RcptPymtTransactionList";
                frmLoad.StartPosition = FormStartPosition.CenterParent;
                frmLoad.ShowDialog();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Wired by the designer to the customer picker alstCustomer. It uses the same setup as the
        /// supplier picker, but offset 490 across and with the customer account group.
        /// </summary>
        private void alstCust_ShowList()
        {
            try
            {
                alstCustomer.X_Axis = gbWork.Location.X + 490;
                alstCustomer.Y_Axis = gbWork.Location.Y + 120;
                alstCustomer.objCmp = Program.MyCmp2;
                alstCustomer.GrpNo = Program.oGlobal.GrpCustomer.ToString();
                alstCustomer.W_Width = 420;
                alstCustomer.H_Height = 350;
                alstCustomer.strSectionName = "UserAccountList12";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstCust_SelIndexChanged()
        {
            try
            {
                if (FilterFlag == "T")
                {
                    FillGV(0);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the globally shared customer, item, supplier and agent selections. A closed
        /// non-modal form is disposed, so a fresh instance is stored in Program.frmZPaymentList for
        /// the next time the list is opened.
        /// </summary>
        private void frmPaymentTorverexList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZPaymentList = new frmPaymentTorverexList();
        }


        /// <summary>
        /// Reloads the grid when the Delivered filter changes after setup. This handler has no try
        /// block of its own, so errors rely on the one inside FillGV.
        /// </summary>
        private void CmbPymtRcvd_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                FillGV(0);
            }
        }
    }
}
