/*
 * Lists sales invoices in a grid and lets the user filter, total and act on them. Each time the
 * form is activated it either refreshes one row, when GvId and intRow were set, or rebuilds the
 * view: it sets up the columns, fills the filter combos, sets the default period from the company
 * INI file and then calls Fill_InviceGridView. That method copies every filter control into the
 * shared ObjInvoiceFilter and hands it to FillGV. The last grid row holds totals:
 * FillGV_ByRadioButton hides rows by the colour of cell 11, and Calculate_BillTotal renumbers the
 * visible rows and writes their sums into that last row.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ClassLibrary1;
using System.Reflection;
using ABM_6.Forms;
using Weldano;
using ABM6_Account;
using ABM6_Invoice;
using ABM6_Voucher;
using ABM6_Reports;
using CrystalDecisions.CrystalReports.Engine;
using ABM6_Complaint;

namespace ABM_6.Forms.Invoice
{
    public partial class frmListInvoice : Form
    {

        #region "Global Variables"

        public long InvoiceId;
        /// <summary>
        /// Together with intRow this selects the single-row refresh in frmListInvoice_Activated:
        /// when GvId is non-zero and intRow is at least 0, only that row is refreshed and GvId is
        /// reset to 0, so the next activation runs a normal refresh.
        /// </summary>
        public long GvId;
        public int UpdateId;
        public int intRow;
        public string DataField;
        public string DataValue;
        public string InvoiceType;
        public string Originaldup;
        public string UpdateFlag;
        public string[] itemType;
        public string[] ReportNameInvoice;
        private string LogMessage;
        #endregion
        /// <summary>
        /// "T" makes the next activation run the full rebuild. Any other value makes it only reload
        /// the grid and then reset this flag to "T", so the skip lasts for one activation.
        /// </summary>
        public string UpdateAFlag = "T";
        /// <summary>
        /// Set to "F" at the start of every activation that is not a single-row refresh, and set to
        /// "T" only after a full rebuild has filled the grid; the methods here only write it.
        /// </summary>
        public string FilterFlag = "F";

        /// <summary>
        /// One filter object is reused for every fill. A property is kept from the previous fill
        /// whenever its branch does not assign it, for example SalesId when cmbsales has no
        /// selection, and strStartNum/strEndNum when the invoice number box is empty.
        /// </summary>
        Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();
        ToolTip DescTip = new ToolTip();
        /// <summary>
        /// Added as column 0 by AddColumns; Calculate_BillTotal writes 0 into this column on every
        /// visible row, which clears the ticks after each recount.
        /// </summary>
        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        /// <summary>
        /// Fill_InviceGridView declares locals with these names, so it writes only strSDate and
        /// strEDate here, as yyyy-MM-dd text of the period dates. strEDate is taken before any
        /// payment-days adjustment of the end date.
        /// </summary>
        public DateTime SDate = new DateTime();
        public DateTime EDate = new DateTime();
        public string strSDate;
        public string strEDate;

        public frmListInvoice()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only logs and applies the theme and the user-rights state. Columns, combos and data are
        /// set up in frmListInvoice_Activated, which runs after Load.
        /// </summary>
        private void frmListInvoice_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Treats the last grid row as the totals row. It walks every other row, renumbers the
        /// visible ones 1..n in column 1 and sums columns 17, 19, 20, 21, 22, 26 and 28 over the
        /// visible rows only. For example, with rows A (17 = 100), B hidden (17 = 50) and C (17 =
        /// 30), A and C are numbered 1 and 2 and the totals row gets 130 in column 17. Any
        /// exception, such as text that is not a number or an empty grid that makes index rowcount
        /// - 1 equal -1, is caught here with no message, so the totals may be only partly written.
        /// </summary>
        public void Calculate_BillTotal()
        {
            try
            {
                double dblnetamt = 0;
                double dblcash = 0;
                int rowcount = dataGridView1.Rows.Count;
                double dbltottax = 0;
                double dblet = 0;
                double dblcgst = 0;

                double dbltotsgst = 0;
                double dblectc = 0;
                int introwcount = 0;
                // The bound stops before the last row so the totals row is never added into
                // itself.
                for (int i = 0; i < rowcount - 1; i++)
                {
                    // Hidden rows are skipped entirely, so they get neither a serial number nor a
                    // share of the totals.
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        dataGridView1[0, i].Value = 0;
                        // introwcount rises only for visible rows, which keeps the serial numbers
                        // consecutive after FillGV_ByRadioButton hides rows.
                        dataGridView1[1, i].Value = introwcount + 1;

                        // A null cell counts as zero. Any other value must parse as a double, or
                        // the whole recount stops in the catch.
                        if (dataGridView1[17, i].Value != null)
                            dblnetamt = dblnetamt + double.Parse(dataGridView1[17, i].Value.ToString());
                        if (dataGridView1[19, i].Value != null)
                            dblet = dblet + double.Parse(dataGridView1[19, i].Value.ToString());

                        if (dataGridView1[20, i].Value != null)
                            dbltottax = dbltottax + double.Parse(dataGridView1[20, i].Value.ToString());

                        if (dataGridView1[21, i].Value != null)
                            dblcgst = dblcgst + double.Parse(dataGridView1[21, i].Value.ToString());

                        if (dataGridView1[22, i].Value != null)
                            dbltotsgst = dbltotsgst + double.Parse(dataGridView1[22, i].Value.ToString());


                        if (dataGridView1[26, i].Value != null)
                            dblcash = dblcash + double.Parse(dataGridView1[26, i].Value.ToString());

                        if (dataGridView1[28, i].Value != null)
                            dblectc = dblectc + double.Parse(dataGridView1[28, i].Value.ToString());

                        introwcount++;
                    }
                }

                // Totals are stored as text in the same columns of the last row, so that row would
                // fail the double parsing if it were ever included in the loop.
                dataGridView1[17, rowcount - 1].Value = dblnetamt.ToString();
                dataGridView1[19, rowcount - 1].Value = dblet.ToString();
                dataGridView1[20, rowcount - 1].Value = dbltottax.ToString();
                dataGridView1[21, rowcount - 1].Value = dblcgst.ToString();

                dataGridView1[22, rowcount - 1].Value = dbltotsgst.ToString();
                dataGridView1[26, rowcount - 1].Value = dblcash.ToString();
                dataGridView1[28, rowcount - 1].Value = dblectc.ToString();
                dataGridView1.Focus();
                // Gives the totals row its own colours so it stands apart from the invoice rows.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Rebuilds the report list on each full activation and selects its first entry, "Invoice".
        /// The entries are plain strings, so any code that matches the selected report by text
        /// depends on this exact spelling.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Invoice");
                cmbPrintList.Items.Add("Invoice1");
                cmbPrintList.Items.Add("InvoiceNew");
                cmbPrintList.Items.Add("Haste Invoice");
                cmbPrintList.Items.Add("InvoiceList");
                cmbPrintList.Items.Add("CustomerWiseSummary");
                cmbPrintList.Items.Add("AgentWiseSummary");
                cmbPrintList.Items.Add("InvoiceDetail");
                cmbPrintList.Items.Add("Cust Due List");
                cmbPrintList.Items.Add("Cust DueList AgentWise");
                cmbPrintList.Items.Add("Till Date Cust Due List");
                cmbPrintList.Items.Add("CustWise Outstanding");
                cmbPrintList.Items.Add("Delivery Challan");
                cmbPrintList.Items.Add("Packing Slip");
                cmbPrintList.Items.Add("Delivery Challan New");
                cmbPrintList.Items.Add("Packing Slip New");
                cmbPrintList.Items.Add("Transport");
                cmbPrintList.Items.Add("AgentWise OutStanding");
                cmbPrintList.Items.Add("Agent OutStanding Detail");
                cmbPrintList.Items.Add("AgentWise CustList");
                cmbPrintList.Items.Add("Agent Summary");
                cmbPrintList.Items.Add("Agent Comm OutStanding");
                cmbPrintList.Items.Add("Agent Comm Summary");
                
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reads PrintPreview from the SalesInvoiceList section of the company INI. "T" ticks the
        /// box and "F" clears it; any other value, including a missing key that returns the default
        /// "", leaves the box as it is.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string strval = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "PrintPreview", "");
                if (strval == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (strval == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills cmbsales with "---All---" (value 0) followed by every account of the sales group
        /// except the goods-return account, and preselects the account whose id equals
        /// Program.oGlobal.SalesAcc. SalesAcc must convert to a long, or the method ends in the
        /// catch with a message.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                cmbsales.Items.Clear();
                string strCashSales = Program.oGlobal.SalesAcc.ToString();
                long lngAcId = Convert.ToInt64(strCashSales.ToString());
                int _selItem = 0;
                System.Collections.Generic.List<ABM6_Account.Account> x = new System.Collections.Generic.List<ABM6_Account.Account>();
                x = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpSales.ToString(), "", "", "");
                cmbsales.Items.Add(new AmisysItem("---All---", 0));
                if (x.Count > 0)
                {
                    // n counts only the accounts actually added, so _selItem is the position among
                    // them, and the +1 below steps over "---All---". For example, with accounts 5,
                    // goods-return 9 and 7, and SalesAcc 7: 5 gets n=0, 9 is skipped and 7 gets
                    // n=1, so Items[2] is selected. If SalesAcc is not found, _selItem stays 0 and
                    // the first account is selected, not "---All---".
                    int n = 0;
                    for (int i = 0; i < x.Count; i++)
                    {
                        if (x[i].Id__AM_AccId != Program.oGlobal.GoodsReturnAcc)
                        {
                            if (lngAcId == x[i].Id__AM_AccId)
                                _selItem = n;
                            cmbsales.Items.Add(new AmisysItem(x[i].Name__AM_AccName.ToString(), x[i].Id__AM_AccId));
                            n++;
                        }
                    }
                    // Runs only when the group has at least one account. Because of the
                    // goods-return filter, an account list made up only of that account would
                    // leave just "---All---" in the combo, and Items[1] would then throw.
                    cmbsales.Text = cmbsales.Items[_selItem + 1].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Runs on every activation, including each return to this form from another window, so the
        /// form's state is rebuilt here rather than in Load.
        /// </summary>
        private void frmListInvoice_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                btnPrintNew.Visible = true;

                // Single-row path: only the row at intRow is refreshed from GvId, and GvId is
                // cleared so the next activation does not repeat it.
                if (GvId != 0 && intRow >= 0)
                {

                    Update_Fill_GridView(GvId, intRow);
                    GvId = 0;

                }
                else
                {
                    FilterFlag = "F";
                    if (UpdateAFlag == "T")
                    {

                        AmiTheme2016.ApplyTheme(this);
                        Program.oGlobal.UserStatus(this, Program.LstUserRights);

                        // The columns must exist before any fill, because the grid code addresses
                        // cells by fixed column index.
                        this.AddColumns();

                        // The chosen text, "Customer" or "Haste", is passed unchanged as
                        // FilterAccType in Fill_InviceGridView.
                        cmbFilter.Items.Clear();
                        cmbFilter.Items.Add("Customer");
                        cmbFilter.Items.Add("Haste");
                        cmbFilter.Text = cmbFilter.Items[0].ToString();

                        // Every combo and check box that Fill_InviceGridView reads is filled here,
                        // before the grid fill below.
                        this.Fill_InvoiceType();
                        this.Fill_ComboPrint();
                        this.Fill_ComboUser();
                        this.With_Address_CheckBox();
                        this.CancelButton = btnCancel;
                        // Period "M" selects the current month. Any other value selects a date
                        // range ending today and starting PeriodDays days earlier. A PeriodDays
                        // value that is not an integer throws and skips the rest of the rebuild.
                        string strPeriod = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "Period", "D");
                        int intDays = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "PeriodDays", "7"));
                        if (strPeriod == "M")
                        {
                            // Both dates are set to today before the mode is set; Period is
                            // assigned twice and ends as MONTHWISE.
                            amPeriod.FromDate = Convert.ToDateTime(System.DateTime.Now);
                            amPeriod.ToDate = Convert.ToDateTime(System.DateTime.Now);
                            amPeriod.Period = "DATEWISE";
                            amPeriod.Period = "MONTHWISE";
                        }
                        else
                        {
                            amPeriod.Period = "DATEWISE";
                            string strmonth = System.DateTime.Now.Month.ToString();
                            string stryear = System.DateTime.Now.Year.ToString();
                            int day = System.DateTime.Now.Day;
                            string strday;

                            // The start never moves into the previous month. For example, on the
                            // 20th with PeriodDays 7 the start is the 13th, while on the 5th, or
                            // on the 7th with PeriodDays 7, it is the 1st, because the test is
                            // strictly greater than.
                            if (day > intDays)
                            {
                                strday = (day - intDays).ToString() + "/" + strmonth + "/" + stryear;
                            }
                            else
                            {
                                strday = "01" + "/" + strmonth + "/" + stryear;
                            }
                            // The string is built day first and parsed in that order.
                            amPeriod.FromDate = DateTime.ParseExact(strday, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                            amPeriod.ToDate = System.DateTime.Now;
                        }
                        // "Cash/Credit" is the no-restriction entry; Fill_InviceGridView maps it
                        // to an empty CashCredit.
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

                        // This must run before the grid fill, because Fill_InviceGridView reads
                        // the selected cmbsales item for SalesId.
                        fill_comboSales();
                        cmbPaidType.Items.Clear();
                        cmbPaidType.Items.Add("----All Bills----");
                        cmbPaidType.Items.Add("Paid Bills");
                        cmbPaidType.Items.Add("UnPaid Bills");
                        cmbPaidType.Items.Add("Due Bills");
                        cmbPaidType.Text = cmbPaidType.Items[0].ToString();

                        // Fills the grid after every filter control has been given its default
                        // value.
                        this.Fill_InviceGridView();

                        FilterFlag = "T";
                        this.Fill_PrintPreview_CheckBox();
                    }
                    else
                    {
                        // A non-"T" UpdateAFlag skips the rebuild once: the columns, combos and
                        // period stay as the user left them, and only the data is reloaded.
                        UpdateAFlag = "T";

                        Fill_InviceGridView();
                    }
                }

                // Reset on every activation, so the grid starts with the all-rows radio option
                // selected.
                rdall.Checked = true;
                amPeriod.Focus();


                // The context menu lives on Program.oGlobal, so it is cleared and rebuilt on each
                // activation to bind its items to this form's handlers before being attached to
                // dataGridView1. The items appear in the order they are added.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Update Commission", null, this.BtnUpAComm_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Generate Commission", null, this.btnGenerateComm_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Rcvd", ABM_6.Properties.Resources.Rcvd, this.btnRCVD_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&SMS", ABM_6.Properties.Resources.SMS, this.btnSMSSeviceNew_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Update LRNo", null, this.btnUpdateLRNo_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", ABM_6.Properties.Resources.Edit, this.btnEdit_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", ABM_6.Properties.Resources.Delete, this.btnDelete_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print, this.btnPrintNew_Click);




                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Shows or hides each invoice row by the back colour of cell 11: rdwogeneomm keeps only
        /// LightGreen rows, rdgeneomm keeps only Green rows, and with neither checked (LightPink is
        /// the marker for that case) every row is shown. The last row is excluded, so the totals
        /// row stays visible, and the totals are then recalculated over the rows that remain.
        /// </summary>
        public void FillGV_ByRadioButton()
        {
            try
            {
                int Rcount = dataGridView1.Rows.Count - 1;
                for (int i = 0; i < Rcount; i++)
                {
                    Color Ccolor = Color.LightPink;

                    if (rdwogeneomm.Checked == true)
                        Ccolor = Color.LightGreen;
                    else if (rdgeneomm.Checked == true)
                        Ccolor = Color.Green;
                    if (Ccolor != Color.LightPink)
                    {
                        // System.Drawing.Color equality also compares whether a colour is a named
                        // colour, so a cell coloured with the same ARGB value but not as the named
                        // Color.Green counts as different and is hidden.
                        if (dataGridView1.Rows[i].Cells[11].Style.BackColor != Ccolor)
                            dataGridView1.Rows[i].Visible = false;
                        else
                            dataGridView1.Rows[i].Visible = true;
                    }
                    else
                        dataGridView1.Rows[i].Visible = true;
                }
                Calculate_BillTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies each filter control into the shared ObjInvoiceFilter and then calls FillGV with
        /// it. The only early exit without filling is the amount-range check; a parse failure
        /// anywhere ends in the catch with a message and no fill.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
              
                // "User" is treated as no user chosen (id 0). Any other text requires a selected
                // item, or the cast throws.
                if (CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((AmisysItem)CmbUser.SelectedItem).Value;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }

                string strInvoiceNo = "";
                string filter = "";
                long Accno = 0;
                DateTime SDate = amPeriod.FromDate;
                strSDate = SDate.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = SDate;
                DateTime EDate = amPeriod.ToDate;

                strEDate = EDate.ToString("yyyy-MM-dd");
                int iPaymentDays;
                // to get due Bill then paymentDays will count with toDate 
                if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0")
                {
                    // For example, with a due date of the 30th and 15 payment days, ToDate becomes
                    // the 15th, replacing the period's end date. Non-numeric text throws.
                    iPaymentDays = int.Parse(txtPaymentDays.Text.ToString());
                    EDate = dtpDueDate.Value;
                    EDate = EDate.AddDays(-iPaymentDays);
                }
                ObjInvoiceFilter.ToDate = EDate;

                // to show Credit bill paid on due date
                ObjInvoiceFilter.DueDate = dtpDueDate.Value;

                if (txtCity.Text != "")
                {
                    ObjInvoiceFilter.City = txtCity.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.City = "";
                }

                // "0" is what an open end of a range takes. "10-20" gives 10..20 and "20-10" is
                // swapped to 10..20. "-20" leaves the start at 0, giving 0..20, and "10-" leaves
                // the end at 0, which the swap turns into 0..10. Only the first hyphen splits the
                // text, and each part must parse as a number.
                string  StartNum = "0";
                string  EndNum = "0";
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    string invno;
                    invno = txtInvoiceNo.Text.ToString();

                    if (invno.Contains("-"))
                    {
                        int n = invno.Length;
                        int s01 = invno.IndexOf("-");
                        if (s01 > 0) StartNum = invno.Substring(0, s01);
                        if (n != s01 + 1)  EndNum = invno.Substring(s01 + 1);
                        string jtemp = "";

                        if (long.Parse(StartNum) > int.Parse(EndNum))
                        {
                            jtemp = StartNum;
                            StartNum = EndNum;
                            EndNum = jtemp;
                        }

                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        // Both range ends are converted through ObjInvoiceDL.GetInvoiceNumber
                        // before they are stored on the filter.
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(Convert.ToInt64(StartNum));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(Convert.ToInt64(EndNum));
                    }
                    else
                    {
                        // A single number becomes a range whose start and end are both that
                        // number.
                        StartNum = txtInvoiceNo.Text;
                        EndNum = txtInvoiceNo.Text;
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text; 
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(Convert.ToInt64(StartNum));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(Convert.ToInt64(EndNum));
                    }
                }
                else
                {
                    strInvoiceNo = "";
                    ObjInvoiceFilter.InvoiceNo = strInvoiceNo;
                }

                filter = cmbFilter.Text.ToString();
                ObjInvoiceFilter.FilterAccType = filter;
                // The customer and agent ids come from the SelId of the two picker grids and
                // follow the account type chosen in cmbFilter.
                Accno = alstFilter.SelId;
                ObjInvoiceFilter.CustId = Accno;
                ObjInvoiceFilter.AgentId = (long)alstagent.SelId;

                if (txtLrNo.Text.Length > 0)
                {
                    ObjInvoiceFilter.LRNo = txtLrNo.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.LRNo = "";
                }
                if (cmbPaidType.Text == "----All---")
                {
                    ObjInvoiceFilter.BillType = "";
                }
                else
                {
                    ObjInvoiceFilter.BillType = cmbPaidType.Text.ToString();
                }

                // -1 marks an amount bound as unset. If both boxes are filled, a lone "." unsets
                // the bound. If only From is filled, it is used and To gets -1, so "500" and empty
                // give 500..-1.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                    else
                    {
                        // When From is greater than To, a message is shown and the fill is
                        // skipped.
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
                    if (txtAmountFrom.Text.Length > 0)
                    {
                        ObjInvoiceFilter.AmountFrom = Convert.ToDouble(txtAmountFrom.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                }
                // The upper bound follows the same rules: "." or an empty box gives -1, and a
                // filled To with an empty From is used as is.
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
                    if (txtAmountTo.Text.Length > 0)
                    {
                        ObjInvoiceFilter.AmountTo = Convert.ToDouble(txtAmountTo.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountTo = -1;
                    }
                }
                // "---All---" yields SalesId 0. With no selection the property keeps its value
                // from the previous fill.
                if (cmbsales.SelectedItem != null)
                {
                    ObjInvoiceFilter.SalesId = Convert.ToInt64(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
                }


                if (txtTransport.Text.Length > 0)
                {
                    ObjInvoiceFilter.TransportName = txtTransport.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.TransportName = "";
                }

                // Only the exact texts "Cash" and "Credit" restrict the list; the "Cash/Credit"
                // entry and any other text give an empty value.
                if (cmbCashCredit.Text == "Cash")
                {
                    ObjInvoiceFilter.CashCredit = "Cash";
                }
                else if (cmbCashCredit.Text == "Credit")
                {
                    ObjInvoiceFilter.CashCredit = "Credit";
                }
                else
                {
                    ObjInvoiceFilter.CashCredit = "";
                }

                // Clears select-all before the grid is refilled, so no selection carries over to
                // the new rows.
                chkSelectAll.Checked = false;

                // "Y" and "N" restrict by challan received; "--ALL--" and any other text send an
                // empty value.
                if (cmbyesno.Text == "Received Challan")
                {
                    ObjInvoiceFilter.ChallanRcvd = "Y";
                }
                else if (cmbyesno.Text == "Not Received")
                {
                    ObjInvoiceFilter.ChallanRcvd = "N";
                }
                else
                {
                    ObjInvoiceFilter.ChallanRcvd = "";
                }
                // checkBox1 sets LastYearFlagRcvdDate to "T" or "F", and amisysPeriod1 supplies
                // the received-date range sent with it.
                if (checkBox1.Checked)
                {
                    ObjInvoiceFilter.LastYearFlagRcvdDate = "T";
                }
                else
                {
                    ObjInvoiceFilter.LastYearFlagRcvdDate = "F";
                }
                ObjInvoiceFilter.RFromDate = amisysPeriod1.FromDate;
                ObjInvoiceFilter.RToDate = amisysPeriod1.ToDate;
                ObjInvoiceFilter.CommAccId = Program.oGlobal.CommissionAcc;

                FillGV(ObjInvoiceFilter);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the grid from scratch: the rows are cleared first, then the columns, then the
        /// check box column goes in at index 0, the SalesInvoiceList layout adds the data columns
        /// after it, and two extra columns are appended last. Every fixed index used elsewhere (11,
        /// 17 to 28, 36, 38) counts the check box column as 0, so adding or removing a column in
        /// that layout shifts them. The layout must give at least 39 columns, or setting the
        /// visibility of column 38 throws.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.Columns.Add(Ochk);
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                Weldano.AmiGridView.SetGridViewList("SalesInvoiceList", ref dataGridView1);

                dataGridView1.Columns[36].Visible = true;
                dataGridView1.Columns[38].Visible = false;

                dataGridView1.Columns.Add("GrAmt", "GrAmt");
                dataGridView1.Columns.Add("VchNo", "VchNo");
                dataGridView1.AllowUserToDeleteRows = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reads WithAddress from the SalesInvoiceList section of the company INI. "T" ticks the
        /// box and "F" clears it; any other value, including a missing key, leaves the box
        /// unchanged.
        /// </summary>
        public void With_Address_CheckBox()
        {
            try
            {
                string strval = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "WithAddress", "");
                if (strval.ToString() == "T")
                {
                    ChkWithAddress.Checked = true;
                }
                else if (strval.ToString() == "F")
                {
                    ChkWithAddress.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// When InvTypeOption is "T" the invoice-type combo is hidden. Otherwise InvoiceTypeCount
        /// entries named InvoiceType0, InvoiceType1 and so on are read, each as "name,rest" and
        /// split at the first comma. The count must be an integer from 1 to 10 (iniData has 10
        /// slots and Items[0] is selected), and every entry must contain a comma; any breach throws
        /// and ends in the catch with a message.
        /// </summary>
        public void Fill_InvoiceType()
        {
            try
            {
                string iniRow;
                string[] iniData = new string[10];
                string strInviceCount, strinvName, afil;
                string strVal = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
                if (strVal.ToString() == "T")
                {
                    lblInvoiceType.Visible = false;
                    cmbInvoiceType.Visible = false;
                }
                else
                {
                    lblInvoiceType.Visible = true;
                    cmbInvoiceType.Visible = true;
                    cmbInvoiceType.Items.Clear();
                    strInviceCount = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvoiceTypeCount", "");
                    for (int i = 0; i < int.Parse(strInviceCount.ToString()); i++)
                    {
                        iniRow = "InvoiceType" + i.ToString();
                        iniData[i] = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", iniRow, "");
                        strinvName = iniData[i].Substring(0, iniData[i].IndexOf(','));
                        // The length is the part after the first comma. For example, "Retail,A,B"
                        // (length 10) gives name "Retail" (length 6) and Substring(7, 3), which is
                        // "A,B".
                        iniData[i] = iniData[i].Substring(iniData[i].IndexOf(',') + 1, iniData[i].Length - strinvName.Length - 1);
                        afil = iniData[i];
                        cmbInvoiceType.Items.Add(new AmisysItem(strinvName, 0, iniData[i], 0));
                    }
                    cmbInvoiceType.Text = cmbInvoiceType.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// These control fields are assigned by InitializeComponent, which the constructor calls
        /// before any event handler can use them.
        /// </summary>
        private Label label6;
        private ComboBox cmbFilter;
        private Panel pnlFooter;
        private Button btnFilter;
        private ComboBox cmbItemGrp;
        private Label label1;
        private Panel pnlHeader;
        private Label lblHeader;
        private GroupBox gbWork;
        private DataGridView dataGridView1;
        private GroupBox gbMain;
        private DataGridViewCheckBoxColumn Check;
        private Label label3;
        private TextBox txtInvoiceNo;
        private TextBox txtTransport;
        private Label label11;
        private Label label9;
        private TextBox txtAmountTo;
        private Label label8;
        private TextBox txtAmountFrom;
        private Label label4;
        private TextBox txtLrNo;
        private Button btnInvoiceList1;
        private Button btnInvoiceList;
        private CheckBox chkPrintPreview;
        private Button btnPackingSlip;
        private Button btnTransport;
        private Label lblInvoiceType;
        private Button btnCancel;
        private Button btnEdit;
        private Button btnDelete;
        private Button btnsalesRegister;
        private ComboBox cmbCashCredit;
        private Button btnDueList;
        private ComboBox cmbPaidType;
        private Button btnAgenDuelist;
        private TextBox txtCity;
        private Label label14;
        private CheckBox chkwithRate;
        private Button btnChalln;
        private Button btnInvoiceNew;
        private Button btnPrint;
        private ComboBox cmbInvoiceType;
        private ComboBox cmbPrintList;
        private TextBox txtPaymentDays;
        private Label label5;
        private ComboBox cmbsales;
        private Label label7;
        private Button btnSMSSeviceNew;
        private CheckBox chkSelectAll;
        private ComboBox cmbsendSMS;
        private Label label10;
        private Label label12;
        private Button btnRCVD;
        private Button btnUpdateLRNo;
        private ComboBox cmbyesno;
        private DateTimePicker dtpDueDate;
        private Button BtnUpAComm;
        private TextBox txtAgnetCommPer;
        private Button btnGenerateComm;
        private RadioButton rdgeneomm;
        private RadioButton rdwogeneomm;
        private RadioButton rdall;
        private TextBox txtSerch;
        private GroupBox gbWork1;
        private ComboBox CmbUser;
        private CheckBox chkShowreference;
        /// <summary>
        /// The SelId of these picker grids becomes CustId and AgentId on the invoice filter.
        /// </summary>
        private ObbeNix.ObbeNixGrid alstFilter;
        private ObbeNix.ObbeNixGrid alstagent;
        private Label label2;
        private Button btnPrintNew;
        private CheckBox chkWithPymtDays;
        private CheckBox ChkWithAddress;
        private GroupBox groupBox1;
        private CheckBox checkBox1;
        /// <summary>
        /// amPeriod holds the main invoice date range, and amisysPeriod1 holds the received-date
        /// range sent as RFromDate/RToDate.
        /// </summary>
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private AmisysPeriodL.AmisysPeriodL amisysPeriod1;
        private Button btnManualClearBill;
        private System.ComponentModel.IContainer components = null;
    }
}
