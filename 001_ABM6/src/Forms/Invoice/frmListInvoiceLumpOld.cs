/*
 * Lists sales invoices in a grid with filters, print options and per-row commands. The constructor
 * only builds the controls. Each time the form is activated it either refreshes one row, when GvId
 * is set, or reloads the filter combos, period and grid before rebuilding the shared context menu.
 * Fill_InviceGridView copies every filter control into the reused ObjInvoiceFilter and passes it
 * to FillGV. Grid rows and the radio buttons are read by FillGV_ByRadioButton and
 * Calculate_BillTotal, which treat the last grid row as a totals row and write sums into it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using ABM6_Invoice;
using ABM6_Account;
using ClassLibrary1;
using System.Reflection;
using System.Drawing;
using System.Globalization;
using AmisysPeriodL;
using ObbeNix;
using ABM6_Utilites;


namespace ABM_6.Forms.Invoice
{
    public partial class frmListInvoiceLumpOld : Form
    {

        #region ======================= Private Control Declaration =======================

        /// <summary>
        /// "T" makes the next activation run the full setup of combos, period and grid. Any other
        /// value skips that setup once: the activation resets the flag to "T" and only refills the
        /// grid.
        /// </summary>
        public string UpdateAFlag = "T";

        /// <summary>
        /// Reused for every grid fill. A field that one call does not assign keeps the value from
        /// the previous call, such as strStartNum and strEndNum when the invoice box is empty, or
        /// SalesId when no sales account is selected.
        /// </summary>
        Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();
        private ToolTip DescTip = new ToolTip();

        /// <summary>
        /// Purpose     : To Identify Whether To Fill Combo in Filter Option or set default 
        /// </summary>
        public string FilterFlag = "F";

        /// <summary>
        /// Not read or written by any method in this class.
        /// </summary>
        public long InvoiceId = 0;

        /// <summary>
        /// When non-zero on activation, only the row at intRow is refreshed through
        /// Update_Fill_GridView, and GvId is then reset to 0 so the next activation does the normal
        /// reload.
        /// </summary>
        public long GvId = 0;

        /// <summary>
        /// Not read or written by any method in this class.
        /// </summary>
        public int UpdateId = 0;
        /// <summary>
        /// Row index used with GvId. It must be 0 or more for the single-row refresh to run.
        /// </summary>
        public int intRow = 0;

        public string DataField = null;

        public string DataValue = null;

        public string InvoiceType = null;

        public string Originaldup = null;

        public string UpdateFlag = null;

        public string[]  itemType = null;

        public string[] ReportNameInvoice = null;

        public System.DateTime SDate;

        public System.DateTime EDate;
        /// <summary>
        /// Start and end of the period as yyyy-MM-dd text, set on each Fill_InviceGridView call.
        /// </summary>
        public string strSDate;
        public string strEDate;

        /// <summary>
        /// Created with the form but not referenced by any method in this class.
        /// </summary>
        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        /// <summary>
        /// Holds the text of the last error message. Each catch block builds it, shows it in a
        /// message box and writes it to the exception log.
        /// </summary>
        private string LogMessage;

        private System.ComponentModel.IContainer components = null;
        private Label label6;
        private ComboBox cmbFilter;
        private Panel pnlFooter;
        private Button btnFilter;
        private ComboBox cmbItemGrp;
        private Label label1;
        private Panel pnlHeader;
        private Label lblHeader;
        private GroupBox gbContainer;
        private DataGridView dataGridView1;
        private Panel pnlFilter;
        private Panel pnlSubHeader;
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
        private Panel pnlButtons;
        private Button btnInvoiceList1;
        private Button btnInvoiceList;
        private CheckBox chkPrintPreview;
        private Button btnPackingSlip;
        private Button btnTransport;
        private Label lblInvoiceType;
        private RadioButton optWithoutAdd;
        private RadioButton OptWithAddress;
        private Button btnCancel;
        private Button btnEdit;
        private Button btnPrint1;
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
        private Button btnSendSMS;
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
        private PictureBox imgSerch;
        private GroupBox gbWork;
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private ComboBox CmbUser;
        private CheckBox chkshowLastyer;
        private CheckBox chkShowreference;
        private ObbeNix.ObbeNixGrid alstFilter;
        private ObbeNix.ObbeNixGrid alstagent;
        private Label label2;
        private Button btnPrintNew;
        private Label label13;
        private TextBox txtDeliveryAt;
        private CheckBox checkBox1;
        private CheckBox chkWithPymtDays;
        #endregion

        #region ========================== Constructor =========================

        /// <summary>
        /// Only builds the designer controls. Combos, period and grid are filled later, on
        /// activation.
        /// </summary>
        public frmListInvoiceLumpOld()
        {
            InitializeComponent();
        }

        #endregion

        #region ====================Event's===================== 
        /// <summary>
        /// Applies the theme and user rights at load. The heavier setup is left to the Activated
        /// handler, which runs on every activation. Any exception is shown to the user and logged,
        /// and it does not escape the handler.
        /// </summary>
        private void frmListInvoiceLump_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + "" + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + " ~   Start.");
                Weldano.AmiTheme.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + "" + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + " ~   End.");
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.Name + "" + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Treats the last grid row as the totals row. Visible rows above it get column 0 set to 0
        /// and column 1 renumbered 1, 2, 3 in display order, so hidden rows are skipped in both
        /// numbering and totals. For example, with rows A (visible), B (hidden) and C (visible), A
        /// gets 1 and C gets 2, and only their values are summed.
        /// </summary>
        public void Calculate_BillTotal()
        {

            try
            {
                int Rows = dataGridView1.Rows.Count;
                int i = 0;
                double TotQty = 0;
                double TotAmt = 0;
                double TotT_amt = 0;
                double TotDedc = 0;
                double TotTax = 0;
                double TotExtra = 0;
                int x = 0;
                double TotDisc = 0, TotIGSTAmt = 0;
                double TotTaxableAmt = 0;

                // Rows - 1 leaves the totals row out of the loop. With an empty grid, the index
                // Rows - 1 used below is -1 and throws, and the empty catch at the end swallows
                // that.
                for (i = 0; i < Rows - 1; i++)
                {
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        // Writing 0 into column 0 clears any earlier selection mark on every
                        // visible row during each recalculation.
                        dataGridView1[0, i].Value = 0;
                        dataGridView1[1, i].Value = x + 1;

                        // Null cells are skipped. A cell holding non-numeric text makes
                        // Double.Parse throw, which ends the whole recalculation and leaves the
                        // totals row partly written.
                        if (dataGridView1[17, i].Value != null)
                        {
                            TotQty += Double.Parse(dataGridView1[17, i].Value.ToString());
                        }
                        if (dataGridView1[14, i].Value != null)
                        {
                            TotT_amt += Double.Parse(dataGridView1[14, i].Value.ToString());
                        }
                        if (dataGridView1[15, i].Value != null)
                        {
                            TotAmt += Double.Parse(dataGridView1[15, i].Value.ToString());
                            // The running amount is rounded to 2 decimals after each addition,
                            // unlike the other totals, which are only converted to text at the
                            // end.
                            TotAmt = Math.Round(TotAmt, 2);
                        }
                        if (dataGridView1[19, i].Value != null)
                        {
                            TotDedc += Double.Parse(dataGridView1[19, i].Value.ToString());
                        }
                        if (dataGridView1[20, i].Value != null)
                        {
                            TotTax += Double.Parse(dataGridView1[20, i].Value.ToString());
                        }
                        if (dataGridView1[21, i].Value != null)
                        {
                            TotExtra += Double.Parse(dataGridView1[21, i].Value.ToString());
                        }
                        if (dataGridView1[22, i].Value != null)
                        {
                            TotDisc += Double.Parse(dataGridView1[22, i].Value.ToString());
                        }
                        if (dataGridView1[26, i].Value != null)
                        {
                            TotTaxableAmt += Double.Parse(dataGridView1[26, i].Value.ToString());
                        }
                        if (dataGridView1[28, i].Value != null)
                        {
                            TotIGSTAmt += Double.Parse(dataGridView1[28, i].Value.ToString());

                        }

                        x++;
                    }



                }


                // The sums are stored as strings in the same column indexes they were read from.
                dataGridView1[14, Rows - 1].Value = TotT_amt.ToString();
                dataGridView1[15, Rows - 1].Value = TotAmt.ToString();
                dataGridView1[17, Rows - 1].Value = TotQty.ToString();
                dataGridView1[19, Rows - 1].Value = TotDedc.ToString();
                dataGridView1[20, Rows - 1].Value = TotTax.ToString();
                dataGridView1[21, Rows - 1].Value = TotExtra.ToString();
                dataGridView1[22, Rows - 1].Value = TotDisc.ToString();
                dataGridView1[26, Rows - 1].Value = TotTaxableAmt.ToString();
                dataGridView1[28, Rows - 1].Value = TotIGSTAmt.ToString();

                dataGridView1.Focus();
                // The totals row gets the program-wide last-row colours so it stands apart from
                // data rows.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;



            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Rebuilds the print-type list in a fixed order and preselects the first entry, "Invoice".
        /// Clearing the items first keeps repeated activations from adding duplicates.
        /// </summary>
        public void Fill_ComboPrint()
        {

            try
            {
                cmbPrintList.Items.Clear();

                cmbPrintList.Items.Add("Invoice");
                cmbPrintList.Items.Add("InvoiceList");
                cmbPrintList.Items.Add("CustomerWiseSummary");
                cmbPrintList.Items.Add("AgentWiseSummary");
                cmbPrintList.Items.Add("InvoiceDetail");
                cmbPrintList.Items.Add("Cust Due List");
                cmbPrintList.Items.Add("Till Date Cust Due List");
                cmbPrintList.Items.Add("CustWise Outstanding");
                cmbPrintList.Items.Add("Delivery Challan");
                cmbPrintList.Items.Add("Packing Slip");                                                
                cmbPrintList.Items.Add("Transport");
                cmbPrintList.Items.Add("AgentWise OutStanding");
                cmbPrintList.Items.Add("AgentWise CustList");
                cmbPrintList.Items.Add("Agent Summary");
                cmbPrintList.Items.Add("Agent Comm OutStanding");
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.Name + "" + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sets the print-preview box from the company INI key PrintPreview. Only "T" and "F"
        /// change the box. A missing key reads as an empty string and leaves the box as it is.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string PrintPrv = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "PrintPreview", "");
                if (PrintPrv == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (PrintPrv == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }



            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.Name + "" + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills the sales-account combo with a leading "---All---" item carrying value 0. The
        /// goods-return account is left out. The configured default sales account is preselected.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                cmbsales.Items.Clear();
                string SalesAcc;
                SalesAcc = Convert.ToString(Program.oGlobal.SalesAcc);
                // Program.oGlobal.SalesAcc must convert to a whole number. Otherwise
                // Convert.ToInt64 throws and the catch shows the error before any account is
                // added.
                long GetsalseSelect = Convert.ToInt64(SalesAcc.ToString());
                int count = 0;
                int CountSale = 0;
                List<ABM6_Account.Account> LstAccName = new List<ABM6_Account.Account>();
                LstAccName = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpSales.ToString(), "", "", "");
                cmbsales.Items.Add(new AmisysItem("---All---", 0));


                if (LstAccName.Count > 0)
                {
                    CountSale = 0;
                    for (int k = 0; k < LstAccName.Count; k++)
                    {
                        // CountSale counts only the accounts actually added, so count is the
                        // default account's position among the added items, not its position in
                        // LstAccName.
                        if (LstAccName[k].Id__AM_AccId != Program.oGlobal.GoodsReturnAcc)
                        {
                            if (GetsalseSelect == LstAccName[k].Id__AM_AccId)
                            {
                                count = CountSale;
                            }
                            cmbsales.Items.Add(new AmisysItem(LstAccName[k].Name__AM_AccName.ToString(), LstAccName[k].Id__AM_AccId));
                            CountSale += 1;
                        }
                    }
                    // The +1 skips the "---All---" item at index 0. For example, if the default
                    // account is the third one added, count is 2 and Items[3] is selected. When no
                    // account matches, count stays 0 and the first real account is selected, not
                    // "---All---".
                    cmbsales.Text = cmbsales.Items[count + 1].ToString();
                }
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.Name + "" + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Runs on every activation, including a return from a child form. The context menu is
        /// rebuilt at the end in either branch.
        /// </summary>
        private void frmListInvoiceLump_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + "" + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + " ~   Start.");
                btnPrintNew.Visible = true;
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
                        // Full setup: the columns come first, then the filter, type, print and
                        // user combos, then the period, the remaining combos and the first grid
                        // fill. FilterFlag stays "F" until that fill is done, and the
                        // print-preview box is set last.
                        Weldano.AmiTheme.ApplyTheme(this);
                        Program.oGlobal.UserStatus(this, Program.LstUserRights);
                        AddColumns();
                        cmbFilter.Items.Clear();
                        cmbFilter.Items.Add("Customer");
                        cmbFilter.Items.Add("Haste");
                        cmbFilter.Text = cmbFilter.Items[0].ToString();
                        Fill_InvoiceType();
                        Fill_ComboPrint();
                        Fill_ComboUser();
                        With_Address_CheckBox(); //With Address or Without Address
                        this.CancelButton = btnCancel;
                        // Period "M" selects month-wise. Any other value gives a date range.
                        // PeriodDays defaults to 7, and a value that is not a whole number makes
                        // int.Parse throw, so the rest of the setup is skipped and the error is
                        // shown.
                        string StrPeriod = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "Period", "D");
                        int DateDays = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "PeriodDays", "7"));

                        if (StrPeriod == "M")
                        {
                            // Both dates are set to today before the mode is switched to
                            // month-wise.
                            amPeriod.FromDate = Convert.ToDateTime(System.DateTime.Now);
                            amPeriod.ToDate = Convert.ToDateTime(System.DateTime.Now);
                            amPeriod.Period = "DATEWISE";
                            amPeriod.Period = "MONTHWISE";
                        }
                        else
                        {

                            amPeriod.Period = "DATEWISE";

                            string Month = System.DateTime.Now.Month.ToString();
                            string Year = System.DateTime.Now.Year.ToString();
                            int cal = System.DateTime.Now.Day;
                            string FirstDate;
                            // The default start date is today minus PeriodDays, clamped to the 1st
                            // of the month; e.g. the 20th with 7 days gives the 13th, and the 5th
                            // gives the 1st. The date is built as d/M/yyyy text and is
                            // parsed in that exact order whatever the current culture.
                            if (cal > DateDays)
                            {
                                FirstDate = (cal - DateDays) + "/" + Month + "/" + Year;
                            }

                            else
                            {
                                FirstDate = "01/" + Month + "/" + Year;
                            }
                            amPeriod.FromDate = DateTime.ParseExact(FirstDate, "d/M/yyyy", CultureInfo.InvariantCulture);
                            amPeriod.ToDate = System.DateTime.Now;
                        }



                        // The first item of each combo below acts as its "no filter" choice.
                        // Fill_InviceGridView maps those choices to empty strings or leaves them
                        // as text.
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
                        cmbPaidType.Items.Add("UnPaid Bills");
                        cmbPaidType.Items.Add("Due Bills");
                        cmbPaidType.Text = cmbPaidType.Items[0].ToString();

                        Fill_InviceGridView();
                        FilterFlag = "T";
                        Fill_PrintPreview_CheckBox();
                    }
                    else
                    {
                        // Resets the flag so a single skipped setup does not carry over to later
                        // activations.
                        UpdateAFlag = "T";
                        Fill_InviceGridView();
                    }
                }

                // Selecting "all" here means the commission colour filter starts cleared after
                // every activation.
                rdall.Checked = true;
                amPeriod.Focus();

                // The context menu is a shared global object. It is cleared and refilled on each
                // activation so its items call this form's handlers, and then attached to the
                // grid.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Update Commission",null, BtnUpAComm_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Generate Commission", null, btnGenerateComm_Click); 
                Program.oGlobal.CMenuStrip.Items.Add("&Rcvd", Properties.Resources.Rcvd, btnRCVD_Click);                
                Program.oGlobal.CMenuStrip.Items.Add("&SMS", Properties.Resources.SMS, btnSMSSeviceNew_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Update LRNo", null, btnUpdateLRNo_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", Properties.Resources.Edit, btnEdit_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", Properties.Resources.Delete, btnDelete_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Print", Properties.Resources.Print, btnPrintNew_Click);
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                Program.oGlobal.objLog.WriteLog(this.Name + "" + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + " ~   End.");
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.Name + "" + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// Shows or hides each data row by comparing the background colour of its cell 11 with the
        /// selected radio button. LightGreen goes with rdwogeneomm and Green with rdgeneomm. With
        /// neither checked, the LightPink marker means no filter and every row is shown. The totals
        /// and serial numbers are then recomputed over the rows left visible.
        /// </summary>
        public void FillGV_ByRadioButton()
        {
            try
            {
                // Count - 1 leaves the last row out of the colour test. That row holds the totals.
                int Row = dataGridView1.Rows.Count - 1;
                for (int i = 0; i < Row; i++)
                {
                    Color SelColor = Color.LightPink;
                    if (rdwogeneomm.Checked == true)
                    {
                        SelColor = Color.LightGreen;
                    }
                    else if (rdgeneomm.Checked == true)
                    {
                        SelColor = Color.Green;
                    }

                    // For example, with rdgeneomm checked, a row whose cell 11 is LightGreen is
                    // hidden and a Green one is shown.
                    if (SelColor != Color.LightPink)
                    {
                        if (dataGridView1.Rows[i].Cells[11].Style.BackColor != SelColor)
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
                Calculate_BillTotal();
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.Name + "" + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies every filter control into ObjInvoiceFilter and calls FillGV with it. Parse errors
        /// from the invoice-number, payment-day or amount boxes throw before FillGV is reached, and
        /// the catch reports them. When the starting amount is larger than the ending amount, the
        /// method returns early without refilling the grid.
        /// </summary>
        public void Fill_InviceGridView()
        {

            try
            {

                // "User" is the placeholder text and means all users, so UserId becomes 0. Any
                // other text assumes a selected AmisysItem.
                if (CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((AmisysItem)(CmbUser.SelectedItem)).Value;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }
                string ICNo;
                string FilterAccType = "";
                long AccId = 0;                

                DateTime setfromdate = amPeriod.FromDate;
                strSDate = setfromdate.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = setfromdate;


                DateTime settodate = amPeriod.ToDate;
                strEDate = settodate.ToString("yyyy-MM-dd");

                DateTime EdPeriod;
                // With payment days set, the filter end date is the due-date picker minus that
                // many days, and the period end is ignored. For example, a due date of the 30th
                // with 10 days gives the 20th. Empty or "0" uses the period end.
                if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0")
                {
                    int PeriodDay = 0;
                    PeriodDay = int.Parse((txtPaymentDays.Text.ToString()));
                    EdPeriod = dtpDueDate.Value;
                    EdPeriod = EdPeriod.AddDays(-PeriodDay);

                    ObjInvoiceFilter.ToDate = EdPeriod;

                }
                else
                {
                    ObjInvoiceFilter.ToDate = amPeriod.ToDate;
                }
                ObjInvoiceFilter.DueDate = dtpDueDate.Value;
                if (txtCity.Text != "")
                {
                    ObjInvoiceFilter.City = txtCity.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.City = "";
                }


                string InvFrom = "0";
                string InvTo = "0";

                // Accepts a single number or a range written as "from-to". "10-25" gives 10 to 25.
                // "25-10" is swapped to 10 to 25. "-25" keeps From at "0", and "10-" keeps To at
                // "0" and then swaps to 0 to 10.
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    string GetInvoice = txtInvoiceNo.Text.ToString();
                    if (GetInvoice.Contains("-"))
                    {
                        int TotLenght = GetInvoice.Length;
                        int GetHyphenPos = GetInvoice.IndexOf('-');
                        if (GetHyphenPos > 0 )
                            InvFrom = GetInvoice.Substring(0, GetHyphenPos);
                        if (TotLenght != GetHyphenPos + 1)
                            InvTo = GetInvoice.Substring(GetHyphenPos + 1);
                        string TmpInv = "";
                        if (long.Parse(InvFrom) > int.Parse(InvTo))
                        {
                            TmpInv = InvFrom;
                            InvFrom = InvTo;
                            InvTo = TmpInv;
                        }
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        // Both ends are turned into invoice-number strings through the data layer,
                        // while InvoiceNo keeps the raw text typed by the user.
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(InvFrom));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(InvTo));                        

                    }
                    else
                    {
                        // A single number is used as both ends of the range.
                        InvFrom = txtInvoiceNo.Text;
                        InvTo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(InvFrom));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(InvTo));
                    }

                }
                else
                {
                    ICNo = "";
                    ObjInvoiceFilter.InvoiceNo = ICNo;
                }

                // The account filter type comes from the "Customer"/"Haste" combo. The customer
                // and agent ids come from the selections in the two lookup grids.
                FilterAccType = cmbFilter.Text.ToString();
                ObjInvoiceFilter.FilterAccType = FilterAccType;
                AccId = alstFilter.SelId; ;
                ObjInvoiceFilter.CustId = AccId;
                ObjInvoiceFilter.AgentId = alstagent.SelId;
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

                // Box text of only "." counts as no bound and stores -1, as an empty box does.
                // When only one box is filled, that bound is parsed alone and the other gets -1.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length>0 )
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                    else
                    {
                        // When From exceeds To, a message is shown and the grid is not
                        // refilled.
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

                // Repeats the same cases for the upper bound. By this point a From larger than To
                // has already returned above.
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

                // SalesId is set only when a sales item is selected. "---All---" carries value 0.
                if (cmbsales.SelectedItem != null)
                    ObjInvoiceFilter.SalesId = Convert.ToInt64(((AmisysItem)(cmbsales.SelectedItem)).Value.ToString());

                if (txtTransport.Text.Length > 0)
                {
                    ObjInvoiceFilter.TransportName = txtTransport.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.TransportName = "";
                }
                if (txtDeliveryAt.Text.Length > 0)
                {
                    ObjInvoiceFilter.DeliveryAt = txtDeliveryAt.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.DeliveryAt = "";
                }

                // "Cash/Credit" and any other text map to an empty string, meaning both kinds.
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
                // Clears the select-all box before each refill.
                chkSelectAll.Checked = false;

                // "Received Challan" maps to "Y", "Not Received" to "N", and "--ALL--" to an empty
                // string.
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

                if (chkshowLastyer.Checked == true)
                {
                    ObjInvoiceFilter.LastYearFlag = "T";
                }
                else
                {
                    ObjInvoiceFilter.LastYearFlag = "F";
                }
                // The month name and month id are copied from the period control whatever its
                // mode.
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;
                ObjInvoiceFilter.CommAccId = Program.oGlobal.CommissionAcc;

                
                FillGV(ObjInvoiceFilter);


            }
            catch (Exception Err)
            {

                LogMessage = "Err ~ " + this.Name + "" + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Only "T" or "F" in the INI key WithAddress change the two radio buttons. Other values
        /// leave them as they are.
        /// </summary>
        public void With_Address_CheckBox()
        {
            // this function is for with or without address check box set 

            try
            {

                string Address = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "WithAddress", "");
                if (Address.ToString() == "T")
                {
                    OptWithAddress.Checked = true;
                    optWithoutAdd.Checked = false;
                }
                else if (Address.ToString() == "F")
                {

                    OptWithAddress.Checked = false;
                    optWithoutAdd.Checked = true;

                }
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.Name + "" + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// InvTypeOption "T" hides the invoice-type controls. Otherwise InvoiceTypeCount entries,
        /// keyed InvoiceType0 upward, are read and added to the combo.
        /// </summary>
        public void Fill_InvoiceType()
        {
            // this function is for readind the reports name by invoice type

            try
            {
                string InvType;
                // Holds at most 10 entries. A count above 10 indexes past the array, and a count
                // that is empty or not a number makes int.Parse throw. The catch reports either
                // case.
                string[] Invnametype = new string[10];
                string ReportCount, ReportCounts;

                string Levels = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "");
                if (Levels.ToString() == "T")
                {
                    lblInvoiceType.Visible = false;
                    cmbInvoiceType.Visible = false;

                }
                else
                {
                    lblInvoiceType.Visible = true;
                    cmbInvoiceType.Visible = true;

                    ReportCounts = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvoiceTypeCount", "");
                    cmbInvoiceType.Items.Clear();
                    for (int count = 0; count < int.Parse(ReportCounts.ToString()); count++)
                    {
                        InvType = "InvoiceType" + count.ToString();
                        Invnametype[count] = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", InvType, "");
                        // Each entry is split at its first comma into a display name and the
                        // remainder. For example, "Retail,RptRetail" gives "Retail" and
                        // "RptRetail". An entry with no comma makes IndexOf return -1, and
                        // Substring then throws.
                        string typep = Invnametype[count].Substring(0, Invnametype[count].IndexOf(','));
                        Invnametype[count] = Invnametype[count].Substring(Invnametype[count].IndexOf(',') + 1, (Invnametype[count].Length) - (typep.Length) - 1);
                        string InvRName = Invnametype[count];
                        cmbInvoiceType.Items.Add(new AmisysItem(typep, 0, Invnametype[count], 0));
                    }
                    // Selects the first type. With a count of 0, Items[0] throws and the catch
                    // reports it.
                    cmbInvoiceType.Text = cmbInvoiceType.Items[0].ToString();
                }


            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.Name + "" + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets fixed widths, visible columns, alternating white/pink rows, blue full-row selection
        /// and a 3D border. Columns 0 to 4 must already exist, or indexing them throws.
        /// </summary>
        public void SetGv()
        {
            try
            {
                dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                dataGridView1.Columns[0].Width = 40;
                dataGridView1.Columns[1].Visible = true;
                dataGridView1.Columns[2].Visible = true;
                dataGridView1.Columns[3].Visible = true;
                dataGridView1.Columns[4].Visible = true;
                dataGridView1.Columns[2].Width = 150;
                dataGridView1.RowsDefaultCellStyle.BackColor = Color.White;
                dataGridView1.AlternatingRowsDefaultCellStyle.BackColor = Color.Pink;
                dataGridView1.RowsDefaultCellStyle.SelectionBackColor = Color.Blue;
                dataGridView1.RowsDefaultCellStyle.SelectionForeColor = Color.White;
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.Name + "" + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
