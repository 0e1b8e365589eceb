/*
 * Builds and refreshes a sales-invoice list screen. On each activation it either refreshes one
 * edited row, or sets up the filter combos, the default period and the context menu and then loads
 * the grid. Fill_InviceGridView gathers the filter controls into one shared InvoiceFilter instance
 * and hands it to FillGV, which fills dataGridView1. Several defaults come from the company INI
 * file, in the DBSalesGInvoiceList and Invoice sections. FillGV_ByRadioButton works on rows
 * already in the grid and hides or shows them by the back colour of cell 11. Errors in the load,
 * activation and fill methods are caught, shown in a message box and written to the exception log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ABM6_Account;
using Weldano;
using ObbeNix;
using AmisysPeriodL;
using ClassLibrary1;

namespace ABM_6.Forms.GInvoice
{
    // The constructor, opening and grid fill of the list, as its twin frmGInvoiceRetailList1 has them.
    public partial class frmGInvoiceRetailList : Form
    {
        #region Private variables

        private ABM6_Account.Account objAcc = new ABM6_Account.Account();
        /// <summary>
        /// "T" makes the next activation rebuild every filter control before loading the grid. Any
        /// other value makes it skip that rebuild, reload the grid once and reset the flag to "T".
        /// </summary>
        public string UpdateAFlag = "T";
        /// <summary>
        /// One filter object is reused on every grid fill. A field that a fill does not assign
        /// keeps its value from the previous fill. SalesId, for example, is only set when the sales
        /// combo has a selected item.
        /// </summary>
        private InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
        private ToolTip DescTip = new ToolTip();
        /// <summary>
        /// Holds "F" while activation is filling the filter controls and "T" once they are set and
        /// the grid is loaded.
        /// </summary>
        public string FilterFlag = "F";
        private DataTable dt = new DataTable();

        #endregion

        #region Constructor
        public frmGInvoiceRetailList()
        {
            InitializeComponent();
        }
        #endregion

        /// <summary>
        /// Applies the theme and the user-rights state once at load. Activated applies them again
        /// whenever it does a full setup.
        /// </summary>
        private void frmGInvoiceRetailList_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + @"() ~   Start.");

                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + @"() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + @"()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lists the report names for the print combo, with two "-------------" lines between the
        /// groups. It then selects the default report and sets the order-by choices.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Invoice");
                cmbPrintList.Items.Add("Invoice1");
                cmbPrintList.Items.Add("Challan");
                cmbPrintList.Items.Add("Packing Slip");
                cmbPrintList.Items.Add("Transport");
                cmbPrintList.Items.Add("Invoice Trasport");
                cmbPrintList.Items.Add("Challan Trasport");
                cmbPrintList.Items.Add("InvoiceList");
                cmbPrintList.Items.Add("InvoiceDetail");
                cmbPrintList.Items.Add(@"-------------");
                cmbPrintList.Items.Add("GST Summary");
                cmbPrintList.Items.Add("GST Summary-Details");
                cmbPrintList.Items.Add("GST Summary-HSNDetails");
                cmbPrintList.Items.Add("CustWise GST Summary");
                cmbPrintList.Items.Add("CustWise GST Summary-Details");
                cmbPrintList.Items.Add("TCS Summary");
                cmbPrintList.Items.Add(@"-------------");
                cmbPrintList.Items.Add("CustomerWiseSummary");
                cmbPrintList.Items.Add("AgentWiseSummary");
                cmbPrintList.Items.Add(@"Cust Due List");
                cmbPrintList.Items.Add(@"Cust Due List OnAccontDetail");
                cmbPrintList.Items.Add(@"Till Date Cust Due List");
                cmbPrintList.Items.Add("CustWise Outstanding");
                cmbPrintList.Items.Add("AgentWise OutStanding");
                cmbPrintList.Items.Add("Agent OutStanding Detail");
                cmbPrintList.Items.Add("AgentWise CustList");
                cmbPrintList.Items.Add("Agent Summary");
                cmbPrintList.Items.Add("Agent Comm OutStanding");
                cmbPrintList.Items.Add("Agent Comm Summary");

                // Reads the default report from the Invoice section of the company INI file. When
                // the key is absent the value is "Invoice", the first item in the list.
                string strItem = INIAccess.INIRead(Program.oGlobal.CompanyIni, @"Invoice", @"DefaultrReport", @"Invoice");
                cmbPrintList.Text = strItem;

                cmbOrderBy.Items.Clear();
                cmbOrderBy.Items.Add("Date");
                cmbOrderBy.Items.Add("InvNo");
                // "Date" is the first item added, so the grid order starts as Date.
                cmbOrderBy.Text = cmbOrderBy.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + @"()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Only the values "T" and "F" change the check box. An empty or other INI value leaves the
        /// check box as it was.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string strItem = INIAccess.INIRead(Program.oGlobal.CompanyIni, @"DBSalesGInvoiceList", @"PrintPreview", @"");
                if (strItem == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (strItem == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + @"()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the sales-account combo with a "---All---" entry whose value is 0, followed by
        /// every account in the sales group except the goods-return account.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                cmbsales.Items.Clear();
                List<ABM6_Account.Account> lst = new List<ABM6_Account.Account>();
                lst = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpSales.ToString(), "", "", "");

                cmbsales.Items.Add(new AmisysItem("---All---", 0));

                if (lst.Count > 0)
                {
                    for (int i = 0; i < lst.Count; i++)
                    {
                        if (lst[i].Id__AM_AccId != Program.oGlobal.GoodsReturnAcc)
                        {
                            cmbsales.Items.Add(new AmisysItem(lst[i].Name__AM_AccName.ToString(), lst[i].Id__AM_AccId));
                        }
                    }
                    // The All entry is selected only when the group returned at least one account.
                    // With an empty list, the combo holds just that entry and no text is set.
                    cmbsales.Text = cmbsales.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + @"()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs each time the form gets focus, so it has to tell a return from editing one row
        /// apart from a fresh opening.
        /// </summary>
        private void frmGInvoiceRetailList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + @"() ~   Start.");

                btnPrintNew.Visible = true;
                // A non-zero GvId with a valid row index means one row was edited. Only that row
                // is refreshed, and GvId is reset to 0 so the next activation does not refresh it
                // again.
                if (GvId != 0 && intRow >= 0)
                {
                    Update_FillGV();
                    GvId = 0;
                }
                else
                {
                    FilterFlag = "F";

                    // Full setup: rebuilds the grid columns and every filter combo, works out the
                    // default period, loads the grid and then restores the print-preview choice.
                    if (UpdateAFlag == "T")
                    {
                        AmiTheme2016.ApplyTheme(this);
                        Program.oGlobal.UserStatus(this, Program.LstUserRights);

                        // The columns have to exist before Fill_InviceGridView loads rows into the
                        // grid.
                        AddColumns();

                        cmbFilter.Items.Clear();
                        cmbFilter.Items.Add("Customer");
                        cmbFilter.Items.Add("Haste");
                        // The first choice, "Customer", makes alstFilter filter by customer when
                        // the grid is filled.
                        cmbFilter.Text = cmbFilter.Items[0].ToString();
                        Fill_InvoiceType();
                        Fill_ComboPrint();
                        Fill_ComboUser();

                        With_Address_CheckBox();

                        CancelButton = btnCancel;

                        // Period "M" starts the list on the current month. Any other value,
                        // including the default "D", starts it a number of days back, set by
                        // PeriodDays (default 7). A PeriodDays value that is not a number throws,
                        // and the catch below reports it.
                        string strItem = INIAccess.INIRead(Program.oGlobal.CompanyIni, @"DBSalesGInvoiceList", @"Period", @"D");
                        int PeriodDays = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, @"DBSalesGInvoiceList", @"PeriodDays", "7"));
                        if (strItem == "M")
                        {
                            amPeriod.FromDate = Convert.ToDateTime(DateTime.Now);
                            amPeriod.ToDate = Convert.ToDateTime(DateTime.Now);
                            amPeriod.Period = "DATEWISE";
                            amPeriod.Period = "MONTHWISE";
                        }
                        else
                        {
                            amPeriod.Period = "DATEWISE";
                            string MonthName = DateTime.Now.Month.ToString();
                            string YrYear = DateTime.Now.Year.ToString();

                            int iDay = DateTime.Now.Day;
                            string sFomDate;
                            // The start day is today minus PeriodDays, but never earlier than the
                            // 1st of the current month. With PeriodDays 7, on the 20th the range
                            // starts on the 13th. On the 5th, 5 is not greater than 7, so it
                            // starts on the 1st.
                            if (iDay > PeriodDays)
                            {
                                sFomDate = (iDay - PeriodDays) + @"/" + MonthName + @"/" + YrYear;
                            }
                            else
                            {
                                sFomDate = @"01/" + MonthName + @"/" + YrYear;
                            }

                            // The string is built as day/month/year and read with that exact
                            // pattern, so it parses the same under any culture.
                            amPeriod.FromDate = DateTime.ParseExact(sFomDate, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                            amPeriod.ToDate = DateTime.Now;
                        }

                        // Every combo below starts on its first item, which is the no-filter
                        // choice that Fill_InviceGridView turns into an empty or neutral filter
                        // value.
                        cmbCashCredit.Items.Clear();
                        cmbCashCredit.Items.Add("Cash/Credit");
                        cmbCashCredit.Items.Add("Cash");
                        cmbCashCredit.Items.Add("Credit");
                        cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

                        cmbyesno.Items.Clear();
                        cmbyesno.Items.Add("--ALL--");
                        cmbyesno.Items.Add("Received Challan");
                        cmbyesno.Items.Add("Not Received");
                        cmbyesno.Text = cmbyesno.Items[0].ToString();

                        cmbsendSMS.Items.Clear();
                        cmbsendSMS.Items.Add("L.R.No");
                        cmbsendSMS.Items.Add("DueBill");
                        cmbsendSMS.Text = cmbsendSMS.Items[0].ToString();

                        fill_comboSales();

                        cmbPaidType.Items.Clear();
                        cmbPaidType.Items.Add("----All Bills----");
                        cmbPaidType.Items.Add("Paid Bills");
                        cmbPaidType.Items.Add("PartPaid Bills");
                        cmbPaidType.Items.Add("UnPaid Bills");
                        cmbPaidType.Items.Add("Fully UnPaid Bills");
                        cmbPaidType.Items.Add("Due Bills");
                        cmbPaidType.Items.Add("ManualClear Bill");
                        cmbPaidType.Text = cmbPaidType.Items[0].ToString();

                        cmbCommission.Items.Clear();
                        cmbCommission.Items.Add("----All Bills----");
                        cmbCommission.Items.Add("Generated");
                        cmbCommission.Items.Add("UnGenerate");
                        cmbCommission.Text = cmbCommission.Items[0].ToString();

                        cmbLocalOutStation.Items.Clear();
                        cmbLocalOutStation.Items.Add("Local & OutStation");
                        cmbLocalOutStation.Items.Add("Local");
                        cmbLocalOutStation.Items.Add("OutStation");
                        cmbLocalOutStation.Text = cmbLocalOutStation.Items[0].ToString();

                        cmbRegisterd.Items.Clear();
                        cmbRegisterd.Items.Add("--ALL--");
                        cmbRegisterd.Items.Add("Registered");
                        cmbRegisterd.Items.Add("UnRegistered");
                        cmbRegisterd.Items.Add("Composition");
                        cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();



                        Fill_InviceGridView();
                        // Set only after all filter controls hold their defaults and the grid has
                        // been loaded once.
                        FilterFlag = "T";
                        Fill_PrintPreview_CheckBox();
                    }
                    else
                    {
                        // The update path sets the flag back to "T" so that only this one
                        // activation skips the full setup.
                        UpdateAFlag = "T";
                        Fill_InviceGridView();
                    }
                }
                rdall.Checked = true;
                amPeriod.Focus();
                weldanoPeriod1.Visible = false;
                // The context menu is a single shared object held in Program.oGlobal. It is
                // cleared before this form adds its own items, so the items are not added twice on
                // repeated activations, and the menu is then attached to the grid.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Update Commission", null, BtnUpAComm_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Generate Commission", null, btnGenerateComm_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Rcvd", Properties.Resources.Rcvd, btnRCVD_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&SMS", Properties.Resources.SMS, btnSMSSeviceNew_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Update LRNo", null, btnUpdateLRNo_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", Properties.Resources.Edit, btnEdit_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", Properties.Resources.Delete, btnDelete_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Print", Properties.Resources.Print, btnPrintNew_Click);
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                FilterFlag = "T";

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + @"() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + @"()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Shows only the rows whose commission state matches the radio buttons. The state is read
        /// from the back colour of cell 11: LightGreen for the without-commission button, Green for
        /// the generated-commission button. Any other selection shows every row.
        /// </summary>
        public void FillGV_ByRadioButton()
        {
            try
            {
                // The grid allows new rows, so its last row is the blank new-row entry.
                // Subtracting one leaves that row out of the loop.
                int Totalrows = dataGridView1.Rows.Count - 1;
                Color RowColor;
                for (int i = 0; i < Totalrows; i++)
                {
                    RowColor = Color.LightPink;
                    if (rdwogeneomm.Checked)
                    {
                        RowColor = Color.LightGreen;
                    }
                    else if (rdgeneomm.Checked)
                    {
                        RowColor = Color.Green;
                    }
                    // LightPink only marks the show-all case here. It is never compared against a
                    // cell.
                    if (RowColor != Color.LightPink)
                    {
                        if (dataGridView1.Rows[i].Cells[11].Style.BackColor != RowColor)
                        {
                            dataGridView1.Rows[i].Visible = false;
                        }
                        else
                        {
                            dataGridView1.Rows[i].Visible = true;
                        }
                    }
                    else
                    {
                        dataGridView1.Rows[i].Visible = true;
                    }

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + @"()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies every filter control into ObjInvoiceFilter and calls FillGV. If the amount bounds
        /// are reversed, a message is shown and the method returns before the grid is touched.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                DateTime FDate = amPeriod.FromDate;
                // strSDate and strEDate are formatted from the period as picked, before any
                // payment-days change to the end date below.
                strSDate = FDate.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = FDate;
                DateTime TDate = amPeriod.ToDate;
                strEDate = TDate.ToString("yyyy-MM-dd");
                // A non-zero payment-days value replaces the end date with the due date minus that
                // many days. For example, a due date on the 31st with 10 days gives an end date of
                // the 21st. A value that is not a number throws, and the catch reports it.
                if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0")
                {
                    int paymentDays = int.Parse(txtPaymentDays.Text.ToString());
                    TDate = dtpDueDate.Value;
                    TDate = TDate.AddDays(-paymentDays);
                }
                ObjInvoiceFilter.ToDate = TDate;
                ObjInvoiceFilter.DueDate = dtpDueDate.Value;
                // "User" is the combo's no-selection text and maps to UserId 0. Any other text
                // assumes the selected item is an AmisysItem.
                if (CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((AmisysItem)CmbUser.SelectedItem).Value;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }
                if (txtCity.Text != "")
                    ObjInvoiceFilter.City = txtCity.Text.ToString();
                else ObjInvoiceFilter.City = "";
                string txt;
                string strFstkFNo = "0";
                string strLSTkFNo = "0";
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    string strSearchText = txtInvoiceNo.Text.ToString();

                    // "a-b" is read as a range. An empty side stays "0", and the two ends are
                    // swapped when the first is larger. "120-105" becomes 105 to 120. "-50"
                    // becomes 0 to 50. "50-" becomes 0 to 50 after the swap. A part that is not a
                    // number throws, and the catch reports it.
                    if (strSearchText.Contains("-"))
                    {
                        int k = strSearchText.Length;
                        int l = strSearchText.IndexOf("-");
                        if (l > 0)
                            strFstkFNo = strSearchText.Substring(0, l);
                        if (k != l + 1)
                            strLSTkFNo = strSearchText.Substring(l + 1);
                        string swap = "";
                        if (long.Parse(strFstkFNo) > int.Parse(strLSTkFNo))
                        {
                            swap = strFstkFNo;
                            strFstkFNo = strLSTkFNo;
                            strLSTkFNo = swap;
                        }

                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strFstkFNo));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strLSTkFNo));
                    }
                    else
                    {
                        // A single number is used as both ends of the range, so "77" gives 77 to
                        // 77.
                        strFstkFNo = txtInvoiceNo.Text;
                        strLSTkFNo = txtInvoiceNo.Text;

                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strFstkFNo));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strLSTkFNo));
                    }
                }
                else
                {
                    txt = "";
                    // Empty invoice text clears InvoiceNo. strStartNum and strEndNum keep their
                    // values from the previous fill.
                    ObjInvoiceFilter.InvoiceNo = txt;
                }

                // The shared picker alstFilter filters either customers or haste accounts,
                // depending on cmbFilter. The matching id field is set and the other is cleared.
                if (cmbFilter.Text == "Customer")
                {
                    ObjInvoiceFilter.CustId = alstFilter.SelId;
                    ObjInvoiceFilter.HasteId = 0;
                }
                else
                {
                    ObjInvoiceFilter.HasteId = alstFilter.SelId;
                    ObjInvoiceFilter.CustId = 0;
                }
                // The agent id is taken from the agent picker in every case, whatever cmbFilter
                // holds.
                ObjInvoiceFilter.AgentId = alstagent.SelId;

                if (txtLrNo.Text.Length > 0)
                {
                    ObjInvoiceFilter.LRNo = txtLrNo.Text.ToString();
                }
                else ObjInvoiceFilter.LRNo = "";

                // The combo text, such as "Registered", is passed through unchanged. Only
                // "--ALL--" becomes the empty no-filter value.
                if (cmbRegisterd.Text == "--ALL--")
                {
                    ObjInvoiceFilter.GstInvoiceType = "";
                }
                else
                {
                    ObjInvoiceFilter.GstInvoiceType = cmbRegisterd.Text.ToString();
                }

                // The local/outstation choice is reduced to a one-letter code: "L" for Local, "O"
                // for OutStation, and empty for both.
                if (cmbLocalOutStation.Text == "Local")
                {
                    ObjInvoiceFilter.LocalOutStation = "L";
                }
                else if (cmbLocalOutStation.Text == "OutStation")
                {
                    ObjInvoiceFilter.LocalOutStation = "O";
                }
                else ObjInvoiceFilter.LocalOutStation = "";

                ObjInvoiceFilter.PaymentType = this.txtpymtType.Text.ToString();

                if (txtBaleNo.Text.Length > 0)
                {
                    ObjInvoiceFilter.BaleNo = txtBaleNo.Text.ToString();
                }
                else ObjInvoiceFilter.BaleNo = "";

                // As with the registration combo, the selected bill type text is passed as it is,
                // and the All entry becomes empty.
                if (cmbPaidType.Text == "----All Bills----")
                {
                    ObjInvoiceFilter.BillType = "";
                }
                else
                {
                    ObjInvoiceFilter.BillType = cmbPaidType.Text.ToString();
                }

                // The commission combo maps to "T" for Generated, "F" for UnGenerate, and empty
                // for all bills.
                if (cmbCommission.Text == "Generated")
                {
                    ObjInvoiceFilter.CommFlag = "T";
                }
                else if (cmbCommission.Text == "UnGenerate")
                {
                    ObjInvoiceFilter.CommFlag = "F";
                }
                else
                {
                    ObjInvoiceFilter.CommFlag = "";
                }

                // Both amounts given: a lone "." in either box turns off the lower bound (-1). A
                // reversed pair shows a message and the grid is not filled.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                    else
                    {
                        if (Convert.ToDouble(txtAmountFrom.Text.ToString()) > Convert.ToDouble(txtAmountTo.Text.ToString()))
                        {
                            MessageBox.Show("Starting Amount Should Be Less then Ending Amount ");
                            txtAmountFrom.Focus();
                            return;
                        }
                        else
                        {
                            ObjInvoiceFilter.AmountFrom = Convert.ToDouble(txtAmountFrom.Text.ToString());
                        }
                    }

                }
                else
                {
                    // With only one box filled, that box sets its own bound. An empty From box
                    // gives -1, meaning no lower bound. A value that is not a number throws, and
                    // the catch reports it.
                    if (txtAmountFrom.Text.Length > 0)
                    {
                        ObjInvoiceFilter.AmountFrom = Convert.ToDouble(txtAmountFrom.Text.ToString());
                    }
                    else
                        ObjInvoiceFilter.AmountFrom = -1;
                }

                // The upper bound follows the same rules as the lower bound above. A reversed
                // pair has already returned there.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountTo = -1;
                    }
                    else
                    {
                        if (Convert.ToDouble(txtAmountTo.Text.ToString()) < Convert.ToDouble(txtAmountFrom.Text.ToString()))
                        {
                            MessageBox.Show("Ending Amount Should Be Less then Starting Amount ");
                            txtAmountTo.Focus();
                        }
                        else
                        {
                            ObjInvoiceFilter.AmountTo = Convert.ToDouble(txtAmountTo.Text.ToString());
                        }
                    }
                }
                else
                {
                    // A lone To value sets AmountTo. An empty To box gives -1, meaning no upper
                    // bound.
                    if (txtAmountTo.Text.Length > 0)
                    {
                        ObjInvoiceFilter.AmountTo = Convert.ToDouble(txtAmountTo.Text.ToString());
                    }
                    else
                        ObjInvoiceFilter.AmountTo = -1;
                }

                // When nothing is selected, SalesId keeps the value from the previous fill.
                if (cmbsales.SelectedItem != null)
                {
                    ObjInvoiceFilter.SalesId = Convert.ToInt64(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
                }

                if (txtTransport.Text.Length > 0)
                {
                    ObjInvoiceFilter.TransportName = txtTransport.Text.ToString();
                }
                else ObjInvoiceFilter.TransportName = "";

                // Only "Cash" and "Credit" are passed through. "Cash/Credit" becomes empty,
                // meaning both.
                if (cmbCashCredit.Text == "Cash")
                {
                    ObjInvoiceFilter.CashCredit = "Cash";
                }
                else if (cmbCashCredit.Text == "Credit")
                {
                    ObjInvoiceFilter.CashCredit = "Credit";
                }
                else ObjInvoiceFilter.CashCredit = "";

                // The select-all box is cleared on each fill, so the rows that are about to be
                // loaded do not count as selected.
                chkSelectAll.Checked = false;

                // The challan choice maps to "Y" for received, "N" for not received, and empty for
                // all.
                if (cmbyesno.Text == "Received Challan")
                {
                    ObjInvoiceFilter.ChallanRcvd = "Y";
                }
                else if (cmbyesno.Text == "Not Received")
                {
                    ObjInvoiceFilter.ChallanRcvd = "N";
                }
                else ObjInvoiceFilter.ChallanRcvd = "";

                // Passes the state of checkBox1 as "T" or "F" in LastYearFlagRcvdDate.
                if (checkBox1.Checked == true)
                {
                    ObjInvoiceFilter.LastYearFlagRcvdDate = "T";
                }
                else
                {
                    ObjInvoiceFilter.LastYearFlagRcvdDate = "F";
                }
                // The received-date range comes from weldanoPeriod1, which is hidden on
                // activation but is still read here.
                ObjInvoiceFilter.RFromDate = weldanoPeriod1.FromDate;
                ObjInvoiceFilter.RToDate = weldanoPeriod1.ToDate;

                // Passes the month name and month id from the period control along with the date
                // range.
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;
                
                ObjInvoiceFilter.CommAccId = Program.oGlobal.CommissionAcc;

                // FillGV gets the filter built above, with every control's value resolved.
                FillGV(ObjInvoiceFilter);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + @"()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the grid and applies the saved column layout for the DBSalesGInvoiceList list
        /// through AmiGridView.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("DBSalesGInvoiceList", ref dataGridView1, "T");
                dataGridView1.AllowUserToDeleteRows = false;
                // With AutoGenerateColumns off, only the columns from the saved layout are shown
                // when data is bound.
                dataGridView1.AutoGenerateColumns = false;
                // Allowing new rows adds the blank last row, which FillGV_ByRadioButton skips by
                // counting one row fewer.
                dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + @"()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void With_Address_CheckBox()
        {
            try
            {
                // Same rule as the print-preview setting: only "T" or "F" change the check box.
                string strItem = INIAccess.INIRead(Program.oGlobal.CompanyIni, @"DBSalesGInvoiceList", @"WithAddress", "");
                if ((strItem.ToString() == "T"))
                {
                    ChkWithAddress.Checked = true;
                }
                else if ((strItem.ToString() == "F"))
                {
                    ChkWithAddress.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + @"()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// An InvTypeOption of "T" hides the invoice-type picker. Any other value shows it and
        /// loads InvoiceTypeCount entries from keys InvoiceType0, InvoiceType1 and so on.
        /// </summary>
        public void Fill_InvoiceType()
        {
            try
            {
                string strKey;
                // The entries are stored in a ten-slot array, so InvoiceTypeCount must not be
                // above ten. An empty or non-numeric count throws, and the catch reports it.
                string[] strData = new string[10];
                string Tax;
                string strItem = INIAccess.INIRead(Program.oGlobal.CompanyIni, @"DBSalesGInvoiceList", @"InvTypeOption", "");
                if (strItem.ToString() == "T")
                {
                    lblInvoiceType.Visible = false;
                    cmbInvoiceType.Visible = false;
                }
                else
                {
                    lblInvoiceType.Visible = true;
                    cmbInvoiceType.Visible = true;
                    Tax = INIAccess.INIRead(Program.oGlobal.CompanyIni, @"DBSalesGInvoiceList", @"InvoiceTypeCount", "");
                    cmbInvoiceType.Items.Clear();
                    for (int count = 0; count < int.Parse(Tax.ToString()); count++)
                    {
                        strKey = "InvoiceType" + count.ToString();
                        strData[count] = INIAccess.INIRead(Program.oGlobal.CompanyIni, @"DBSalesGInvoiceList", strKey, "");

                        // Each entry has the form "name,rest". The text before the first comma
                        // becomes the item text and the rest is stored with the item. "Retail,TF"
                        // gives the item "Retail" carrying "TF". An entry with no comma throws,
                        // and the catch reports it.
                        string InvType = strData[count].Substring(0, strData[count].IndexOf(@","));
                        strData[count] = strData[count].Substring(strData[count].IndexOf(@",") + 1, strData[count].Length - InvType.Length - 1);
                        string strFlags = strData[count];
                        cmbInvoiceType.Items.Add(new AmisysItem(InvType, 0, strData[count], 0));
                    }
                    // The first invoice type is selected. A count of 0 leaves the combo empty, so
                    // this line throws, and the catch reports it.
                    cmbInvoiceType.Text = cmbInvoiceType.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + @"()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
